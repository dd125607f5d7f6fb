/*
 * Moves the object's local position toward a target given as a comma-separated command. It speeds
 * up over the first fifth of the distance, holds speed in the middle and brakes over the last
 * fifth. Action sets up the move and can block input and pause the interpreter, and Update
 * releases both when speed falls to zero.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MoveObj2 : MonoBehaviour
{
	public Vector3 target;
	
	public float speed;
	public float speed2;
	
    public int modus = -1;//{1=beschleunigung, 2=ConstSpeed, 3=verzögerung, -1=aus}
    
    public Vector3 endPoint;
    public float duration = 1f;
    private float startTime;
    private Vector3 startPoint;

    public MainGameScript MGS;
    public bool blocken;
    
    public float acceleration = 0.1f;
    public float deceleration = 0.1f;

    public float dist;
    public float distMin;
    public float weg;
    public float timer;
	
	public virtual void Start()
	{
		target = this.transform.localPosition;
        startPoint = this.transform.localPosition;
        MGS = (MainGameScript) GameObject.Find("Main").GetComponent(typeof(MainGameScript));
	}
	
	public virtual void Update()
	{
		// Lerp clamps timer to 1, so the object rests on the target even if timer overshoots
		// before speed2 reaches zero.
		if (modus > -1 ) {
			dist = Vector3.Distance(target, this.transform.localPosition);
			
			if( !( dist <= weg * 0.8f)){
				modus = 1;
			}else if(!( dist >= weg * 0.2f)) {
				modus = 3;
			}else{
				modus = 2;
			}

			if (modus == 1){
				
				speed2 = speed2 + acceleration;
				
			}else if (modus == 3){
				speed2 = speed2 - deceleration;
				
			}
			
			timer = timer+Time.deltaTime*speed2;
			this.transform.localPosition = Vector3.Lerp(startPoint,target, timer);
			// If the target equals the start, weg is 0, the middle phase is chosen with speed2 at
			// 0, and the move ends on its first Update.
			if (speed2 <= 0){
				print ("dist = "+dist);
				
				startPoint = this.transform.localPosition;
				modus = -1;
				
				if (blocken){
					MGS.blockInput = false;
		            Data.SetInterpreterWork(true);
				}
			}

		}   
	}
	
	public virtual void Action(string para)
	{
	 	// Fields 1 to 4 are read as x, y, z and speed, and field 0 is not read; a sixth field
	 	// "false" makes the move blocking.
	 	string[] arr = para.Split(',');
	 	
	 	target.x = UnityBuiltins.parseFloat(arr[1]);
	 	target.y = UnityBuiltins.parseFloat(arr[2]);
	 	target.z = UnityBuiltins.parseFloat(arr[3]);
	 	speed = UnityBuiltins.parseFloat(arr[4]);
	 	
	 	print ("Action = "+ para);
	 	
	 	startTime = Time.time;
        startPoint = this.transform.localPosition;
	 	dist = Vector3.Distance(target, this.transform.localPosition);
	 	weg = dist;
	 	distMin = dist;
	 	speed2 = 0;
	 	modus = 1;
	 	blocken = false;
	 	timer = 0;
	 	// Both rates are a tenth of speed, so speed 10 changes speed2 by 1 per frame.
	 	acceleration = speed*0.1f;
	 	deceleration = speed * 0.1f;
	 	
	 	if (arr.Length == 6){
	 		if ((arr[5] == "false")){
	 			print("blockiert bei animation!");
	 		
	 			MGS.blockInput = true;
	 			Data.SetInterpreterWork(false);
	 			blocken = true;
	 		}
	 	}
	
	}

}
