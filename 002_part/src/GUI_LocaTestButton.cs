/*
 * Cycles the speech language, or the text language, one step per click and shows a matching
 * texture on a separate visualization object. The speech flag picks the mode. Speech uses indices
 * 0 to 5 and sets the "speech" content. Text uses indices 0 to 6, sets "text" and "graphic"
 * together, then calls Data.UpdateLocaData. A speech language is not applied when
 * GetViaBundleOfLanguage is true and GetBundleReady is false: the index still advances,
 * failTexture stays true, chosenNotReadyLanguage is raised and the download button is pointed at
 * that language and shown. Start links the download button back here and syncs the index from the
 * active content path.
 */
using UnityEngine;
using System;
[System.Serializable]
public class GUI_LocaTestButton: MonoBehaviour
{
    /// <summary>
    /// Selects the mode for every method: true drives the "speech" content, false drives "text" and
    /// "graphic" together, and each one picks its own language table and index range.
    /// </summary>
    public bool speech;
    public bool over;
    public bool touchBeganHere;
  
    
    public float time;
    public float timer;
    /// <summary>
    /// Set in Start only when a Plane_Button_Feedback sits on the same object, so OnMouseUp tests
    /// it before giving click feedback or playing its sound.
    /// </summary>
    public Plane_Button_Feedback highlighting;
    /// <summary>
    /// Shared index into both texture arrays and into the switch cases. OnMouseUp advances it. The
    /// parameterless UpdateVisualization overwrites it from the content path.
    /// </summary>
    public  int currentLanguage;
    /// <summary>
    /// Needs an entry for every reachable index. Speech order: German, English, Russian, French,
    /// Spanish, Polish. Text order: German, English, Russian, French, Italian, Spanish, Polish.
    /// </summary>
    public  Texture2D[] languageTexture;
    /// <summary>
    /// Read instead of languageTexture when failTexture is set, at the same currentLanguage index,
    /// so it must be as long as languageTexture.
    /// </summary>
    public Texture2D[] languageNotReadyTexture;
    public GameObject visualization;
    /// <summary>
    /// True after a speech click whose language was not applied. Text mode clears it every time.
    /// </summary>
    public bool failTexture;
    
    /// <summary>
    /// Optional. When set, it receives the not-ready language, is shown or hidden together with
    /// failTexture, and gets this component written into its locaButton in Start.
    /// </summary>
    public GUI_LocaDownloadButton downloadButton;
    /// <summary>
    /// Cycle length for speech: the index wraps to 0 once it reaches speechLanguages - 1. With the
    /// constructor's 1 it never leaves 0. A value above 6 reaches indices with no case, which apply
    /// nothing and keep failTexture true.
    /// </summary>
    public int speechLanguages;
    /// <summary>
    /// Cycle length for text, wrapping the same way. Indices above 6 have no case and change no
    /// language, but UpdateLocaData still runs.
    /// </summary>
    public int textLanguages;
   
        
    
    /// <summary>
    /// Defaults for fields Unity serializes; values set in the Inspector replace them when the
    /// component is loaded.
    /// </summary>
    public  GUI_LocaTestButton()
    {
       
        this.time = 2;
       
        this.speechLanguages = 1;
        this.textLanguages = 1;
      
    }
    /// <summary>
    /// Order matters: the feedback component and the download-button link are in place before the
    /// texture is first drawn from the language the manager already holds.
    /// </summary>
    public virtual void  Start()
    {
        if (((Plane_Button_Feedback)(this.gameObject.GetComponent(typeof(Plane_Button_Feedback)))))
            this.highlighting = ((Plane_Button_Feedback)(this.gameObject.GetComponent(typeof(Plane_Button_Feedback))));
        if (this.downloadButton != null)
        {
            this.downloadButton.locaButton = this;
        }
        
        this.UpdateVisualization();
      
    }
    
    public virtual void  Update()
    {
       
    }
    /// <summary>
    /// Ignored while Data.blockMenuInput is set. Otherwise it gives click feedback, advances
    /// currentLanguage with wraparound, applies that language and redraws.
    /// </summary>
    public virtual void  OnMouseUp()
    {
        if (!Data.blockMenuInput)
        {
            if ((this.highlighting))
            {
				this.highlighting.Click();
				if ((this.highlighting.clickSound))
                    Data.MGS.interpreter.PlaySound(this.highlighting.clickSound);
			}
            if (this.speech)
            {
                // Wraparound example: with speechLanguages 6, index 5 becomes 0 and index 2
                // becomes 3.
                if (this.currentLanguage != this.speechLanguages-1) { this.currentLanguage = this.currentLanguage + 1; } else { this.currentLanguage = 0; }
                // Starts as failure; only a case that actually calls SetContentLanguage clears it.
                this.failTexture = true;
                switch (this.currentLanguage)
                {
                case 0:
                    this.failTexture = false;
                    LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.German);
                    break;
                case 1:
                    this.failTexture = false;
                    LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.English);
                    break;
                case 2:
                    // Russian is skipped while it comes via bundle and that bundle is not ready.
                    // The speech content keeps its previous language and only the download
                    // button's target changes. The French, Spanish and Polish cases below follow
                    // the same rule.
                    if (LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Russian)&&!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Russian) ) { 
                       if (this.downloadButton != null)    this.downloadButton.language = LocaManagerEdit.Language.Russian;   
                    } else { 
                        this.failTexture = false;
                        LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Russian);
                    }
                    break;
                case 3:
                    if (LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.French)&&!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.French) ) {
                        if (this.downloadButton != null) this.downloadButton.language = LocaManagerEdit.Language.French;  
                    } else {

                        this.failTexture = false;
                        LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.French);

                    }
                    break;
                case 4:
                    if (LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Spanish) && (!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Spanish))) {
                        if (this.downloadButton != null)  this.downloadButton.language = LocaManagerEdit.Language.Spanish;   
                    } else {
                        this.failTexture = false;
                        LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Spanish);
                    }

                    break;
                case 5:
                    if (LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Polish) && (!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Polish))) {
                        if (this.downloadButton != null)  this.downloadButton.language = LocaManagerEdit.Language.Polish;    
                    }else {
                        this.failTexture = false;
                        LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Polish);
                    }

                    break;
                }
                // Static flag that GUI_M_BackButton reads to refuse closing the options while it
                // is true.
                LocalizationManager.chosenNotReadyLanguage = this.failTexture;
                if (this.downloadButton != null)
                {
                    // The download button is visible exactly while the selected speech language is
                    // not ready.
                    if (this.failTexture) { this.downloadButton.gameObject.SetActive(true); } else { this.downloadButton.gameObject.SetActive(false); }
                }
            }
            else
            {

                if (this.currentLanguage != this.textLanguages-1) { this.currentLanguage = this.currentLanguage + 1; } else { this.currentLanguage = 0; }
                // Text languages get no readiness check, so no text choice ever shows the
                // not-ready texture.
                this.failTexture = false;
                switch (this.currentLanguage)
                {      
                case 0:                   
                        // Text and graphic content always switch to the same language, in that
                        // order.
                        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.German);
                        LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.German);

                    break;
                case 1:                 
                        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.English);
                        LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.English);

                    break;
                case 2:                  
                       LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Russian);
                       LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Russian);

                    break;
                case 3:                  
                       LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.French);
                       LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.French);

                    break;
                case 4:                  
                       LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Italian);
                       LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Italian);

                    break;
                case 5:                   
                        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Spanish);
                       LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Spanish);

                    break;
                case 6:                   
                        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Polish);
                        LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Polish);

                    break;
                }
                // Runs once per text click, after both content languages are set, whichever case
                // ran.
                Data.UpdateLocaData();

            }
  		   

           

            // The bool overload keeps the index chosen above. The parameterless one would reread
            // the content path, which SetContentLanguage did not change for a skipped speech
            // language, and would move the index back.
            this.UpdateVisualization(true);

        }
    }
    public virtual void  GetCurrentLanguage()
    {
    }
    /// <summary>
    /// Maps the current content path code back to an index, for example "ru" to 2 in both modes.
    /// Text has "it" at 4, which shifts "es" to 5 and "pl" to 6, while speech has "es" at 4 and
    /// "pl" at 5. An unmatched code leaves currentLanguage as it was. This overload always shows
    /// the normal texture.
    /// </summary>
    public virtual void  UpdateVisualization()
    {
        if (this.speech)
        {
            string path = LocalizationManager.locaManager.GetContentPath("speech");
            if (path == "ge" ) { 
                this.currentLanguage = 0;
            } else if(path == "en") {
                this.currentLanguage = 1;
            } else if (path == "ru") {
                this.currentLanguage = 2; 
            } else if (path == "fr") {
                this.currentLanguage = 3; 
            } else if (path == "es") {
                this.currentLanguage = 4; 
            } else if (path == "pl") {
                this.currentLanguage = 5;
            }
            this.visualization.renderer.material.mainTexture = this.languageTexture[this.currentLanguage];
        }
        else
        {
            string path = LocalizationManager.locaManager.GetContentPath("text");
            if (path == "ge") {
                this.currentLanguage = 0;
            } else if (path == "en") {
                this.currentLanguage = 1;
            } else if (path == "ru") {
                this.currentLanguage = 2;
            } else if (path == "fr") {
                this.currentLanguage = 3;
            } else if (path == "it") {
                this.currentLanguage = 4;
            } else if (path == "es") {
                this.currentLanguage = 5;
            } else if (path == "pl") {
                this.currentLanguage = 6;
            }
            this.visualization.renderer.material.mainTexture = this.languageTexture[this.currentLanguage];

        }

    }
    /// <summary>
    /// Draws from currentLanguage without consulting the content path, choosing the not-ready
    /// texture when failTexture is set.
    /// </summary>
    public virtual void UpdateVisualization(bool up) {
        if (this.speech)
        {
            if (!this.failTexture) { this.visualization.renderer.material.mainTexture = this.languageTexture[this.currentLanguage]; } else { this.visualization.renderer.material.mainTexture = this.languageNotReadyTexture[this.currentLanguage]; }
        }
        else { 
            if (!this.failTexture) { this.visualization.renderer.material.mainTexture = this.languageTexture[this.currentLanguage]; } else { this.visualization.renderer.material.mainTexture = this.languageNotReadyTexture[this.currentLanguage];}
        }
    }
    /// <summary>
    /// Applies currentLanguage as it stands, without advancing it, under the same readiness rule as
    /// OnMouseUp. It never sets chosenNotReadyLanguage or toggles the download button's visibility.
    /// </summary>
    public virtual void  SetCurrentLanguage()
    {       
        if (this.speech)
        {           
            

            // No reset to true before this switch, so a skipped language keeps whatever
            // failTexture held before.
            switch (this.currentLanguage)
            {
                case 0:
                    this.failTexture = false;
                    LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.German);
                    break;
                case 1:
                    this.failTexture = false;
                    LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.English);
                    break;
                case 2:
                    if (LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Russian) && !LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Russian))
                    {
                        if (this.downloadButton != null) this.downloadButton.language = LocaManagerEdit.Language.Russian;
                    } else {
                        this.failTexture = false;
                        LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Russian);}
                    break;
                case 3:
                    if (LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.French) && !LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.French))
                    {
                        if (this.downloadButton != null) this.downloadButton.language = LocaManagerEdit.Language.French;
                    } else {
                        this.failTexture = false;
                        LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.French);}                           

                    break;
                case 4:
                    if (LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Spanish) && (!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Spanish))) { 
                        if (this.downloadButton != null) this.downloadButton.language = LocaManagerEdit.Language.Spanish;
                    } else {
                        this.failTexture = false;
                        LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Spanish);
                    }                     
                    break;
                case 5:
                    if (LocalizationManager.locaManager.GetViaBundleOfLanguage(LocaManagerEdit.Language.Polish) && (!LocalizationManager.locaManager.GetBundleReady(LocaManagerEdit.Language.Polish))) {
                        if (this.downloadButton != null) this.downloadButton.language = LocaManagerEdit.Language.Polish;
                    } else {
                        this.failTexture = false;
                        LocalizationManager.locaManager.SetContentLanguage("speech", LocaManagerEdit.Language.Polish);
                    }
                    break;
            }
            
        }
        else
        {
            this.failTexture = false;
            switch (this.currentLanguage)
            {
                
                case 0:                   
                        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.German);
                        LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.German);          
                    break;
                case 1:                   
                        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.English);
                        LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.English);                   
                     break;
                case 2:                  
                        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Russian);
                        LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Russian);                   
                    break;
                case 3:                    
                       LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.French);
                       LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.French);                    
                    break;
                case 4:                   
                        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Italian);
                        LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Italian);
                    break;
                case 5:                  
                       LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Spanish);
                       LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Spanish);
                    break;
                case 6:                  
                        LocalizationManager.locaManager.SetContentLanguage("text", LocaManagerEdit.Language.Polish);
                        LocalizationManager.locaManager.SetContentLanguage("graphic", LocaManagerEdit.Language.Polish);
                    break;
            }
            Data.UpdateLocaData();
        }   
        // Rereads the content path, so after a skipped speech language the index and texture
        // follow the language still in effect.
        this.UpdateVisualization();
       
    }
    public virtual void  Main()
    {
    }


}
