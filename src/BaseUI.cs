using UnityEngine;

/// <summary>
/// Base of the sample screens: a title bar with a back button, a menu window of buttons and a scroll
/// view of groups, each a label and a button that runs an executor.
/// </summary>
public abstract class BaseUI : MonoBehaviour {

	public const float menuTopMargin = 60;
	public const float subMenuTopMargin = 180;
	public const float modelScreenWidth = 960;
	public const float menuWindowHeight = 110;
	public const float subMenuHeight = 440;
	public const float groupHeightSeparator = 10;
	
	const float rowHeight = 40;
	const float buttonWidth = 300;
	const float margin = 10;

	protected string viewTopicTitle = string.Empty;
	protected float scrollViewSize;

	public abstract eNavScreen getID();
	public abstract void initializeInterface();
	/// <summary>
	/// Answers true when back was pressed.
	/// </summary>
	public abstract bool DrawGUI();

	void Start () {
		initializeInterface();
	}
	
	void OnGUI () {
		// Back leaves the screen by turning it off.
		if(DrawGUI())
			enabled = false;
	}

	/// <summary>
	/// The i-th button of the menu window, side by side from the left.
	/// </summary>
	protected Rect menuButtonRectForButton(int i) {
		return new Rect(margin + i * (buttonWidth + margin), rowHeight, buttonWidth, menuWindowHeight - rowHeight - margin);
	}

	protected bool DrawTitleBar(string title, string subTitle, bool showBack) {
		GUI.Label(new Rect(margin, margin, modelScreenWidth - buttonWidth, rowHeight), title + " - " + subTitle);
		return showBack && GUI.Button(new Rect(modelScreenWidth - buttonWidth / 2 - margin, margin, buttonWidth / 2, rowHeight), "Back");
	}

	/// <summary>
	/// Opens the scroll view for the content height measured on the last frame; the caller closes it.
	/// </summary>
	protected Vector2 scrollView(Vector2 scrollPos, int groupCount, float contentHeight) {
		Rect view = new Rect(0, rowHeight, modelScreenWidth - 2 * margin, subMenuHeight - rowHeight - margin);
		return GUI.BeginScrollView(view, scrollPos, new Rect(0, 0, view.width - 2 * margin, contentHeight));
	}

	/// <summary>
	/// Draws a label and a button that runs the executor; answers the group's height.
	/// </summary>
	protected float drawGroup(string label, string buttonText, float y, IExecutor executor) {
		GUI.Label(new Rect(margin, y, modelScreenWidth - 2 * margin, rowHeight), label);
		if(GUI.Button(new Rect(margin, y + rowHeight, buttonWidth, rowHeight), buttonText))
			executor.execute();
		return 2 * rowHeight + groupHeightSeparator;
	}

	/// <summary>
	/// Like drawGroup, with a text field for each row of values (label in column 0, value in column 1);
	/// the button hands the values to the executor in row order.
	/// </summary>
	protected float drawGroupWithInput(string label, string buttonText, float y, IInputExecutor executor, string[,] values) {
		GUI.Label(new Rect(margin, y, modelScreenWidth - 2 * margin, rowHeight), label);
		int rows = values.GetLength(0);
		for(int i = 0; i < rows; i++)
		{
			float rowY = y + (i + 1) * rowHeight;
			GUI.Label(new Rect(margin, rowY, buttonWidth / 2, rowHeight), values[i, 0]);
			values[i, 1] = GUI.TextField(new Rect(margin + buttonWidth / 2, rowY, modelScreenWidth - buttonWidth / 2 - 3 * margin, rowHeight), values[i, 1]);
		}
		if(GUI.Button(new Rect(margin, y + (rows + 1) * rowHeight, buttonWidth, rowHeight), buttonText))
		{
			object[] input = new object[rows];
			for(int i = 0; i < rows; i++)
				input[i] = values[i, 1];
			executor.execute(input);
		}
		return (rows + 2) * rowHeight + groupHeightSeparator;
	}
}
