/*
 * Sets up a character's legacy Animation component and returns it to an idle clip after one-shot
 * clips. Awake assigns layers, blend modes and wrap modes from name lists and puts the speech
 * clips on layer 99. Update watches the tracked base-layer clip and cross-fades to idle shortly
 * before that clip ends. The Idle overloads, SetIdle and IdleImmediate switch to idle on demand,
 * and TestForAnimation loads any clip missing from the component from Resources before it is used.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[Serializable]
public class SetCharacterAnimations : MonoBehaviour
{
	public string aniDirectory;
	public string[] additiveAnimationNames;
	public string[] sameLayerAnimationNames;
	public string speakingAnimation;
	public string speakEndAnimation;
	public Transform[] speakingBones;
	public string idleAnimation;
	public string[] loopingAnimations;
	public string playingAnimation = string.Empty;
	public bool stopped = false;
	public bool @extern;
	public string text;
	public GameObject debugText;
	
	/// <summary>
	/// An x of -101010 marks that no rotation is pending; IdleImmediate applies any other value and
	/// then resets it.
	/// </summary>
	public Vector3 nextRotation = new Vector3(-101010,0,0);
	public int loupeYOffset = 100;
	
	public virtual void Awake()
	{
		// A missing collider is added disabled, and a renderer is added if absent.
		if(this.gameObject.collider == null)
		{
			this.gameObject.AddComponent(typeof(BoxCollider));
			this.gameObject.collider.enabled = false;
		}
		
		if(this.gameObject.renderer == null)
		{
			this.gameObject.AddComponent(typeof(MeshRenderer));
		}
		
		bool tAdditiveFound = false;
        int tLayer = 1;
        int tDefaultLayer = 0;
        
        // Each additive clip gets its own layer from 1 upward in the order the states are listed,
        // so the first match gets layer 1 and the second layer 2. All other clips share layer 0,
        // and every weight is set to 1.
        foreach(AnimationState tAniState in this.gameObject.animation)
        {
        	tAdditiveFound = false;
        	
        	
        	for(int i = 0; i < additiveAnimationNames.Length; i++)
        	{
        		if(tAniState.name == additiveAnimationNames[i])
        		{
        			tAniState.blendMode = AnimationBlendMode.Additive;
            		tAniState.layer = tLayer;
            		
            		tAniState.weight = 1;
            		
            		tLayer++;
            		
            		tAdditiveFound = true;
            		break;
        		}
        		
        	}
        	if(!tAdditiveFound)
        	{
        		
            	tAniState.layer = tDefaultLayer;
            	tAniState.weight = 1;
            	
        	}
        	
        	
        	foreach(string tLoopingAnimation in loopingAnimations)
        	{
	        	if(tAniState.name == tLoopingAnimation)
	        	{
	        		this.gameObject.animation[tLoopingAnimation].wrapMode = WrapMode.Loop;
	        	}
        	}
        	
        	// This check sits inside the loop, so extern is set only if the component has at least
        	// one state; a blank idle name then turns off Update's automatic return to idle.
        	if(idleAnimation.Trim()==string.Empty) {
            		this.@extern = true;
        	}
        	
        }
        
        // Mixing transforms limit both speech clips to the listed bones, so these clips drive only
        // those bones.
        foreach(Transform tBone in speakingBones)
        {
        	this.gameObject.animation[speakingAnimation].AddMixingTransform(tBone);
        	this.gameObject.animation[speakEndAnimation].AddMixingTransform(tBone);
        }
        if(speakingAnimation != string.Empty)
        {
        	//Attention: Speech animations have to be in highest layer (here: 99)
        	this.gameObject.animation[speakingAnimation].blendMode = AnimationBlendMode.Blend;
        	this.gameObject.animation[speakingAnimation].wrapMode = WrapMode.Loop;
        	this.gameObject.animation[speakingAnimation].layer = 99;
        	
        	this.gameObject.animation[speakEndAnimation].blendMode = AnimationBlendMode.Blend;
        	this.gameObject.animation[speakEndAnimation].wrapMode = WrapMode.Loop;
        	this.gameObject.animation[speakEndAnimation].layer = 99;
        }
        
        // A clip that plays automatically becomes the tracked playing animation.
        if(this.gameObject.animation.playAutomatically && this.gameObject.animation.clip != null) {
            playingAnimation = this.gameObject.animation.clip.name; 
        }
	
	}
 	public virtual void Update() 
    {
        // Fires only for a playing, non-looping tracked clip in its last 0.2 seconds, and only
        // while extern and stopped are both false.
        if(this.gameObject.animation.IsPlaying(playingAnimation) && this.gameObject.animation[playingAnimation].time > this.gameObject.animation[playingAnimation].length - 0.2f && !@extern && !stopped && this.gameObject.animation[playingAnimation].wrapMode != WrapMode.Loop)
        {
            
        
            TestForAnimation(idleAnimation);
        
            print(idleAnimation);
        
       		SetPlayingAnimation(idleAnimation);
			
			this.gameObject.animation[idleAnimation].wrapMode  = WrapMode.Loop;
	    	this.gameObject.animation.CrossFade(idleAnimation, .2f);
       	}
       	
       	// debugText shows the speech and speech-end clips as On with their weight, or as Off.
       	if(debugText != null)
       	{
       		debugText.guiText.text = string.Empty;
       		if(this.gameObject.animation.IsPlaying(speakingAnimation))
       		{
       			debugText.guiText.text = "On "+ this.gameObject.animation[speakingAnimation].weight;
       		}
       		else
       		{
       			debugText.guiText.text = "Off ";
       		}
       		
       		if(this.gameObject.animation.IsPlaying(speakEndAnimation))
       		{
       			debugText.guiText.text = debugText.guiText.text + "   On "+ this.gameObject.animation[speakEndAnimation].weight;
       		}
       		else
       		{
       			debugText.guiText.text = debugText.guiText.text+ "   Off ";
       		}
       	}
    }
    
    public virtual void Idle() 
    {
    	
		// Runs the coroutine overload with over false, so a stopped character keeps its current
		// clip.
		this.StartCoroutine_Auto(this.Idle(false));
    }
    public virtual IEnumerator Idle(bool over)
    {
  		// over overrides stopped, and a looping current clip is left alone, so only one-shot clips
  		// are replaced.
  		if(!this.stopped || over)
  		{
			if (this.gameObject.animation[this.playingAnimation].wrapMode != WrapMode.Loop)
			{
				if(nextRotation.x != -101010)
		    	{
		    		// With a pending rotation, IdleImmediate is started by name instead of
		    		// cross-fading.
		    		yield return this.StartCoroutine("IdleImmediate");
		    	}
		    	else
		    	{
  					TestForAnimation(idleAnimation);
					print(idleAnimation);
					SetPlayingAnimation(idleAnimation);
					this.gameObject.animation[idleAnimation].wrapMode  = WrapMode.Loop;
				    this.gameObject.animation.CrossFade(idleAnimation, .2f);
				}
			}
  		}
    }
    
    /// <summary>
    /// Switches to idle whatever the current clip's wrap mode; only stopped, unless overridden by
    /// over, prevents it.
    /// </summary>
    public virtual void Idle(bool over, bool force) 
    {
    	if(!this.stopped || over)
  		{
  			TestForAnimation(idleAnimation);
			print(idleAnimation);
			SetPlayingAnimation(idleAnimation);
			this.gameObject.animation[idleAnimation].wrapMode  = WrapMode.Loop;
		    this.gameObject.animation.CrossFade(idleAnimation, .2f);
		}
    }
    
    public virtual void IdleImmediate()
    {
    	// Applies the pending rotation and clears it to the marker value, then starts idle at once
    	// with Play rather than a cross-fade.
    	this.gameObject.transform.localRotation =  Quaternion.identity;
    	this.gameObject.transform.localEulerAngles = nextRotation;
    	nextRotation = new Vector3(-101010,0,0);
    	
    	TestForAnimation(idleAnimation);
		print(idleAnimation);
		SetPlayingAnimation(idleAnimation);
		this.gameObject.animation[idleAnimation].wrapMode  = WrapMode.Loop;
	    this.gameObject.animation.Play(idleAnimation);
    }
    
    public virtual void SetIdle(string name)
    {
    	// Loads the clip if needed and sets it to loop; it does not play until an Idle call or
    	// Update switches to it.
    	idleAnimation = name;
    	TestForAnimation(idleAnimation);
    	this.gameObject.animation[idleAnimation].wrapMode  = WrapMode.Loop;
    }
    
    
    public virtual void SetPlayingAnimation(string animationName)
    {
    	// Only base-layer (layer 0) clips are tracked, so additive clips and the layer-99 speech
    	// clips never replace playingAnimation or trigger Update's end check.
    	if(this.gameObject.animation[animationName].layer == 0)
        {
            playingAnimation = animationName;
        }
    }
    
    public virtual void TestForAnimation(string name)
    {
    	// For aniDirectory Hero and name walk, the loaded asset path is
    	// CharacterAnimations/Hero/Hero@walk, while the logged path leaves out the Hero@ part.
    	AnimationClip tAniClip = this.animation.GetClip(name); //Prüfung, ob schon eine AnimationsClip gleichen Namens als Subobjekt vorliegt
    	
    	if(tAniClip == null)//Falls nicht, lade den passenden Animations-Clip vom passenden Ressourcen-Verzeichnis
		{
			
			print("CharacterAnimations/"+aniDirectory+"/"+name);
			GameObject tAniGameObject = Resources.Load("CharacterAnimations/"+aniDirectory+"/"+aniDirectory+"@"+name) as GameObject; //Alle Basis-Animationen der standartisierten Character-Animationspipeline betragen als Namenskonvention CharName@AnimationsName. 
			tAniClip = tAniGameObject.animation.GetClip(name); // Die Animationsobjekte werden aus Ihrem .fbx-Gameobject-Container entnommen
			
			// Adding the clip under the requested name lets later animation[name] lookups in this
			// class find it.
			this.animation.AddClip(tAniClip,name); //Erstelltes Animations-Objekt wird dem Character als Sub-Animation hinzugefügt
		}
    }
}
