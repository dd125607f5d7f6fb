/*
 * Runs the player inventory bar: it tracks held objects in two parallel lists of object index and
 * owning player, and draws one slot and icon per object for the current player. AddObj, SubObj and
 * the Switch methods change those lists, and SetInv rebuilds the visible strip page by page from
 * scrollIndex and scrollWidth. Icon textures are cached in aIconsTable under the object index as a
 * string. Pickup feedback goes through the aIconAdd queue, which Update shows one entry at a time
 * using timer1. Save and Load turn the two lists into "indices|owners" text and back.
 */
using UnityEngine;
//used for dictionary
using System.Collections.Generic;

[System.Serializable]
public class Inventory : MonoBehaviour
{
	public GameObject preInvObj;
	public GameObject preIconInv;

	public GameObject preSlotInv;

	public GameObject iconAddBG;
	public GameObject iconAddIcon;
	public GameObject iconOnMouse;
	
	public GameObject ShowInvButton;
	public GameObject HideInvButton;
	
	public Texture iconEmpty;
    public Texture diaryFeedbackIcon;
    public Texture helpFeedbackIcon;
	public string[] KombiWithPlayerObj;

	/// <summary>
	/// Object indices searched by isInKombiWithPlayerList.
	/// </summary>
	public int [] KombiWithPlayerObjI;

	/// <summary>
	/// Icon GameObjects created by the last SetInv call, in left-to-right order.
	/// </summary>
	public UnityScript.Lang.Array aInventory;

	public	UnityScript.Lang.Array aInventoryBackUp;

	/// <summary>
	/// aInv and aInvOwner are parallel: position i holds an object index and the player who owns
	/// it, so every insert or removal must touch both.
	/// </summary>
	public UnityScript.Lang.Array aInv = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array aInvOwner = new UnityScript.Lang.Array();

	/// <summary>
	/// Pairs with aSnoopIndex: each GameObject here is moved every frame to follow the scene object
	/// whose Data.aSceneObj index sits at the same position.
	/// </summary>
	public UnityScript.Lang.Array aSnoop = new UnityScript.Lang.Array();
	public	UnityScript.Lang.Array aSnoopIndex = new UnityScript.Lang.Array();

	public Vector3 worldPoint;
	
	public Transform camTransform;
	
	public Camera cam3d;
	public bool visible;
	
	public GameObject invPanel;
	
	public GameObject btnLoupe;
	
	public GameObject btnMenu;

    public GameObject btnDiary;
	public GameObject[] btnPlayers;
	
	public GameObject[] btnPlayersSide;
	public bool[] btnPlayersVisible;
	
	public GameObject btnScrollLeft;
	public GameObject btnScrollLeftTwo;
	public GameObject btnScrollRight;
	public GameObject btnScrollRightTwo;
	
	public float xFactor;
	public float yFactor;
	
	public UnityScript.Lang.Array aIcons = new UnityScript.Lang.Array();
	/// <summary>
	/// Texture cache keyed by object index as a string, e.g. "12"; SetOrderIcon and Update look
	/// icons up with the same string keys.
	/// </summary>
	public Dictionary<string,Texture2D> aIconsTable = new Dictionary<string,Texture2D>();
	
	/// <summary>
	/// Queue of feedback entries shaped "+#&lt;key&gt;", where key is an object index, "diary" or
	/// "help".
	/// </summary>
	public UnityScript.Lang.Array aIconAdd = new UnityScript.Lang.Array();
	
	/// <summary>
	/// A value above 0 is counting down a feedback display, and -1 means idle so Update may take
	/// the next queued entry.
	/// </summary>
	public float timer1 = -1;
	
	
	/// <summary>
	/// Position in the current player's item list of the first visible slot; SetInv clamps it to
	/// 0..(count - scrollWidth).
	/// </summary>
	public int scrollIndex;
	public int scrollWidth = 5;
	
	
	
	public bool rightScrollButtonVisible;
	
	/// <summary>
	/// The value -1 makes Update work out the left margin from screen width, e.g. 1920 * 0.078 =
	/// 149.76, which is truncated to 149.
	/// </summary>
	public int freeSpaceLeft = 150;
	public float freeSpaceLeftPercent = 0.07f;
	public float freeSpaceLeftPercentWide = 0.078f;
	
	public MainGameScript MGS;
	
	public bool ready;
	
	public int foundKombiObj;
	private GameObject go;
	
	public float initXPosition;
	public float invWidth;
	public float invWidthWide;
	public GameObject sidePanel;
	public GameObject sidePanelCenter;
	
	public float invIconOffset = 100;
	public float invIconOffsetWide = 130;
	
	public AudioClip scrollSound;
	public AudioClip scrollPageSound;
	
	public AudioClip addSound;
	
	/// <summary>
	/// When false, SetInv pushes the bar off screen instead of drawing slots.
	/// </summary>
	public bool state = true;
	
	/// <summary>
	/// When assigned, SetInv and showInventory hand drawing to this component instead of building
	/// the strip.
	/// </summary>
	public LargeInventory largeInventory;
	/// <summary>
	/// Resolution factors are relative to a 1920x1080 layout, and initInv must run before anything
	/// is instantiated because it sizes the slot and icon prefabs.
	/// </summary>
	public void  Start (){
		
		
		MGS = Data.MGS;
		
		if ( Data.usedAspectRatioMode == AspectRatioMode.InterfaceOnSide ){
			
			invIconOffset = invIconOffsetWide;
		}
		
		xFactor = Screen.width / 1920f;
		yFactor = Screen.height / 1080f;
		
		initInv();
		
		
		Data.menu=true;
		MGS.HideInterface();
		
		
		
		ready = true;
	}
 
	public   bool isInKombiWithPlayerList (  int obj ){
		for( int i = 0; i < KombiWithPlayerObjI.Length; i++){
			if( KombiWithPlayerObjI[i] == obj ){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Caches only when the key is absent and never replaces an existing texture, unlike AddObj,
	/// which always reloads it.
	/// </summary>
	public   void addInvIcon (  int index ,   string source  ){
		
		if(!aIconsTable.ContainsKey(index.ToString()))
		{
			aIconsTable.Add(index.ToString(), (Resources.Load("Inventory/" + source) as Texture2D));
		}
	}
	
	public     void  Update (){
		
		// Runs once, on the first frame after freeSpaceLeft was set to -1; after that the computed
		// value is kept.
		if ( freeSpaceLeft == -1 ){
			if ( Data.usedAspectRatioMode == AspectRatioMode.Full4_3 ){
				freeSpaceLeft = (int) ( Screen.width * freeSpaceLeftPercent);
			} else {
				freeSpaceLeft = (int) ( Screen.width * freeSpaceLeftPercentWide);
			}
		}
		
		// Works out how many slots fit, recomputed every frame. Example with scaleFactor 1 and
		// invWidth 1600: normal mode gives (1600 - 400) / 100 = 12, and side mode with offset 130
		// gives round(1400 / 130) = 11.
		if ( Data.usedAspectRatioMode == AspectRatioMode.InterfaceOnSide ){
			scrollWidth = (int) Mathf.Round ( ( invWidth - 200 * Data.scaleFactor) / ( invIconOffset  * Data.scaleFactor ) );
		} else {
			scrollWidth = (int) Mathf.Round ( ( invWidth - 400 * Data.scaleFactor ) / ( invIconOffset  * Data.scaleFactor )  );
		}

 
		 if( cam3d!= null){
			for (int i = 0; i < aSnoop.length; i++) 
			{
			 // WorldToViewportPoint gives 0..1 screen fractions, the same space used for
			 // GUITexture transform positions, so the snoop marker lands over the object on
			 // screen.
			 if( ( aSnoop[i] as GameObject) != null )
			 {
			 visible = false;
			 worldPoint = cam3d.WorldToViewportPoint((Data.aSceneObj[((int) aSnoopIndex[i])] as GameObject).transform.position);
			 worldPoint.z = 3;
			 (aSnoop[i] as GameObject).gameObject.transform.position = worldPoint;


			}
		}
	 }
	 
		// Transform.position returns a copy, so each axis is changed on a local Vector3 and
		// written back; dividing by screen size turns mouse pixels into viewport fractions.
		Vector3 mousePos = iconOnMouse.transform.position;
		mousePos.x = Input.mousePosition.x/(Screen.width);
		iconOnMouse.transform.position = mousePos;
		mousePos = iconOnMouse.transform.position;
		mousePos.y = Input.mousePosition.y/(Screen.height);
		iconOnMouse.transform.position = mousePos;
		mousePos = iconOnMouse.transform.position;
		// z = 4 is above the slot (1.1) and icon (1.2) depths used in SetInv, keeping the dragged
		// icon layered over the strip.
		mousePos.z = 4;
		iconOnMouse.transform.position = mousePos;
		
		// -1 means nothing is held. If the index is not in the cache, the previous texture stays
		// on the cursor.
		if( Data.curIconOnMouse == -1 ){
			iconOnMouse.guiTexture.texture = iconEmpty;
		}else {
			if(aIconsTable.ContainsKey(Data.curIconOnMouse.ToString()))
			{
				iconOnMouse.guiTexture.texture = aIconsTable[Data.curIconOnMouse.ToString()];
			}
		}

		
		// Timer
		if ( timer1 > 0 ){
			timer1 -= Time.deltaTime;
		}else{
			if ( timer1 > -1 ){
				timer1 = -1;
				TimerAction1();
			}else{
				SetOrderIcon();
			}
		}
 
	}
	
	public   void TimerAction1 (){
		// Hides the feedback only when nothing else is queued; otherwise the next frame's
		// SetOrderIcon swaps in the next texture without flicker.
		if ( aIconAdd.length == 0 ){
			iconAddBG.SetActive(false) ;
			iconAddIcon.SetActive(false) ;
		} 
	}
	
	public   void SetOrderIcon (){
		string invEntry;
		if ( aIconAdd.length > 0 ){
			invEntry = (aIconAdd.Shift() as string);

			// Index 1 is the part after '#'. An entry with no '#' would have no index 1.
			string[] invEntryArray = invEntry.Split(new char[]{'#'});

			bool found = false;


			if (  invEntryArray[1] == "diary" ){
				iconAddIcon.guiTexture.texture = diaryFeedbackIcon;
                found = true;
            }else if( invEntryArray[1] == "help" ) {
                iconAddIcon.guiTexture.texture = helpFeedbackIcon; 
                found = true;
			 	} else if (aIconsTable.ContainsKey(invEntryArray[1])) {
				iconAddIcon.guiTexture.texture = aIconsTable[invEntryArray[1]];
			 	found = true;
			 	} 
			
			

			// An entry whose key has no cached texture is dropped silently, and timer1 stays -1,
			// so the next entry is tried on the following frame.
			if ( found ){
				
				MGS.interpreter.PlaySound ( addSound, 0.5f );
				
				// While the large inventory is open, the sound still plays, but the popup is
				// suppressed and the whole queue is dropped.
				if(!largeInventory || !MGS.inInventory)
				{
					iconAddBG.SetActive(true);
					iconAddIcon.SetActive(true) ;
				
					// Each feedback icon stays about two seconds before TimerAction1 runs.
					timer1 = 2;
				}
				else
					ClearOrderIcons();
			}
		}
	}
	
	public   void ClearOrderIcons ()
	{
		iconAddBG.SetActive(false);
		iconAddIcon.SetActive(false) ;
		
		aIconAdd.Clear();
	}
	
	public   void showDiaryEntry ()
	{
         aIconAdd.Push( "+#"+"diary" );
	}

	public   void showHelpEntry ()
	{
        aIconAdd.Push( "+#"+"help" );
	}

	/// <summary>
	/// Owner defaults to the current player and show defaults to true through the overload chain
	/// below.
	/// </summary>
	public   void AddObj (  int index )
	{
		AddObj(index, MGS.currentPlayerIndex);
	}
	
	public   void AddObj (  int index,bool show  )
	{
		AddObj (index, MGS.currentPlayerIndex,show);
		
	}
	
	public   void AddObj (  int index ,   int owner ){
		AddObj (index, owner, true);
		
	}
	
	/// <summary>
	/// Duplicates are not checked: adding the same index twice creates two entries. The list is
	/// changed but not redrawn; SetInv must be called to show it.
	/// </summary>
	public   void AddObj (  int index ,   int owner , bool show ){
		print("Key : " + index);
		if(aIconsTable.ContainsKey(index.ToString()))
		{
			
			aIconsTable[index.ToString()] = (Resources.Load("Inventory/" + Data.aObj[index,(int)ObjColumns.inv_icon]) as Texture2D);
		}
		else
		{
			
			aIconsTable.Add(index.ToString(), (Resources.Load("Inventory/" + Data.aObj[index,(int)ObjColumns.inv_icon]) as Texture2D));
		}
		
		aInv.Push ( index  );	// adding object to list
		aInvOwner.Push( owner );
		Data.aObj[index,(int)ObjColumns.active] = "true";	// is now in the inventory
		if(show)
			aIconAdd.Push ( "+#"+index  );
		
		int tempLength = getCurrentInvLength();
		  
		// Jumps to the last page so the newest item is visible. Example: 7 items with scrollWidth
		// 5 gives scrollIndex 2, showing items 2 through 6. Only items owned by the current player
		// are counted.
		if( tempLength > scrollWidth )
		{
			print("Anzahl: " +tempLength+ " / ScrollIndex: " + scrollIndex);
			scrollIndex = tempLength - scrollWidth ;
		
		}else{
			scrollIndex = 0;
			
			
		}
	}
	
	/// <summary>
	/// Re-owns only the first entry that matches; compare SwitchOneNotKnown, which re-owns every
	/// match.
	/// </summary>
	public   void SwitchObj (  int obj, int newOwner )
	{
		int len = aInv.length;
		int index = -1;
            for ( int i = 0; i < len;  i++) {
                if( object.Equals(obj, aInv[i]) )
				{
					index = i ; break;	
				}
            }
        if(index > -1) aInvOwner[index] = newOwner;	
	}
	
	/// <summary>
	/// Unlike AddObj, this does not fill the icon cache, so SetOrderIcon may drop its feedback
	/// entry; SetInv loads the texture lazily when drawing.
	/// </summary>
	public   void TestAddObj (  int player ,   int index ){
		
		aInv.Push( index  );	// adding object to list
		aInvOwner.Push( player );
		Data.aObj[index,(int)ObjColumns.active] = "true";	// is now in the inventory
		
		aIconAdd.Push ( "+#" + index );
		
		int tempLength = getCurrentInvLength();
		  
		if( tempLength > scrollWidth )
		{
			print("Anzahl: " +tempLength+ " / ScrollIndex: " + scrollIndex);
			scrollIndex = tempLength - scrollWidth ;
		
		}else{
			scrollIndex = 0;
			
			
		}
	}
	
	public   void SubObj (  int index ){

		// The cached texture is removed even if the object is not found in the list.
		aIconsTable.Remove(index.ToString());


		int len = aInv.length;
		int i;
		int indexVal = -1;

		// Boxed ints compare by value with object.Equals, and only the first matching entry is
		// removed.
		for (  i = 0; i < len;  i++) {
			  if( object.Equals(index, aInv[i]) )
				{
					indexVal = i; break;
				}
		}

		if(indexVal>-1)
		{
			aInv.RemoveAt( indexVal );	
			aInvOwner.RemoveAt( indexVal );	
			Data.aObj[index,(int)ObjColumns.active] = "false";
		}
	}
	
	public   void checkForScrollButtons ()
	{
		if ( scrollIndex > 0 ){
			btnScrollLeft.SetActive(true);
			((GUI_ScrollButton_Functions) (btnScrollLeft.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
			btnScrollLeftTwo.SetActive(true);

			((GUI_ScrollButton_Functions) (btnScrollLeftTwo.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
		}else{
			btnScrollLeftTwo.SetActive(false);
			btnScrollLeft.SetActive(false);
		}
		
		// Right-button flag for SetInv. Example: 8 items, scrollIndex 2 and width 5 gives 6 > 5,
		// so it is shown.
		if ( getCurrentInvLength() - scrollIndex > scrollWidth ){
			rightScrollButtonVisible = true;
		}else{
			rightScrollButtonVisible = false;
		}
	}
	
	public   void ClearInv ()
	{	
		// Destroy is deferred to the end of the frame, so childCount and child indices stay stable
		// while this loop runs. The '!' prefix marks the slots and icons made by SetInv.
		for ( int i = 0; i < gameObject.transform.childCount; i++ ){
			if (gameObject.transform.GetChild(i).gameObject.name.Substring(0, 1) == "!"){
				Destroy ( gameObject.transform.GetChild(i).gameObject );
			}
		}
		
		((GUI_ScrollButton_Functions) (btnScrollLeft.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
		((GUI_ScrollButton_Functions) (btnScrollLeftTwo.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
		
		btnScrollLeftTwo.SetActive(false);
		btnScrollLeft.SetActive(false);
		
		((GUI_ScrollButton_Functions) (btnScrollRightTwo.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
		((GUI_ScrollButton_Functions) (btnScrollRight.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
		
		btnScrollRight.SetActive(false);
		btnScrollRightTwo.SetActive(false);
		
	}
	
	public   void ClearInvReal ()
	{
		aInv = new UnityScript.Lang.Array();	
		aInvOwner = new UnityScript.Lang.Array();
		aIconsTable = new Dictionary<string,Texture2D>();
	}
	
	/// <summary>
	/// The index advances only when nothing was removed, because RemoveAt shifts later entries
	/// down. Object active flags and cached icons are left untouched.
	/// </summary>
	public   void ClearInvReal (  int owner ){
		int index = 0;
		while ( index < aInvOwner.length ){
			if ( object.Equals(aInvOwner[index], owner) ){
				aInv.RemoveAt(index);
				aInvOwner.RemoveAt(index);
			}else{
				index++;
			}
		}
	}
	
	// only show now visible Objects
	 public   void SetInv (){
		
		if ( ! largeInventory ) {
		
		for ( int i = 0; i < gameObject.transform.childCount; i++ ){
			if (gameObject.transform.GetChild(i).gameObject.name.Substring(0,1) == "!"){
				Destroy ( gameObject.transform.GetChild(i).gameObject );

            }
        }


		int tempLength = getCurrentInvLength();
		
		// Runs before scrollIndex is clamped below; Scroll and ScrollPage call it again afterwards
		// with the clamped value.
		checkForScrollButtons();
		
		Vector3 invPos = gameObject.transform.position;
		invPos.y = 0;
		gameObject.transform.position = invPos;
		
		if ( state ){

		aInventory = new UnityScript.Lang.Array();
		
		// After these clamps, fewer than scrollWidth items remaining means scrollIndex is 0.
		// Example: 8 items with width 5 and scrollIndex 6 gives 3, so the loop draws items 3
		// through 7.
		if ( scrollIndex < 0 ) scrollIndex = 0;
		if (tempLength > scrollWidth)
		{
		if ( (scrollIndex > (tempLength - scrollWidth) ) ) 	scrollIndex = tempLength - scrollWidth ;
		}
		if ( tempLength <= scrollWidth ) scrollIndex = 0;
		
		float xOffset = 0;
		int maxCount = 0;

		if ( ( tempLength - scrollIndex ) < scrollWidth ){
			maxCount = tempLength;
		}else{
			maxCount = scrollWidth;
		}
		
		
		// The current player's items in list order; j below indexes into this filtered list, not
		// aInv.
		UnityScript.Lang.Array aInvTemp = new UnityScript.Lang.Array();
		for ( int m = 0; m < aInv.length; m++) {
			if ( object.Equals(aInvOwner[m], MGS.currentPlayerIndex) ){
				aInvTemp.Add(aInv[m]);
			}
        }
		
		SetSwitchButton();
		
		print("Vorhanden: "+ aIconsTable.Count);
		
		
		for ( int j = scrollIndex; j < (maxCount + scrollIndex);j++) {
			go = (GameObject) Instantiate ( preSlotInv, new Vector3 (0, 0, 1.1f ), Quaternion.identity );
			Rect slotRect = go.guiTexture.pixelInset;
			slotRect.x = freeSpaceLeft + xOffset ;
			go.guiTexture.pixelInset = slotRect;
			slotRect = go.guiTexture.pixelInset;
			slotRect.y = 0;
			go.guiTexture.pixelInset = slotRect;
			go.transform.parent = gameObject.transform;
			Vector3 slotPos = go.transform.localPosition;
			slotPos.x = 0;
			go.transform.localPosition = slotPos;
			go.name = "!slot";
			
			GameObject icon = (GameObject) Instantiate ( preIconInv, new Vector3 (0, 0, 1.2f ), Quaternion.identity );
			// initInv makes both prefabs square, so the width difference also centres vertically.
			// Example at 1080 pixels high: (129.6 - 108) / 2 = 10.8.
			float offsetY = ( preSlotInv.guiTexture.pixelInset.width - preIconInv.guiTexture.pixelInset.width ) / 2; 
			Rect iconRect = icon.guiTexture.pixelInset;
			iconRect.y = offsetY;
			icon.guiTexture.pixelInset = iconRect;
			float offsetX2 =  freeSpaceLeft + xOffset + ( (go.guiTexture.pixelInset.width)/2 ) - ( (icon.guiTexture.pixelInset.width)/2 );
			
			iconRect = icon.guiTexture.pixelInset;
			iconRect.x = offsetX2;
			icon.guiTexture.pixelInset = iconRect;
			icon.transform.parent = gameObject.transform;
			Vector3 iconPos = icon.transform.localPosition;
			iconPos.x = 0;
			icon.transform.localPosition = iconPos;
			if(! aIconsTable.ContainsKey( aInvTemp[j].ToString() ) )
			{
				aIconsTable.Add(aInvTemp[j].ToString(), Resources.Load("Inventory/" + Data.aObj[( (int) aInvTemp[j] ),(int)ObjColumns.inv_icon]) as Texture2D);
			}
			icon.guiTexture.texture = aIconsTable[aInvTemp[j].ToString()] as Texture;
			// The '!' prefix lets SetInv and ClearInv find and destroy these objects on the next
			// rebuild.
			icon.name = "!" + aInvTemp[j];
			aInventory.Push ( icon );
			
			xOffset += ( invIconOffset ) * Data.scaleFactor;
		}
		
		if ( rightScrollButtonVisible ){
			((GUI_ScrollButton_Functions) (btnScrollRight.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
			((GUI_ScrollButton_Functions) (btnScrollRightTwo.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
			
			Rect rightRect = btnScrollRight.guiTexture.pixelInset;
			// xOffset now points just past the last slot, so the right buttons sit right after the
			// strip, the second one shifted by half a button width.
			rightRect.x = freeSpaceLeft + xOffset - 5;
			btnScrollRight.guiTexture.pixelInset = rightRect;
		
		
			Rect rightTwoRect = btnScrollRightTwo.guiTexture.pixelInset;
			rightTwoRect.x = freeSpaceLeft + xOffset +(btnScrollRight.guiTexture.pixelInset.width/2);
			btnScrollRightTwo.guiTexture.pixelInset = rightTwoRect;
			btnScrollRightTwo.SetActive(true);
			btnScrollRight.SetActive(true);	
		
		}else{
			((GUI_ScrollButton_Functions) (btnScrollRight.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
			((GUI_ScrollButton_Functions) (btnScrollRightTwo.GetComponent(typeof(GUI_ScrollButton_Functions)))).Init();
			
			btnScrollRight.SetActive(false);
			btnScrollRightTwo.SetActive(false);	
		
		
		}

		showInventory();
		
		
		
		// y = -1 in viewport space moves the bar a full screen height down, hiding it without
		// destroying the slots.
		if ( MGS.invVisible || MGS.InvAlwaysVisible){
			invPos = gameObject.transform.position;
			invPos.y = 0;
			gameObject.transform.position = invPos;
		}else{
			invPos = gameObject.transform.position;
			invPos.y = -1;
			gameObject.transform.position = invPos;
		}

		
		}else{
			invPos = gameObject.transform.position;
			invPos.y = -1;
			gameObject.transform.position = invPos;
		}
		}else {
		 largeInventory.Set();
		}
		
	}
	
	
	public   void DeleteInv ()
	{
		aInv = new UnityScript.Lang.Array();	
		aInvOwner = new UnityScript.Lang.Array();
	}
	
	public   int getCurrentInvLength ()
	{
		
		// Correct Inv Length
		int tempLength = 0;
		// Counts only entries owned by the current player, which is the count all paging maths
		// uses.
		foreach ( object o in aInvOwner ){
			if ( object.Equals(o, MGS.currentPlayerIndex) ){
				tempLength++;
			}
		}
		
		return tempLength;
	}
	
	// scaling inventory
	 public   void initInv (){
		// Scaling the icons
		float tempDim;
		Rect mouseRect;
		// Mouseicon
		tempDim =  iconOnMouse.guiTexture.pixelInset.x * Data.scaleFactor;
		mouseRect = iconOnMouse.guiTexture.pixelInset;
		mouseRect.x = tempDim;
		iconOnMouse.guiTexture.pixelInset = mouseRect;
		tempDim = iconOnMouse.guiTexture.pixelInset.y * Data.scaleFactor; 
		mouseRect = iconOnMouse.guiTexture.pixelInset;
		mouseRect.y = tempDim;
		iconOnMouse.guiTexture.pixelInset = mouseRect;
		tempDim = iconOnMouse.guiTexture.pixelInset.height * Data.scaleFactor;
		mouseRect = iconOnMouse.guiTexture.pixelInset;
		mouseRect.height = tempDim;
		iconOnMouse.guiTexture.pixelInset = mouseRect;
		
		tempDim = iconOnMouse.guiTexture.pixelInset.width * Data.scaleFactor;
		mouseRect = iconOnMouse.guiTexture.pixelInset;
		mouseRect.width = tempDim;
		iconOnMouse.guiTexture.pixelInset = mouseRect;
		
		// Fraction of screen width to the left of a centred 4:3 area. Example at 1920x1080: (1920
		// - 1440) * 0.5 / 1920 = 0.125.
		initXPosition = ( ( UnityEngine.Screen.width - UnityEngine.Screen.height * (4f/3) ) * 0.5f ) / ( UnityEngine.Screen.width  );
		
		invPanel.transform.position = new Vector3(0, 0,1);

		invWidth = GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame*UnityEngine.Screen.width ;
		
		// The prefabs themselves are resized, so every slot and icon SetInv instantiates
		// afterwards gets these sizes: 12% and 10% of screen height, square.
		float slotInvHeight = UnityEngine.Screen.height * 0.12f;
		Rect slotRect = preSlotInv.guiTexture.pixelInset;
		slotRect.width = slotInvHeight;
		preSlotInv.guiTexture.pixelInset = slotRect;
		slotRect = preSlotInv.guiTexture.pixelInset;
		slotRect.height = slotInvHeight;
		preSlotInv.guiTexture.pixelInset = slotRect;
		
		float iconInvHeight = UnityEngine.Screen.height * 0.1f;
		Rect iconRect = preIconInv.guiTexture.pixelInset;
		iconRect.width = iconInvHeight;
		preIconInv.guiTexture.pixelInset = iconRect;
		iconRect = preIconInv.guiTexture.pixelInset;
		iconRect.height = iconInvHeight;
		preIconInv.guiTexture.pixelInset = iconRect;
		
		// Scale Triad Actions
		float width = invWidth;
		// The panel is looked up by name, so the scene must contain an object called "DlgPanel"
		// with a GUITexture.
		Rect dlgRect = GameObject.Find("DlgPanel").guiTexture.pixelInset;
		dlgRect.width = width;
		GameObject.Find("DlgPanel").guiTexture.pixelInset = dlgRect;
		float height = UnityEngine.Screen.height*0.125f;
		dlgRect = GameObject.Find("DlgPanel").guiTexture.pixelInset;
		dlgRect.height = height;
		GameObject.Find("DlgPanel").guiTexture.pixelInset = dlgRect;
		MGS.InventoryActionHeight = (int) (UnityEngine.Screen.height*0.125f);
		
		Vector3 invPos = gameObject.transform.position;
		invPos.x = initXPosition;
		gameObject.transform.position = invPos;
		
	}
	
	
 public   void showInventory (){
	
	print("ShowInventory");
	
	 // With a large inventory, the small panel and touch buttons are hidden and the large view is
	 // shown instead.
	 if ( ! largeInventory ){
		invPanel.SetActive(true);
		
		Vector3 invPos = gameObject.transform.position;
		invPos.y = 0;
		gameObject.transform.position = invPos;
		
	 }else {
	    largeInventory.Show();
	    invPanel.SetActive(false);
	    Data.MGS.hideTouchButtons();
	 }
	}	
	
 public   void hideInventory ()
{
	Vector3 invPos = gameObject.transform.position;
	invPos.y = -1;
	gameObject.transform.position = invPos;
	invPanel.SetActive(false);
	
	// Hides the feedback popup but leaves the queue, so Update keeps taking queued entries.
	iconAddBG.SetActive(false);
	iconAddIcon.SetActive(false);
    
	print("HideInventory");
	
	if ( largeInventory )
	{
		largeInventory.Hide();
	}
}
	
	public   string Save ()
	{	
		string retValue = "";
		string inv = string.Empty;
		string invOwner = string.Empty;
		
		for( int i = 0; i < aInv.length; i++){
			inv += aInv[i] + ",";
			invOwner += aInvOwner[i] + ",";
		}
		// Format is "indices|owners", e.g. "3,8|0,1"; an empty inventory gives just "|". The
		// trailing commas are cut off.
		retValue = inv.Trim() == string.Empty ? "|" : inv.Substring(0,inv.Length-1)+"|"+invOwner.Substring(0,invOwner.Length-1);

		return retValue;
	}
	
	/// <summary>
	/// Expects the owner string to have as many entries as inv; every listed object's icon is
	/// reloaded into the cache.
	/// </summary>
	public   void Load (   string inv ,   string owner ){
		if ( inv != string.Empty ){
			string[] arr = inv.Split(new char[] { ','});
			aInv = new UnityScript.Lang.Array();
			for ( int i = 0; i < arr.Length; i++ ){
				aInv.Push ( int.Parse(arr[i]) );

				if(aIconsTable.ContainsKey(arr[i]))
				{
				aIconsTable[arr[i]] = (Resources.Load("Inventory/" + Data.aObj[int.Parse(arr[i]),(int)ObjColumns.inv_icon]) as Texture2D);
				}else
					aIconsTable.Add(arr[i],( Resources.Load("Inventory/" + Data.aObj[int.Parse(arr[i]),(int)ObjColumns.inv_icon]) as Texture2D));
				}
			
			arr = owner.Split(new char[] { ','});
			aInvOwner = new UnityScript.Lang.Array();
			for ( int j = 0; j < arr.Length; j++ ){
				aInvOwner.Push(int.Parse(arr[j]));
            }
		}else{
			aInv = new UnityScript.Lang.Array();
			aInvOwner = new UnityScript.Lang.Array();
		}
	}
	
	public   void SwitchAll ( int srcIndex , int destIndex )
	{
		for ( int i = 0; i < aInvOwner.length; i++ ){
			if ( object.Equals(aInvOwner[i], srcIndex) ){
				aInvOwner[i] = destIndex;
			}
		}	
	}
	
	public   void SwitchOneKnown ( int index , int destIndex )
	{
		// index is a position in the lists, not an object index.
		aInvOwner[index] = destIndex; 
	}
	
	public   void SwitchOneNotKnown ( int invIndex , int destIndex )
	{
		for ( int i = 0; i < aInvOwner.length; i++ ){
			if ( object.Equals(aInv[i], invIndex) ){
				aInvOwner[i] = destIndex; 
			}
		}
	}

	
	public   void SetSwitchButton ()
	{
		// Shows only the button at Data.activeSwitchButton, choosing the side variant in
		// CenterSideButtons layout; every other button, or all of them when the value is -1, is
		// hidden. btnPlayersSide needs at least as many entries as btnPlayers.
		if ( Data.activeSwitchButton > -1 ){
        	for ( int i = 0; i < btnPlayers.Length; i++ ){
	        	if ( i == Data.activeSwitchButton ){
	        		if ( Data.touchLayout == TouchLayouts.CenterSideButtons ){
	        			btnPlayers[i].SetActive(false);
	        			btnPlayersSide[i].SetActive(true);
	        		}else{
	        			btnPlayers[i].SetActive(true);
	        			btnPlayersSide[i].SetActive(false);
					}
				}else{
					btnPlayers[i].SetActive(false);
					btnPlayersSide[i].SetActive(false);
				}
			}
		}else{
			for ( int j = 0; j < btnPlayers.Length; j++){	
				btnPlayers[j].SetActive(false);
				btnPlayersSide[j].SetActive(false);
			}
		}
	}
	
	public   void Scroll ( int scrollValue )
	{
		// No bounds check here: SetInv clamps the result before drawing, and checkForScrollButtons
		// then sees the clamped index.
		scrollIndex += scrollValue;
		SetInv();
		PlayScrollSound();
		checkForScrollButtons();
	}
	public   void ScrollPage ( int scrollValue )
	{
		// Moves by whole pages. Example: 12 items, width 5, index 5, +1 gives 10, then 10 + 5 > 12
		// clamps it to 7. With fewer items than scrollWidth this comes out negative, and SetInv
		// raises it to 0.
		scrollIndex += (scrollValue*scrollWidth);
		if(scrollIndex<0) scrollIndex = 0;
		else if( (scrollIndex+scrollWidth)>getCurrentInvLength() ) scrollIndex = getCurrentInvLength()-scrollWidth;
		SetInv();
		PlayScrollPageSound();
		checkForScrollButtons();
	}
		
	public   void PlayScrollSound ()
	{
		MGS.interpreter.PlaySound ( scrollSound, 0.5f );
	}
	public   void PlayScrollPageSound ()
	{
		MGS.interpreter.PlaySound ( scrollPageSound, 0.5f );
	}
}
