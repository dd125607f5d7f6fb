/*
 * Sets up the main menu each time its scene starts. It finds the shared scene objects by name and
 * reloads saved properties, options and localisation. It then shows one button per unlocked
 * progress entry and can reopen the cinema panel. Finally it resets the inventory, diary, player
 * index and interface so the menu starts from a neutral state.
 */
using UnityEngine;

[System.Serializable]
public class LoadMainMenu: MonoBehaviour {
	public GameObject[] ButtonsArray;
	public GameObject   buttons;
	public GameObject   backButton;
	public GameObject   cinemaPanel;
	public GameObject   cinemaButton;
	public GameObject   videoSlot;
	
	public GameObject toolTipPanel;

	public MainGameScript MGS;
	
	
	public Loading loadingScript;
	
	public Inventory inventory;
	
	public MenuDiaryPanel diaryPanel;
	
	public LoadMainMenu(){
		
	}
	
	public virtual void Start() {
		((GUI_ScaleAndPosition_Advanced)this.cinemaButton.GetComponent(typeof(GUI_ScaleAndPosition_Advanced))).AdjustGUI();
		this.cinemaButton.SetActive(false);

		this.MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		this.toolTipPanel = GameObject.Find("TooltipPanel");
		
		this.loadingScript = (Loading)GameObject.Find("Loading").GetComponent("Loading");
	    this.inventory = (Inventory)GameObject.Find("PanelInventory").GetComponent(typeof(Inventory));
	    this.diaryPanel = (MenuDiaryPanel)GameObject.Find("PanelDiary").GetComponent("MenuDiaryPanel");
	    
	    Data.LoadGameProperties(true);
	    this.MGS.LoadOptions();
	    Data.UpdateLocaData();

		// ButtonsArray[i] is tied to progress entry i + 1, so with three buttons entries 1 to 3
		// are read. An unlocked first entry also shows the cinema button and sets
		// Data.cinemaAvailable.
		for (int _i = 0; _i<this.ButtonsArray.Length; _i++) {
			if (Data.GameProgressArray[_i + 1]) {
				this.ButtonsArray[_i].SetActive(true);
				if (_i == 0) {
					this.cinemaButton.SetActive(true);
					Data.cinemaAvailable = true;
				}
			} else {
				this.ButtonsArray[_i].SetActive(false);
			}
		}

		if (Data.cinema) {
			Data.cinema = false;
			((CinemaPanel)this.cinemaPanel.GetComponent(typeof(CinemaPanel))).Show();
			this.buttons.SetActive(false);
			this.backButton.SetActive(true);
		}
		
		// Restores the screenplay table from the snapshot taken on the first menu load, which
		// undoes any changes made to Data.aObj during play.
		if (Data.wantsToMenu) {
			Data.wantsToMenu = false;
			System.Array.Copy(Data.aObjBackUp, Data.aObj, UnityScript.Lang.Extensions.get_length(Data.aObjBackUp));
		}
		
		this.inventory.ClearInvReal();
		this.diaryPanel.CleanDiary();
		Data.activeSwitchButton = -1;
		if (this.MGS.currentPlayerIndex != 0) this.MGS.currentPlayerIndex = 0;
		if (this.MGS.interfacePanel.activeSelf) this.MGS.InterfaceShow(false);
		if (!Data.menu) Data.menu = true;
		if (!this.inventory.state) this.inventory.state = true;
	}
	
	public virtual void Update() {
	}
	
}
