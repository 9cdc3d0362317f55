/*
 * Draws a test screen for social features, with a menu of three topics and a scrolling panel for
 * the selected one. Each panel row pairs a label and a button with an executor. Plain executors
 * call the native social bridge directly, while input executors receive values from the tables
 * built in initializeInputValuesDictionary. initializeInterface must run before the first DrawGUI,
 * because it sets the menu button rectangles and fills the tables that the panels index.
 */
using UnityEngine;
using System.Collections.Generic;
using Gree.Unity;

public class SocialSample : BaseUI {

	public enum eSocialTopic { Facebook, Twitter, Share }
	
	public GUISkin guiSkin;
	
	/// <summary>
	/// The selected topic, which DrawScrollView switches on; it starts as Facebook, the enum's
	/// first value.
	/// </summary>
	private eSocialTopic viewTopic;
	private Vector2 scrollPos = new Vector2();
	
	/// <summary>
	/// Maps a dialog key to rows of label and default value for the panel drawing methods; a
	/// missing key would throw KeyNotFoundException.
	/// </summary>
	private Dictionary<string, string[,]> inputValuesDictionary = new Dictionary<string, string[,]>();
	
	private Rect 
	    menuButtonRect0, 
	    menuButtonRect1, 
	    menuButtonRect2;
	
	private Rect 
	    menuRect = new Rect(0, BaseUI.menuTopMargin, modelScreenWidth, menuWindowHeight),
	    subMenuRect = new Rect(0, BaseUI.subMenuTopMargin, modelScreenWidth, BaseUI.subMenuHeight);
	
	private Vector3 GUIsF;
	
	/// <summary>
	/// These are static, so all instances share one executor per action; none of the executor
	/// classes holds any fields.
	/// </summary>
	protected static IExecutor launchloginFacebookExec = new LaunchloginFacebookExecutor();
	protected static IExecutor launchloginTwitterExec = new LaunchloginTwitterExecutor();
	protected static IExecutor launchIsFacebookExec = new LaunchIsFacebookConnectedExecutor();
	protected static IExecutor launchIsTwitterExec = new LaunchIsTwitterConnectedExecutor();
	protected static IInputExecutor launchShareFaceExec = new LaunchShareFaceExecutor();
	protected static IInputExecutor launchShareTwitterExec = new LaunchShareTwitterExecutor();
	protected static IInputExecutor launchFBAppFriendRequestExec = new LaunchFBAppFriendRequestExecutor();
	protected static IInputExecutor launchFBAppFriendInvitationExec = new LaunchFBAppFriendInvitationExecutor();
	protected static IInputExecutor launchFindTwitterFriendsExec = new LaunchFindTwitterFriendsExecutor();
	
	public override eNavScreen getID(){
		return eNavScreen.Social;
	}
	
	/// <summary>
	/// Subscribes InitializeWithConfiguration, which only logs, to the properties-loaded event, and
	/// rebuilds the input tables.
	/// </summary>
	public override void initializeInterface(){
		menuButtonRect0 = menuButtonRectForButton(0);
		menuButtonRect1 = menuButtonRectForButton(1);
		menuButtonRect2 = menuButtonRectForButton(2);

        CallbackFetcherProperties.OnPropertiesLoaded += InitializeWithConfiguration;
		
		initializeInputValuesDictionary();
	}
	
	class GenericCallback : BasicCallback
	{
		public override void OnSucceed()
		{
				Debug.Log("SocialSample - OnSucceed");
		}
		
		public override void OnError()
		{
				Debug.Log("SocialSample - OnError");
		}
		
		public override void OnCancel()
		{
				Debug.Log("SocialSample - OnCancel");
		}
	}

	class LaunchloginFacebookExecutor : IExecutor
	{
		public void execute(){
			//Authenticates for facebook user
			UnityToNativeSocial.DialogFacebookAuthentication(new GenericCallback());
		}
	}
	
	class LaunchloginTwitterExecutor : IExecutor
	{
		public void execute(){
			UnityToNativeSocial.DialogTwitterAuthentication(new GenericCallback());
		}
	}
	
	class LaunchIsFacebookConnectedExecutor : IExecutor
	{
		public void execute(){
			// Reports the connection flag as an in-game notice and leaves the screen as it is.
			UnityToNativeUtility.NativeInGameNotification("Is Faceboook connected?: "+UnityToNativeSocial.HasFacebookConnected());
		}
	}
	
	class LaunchIsTwitterConnectedExecutor : IExecutor
	{
		public void execute(){
			UnityToNativeUtility.NativeInGameNotification("Is Twitter connected?: "+UnityToNativeSocial.HasTwitterConnected());
		}
	}
	
	class LaunchShareTwitterExecutor : IInputExecutor
	{
		/// <summary>
		/// Reads five strings by position; fewer inputs throw IndexOutOfRangeException, and a value
		/// that is not a string throws InvalidCastException.
		/// </summary>
		public void execute(object[] input){
			UnityToNativeSocial.DialogShareOnTwitter((string)input[0], (string)input[1], (string)input[2], (string)input[3], (string)input[4], new GenericCallback());
		}
	}
	
	class LaunchShareFaceExecutor : IInputExecutor
	{
		public void execute(object[] input){
			UnityToNativeSocial.DialogShareOnFacebook((string)input[0], (string)input[1], (string)input[2], (string)input[3], (string)input[4], new GenericCallback());
		}
	}

  	class LaunchFBAppFriendRequestExecutor : IInputExecutor
  	{
	  	/// <summary>
	  	/// Only the first input is used.
	  	/// </summary>
	  	public void execute(object[] input){
        		UnityToNativeSocial.DialogFacebookAppFriendRequest((string)input[0], new GenericCallback());
  	  	}
  	}
		
  	class LaunchFBAppFriendInvitationExecutor : IInputExecutor
  	{
	  	public void execute(object[] input){
        		UnityToNativeSocial.DialogFacebookAppFriendInvitation((string)input[0], new GenericCallback());
  	  	}
  	}
  	
  	class LaunchFindTwitterFriendsExecutor : IInputExecutor
  	{
	  	public void execute(object[] input){
	  	        UnityToNativeSocial.DialogFindFriendsFromTwitter((string)input[0], new GenericCallback());
	  	}
  	}

  	/// <summary>
  	/// Starts from a new dictionary, because Add throws ArgumentException on a repeated key. Each
  	/// share table holds five rows, the same count as the indexed inputs the share executors read;
  	/// the other dialogs have a single row.
  	/// </summary>
  	private void initializeInputValuesDictionary(){
  	    inputValuesDictionary = new Dictionary<string, string[,]>();
  	    inputValuesDictionary.Add( "shareOnFacebook", new string[,]{
					{"Title","Share!"},
					{"Description","Share with your friends"},
					{"Message","Look at this!!"}, 
					{"ImageUrl","http://cache.kotaku.com/assets/images/9/2012/01/3a86d08bcc844961a1d1050af76b122b.jpg"}, 
					{"linkUrl",""}});
  	    inputValuesDictionary.Add( "shareOnTwitter", new string[,]{
					{"Title","Share!"},
					{"Description","Share with your friends"},
					{"Message","Look at this!!"}, 
					{"ImageUrl","http://cache.kotaku.com/assets/images/9/2012/01/3a86d08bcc844961a1d1050af76b122b.jpg"}, 
					{"linkUrl",""}});
  	    inputValuesDictionary.Add( "FBAppFriendRequest", new string[,]{
  					{"Request text","Check out this awesome game!"}});
  	    inputValuesDictionary.Add( "FBAppFriendInvitation", new string[,]{
  					{"Invitation text","Check out this awesome game!"}});
  	    inputValuesDictionary.Add( "findTwitterFriends", new string[,]{
  					{"Invitation text","Check out this awesome game!"}});
  	    inputValuesDictionary.Add( "dialogWithUrl", new string[,]{
					{"URL","http://www.google.com.ar"}});
  	}
  	
  	private void InitializeWithConfiguration(bool initSuccess)
    {
        Debug.Log("Properties Loaded");
    }

  	//---------------------------------------
  	//			 GUI	
  	//---------------------------------------
	
	public override  bool DrawGUI() {
	    // A true result from the title bar ends drawing for this frame and is passed up to the
	    // caller; otherwise both windows are drawn and false is returned.
	    if ( DrawTitleBar("Unity Test Bridge", "Social", true) )
     		    return true;

        // GUI.Window returns the window's rectangle after any dragging, so storing it keeps the
        // position across frames.
        menuRect = GUI.Window(0, menuRect, DrawMenu, "Menu");
        subMenuRect = GUI.Window(1, subMenuRect, DrawScrollView, viewTopicTitle);
        
        return false;
	}

	// --------------------- Menu GUI ----------------

	void DrawMenu(int windowID) {

        if( GUI.Button(menuButtonRect0, "Facebook") ) {
            // Resetting the scroll offset makes each newly chosen topic open at the top of its
            // list.
            scrollPos = Vector2.zero;
            viewTopic = eSocialTopic.Facebook;
        }
		if ( GUI.Button(menuButtonRect1, "Twitter") ) {
            scrollPos = Vector2.zero;
			viewTopic = eSocialTopic.Twitter; 
		}
        if ( GUI.Button(menuButtonRect2, "Share") ) {
            scrollPos = Vector2.zero;
            viewTopic = eSocialTopic.Share;
        } 
	}

	// --------------------- Scroll View GUI ----------------

	void DrawScrollView(int windowID) {

        // Each case opens the scroll view with the content height from the previous pass, then
        // stores the height returned by the drawing method for the next pass; GUI.EndScrollView
        // below closes the view. The title set here becomes the window title on a later GUI pass.
        switch (viewTopic) {
	
		case eSocialTopic.Facebook:
			viewTopicTitle = "Facebook";
		    scrollPos = scrollView(scrollPos, 3, scrollViewSize);
			scrollViewSize = DrawFacebookGUI();
			break;

		case eSocialTopic.Twitter:
			viewTopicTitle = "Twitter";
		    scrollPos = scrollView(scrollPos, 5, scrollViewSize);
			scrollViewSize = DrawTwitterGUI();
			break;
			
        case eSocialTopic.Share:
			viewTopicTitle = "Share";
		    scrollPos = scrollView(scrollPos, 2, scrollViewSize);
			scrollViewSize = DrawShareGUI();
			break;
        }

        GUI.EndScrollView();
    }

	float DrawFacebookGUI()
	{
	    // ySpace accumulates each group's returned height, so it gives the next group's top and,
	    // at the end, the content height that DrawScrollView stores.
	    float ySpace = 0 + groupHeightSeparator;

	    // "Login To Facebook"
		ySpace += drawGroup("Login To Facebook", "Login", ySpace, launchloginFacebookExec);
	    
	    // "Is Facebook connected?"
		ySpace += drawGroup("Is Facebook connected?", "Check", ySpace, launchIsFacebookExec);

		ySpace += drawGroupWithInput("Send Facebook app request", "Request", ySpace, launchFBAppFriendRequestExec, inputValuesDictionary["FBAppFriendRequest"]);

		ySpace += drawGroupWithInput("Send Facebook app invitation", "Invitation", ySpace, launchFBAppFriendInvitationExec, inputValuesDictionary["FBAppFriendInvitation"]);
	    
	    return ySpace;
	}
	  
    float DrawTwitterGUI()
    {
	    float ySpace = 0 + groupHeightSeparator;

	    // "Login To Twitter"
		ySpace += drawGroup("Login To Twitter", "Login", ySpace, launchloginTwitterExec);
  
	    // "Is Twitter connected?"
		ySpace += drawGroup("Is Twitter connected?", "Check", ySpace, launchIsTwitterExec);
	 
	    ySpace += drawGroupWithInput("Find Twitter friends", "Find", ySpace, launchFindTwitterFriendsExec, inputValuesDictionary["findTwitterFriends"]);

	    return ySpace;
    }

    float DrawShareGUI(){
	    float ySpace = 0 + groupHeightSeparator;

	    // Both share rows start from tables with identical default text.
	    ySpace += drawGroupWithInput("Share with Facebook", "Share on Facebook", ySpace, launchShareFaceExec, inputValuesDictionary["shareOnFacebook"]);
	    ySpace += drawGroupWithInput("Share with Twitter", "Share on Twitter", ySpace, launchShareTwitterExec, inputValuesDictionary["shareOnTwitter"]);

	    return ySpace;
    }
}
