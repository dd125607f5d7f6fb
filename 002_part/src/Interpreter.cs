/*
 * Runs the game's scene scripts. Each object row in Data.aObj holds a '#'-separated list of
 * commands; SetAction and PushOrder queue them in aOrder as "index#indUnder#indKombi#command"
 * strings, and SetOrder pops them and dispatches each to a handler chosen by its prefix. SetOrder
 * keeps running commands until one clears the shared Data.interpreterWork flag, as text, waits,
 * blocking animations, videos and fades do. Update then counts down timer1, timer2, timer3,
 * videoTimer, waitTimer and blendTimer, and the matching action sets the flag again, so the check
 * at the end of Update calls SetOrder and the queue continues. If/elseif/else/endif are kept with
 * the orderActive and elseMerker flags, which decide whether the following commands run. Start
 * must run before commands that use the inventory, the main script, the diary or the six
 * AudioSources it creates.
 */
using UnityEngine;
using System;
using System.Collections;
using Array = UnityScript.Lang.Array;
using static UnityScript.Lang.UnityBuiltins;


using MMT;


[System.Serializable]
public partial class Interpreter : MonoBehaviour{
    public Inventory PanelInventory;
    public MainGameScript MGS;
    
    public GameObject go;
    
    public GameObject icon;
    
    /// <summary>
    /// Row indices of the entry being run. SetOrder fills index, indUnder and indKombi from the
    /// first three '#' fields of each queue entry, and NewObj removes the inventory items at index
    /// and indUnder.
    /// </summary>
    public int index;
    public int indUnder;
    public int indKombi;
    /// <summary>
    /// First-in, first-out list of pending commands, each stored as
    /// "index#indUnder#indKombi#command". PushOrder and the console append with Push, and SetOrder
    /// takes entries from the front with Shift.
    /// </summary>
    public Array aOrder;
    
    /// <summary>
    /// False while commands are skipped inside an if branch that did not run. LoadScene and
    /// LastScene also set it false, so nothing left in the queue runs during a scene change.
    /// </summary>
    public bool orderActive;
    
    /// <summary>
    /// Scratch array shared by most handlers for the split-and-join cleanup of their parameters.
    /// Its contents only mean something right after the line that set it.
    /// </summary>
    public Array parts;
    
    public GameObject blackFadePlane;
    public GameObject blendText;
    
    public AudioSource aSource;
    public AudioClip aClip;
    
    public GameObject soundObject;
    
    /// <summary>
    /// Copy of Data.interpreterWork, refreshed each frame by Update.
    /// </summary>
    public bool works;
    /// <summary>
    /// Countdowns in seconds, where -1 means idle. Update fires the matching action once when a
    /// countdown runs out and sets it back to -1. timer1 follows animations, timer2 follows speech
    /// or text display, and timer3 returns a character to idle after an animation played with a
    /// speed factor.
    /// </summary>
    public float timer1;
    public float timer3;
    public float timer2;
    /// <summary>
    /// videoTimer stands still while MGS.videoIsPaused is set. waitTimer serves wait() and blocking
    /// sounds, and blendTimer serves the black fade.
    /// </summary>
    public float videoTimer;
    public float waitTimer;
    public float blendTimer;
    
    public GameObject goTextPanel;
    public GameObject goText;
    public Rect rect;
    
    public AudioSource music1;
    public AudioSource music2;
    public AudioSource atmo1;
    public AudioSource atmo2;
    /// <summary>
    /// Per-track volume factors from the last play command. They are kept so loadSoundOptions can
    /// rescale each track when the global strength changes.
    /// </summary>
    public float musicVolume1;
    public float musicVolume2;
    public float atmoVolume1;
    public float atmoVolume2;
    
    public AudioSource videoSound;
    
    /// <summary>
    /// Name passed to the last PlayAni or PlaySideAni. "player" means MGS.Player; other names are
    /// looked up with GameObject.Find when a timer later returns that object to idle.
    /// </summary>
    public string lastAnimatedObj;
    public GameObject lastAnimatedObjectInScene;
    
    public GameObject speakingCharacter;
            
    /// <summary>
    /// Command text that Update queues when executeKonsole is set. It runs as if it belonged to row
    /// 1.
    /// </summary>
    public string konsole;
    public bool executeKonsole;
    
    /// <summary>
    /// While true, Wait, PlayAni and PlayAniToIdle do nothing. SetOrder clears it when a script's
    /// queue runs empty, and LoadScene and LastScene clear it too.
    /// </summary>
    public bool doubleClickAnimationBlock;

    public bool ready;

    /// <summary>
    /// True once some branch of the current if chain has run, so later else and elseif commands
    /// switch commands off instead of being evaluated.
    /// </summary>
    public bool elseMerker;
    
    public string camMerker;

    /// <summary>
    /// Characters entered by pin() commands; more are ignored once 10 are stored.
    /// </summary>
    public string pinInput;
    
    public MenuDiaryPanel Diary;
    
    /// <summary>
    /// True while a script runs. Several resume paths keep player input blocked while it is set.
    /// </summary>
    public bool cutscene;
    /// <summary>
    /// True when the next command begins a fresh script. SetOrder then sets cutscene and blocks
    /// input, and it sets this back to true when the queue runs empty.
    /// </summary>
    public bool startNewCutscene;
    
    /// <summary>
    /// Set by LoadScene. While it is true, an empty queue does not end the cutscene or unblock
    /// input.
    /// </summary>
    public bool inLoadScene;
    /// <summary>
    /// While true, TimerAction2, TimerAction3 and the end of SetOrder leave player input blocked.
    /// </summary>
    public bool playerAnimation;
    
    /// <summary>
    /// Set by dialogs, the diary and scene loads so that the end of the queue does not unblock
    /// input. SetOrder clears it at the start of each new script and when the queue empties.
    /// </summary>
    public bool orderThatBlocksInv;
    
    /// <summary>
    /// Unity creates MonoBehaviours itself, so this constructor only sets defaults: an empty queue,
    /// commands active, all six timers and both swipe targets at the idle value -1, the camera note
    /// "CamFront", and a new script expected next.
    /// </summary>
    public Interpreter(){
        aOrder = new Array();
        orderActive = true;
        timer1 = -1;
        timer3 = -1;
        timer2 = -1;
        videoTimer = -1;
        waitTimer = -1;
        blendTimer = -1;
        camMerker = "CamFront";
        pinInput = "";
        startNewCutscene = true;
        waitForSwipeLeft = -1;
        waitForSwipeRight = -1;
    }
    
    /// <summary>
    /// Chooses the unit for Wait: hundredths of a second when true, thousandths when false.
    /// </summary>
    public bool centiSeconds;
    
    public bool waitForInput;
    
    /// <summary>
    /// While true, Update watches for a drag. waitForSwipeLeft and waitForSwipeRight hold the
    /// object rows to run, with -1 meaning that direction is off; swipeStart equal to Vector3.zero
    /// means no press has been recorded yet.
    /// </summary>
    public bool waitForSwipe;
    [HideInInspector] public int waitForSwipeLeft;
    [HideInInspector] public int waitForSwipeRight;
    [HideInInspector] public Vector3 swipeStart;
    /// <summary>
    /// Minimum straight-line distance, in screen pixels, between the press and the current pointer
    /// for a swipe to count.
    /// </summary>
    public float swipeLength;
    
    public bool waitForMouseUp;
    
    /// <summary>
    /// Set by Pause(true) when speech was playing, so Pause(false) knows whether to restart it.
    /// </summary>
    public bool speechWasActive;

    public void setCutscene(bool _cutscene){
    	cutscene = _cutscene;
        print("cutscene: " + cutscene);
    }

    /// <summary>
    /// Finds the inventory panel, the main script and the diary by object name, and takes the fade
    /// plane from MGS. It then adds six AudioSources to the object of MGS.audioSource: aSource for
    /// speech, two music tracks, two ambience tracks and one for video audio. playOnAwake is turned
    /// off on each, so nothing plays until a command starts it.
    /// </summary>
    public void Start ()
    {
    	PanelInventory = (Inventory)GameObject.Find("PanelInventory").GetComponent(typeof(Inventory));
        MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
        blackFadePlane = MGS.sceneFadePlane;
        Diary = (MenuDiaryPanel)GameObject.Find("PanelDiary").GetComponent(typeof(MenuDiaryPanel));
        
        soundObject = MGS.audioSource.gameObject;
        
        aSource = (AudioSource)soundObject.AddComponent("AudioSource");
        aSource.playOnAwake = false;
        music1 = (AudioSource)soundObject.AddComponent("AudioSource");
        music1.playOnAwake = false;
        music2 = (AudioSource)soundObject.AddComponent("AudioSource");
        music2.playOnAwake = false;
        atmo1 = (AudioSource)soundObject.AddComponent("AudioSource");
        atmo1.playOnAwake = false;
        atmo2 = (AudioSource)soundObject.AddComponent("AudioSource");
        atmo2.playOnAwake = false;

        videoSound = (AudioSource)soundObject.AddComponent("AudioSource");
        videoSound.playOnAwake = false;

        // Set last, after the sources exist.
        ready = true;
    }
    
    
    /// <summary>
    /// Ends a waitForInput pause. Input stays blocked during a cutscene, and setting
    /// Data.interpreterWork lets Update call SetOrder at the end of the same frame. A call while no
    /// wait is pending does nothing.
    /// </summary>
    public void 	ReportInput()
    {
    	if(waitForInput)
    	{
    		waitForInput = false;
    		
    		if(cutscene)
    			MGS.BlockPlayerInput(true);
    		else
    			MGS.BlockPlayerInput(false);
    		
    		Data.interpreterWork = true;
    	}
    }
    
    
    public void Update ()
    {
    
    	// Swipe detection. A press records swipeStart, and while the button stays held each frame
    	// measures the distance to the pointer. Example: swipeLength 100, start (400,300), current
    	// (280,310) gives a distance of about 120.4 with x decreasing, so the right target fires.
    	if(waitForSwipe)
    	{
    		if(Input.GetMouseButtonDown(0))
    		{
    			swipeStart = Input.mousePosition;
    		}
    		else if(Input.GetMouseButton(0) && swipeStart != Vector3.zero)
    		{
    			Vector3 swipeEnd = Input.mousePosition;
    			
    			float length = Vector3.Distance(swipeStart, swipeEnd);
    			
    			// waitForSwipeRight fires on a drag toward smaller x, and waitForSwipeLeft on a
    			// drag toward larger x. Resetting swipeStart and waitForSwipe stops the same drag
    			// from firing again on later frames.
    			if(waitForSwipeRight != -1 && length >= swipeLength && swipeEnd.x < swipeStart.x)
    			{
    					swipeStart = Vector3.zero;
    					
    					waitForSwipe = false;
    					
    					waitForMouseUp = true;
						
						waitForInput = true;
						ReportInput();
						
						// The target is copied before both targets are reset to -1, because the
						// reset would otherwise lose it.
						int tempTarget = waitForSwipeRight;
						
						waitForSwipeLeft = -1;
						waitForSwipeRight = -1;
			 			
			 			// Queues the target row's interact script. ReportInput has already set the
			 			// work flag, so inside PushOrder any remaining entries of a paused queue
			 			// run first.
			 			SetAction(tempTarget, (int)ObjColumns.interact);
				}
				else if(waitForSwipeLeft != -1 && length >= swipeLength && swipeEnd.x > swipeStart.x)
				{
						swipeStart = Vector3.zero;
						
						waitForSwipe = false;
						
						waitForInput = true;
						waitForMouseUp = true;
						ReportInput();
						
						int tempTarget = waitForSwipeLeft;
						
						waitForSwipeLeft = -1;
						waitForSwipeRight = -1;
						
						SetAction(tempTarget, (int)ObjColumns.interact);
				}
			}
		}
    
    	works = Data.interpreterWork;
		
		if(executeKonsole)
		{
			executeKonsole = false;
			
			// Console commands get row 1 for all three indices. The entry runs at the end of this
			// frame only if the interpreter is currently working.
			aOrder.Push("1#1#1#" + konsole);
			
			konsole = "";
		}
		
		// Countdown pattern shared by the timers below. While above 0 the value shrinks by the
		// frame time; on the first frame it is at or below 0 but still above -1, it resets to -1
		// and fires its action once. Example: timer1 = 0.1 with 0.04 s frames goes 0.06, 0.02,
		// -0.02, and the action fires on the fourth frame.
		if(timer1 > 0)
			timer1 -= Time.deltaTime;
		else if(timer1 > -1)
		{
			timer1 = -1;
			
			TimerAction1();
		}
		
		if(timer2 > 0)
			timer2 -= Time.deltaTime;
		else if(timer2 > -1)
		{
			timer2 = -1;
			
			TimerAction2();
		}
		
		if(timer3 > 0)
			timer3 -= Time.deltaTime;
		else if(timer3 > -1)
		{
			timer3 = -1;
			
			TimerAction3();
		}
		
		// The video countdown stands still while MGS reports the video paused, so a pause does not
		// shorten the wait for VideoTimerAction.
		if(!MGS.videoIsPaused)
		{
			if(videoTimer > 0)
			{
				videoTimer -= Time.deltaTime;
			}
			else if(videoTimer > -1)
			{
			
				videoTimer = -1;
				VideoTimerAction();
			}
		}

		// Unlike the other timers, waitTimer forces Data.interpreterWork to false on every frame
		// it runs, so nothing resumes the queue during a wait. It fires as soon as it drops below
		// 0.
		if(waitTimer > 0)
		{
			if(Data.interpreterWork)
				Data.interpreterWork = false;
			
			waitTimer -= Time.deltaTime;
			
			if(waitTimer < 0)
			{
				
				waitTimer = -1;
				WaitTimerAction();
			}
		}
		
		if(blendTimer > 0)
			blendTimer -= Time.deltaTime;
		else if(blendTimer > -1)
		{
			blendTimer = -1;
			BlendAction();
		}
		// Resumes the queue whenever a path above, or another component, has set the shared work
		// flag.
		if(Data.interpreterWork) 
    		SetOrder();
	}
	
	/// <summary>
	/// Runs when an animation started by PlayAni has finished its timer1 time: the clip length
	/// minus 0.2 s, or the scaled time. The queue resumes only if no speech timer2 is still
	/// counting, and input is freed outside cutscenes. The animated object returns to idle only
	/// when timer3 is idle, because otherwise TimerAction3 does that later.
	/// </summary>
	public void TimerAction1()
	{
	
		print("TimerAction1");
		
		if(timer2 <= 0)
			Data.interpreterWork = true;
			
		if(timer2 <= 0 && !cutscene)
			MGS.BlockPlayerInput(false);
		
		
		// The player uses the coroutine form of Idle. Other objects are found by name and only go
		// to idle if they have a SetCharacterAnimations component with a non-empty idleAnimation.
		if(lastAnimatedObj == "player" && MGS.Player)
		{
				if(timer3 == -1)
				{
					print("Fade ohne 3 bei Player");
					
					StartCoroutine(((SetCharacterAnimations)MGS.Player.gameObject.GetComponent(typeof(SetCharacterAnimations))).Idle(true));
				}
		}
		else
		{
			print("Fade bei " + lastAnimatedObj + "?");
			lastAnimatedObjectInScene = GameObject.Find(lastAnimatedObj);
			if(((SetCharacterAnimations)lastAnimatedObjectInScene.gameObject.GetComponent(typeof(SetCharacterAnimations))) && 
				!System.String.IsNullOrEmpty(((SetCharacterAnimations)lastAnimatedObjectInScene.gameObject.GetComponent(typeof(SetCharacterAnimations))).idleAnimation)
				&& 
				timer3 == -1
			)
					{
						print("Fade bei " + lastAnimatedObj);
						((SetCharacterAnimations)lastAnimatedObjectInScene.gameObject.GetComponent(typeof(SetCharacterAnimations))).Idle();
					}
				
		}
	}
	
	/// <summary>
	/// Runs when the speech or text display time in timer2 ends, including the 0.3 s set by
	/// AfterAutoSave. It unblocks input only when no timer is running and no cutscene or player
	/// animation is active. It then hides the autosave panel, and ResetPanelText clears the text
	/// and resumes the queue.
	/// </summary>
	public void TimerAction2()
	{
		print("TimerAction2");
		
		if(timer1 <= 0 && timer3 <= 0 && timer2 <= 0 && !cutscene && !playerAnimation)
			MGS.BlockPlayerInput(false);
		
		MGS.autoSavePanel.SetActive(false);
		
		ResetPanelText();
	}
	
	/// <summary>
	/// Runs 0.2 s before the end of an animation started with a speed factor, whose timer1 may
	/// already have resumed the queue. It returns the animated object to idle and frees input when
	/// nothing else is running. The timer3 == -1 test in the else branch passes, because Update
	/// resets timer3 before this call.
	/// </summary>
	public void TimerAction3()
	{
		print("TimerAction3");
		
		if(lastAnimatedObj == "player" && MGS.Player)
		{
				print("PlayerFade");
				StartCoroutine(((SetCharacterAnimations)MGS.Player.gameObject.GetComponent(typeof(SetCharacterAnimations))).Idle(true));
		}
		else
		{
			print("Fade bei " + lastAnimatedObj + "?");
			lastAnimatedObjectInScene = GameObject.Find(lastAnimatedObj);
			if(((SetCharacterAnimations)lastAnimatedObjectInScene.gameObject.GetComponent(typeof(SetCharacterAnimations))) && 
				!System.String.IsNullOrEmpty(((SetCharacterAnimations)lastAnimatedObjectInScene.gameObject.GetComponent(typeof(SetCharacterAnimations))).idleAnimation)
				&& 
				timer3 == -1
			)
					{
						print("Fade bei " + lastAnimatedObj);
						((SetCharacterAnimations)lastAnimatedObjectInScene.gameObject.GetComponent(typeof(SetCharacterAnimations))).Idle();
					}
				
		}
		
		
		if(timer1 <= 0 && timer3 <= 0 && timer2 <= 0 && !cutscene && !playerAnimation)
			MGS.BlockPlayerInput(false);
	}
	
	 /// <summary>
	 /// Ends a blend: hides the fade plane, clears the overlay text and resumes the queue. Input
	 /// stays blocked during a cutscene.
	 /// </summary>
	 public void BlendAction()
	{
		((SceneFadeScript)blackFadePlane.GetComponent(typeof(SceneFadeScript))).hide();
		blendText.guiText.text = "";
		Data.interpreterWork = true;
		if(!cutscene)
			MGS.BlockPlayerInput(false);
	}
	 
	 /// <summary>
	 /// Runs the script stored in column col of row pIndex, using that row as index, indUnder and
	 /// indKombi. Example: SetAction(42, (int)ObjColumns.interact) queues each command of
	 /// Data.aObj[42, interact] as "42#42#42#command".
	 /// </summary>
	 public void SetAction(int pIndex, int col)
	 {
     	// Touch buttons are hidden before any command of the new script runs.
     	MGS.hideTouchButtons();
		print(pIndex + " -- " + col);
		PushOrder(pIndex, pIndex, pIndex, Data.aObj[pIndex, col]);
	 }
	
    /// <summary>
    /// Combination form. The script comes from the kombi row, while the three indices are kept
    /// separately so NewObj can later remove the combined items.
    /// </summary>
    public void SetAction(int pIndex, int pIndUnder, int pIndKombi, int col)
	{
        
        MGS.hideTouchButtons();
        
		 
		PushOrder(pIndex, pIndUnder, pIndKombi, Data.aObj[pIndKombi, col]);
	}
	 
	/// <summary>
	/// ResetOrder runs first: it sets the work flag, clears timer2 and lets SetOrder finish any
	/// entries still queued until one pauses. The new commands are appended after whatever remains.
	/// </summary>
	public void PushOrder(int pIndex, int pIndUnder, int pIndKombi, string s){
	
	
		ResetOrder();
		
		// Carriage returns are removed and then one leading double quote, so a script cell
		// starting with '"' still parses.
		parts = s.Split("\r"[0]);
	    s = parts.join("");
		
		if(s.Length > 0)
			if(s.Substring(0, 1) == "\"")
				s = s.Substring(1);
		
		Array array;
		
		// Empty pieces, for example from "##" or a trailing '#', are skipped. Example:
		// "text(5)#wait(500)" with pIndex 7 queues "7#7#7#text(5)" and "7#7#7#wait(500)".
		array = s.Split("#"[0]);
		
		for(int i = 0; i < array.length; i++)
		{
			if(array[i] as string != "")
				aOrder.Push(pIndex + "#" + pIndUnder + "#" + pIndKombi + "#" + (array[i] as string));
		}
		
		// An empty script frees input at once outside cutscenes, because the end-of-queue code in
		// SetOrder only runs after a command.
		if(aOrder.length == 0 && !cutscene)
			MGS.BlockPlayerInput(false);
		
		SetOrder();
	}
	
	public void CancelCharacterAction()
	{
		if(MGS != null)
		if(MGS.Player){
			((PlayerMovement)MGS.Player.GetComponent(typeof(PlayerMovement))).CancelAction();
		}
	}
	
	/// <summary>
	/// Pops entries from the front of aOrder and runs them one by one. It returns as soon as a
	/// command leaves Data.interpreterWork false, and Update calls it again once the flag is set.
	/// The first three fields of an entry become index, indUnder and indKombi, and the fourth is
	/// the command text.
	/// </summary>
	public virtual void SetOrder(){
		string command;
		
		
		while(aOrder.length > 0)
		{
			string ord = aOrder.Shift() as string;
			
			Array pre;
			
			// Only the first four '#' fields are read. Entries pushed by PushOrder have exactly
			// four, because the script was already split on '#'.
			pre = ord.Split("#"[0]);
			
			index =	parseInt(pre[0] as string);
			indUnder=	parseInt(pre[1] as string);
			indKombi= parseInt(pre[2] as string);
			
			command = pre[3] as string;
		
			// The first entry of a new script starts a cutscene, blocks input and clears the
			// leftover inventory-blocking mark.
			if(startNewCutscene)
			{
				setCutscene(true);
				
				MGS.BlockPlayerInput(true);
				
				orderThatBlocksInv = false;
			}
			
			// else, endif and elseif are checked before orderActive, because they must work even
			// while a failed branch skips commands. When elseMerker is set, a branch has already
			// run, so else and elseif turn commands off.
			if(command.Length == 4 && command.Substring(0, 4) == "else")
			{
				
				if(!elseMerker)
					SetElse();
				else
					orderActive = false;
				
				
			}
			else if(command.Length == 5 && command.Substring(0, 5) == "endif")
			{
		
				SetEndif();
			}else if(command.Length > 7 && command.Substring(0, 7) == "elseif(")
			{
				print("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
				
				print(command.Substring(7));
				if(!elseMerker)
					SetElseIf(command.Substring(7));
				else
					orderActive = false;
			}
			
			
			// Prefixes are matched in this order, each after a length test so Substring cannot run
			// past the end. Similar names do not collide: "stopMusic1(" fails the "stopMusic("
			// test because its tenth character is '1'.
			if(orderActive)
			{
				
				
				
				if(command.Length == 4 && command.Substring(0, 4) == "else")
				{
				}else if(command.Length == 5 && command.Substring(0, 5) == "endif")
				{
			
				}else if(command.Length > 5 && command.Substring(0, 5) == "text(")
				{
					 // text( keeps spaces, unlike most handlers, because it only drops the prefix
					 // and the final ')': "text(Hello world)" gives "Hello world".
					 SetText(command.Substring(5, command.Length - 6));
				}else if(command.Length > 3 && command.Substring(0, 3) == "if(")
				{
					// The rest after "if(" still ends in ')', which SetIf removes.
					SetIf(command.Substring(3));
				}else if(command.Length > 7 && command.Substring(0, 7) == "elseif(")
				{
				
				}else if(command.Length > 8 && command.Substring(0, 8) == "restart(")
				{
					// Runs as a coroutine so the restart can wait for loading.
					StartCoroutine(SetRestart(command.Substring(8)));
				}else if(command.Length > 6 && command.Substring(0, 6) == "break(")
				{
					Break();
				}else if(command.Length > 12 && command.Substring(0, 12) == "editorBreak(")
				{
					EditorBreak();
				}else if(command.Length > 3 && command.Substring(0, 3) == "fx(")
				{
					SetFx(command.Substring(3));
				}else if(command.Length > 8 && command.Substring(0, 8) == "upsight(")
				{
					Upsight(command.Substring(8));
				}
				else if(command.Length > 5 && command.Substring(0, 5) == "jump(")
				{
					SetJump(command.Substring(5));
				}
				else if(command.Length > 6 && command.Substring(0, 6) == "value(")
				{
					SetValue(command.Substring(6));
				}
				else if(command.Length > 5 && command.Substring(0, 5) == "none(")
				{
				}else if(command.Length > 4 && command.Substring(0, 4) == "pin(")
				{
					Pin(command.Substring(4));
				}else if(command.Length > 5 && command.Substring(0, 5) == "wait(")
				{
					Wait(command.Substring(5));
				}else if(command.Length > 13 && command.Substring(0, 13) == "waitForInput(")
				{
					WaitForInput();
				}
				else if(command.Length > 13 && command.Substring(0, 13) == "waitForSwipe(")
				{
					WaitForSwipe(command.Substring(13));
				}
				else if(command.Length > 11 && command.Substring(0, 11) == "startTimer(")
				{
					startTimer(command.Substring(11));
				}else if(command.Length > 10 && command.Substring(0, 10) == "stopTimer(")
				{
					StopTimer(command.Substring(10));
				}else if(command.Length > 10 && command.Substring(0, 10) == "lastScene(")
				{
					StartCoroutine(LastScene(command.Substring(10)));
				}else if(command.Length > 10 && command.Substring(0, 10) == "setPuzzle(")
				{
					SetPuzzle(command.Substring(10));
				}else if(command.Length > 8 && command.Substring(0, 8) == "setLock(")
				{
					SetLock(command.Substring(8));
				}else if(command.Length > 8 && command.Substring(0, 8) == "moveObj(")
				{
					SetMoveObj(command.Substring(8));
				}else if(command.Length > 10 && command.Substring(0, 10) == "playSound(")
				{
					PlaySound(command.Substring(10));
				}else if(command.Length > 11 && command.Substring(0, 11) == "playMusic1(")
				{
					PlayMusic1(command.Substring(11));
				}else if(command.Length > 11 && command.Substring(0, 11) == "playMusic2(")
				{
					PlayMusic2(command.Substring(11));
				}else if(command.Length > 10 && command.Substring(0, 10) == "playAtmo1(")
				{
					PlayAtmo1(command.Substring(10));
				}else if(command.Length > 10 && command.Substring(0, 10) == "playAtmo2(")
				{
					PlayAtmo2(command.Substring(10));
				}else if(command.Length > 9 && command.Substring(0, 9) == "stopAtmo(")
				{
					StopAtmo(command.Substring(9));
				}
				else if(command.Length > 10 && command.Substring(0, 10) == "stopMusic(")
				{
					// stopMusic( stops both tracks. The numbered forms pass a fixed track number
					// instead of the command text.
					StopMusic();
				}else if(command.Length > 11 && command.Substring(0, 11) == "stopMusic1(")
				{
					StopMusic("1");
				}else if(command.Length > 11 && command.Substring(0, 11) == "stopMusic2(")
				{
					StopMusic("2");
				}else if(command.Length > 8 && command.Substring(0, 8) == "playAni(")
				{
					PlayAni(command.Substring(8));
				}else if(command.Length > 14 && command.Substring(0, 14) == "playAniToIdle(")
				{
					PlayAniToIdle(command.Substring(14));
				}else if(command.Length > 20 && command.Substring(0, 20) == "setToPlayerPosition(")
				{
					SetToPlayerPosition(command.Substring(20));
				}
				else if(command.Length > 15 && command.Substring(0, 15) == "playTextureAni(")
				{
					PlayTextureAni(command.Substring(15));
				}else if(command.Length > 16 && command.Substring(0, 16) == "playTextureAni2(")
				{
					PlayTextureAni2(command.Substring(16));
				}else if(command.Length > 20 && command.Substring(0, 20) == "setTexturePageFrame(")
				{
					SetTexturePageFrame(command.Substring(20));
				}else if(command.Length > 21 && command.Substring(0, 21) == "setTexturePageFrame2(")
				{
					SetTexturePageFrame2(command.Substring(21));
				}else if(command.Length > 17 && command.Substring(0, 17) == "playVideoTexture(")
				{
					PlayVideoTexture(command.Substring(17));
				}else if(command.Length > 10 && command.Substring(0, 10) == "scrollInv(")
				{
					ScrollInv(command.Substring(10));
				}else if(command.Length > 11 && command.Substring(0, 11) == "InvVisible(")
				{
					InvVisible(command.Substring(11));
				}else if(command.Length > 5 && command.Substring(0, 5) == "goTo(")
				{
					GoTo(command.Substring(5));
				}else if(command.Length > 7 && command.Substring(0, 7) == "lookTo(")
				{
					LookTo(command.Substring(7));
				}else if(command.Length > 13 && command.Substring(0, 13) == "getSubtitles(")
				{
					GetSubtitles(command.Substring(13));
				}else if(command.Length > 10 && command.Substring(0, 10) == "playVideo(")
				{
					PlayVideo(command.Substring(10));
				}else if(command.Length > 12 && command.Substring(0, 12) == "setPosition(")
				{
					SetPosition(command.Substring(12));
				}else if(command.Length > 14 && command.Substring(0, 14) == "setToWaypoint(")
				{
					SetToWaypoint(command.Substring(14));
				}
				
				else if(command.Length > 5 && command.Substring(0, 5) == "stop(")
				{
					Stop();
				}
				
				else if(command.Length > 12 && command.Substring(0, 12) == "setRotation(")
				{
					SetRotation(command.Substring(12));
				}else if(command.Length > 9 && command.Substring(0, 9) == "setLight(")
				{
					SetLight(command.Substring(9));
				}else if(command.Length > 10 && command.Substring(0, 10) == "setPlayer(")
				{
					SetPlayer(command.Substring(10));
				}else if(command.Length > 10 && command.Substring(0, 10) == "switchInv(")
				{
					SwitchInv(command.Substring(10));
				}else if(command.Length > 9 && command.Substring(0, 9) == "clearInv(")
				{
					ClearInv(command.Substring(9));
				}else if(command.Length > 13 && command.Substring(0, 13) == "switchPlayer(")
				{
					SwitchPlayer(command.Substring(13));
				}else if(command.Length > 16 && command.Substring(0, 16) == "setSwitchButton(")
				{
					SetSwitchButton(command.Substring(16));
				}else if(command.Length > 12 && command.Substring(0, 12) == "playSideAni(")
				{
					PlaySideAni(command.Substring(12));
				}
				else if(command.Length > 17 && command.Substring(0, 17) == "activateWalkMesh(")
				{
					ActivateWalkMesh(command.Substring(17));
				}else if(command.Length > 19 && command.Substring(0, 19) == "deactivateWalkMesh(")
				{
					DeactivateWalkMesh(command.Substring(19));
				}else if(command.Length > 6 && command.Substring(0, 6) == "blend(")
				{
					Blend(command.Substring(6));
				}else if(command.Length > 12 && command.Substring(0, 12) == "startDialog(")
				{
					StartDialog(command.Substring(12));
				}else if(command.Length > 10 && command.Substring(0, 10) == "endDialog(")
				{
					EndDialog();
				}else if(command.Length > 11 && command.Substring(0, 11) == "playDialog(")
				{
					PlayDialog(command.Substring(11));
				}else if(command.Length > 19 && command.Substring(0, 19) == "checkDialogOptions(")
				{
					CheckDialogOptions(command.Substring(19));
				}else if(command.Length > 12 && command.Substring(0, 12) == "setGameHelp(")
				{
					SetGameHelp(command.Substring(12));
				}else if(command.Length > 14 && command.Substring(0, 14) == "clearGameHelp(")
				{
					ClearGameHelp();
				}else if(command.Length > 14 && command.Substring(0, 14) == "initHelpPages(")
				{
					InitHelpPages(command.Substring(14));
				}else if(command.Length > 9 && command.Substring(0, 9) == "addDiary(")
				{
					AddDiary(command.Substring(9));
				}else if(command.Length > 14 && command.Substring(0, 14) == "insertInDiary(")
				{
					InsertInDiary(command.Substring(14));
				}else if(command.Length > 10 && command.Substring(0, 10) == "openDiary(")
				{
					OpenDiary(command.Substring(10));
				}else if(command.Length > 11 && command.Substring(0, 11) == "clearDiary(")
				{
					ClearDiary(command.Substring(11));
				}else if(command.Length > 15 && command.Substring(0, 15) == "setWalkthrough(")
				{
					SetWalkthrough(command.Substring(15));
				}else if(command.Length > 12 && command.Substring(0, 12) == "setProgress(")
				{
					SetProgress(command.Substring(12));
				}else if(command.Length > 8 && command.Substring(0, 8) == "objView(")
				{
					ObjView(command.Substring(8));
				}else if(command.Length > 12 && command.Substring(0, 12) == "objViewBack(")
				{
					ObjViewBack();
				}else if(command.Length > 12 && command.Substring(0, 12) == "closeupBack(")
				{
					CloseupBack();
				}else if(command.Length > 7 && command.Substring(0, 7) == "setCam(")
				{
					SetCam(command.Substring(7));
				}else if(command.Length > 11 && command.Substring(0, 11) == "setCamMove(")
				{
					SetCamMove(command.Substring(11));
				}
				else if(command.Length > 5 && command.Substring(0, 5) == "quit(")
				{
					SetQuit();
				}
				else if(command.Length > 10 && command.Substring(0, 10) == "loadScene(")
				{
					LoadScene(command.Substring(10));
				}else if(command.Length > 11 && command.Substring(0, 11) == "setTooltip(")
				{
					SetTooltip(command.Substring(11));
				}
				else if(command.Length > 4 && command.Substring(0, 4) == "set(")
				{
					Set(command.Substring(4));
				}else if(command.Length > 7 && command.Substring(0, 7) == "newObj(")
				{
					NewObj(command.Substring(7));
				}else if(command.Length > 7 && command.Substring(0, 7) == "addInv(")
				{
					AddInv(command.Substring(7));
				}else if(command.Length > 7 && command.Substring(0, 7) == "subInv(")
				{
					SubInv(command.Substring(7));
				}else if(command.Length > 7 && command.Substring(0, 7) == "setVar(")
				{
					SetVar(command.Substring(7));
				}else if(command.Length > 8 && command.Substring(0, 8) == "killObj(")
				{
					KillObj(command.Substring(8));
				}else if(command.Length > 8 && command.Substring(0, 8) == "setFlag(")
				{
					SetFlag(command.Substring(8));
				}
				else if(command.Length > 17 && command.Substring(0, 17) == "blockPlayerInput(")
				{
					BlockPlayerInput(command.Substring(17));
				}else if(command.Length > 17 && command.Substring(0, 17) == "playTextureVideo(")
				{
					PlayTextureVideo(command.Substring(17));
				}else if(command.Length > 17 && command.Substring(0, 17) == "stopTextureVideo(")
				{
					StopTextureVideo(command.Substring(17));
				}else if(command.Length > 11 && command.Substring(0, 11) == "setPCInfos(")
				{
					SetPCInfos(command.Substring(11));
				}else if(command.Length > 22 && command.Substring(0, 22) == "setCharacterTransform(")
				{
					SetCharacterTransform(command.Substring(22));
				}else if(command.Length > 15 && command.Substring(0, 15) == "setSafeMGArray(")
				{
					SetSafeMGArray(command.Substring(15));
				}
				else if(command.Length > 17 && command.Substring(0, 17) == "setSiriusMGArray(")
				{
					SetSiriusMGArray(command.Substring(17));
				}
				else if(command.Length > 20 && command.Substring(0, 20) == "siriusMGstartButton(")
				{
					SiriusMGstartButton();
				}
				else if(command.Length > 18 && command.Substring(0, 18) == "siriusMGendButton(")
				{
					SiriusMGendButton();
				}
				else if(command.Length > 13 && command.Substring(0, 13) == "safeMGButton(")
				{
					SafeMGButton();
				}
				else if(command.Length > 15 && command.Substring(0, 15) == "setCoinMGArray(")
				{
					SetCoinMGArray(command.Substring(15));
				}
				else if(command.Length > 18 && command.Substring(0, 18) == "coinMGstartButton(")
				{
					CoinMGstartButton();
				}
				else if(command.Length > 16 && command.Substring(0, 16) == "coinMGendButton(")
				{
					CoinMGendButton();
				}
				else if(command.Length > 16 && command.Substring(0, 16) == "getCurrentScene(")
				{
					GetCurrentScene(command.Substring(16));
				}
				else if(command.Length > 14 && command.Substring(0, 14) == "blockMovement(")
				{
					BlockMovement(command.Substring(14));
				}
				else if(command.Length > 15 && command.Substring(0, 15) == "setMusic1Pitch(")
				{
					SetMusic1Pitch(command.Substring(15));
				}
				else if(command.Length > 13 && command.Substring(0, 13) == "gameFinished(")
				{
					gameFinished();
				}
				else if(command.Length > 9 && command.Substring(0, 9) == "autoSave(")
				{
					AutoSave();
				}
				else if(command.Length > 15 && command.Substring(0, 15) == "deleteAutoSave(")
				{
					DeleteAutoSave();
				}
				else if(command.Length > 7 && command.Substring(0, 7) == "rating(")
				{
					Rating();
				}
				else if(command.Length > 13 && command.Substring(0, 13) == "showAppStore(")
				{
					ShowAppStore(command.Substring(13));
				}
				else if(command.Length > 15 && command.Substring(0, 15) == "showGooglePlay(")
				{
					ShowGooglePlay(command.Substring(15));
				}
				else if(command.Length > 7 && command.Substring(0, 7) == "random(")
				{
					RandomFct(command.Substring(7));
				}
				else if(command != "")
				{
					Data.interpreterWork = false;
					SetText(command);
				}
			
				// After the first command, the script is no longer new.
				startNewCutscene = false;
				
				// When the queue is empty and no scene load is pending, the script is over. The
				// cutscene ends, input is freed if no timer, player animation or blocking order
				// holds it, and the per-script flags reset.
				if(aOrder.length == 0 && !inLoadScene)
				{
					startNewCutscene = true;
					
					
					setCutscene(false);
					
					if(timer1 <= 0 && timer2 <= 0 && timer3 <= 0 && !playerAnimation && !orderThatBlocksInv)
						MGS.BlockPlayerInput(false);
					
					
					
					orderThatBlocksInv = false;
					
					doubleClickAnimationBlock = false;
				}
			}
			
			// Stops when the command just run paused the interpreter; the remaining entries stay
			// queued for the next call.
			if(!Data.interpreterWork)
				return;
		}
	}
	
	/// <summary>
	/// This cleanup is repeated in many handlers below. Splitting on ')' and joining removes every
	/// closing parenthesis, and the second split and join removes every space, so "1.5 )" becomes
	/// "1.5". Here the result sets the pitch of music1.
	/// </summary>
	public void SetMusic1Pitch(string para)
	{
	
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		music1.pitch = parseFloat(para);
	
	}
	
	/// <summary>
	/// Only the exact text true sets dontMove on the player's PlayerMovement; any other text clears
	/// it.
	/// </summary>
	public void BlockMovement(string para)
	{	
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		if(para == "true")
			(((PlayerMovement)MGS.Player.GetComponent(typeof(PlayerMovement))).dontMove) = true;
		else
			(((PlayerMovement)MGS.Player.GetComponent(typeof(PlayerMovement))).dontMove) = false;
	}
    
    /// <summary>
    /// p[0] names an object with a MoveObj2 component. The whole cleaned parameter string, name
    /// included, is passed to its Action. A sixth value of false blocks player input first.
    /// </summary>
    public void SetMoveObj(string para)
	{	
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		Array p = para.Split(","[0]);
		
		
		MoveObj2 mover = (MoveObj2)GameObject.Find(p[0] as string).GetComponent(typeof(MoveObj2));
		
		if(p.length > 5)
		if(p[5] as string == "false")
			MGS.BlockPlayerInput(true);
		
		
		mover.Action(para);
		
	
	}
	
	public void SetPlayer(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		// The cleaned text goes to MGS.SetPlayer unchanged.
		MGS.SetPlayer(para);
	}
	
	/// <summary>
	/// Drops the remaining commands of the current script and resets the if state, so the next
	/// script starts with commands active.
	/// </summary>
	public void Break()
	{
		aOrder.Clear();
		SetEndif();
	}
	
	/// <summary>
	/// Same as Break, but only while CData.enableEditorBreak is set; otherwise the command does
	/// nothing.
	/// </summary>
	public void EditorBreak()
	{
		if(CData.enableEditorBreak)
		{
			aOrder.Clear();
			SetEndif();
		}
	}
	
	
	/// <summary>
	/// Pauses the queue for the given time: 500 means 0.5 s normally, or 5 s when centiSeconds is
	/// set. Input is blocked until WaitTimerAction. While doubleClickAnimationBlock is set, the
	/// whole command is skipped and the queue carries on.
	/// </summary>
	public void Wait(string para)
	{
		if(!doubleClickAnimationBlock)
		{
		
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		Data.interpreterWork = false;
		
		if(centiSeconds)
			waitTimer = 0.01f * parseFloat(para);
		else
			waitTimer = 0.001f * parseFloat(para);
		
			MGS.BlockPlayerInput(true);
		}
	}
	
	/// <summary>
	/// Pauses the queue and blocks input until ReportInput is called, and hides the pause buttons
	/// meanwhile.
	/// </summary>
	public void WaitForInput()
	{
		Data.interpreterWork = false;
		
		
		MGS.BlockPlayerInput(true);
		
		MGS.HidePauseButtons();
		
		waitForInput = true;
	}
	
	/// <summary>
	/// Arms swipe targets without pausing the queue. A lone "false" turns swipes off. Otherwise
	/// p[0] and p[1] are the object rows for left and right, each a row number or false. Example:
	/// waitForSwipe(12,false) arms only the left target, row 12.
	/// </summary>
	public void WaitForSwipe(string para)
	{
			
		parts = para.Split(")"[0]);
		para = parts.join("");

		parts = para.Split(" "[0]);
		para = parts.join("");

		Array p = para.Split(","[0]);
		
		
		if(p.length == 1 && p[0] as string == "false")
		{
			swipeStart = Vector3.zero;
			waitForSwipe = false;
			waitForSwipeLeft = -1;
			waitForSwipeRight = -1;
		}
		else
		{
			if(p[0] as string != "false")
			{
				waitForSwipeLeft = int.Parse(p[0] as string);
				waitForSwipe = true;
			}
			else
				waitForSwipeLeft = -1;
				
				
			if(p[1] as string != "false")
			{
				waitForSwipeRight = int.Parse(p[1] as string);
				waitForSwipe = true;
			}
			else
				waitForSwipeRight = -1;
		}
	
	}
	
	/// <summary>
	/// Stores the current scene index through Set, which writes it into column 3 of row para.
	/// Example: getCurrentScene(40) in scene 7 writes "7" to Data.aObj[40, 3].
	/// </summary>
	public void GetCurrentScene(string para)
	{	
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		
		Set(para + "," + Data.currentSceneIndex);
	
	}
	
	/// <summary>
	/// Records that player p[0] is in scene p[1], in the same array SwitchPlayer reads to load that
	/// player's scene.
	/// </summary>
	public void SetPCInfos(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		Array p = para.Split(","[0]);
		
		MGS.PlayerScenes[parseInt(p[0] as string)] = parseInt(p[1] as string);
	
	}
    
	/// <summary>
	/// Hands the cleaned parameter string to the MG_Safe component on the object named CloseUp. The
	/// Sirius and Coin loaders below follow the same pattern with their own components.
	/// </summary>
	public void SetSafeMGArray(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
        
        
        MG_Safe safescript = (MG_Safe)GameObject.Find("CloseUp").GetComponent(typeof(MG_Safe));
        safescript.Load(para);
	
    }
    
    /// <summary>
    /// Forwards a click to the MG_Safe_Button on MGS.interactableObject, so the command works only
    /// while the object just used carries that component. The Sirius and Coin button commands work
    /// the same way.
    /// </summary>
    public void SafeMGButton()
    {
        ((MG_Safe_Button)MGS.interactableObject.GetComponent(typeof(MG_Safe_Button))).ReportClick();
    }
    
    
    
    
    public void SetSiriusMGArray(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");

		parts = para.Split(" "[0]);
		para = parts.join("");
        
        
        MG_Sirius siriusScript = (MG_Sirius)GameObject.Find("CloseUp").GetComponent(typeof(MG_Sirius));
        siriusScript.Load(para);
	
    }
    
    public void SiriusMGstartButton()
    {
        ((MG_Sirius_Button)MGS.interactableObject.GetComponent(typeof(MG_Sirius_Button))).ReportStartClick();
    }
    
    public void SiriusMGendButton()
    {
        ((MG_Sirius_Button)MGS.interactableObject.GetComponent(typeof(MG_Sirius_Button))).ReportEndClick();
    }
    
    
    public void SetCoinMGArray(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");

		parts = para.Split(" "[0]);
		para = parts.join("");
        
        
        MG_Coin coinScript = (MG_Coin)GameObject.Find("CloseUp").GetComponent(typeof(MG_Coin));
        coinScript.Load(para);
	
    }
    
    public void CoinMGstartButton()
    {
        ((MG_Coin_Button)MGS.interactableObject.GetComponent(typeof(MG_Coin_Button))).ReportStartClick();
    }
    
    public void CoinMGendButton()
    {
        ((MG_Coin_Button)MGS.interactableObject.GetComponent(typeof(MG_Coin_Button))).ReportEndClick();
    }
	
	
    
    
 	/// <summary>
 	/// Adds one navigation area to the player's walkable bit mask: activateWalkMesh(3) ORs in 1
 	/// &lt;&lt; 3 = 8.
 	/// </summary>
 	public void ActivateWalkMesh(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		
		
		NavMeshAgent a = (NavMeshAgent)MGS.Player.GetComponent(typeof(NavMeshAgent));
		a.walkableMask = a.walkableMask | (1 << parseInt(para));
	}
	
	/// <summary>
	/// Clears the same bit that ActivateWalkMesh sets: deactivateWalkMesh(3) ANDs the mask with ~8.
	/// </summary>
	public void DeactivateWalkMesh(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		
		NavMeshAgent a = (NavMeshAgent)MGS.Player.GetComponent(typeof(NavMeshAgent));
		a.walkableMask = a.walkableMask & ~(1 << parseInt(para));
	}
	
	/// <summary>
	/// p[0] is the new player index and p[1] the mode. true saves the current player's data and
	/// loads the new player's stored scene; change swaps inventories and the index without a scene
	/// change; changeNow swaps inventories, calls MGS.SetPlayer and redraws the inventory; false
	/// only changes the index. Any other mode only prints a message.
	/// </summary>
	public void SwitchPlayer(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		Array p = para.Split(","[0]);
		
		string set = p[1] as string;
		
		
		if(set == "true")
		{
			MGS.SavePlayerInfos();
			
			MGS.currentPlayerIndex = parseInt(p[0] as string);
			
			// The added ",false" makes LoadScene set Data.setPlayerPosition. Example: if player 2
			// is stored in scene 14, LoadScene receives "14,false".
			LoadScene(MGS.PlayerScenes[MGS.currentPlayerIndex] + ",false");
		}
		else if( set == "change")
		{
			
			
			// SwitchAll receives the old index before it is replaced, so it knows which inventory
			// to swap from.
			PanelInventory.SwitchAll(MGS.currentPlayerIndex, parseInt(p[0] as string));
			
			MGS.currentPlayerIndex = parseInt(p[0] as string);
			
		}else if( set == "changeNow")
		{
			
			
			PanelInventory.SwitchAll(MGS.currentPlayerIndex, parseInt(p[0] as string));
			MGS.SetPlayer(p[0] as string);
			
			
			PanelInventory.SetInv();
			
		}
		else if( set == "false")
			MGS.currentPlayerIndex = parseInt(p[0] as string);
			
		else
			print("Fehlerhafter SwitchPlayerBefehl!! Mögliche Parameter: 'true' - Wechsel in andere Scene, 'false' Wechsel bei nächstem Szenen Laden, 'change' - Umziehen");
	}
	
	/// <summary>
	/// Enables or disables the Light on the named object: p[1] true turns it on, any other value
	/// turns it off. A missing object or a single parameter throws an exception.
	/// </summary>
	public void SetLight(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		Array p = para.Split(","[0]);
	
		if(p.length > 1)
		{
			go = GameObject.Find(p[0] as string);
		
			if(go != null)
				if(p[1] as string == "true")
					(go.gameObject.light).enabled = true;
				else
					(go.gameObject.light).enabled = false;
			else
				throw new System.Exception("Licht " + p[0] + " in Szene " + Data.aObj[Data.currentSceneIndex, 1] + " !");
		}
		else
			throw new System.Exception("setLight() braucht 2 Parameter!");
		
	}
	
	/// <summary>
	/// Two forms. With four values, the rows right after p[0] are scanned while they are scene or
	/// inventory combination rows, and the first whose kombi column equals p[2] gets column 3 set
	/// to "" for true or to p[3] otherwise. With fewer values, p[1] picks the flag column
	/// (Interact, Walk or Special) and p[2] a named setting.
	/// </summary>
	public void SetFlag(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		Array p = para.Split(","[0]);
	
		if(p.length == 4)
		{
			int x = 0; int i = 0;
			bool found = false;
			
			// i is the offset from p[0]: setFlag(100,x,205,true) checks rows 101, 102 and so on.
			// The loop ends by setting i to -1, which the increment turns into 0 so the i > 0 test
			// fails.
			for(i = 1; i > 0; i ++)
			{
				
				x = parseInt(p[0] as string) + i;
				
				if(parseInt(Data.aObj[x, (int)ObjColumns.type]) != (int)ObjTypes.SceneKombination && parseInt(Data.aObj[x, (int)ObjColumns.type]) != (int)ObjTypes.InvKombination)
					i = -1;
				else
					if(Data.aObj[x, (int)ObjColumns.kombi] == (p[2] as string))
					{
						if(p[3] as string == "true")
							Data.aObj[x, 3] = "";
						else
							Data.aObj[x, 3] = (p[3] as string);
						i = -1;
						found = true;
					}
			}
			
			// Throws when the scan reaches a non-combination row before finding p[2].
			if(!found)
				throw new System.Exception(" Kombinationsflag in " + (p[0] as string) + " sollte gesetzt werden.. keine Kombination mit " + (p[2] as string) + " angegeben!");
		}
		else if(p[1] as string == "Interact")
		{
			if(p[2] as string == "Everything")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag] = "0";
			else if(p[2] as string == "NoInteract")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag] = "1";
			else if(p[2] as string == "NoLook")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag] = "2";
			else if(p[2] as string == "Nothing")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag] = "3";
			else
				print("Fehler in 'SetFlag' bei ObjektIndex :" + p[0]);
		}
		else if(p[1] as string == "Walk")
		{
			if(p[2] as string == "NoLook")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag2] = "0";
			else if(p[2] as string == "WalkAlways")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag2] = "1";
			else if(p[2] as string == "WalkNever")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag2] = "3";
			else if(p[2] as string == "NoInteract")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag2] = "2";
			else
				print("Fehler in 'SetFlag' bei ObjektIndex :" + p[0]);
		}
		else if(p[1] as string == "Special")
		{
			if(p[2] as string == "OnMouseCombi")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag3] = "1";
			else if(p[2] as string == "Normal")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag3] = "0";
			else if(p[2] as string == "NoDoubleClick")
				Data.aObj[parseInt(p[0] as string), (int)ObjColumns.flag3] = "3";
			else
				print("Fehler in 'SetFlag' bei ObjektIndex :" + p[0]);
		}
		else
			print("Falsches Flag angesprochen mit " + "\"" + p[0] + "\"");
	
	}
	
	/// <summary>
	/// none sets Data.activeSwitchButton to -1; otherwise the number is stored. The inventory
	/// button updates right away when there is no second value or it is now, and is left unchanged
	/// for any other second value.
	/// </summary>
	public void SetSwitchButton(string para)
	{

		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		parts = para.Split(","[0]);
		
		
		if(parts[0] as string == "none")
			Data.activeSwitchButton = -1;
		else
			Data.activeSwitchButton = parseInt(parts[0] as string);
		
				
		if(parts.length == 1 || parts[1] as string == "now")
			PanelInventory.SetSwitchButton();
		
	}
	
	/// <summary>
	/// Only the exact text true blocks input; any other text unblocks it.
	/// </summary>
	public void BlockPlayerInput(string para)
	{
			
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		if(para == "true")
			MGS.BlockPlayerInput(true);
		else
			MGS.BlockPlayerInput(false);
	
	}
	
	/// <summary>
	/// Moves an object within its parent to x = p[1] and z = p[2], keeping its height, after
	/// stopping the player's current action when the target is the player. Example:
	/// setPosition(player,1.5,-2) gives (1.5, y, -2).
	/// </summary>
	public void SetPosition(string para)
	{
		GameObject go = null;
		
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		Array p = para.Split(","[0]);
		
		if(p[0] as string == "player")
		{
			go = MGS.Player;
			(((PlayerMovement)go.GetComponent(typeof(PlayerMovement)))).StopAction();
		}else
			go = GameObject.Find(p[0] as string);
		
		
			go.transform.localPosition = new Vector3(parseFloat(p[1] as string), go.transform.localPosition.y, go.transform.localPosition.z);
			
			
			go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, parseFloat(p[2] as string));
			
			
	}
	
	/// <summary>
	/// Places the object at the world x and z of the named waypoint and keeps its own height. With
	/// rotate as third value, it also copies the waypoint's rotation.
	/// </summary>
	public void SetToWaypoint(string para)
	{
		GameObject go = null;
		
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		Array p = para.Split(","[0]);
		
		if(p[0] as string == "player")
		{
			go = MGS.Player;
			(((PlayerMovement)go.GetComponent(typeof(PlayerMovement)))).StopAction();
		}else
			go = GameObject.Find(p[0] as string);
		
		GameObject target = GameObject.Find(p[1] as string);
		
			go.transform.position = new Vector3(target.transform.position.x, go.transform.position.y, target.transform.position.z);
		
			if(p.length > 2)
			if(p[2] as string == "rotate")
				go.transform.rotation = target.transform.rotation;
			
			
	}
	
	/// <summary>
	/// Stops the player's current PlayerMovement action.
	/// </summary>
	public void Stop()
	{
		GameObject go = null;
		
		go = MGS.Player;
		(((PlayerMovement)go.GetComponent(typeof(PlayerMovement)))).StopAction();
				
			
			
	}
	
	public void SetPositionToObject(string para)
	{
		GameObject go = null;
		
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		Array p = para.Split(","[0]);
		
		if(p[0] as string == "player")
			go = MGS.Player;
		else
			go = GameObject.Find(p[0] as string);
		
			
			go.transform.localPosition = go.transform.position;
			
	}
	
	/// <summary>
	/// With next as fifth value, the angles are only stored in SetCharacterAnimations.nextRotation.
	/// Otherwise the local rotation is cleared and the Euler angles set to (p[1], p[2], p[3]) one
	/// axis at a time, each step reading the other two back from the transform.
	/// </summary>
	public void SetRotation(string para)
	{
		GameObject go = null;
		
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	
		Array p = para.Split(","[0]);
		
		if(p[0] as string == "player")
			go = MGS.Player;
		else
			go = GameObject.Find(p[0] as string);
		
		if(p.length > 4 && p[4] as string == "next")
			((SetCharacterAnimations)go.GetComponent(typeof(SetCharacterAnimations))).nextRotation = new Vector3(parseFloat(p[1] as string), parseFloat(p[2] as string), parseFloat(p[3] as string));
		else
		{
			go.transform.localRotation = Quaternion.identity;
		
			go.transform.localEulerAngles = new Vector3(parseFloat(p[1] as string), go.transform.localEulerAngles.y, go.transform.localEulerAngles.z);
			
			go.transform.localEulerAngles = new Vector3(go.transform.localEulerAngles.x, parseFloat(p[2] as string), go.transform.localEulerAngles.z);
			
			go.transform.localEulerAngles = new Vector3(go.transform.localEulerAngles.x, go.transform.localEulerAngles.y, parseFloat(p[3] as string));
		}
				
	}
	
	/// <summary>
	/// Column 13 of row para holds '#'-separated text indices, and each is replaced with its
	/// Data.aText entry. If the first entry has '|' fields, every entry adds its text (field 0) and
	/// speaker (field 1) to '$'-joined strings and its "start-end" field 3 to subtitlesTimes.
	/// Example: "Hi|Guard|s|1.5-3.0" gives the times 1.5 and 3.0.
	/// </summary>
	public void GetSubtitles(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		print("Parameter: " + para);
		
 		string subs = Data.aObj[parseInt(para), 13];
		
		print("Subtitles: " + subs);
		
		Array subsArray = subs.Split("#"[0]);
		
		for(int i = 0; i < subsArray.length; i++)
		{
			print("Index: " + i + "  " + "TextIndex: " + subsArray[i]);
			subsArray[i] = Data.aText[int.Parse((subsArray[i] as string))];
			print(subsArray[i]);
		}
		// One row of start and end strings per subtitle entry.
		Data.subtitlesTimes = new string[subsArray.length, 2];
		
		string thisTime;
		string[] splitTime;
		
		if(subsArray[0].ToString().Split("|"[0]).Length > 1)
		{
			
			for(int i = 0; i < subsArray.length; i++)
			{
				print("Sub: " + i);
				// Texts and names are appended to the existing Data strings, each followed by '$';
				// the final '$' is cut off after the loop.
				Data.subtitlesTexts = Data.subtitlesTexts + subsArray[i].ToString().Split("|"[0])[0] + "$";
				Data.subtitlesNames = Data.subtitlesNames + subsArray[i].ToString().Split("|"[0])[1] + "$";
				thisTime = subsArray[i].ToString().Split("|"[0])[3];
				splitTime = thisTime.Split("-"[0]);
				print("TH2: " + splitTime[0]);
				Data.subtitlesTimes[i,0] = splitTime[0];
				Data.subtitlesTimes[i,1] = splitTime[1];
				print("DST:" + Data.subtitlesTimes[0,1]);
			}
			
			Data.subtitlesNames = Data.subtitlesNames.Substring(0, Data.subtitlesNames.Length - 1);
			Data.subtitlesTexts = Data.subtitlesTexts.Substring(0, Data.subtitlesTexts.Length - 1);
			
			Data.videoSubtitlesShowing = true;
		}
	}
	
	/// <summary>
	/// p[0] names the video, p[1] is an audio clip or a duration, and p[2] true picks the localized
	/// speech folder for the clip. The queue stays paused until VideoTimerAction.
	/// </summary>
	public void PlayVideo(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	 
		Array p = para.Split(","[0]);
		
		MGS.DeactivateTimeout();
		
		MGS.ShowVideo();
		TestMobileTexture test = (TestMobileTexture)MGS.video.GetComponent(typeof(TestMobileTexture));
		
		test.Play(p[0] as string, Data.isIPhone);
		
		
		// A PauseMenu in the scene is remembered in MGS and hidden while the video runs.
		if(GameObject.Find("PauseMenu"))
		{
			MGS.videoPauseMenu = GameObject.Find("PauseMenu");
			MGS.videoPauseMenu.SetActive(false);
		}
		
		
		MGS.videoIsPaused = false;
		MGS.playMode = false;
		
		print("PlayMode = false");
		
		MGS.videoPlaying = true;
		
		if(p.length > 2)
			if (p[2] as string == "true")
				aClip = Resources.Load("Localization/" + LocalizationManager.locaManager.GetContentPath("speech") + "/videoAudio/" + p[1]) as AudioClip;
			else
				aClip = Resources.Load("VideoAudio/" + p[1]) as AudioClip;
		else
			aClip = Resources.Load("VideoAudio/" + p[1]) as AudioClip;
		
		
		if(aClip != null)
		{
			videoSound.clip = aClip;
			videoSound.Play();
			// With a clip found, the wait ends 0.055 s before the clip ends. Without one, p[1] is
			// read as seconds: playVideo(intro,12.5) waits 12.5 s.
			videoTimer = aClip.length - 0.055f;
		}else
		{
			float result;
			
			if(float.TryParse(p[1] as string, out result))
				videoTimer = result;
			else
				print("Keine Zeit gegeben");
		}
		
		Data.interpreterWork = false;
	}
	
	/// <summary>
	/// Starts the MobileMovieTexture on the named object. StopTextureVideo instead sets that
	/// texture to second 2.
	/// </summary>
	public void PlayTextureVideo(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	 
		((MobileMovieTexture)GameObject.Find(para).GetComponent(typeof(MobileMovieTexture))).Play();
	}
	
	public void StopTextureVideo(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	 
		((MobileMovieTexture)GameObject.Find(para).GetComponent(typeof(MobileMovieTexture))).SetToSecond(2);
	}
	
	/// <summary>
	/// Video time is over: resumes the queue and lets MGS stop the video.
	/// </summary>
	public void VideoTimerAction()
	{
		Data.interpreterWork = true;
		MGS.StopVideo();
	}
	
	/// <summary>
	/// Clears the inventory-blocking mark so the end of the queue can free input again, then ends
	/// the dialog in MGS.
	/// </summary>
	public void EndDialog()
	{
		orderThatBlocksInv = false;
		MGS.EndDialog();
	}
	
	/// <summary>
	/// quick becomes dialog -1; otherwise the number is the dialog to start. The inventory and main
	/// interface are hidden, and orderThatBlocksInv keeps input blocked when the script ends.
	/// </summary>
	public void StartDialog(string para)
	{
		

		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	 
		
		if(para == "quick")
			para = "-1";
			
		orderThatBlocksInv = true;	
		
		PanelInventory.hideInventory();
		
		MGS.StartDialog(parseInt(para));
		
		
		
		CData.interfaceManager.Hide(InterfaceManager.HideStage.Main);
	}
	
	
	
	/// <summary>
	/// Ignores its parameter. It resets the dialog in MGS and keeps input blocked at the end of the
	/// script.
	/// </summary>
	public void PlayDialog(string para)
	{
		orderThatBlocksInv = true;
		MGS.ResetDialog();
	}
	
	/// <summary>
	/// Counts the active Dialog rows from row p[0] onward and stores the count as text in the
	/// values column of row p[1]. Only ')' is removed here, not spaces. Example: rows 50 and 52
	/// active Dialog, row 51 inactive and row 53 DialogEnd give "2".
	/// </summary>
	public void CheckDialogOptions(string para)
	{
		
		parts = para.Split(")"[0]);
		para = parts.join("");
	 
		Array p = para.Split(","[0]);
		int i;
		int count = 0;
		
		// The scan ends at a DialogEnd row or at any row of another type. An active DialogEnd
		// leaves through break; otherwise i = -2, which the increment turns into -1, fails the i >
		// -1 test.
		for(i = parseInt(p[0] as string); i > -1; i ++)
		{
			if(parseInt(Data.aObj[i, (int)ObjColumns.type]) == (int)ObjTypes.DialogEnd)
			{
				if(Data.aObj[i, (int)ObjColumns.active] == "true")
				{
					
					
					break;
				}
				
				i = -2;
			}else if(parseInt(Data.aObj[i, (int)ObjColumns.type]) == (int)ObjTypes.Dialog)
			{
				if(Data.aObj[i, (int)ObjColumns.active] == "true")
					count ++;
				
			}else
				i = -2;
		}
		
		Data.aObj[parseInt(p[1] as string), (int)ObjColumns.values] = count + "";
		
	}
	
	
			public void SetGameHelp(string para)
			{
				
				parts = para.Split(")"[0]);
		para = parts.join("");
				
			}
			
			public void ClearGameHelp()
			{
				Diary.NoHelp();
			}
			
			/// <summary>
			/// Passes the first two values to the diary as the help page range arguments.
			/// </summary>
			public void InitHelpPages(string para)
			{
				parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	 
		Array p = para.Split(","[0]);
		
		Diary.InitHelpPages(parseInt(p[0] as string), parseInt(p[1] as string));
			}
			
			/// <summary>
			/// Adds diary entry p[0]. With no second value or with false, it is added with 0 as
			/// second argument, the diary sound plays and PanelInventory.showDiaryEntry is called.
			/// A number as second value is passed on, and a third value of false then adds the
			/// entry without sound or notice.
			/// </summary>
			public void AddDiary(string para)
			{
				parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	 
		Array p = para.Split(","[0]);
		
		
		if(p.length > 1)
		{
			
			if(p[1] as string == "false")
			{	
					Diary.Add(parseInt(p[0] as string), 0, true);
					PlaySound("Sounds/effects/tagebucheintrag");
					
					PanelInventory.showDiaryEntry();
				
			}
			else
			{
				{
					if(p.length > 2 && p[2] as string == "false")
						Diary.Add(parseInt(p[0] as string), parseInt(p[1] as string));
					else
					{
						Diary.Add(parseInt(p[0] as string), parseInt(p[1] as string), true);
					
						PlaySound("Sounds/effects/tagebucheintrag");
						PanelInventory.showDiaryEntry();
						
					}
				}
			}
		}
		else
		{
			
			Diary.Add(parseInt(p[0] as string), 0, true);
			PlaySound("Sounds/effects/tagebucheintrag");
			
			PanelInventory.showDiaryEntry();
		}
		
			}
			
			/// <summary>
			/// Needs four values: three numbers for the diary, and a last value where false passes
			/// false and anything else true.
			/// </summary>
			public void InsertInDiary(string para)
			{
				print("Interpreter Insert");
				parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
				
		Array p = para.Split(","[0]);
		
		if(p[3] as string == "false")
			Diary.Insert(parseInt(p[0] as string), parseInt(p[1] as string), parseInt(p[2] as string), false);
		else
			Diary.Insert(parseInt(p[0] as string), parseInt(p[1] as string), parseInt(p[2] as string), true);
				
			}
			
			/// <summary>
			/// Turns every value into one number of the array handed to Diary.SetWalkthrough.
			/// </summary>
			public void SetWalkthrough(string para)
			{
				print("Interpreter Insert");
				parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
				
		Array p = para.Split(","[0]);
		
		int[] chaps = new int[p.length];
		
		for(int i = 0; i < p.length; i ++)
			chaps[i] = parseInt(p[i] as string);
		
		Diary.SetWalkthrough(chaps);
				
			}
			
			/// <summary>
			/// Shows diary p[0]. With only that value it calls Jump(); true opens the first page,
			/// false the last, and a number opens that page. It then hides highlights, the tooltip,
			/// the options panel and the inventory, stops the player, blocks input and leaves play
			/// mode; orderThatBlocksInv keeps input blocked after the script.
			/// </summary>
			public void OpenDiary(string para)
			{
				parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
				
                orderThatBlocksInv = true;
                
				Array p = para.Split(","[0]);
				
				Diary.Show(parseInt(p[0] as string));
				
				if(p.length == 1)
					Diary.Jump();
				else if(p.length > 1)
					if(p[1] as string == "true")
						Diary.JumpToFirstPage();
					else if(p[1] as string == "false")
						Diary.JumpToLastPage();
					else
						Diary.Jump(parseInt(p[1] as string));
						
				Data.highlightManager.HideHighlights();
				Data.menu = true;
				
				
				MGS.TooltipTopAlwaysVisible = false;
				
				MGS.hideTooltip();
				
				((MenuOptionsPanel)GameObject.Find("PanelOptions").GetComponent(typeof(MenuOptionsPanel))).Hide();
				
				
				MGS.BlockPlayerInput(true);
				
				
				
				MGS.playMode = false;
				print("PlayMode = false");
				
				if(MGS.Player)
				(((PlayerMovement)MGS.Player.GetComponent(typeof(PlayerMovement)))).StopAction();
				
				Data.MGS.interpreter.CancelCharacterAction();
				
				
				
				PanelInventory.hideInventory();
				
				CData.interfaceManager.Hide(InterfaceManager.HideStage.Main);
				
			}
			
			/// <summary>
			/// Only ')' is removed and the text is trimmed. Empty clears the whole diary, pointer,N
			/// clears pointer N, and any other text is parsed as one number for a selective clean.
			/// </summary>
			public void ClearDiary(string para)
			{
				parts = para.Split(")"[0]);
		para = parts.join("");
		
		print("Interpreter: CleanDiary - " + para);

        	Array p = para.Trim().Split(","[0]);
        	
        	if(para.Trim() != "")
        	{
        		if(p[0] as string == "pointer")
        		{
		    		Diary.CleanPointer(int.Parse(p[1] as string));
        			print("Interpreter: PointerClean");
        		}
        		else
        		{
		    		Diary.CleanDiary(int.Parse(para));
        			print("Interpreter: SelectiveClean");
        		}
	    	}
        	else
        	{
        		print("Interpreter: FullClean");
        		Diary.CleanDiary();
        	}
		
        }
        
		/// <summary>
		/// p[0] is the mover (player or a named object), p[1] the destination object or stop, and
		/// p[2] an object to face afterwards or false. When p[2] is not false and differs from
		/// p[1], the mover walks and turns; otherwise it walks to p[1]'s position.
		/// </summary>
		public void GoTo(string para)
		{
			GameObject go = null;
		
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			Array p = para.Split(","[0]);
			
			print("GoTo");
			
			if(p[0] as string == "player")
				go = MGS.Player;
			else
				go = GameObject.Find(p[0] as string);
		
			if(go != null)
				if(p[1] as string == "stop")
				{
					
					print("STOP CHARACTER");
					
					
					// stop cancels the player's action, whichever object p[0] names.
					CancelCharacterAction();
					
				}
				else if(p[2] as string != "false" && p[1] as string != p[2] as string)
				{
					((PlayerMovement)go.GetComponent(typeof(PlayerMovement))).GoAndTurn(GameObject.Find(p[1] as string), GameObject.Find(p[2] as string), false);
				}
				else
				{
					((PlayerMovement)go.GetComponent(typeof(PlayerMovement))).ActionBG(GameObject.Find(p[1] as string).transform.position, false);
				}
			
			// A fourth value of false pauses the queue and sets the mover's startInterpreterWork
			// flag instead of resuming here.
			if(p.length > 3)
				if(p[3] as string == "false")
				{
					MGS.BlockPlayerInput(true);
					Data.interpreterWork = false;
					
					((PlayerMovement)go.GetComponent(typeof(PlayerMovement))).startInterpreterWork = true;
				}
           }
		
		/// <summary>
		/// Turns p[0] toward the object named p[1]; nothing happens if either is not found.
		/// </summary>
		public void LookTo(string para)
		{
			
			print("LOOKTO");
			
			GameObject go = null;
		
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			Array p = para.Split(","[0]);
			
			if(p[0] as string == "player")
			{
				print("Player");
				
				go = MGS.Player;
			}
			else
				go = GameObject.Find(p[0] as string);
		
			GameObject target = GameObject.Find(p[1] as string);
		
			
			if(go != null && target != null)
			{
				print("Action");
			
				((PlayerMovement)go.GetComponent(typeof(PlayerMovement))).LookObj(go, target, false);
			}
		}
		
		/// <summary>
		/// The exact text true shows the inventory; any other text hides it.
		/// </summary>
		public void InvVisible(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
		
			if(para == "true")
				MGS.showInventory();
			else
				MGS.hideInventory();
				
            
		}
		
		/// <summary>
		/// Scrolls relative to the current position: scrollInv(-1) moves the index back by one,
		/// then the inventory is redrawn.
		/// </summary>
		public void ScrollInv(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
		
			
			PanelInventory.scrollIndex = PanelInventory.scrollIndex + parseInt(para);
			
			PanelInventory.SetInv();
		}
		
		
		/// <summary>
		/// Sets p[2] as the object's idle animation, then plays p[1] through PlayAni. The animation
		/// loops when p[1] is the idle animation itself; otherwise p[3] is passed as the PlayAni
		/// mode when given, or the default mode is used. Example: playAniToIdle(player,wave,stand)
		/// sets stand as idle and runs PlayAni("player,wave").
		/// </summary>
		public void PlayAniToIdle(string para)
		{
			if(!doubleClickAnimationBlock)
			{
			GameObject go = null;
		
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			Array p = para.Split(","[0]);
			
			if(p[0] as string == "player")
				go = MGS.Player;
			else
				go = GameObject.Find(p[0] as string);
				
				
			((SetCharacterAnimations)go.gameObject.GetComponent(typeof(SetCharacterAnimations))).SetIdle(p[2] as string);
			
			
			if((p[1] as string).Trim() == (p[2] as string).Trim())
				PlayAni(p[0] + "," + p[1] + ",loop");
				
				
			else if(p.length > 3)
				
				PlayAni(p[0] + "," + p[1] + "," + p[3]);
			
			
				
			else
				PlayAni(p[0] + "," + p[1]);
			
			}
		}
		
		/// <summary>
		/// Plays clip p[1] on p[0], loading it on first use from Resources and adding it to the
		/// object's Animation. A running animation is cross-faded over 0.2 s; otherwise the clip
		/// starts directly. Skipped entirely while doubleClickAnimationBlock is set.
		/// </summary>
		public void PlayAni(string para)
		{
			if(!doubleClickAnimationBlock)
			{
				GameObject go = null;
		
				parts = para.Split(")"[0]);
				para = parts.join("");
		
				parts = para.Split(" "[0]);
				para = parts.join("");
	 
			
				Array p = para.Split(","[0]);
			
				if(p[0] as string == "player")
					go = MGS.Player;
				else
					go = GameObject.Find(p[0] as string);
			
			
				if(go != null)
				{
					SetCharacterAnimations aniscript = ((SetCharacterAnimations)go.gameObject.GetComponent(typeof(SetCharacterAnimations)));
					
					lastAnimatedObj = p[0] as string;
					
					AnimationClip a = go.gameObject.animation.GetClip(p[1] as string);
					
					if(a == null)
					{
						print("CharacterAnimations/" + aniscript.aniDirectory + "/" + (p[1] as string));
						// The path repeats the directory name: aniDirectory hero and clip wave
						// load "CharacterAnimations/hero/hero@wave".
						GameObject animation = (GameObject)Resources.Load("CharacterAnimations/" + aniscript.aniDirectory + "/" + aniscript.aniDirectory + "@" + (p[1] as string));
						
						a = animation.animation.GetClip(p[1] as string);
						
						go.animation.AddClip(a, p[1] as string);
					}
					
					if(go.gameObject.animation.isPlaying)
					{
						go.gameObject.animation.CrossFade(p[1] as string, 0.2f);
						aniscript.SetPlayingAnimation(p[1] as string);
					}
					else
					{
						go.gameObject.animation.Play(p[1] as string);
						
						aniscript.SetPlayingAnimation(p[1] as string);
					}
					
					
					
					
				}
			
				// Third value: false pauses the queue and blocks input until TimerAction1, 0.2 s
				// before the clip ends; loop sets looping; stop marks the character stopped;
				// false-stop pauses like false and also marks it stopped; goOn plays with no
				// timer; any other value is a speed factor.
				if(go != null && p.length == 3)
				{
					
					
					if(p[2] as string == "false")
					{
						((SetCharacterAnimations)go.gameObject.GetComponent(typeof(SetCharacterAnimations))).stopped = false;
						
						MGS.BlockPlayerInput(true);
						
						Data.interpreterWork = false;
						timer1 = go.gameObject.animation[p[1] as string].clip.length - 0.2f;
						
						
					}
					else if (p[2] as string == "loop")
					{
						((SetCharacterAnimations)go.gameObject.GetComponent(typeof(SetCharacterAnimations))).stopped = false;
						
						go.gameObject.animation[p[1] as string].wrapMode = WrapMode.Loop;
					}
					else if (p[2] as string == "stop")
					{
						((SetCharacterAnimations)go.gameObject.GetComponent(typeof(SetCharacterAnimations))).stopped = true;
					}
					else if (p[2] as string == "false-stop")
					{
						MGS.BlockPlayerInput(true);
						
						Data.interpreterWork = false;
						timer1 = go.gameObject.animation[p[1] as string].clip.length - 0.2f;
						
						((SetCharacterAnimations)go.gameObject.GetComponent(typeof(SetCharacterAnimations))).stopped = true;
					}
					else if(p[2] as string != "goOn")
					{
						((SetCharacterAnimations)go.gameObject.GetComponent(typeof(SetCharacterAnimations))).stopped = false;
						
						Data.interpreterWork = false;
						MGS.BlockPlayerInput(true);
						
						// A numeric third value scales when the queue resumes. With a 2 s clip and
						// 0.5, timer1 fires after 1 s, while timer3 returns the object to idle
						// after 1.8 s.
						timer1 = go.gameObject.animation[p[1] as string].clip.length * parseFloat(p[2] as string);
					
						timer3 = go.gameObject.animation[p[1] as string].clip.length - 0.2f;
					}
				
					
				}else if(go != null)
				{
					
					
					// With no mode the queue keeps running, and timer1 ends 0.2 s before the clip
					// does so TimerAction1 can send the object to idle.
					timer1 = go.gameObject.animation[p[1] as string].clip.length - 0.2f;
					
				}
			}
		}
		
		/// <summary>
		/// Gives object p[0] the player's local position and local Euler angles.
		/// </summary>
		public void SetToPlayerPosition(string para)
		{
			GameObject go = null;
			
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			Array p = para.Split(","[0]);
			
			go = GameObject.Find(p[0] as string);
	 
			go.transform.localPosition = new Vector3(
														MGS.Player.transform.localPosition.x,
														MGS.Player.transform.localPosition.y,
														MGS.Player.transform.localPosition.z
														);
															
			go.transform.localEulerAngles = new Vector3(
														MGS.Player.transform.localEulerAngles.x,
														 MGS.Player.transform.localEulerAngles.y,
														  MGS.Player.transform.localEulerAngles.z
														);
				
		}
		
		/// <summary>
		/// Loads and plays a clip like PlayAni, but with no cross-fade, mode or timers. It still
		/// updates lastAnimatedObj.
		/// </summary>
		public void PlaySideAni(string para)
		{
			GameObject go = null;
		
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			Array p = para.Split(","[0]);
			
			if(p[0] as string == "player")
				go = MGS.Player;
			else
				go = GameObject.Find(p[0] as string);
			
			
			if(go != null)
			{
				SetCharacterAnimations aniscript = ((SetCharacterAnimations)go.gameObject.GetComponent(typeof(SetCharacterAnimations)));
				
				lastAnimatedObj = p[0] as string;
				
				AnimationClip a = go.gameObject.animation.GetClip(p[1] as string);
				
				if(a == null)
				{
					print("CharacterAnimations/" + aniscript.aniDirectory + "/" + (p[1] as string));
					GameObject animation = (GameObject)Resources.Load("CharacterAnimations/" + aniscript.aniDirectory + "/" + aniscript.aniDirectory + "@" + (p[1] as string));
					
					a = animation.animation.GetClip(p[1] as string);
					
					go.animation.AddClip(a, p[1] as string);
				}
				
					go.gameObject.animation.Play(p[1] as string);
				
				
				
				
			}
			
		}
		/// <summary>
		/// Shows the black fade plane and pauses the queue for p[0] seconds, after which
		/// BlendAction hides it. Only ')' is removed, so the optional text p[1] keeps its spaces.
		/// </summary>
		public void Blend(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		 
			Array p = para.Split(","[0]);
			
			((SceneFadeScript)blackFadePlane.GetComponent(typeof(SceneFadeScript))).show();
			
			Data.interpreterWork = false;
			
			MGS.BlockPlayerInput(true);
			
			blendTimer = parseFloat(p[0] as string);
			
			if(p.length > 1 && p[1] as string != "")
			{
				print("Blend: " + p[1]);
				int textIndex = 0;
				string blendString = p[1] as string;
				
				// A number is read as a Data.aText index: blend(2,15) shows Data.aText[15] over
				// black for 2 s. Any other text is shown as written.
				if(Int32.TryParse((p[1] as string).Trim(), out textIndex))
				{
					print(textIndex);
					blendString = Data.aText[textIndex];
					print(blendString);
				}
				
				blendText.guiText.text = blendString;
			}
			
			
		}
		
		public void PlayTextureAni(string para)
		{
			GameObject go = null;
			
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			Array p = para.Split(","[0]);
			
			go = GameObject.Find(p[0] as string);
	 
			if(go != null)
			
			{
			// p[1] sets the mode. false sets startInterpreterOnEnd and pauses the queue; backwards
			// and forward pick the direction; the combined forms do both.
			if(p.length > 1)
			if(p[1] as string == "false")
			{
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).startInterpreterOnEnd = true;
				Data.interpreterWork = false;
			}
			else if(p[1]as string == "backwards")
			{
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).backwards = true;
			
			}
			else if(p[1]as string == "forward")
			{
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).backwards = false;
			
			}
			else if(p[1]as string == "backwards-false")
			{
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).backwards = true;
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).startInterpreterOnEnd = true;
				Data.interpreterWork = false;
			
			}
			else if(p[1]as string == "forward-false")
			{
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).backwards = false;
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).startInterpreterOnEnd = true;
				Data.interpreterWork = false;
				
			}
			
			
			((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).startAnimation = true;
			
			int i = 1;
			
			if(p.length > 2)
			{
				print("parameter = " + p[2]);
				
				
				// p[2] is a fraction of frameCount. With 24 frames and 0.5 the end frame is 12,
				// and an active frame of 20 gives direction -1. StartAni is called only when this
				// value is given.
				float targetFrame = parseFloat(p[2] as string);
				int frameCount = ((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).frameCount;
				int activeFrame = ((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).activeFrame;
				
				float endFrame = Mathf.Round(frameCount * targetFrame);
				
				// When the end frame equals the active frame, the direction stays 1.
				if(endFrame > activeFrame)
					i = 1;
				else if(endFrame < activeFrame)
					i = -1;
				
				
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).endFrame = (int)endFrame;
			
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).StartAni(i);
			}
			
			
			
			};
		}
		
	/// <summary>
	/// Simpler variant: false is the only mode recognised, startAnimation is not set, and StartAni
	/// is called whether or not an end fraction is given, with direction 1 unless the end frame
	/// lies before the active one.
	/// </summary>
	public void PlayTextureAni2(string para)
		{
			GameObject go = null;
			
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			Array p = para.Split(","[0]);
			
			go = GameObject.Find(p[0] as string);
	 
			if(go != null)
			
			{
			if(p.length > 1)
			if(p[1] as string == "false")
			{
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).startInterpreterOnEnd = true;
				Data.SetInterpreterWork(false);
				
				
			}
			
			int i = 1;
			
			if(p.length > 2)
			{
				print("parameter = " + p[2]);
				
				
				float targetFrame = parseFloat(p[2] as string);
				int frameCount = ((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).frameCount;
				int activeFrame = ((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).activeFrame;
				
				float endFrame = Mathf.Round(frameCount * targetFrame);
				
				if(endFrame > activeFrame)
					i = 1;
				else if(endFrame < activeFrame)
					i = -1;
				
				
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).endFrame = (int)endFrame;
			}
			

			
			
			((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).StartAni(i);
			
			
			
			};
		}
		
		/// <summary>
		/// p[1] of last or first jumps to that frame; anything else is parsed as a frame number.
		/// The second variant below has no first option.
		/// </summary>
		public void SetTexturePageFrame(string para)
		{
			GameObject go = null;
			Array p = null;
			
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			p = para.Split(","[0]);
			
			go = GameObject.Find(p[0] as string);
	 
			if(go != null)
			if(p[1] as string == "last")
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).SetToLastFrame();
			else if(p[1] as string == "first")
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).SetToFirstFrame();
			else
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).SetFrame(parseInt(p[1] as string));
		}
		
	public void SetTexturePageFrame2(string para)
		{
			GameObject go = null;
			Array p = null;
			
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			p = para.Split(","[0]);
			
			go = GameObject.Find(p[0] as string);
	 
			if(go != null)
			if(p[1] as string == "last")
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).SetToLastFrame();
			else
				((TexturePageAnimation)go.GetComponent(typeof(TexturePageAnimation))).SetFrame(parseInt(p[1] as string));
		}
		
		public void PlayVideoTexture(string para)
		{
			GameObject go = null;
			
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			Array p = para.Split(","[0]);
			
			go = GameObject.Find(p[0] as string);
	 
			if(go != null)
				((VideoTexture_Material)go.GetComponent(typeof(VideoTexture_Material))).Play();
		}
		
		/// <summary>
		/// Stores a player's scene and transform without moving anyone now: p[0] is the player
		/// index, p[1] the scene, p[2] to p[4] the local position and p[5] to p[7] the local
		/// angles, written to MGS.PlayerScenes and MGS.PlayerPositions.
		/// </summary>
		public void SetCharacterTransform(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			parts = para.Split(" "[0]);
			para = parts.join("");
	 
			Array p = para.Split(","[0]);
	 
			MGS.PlayerScenes[parseInt(p[0] as string)] = parseInt(p[1] as string);
			
			MGS.PlayerPositions[parseInt(p[0] as string)].localPosition = new Vector3(parseFloat(p[2] as string), parseFloat(p[3] as string), parseFloat(p[4] as string));
			MGS.PlayerPositions[parseInt(p[0] as string)].localEulerAngles = new Vector3(parseFloat(p[5] as string), parseFloat(p[6] as string), parseFloat(p[7] as string));
		}
		
		/// <summary>
		/// Plays a clip once on a temporary child of soundObject, which is destroyed after the clip
		/// length so each call removes its own object. Volume is Data.musicStrength / 15 times the
		/// factor, so strength 15 with factor 1 plays at full volume.
		/// </summary>
		public void PlaySound(AudioClip clip, float volume)
		{
			GameObject tempSound = new GameObject("Audio: " + clip.name);
			tempSound.transform.parent = soundObject.transform;
        	
        	AudioSource ausource = (AudioSource)tempSound.AddComponent("AudioSource");
    		
    		ausource.volume = Data.musicStrength/15 * volume;
    		
    		
    		ausource.clip = clip;
			
			tempSound.transform.position = soundObject.transform.position;
			
			ausource.Play();
			
			Destroy(tempSound, clip.length);
		}
		
		/// <summary>
		/// Same as the overload above with a factor of 1.
		/// </summary>
		public void PlaySound(AudioClip clip)
		{
			GameObject tempSound = new GameObject("Audio: " + clip.name);
			tempSound.transform.parent = soundObject.transform;
        	
        	AudioSource ausource = (AudioSource)tempSound.AddComponent("AudioSource");
    		
    		ausource.volume = Data.musicStrength/15;
    		
    		
    		ausource.clip = clip;
			
			tempSound.transform.position = soundObject.transform.position;
			
			ausource.Play();
			
			Destroy(tempSound, clip.length);
		}
		
		
		
		/// <summary>
		/// p[0] is a Resources path, such as the diary sound AddDiary passes. Only ')' is removed.
		/// A second value of false also pauses the queue for the clip length through waitTimer.
		/// </summary>
		public void PlaySound(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			Array p = para.Split(","[0]);
			
			aClip = Resources.Load(p[0] as string) as AudioClip;
			
			GameObject tempSound = new GameObject("Audio: " + aClip.name);
			tempSound.transform.parent = soundObject.transform;
        	
        	AudioSource ausource = (AudioSource)tempSound.AddComponent("AudioSource");
    		
    		ausource.volume = Data.musicStrength/15;
    		
    		
    		ausource.clip = aClip;
			
			tempSound.transform.position = soundObject.transform.position;
			
			ausource.Play();
			
			Destroy(tempSound, aClip.length);
			
			if(p.length > 1)
				if(p[1] as string == "false")
				{
					
					waitTimer = aClip.length;
					
					Data.interpreterWork = false;
				}
		}
		
		/// <summary>
		/// p[0] is a Resources path for music1. A clip that is not the current one, or a silent
		/// track, is replaced and restarted; the same clip already playing only gets new loop and
		/// volume settings, so repeating the command does not restart the music. PlayMusic2 does
		/// the same for music2.
		/// </summary>
		public void PlayMusic1(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			Array p = para.Split(","[0]);
			
			aClip = Resources.Load(p[0] as string) as AudioClip;
			
			if(music1.clip != aClip || !music1.isPlaying)
			{
				music1.clip = aClip;
				
				
				music1.volume = Data.musicStrength/15;
			
				
				// No second value means looping. loop or false set looping; a third value is the
				// volume factor kept in musicVolume1, reset to 1 when a second value is given
				// without a third.
				if(p.length == 1)
					music1.loop = true;
				else
				{
					print("Parameter 1: " + p[1]);
					if(p[1] as string == "loop")
						music1.loop = true;
					else if(p[1] as string == "false")
						music1.loop = false;
				
					
					
					if(p.length > 2)
					{
						musicVolume1 = float.Parse((string)p[2]);
						music1.volume = musicVolume1 * (Data.musicStrength/15);
					}
					else
					{
						musicVolume1 = 1;
						music1.volume = musicVolume1 * (Data.musicStrength/15);
					}
				}
				
				music1.Play();
			}
			else
			{
				
				if(p.length == 1)
					music1.loop = true;
				else
				{
					print("Parameter 1: " + p[1]);
					if(p[1] as string == "loop")
						music1.loop = true;
					else if(p[1] as string == "false")
						music1.loop = false;
				
					
					
					if(p.length > 2)
					{
						musicVolume1 = float.Parse((string)p[2]);
						music1.volume = musicVolume1 * (Data.musicStrength/15);
					}
					else
					{
						musicVolume1 = 1;
						music1.volume = musicVolume1 * (Data.musicStrength/15);
					}
				}
			
			}
			
		}
		
		public void PlayMusic2(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			Array p = para.Split(","[0]);
			
			aClip = Resources.Load(p[0] as string) as AudioClip;
			
			if(music2.clip != aClip || !music2.isPlaying)
			{
				music2.clip = aClip;
				
				
				music2.volume = Data.musicStrength/15;
			
				
				if(p.length == 1)
					music2.loop = true;
				else
				{
					print("Parameter 1: " + p[1]);
					if(p[1] as string == "loop")
						music2.loop = true;
					else if(p[1] as string == "false")
						music2.loop = false;
				
					
					
					if(p.length > 2)
					{
						musicVolume2 = float.Parse((string)p[2]);
						music2.volume = musicVolume2 * (Data.musicStrength/15);
					}
					else
					{
						musicVolume2 = 1;
						music2.volume = musicVolume2 * (Data.musicStrength/15);
					}
				}
				
				music2.Play();
			}
			else
			{
				
				if(p.length == 1)
					music2.loop = true;
				else
				{
					print("Parameter 1: " + p[1]);
					if(p[1] as string == "loop")
						music2.loop = true;
					else if(p[1] as string == "false")
						music2.loop = false;
				
					
					
					if(p.length > 2)
					{
						musicVolume2 = float.Parse((string)p[2]);
						music2.volume = musicVolume2 * (Data.musicStrength/15);
					}
					else
					{
						musicVolume2 = 1;
						music2.volume = musicVolume2 * (Data.musicStrength/15);
					}
				}
			
			}
			
		}
		
		/// <summary>
		/// Always restarts the ambience with looping on. p[1] is the volume factor, 1 by default,
		/// kept for loadSoundOptions. PlayAtmo2 does the same for atmo2.
		/// </summary>
		public void PlayAtmo1(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			string[] p = para.Split(","[0]);
			
			aClip = Resources.Load(p[0]) as AudioClip;
			
			if(p.Length > 1)
				atmoVolume1 = float.Parse(p[1]);
			else
				atmoVolume1 = 1;
			
			atmo1.clip = aClip;
			atmo1.volume = (atmoVolume1 * (Data.musicStrength/15));
			atmo1.Play();
			atmo1.loop = true;
			
			
		}
		
		public void PlayAtmo2(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			string[] p = para.Split(","[0]);
			
			aClip = Resources.Load(p[0]) as AudioClip;
			
			if(p.Length > 1)
				atmoVolume2 = float.Parse(p[1]);
			else
				atmoVolume2 = 1;
			
			atmo2.volume = (atmoVolume2 * (Data.musicStrength/15));
			atmo2.clip = aClip;
			atmo2.Play();
			atmo2.loop = true;
			
			
		}
		
		/// <summary>
		/// 1 stops atmo1, 2 stops atmo2, and any other text stops both.
		/// </summary>
		public void StopAtmo(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			
			if(para.Trim() == "1")
				atmo1.Stop();
			else if(para.Trim() == "2")
				atmo2.Stop();
			else
			{
				atmo1.Stop();
				atmo2.Stop();
			}
		}
		
		public void StopMusic()
		{
			music1.Stop();
			music2.Stop();
		}
		
		/// <summary>
		/// 1 stops music1; any other text stops music2.
		/// </summary>
		public void StopMusic(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
		
			if(para == "1")
				music1.Stop();
			else
				music2.Stop();
			
		}
		
		/// <summary>
		/// Marks progress slot p[0] true unless p[1] is false, then saves the game properties at
		/// once.
		/// </summary>
		public void SetProgress(string para)
		{
			parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		Array p = para.Split(","[0]);
		
		
		if(p.length > 1)
		{
			if(p[1] as string == "false")
			{
				Data.GameProgressArray[parseInt(p[0] as string)] = false;
			}
			else
			{
				Data.GameProgressArray[parseInt(p[0] as string)] = true;
			
			}
			
		}else
		{
				Data.GameProgressArray[parseInt(p[0] as string)] = true;
		
		}
		
		Data.SaveGameProperties();
		
		}
		
		/// <summary>
		/// Shows the autosave panel, sets MGS.autoSaveState to 1 and pauses the queue.
		/// AfterAutoSave's 0.3 s timer2 later hides the panel and resumes through TimerAction2.
		/// </summary>
		public void AutoSave()
		{
			MGS.autoSavePanel.SetActive(true);
			MGS.autoSaveState = 1;
			
			Data.interpreterWork = false;
		}
		
		/// <summary>
		/// Removes the autoSave key from PlayerPrefs, writes the change to disk and clears the copy
		/// in Data.
		/// </summary>
		public void DeleteAutoSave()
		{
			PlayerPrefs.DeleteKey("autoSave");
        	PlayerPrefs.Save();
        	
        	Data.autoSave = "";
		}
		
		public void Rating()
		{
			print("Rating");
			
			// Asks for a rating only while Data.askRating is set.
			if(Data.askRating)
				MGS.RatingRequest();
		}
		
		/// <summary>
		/// A non-empty identifier is passed to CData; empty text does nothing. ShowGooglePlay works
		/// the same way.
		/// </summary>
		public void ShowAppStore(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
			
			if(para != "")
				CData.ShowAppStore(para);
		}
		
		public void ShowGooglePlay(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
			
			if(para != "")
				CData.ShowGooglePlay(para);
		}
		
		/// <summary>
		/// Random.Range with integers excludes its maximum, so the +1 makes p[2] reachable:
		/// random(30,1,6) stores a number from 1 to 6 as text in row 30's values column.
		/// </summary>
		public void RandomFct(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
			
			Array p = para.Split(","[0]);
			
			int randomInt = UnityEngine.Random.Range(int.Parse((p[1] as string)), int.Parse((p[2] as string)) + 1);
			
			print(randomInt);
			
			
			Data.aObj[int.Parse((p[0] as string)), (int)ObjColumns.values] = randomInt + "";
			
		}
		
		/// <summary>
		/// Turns the child steinkopf of PanelObjView by 10 degrees about y: right adds 10, any
		/// other text subtracts 10.
		/// </summary>
		public void ObjView(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
			
			go = GameObject.Find("PanelObjView");
			
			if(para == "right")
				go.transform.Find("steinkopf").transform.localEulerAngles = new Vector3(go.transform.Find("steinkopf").transform.localEulerAngles.x, go.transform.Find("steinkopf").transform.localEulerAngles.y + 10, go.transform.Find("steinkopf").transform.localEulerAngles.z);
			else
				go.transform.Find("steinkopf").transform.localEulerAngles = new Vector3(go.transform.Find("steinkopf").transform.localEulerAngles.x, go.transform.Find("steinkopf").transform.localEulerAngles.y - 10, go.transform.Find("steinkopf").transform.localEulerAngles.z);
		}
		
		public void ObjViewBack()
		{
			
			
		}
		
		/// <summary>
		/// Undoes the last SetCam or SetCamMove: disables the current camera and restores the saved
		/// camera index and move mode. Only one level is saved, so a second SetCam overwrites the
		/// first saved camera.
		/// </summary>
		public void CloseupBack()
		{
			Data.aCams[Data.curCam].enabled = false;
			
			Data.curCam = Data.curCamSave;
			Data.camMove = Data.camMoveSave;
			
			Data.aCams[Data.curCam].enabled = true;
		}
		
		/// <summary>
		/// Saves the current camera and move mode for CloseupBack, then switches to camera para. It
		/// copies the camera's x and y angles into Data.camRot and makes it MGS's Cam2D.
		/// </summary>
		public void SetCam(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
			
			Data.curCamSave = Data.curCam;
			Data.camMoveSave = Data.camMove;
			
			Data.aCams[Data.curCam].enabled = false;
							
			Data.curCam = parseInt(para);
			
			Data.aCams[Data.curCam].enabled = true;

			Data.camRot.x = Data.aCams[Data.curCam].transform.localEulerAngles.x;
			Data.camRot.y = Data.aCams[Data.curCam].transform.localEulerAngles.y;

			Data.MGS.Cam2D = Data.aCams[Data.curCam];
		}
		
		/// <summary>
		/// scenerot sets move mode 1 and closeup mode 2, saving the previous mode for CloseupBack;
		/// other text only prints.
		/// </summary>
		public void SetCamMove(string para)
		{
			parts = para.Split(")"[0]);
			para = parts.join("");
			
			if(para == "scenerot")
			{
				Data.camMoveSave = Data.camMove;
				Data.camMove = 1;
			}
			else if(para == "closeup")
			{
				Data.camMoveSave = Data.camMove;
				Data.camMove = 2;
			}
			else
				print("SetCamMove = " + para + " nicht erkannt!");
		
		}
		
		/// <summary>
		/// Drops the final character, the closing parenthesis, and waits for the LoadData coroutine
		/// of the Loading component. It then starts loadStart with the rest and empties the
		/// inventory.
		/// </summary>
		public IEnumerator SetRestart(string para)
		{
			
			para = para.Substring(0, para.Length - 1);
	        
			
			
			yield return ((Loading)GameObject.Find("Loading").GetComponent(typeof(Loading))).StartCoroutine("LoadData");
			StartCoroutine(((Loading)GameObject.Find("Loading").GetComponent(typeof(Loading))).loadStart(para));
			PanelInventory.DeleteInv();
		
		}
		
	/// <summary>
	/// Removes the final ')' and evaluates the condition with auswert. True turns the following
	/// commands on and marks the chain as taken; false turns them off and leaves the chain open for
	/// elseif or else. Example: if(12)#text(a)#else#text(b)#endif with a false condition skips
	/// text(a) and runs text(b).
	/// </summary>
	public void SetIf(string para)
	{
		para = para.Substring(0, para.Length - 1);
		
		if(auswert(para))
		{
		
			orderActive = true;
			elseMerker = true;
		}
		else
		{
			orderActive = false;
			elseMerker = false;
		}
		
		
	}
	
	
	/// <summary>
	/// Only reached while no branch has run. A true condition runs this branch and marks the chain
	/// taken; a false one keeps skipping.
	/// </summary>
	public void SetElseIf(string para)
	{
		para = para.Substring(0, para.Length - 1);
		
		if(auswert(para))
		{
			orderActive = true;
			elseMerker = true;
		}
		else
		{
			orderActive = false;
		}
		
		
	}
	
	/// <summary>
	/// Only reached while no branch has run, so orderActive is normally false and becomes true.
	/// Without a preceding if, orderActive is still true and else turns commands off instead.
	/// </summary>
	public void SetElse()
	{
		if(orderActive)
			orderActive = false;
		else
			orderActive = true;
		
	}
	
	/// <summary>
	/// Closes the chain and turns commands back on; Break and SetJump use it to reset the if state.
	/// The state is a single pair of flags rather than a stack, so one endif also ends any chain
	/// around the current one.
	/// </summary>
	public void SetEndif()
	{
		orderActive = true;
		elseMerker = false;
		
	}
	
	public void SetQuit()
	{
		Application.Quit();
		
	}
	
	public void SetText(string para)
	{
		SetPanelText(para);
	}
	
	/// <summary>
	/// Only stores the text in Data.orderTemp; nothing is displayed.
	/// </summary>
	public void SetText2(string para)
	{
		Data.orderTemp = para;
	}
	
	
	/// <summary>
	/// p[0] is used both as an object name and as a row index, and only ')' is removed, so spaces
	/// stay in the values. If a scene object has that name, p[1] sets its state: guiShow or guiHide
	/// for its GUITexture, deactivate, or true, false, show or hide for its renderer and collider
	/// with the object active.
	/// </summary>
	public void Set(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		Array p = para.Split(","[0]);
		
		print(p[0]);
		
		go = GameObject.Find(p[0] as string);
		
		string modus = p[1] as string;
		
		if(go != null)
		if(modus == "guiShow")
		{
			
			go.guiTexture.enabled = true;
		}
		else if(modus == "guiHide")
		{
			go.guiTexture.enabled = false;
			
		}
		else if(modus == "deactivate")
			go.SetActive(false);
		else if(modus == "true")
		{
			go.SetActive(true);
			go.gameObject.renderer.enabled = true;
			go.gameObject.collider.enabled = true;
		}
		else if(modus == "false")
		{
			go.SetActive(true);
			go.gameObject.renderer.enabled = false;
			go.gameObject.collider.enabled = false;
		}
		else if(modus == "show")
		{
			go.SetActive(true);
			go.gameObject.renderer.enabled = true;
			go.gameObject.collider.enabled = false;
		}
		else if(modus == "hide")
		{
			go.SetActive(true);
			go.gameObject.renderer.enabled = false;
			go.gameObject.collider.enabled = true;
		}
		
		// Column 3 is the default; a third value picks another column.
		int field = 3;
		
		if(p.length > 2)
			field = parseInt(p[2] as string);
		
		
		// The row write happens only when p[0] parses to an index of 0 or more.
		int objIndex = parseInt(p[0] as string);
		
		
		if(objIndex > -1)
		{
			int i = 0;
			
			// +n and -n change the stored number: set(25,+2) with "4" stored gives "6". Any other
			// text is stored as written.
			if(modus.Substring(0, 1) == "+")
			{
				modus = modus.Substring(1, modus.Length - 1);
				i = parseInt(Data.aObj[objIndex, field]) + parseInt(modus);
				Data.aObj[objIndex, field] = i.ToString();
				
				
			}
			else if(modus.Substring(0, 1) == "-")
			{
				
				print(objIndex + " -- " + modus);
				
				
				
				modus = modus.Substring(1, modus.Length - 1);
				i = parseInt(Data.aObj[objIndex, field]) - parseInt(modus);
				Data.aObj[objIndex, field] = i.ToString();
			}
			else
				Data.aObj[objIndex, field] = modus;
		}
	}
	
	
	/// <summary>
	/// A scene load from a script, which pushes the current scene onto the return stack.
	/// </summary>
	public void LoadScene(string para)
	{
		LoadScene(para, false);
	}
	
	/// <summary>
	/// Starts a scene change. The queue is emptied and commands turned off so nothing after
	/// loadScene runs, and inLoadScene keeps SetOrder from ending the cutscene. Timers are
	/// cancelled, input is blocked, the scene fades out, and the Loading component receives the
	/// cleaned parameter string.
	/// </summary>
	public void LoadScene(string para, bool fromLoad)
	{
		Loading load = (Loading)GameObject.Find("Loading").GetComponent(typeof(Loading));
		
		
		
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		parts = para.Split(","[0]);
		
        inLoadScene = true;
        orderThatBlocksInv = true;
        
        if(MGS.touchButtonsSet)
                MGS.hideTouchButtons();
        
		aOrder.Clear();
		
		orderActive = false;
		
		
		// Unless fromLoad is set, the current scene is pushed onto the '#'-separated stack in row
		// Data.stackIndex, with the player position appended outside close-ups, so LastScene can
		// return to it.
		if(!MGS.sceneIsCloseUp && !fromLoad)
		{
			
			
			Data.aObj[Data.stackIndex, (int)ObjColumns.values] = Data.aObj[Data.stackIndex, (int)ObjColumns.values] + "#" + Data.currentSceneIndex + "" + MGS.GetPlayerPosition2();
			
			
			
		}
		else if(!fromLoad)
		{
			Data.aObj[Data.stackIndex, (int)ObjColumns.values] = Data.aObj[Data.stackIndex, (int)ObjColumns.values] + "#" + Data.currentSceneIndex;
			
			
		}
		print("stack = " + Data.aObj[Data.stackIndex, (int)ObjColumns.values]);
		
		
		// A second value of false sets Data.setPlayerPosition.
		if(parts.length > 1)
			if(parts[1] as string == "false")
				Data.setPlayerPosition = true;


		timer1 = -1;
		timer2 = -1;
		timer3 = -1;

		MGS.BlockPlayerInput(true);

		MGS.pauseButton.SetActive(false);

		MGS.playButton.SetActive(false);

		MGS.SceneFadeOut();

		doubleClickAnimationBlock = false;

		load.SetLoadTimer(para);
		
		Data.highlightManager.HideHighlights();

		CData.interfaceManager.Hide(InterfaceManager.HideStage.Main, false);
	}
	
	/// <summary>
	/// Returns to the scene on top of the stack in row Data.stackIndex; the command's own parameter
	/// is replaced by that entry. The queue stops, PanelInventory.ClearInv is called and the scene
	/// fades out; the load starts 1.5 s later, after the queue is cleared once more.
	/// </summary>
	public IEnumerator LastScene(string para)
	{
		float waitTime = 1.5f;
		
		Loading loadingScript = (Loading)GameObject.Find("Loading").GetComponent(typeof(Loading));
		
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		parts = para.Split(","[0]);
		
		aOrder.Clear();
		
		orderActive = false;
		
		Data.interpreterWork = false;
		
		// Pushes start with '#', so a stack "#3#7" splits into "", "3" and "7". The loop rejoins
		// all but the last as "#3", and 7 becomes the scene to load.
		string[] stackArray = Data.aObj[Data.stackIndex, (int)ObjColumns.values].Split("#"[0]);
		
		
		
		Data.aObj[Data.stackIndex, (int)ObjColumns.values] = "";
		
		for(int i = 0; i < stackArray.Length - 1; i ++)
		{
			if(i == 0)
				Data.aObj[Data.stackIndex, (int)ObjColumns.values] = Data.aObj[Data.stackIndex, (int)ObjColumns.values] + stackArray[i];
			else
				Data.aObj[Data.stackIndex, (int)ObjColumns.values] = Data.aObj[Data.stackIndex, (int)ObjColumns.values] + "#" + stackArray[i];
		}print("stackLast = " + Data.aObj[Data.stackIndex, (int)ObjColumns.values]);
		para = stackArray[stackArray.Length - 1];
		
		print("para = " + para);
		
		
		
		MGS.blockInput = true;
		
		PanelInventory.ClearInv();
		
		MGS.SceneFadeOut();

		doubleClickAnimationBlock = false;

		yield return new WaitForSeconds(waitTime);
		
		aOrder.Clear();
		
		orderActive = false;
		
		StartCoroutine(loadingScript.loadStart(para));
		
		
		
	}
	
	/// <summary>
	/// Result of a combination. The items at index and indUnder are removed from the inventory,
	/// then item para is added if it is 0 or more. newObj(-1) only removes them, and then the
	/// inventory is not redrawn.
	/// </summary>
	public void NewObj(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		PanelInventory.SubObj(index);
		PanelInventory.SubObj(indUnder);
		
		int addVar = parseInt(para);
		
		if(addVar > -1)
		{
			PanelInventory.AddObj(addVar);
		
		PanelInventory.SetInv();
		}
	}
	
	/// <summary>
	/// Removes item para when it is 0 or more. The redraw runs either way, because only SubObj is
	/// inside the if.
	/// </summary>
	public void SubInv(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		int subVar = parseInt(para);
		
		
		
		if(subVar > -1)
		PanelInventory.SubObj(subVar);
		PanelInventory.SetInv();
		
	}
	
	
	/// <summary>
	/// One value adds that item without a check for -1. With a second value, false passes false to
	/// AddObj and a number is passed as the second argument; both cases require an item of 0 or
	/// more. The inventory is redrawn afterwards.
	/// </summary>
	public void AddInv(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		parts = para.Split(","[0]);
		
		if(parts.length == 1)
		{
			int addVar = parseInt(parts[0] as string);
			
			PanelInventory.AddObj(addVar);
		}
		else
		{
			int addVar = parseInt(parts[0] as string);
			
		
			if((parts[1] as string) == "false")
			{
				if(addVar > -1)
					PanelInventory.AddObj(addVar, false);
			}
			else
			{
				if(addVar > -1)
					PanelInventory.AddObj(addVar, parseInt(parts[1] as string));
			}
		}
		PanelInventory.SetInv();
	}
	
	
	/// <summary>
	/// Removes item p[0] and adds it again with p[1] and false as extra arguments, then redraws.
	/// </summary>
	public void SwitchInv(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		parts = para.Split(","[0]);
		
		
		PanelInventory.SubObj(parseInt(parts[0] as string));
		PanelInventory.AddObj(parseInt(parts[0] as string), parseInt(parts[1] as string),  false);
		PanelInventory.SetInv();
		
	
	}
	
	/// <summary>
	/// Empty text clears everything through ClearInvReal(); a number is passed to the other
	/// overload. The inventory is redrawn afterwards.
	/// </summary>
	public void ClearInv(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		if(para == "")
			PanelInventory.ClearInvReal();
		else
			PanelInventory.ClearInvReal(parseInt(para));
		PanelInventory.SetInv();
		
		
	}
	
	public void SetVar(string para)
	{
	}
	
	public void KillObj(string para)
	{
	}
	
	
	
	/// <summary>
	/// Copies row p[1]'s values column into row p[0]'s display name.
	/// </summary>
	public void SetTooltip(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		Array p = para.Split(","[0]);
		
		Data.aObj[parseInt(p[0] as string), (int)ObjColumns.display_name] = Data.aObj[parseInt(p[1] as string), (int)ObjColumns.values];
	}
	
	/// <summary>
	/// Evaluates one condition string, trying operators in a fixed order: "&amp;&amp;" is true only
	/// when every part is true, "||" when any part is, then ==, !=, &gt; and &lt;, and finally a
	/// plain boolean. The parts of &amp;&amp; and || lists are read with varWertBool only, so
	/// comparisons inside such a list are not evaluated as comparisons.
	/// </summary>
	public virtual bool undOder(string s){
		bool result;
		result = false;
		Array k;
		int x;
		x = 0;
		k = s.Split(new String []{"&&"}, StringSplitOptions.None);
		
		if(k.length > 1) {
			for(int i = 0; i < k.length; i ++) {
				if(varWertBool(((string)(k[i])))) {
					x ++;
				}
			}
			
			if(k.length == x) {
				result = true;
			}
			else {
				result = false;
			}
		}
		
		else {
			k = s.Split(new String []{"||"}, StringSplitOptions.None);
			
			if(k.length > 1) {
				for(int i = 0; i < k.length; i ++) {
					if(varWertBool(((string)(k[i])))) {
						x ++;
					}
				}
				
				if(x > 0) {
					result = true;
				}
				else {
					result = false;
				}
			}
			
			else {
				// Example: "12==open" is true when row 12's values column holds exactly open.
				k = s.Split(new String []{"=="}, StringSplitOptions.None);
				
				if(k.length == 2) {
					if(varWertString(((string)(k[0]))) == ((string)(k[1]))) {
						result = true;
					}
				}
				
				else {
					k = s.Split(new String []{"!="}, StringSplitOptions.None);
					
					if(k.length == 2) {
						if(varWertString(((string)(k[0]))) != ((string)(k[1]))) {
							result = true;
						}
					}
					
					else {
						// The left side is read as an integer row value: "5>3" compares row 5's
						// value with 3.
						k = s.Split(new char []{'>'});
						
						if(k.length == 2) {
							if(varWertInt(((string)(k[0]))) > parseInt(((string)(k[1])))) {
								result = true;
							}
						}
						
						else {
							k = s.Split(new char []{'<'});
							
							if(k.length == 2) {
								if(varWertInt(((string)(k[0]))) < parseInt(((string)(k[1])))) {
									result = true;
								}
							}
							
							else {
								// No operator found: the whole string is read as a boolean.
								if(varWertBool(((string)(k[0])))) {
									result = true;
								}
							}
						}
					}
				}
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Reads the values column of the row that s names. A negative index gives "" without reading
	/// the table.
	/// </summary>
	public virtual string varWertString(string s){
		string value;
		value = "";
		int iObj;
		iObj = parseInt(s);
		
		if(iObj > -1) {
			value = Data.aObj[iObj, (int)ObjColumns.values];
		}
		
		return value;
	}
	
	/// <summary>
	/// Same as varWertString, parsed as an integer; a negative index gives 0.
	/// </summary>
	public virtual int varWertInt(string s){
		int value;
		value = 0;
		int iObj;
		iObj = parseInt(s);
		
		if(iObj > -1) {
			value = parseInt(Data.aObj[iObj, (int)ObjColumns.values]);
		}
		
		return value;
	}
	
	/// <summary>
	/// A leading '!' is removed and inverts the row result. The words true and false give those
	/// constants; any other text is a row index whose values column must be exactly "true".
	/// Example: "!14" is true unless row 14 holds "true". An index below 0 gives false either way.
	/// </summary>
	public virtual bool varWertBool(string s){
		bool result;
		result = false;
		bool bNot;
		bNot = false;
		
		if(s.Substring(0, 1) == "!") {
			s = s.Substring(1, s.Length - 1);
			bNot = true;
		}
		
		if(s == "true") {
			return true;
		}
		
		else {
			if(s == "false") {
				return false;
			}
			
			else {
				if(s == "!true") {
					return false;
				}
				
				else {
					if(s == "!false") {
						return true;
					}
					
					else {
						int iObj;
						iObj = parseInt(s);
						
						if(iObj > -1) {
							if(Data.aObj[iObj, (int)ObjColumns.values] == "true") {
								if(!bNot) {
									result = true;
								}
								
								else {
									result = false;
								}
							}
							
							else {
								if(!bNot) {
									result = false;
								}
								
								else {
									result = true;
								}
							}
						}
						
						return result;
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Shows a line of text and pauses the queue until timer2 ends. The text has the form
	/// "words|speechClip|mode", and a bare number is first replaced by that Data.aText entry. The
	/// display lasts the speech clip's length when a clip loads, and otherwise TextTime of the
	/// words.
	/// </summary>
	public void SetPanelText(string para)
	{
		Data.interpreterWork = false;
		
		parts = para.Split(new char[]{'|'});
		
		string[] cSpeak;
		
		int textIndex = 0;
		
		if(Int32.TryParse(para, out textIndex))
		{
			para = Data.aText[textIndex];
			parts = para.Split(new char[]{'|'});
		}
		
		
		

		cSpeak = (parts[0] as string).Split(" "[0]);

		string strMerker = "";
		string txtDisplay = "";
		string txtDisplayEnd = "";

		// Word wrap. Words are added to the GUIText one at a time; when its screen width exceeds
		// 4/3 of the screen height, the line before that word is kept and the word starts a new
		// line. Example: at a screen height of 768 px, lines wrap above 1024 px.
		if(Data.subtitles)
		{
			for(int i = 0; i < cSpeak.Length; i ++)
			{
				strMerker = strMerker + "" + cSpeak[i] + " ";

				goText.guiText.text  = strMerker;

				rect = goText.guiText.GetScreenRect();

				if(rect.width > (Screen.height * 4f/3))
				{
					
					
					txtDisplayEnd = txtDisplayEnd + "" + txtDisplay + "\n";

					strMerker = cSpeak[(i)] + " ";
				}
				
				txtDisplay = strMerker;
			}

			txtDisplayEnd = txtDisplayEnd + "" + txtDisplay;
			MGS.SetPanelText(txtDisplayEnd);

		}else
		{
			// With subtitles off the panel is empty, but the display timing below is unchanged.
			goText.guiText.text = "";
			MGS.SetPanelText("");
		}




		// Makes room for the text: the large inventory is hidden when present and not in its
		// state, otherwise the normal inventory is hidden; the interface buttons and the dialog
		// system are hidden too.
		if(PanelInventory.largeInventory != null)
		{
			if(!PanelInventory.largeInventory.state)
			{
				PanelInventory.largeInventory.Hide(true, true);
			}
		}else
		{
			PanelInventory.hideInventory();
		}

		CData.interfaceManager.Hide(InterfaceManager.HideStage.Buttons);
		

		MGS.dialogSystem.GetComponent<DialogSystem>().Hide();
		
		Debug.Log("Versuch zu sprechen");
		
		// The speaker name is the part of the clip name before '/', looked up in the SpeakerColors
		// table. A '~' in the mode leaves the name out, and mode s plays the character's
		// speakingAnimation unless its unityName starts with '!'.
		if(parts.length > 1)
		{
			Debug.Log("Temp > 1");
			string speakerName = (parts[1] as string).Split("/"[0])[0];

			Hashtable speakers = ((SpeakerColors)GameObject.Find("Main").GetComponent(typeof(SpeakerColors))).tempSpeakerTable;
			
			if(parts.length > 2)
			{
				Debug.Log("Temp > 2");
				if(Data.subtitles)
				if(((string)parts[2]).Contains("~"))
					MGS.SetPanelText(txtDisplayEnd, "");
				else
					MGS.SetPanelText(txtDisplayEnd, speakers.ContainsKey(speakerName) ? ((Character)speakers[speakerName]).displayName : "");
				
				MGS.dialogSystem.GetComponent<DialogSystem>().Hide();
				
				
				Debug.Log(parts[2]);
				if(parts[2] as string == "s")
				{
					Debug.Log("Temp2 == s");
					Debug.Log(speakerName + " spricht!");
					goText.guiText.fontStyle = FontStyle.Normal;
					
					if(speakers.ContainsKey(speakerName))
					{
						
						Debug.Log("Speaker: " + speakerName + " vorhanden.");
					
						print(speakerName);
						speakingCharacter = null;
 
						if(((Character)speakers[speakerName]).unityName.Substring(0,1) != "!")
						{
							
							
							
							
							Debug.Log("kein ! --> Tatsächlicher Sprecher");
							Debug.Log(((Character)speakers[speakerName]).unityName);

							speakingCharacter = GameObject.Find(((Character)speakers[speakerName]).unityName);

							if(speakingCharacter != null)
							{
								Debug.Log("Charakter gefunden");
								
								if(((SetCharacterAnimations)speakingCharacter.GetComponent(typeof(SetCharacterAnimations))).speakingAnimation != "")
									Debug.Log(speakingCharacter.animation[((SetCharacterAnimations)speakingCharacter.GetComponent(typeof(SetCharacterAnimations))).speakingAnimation].layer);
								
								
								Debug.Log("gefunden");
								if(((SetCharacterAnimations)speakingCharacter.GetComponent(typeof(SetCharacterAnimations))).speakingAnimation.Trim() != "")
								{
									Debug.Log(((Character)speakers[speakerName]).unityName);
									speakingCharacter.animation.Play(((SetCharacterAnimations)speakingCharacter.GetComponent(typeof(SetCharacterAnimations))).speakingAnimation);
								}
							}else
								Debug.Log("Character: " + ((Character)speakers[speakerName]).unityName + " nicht gefunden.");

						
						}
					}
				}
			}
			
			// Speech clips come from the localized Resources folder, or from the speech asset
			// bundle when LocalizationManager delivers speech that way.
			if(!LocalizationManager.locaManager.GetContentViaBundle("speech"))
			{
				aClip = Resources.Load("Localization/" + LocalizationManager.locaManager.GetContentPath("speech") + "/speech/" + parts[1]) as AudioClip;
			}
			else
			{
				aClip = LocalizationManager.locaManager.GetAssetBundle("speech").Load(parts[1] as string) as AudioClip;
			}
			
			if(aClip != null)
			{
				aSource.clip = aClip;
				aSource.Play();
				// A found clip sets the display time to its exact length; a missing clip falls
				// back to reading time.
				timer2 = aClip.length;

				Debug.Log("timer2: " + aClip.length);
			}else
			{
				
				
				Debug.Log(parts[1] + " nicht gefunden!");
				
				
				timer2 = TextTime(parts[0] as string);

				Debug.Log("timer2: " + TextTime(parts[0] as string));
			}
		}else
		{
			timer2 = TextTime(parts[0] as string);

			Debug.Log("timer2: " + TextTime(parts[0] as string));
		}
	}
	

	/// <summary>
	/// Pausing remembers whether speech was playing, so resuming restarts it only in that case.
	/// </summary>
	public void Pause(bool power)
	{
		
		if(power)
			if(aSource.isPlaying)
			{
				aSource.Pause();
				speechWasActive = true;
			}
			else
				speechWasActive = false;
		else if(speechWasActive)
			aSource.Play();
	}

	/// <summary>
	/// Reading time of 0.05 s per character: a 40-character line stays for 2 s.
	/// </summary>
	public float TextTime(string para)
	{
		return para.Length * 0.05f;
	}

	/// <summary>
	/// Resumes the queue at once, dropping any speech wait held in timer2.
	/// </summary>
	public void ResetOrder()
	{
		Data.interpreterWork = true;
		timer2 = -1;
		
		SetOrder();
	}
		
	/// <summary>
	/// Same as ResetOrder, after clearing the panel text in MGS.
	/// </summary>
	public void ResetPanelText()
	{
		MGS.ResetPanelText();
		
		Data.interpreterWork = true;
		timer2 = -1;
		
		SetOrder();
	}

	/// <summary>
	/// End of a wait: resumes the queue and frees input outside cutscenes.
	/// </summary>
	public void WaitTimerAction()
	{
		Data.interpreterWork = true;

		if(!cutscene)
			MGS.BlockPlayerInput(false);
	}

	/// <summary>
	/// Reapplies the global strengths, divided by 15, to each source: speech uses soundStrength,
	/// and music and ambience use musicStrength times their stored factor. Example: musicStrength
	/// 12 with musicVolume1 0.5 gives 0.4.
	/// </summary>
	public void loadSoundOptions(){
		aSource.volume = Data.soundStrength / 15f;
		music1.volume = Data.musicStrength * musicVolume1 / 15f;
		music2.volume = Data.musicStrength * musicVolume2 / 15f;
		atmo1.volume = Data.musicStrength * atmoVolume1 / 15f;
		atmo2.volume = Data.musicStrength * atmoVolume2 / 15f;
		videoSound.volume = Data.musicStrength / 15f;
	}


	/// <summary>
	/// Ends the autosave display through TimerAction2 after 0.3 s.
	/// </summary>
	public void AfterAutoSave()
	{
		timer2 = 0.3f;
		
	}
	
	/// <summary>
	/// Resumes the queue only when no speech or text timer is counting. The overload with force
	/// resumes it in any case.
	/// </summary>
	public void ResetInterpreterWork()
	{
		if(timer2 <= 0)
			Data.interpreterWork = true;
	}
	
	public void ResetInterpreterWork(bool force)
	{
		Data.interpreterWork = true;
		
		print("lol2");
		
	}
	
	
	
	
	/// <summary>
	/// Registers a named game timer in the parallel arrays Data.timerName and Data.timer; a name
	/// already present is ignored. With three values the value is random, and integer Random.Range
	/// excludes the maximum, so startTimer(alarm,10,20) gives 10 to 19.
	/// </summary>
	public void startTimer(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		Array h = para.Split(","[0]);
		
		if(h.length > 2)
		{
			h[1] = UnityEngine.Random.Range(  int.Parse(h[1] as string),  int.Parse(h[2] as string)   ).ToString();
		}
		
		bool found = false;
		
        for(int i = 0; i < Data.timer.length; i ++)
        	if(((string)Data.timerName[i]) == ((string)h[0]))
        		found = true;
        
        if(!found)
        {
        	print("Push Timer");
        
			Data.timersActive = true;
		
        	Data.timerName.Push(h[0]);
        	Data.timer.Push(h[1]);
        	
        	Data.timersActive = true;
        }
	}
	
	/// <summary>
	/// Removes the timer named h[0] from both arrays. With true as second value, it also calls
	/// MGS.runTimerFunction with that name.
	/// </summary>
	public void StopTimer(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		
		Array h = para.Split(","[0]);
		
		for(int i = 0; i < Data.timer.length; i ++)
		{
			print(((string)Data.timerName[i]) + "  -  " + (string)h[0]);
			if(((string)Data.timerName[i]) == ((string)h[0]))
			{
				string stoppedTimer = ((string)Data.timerName[i]);
				
				
				
				Data.timer.RemoveAt(i);
				Data.timerName.RemoveAt(i);
				
				
				if(h.length > 1)
				if(((string)h[1]) == "true")
					Data.MGS.runTimerFunction(stoppedTimer);
				
					
			}
		}
	}
	
	/// <summary>
	/// Only sets Data.wantsToMenu.
	/// </summary>
	public void gameFinished()
	{
		Data.wantsToMenu = true;
	}
	
	public void SetFx(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
	}
	
	/// <summary>
	/// Abandons the rest of the current script and its if state, then runs the interact script of
	/// row para. Example: jump(42) continues with Data.aObj[42, interact].
	/// </summary>
	public void SetJump(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		aOrder.Clear();
		SetEndif();
		
		int jumpIndex = parseInt(para);
		
		SetAction(jumpIndex, (int)ObjColumns.interact);
	}
	
	/// <summary>
	/// Shows row para's display name and value as "name = value". Like any text, this pauses the
	/// queue.
	/// </summary>
	public void SetValue(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		int valueObjIndex = parseInt(para);
		
		
		print("ValueObjIndex = " + valueObjIndex);
		print("ValueObjName = " + Data.aObj[valueObjIndex, 1]);
		print("ValueObjValue = " + Data.aObj[valueObjIndex, (int)ObjColumns.values]);
		
		SetPanelText(Data.aObj[valueObjIndex, (int)ObjColumns.display_name]  + " = " + Data.aObj[valueObjIndex, (int)ObjColumns.values]);
	
	}
	
	/// <summary>
	/// Passes the first value to CData's content manager as a request, and does nothing when that
	/// manager is not set.
	/// </summary>
	public void Upsight(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		Array p = para.Split(","[0]);
		
		if (CData.upsightManager != null) 
		{
            CData.upsightManager.SendContentRequest(p[0] as string);
        }
		
	}
	
	/// <summary>
	/// Builds a code in pinInput. del clears it; any other value is appended while fewer than 10
	/// characters are stored. The code is shown in the GUIText named pinInput and copied to row
	/// p[0]'s values column. Example: with "12" stored, pin(60,7) gives "127".
	/// </summary>
	public void Pin(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		Array p = para.Split(","[0]);
		
		if(p[1] as string == "del")
			pinInput = "";
		else if(pinInput.Length < 10)
			pinInput = pinInput + "" + p[1];
			
		
		go = GameObject.Find("pinInput");
		
		go.guiText.text = pinInput;
		
		int objIndex = parseInt(p[0] as string);
		
		Data.aObj[objIndex, (int)ObjColumns.values] = pinInput;
		   
	}
	
	/// <summary>
	/// Hands the cleaned text to the Puzzle component on SceneInfos; SetLock does the same with its
	/// Lock component.
	/// </summary>
	public void SetPuzzle(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		Puzzle p = (Puzzle)GameObject.Find("SceneInfos").GetComponent(typeof(Puzzle));
		
		p.SetPuzzle(para);
		
	}
	
	public void SetLock(string para)
	{
		parts = para.Split(")"[0]);
		para = parts.join("");
		
		parts = para.Split(" "[0]);
		para = parts.join("");
		
		Lock l = (Lock)GameObject.Find("SceneInfos").GetComponent(typeof(Lock));
		
		
			l.SetLock(para);
		
	}
	
	
    
	public void Main () {
	}
}
