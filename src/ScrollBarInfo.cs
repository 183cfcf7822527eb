using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Start, Update and OnGUI also run in the editor, so the panel can be laid
/// out without entering play mode.
/// </summary>
[ExecuteInEditMode()]
public class ScrollBarInfo : MonoBehaviour {

	public Texture2D RowBackgroundTexture;
	public GUITexture GuiTextureSlot;
	private float width;
	private float height;
	public GUISkin optionsSkin;
	public GUIStyle rowSelectedStyle;
	private float scrollVelocity = 0;
	private float timeTouchPhaseEnded = 0;
	public Vector2 rowSize;
	private Vector2 windowMargin;
	private Vector2 listMargin;
	public GUISkin skin;
	private Rect windowRect;
	private Vector2 listSize;
	public Vector2 scrollPosition = Vector2.zero;

	// Row that's currently selected
	private int selected = -1;

	// Higher values means coming to a halt slower (fast flick then longer inertia)
	public float inertiaDuration = 0.75f;

	// Dummy size of list - normally this would be dynamic
	private int numRows = 1;


	void Start () {

		// Calculate window size
		windowMargin.y = Screen.height * .1f;
		windowMargin.x = Screen.width * .1f;

		// Calculate list size
		listMargin.x = 0;
		listMargin.y = 0;

		// Calculate row size
		rowSize.x = Screen.width * .8f;
		// The row is twice as tall as it is wide. On a 1080-wide screen each row is 864 by
		// 1728, and the content height is numRows times that.
		rowSize.y = Screen.width * 1.6f;

		numRows = 1;

		windowRect.x = windowMargin.x;
		windowRect.y = windowMargin.y;
		windowRect.width = Screen.width - windowMargin.x;
		windowRect.height = Screen.height - 2 * windowMargin.y;

		listSize.x = windowRect.width - 2 * listMargin.x;
		listSize.y = windowRect.height - 2 * listMargin.y;

		// Set top padding of scroll bar so that the scroll bar is always visible
		int padding = System.Convert.ToInt32(((Screen.height - 2 * windowMargin.y) / 2.0f) - ((Screen.height - 2 * windowMargin.y) / 6.0f));
		// With h = 80% of the screen height, the padding is h/2 - h/6 = h/3. A 1920-high screen
		// gives h = 1536, so the padding is 768 - 256 = 512.
		skin.verticalScrollbar.padding.top = padding;

		scrollPosition.y = 0;

	}

	void Update() {
		// Not touching the screen... should we keep inertia after releasing touch?
		if(Input.touchCount != 1) {
			selected = -1;
			// Still moving but not touching, what happens on ios if the person has strong inertia when they
			// take their finger off the screen?
			if(scrollVelocity != 0.0f) {
			
				// t is the fraction of inertiaDuration that has passed since release. With the
				// default 0.75, at 0.375 s t is 0.5 and the speed is half the release speed.
				float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;

				// Hit top or bottom, change direction
				if(scrollPosition.y <= 0 || scrollPosition.y >= numRows * rowSize.y - listSize.y)
					scrollVelocity = -scrollVelocity;

				// Lerp clamps t to 0..1, so the speed never overshoots zero.
				float lerpVelocity = Mathf.Lerp(scrollVelocity, 0, t);
				scrollPosition.y += lerpVelocity * Time.deltaTime;
				
				// Finished moving
				if(t >= 1.0f)
					scrollVelocity = 0.0f;
			}
		} else // There is some activity
		{
			Touch touch = Input.touches[0];
			bool insideWindow = IsTouchInsideList(touch.position);


			// Finger down over list, start tracking delta
			if(touch.phase == TouchPhase.Began && insideWindow)
			{
				// Calc list pos
				selected = TouchToRowIndex(touch.position);
				scrollVelocity = 0.0f;
			}
			// handle dragging off of window
			else if(touch.phase == TouchPhase.Canceled || !insideWindow)
			{
				selected = -1;
			}
			// Finger dragging
			else if(touch.phase == TouchPhase.Moved && insideWindow)
			{
				selected = -1;
				// Touch y grows upward, so dragging up raises the scroll offset.
				scrollPosition.y += touch.deltaPosition.y;	//scroll with 1-to-1 relation to finger pos
			}
			// Finger UP, handle scroll inertia
			else if(touch.phase == TouchPhase.Ended)
			{
				// Any Moved phase clears selected, so a row that is still selected here means a
				// tap, not a drag.
				if(selected > -1 && insideWindow) { // Did the user lift off over the row that they were touching?
				
					Debug.Log("Player selected row " + selected);

				} else { // They also released off the scroll bar, but we still need to track velocity

					// Only a last-frame move of 10 pixels or more starts inertia. The speed is in
					// pixels per second, truncated to a whole number.
					if(Mathf.Abs(touch.deltaPosition.y) >= 10.0f)
						scrollVelocity = (int)(touch.deltaPosition.y / touch.deltaTime);
					
					// Start timer
					timeTouchPhaseEnded = Time.time;
				}
			}
		}
	} //end void Update ()

	void OnGUI()
	{
		// Assign skin
		GUI.skin = skin;

		// If tracking... draw the scroll window
		if (CameraScreen._info) {
			// Update keeps moving scrollPosition even while the window is hidden.
			GUI.Window(0, windowRect, DoWindow, string.Empty);
		}
	}


	void DoWindow(int windowID) {
		
		// Create list area
		Rect listView = new Rect(listMargin.x, listMargin.y, listSize.x, listSize.y);

		// Create client used for scrolling
		Rect content = new Rect(0, 0, rowSize.x, numRows * rowSize.y);
		
		// Start scrolling
		scrollPosition = GUI.BeginScrollView(listView, scrollPosition, content);

		// Create row area
		Rect rowArea = new Rect(0, 0, rowSize.x, rowSize.y);

		// These rects are relative to a row at the origin, so the buttons line up with the first
		// row only. With an 864 by 1728 row, shop is at x 57.6, targets at x 598.2, both at y 1512
		// and 96 high.
		Rect shopButtonArea = new Rect(rowSize.x / 15, rowSize.y - rowSize.y / 8, rowSize.x / 4, rowSize.y / 18);
		Rect targetsButtonArea = new Rect(rowSize.x - rowSize.x / 3.25f, rowSize.y - rowSize.y / 8, rowSize.x / 4, rowSize.y / 18);
		Rect contactButtonArea = new Rect((rowSize.x / 15 + (rowSize.x - rowSize.x / 3.25f)) / 2, rowSize.y - rowSize.y / 13, rowSize.x / 4, rowSize.y / 18);

		// Rows that don't overlap the visible band are skipped.
		for(int i = 0; i < numRows; i++)
		{
			// Start with 1st row at the y pos of the area, then just offset it each loop
			if(rowArea.yMax >= scrollPosition.y && rowArea.yMin <= scrollPosition.y + listView.height)
			{
				// *** Draw your content here! ****

				// Selected style
				if(i == selected)
				{
					GUI.DrawTexture(rowArea, RowBackgroundTexture);

					if(GUI.Button (shopButtonArea, "SHOP")) {
						Application.OpenURL("http://www.shop.example/");
					}
					if(GUI.Button (targetsButtonArea, "TARGETS")) {
						Application.OpenURL("http://www.shop.example/");
					}
					if(GUI.Button (contactButtonArea, "CONTACT\n US")) {
						Application.OpenURL("mailto:developer@contact.example");
					}
				}
				// Normal style
				else
				{
					GUI.DrawTexture(rowArea, RowBackgroundTexture);

					if(GUI.Button (shopButtonArea, "SHOP")) {
						Application.OpenURL("http://www.shop.example/");
					}
					if(GUI.Button (targetsButtonArea, "TARGETS")) {
						Application.OpenURL("http://www.shop.example/");
					}
					if(GUI.Button (contactButtonArea, "CONTACT\n US")) {
						Application.OpenURL("mailto:developer@contact.example");
					}
				} //end if/else style selected
					
			} // end if t visible

			// Next row pos
			rowArea.y = rowArea.y + rowSize.y;

		} // end for 
		
		// End scroll window
		GUI.EndScrollView();
	}


	int TouchToRowIndex(Vector2 touchPos) {
		// Touch y is measured from the bottom and GUI y from the top, so it is flipped before the
		// scroll offset and margins are applied.
		float ySpace = Screen.height - touchPos.y;
		ySpace += scrollPosition.y;
		ySpace -= windowMargin.y; // remove window offset
		ySpace -= listMargin.y; // remove list view content margin
		int index = (int)(ySpace / rowSize.y);
		index = Mathf.Min(index, numRows);
		return index;
	}

	bool IsTouchInsideList(Vector2 touchPos) {
		// Flip to GUI space so the point can be tested against the window rect.
		Vector2 touch = new Vector2(touchPos.x, Screen.height - touchPos.y);
		Rect r = new Rect(listMargin.x + windowRect.x,
		                  listMargin.y + windowRect.y,
		                  listSize.x, listSize.y);
		return r.Contains(touch);
	}

} //end class ScrollBarInfo
