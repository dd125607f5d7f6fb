/*
 * Moves this panel in front of a 2D camera and back out of view along x. Show copies the camera's
 * y and x and places the panel 200 units beyond the camera in z. Hide pushes it 12000 units right
 * of MGS.Cam2D and sets z to 300, so Start must have found MGS first.
 */
using System;
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class CinemaPanel : MonoBehaviour
{
	public MainGameScript MGS;
	public GameObject cam2D;

	public virtual void Start ()
	{
		MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
	}

	public virtual void Update ()
	{
	}

	public virtual void Show ()
	{
		// Each axis is read, changed and written back on its own because Transform.position
		// returns a copy, so one component cannot be set in place.
		float _newYpos = cam2D.transform.position.y;
		Vector3 _newPos = gameObject.transform.position;
		_newPos.y = _newYpos;
		gameObject.transform.position = _newPos;
		
		_newYpos = cam2D.transform.position.z+200;
		_newPos = gameObject.transform.position;
		_newPos.z = _newYpos;
		gameObject.transform.position = _newPos;
		_newYpos = cam2D.transform.position.x;
		_newPos = gameObject.transform.position;
		_newPos.x = _newYpos;
		gameObject.transform.position = _newPos;
	}

	public virtual void Hide()
	{
		// Example: a camera at x=100 puts the panel at x=12100, far off screen, and z is then
		// fixed at 300 whatever the camera's depth.
		float _newX = MGS.Cam2D.transform.position.x + 12000;
		Vector3 _newPos = gameObject.transform.position;
		_newPos.x = _newX;
		gameObject.transform.position = _newPos;
		int _newZofScreen=300;
		_newPos = gameObject.transform.position;
		_newPos.z=_newZofScreen;
		gameObject.transform.position=_newPos;
	}
}
