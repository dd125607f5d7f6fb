/*
 * Controls how much of the on-screen game interface is visible, using escalating hide stages.
 * Start hides everything, then chooses one InterfaceData layout from the aspect ratio mode and the
 * layout type. The InterfaceType value is cast to an int and used as an index into interfaces.
 * Show and Hide record the current level in activeStage. Both call Check first if typeChecked is
 * false.
 */
using UnityEngine;

public class InterfaceManager : MonoBehaviour {
    public HideStage activeStage;
	public int[] switchPlayerButtonsShown;
	
	public InterfaceData[] interfaces;
	
	public LayOutType layoutType;
	
	private InterfaceType interfaceType;
	
	public bool typeChecked = false;
	
    public GameObject overallInterface;
    public GameObject ratioAdjustments;
	


	
	void Awake(){
		// Registers this instance in CData.interfaceManager during Awake, so the reference is set
		// before any Start method runs.
		CData.interfaceManager = this;
	}
	
	void Start () {
		// This runs before interfaceType is chosen, so Hide indexes interfaces with the default
		// value BottomSmall (0); the Check call inside Hide has already hidden every layout
		// anyway.
		Hide(HideStage.Everything, true);
		
		if(Data.usedAspectRatioMode == AspectRatioMode.InterfaceOnSide){
			interfaceType = InterfaceType.Side;
		}
		else{
			if(layoutType == LayOutType.LayOut01){
				interfaceType = InterfaceType.BottomSmall;
			}
			else{
				interfaceType = InterfaceType.BottomFull;
			}
		}
		
		
		
		Check();
	}
	
	/// <summary>
	/// A value of -1 means no player-switch button is shown; any other value becomes a one-element
	/// array, so 2 becomes {2}.
	/// </summary>
	public void Show(int switchPlayerButton){
		if(switchPlayerButton == -1){
			switchPlayerButtonsShown = null;
		}
		else{
			switchPlayerButtonsShown = new int[]{switchPlayerButton};
		}
		
		Show();
	}
	
	public void Show(int[] switchPlayerButtons){
		switchPlayerButtonsShown = switchPlayerButtons;
		
		Show();
	}
	
	/// <summary>
	/// Hides the close-inventory button, shows the chosen layout and resets activeStage to None, so
	/// any later Hide stage takes effect.
	/// </summary>
	public void Show(){
		if(!typeChecked){
			Check();
		}
		
		interfaces[(int)interfaceType].closeInvButton.SetActive(false);
		interfaces[(int)interfaceType].Show(switchPlayerButtonsShown);
		
        overallInterface.SetActive(true);
        ratioAdjustments.SetActive(true);
		activeStage = HideStage.None;
        print("HideInterface - IM - None(Show)");
	}
	
	public void Hide(HideStage stage){
		Hide(stage, false);
	}
	
	/// <summary>
	/// Inv applies only from None, Buttons from None or Inv, Main from anything but Everything, and
	/// Everything always; overwrite forces the first three. Example: at Main, Hide(Inv) does
	/// nothing, while Hide(Inv, true) switches to the inventory view.
	/// </summary>
	public void Hide(HideStage stage, bool overwrite){
		if(!typeChecked){
			Check();
		}
		
		switch(stage){
            // Only resets the recorded stage; no objects are reactivated here, which is what Show
            // does.
            case HideStage.None:
                activeStage = HideStage.None;
                print("HideInterface - IM - None");
                break;
			case HideStage.Inv:
				if(activeStage == HideStage.None || overwrite){
					interfaces[(int)interfaceType].HideInInv();
                    
                    overallInterface.SetActive(true);
                    ratioAdjustments.SetActive(true);

                    print("HideInterface - IM - Inv");
					activeStage = stage;
				}
				break;
			case HideStage.Buttons:
				if(activeStage == HideStage.None || activeStage ==  HideStage.Inv || overwrite){
					interfaces[(int)interfaceType].Hide();

                    overallInterface.SetActive(true);
                    ratioAdjustments.SetActive(true);

                    print("HideInterface - IM - Buttons");
					activeStage = stage;
				}
                break;
			case HideStage.Main:
				if(activeStage != HideStage.Everything || overwrite){
					interfaces[(int)interfaceType].Hide();

                    overallInterface.SetActive(false);
                    ratioAdjustments.SetActive(true);

                    print("HideInterface - IM - Main");
					activeStage = stage;
				}
                break;
			case HideStage.Everything:
				interfaces[(int)interfaceType].Hide();

                overallInterface.SetActive(false);
                ratioAdjustments.SetActive(false);

                print("HideInterface - IM - Everything");
				activeStage = stage;
				break;
        }
	}
	
	/// <summary>
	/// Deactivates the parent object of every layout, so only the layout a later Show activates is
	/// visible.
	/// </summary>
	public void Check(){
		for(int i = 0; i < interfaces.Length; i++){
			interfaces[i].Hide();
		}
		
		typeChecked = true;
	}
	
	[System.Serializable]
	public class InterfaceData{
		public GameObject parentObject;
		public GameObject menuButton;
		public GameObject diaryButton;
        public GameObject highlightButton;
		public GameObject[] playerButtons;
		public GameObject showInvButton;
		public GameObject closeInvButton;
		public GameObject[] other;
		
		/// <summary>
		/// Only the first entry of switchPlayerButtons counts: the player button whose index equals
		/// it is activated and all others are deactivated; a null or empty array hides them all.
		/// </summary>
		public void Show(int[] switchPlayerButtons){
			menuButton.SetActive(true);
			diaryButton.SetActive(true);
            highlightButton.SetActive(true);
			showInvButton.SetActive(true);
			
			parentObject.SetActive(true);
			
			if(playerButtons != null){
				for(int i = 0; i < playerButtons.Length; i++){
					if(switchPlayerButtons != null && switchPlayerButtons.Length > 0
							&& switchPlayerButtons[0] == i){
                        playerButtons[i].SetActive(true);
					}
					else{
						playerButtons[i].SetActive(false);
					}
				}
			}
		}
		
		public void Hide(){
			parentObject.SetActive(false);
		}
		
		/// <summary>
		/// Inventory view: hides the regular buttons and player buttons, shows the close-inventory
		/// button and keeps the parent active.
		/// </summary>
		public void HideInInv(){
			menuButton.SetActive(false);
			diaryButton.SetActive(false);
            highlightButton.SetActive(false);
			showInvButton.SetActive(false);
			
			closeInvButton.SetActive(true);

			parentObject.SetActive(true);
			
			for(int i = 0; i < playerButtons.Length; i++){
				playerButtons[i].SetActive(false);
			}
		}
	}
	
    public enum HideStage { None, Inv, Buttons, Main, Everything }
	
	public enum LayOutType { LayOut01, LayOut02 }
	
	/// <summary>
	/// These values index interfaces, so the inspector array needs at least three entries, in this
	/// order.
	/// </summary>
	public enum InterfaceType { BottomSmall, Side, BottomFull }
}
