/*
 * Keeps one or more diaries as lists of row indexes into Data.aObj and shows them a page at a
 * time: pictures and word-wrapped text are placed on GUITexture and GUIText objects, and page
 * turns come from buttons or a horizontal mouse drag. The shared arrays diarys, EntryCounts,
 * Pointers and PageBeginns hold the entries, the entry counts, the current page and the page
 * boundaries for each diary; Start allocates them, and every other method reads or writes them.
 * CalculatePages must run before SetPage, because SetPage reads PageBeginns and numberOfPages, and
 * Show, Add, Insert and Load call it for that reason. The panel is shown and hidden by moving its
 * transform in front of or far beside the 2D camera, and GetSaves and Load turn the entries and
 * pointers into a string and back.
 */
using System;
using UnityEngine;



[System.Serializable]
public class MenuDiaryPanel : MonoBehaviour
{
		public MainGameScript MGS;
		
		/// <summary>
		/// Number of diaries; Start, CleanDiary and Load size every per-diary array with it.
		/// </summary>
		public int diaryCount = 1;
		/// <summary>
		/// Capacity of one diary; Add or Insert beyond this many entries throws
		/// IndexOutOfRangeException.
		/// </summary>
		public int maxEntrys = 30;
		/// <summary>
		/// One row per diary; each cell is a row index into Data.aObj, and only the first
		/// EntryCounts[d] cells count.
		/// </summary>
		public int[,] diarys;
		public int[] EntryCounts;
		public int[] Pointers;
		/// <summary>
		/// PageBeginns[d, p] is the first entry index of page p, and PageBeginns[d, numberOfPages]
		/// equals EntryCounts[d], hence maxEntrys + 1 columns.
		/// </summary>
		public int[,] PageBeginns;
		/// <summary>
		/// Set by SetPage to the entry count of the current page plus one; the +1 keeps the
		/// vertical spacing off the edges, and Scroll and SetButtons compare against it.
		/// </summary>
		public int pageLength;
		/// <summary>
		/// Shared by all diaries: holds the result of the latest CalculatePages call only.
		/// </summary>
		public int numberOfPages;
		public GameObject[] pictures;
		public int currentDiary;
		/// <summary>
		/// -1 means no diary is remembered, so Show opens diary 0.
		/// </summary>
		public int lastDiary = -1;
		
		public GameObject text;
		public GameObject[] texts;
		public GameObject[] headLines;
		public GameObject buttonBack;
		public GameObject buttonForward;
		public GameObject buttonBackWide;
		public GameObject buttonForwardWide;
		
		public int helpEntryStop;	// Eintrag, der angezeigt werden soll
		public int helpEntryNext;	// Eintrag, bei dem die Hilfe erneut angeziegt wird
		
		/// <summary>
		/// Hide removes this many trailing entries from diary 0 when Data.gameHelp is set.
		/// </summary>
		public int addedPages;		// Anzahl der angezeigten Hilfeeinträge
		public int activeHelp = -1;	// Skript, bei dem die Hilfe aktiv ist
		public GameObject headLine;
		public string headlineDiary = "Tagebuch";
		public string headlineHelp = "Rätselhilfe";
		
		public int[] walkthrough; 
		public bool isActive;
		/// <summary>
		/// -1 means no mouse sample from the previous frame.
		/// </summary>
		public float oldMousePosition = -1;
		/// <summary>
		/// Cleared after one page turn and set again on release, so one press turns at most one
		/// page.
		/// </summary>
		public bool newMovement = true;
		
		/// <summary>
		/// Horizontal pixels the mouse must move between two frames to count as a swipe.
		/// </summary>
		public float scrollMovementLength = 10f;
		
		public GUIText pageDisplay;
		
		// Buttons
		public GameObject[] switchButtons;
		
		public AudioClip switchSound;
		public float volume = 1f;
		
		/// <summary>
		/// Row of Data.aObj whose column 1 is "DiaryHeadlines"; stays -1 when none is found, and
		/// ReloadHeadlines then does nothing.
		/// </summary>
		public int index = -1;
		
		public Diary[] diaryss;
		
		
/// <summary>
/// Must run before any other method, since it allocates the per-diary arrays; the search divides
/// Data.aObj.Length by 16 to get its row count.
/// </summary>
public virtual void Start ()
	{
		MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		
		
		// AudioSource hinzufügen
		if (this.audio == null)
			this.gameObject.AddComponent(typeof(AudioSource));
		// Soundeinstellungen
		this.audio.clip = switchSound;
		this.audio.loop = false;
		this.audio.playOnAwake = false;
		
		
		// Speicher für zwei Tagebücher
		diarys = new int[diaryCount, maxEntrys];
		Pointers = new int[diaryCount];
		EntryCounts = new int[diaryCount];
		PageBeginns = new int[diaryCount,maxEntrys + 1];
						
		
		// Die Überschrift wird ausgelesen 
		for(int a = 0; a < Data.aObj.Length / 16; a++)
			if(Data.aObj[a, 1] == "DiaryHeadlines")
			{
				index = a;
				
				print ("DiaryHeadlines gefunden");
				
				break;
			}
		ReloadHeadlines();
	}

/// <summary>
/// Splits column 13 of the headline row at '#' and gives piece j to diaryss[j]: "-" clears it, a
/// number picks Data.aText, and anything else is used literally. For "12#-#Notes" the headlines
/// become aText[12], empty, and "Notes"; pieces beyond diaryss.Length are ignored.
/// </summary>
public virtual void ReloadHeadlines ()
	{
		if(index != -1)
		{
			int i = 0;
			string[] idArray = Data.aObj[index, 13].Split('#');
			
			
			for(int j = 0; j < idArray.Length; j++)
				if(j < diaryss.Length)
					if(idArray[j].Trim() == "-")
						diaryss[j].headline = string.Empty;
					else if(Int32.TryParse(idArray[j], out i))
						diaryss[j].headline = Data.aText[i];
					else
						diaryss[j].headline = idArray[j];
		}
	}
		
		
/// <summary>
/// Compares the mouse x with the previous frame while the button is held. With a threshold of 10, a
/// move from 300 to 285 is below 290 and calls Scroll(false), the next page; a move to the right
/// past 310 calls Scroll(true), the previous page.
/// </summary>
public virtual void Update ()
	{
		if(isActive)
		{
			
			if(Input.GetMouseButton(0) && newMovement)
			{
				float mouseMovementX = Input.mousePosition.x;
				
				if(oldMousePosition != -1)
				{
					if(mouseMovementX < (oldMousePosition - scrollMovementLength))
					{
						print("Back: " + mouseMovementX + " - " + (oldMousePosition - scrollMovementLength) + " - " + oldMousePosition);
						
						this.newMovement = false;
						
						this.Scroll(false);
					}
					else if(mouseMovementX > (oldMousePosition + scrollMovementLength))
					{
						print("Forward: " + mouseMovementX + " - " + (oldMousePosition - scrollMovementLength) + " - " + oldMousePosition);
						
						this.newMovement = false;
						
						this.Scroll(true);
					}
				}
				
				// Position aktualisieren
				oldMousePosition = mouseMovementX;
			}
			
			// Release allows the next swipe and drops the old sample, so the first frame of a new
			// press never triggers a turn.
			if(Input.GetMouseButtonUp(0))
			{
				this.newMovement = true;
				// wieder zurücksetzen
				oldMousePosition = -1;
			}
		}
	}
		
		
		
/// <summary>
/// Moves the panel 200 units in front of the 2D camera and reopens the remembered diary or diary 0,
/// computing its pages before drawing. All switch buttons are hidden, and then only those listed
/// for this diary are activated.
/// </summary>
public virtual void Show ()
		{
			// Sichtbar machen
			Vector3 position = this.gameObject.transform.position;
			position.x = -0.05f;
			position.y = 0f;
			
			position.z = MGS.Cam2D.transform.position.z + 200;
			this.gameObject.transform.position = position;
			
			MGS.blockInput = false;
			
			if(lastDiary != -1)
			{
				CalculatePages(lastDiary);
				SetPage(lastDiary);
				currentDiary = lastDiary;
			}
			else
			{
				CalculatePages(0);
				SetPage(0);
				currentDiary = 0;
			}
			
			
			// alle Swap-Buttons ausblenden
			for(int s = 0; s < switchButtons.Length; s++)
				switchButtons[s].SetActive(false);
			
			
			if(diaryss[currentDiary].buttonsToActivate.Length > 0)
			{
				// Buttons, die aktiviert werden sollen
				for(int i = 0; i < diaryss[currentDiary].buttonsToActivate.Length; i++)
					diaryss[currentDiary].buttonsToActivate[i].SetActive(true);
			}
			
			
			isActive = true;
			oldMousePosition = -1;
		}

		
/// <summary>
/// Same as Show() but opens the given diary; currentDiary is assigned before SetPage, and the
/// buttons are set for this diary.
/// </summary>
public virtual void Show (int diary)
		{
			
			
			CalculatePages(diary);
			
			// Sichtbar machen
			Vector3 position = this.gameObject.transform.position;
			position.x = -0.05f;
			position.y = 0f;
			position.z = MGS.Cam2D.transform.position.z + 200;
			this.gameObject.transform.position = position;
			
			MGS.blockInput = false;
			
			
			// alle Swap-Buttons ausblenden
			for(int s = 0; s < switchButtons.Length; s++)
				switchButtons[s].SetActive(false);
			
			
			if(diaryss[diary].buttonsToActivate.Length > 0)
			{
				// Buttons, die aktiviert werden sollen
				for(int i = 0; i < diaryss[diary].buttonsToActivate.Length; i++)
					diaryss[diary].buttonsToActivate[i].SetActive(true);
			}
			
			
			// Aktuelles Tagebuch setzen
			currentDiary = diary;
			
			SetPage(diary);
			
			isActive = true;
			oldMousePosition = -1;
		}
		
		
/// <summary>
/// Remembers the diary unless it is 1 or 2, moves the panel 12000 units beside the camera, and
/// resumes play. With help on, the help entries are cut from diary 0: with 5 entries, pointer 4 and
/// addedPages 2, the count drops to 3 and the pointer is clamped to 2.
/// </summary>
public virtual void Hide ()
		{
			if(currentDiary != 1 && currentDiary != 2)
				lastDiary = currentDiary;
			
			// Ausblenden
			Vector3 position = this.gameObject.transform.position;
			position.x = MGS.Cam2D.transform.position.x + 12000;
			position.z = 300;
			this.gameObject.transform.position = position;
			MGS.BlockPlayerInput(false);
			
			if(Data.gameHelp)
			{
				this.SubLast(addedPages, 0);
				if(Pointers[0] >= EntryCounts[0])
					Pointers[0] = EntryCounts[0] - 1;
				addedPages = 0;
			}
			
			isActive = false;
			
			// zurück ins Spiel
			MGS.ResumePlay();
		}
		
		
public virtual void Scroll (float direction)
		{
			
			
			
		}
		
		
/// <summary>
/// Stores the array and recomputes diary 0's pages; the entries are not added to any diary, and an
/// empty array throws at entrys[0].
/// </summary>
public virtual void SetWalkthrough (int[] entrys)
		{
			// Entrys dem Walkthrough hinzufuegen
			print(entrys[0]);
			walkthrough = entrys;
			print("New Walkthrough " + entrys.Length);
			
			CalculatePages(0);
		}
		
		
	
public virtual void Add (int entry, int diary)
		{
			// Erstellt die Tagebucheintraege// scroll, bestimmt ob die Seite automatisch weiter geblaettert wird
			Add(entry, diary, false);
		}
		
/// <summary>
/// Appends at the current count, repaginates, and with scroll moves to the last page using the
/// numberOfPages that CalculatePages has just set for this diary.
/// </summary>
public virtual void Add (int entry, int diary, bool scroll)
		{
			// Erstellt die Tagebucheintraege// scroll, bestimmt ob die Seite automatisch weiter geblaettert wird
			diarys[diary, EntryCounts[diary]] = entry;
			EntryCounts[diary] = EntryCounts[diary] + 1;
			
			CalculatePages(diary);
			
			if(scroll)
				Pointers[diary] = numberOfPages - 1;
		}
	
/// <summary>
/// Shifts entries from the end down to index one slot up so none is overwritten, e.g. count 3 and
/// index 1 copies slot 2 to 3 and 1 to 2 before writing slot 1; index must not exceed EntryCounts.
/// </summary>
public virtual void Insert (int entry, int index, int diary, bool scroll)
		{
			print("Insert"); 
			
			for(int i = EntryCounts[diary]; i > index; i--)
			{
				print(i + " mal kopiert!");
				diarys[diary, i] = diarys[diary, i-1];
			}
			
			diarys[diary, index] = entry;
			EntryCounts[diary] = EntryCounts[diary] + 1;
			
			CalculatePages(diary);
			
			// Seite, auf der der Eintrag steht
			if(scroll)
				for(Pointers[diary] = 0; PageBeginns[diary, Pointers[diary] + 1] <= index; Pointers[diary]++);
		}
	
/// <summary>
/// activeHelp is -1 when no help is active; SetHelp stores the given entry.
/// </summary>
public virtual void NoHelp ()
		{
			// keine Hilfe aktiv
			activeHelp = -1;
		}
		
public virtual void SetHelp (int entry)
		{
			activeHelp = entry;
		}
	
public virtual void InitHelpPages (int entryStop, int entryNext)
		{
			helpEntryStop = entryStop;	// Eintrag, der angezeigt werden soll
			helpEntryNext = entryNext;  // Eintrag, bei dem die Hilfe erneut angeziegt wird
			
		}	
		
/// <summary>
/// Zeroes the last val entries and lowers the count; val must not exceed EntryCounts[diary].
/// </summary>
public virtual void SubLast (int val, int diary)
		{
			// Löscht die letzten Einträge
			for(int j = 0; j < val; j++)
				diarys[diary, EntryCounts[diary] - 1 - j] = 0;
			
			EntryCounts[diary] = EntryCounts[diary] - val;
		}
		
		
/// <summary>
/// Packs entries greedily into pages of 100 units, taking each entry's cost from column 4 or 60
/// when blank. Costs 40,50,30,60 give page 0 = 90 and 30 overflows to page 1, so PageBeginns is
/// 0,2,4 and numberOfPages 2. An empty diary yields one empty page. Also sets currentDiary as a
/// side effect.
/// </summary>
public virtual void CalculatePages (int diary)
		{
			
			currentDiary = diary;
			
			int restLength = 0;
			int pages = 1;
			
			// Erste Seite
			PageBeginns[diary, 0] = 0;
			
			// Muss berechnet werden
			if(EntryCounts[diary] > 0)
			{
				// Alle Einträge durchlaufen
				for(int i = 0; i < EntryCounts[diary]; i++)
				{
					int lines;
					
					if(Data.aObj[diarys[diary, i], 4].Trim() != string.Empty)
						lines = int.Parse(Data.aObj[diarys[diary, i], 4]);
					else
						lines = 60;
					
					
					if(restLength + lines <= 100)
						restLength += lines;
					else
					{
						PageBeginns[diary, pages] = i;
						pages++;
						restLength = lines;
					}
				
				}
			}
			
			
			numberOfPages = pages;
			// Die letzte Seite:
			PageBeginns[diary, pages] = EntryCounts[diary];
			
			
			
			
		}

		
		
/// <summary>
/// Hides every picture slot at y = 1000, shows the headline only on page 0, and lays out entries
/// from PageBeginns[p] up to PageBeginns[p+1], the k-th entry using pictures[k] and texts[k].
/// </summary>
public virtual void SetPage (int diary)
		{
			
			// Texturen löschen
			for(int i = 0; i < pictures.Length; i++)
			{
				Vector3 hiddenPosition = pictures[i].transform.localPosition;
				hiddenPosition.y = 1000;
				pictures[i].transform.localPosition = hiddenPosition;
			}
			
			
			
			
			if(Pointers[diary] == 0)
				headLine.guiText.text = diaryss[diary].headline;
			else
				headLine.guiText.text = string.Empty;
			
			text.guiText.text = string.Empty;
			string logText = string.Empty;
			
			texts[0].guiText.text = string.Empty;
			texts[1].guiText.text = string.Empty;
			texts[2].guiText.text = string.Empty;
			
			// A page spanning entries 2 and 3 gives 4 - 2 + 1 = 3; in the y formula below this
			// places k = 0 at 0.717 and k = 1 at 0.383.
			pageLength = PageBeginns[diary, (Pointers[diary] + 1)] - PageBeginns[diary, Pointers[diary]] + 1;
			
			int k = 0;
			Rect outmost = new Rect();
			
			Texture2D picture;
			int textID;
			string textToShow;
			
			for(int i = (PageBeginns[diary, Pointers[diary]]); i < (PageBeginns[diary, (Pointers[diary] + 1)]); i++)
			{
				
				// Bild, falls vorhanden
				if(Data.aObj[diarys[diary, i], 7] != string.Empty)
				{
					// Loads the picture named in column 7 from Resources/DiaryPictures, drawn at
					// 96% of its scaled size, centred and shifted left by 220 scaled pixels; depth
					// comes from column 5 divided by 4 plus 2.
					picture = Resources.Load("DiaryPictures/" + Data.aObj[diarys[diary, i], 7]) as Texture2D;
			
					pictures[k].guiTexture.texture = picture;
					
					
					
					// Horizontale Position
					Rect inset = pictures[k].guiTexture.pixelInset;
					inset.height = picture.height * Data.scaleFactor * 0.96f;
					inset.width = picture.width * Data.scaleFactor * 0.96f;	
					
					inset.x = -(picture.width * Data.scaleFactor) / 2 - 220 * Data.scaleFactor + 20;
					inset.y = -(picture.height * Data.scaleFactor) / 2;
					pictures[k].guiTexture.pixelInset = inset;
					
					Vector3 depthPosition = pictures[k].transform.localPosition;
					depthPosition.z = 2 + float.Parse(Data.aObj[diarys[diary, i], 5]) / 4f;
					pictures[k].transform.localPosition = depthPosition;
					
				}
				// falls kein Bild vorhanden
				else
				{
					// Entries without a picture get the Dummy texture with zero size, so the slot
					// still positions the text.
					picture = Resources.Load("DiaryPictures/Dummy") as Texture2D;
			
					pictures[k].guiTexture.texture = picture;
				
					Rect inset = pictures[k].guiTexture.pixelInset;
					inset.width = 0;
					inset.height = 0;	
					pictures[k].guiTexture.pixelInset = inset;
				}
				
				// Vertikale Position
				Vector3 picturePosition = pictures[k].transform.localPosition;
				picturePosition.y = (1 - (((float)(k+1)) / ((float)pageLength) - 0.05f));
				pictures[k].transform.localPosition = picturePosition;
				
					
				textID = -1;
				textToShow = string.Empty;
				// Column 13 is either a Data.aText id or literal text.
				if(int.TryParse(Data.aObj[diarys[diary, i], 13], out textID))
					textToShow = Data.aText[textID];
				else
					textToShow = Data.aObj[diarys[diary, i], 13];
				
				
			
				// Text, in Worte aufsplitten
				string[] words = textToShow.Replace("§", "\n").Split(' ');
				
				logText = string.Empty;
				string logWord = string.Empty;
				string last = string.Empty;
				string newText = string.Empty;
				
				
				// jedes Wort einteilen
				for(int j = 0; j < words.Length; j++)
				{
					newText += words[j] + " ";
					texts[k].guiText.text = newText;
					
					
					outmost = texts[k].guiText.GetScreenRect();
				
					// Wenn die Box breiter ist als das Bild, dann wird ein newline hinzugefügt
					if(outmost.width > Screen.height * 0.40f)
					{
						logText += logWord + "\n";
						
						newText = words[j] + " ";
					}
					
					logWord = newText;
				}
				
				// Adds the last unfinished line.
				logText += logWord;
				
				// Text, welche eine längere Schriftart haben
				
				// lange Schriftart sollte 20% größer sein als die normale Schriftart vom Text
				int textSize = (int)(20f * Data.scaleFactor);
				
				if(int.TryParse(Data.aObj[diarys[diary, i], 11], out textID))
					textToShow = Data.aText[textID];
				else
					textToShow = Data.aObj[diarys[diary, i], 11];
				
				
				// Column 11 supplies the bold title, which is placed above the wrapped body, all
				// in black rich text.
				texts[k].guiText.text = "<color=black><b><size=" + (int)(30f * Data.scaleFactor) + ">" + textToShow + "</size></b><size=" + textSize + ">\n" + logText + "</size></color>";
				
				
				Vector3 textPosition = texts[k].transform.localPosition;
				// Aligns the text vertically with its picture, 240 scaled pixels to the right.
				textPosition.y = pictures[k].transform.localPosition.y;
				texts[k].transform.localPosition = textPosition;
				Vector2 textOffset = texts[k].guiText.pixelOffset;
				textOffset.x = 240 * Data.scaleFactor;
				texts[k].guiText.pixelOffset = textOffset;
				texts[k].guiText.lineSpacing = 1.15f;
				k++;
			}
			
			
			// Shows e.g. "2 / 5", using numberOfPages from the latest CalculatePages.
			pageDisplay.text = (Pointers[diary] + 1).ToString() + " / " + numberOfPages.ToString();
		}
		
		
/// <summary>
/// Back turns to the previous page unless already on page 0; otherwise it turns forward while
/// entries remain after the current page. Since pageLength is next start minus start plus 1, the
/// test equals PageBeginns[p+1] &lt; EntryCounts. The sound plays at half Data.soundStrength only
/// when the page changed.
/// </summary>
public virtual void Scroll (bool Back)
		{
			// Eine Seite zurück
			if(Back && Pointers[currentDiary] > 0)
			{
				Pointers[currentDiary]--;
				this.SetPage(currentDiary);		
				
				
				// Sound abspielen
				this.audio.volume = Data.soundStrength * 0.5f;
				this.audio.Play();
			}
			// eine Seite weiter
			else if(!Back && PageBeginns[currentDiary, (Pointers[currentDiary])] + pageLength <= EntryCounts[currentDiary])
			{
				Pointers[currentDiary]++;
				this.SetPage(currentDiary);
				
				
				this.audio.volume = Data.soundStrength * 0.5f;
				this.audio.Play();
				
			}
		}
		
		
/// <summary>
/// Uses the wide button pair in InterfaceOnSide mode and the normal pair otherwise, with the same
/// back and forward conditions as Scroll.
/// </summary>
public virtual void SetButtons ()
		{
			// Je nach Aspect Ratio die Buttons ändern
			if(Data.usedAspectRatioMode == AspectRatioMode.InterfaceOnSide)
			{
				buttonBack.SetActive(false);
				buttonForward.SetActive(false);
				
				// Buttons, die neben dem Inventory angezeigt werden sollen
				if(Pointers[currentDiary] == 0)
					buttonBackWide.SetActive(false);
				else
					buttonBackWide.SetActive(true);
			
				if(PageBeginns[currentDiary, (Pointers[currentDiary])] + pageLength > EntryCounts[currentDiary])
					buttonForwardWide.SetActive(false);
				else
					buttonForwardWide.SetActive(true);
			}
			else
			{
				buttonForwardWide.SetActive(false);
				buttonBackWide.SetActive(false);
				
				// Buttons
				if(Pointers[currentDiary] == 0)
					buttonBack.SetActive(false);
				else
					buttonBack.SetActive(true);
			
				if(PageBeginns[currentDiary, (Pointers[currentDiary])] + pageLength > EntryCounts[currentDiary])
					buttonForward.SetActive(false);
				else
					buttonForward.SetActive(true);
			}
		}
	
	
	
/// <summary>
/// Writes each diary as a comma list, joins the diaries with '#', then appends '?' and the
/// pointers: entries [5,7] and [] with pointers 1,0 give "5,7#?1,0".
/// </summary>
public virtual string GetSaves ()
		{
			// Daten ablegen
			string output = string.Empty;
			
			// Tagebücher
			for(int j = 0; j < diaryCount; j++)
			{
				for(int i = 0; i < EntryCounts[j]; i++)
					output += (i > 0 ? "," : "") + diarys[j, i];
			
				output += "#";
			}
			output = output.Substring(0, output.Length - 1);
			
			output += "?";
			
			// Pointer
			for(int j = 0; j < diaryCount; j++)
				output += (Pointers[j]) + ",";
			
			output = output.Substring(0, output.Length - 1);
			
			print("Save: " + output);
			
			return output;
		}
	
	
/// <summary>
/// Parses the GetSaves format after resetting all arrays; RemoveEmptyEntries makes an empty segment
/// a count of 0, and the string must contain '?'.
/// </summary>
public virtual void Load (string values)
		{
			print("Load: " + values);
			
			CleanDiary();
			
			// Speicher für zwei Tagebücher
			diarys = new int[diaryCount, maxEntrys];
			
			string[] separator = values.Split('?');
			
			string[] diarySeparator = separator[0].Split('#');
			
			for(int i = 0; i < diarySeparator.Length; i++)
			{
				EntryCounts[i] = 0;
				string[] entrySeparator = diarySeparator[i].Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
				
				for(int j = 0; j < entrySeparator.Length; j++)
				{
					EntryCounts[i]++;		// Einarbeit zuvor
					diarys[i,j] = int.Parse(entrySeparator[j]);
				}
			}
			
			string[] pageSeparator = separator[1].Split(',');
			for(int j = 0; j < pageSeparator.Length; j++)
			{
				Pointers[j] = int.Parse(pageSeparator[j]);
			}	
			
			
			// Rebuilds PageBeginns for the restored entries; currentDiary and numberOfPages end up
			// set for the last diary.
			for(int i = 0; i < diaryCount; i++)
				// Wichtig, um den Pointer zu synchronisieren
				this.CalculatePages(i);
		}
		
		
/// <summary>
/// Reallocates every per-diary array, leaving all counts, pointers and page starts at zero.
/// </summary>
public virtual void CleanDiary ()
		{
			// Speicher für zwei Tagebücher
			diarys = new int[diaryCount, maxEntrys];
			Pointers = new int[diaryCount];
			EntryCounts = new int[diaryCount];
			PageBeginns = new int[diaryCount,maxEntrys + 1];
		}
		
		
/// <summary>
/// Resets only this diary's count and pointer; old ids stay in diarys beyond the count and are
/// ignored, and it repaginates to one empty page.
/// </summary>
public virtual void CleanDiary (int diaryIndex)
		{
			print("Diary: CleanDiary");
			// Zurücksetzen
			Pointers[diaryIndex] = 0;
			EntryCounts[diaryIndex] = 0;
			
			this.CalculatePages(diaryIndex);
		}
	
	
/// <summary>
/// Resets the page only; nothing is redrawn until SetPage runs.
/// </summary>
public virtual void CleanPointer (int diaryIndex)
		{
			// Zurücksetzen
			Pointers[diaryIndex] = 0;
		}
		
		
public virtual void JumpToFirstPage ()
		{
			Pointers[currentDiary] = 0;
			this.SetPage(currentDiary);
		}
		
		
/// <summary>
/// numberOfPages matches the current diary because CalculatePages also sets currentDiary.
/// </summary>
public virtual void JumpToLastPage ()
		{
			Pointers[currentDiary] = numberOfPages - 1;
			this.SetPage(currentDiary);
		}
		
		
/// <summary>
/// Redraws the current page if a diary was remembered, otherwise page 0.
/// </summary>
public virtual void Jump ()
		{
			if(lastDiary != -1)
				this.Jump(Pointers[currentDiary]);
			else
				this.Jump(0);
		}
		
		
/// <summary>
/// No range check: index must be below numberOfPages, or SetPage reads past the page starts.
/// </summary>
public virtual void Jump (int index)
		{
			// Jumps to some page
			Pointers[currentDiary] = index;
			this.SetPage(currentDiary);
		}
		
		
public virtual void Main ()
	{
	}
	

}
