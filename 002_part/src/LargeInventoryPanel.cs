/*
 * Tracks whether the mouse pointer is over this object's collider, for LargeInventory to poll.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityScript;
using UnityScript.Lang;
using Boo;
using Boo.Lang;

[Serializable]
public class LargeInventoryPanel : MonoBehaviour
{
	/// <summary>
	/// Set on hover and cleared on exit; LargeInventory also resets it.
	/// </summary>
	public bool over;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnMouseOver()
	{
		over = true;
	}
	
	public virtual void OnMouseExit()
	{
		over = false;
	}

	public virtual void Main()
	{
	}
}
