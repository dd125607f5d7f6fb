/*
 * Swings up to ten eye objects back and forth horizontally on sine curves and makes each blink at
 * random, starting after a frame delay. Start derives each eye's two end positions from its scene
 * position, and Update blends between them. Once the game data marks this object inactive, Update
 * stops the motion and destroys the eyes.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AugenAni : MonoBehaviour
{
	public bool aktiv;
	public GameObject[] aAugen = new GameObject[10];
	public Vector3[,] aPos = new Vector3[10,2];
	public float[,] aPara = new float[10,4];
	public float fTimer;
	public float speed = 4f;
	public float zufall = 100f;
	public int augenZu = 10;
	public int verz = 100;
	

	
	/// <summary>
	/// Fills per-eye parameters: column 0 is the half-width of the swing, column 2 the swing
	/// frequency and column 3 the blink countdown in frames. aPos and aPara have ten rows, so
	/// aAugen may hold at most ten entries.
	/// </summary>
	public virtual void Start()
	{
		this.aPara[0,0] = 32;
		this.aPara[1,0] = 30;
		this.aPara[2,0] = 23;
		this.aPara[3,0] = 34;
		this.aPara[4,0] = 25;
		this.aPara[5,0] = 14;
		this.aPara[6,0] = 30;
		this.aPara[7,0] = 40;
		this.aPara[8,0] = 28;
		this.aPara[9,0] = 30;
		
		this.aPara[0,1] = 1;
		this.aPara[1,1] = -1;
		this.aPara[2,1] = 1;
		this.aPara[3,1] = -1;
		this.aPara[4,1] = 1;
		this.aPara[5,1] = 1;
		this.aPara[6,1] = -1;
		this.aPara[7,1] = 1;
		this.aPara[8,1] = -1;
		this.aPara[9,1] = 1;
		
		this.aPara[0,2] = 1f;
		this.aPara[1,2] = 2f;
		this.aPara[2,2] = 3f;
		this.aPara[3,2] = 4f;
		this.aPara[4,2] = 5f;
		this.aPara[5,2] = 4f;
		this.aPara[6,2] = 3f;
		this.aPara[7,2] = 2f;
		this.aPara[8,2] = 1f;
		this.aPara[9,2] = 3f;
		
		this.aPara[0,3] = 0;
		this.aPara[1,3] = 0;
		this.aPara[2,3] = 0;
		this.aPara[3,3] = 0;
		this.aPara[4,3] = 0;
		this.aPara[5,3] = 0;
		this.aPara[6,3] = 0;
		this.aPara[7,3] = 0;
		this.aPara[8,3] = 0;
		this.aPara[9,3] = 0;
		
		
		
		for(int i = 0;i<this.aAugen.Length;i++)
		{
			this.aPos[i,0] = this.aAugen[i].transform.localPosition;
			this.aPos[i,1] = this.aAugen[i].transform.localPosition;
			
			// Array elements of struct type are changed in place, so each eye swings between its
			// start x minus and plus the half-width.
			this.aPos[i,0].x -= this.aPara[i,0];
			this.aPos[i,1].x += this.aPara[i,0];
		}
	}
	
	public virtual void Update()
	{
		
		if(aktiv)
		{
			for(int i = 0;i<this.aAugen.Length;i++)
			{
				// Eases from 0 to 1 and back: at fTimer 0 the sine is -1 and f is 0 (the left
				// end), and f reaches 1 when fTimer times the frequency equals pi.
				float f = (Mathf.Sin(this.fTimer* this.aPara[i,2] - (float) Math.PI/2) + 1)/2;
				this.aAugen[i].transform.localPosition = Vector3.Lerp(this.aPos[i,0],this.aPos[i,1],f);
				if (this.aPara[i,3] <= 0) {
		               this.aAugen[i].transform.renderer.enabled = true;
		               // Rounding a random float in [0, zufall] gives 1 only for values in [0.5,
		               // 1.5), about one chance in zufall per frame; a blink hides the eye for
		               // augenZu frames.
		               int ja = UnityEngine.Mathf.RoundToInt(UnityEngine.Random.Range(0, this.zufall));
		               if (ja == 1) {
		                    this.aPara[i,3] = this.augenZu;
		                    this.aAugen[i].transform.renderer.enabled = false;
		               }
		          } else {
		               this.aPara[i,3] -= 1;
		          }
			}
			// The object's name is parsed as its row in Data.aObj.
			if(Data.aObj[UnityBuiltins.parseInt(this.name),(int)ObjColumns.active] == "false")
			{
				aktiv = false;
				this.EyesOff();
			}
			this.fTimer = this.fTimer + Time.deltaTime;
		}
		// Compares before decrementing, so with verz 100 the eyes start on the 101st Update;
		// afterwards verz stays negative and does not reach 0 again.
		if(verz-- == 0) this.aktiv = true;
	}
	
	public virtual void EyesOff()
	{
		for(int i = 0;i<this.aAugen.Length;i++)
		{
			GameObject.Destroy(this.aAugen[i]);
		}
	}
}
