/*
 * Builds and toggles a full-screen inventory grid for the current player's items. Awake caches the
 * hover scripts from the close area and the item area, then starts hidden. Show and Hide flip both
 * panels, hide or restore the main interface, and save and restore the close-up button. Set
 * rebuilds the slot and icon objects from the inventory arrays, reusing a texture cache. Update
 * polls the hover flags to close the inventory or hide feedback.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityScript;
using UnityScript.Lang;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class LargeInventory : MonoBehaviour
{
	public Inventory inventoryData;
	public GameObject panel;
	public GameObject closePanel;
	public GameObject invAreaPanel;
	public GameObject preInvObj;
	public GameObject preIconInv;
	public GameObject preSlotInv;
	public Vector3 startPosition;
	public float xOffset;
	public float yOffset;
	public int xMax;
	public int yMax;
	public bool state = true;
	public GameObject go;
	public float safeFrameOffset;
	public LargeInventoryPanel panelScript;
	public LargeInventoryPanel panelInScript;
	public GameObject invButton;
	public float invCloseHoldTime = 0.7f;
	
	public virtual void Awake()
	{
		// Both hover scripts must be cached before Hide, because Hide writes panelScript.over.
		panelScript = (LargeInventoryPanel)closePanel.GetComponent(typeof(LargeInventoryPanel));
		panelInScript = (LargeInventoryPanel)invAreaPanel.GetComponent(typeof(LargeInventoryPanel));
		Hide();
	}
	
	public virtual void Start()
	{
		// With 0.8 of the width used, safeFrameOffset is (1 - 0.8) / 2 = 0.1, which centres the
		// scaled grid horizontally.
		safeFrameOffset = (1 - GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame) / 2;
		startPosition = new Vector3(startPosition.x * GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame, startPosition.y, 0);
		xOffset *= GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame;
	}
	
	public virtual void Update()
	{
		// On touch tablets the close check runs only while a press holds an item or on release
		// with no item held; otherwise it runs every frame.
		if (!Data.MGS.TabletTouchControl || (Input.GetMouseButton(0) && Data.curIndexOnMouse != -1) || (Input.GetMouseButtonUp(0) && Data.curIndexOnMouse == -1))
		{
			if (panelScript.over && !Data.MGS.blockInput)
			{
				Data.MGS.hideInventory();
			}
		}
		
		if (panelInScript.over)
		{
			Data.MGS.HideFeedback();
		}
	}
	
	public virtual void Show()
	{
		state = true;
		// Clearing the flag stops a stale hover from closing the panel on the next Update.
		panelScript.over = false;
		panel.SetActive(true);
		closePanel.SetActive(true);
		CData.interfaceManager.Hide(InterfaceManager.HideStage.Inv, true);
		inventoryData.ClearOrderIcons();
		Data.MGS.interpreter.CancelCharacterAction();
		Data.highlightManager.HideHighlights();
		if (Data.closeUpButton != null)
		{
			// The button's state is saved so Hide re-enables it only if it was active before.
			Data.closeUpButtonActive = Data.closeUpButton.gameObject.activeSelf;
			Data.closeUpButton.gameObject.SetActive(false);
		}
	}
	
	public virtual void Hide()
	{
		Hide(false, true);
	}
	
	public virtual void Hide(bool hideButton, bool showInterface)
	{
		print("Hide Larger Inventory");
		state = false;
		panel.SetActive(false);
		closePanel.SetActive(false);
		panelScript.over = false;
		if (showInterface) CData.interfaceManager.Show();
		if (Data.closeUpButton != null && Data.closeUpButtonActive)
		{
			Data.closeUpButton.gameObject.SetActive(true);
		}
	}
	
	public virtual void ShowButton()
	{
		invButton.SetActive(true);
	}
	
	public virtual void HideButton()
	{
		invButton.SetActive(false);
	}
	
	public virtual void Set()
	{
		// Children named with a leading "!" are the slots and icons made by an earlier Set, so
		// each rebuild clears the previous grid first.
		for (var i = 0; i < (panel.transform.childCount); i++)
		{
			if ((panel.transform.GetChild(i).gameObject.name.Substring(0, 1) == "!"))
			{
				GameObject.Destroy(panel.transform.GetChild(i).gameObject);
			}
		}
		
		int n = inventoryData.getCurrentInvLength();
		int i_2 = 0;
		var tempPos = this.gameObject.transform.position;
		tempPos.y = 0;
		gameObject.transform.position = tempPos;
		inventoryData.aInventory = new UnityScript.Lang.Array();
		var playerItems = new UnityScript.Lang.Array();
		
		for (i_2 = 0; i_2 < inventoryData.aInv.length; i_2++)
		{
			if (RuntimeServices.EqualityOperator(inventoryData.aInvOwner[i_2], Data.MGS.currentPlayerIndex))
			{
				playerItems.Add(inventoryData.aInv[i_2]);
			}
		}
		
		var tileX = 0;
		int y = 0;
		// Items fill rows of xMax columns; with xMax 4, index 4 starts row 1 at column 0 and index
		// 5 gets column 5 - 4 = 1.
		for (i_2 = 0; i_2 < playerItems.Count; i_2++)
		{
			if (i_2 == ((y + 1) * xMax))
			{
				y++;
				tileX = 0;
			}
			else
			{
				tileX = i_2 - (y * xMax);
			}
			
			Vector3 iconPos = new Vector3(safeFrameOffset + startPosition.x + (tileX * xOffset), startPosition.y - (y * yOffset), 1.1f);
			go = (GameObject)Instantiate(preSlotInv, iconPos, Quaternion.identity);
			// Setting the inset x and y to minus half the width and height centres the slot
			// texture on iconPos.
			var tmp = go.guiTexture.pixelInset; tmp = go.guiTexture.pixelInset; tmp.y = go.guiTexture.pixelInset.height / -2; go.guiTexture.pixelInset = tmp; tmp = go.guiTexture.pixelInset; tmp.x = go.guiTexture.pixelInset.width / -2; go.guiTexture.pixelInset = tmp; go.transform.parent = panel.transform;
			go.name = "!slot";
			// The icon sits at the slot's position with a z of 1.2 instead of 1.1, which sets the
			// depth order of the two textures.
			iconPos = new Vector3(safeFrameOffset + startPosition.x + (tileX * xOffset), startPosition.y - (y * yOffset), 1.2f);
			var tempGO = (GameObject)Instantiate(preIconInv, iconPos, Quaternion.identity);
			var tmp_2 = tempGO.guiTexture.pixelInset; tmp_2 = tempGO.guiTexture.pixelInset; tmp_2.y = tempGO.guiTexture.pixelInset.height / -2; tempGO.guiTexture.pixelInset = tmp_2; tmp_2 = tempGO.guiTexture.pixelInset; tmp_2.x = tempGO.guiTexture.pixelInset.width / -2; tempGO.guiTexture.pixelInset = tmp_2; tempGO.transform.parent = panel.transform;
			// Icon textures are cached by item id string, so each is loaded from the Inventory
			// resource folder once.
			if (!inventoryData.aIconsTable.ContainsKey(playerItems[i_2].ToString()))
			{
				inventoryData.aIconsTable.Add(playerItems[i_2].ToString(), Resources.Load("Inventory/" + Data.aObj[RuntimeServices.UnboxInt32(playerItems[i_2]), (int)ObjColumns.inv_icon]) as Texture2D);
			}
			
			tempGO.guiTexture.texture = inventoryData.aIconsTable[playerItems[i_2].ToString()] as Texture;
			tempGO.name = "!" + playerItems[i_2];
			((GUI_Inventar_Functions)tempGO.GetComponent(typeof(GUI_Inventar_Functions))).holdTime = invCloseHoldTime;
			inventoryData.aInventory.Push(tempGO);
		}
		
		// Set keeps the visibility set by Show or Hide, so a rebuild while hidden leaves both
		// panels off.
		if (state)
		{
			panel.SetActive(true);
			closePanel.SetActive(true);
			CData.interfaceManager.Hide(InterfaceManager.HideStage.Inv, true);
		}
		else
		{
			panel.SetActive(false);
			closePanel.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
