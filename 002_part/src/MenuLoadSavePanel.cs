/*
 * Shows the save games as slots on a panel in front of the 2D camera. Show places the panel,
 * resets the scroll and builds a slot for each entry of Data.aSaveGames, highest index first,
 * under a slot for a new save game. Hide moves the panel aside and destroys the slots. Touch drags
 * and arrow keys change scrollIndex, which Scroll clamps and turns into the slot panel's height.
 */
using System;
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class MenuLoadSavePanel : MonoBehaviour
{
	public float scrollIndex = 0;
	public MainGameScript MGS;
	public GameObject saveSlotPrefab;
	public GameObject newSaveGameSlotPrefab;
	public GameObject slotScrollPanel;

	public GameObject btn_scroll_down;
	public GameObject btn_scroll_up;

	public bool isScrollable = false;

	public Vector3 scrollStartPosition;

	public UnityScript.Lang.Array testArray;
	public int slotCount;

	public virtual void Start ()
	{
		((GUI_Scroll_Load_Button)btn_scroll_down.GetComponent(typeof(GUI_Scroll_Load_Button))).setPanel(gameObject);
		((GUI_Scroll_Load_Button)btn_scroll_up.GetComponent(typeof(GUI_Scroll_Load_Button))).setPanel(gameObject);

		MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));

		testArray = new UnityScript.Lang.Array();
		testArray.Add("Empty");
		testArray.Add("Test01");
		testArray.Add("Jo");
		testArray.Add("Jo");
		testArray.Add("Jo");
		testArray.Add("Jo");
		testArray.Add("Jo");
		testArray.Add("Jo");
		testArray.Add("Jo");
		testArray.Add("Jo");
		testArray.Add("Jo");
	}

	public virtual void Update ()
	{
		// Scroll logic
		// Touch input
		if (Input.touchCount > 0 && isScrollable)
		{
			Touch touch = Input.touches[0];

			// On Click
			if (touch.phase == TouchPhase.Began)
			{
				scrollStartPosition = touch.position;
			}

			// On Drag
			if (touch.phase == TouchPhase.Moved)
			{
				// Dragging the finger 8 pixels down adds 2 to scrollIndex and lifts the slots by
				// 0.8. Resetting the start each frame makes every step count only the latest
				// movement.
				Scroll((scrollStartPosition.y - touch.position.y) / 4);

				scrollStartPosition = touch.position;
			}
		}

		// Keyboard Input
		if (Input.GetKey(KeyCode.DownArrow))
			Scroll(-1);

		// The arrow keys scroll even when isScrollable is false, by one whole step of 0.4 for each
		// frame the key is held.
		if (Input.GetKey(KeyCode.UpArrow))
			Scroll(1);
	}

	public virtual void Show ()
	{
		scrollIndex = 0;

        // The panel takes the camera's x and y and sits 200 units further along z.
        float _newYpos = MGS.Cam2D.transform.position.y;
		Vector3 _newPos = gameObject.transform.position;
		_newPos.y = _newYpos;
		gameObject.transform.position = _newPos;
		
		print(MGS.Cam2D.transform.position.z);
        _newYpos = MGS.Cam2D.transform.position.z+200;
		_newPos = gameObject.transform.position;
		_newPos.z = _newYpos;
		gameObject.transform.position = _newPos;
		_newYpos = MGS.Cam2D.transform.position.x;
		_newPos = gameObject.transform.position;
		_newPos.x = _newYpos;
		gameObject.transform.position = _newPos;

		scrollStartPosition = new Vector3(0,0,0);
		scrollIndex=0;

		Scroll(0);
		GetSaveGames();

		// Check if can be scrolled
		if(Data.aSaveGames.length > 5)
			isScrollable = true;
	}

	public virtual void Hide()
	{
		// Hide puts the panel 12000 units to the right of the camera, at z = 300.
		float _newX = MGS.Cam2D.transform.position.x + 12000;
		Vector3 _newPos = gameObject.transform.position;
		_newPos.x = _newX;
		gameObject.transform.position = _newPos;
		int _newZofScreen=300;
		_newPos = gameObject.transform.position;
		_newPos.z=_newZofScreen;
		gameObject.transform.position=_newPos;

		isScrollable = false;
		ClearSlots();
	}

	public virtual void GetSaveGames()
	{
		GameObject slot=null;
		UnityScript.Lang.Array currentSave=null;

		int counter = 1;

		print("SlotAnzahl: "+Data.aSaveGames.length);
		for (int i = Data.aSaveGames.length-1; i > -1; i--)
		{
			// The fields are split at '|' as Data.GetSaveGame writes them: 1 is the date, 2 the
			// scene name and 3 the name. The slot shows the name followed by its index, so the
			// name "A" in slot 2 reads "A2".
			currentSave = (UnityScript.Lang.Array)((string)Data.aSaveGames[i]).Split("|"[0]);

			// With counter starting at 1, the slots are created at world heights 0.37, -0.03 and
			// so on, 0.4 apart below the new-game slot at 0.77.
			slot = (GameObject)Instantiate(saveSlotPrefab, new Vector3(0.54f,0.77f-0.4f*counter,-7), new Quaternion(0,0,0,0));
			((SaveSlotFunctions)slot.GetComponent(typeof(SaveSlotFunctions))).Init(i,(currentSave[3]+""+i),(string)currentSave[1],(string)currentSave[2], true);
			
			slot.transform.parent = slotScrollPanel.transform;
		
            Vector3 _localPos = slot.transform.localPosition;
            _localPos.z = -7;
            slot.transform.localPosition = _localPos;
			counter += 1;
		}
		
		slot = (GameObject)Instantiate(newSaveGameSlotPrefab, new Vector3(0.54f,0.77f,-7), new Quaternion(0,0,0,0));
		// The new-game slot is named by the next free index, so with three save games it is
		// "3_Save".
		slot.gameObject.name=(Data.aSaveGames.length+"_Save");
		slot.transform.parent = slotScrollPanel.transform;
        Vector3 _newSlotPos = slot.transform.localPosition;
        _newSlotPos.z = -7;
        slot.transform.localPosition = _newSlotPos;
	}

	public virtual void ClearSlots()
	{
		var tempGO = new GameObject();
		tempGO.transform.parent = slotScrollPanel.transform;
		
		// Destroy takes effect after the frame, so the children keep their indices while the loop
		// walks them, and the new empty object is destroyed among them.
		var childCount=slotScrollPanel.transform.childCount;

		for (int i = 0; i < childCount; i++)
		{
			Destroy(slotScrollPanel.transform.GetChild(i).gameObject);
		}
	
	}

	public virtual void Scroll(float direction)
	{
		print("Scroll: "+direction);
		scrollIndex += direction;

		if (scrollIndex < 0)
			scrollIndex = 0;

		// scrollIndex stays between 0 and the save count and sets an absolute height. With 6
		// saves, the top index 6 puts the panel at y = 2.4.
		if (scrollIndex > Data.aSaveGames.length)
			scrollIndex = Data.aSaveGames.length;

		float _step = 0.4f * scrollIndex;

		var _buffer = slotScrollPanel.transform.position;
		_buffer.y = _step;
		slotScrollPanel.transform.position = _buffer;
	}

	public virtual void NewSaveGame()
	{
		
	}
}
