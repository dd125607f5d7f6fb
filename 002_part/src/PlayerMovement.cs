/*
 * Moves the player character through a per-frame state machine keyed by mode and phase. The public
 * entry methods flatten the target points to y = 0, pick a mode, set phase to 1 and start a turn
 * animation. Update then advances the phase each frame: turn toward dirVector until within 1
 * degree, enable the NavMeshAgent and walk, stop inside endOfWalkDistance, face target2, then play
 * an animation or call SetAction on the Interpreter. The agent is disabled except while walking or
 * computing a path, and Data.walk is set while walking in modes 1, 2 and 5.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PlayerMovement : MonoBehaviour {
	
	//additional navMesh components
	public NavMeshAgent navAgent;
	
	//values
	public Vector3 target;
	/// <summary>
	/// Point faced after arrival (the clicked object's position), with y forced to 0.
	/// </summary>
	public Vector3 target2;
	
	/// <summary>
	/// Picks the Update branch: 1 walk to a ground point, 2 walk, face, animate and interact, 3
	/// walk, face and look, 4 turn in place and look, 5 walk, face and interact, 6 walk and face, 7
	/// turn in place and interact; 0 and any other value do nothing.
	/// </summary>
	public int mode;
	
	/// <summary>
	/// Step within the current mode; entry methods set it to 1 and finishing branches set it to 0,
	/// which no mode handles, so the character idles.
	/// </summary>
	public int phase;
	
	/// <summary>
	/// Direction the turning phases rotate toward; entry methods and SetTurnAni flatten it to y =
	/// 0, while phase 3 recomputes it from target2 without flattening.
	/// </summary>
	public Vector3 dirVector;
	public Vector3 dirVector2;
	
	public float dist3;
	
	public GameObject go;

	/// <summary>
	/// Last measured distance to target, compared against endOfWalkDistance; modes 1 and 6 (phase
	/// 2) measure in 3D, the others only on the XZ plane.
	/// </summary>
	public float distance;
	
	public float timer1;
	public float timer2;
	/// <summary>
	/// Arrival radius; because it is tiny, arrival depends on the agent actually reaching the
	/// destination point.
	/// </summary>
	public float endOfWalkDistance = 0.00001f;
	/// <summary>
	/// Both blocked counters start at -1 and are tested with ==, so threshold 2 stops the walk on
	/// the third counted frame and threshold 5 on the sixth.
	/// </summary>
	public int wayBlockedCounter = -1;
	public int wayBlockedCounter2 = -1;
	public int wayBlockedTreshold = 2;
	public int wayBlockedTreshold2 = 5;
	/// <summary>
	/// Agent XZ position at the end of the previous mode 1 walking frame.
	/// </summary>
	public Vector3 lastPosition;
	/// <summary>
	/// Agent XZ position when the mode 1 walk began; the first counter ignores stalls until the
	/// agent is more than startTreshold away from it.
	/// </summary>
	public Vector3 startPosition;
	/// <summary>
	/// Per-frame XZ movement below this many units counts as a stalled frame.
	/// </summary>
	public float stopTreshold = 2;
	public float startTreshold = 20;
	
	/// <summary>
	/// Row of Data.aObj whose actionAni column supplies the interaction animation in mode 2; it is
	/// stored even when dontMove is set.
	/// </summary>
	public int interactObjectIndex;
	
	/// <summary>
	/// When set, the end of modes 1, 3 and 6 resumes the Interpreter and clears MGS.blockInput; in
	/// mode 3 this replaces the look action.
	/// </summary>
	public bool startInterpreterWork;
	/// <summary>
	/// When true, entry methods skip walking and turning: most call SetAction at once, while
	/// ActionBG and GoAndTurn do nothing.
	/// </summary>
	public bool dontMove;
	
	public Interpreter interpreter;
	public MainGameScript MGS;
	
	/// <summary>
	/// Disables the agent so it does not move until an entry method enables it, loops the walk and
	/// idle clips, and finds the Interpreter and MainGameScript by the scene object names
	/// "PanelInventory" and "Main".
	/// </summary>
	public virtual void Start() 
	{
		
		target = Vector3.zero;
		navAgent.enabled = false;
		navAgent.animation["Walk"].wrapMode =WrapMode.Loop;
		navAgent.animation["Idle00"].wrapMode =WrapMode.Loop;
		mode = 0;
				
		interpreter = (Interpreter) GameObject.Find ("PanelInventory").GetComponent(typeof(Interpreter));
		MGS = (MainGameScript) GameObject.Find ("Main").GetComponent(typeof(MainGameScript));
		

	}
	
	public virtual void Update()
	{
		// Only used by mode 2 phase 4.
		string aniName;
		
		if(mode == 1) // Aktion nur Bewegen
		{
			if(phase == 1)
			{
				//Drehung zum Ziel erst anfangen, wenn die Animation zuende ist
				if(dirVector != Vector3.zero)
					navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
					                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
				
				// The slerp with factor 5*deltaTime only approaches the target rotation, so a
				// 1-degree tolerance ends the turn.
				if(Vector3.Angle(dirVector, transform.forward)< 1)
				
				{					
					
					//Set when to stop
					navAgent.enabled = true;
					// From here on, phase 2 re-sends the destination every frame.
					navAgent.animation.CrossFade("Walk", 0.3f);
					((SetCharacterAnimations) navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
					phase = 2;
					Data.walk = true;
					// Flattened to XZ so height changes during the walk do not count as distance
					// from the start.
					startPosition = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
					// The counters are never reset by moving frames, so stalled frames count
					// toward the thresholds even when they are not consecutive.
					wayBlockedCounter = -1;
					wayBlockedCounter2 = -1;
				}
				
				
			}
			else if( phase == 2)
			{
				navAgent.SetDestination(target);
				
				distance = Vector3.Distance (target, navAgent.transform.position);
				
				
				// Example: the agent moves 1.5 units this frame (less than 2) while 25 units from
				// the start (more than 20), so the counter goes -1 to 0; two more such frames
				// reach 2 and stop the walk.
				if(Vector3.Distance (new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold)
					if(Vector3.Distance (new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), startPosition) > startTreshold)
						wayBlockedCounter ++;
				
				// Counts every stalled frame, including the first frame of the walk while the
				// agent is still starting to move.
				if(Vector3.Distance (new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z), lastPosition) < stopTreshold)
					wayBlockedCounter2 ++;
				
				// The walk ends on arrival or when either stall limit is hit exactly.
				if(distance < endOfWalkDistance || wayBlockedCounter == wayBlockedTreshold || wayBlockedCounter2 == wayBlockedTreshold2)
				{
					//Stopp Action and Animation
					
					wayBlockedCounter = -1;
					wayBlockedCounter2 = -1;
					
					// Disabling the agent halts navigation where it stands.
					navAgent.enabled = false;
					
					navAgent.animation.CrossFade("Idle00", 0.3f);
					// Mode stays 1, but phase 0 has no branch, so Update does nothing more.
					phase = 0;
					Data.walk = false;
					
					//show inventory behind object after succesfull walk
					if(startInterpreterWork)
					{
						interpreter.ResetInterpreterWork();
						startInterpreterWork = false;
						
						MGS.blockInput = false;
					}
					
				}
				// Recorded after the stall checks so the next frame compares against this frame's
				// position.
				lastPosition = new Vector3(navAgent.transform.position.x, 0, navAgent.transform.position.z);
			}
			
		}
		
		else if( mode == 2) // Aktion Bewegen und Aktion an Ziel
			{
				//first walk to object
				if( phase == 1)
				{
					// Arrival is tested before turning, so the angle check below can still set
					// phase 2 in the same frame.
					distance = Vector3.Distance (target, navAgent.transform.position);
					
					//stop walking to object
					if(distance < endOfWalkDistance)
						phase = 3;
					
					//turn to object
					if(dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
					                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
									
					if(Vector3.Angle(dirVector, transform.forward)< 1)
					{
						//Set when to stop
						navAgent.enabled = true;
						// Uses the default cross-fade length, unlike the 0.3 seconds used in mode
						// 1.
						navAgent.animation.CrossFade("Walk");
						((SetCharacterAnimations) navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
						phase = 2;
						Data.walk = true;
					}
				}
				else if( phase == 2)
				{
					navAgent.SetDestination(target);
					
					// XZ distance, so a height difference between agent and target does not block
					// arrival.
					distance = Vector2.Distance (new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
					
					//stopp walking at walk animation
					if(distance < endOfWalkDistance)
					{
						navAgent.enabled = false;
						
						// SetTurnAni plays a turn clip toward target; phase 3 then overwrites
						// dirVector with the direction to target2.
						SetTurnAni();
						
						phase = 3;
						Data.walk = false;
					}
				}
				else if( phase == 3)
				{
					// target2.y is 0 and the agent's y was zeroed by the entry method, so this
					// direction is usually flat.
					dirVector = target2 - navAgent.transform.position;
							
					if(dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
				    	                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
				
					//Set when to stop
					if(Vector3.Angle(dirVector, transform.forward)< 1)
						phase = 4;
				}
				
				else if( phase == 4)
				{
					aniName = null;
					
					// The cell's spaces are removed, then it is split on commas: "Pick Up, 30"
					// becomes "PickUp,30", giving the name "PickUp" and the percentage "30".
					string[] aniWords = Data.aObj[interactObjectIndex,(int)ObjColumns.actionAni].Split(' ');
					aniName = string.Join(string.Empty, aniWords);
					string[] aniArgs = aniName.Split(',');
					string[] nameWords = aniArgs[0].Split(' ');
					aniArgs[0] = string.Join(string.Empty, nameWords);
					
					
					// An empty name falls back to the default interaction clip.
					if(aniArgs[0] == string.Empty)
						aniName = "Interact_m_01";
					else
						aniName = aniArgs[0];
					
					// "NoAni" skips the animation and fires the interaction at once.
					if(aniName != "NoAni")
					{
						navAgent.animation.CrossFade(aniName);
						((SetCharacterAnimations) navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation(aniName);
						
						// The clip length splits the animation into time before the interaction
						// and time after it.
						AnimationClip clip = navAgent.animation[aniName].clip;
						if(aniArgs.Length > 1 && aniArgs[1] != string.Empty)
						{
							// Example: a 2-second clip with "30" gives timer1 = 0.6 and timer2 =
							// 1.4.
							timer1 = clip.length * (UnityBuiltins.parseFloat(aniArgs[1]) / 100);
							timer2 = clip.length * ((100 - UnityBuiltins.parseFloat(aniArgs[1])) / 100);
						}
						else
						{
							// Without a percentage, the interaction fires halfway through the
							// clip.
							timer1 = clip.length / 2;
							timer2 = clip.length / 2;						
						}
						
						phase = 5;
					}
					else
					{
						phase = 0;
						SetAction((int)ObjColumns.interact);
					}
				}
				else if( phase == 5)
				{
					timer1 -= Time.deltaTime;
					if(timer1 <= 0)
					{
						// The interaction fires partway through the animation; phase 6 waits out
						// the rest.
						SetAction((int)ObjColumns.interact);
						phase = 6;
					}
						
				}
				else if( phase == 6)
				{
					timer2 -= Time.deltaTime;
					if(timer2 <= 0)
					{
						// After the rest of the clip has played, the character returns to idle and
						// the inventory panel is restored.
						navAgent.animation.CrossFade("Idle00");
						
						//set inventory visisble agen with delay
						interpreter.ResetInterpreterWork();
						phase = 0;
					}
				}
				
			}
			
			else if( mode == 3)
			{
				//first walk to object
				if( phase == 1)
				{
					// Mode 3 walks like mode 2 but does not set Data.walk.
					distance = Vector3.Distance (target, navAgent.transform.position);
					
					//stop walking to object
					if(distance < endOfWalkDistance)
						phase = 3;
					
					//turn to object
					if(dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
					                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
									
					if(Vector3.Angle(dirVector, transform.forward)< 1)
					{
					
						//Set when to stop
						navAgent.enabled = true;
						navAgent.animation.CrossFade("Walk");
						((SetCharacterAnimations) navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
						phase = 2;
					}
				}
				else if(phase == 2)
				{
					navAgent.SetDestination(target);		
					
					distance = Vector2.Distance (new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
					
					//stopp walking at walk animation
					if(distance < endOfWalkDistance)
					{
						navAgent.enabled = false;
						
						SetTurnAni();
						
						phase = 3;
					}
				}
				else if( phase == 3)
				{
					dirVector = target2 - navAgent.transform.position;
					
					// Unlike mode 2, rotation is applied only while not yet aligned, so the
					// aligned frame moves straight to phase 4.
					if(Vector3.Angle(dirVector, transform.forward) < 1)
					{
					
						phase = 4;
					}
					
					else if(dirVector != Vector3.zero)
					{
						//Slerp
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
				    	                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
			
					}
										

				}

				else if(phase == 4)
				{
					
					navAgent.animation.CrossFade("Idle00");
					
					//show inventory 
					if(startInterpreterWork)
					{
						startInterpreterWork = false;
						
						interpreter.ResetInterpreterWork();
						
						MGS.blockInput = false;
					}
					else
						SetAction((int)ObjColumns.look);

					phase = 0;
					
				}
				

			}
			
			else if(mode == 4)
			{
				if(phase == 1)
				{
					// The agent is enabled and halted each frame while the character turns in
					// place.
					navAgent.enabled = true;
					navAgent.Stop();
					if(Vector3.Angle(dirVector, transform.forward)< 1)
					{
						navAgent.enabled = true;
						
						phase = 0;
						// Once facing the object, the look action fires and phase 0 ends the turn.
						SetAction((int)ObjColumns.look);
					}
					else if(dirVector != Vector3.zero)
					{
						//Slerp
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
					                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
			
					}
					
				}

			}
			
			else if( mode == 5)
			{
				//first walk to object
				if( phase == 1)
				{
					// Mode 5 measures arrival on the XZ plane in both phases.
					distance = Vector2.Distance (new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
					//stop walking to object
					if(distance < endOfWalkDistance)
						phase = 3;
					
					//turn to object
					if(dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
					                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
									
					if(Vector3.Angle(dirVector, transform.forward)< 1)
					{
						//Set when to stop
						navAgent.enabled = true;
						navAgent.animation.CrossFade("Walk");
						((SetCharacterAnimations) navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
						phase = 2;
						Data.walk = true;
					}
				}
				else if( phase == 2)
				{
					navAgent.SetDestination(target);
					distance = Vector2.Distance (new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
					
					//stopp walking at walk animation
					if(distance < endOfWalkDistance)
					{
						navAgent.enabled = false;
						
						SetTurnAni();
						
						phase = 3;
						Data.walk = false;
					}
				}
				else if( phase == 3)
				{
					dirVector = target2 - navAgent.transform.position;
							
					if(dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
				    	                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
				
					//Set when to stop
					if(Vector3.Angle(dirVector, transform.forward)< 1)
					{
						//Drehung beim ziehen im ursprung
						SetAction((int)ObjColumns.interact);
						
						phase = 4;
					}
				}
				
			}
			
			else if( mode == 6)
			{
				//first walk to object
				if( phase == 1)
				{
					distance = Vector2.Distance (new Vector2(target.x, target.z), new Vector2(navAgent.transform.position.x, navAgent.transform.position.z));
					
					//stop walking to object
					if(distance < endOfWalkDistance)
						phase = 3;
					
					//turn to object
					if(dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
					                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
									
					if(Vector3.Angle(dirVector, transform.forward)< 1)
					{
						//Set when to stop
						navAgent.enabled = true;
						navAgent.animation.CrossFade("Walk");
						((SetCharacterAnimations) navAgent.GetComponent(typeof(SetCharacterAnimations))).SetPlayingAnimation("Walk");
						phase = 2;
					}
				}
				else if( phase == 2)
				{
					navAgent.SetDestination(target);
					
					// Unlike mode 3, arrival here is measured in 3D.
					distance = Vector3.Distance (target, navAgent.transform.position);
					
					//stopp walking at walk animation
					if(distance < endOfWalkDistance)
					{
						navAgent.enabled = false;
						
						SetTurnAni();
						
						phase = 3;
					}
				}
				else if( phase == 3)
				{
					dirVector = target2 - navAgent.transform.position;
							
					if(Vector3.Angle(dirVector, transform.forward)< 1)
						phase = 4;
							
					else if(dirVector != Vector3.zero)
						navAgent.transform.rotation = Quaternion.Slerp(navAgent.transform.rotation,
				    	                                               Quaternion.LookRotation(dirVector), 5*Time.deltaTime);
				
				}
				
				else if( phase == 4)
				{
					// Ends the walk-and-face without any action, only resuming a pending script.
					navAgent.animation.CrossFade("Idle00");
					
					//show inventory behind object after succesfull walk
					if(startInterpreterWork)
					{
						startInterpreterWork = false;
						
						interpreter.ResetInterpreterWork();
						
						MGS.blockInput = false;
					}
					
					phase = 0;
				}
				
			
			}
			
			
			
			else if(mode == 7)
			{
				// Same turn in place as mode 4, but ends with the interact action.
				if(phase == 1)
				{
					navAgent.enabled = true;
					navAgent.Stop();
					if(Vector3.Angle(dirVector, transform.forward) < 1)
					{					
						navAgent.enabled = true;
						
						phase = 0;
						SetAction((int)ObjColumns.interact);
					}
					else if(dirVector != Vector3.zero)
					{
						navAgent.transform.rotation = Quaternion.Slerp (navAgent.transform.rotation, Quaternion.LookRotation(dirVector), 5*Time.deltaTime);			
					}
									
				}

			}

	}
	
	/// <summary>
	/// Walks to a ground point. The agent is enabled only long enough for CalcPath and
	/// SetDestination, then disabled; mode 1 phase 1 first turns using the dirVector set by
	/// SetTurnAni.
	/// </summary>
	public virtual void ActionBG(Vector3 pTarget)
	{
		if(!dontMove)
		{
			target = pTarget;
			target.y = 0;
			
			//calc new target
			navAgent.enabled = true;
			Vector3 agentPosition = navAgent.transform.position;
			agentPosition.y = 0;
			// Flattening the agent matches the y = 0 target, so the direction and distances lie in
			// the ground plane.
			navAgent.transform.position = agentPosition;
			// CalcPath may pull the target back toward the agent, or return the agent's own
			// position, when no path is found.
			target = CalcPath(target);
			target.y = 0;
			navAgent.SetDestination(target);
	
			navAgent.enabled = false;
			mode = 1;
			phase = 1;
			
			
			SetTurnAni();
		}
		
	}
	
	
	/// <summary>
	/// byPlayer is ignored.
	/// </summary>
	public virtual void ActionBG(Vector3 pTarget, bool byPlayer)
	{
		ActionBG(pTarget);
	}
	
	/// <summary>
	/// pObj gives the walk-to point and pClickObj the point to face; with dontMove set, the
	/// interaction fires immediately.
	/// </summary>
	public virtual void ActionObj(GameObject pObj, GameObject pClickObj, int index)
	{	
		interactObjectIndex = index;
			
		//dontMove wird benutzt, wenn der Nutzer gerade die Ani nicht sehen und sich nicht bewegen darf
		//z.B. bei der Verwedung im perilous path beim getränk
		if(!dontMove)
		{
			target = pObj.gameObject.transform.position;
			target.y = 0;
			
			target2 = pClickObj.gameObject.transform.position;
			target2.y = 0;
			
			navAgent.enabled = true;
			Vector3 agentPosition = navAgent.transform.position;
			agentPosition.y = 0;
			navAgent.transform.position = agentPosition;
			
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			navAgent.enabled = false;
	
			mode = 2;
			phase = 1;
			
			SetTurnAni();

		}
		else
		{
			SetAction((int)ObjColumns.interact);
		}
	}
	
	
	//have target and walk off
	public virtual void ActionObjWithoutAni(GameObject pObj, GameObject pClickObj)
	{	
		if(!dontMove)
		{
			target = pObj.gameObject.transform.position;
			target.y = 0;
			
			target2 = pClickObj.gameObject.transform.position;
			target2.y = 0;
			
			navAgent.enabled = true;
			Vector3 agentPosition = navAgent.transform.position;
			agentPosition.y = 0;
			navAgent.transform.position = agentPosition;
			
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			navAgent.enabled = false;
	
			mode = 5;
			phase = 1;
			
			SetTurnAni();

		}
		else
		{
			SetAction((int)ObjColumns.interact);
		}
	}
	
	
	//have target and walk off
	public virtual void ActionObjWithoutWalk(GameObject pObj)
	{	
		if(!dontMove)
		{
			target = pObj.gameObject.transform.position;
			target.y = 0;

			Vector3 agentPosition = navAgent.transform.position;
			agentPosition.y = 0;
			navAgent.transform.position = agentPosition;
			
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
	
			mode = 7;
			phase = 1;
			
			SetTurnAni();

		}
		else
		{
			SetAction((int)ObjColumns.interact);
		}
	}
	
	
	/// <summary>
	/// Sets up mode 3: walk to pObj, face pClickObj, then look; with dontMove set, the look fires
	/// at once.
	/// </summary>
	public virtual void LookObj(GameObject pObj,GameObject pClickObj)
	{
		
		
		if(!dontMove)
		{
			target = pObj.gameObject.transform.position;
			target.y = 0;
			
			target2 = pClickObj.gameObject.transform.position;
			target2.y = 0;
			
			navAgent.enabled = true;
			Vector3 agentPosition = navAgent.transform.position;
			agentPosition.y = 0;
			navAgent.transform.position = agentPosition;
			
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			navAgent.enabled = false;
			
			mode = 3;
			phase = 1;
			
			SetTurnAni();
		}
		else
		{
			SetAction((int)ObjColumns.look);
		}
	}
	
	
	//vom Skript (lookTo): am Ende keine Look-Aktion, nur weiter im Skript
	public virtual void LookObj(GameObject pObj, GameObject pClickObj, bool byPlayer)
	{
		LookObj(pObj, pClickObj);
		if(!byPlayer)
			startInterpreterWork = true;
	}
	
	/// <summary>
	/// byPlayer is ignored.
	/// </summary>
	public virtual void GoAndTurn(GameObject pObj, GameObject pClickObj, bool byPlayer)
	{
		GoAndTurn(pObj, pClickObj);
	}
	
	/// <summary>
	/// Sets up mode 6: walk to pObj and face pClickObj with no action; with dontMove set, nothing
	/// happens.
	/// </summary>
	public virtual void GoAndTurn(GameObject pObj,GameObject pClickObj)
	{
		if(!dontMove)		
		{
			target = pObj.gameObject.transform.position;
			target.y = 0;
			
			target2 = pClickObj.gameObject.transform.position;
			target2.y = 0;
			
			navAgent.enabled = true;
			Vector3 agentPosition = navAgent.transform.position;
			agentPosition.y = 0;
			navAgent.transform.position = agentPosition;
			
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			navAgent.enabled = false;
			
			mode = 6;
			phase = 1;
			
			SetTurnAni();				
		}
	}
	

	/// <summary>
	/// Sets up mode 4 turn in place; the look flag only matters when dontMove is set, choosing look
	/// or interact.
	/// </summary>
	public virtual void LookTurn(GameObject pObj, bool look)
	{
		if(!dontMove)
		{
			target = pObj.gameObject.transform.position;
			target.y = 0;

			Vector3 agentPosition = navAgent.transform.position;
			agentPosition.y = 0;
			navAgent.transform.position = agentPosition;
			
			dirVector = target - navAgent.transform.position;
			dirVector.y = 0;
			
			mode = 4;
			phase = 1;
			
			SetTurnAni();
		}
		else
		{
			if(look)
			{
				SetAction((int)ObjColumns.look);
			}
			else
			{
				SetAction((int)ObjColumns.interact);
			}
		}
	}
	
	/// <summary>
	/// Passes Data.actionSave and the given ObjColumns column to the Interpreter, found again by
	/// object name on each call.
	/// </summary>
	public virtual void SetAction(int col)
	{
		((Interpreter) GameObject.Find ("PanelInventory").GetComponent(typeof(Interpreter))).SetAction(Data.actionSave, col);
	}
	
	/// <summary>
	/// Picks one of eight turn clips by the angle to target in 45-degree sectors. The sign of
	/// Cross(dir, forward)·up gives the side: a target 60 degrees to the left gives a positive dot
	/// and Turn_W. Also sets the flattened dirVector that mode 1 turns toward.
	/// </summary>
	public virtual void SetTurnAni()
	{
		//playTurnAni
					
		dirVector = target - navAgent.transform.position;
		dirVector.y = 0;
		
		float xzAngle = Vector3.Angle(dirVector, transform.forward);
		Vector3 cross = Vector3.Cross(dirVector, transform.forward);
		float dot = Vector3.Dot(cross, transform.up);
		
		if(xzAngle < 45)
			if(dot > 0)
				navAgent.animation.CrossFade("Turn_NW");
			else
				navAgent.animation.CrossFade("Turn_NO");
		
		else if(xzAngle < 90)
			if(dot > 0)
				navAgent.animation.CrossFade("Turn_W");
			else
				navAgent.animation.CrossFade("Turn_O");
		
		else if(xzAngle < 135)
			if(dot > 0)
				navAgent.animation.CrossFade("Turn_SW");
			else
				navAgent.animation.CrossFade("Turn_SO");
		else
			if(dot < 0)
				navAgent.animation.CrossFade("Turn_S1");
			else
				navAgent.animation.CrossFade("Turn_S2");
	}
	
	//Aktion abbrechen (goTo(...,stop)): stehen bleiben, kein Skript am Ziel
	public virtual void CancelAction()
	{
		startInterpreterWork = false;
		Data.walk = false;
		StopAction();
	}
	
	/// <summary>
	/// Returns to mode 0 and idle without touching startInterpreterWork, Data.walk or
	/// MGS.blockInput.
	/// </summary>
	public virtual void StopAction()
	{
		//run animation to Idle00
		target = Vector3.zero;
		
		mode = 0;
		phase = 0;
		
		navAgent.enabled = false;
		
		//may have a walk done when navMesh is beathing
		navAgent.animation.CrossFade("Idle00", 0.3f);
	}
	
	//calculates a new reachable path to the target if the path is not available anymore
	//only use it if you have a target
	public virtual Vector3 CalcPath(Vector3 target)
	{
		NavMeshPath path = new NavMeshPath();
		Vector3 dir = target - navAgent.transform.position;
				
		float dist = Vector3.Distance(target, navAgent.transform.position);
		dist = Mathf.Max(1, Mathf.FloorToInt(dist / 10));
		Vector3 agentStart = navAgent.transform.position;

		for(int j = 0; j <  (dist); j++)
		{
			
			if(navAgent.CalculatePath(target, path))
			{
				// Agent position, path corners and target are chained to sum the path length,
				// which is only printed.
				Vector3[] list = new Vector3[path.corners.Length + 2];
			    
			    list[0] = navAgent.transform.position;
			    list[list.Length-1] = target;
	        	
				for(int i = 0; i < path.corners.Length; i++)
			    {
			        list[i + 1] = path.corners[i];
			    }
					    
				dist = 0;
				for(int i = 0; i < list.Length - 1; i++)
			    {
			        dist = dist + Vector3.Distance(list[i], list[i+1]);
			    }

	        	
				print ("dist = " + dist);
			    
				return target;
			}
					
			// dir is fixed before the loop, so each step moves the same amount; under 10 units,
			// one step reaches the agent.
			target = target - Vector3.ClampMagnitude(dir, 10);  
		}
		
		return agentStart;
	}
}
