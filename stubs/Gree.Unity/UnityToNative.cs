// Stand-in for the GREE SDK's native social dialogs (a sign-in service, not rebuilt): nobody is signed in;
// each dialog prints what it was asked and answers the callback with OnCancel.
using System;

namespace Gree.Unity
{
	public static class UnityToNativeSocial
	{
		static void Dialog(string what, BasicCallback callback)
		{
			Console.WriteLine("social dialog: " + what);
			// Answers OnCancel at once, before returning; no native dialog is shown as on a
			// device.
			callback.OnCancel();
		}

		public static bool HasFacebookConnected() { return false; }
		public static bool HasTwitterConnected() { return false; }
		public static void DialogFacebookAuthentication(BasicCallback callback) { Dialog("Facebook login", callback); }
		public static void DialogTwitterAuthentication(BasicCallback callback) { Dialog("Twitter login", callback); }
		public static void DialogFacebookAppFriendRequest(string text, BasicCallback callback) { Dialog("Facebook app request \"" + text + "\"", callback); }
		public static void DialogFacebookAppFriendInvitation(string text, BasicCallback callback) { Dialog("Facebook app invitation \"" + text + "\"", callback); }
		public static void DialogFindFriendsFromTwitter(string text, BasicCallback callback) { Dialog("find Twitter friends \"" + text + "\"", callback); }
		public static void DialogShareOnFacebook(string title, string description, string message, string imageUrl, string linkUrl, BasicCallback callback)
		{
			Dialog("share on Facebook \"" + string.Join("\" \"", title, description, message, imageUrl, linkUrl) + "\"", callback);
		}
		public static void DialogShareOnTwitter(string title, string description, string message, string imageUrl, string linkUrl, BasicCallback callback)
		{
			Dialog("share on Twitter \"" + string.Join("\" \"", title, description, message, imageUrl, linkUrl) + "\"", callback);
		}
	}

	public static class UnityToNativeUtility
	{
		public static void NativeInGameNotification(string message) { Console.WriteLine("notification: " + message); }
	}
}
