/*
 * Shows a credits panel in front of the main 2D camera, plays a credits animation on a child plane
 * and leaves by itself when that animation ends. Show places the panel, starts the animation and
 * sets checkEnd. Update polls the animation each frame and, once it has stopped, fakes a click on
 * the back button. Hide moves the panel off screen, clears checkEnd and stops the animation.
 */
using System;
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class CreditsPanel : MonoBehaviour
{
	public MainGameScript MGS;
	public GameObject plane;
	/// <summary>
	/// True only between Show and Hide, so a stopped animation is ignored while the panel is
	/// hidden.
	/// </summary>
	bool checkEnd = false;
	public GameObject backButton;

	public virtual void Start()
	{
		MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
	}

	public virtual void Update()
	{
		if (checkEnd && !plane.animation.isPlaying)
		{
			// wie ein Klick auf Zurück (OnMouseUp prüft, ob der Zeiger darauf liegt)
			GUI_M_BackButton _back = (GUI_M_BackButton)backButton.GetComponent(typeof(GUI_M_BackButton));
			_back.over = true;
			_back.OnMouseUp();
			_back.over = false;
		}
	}

	public virtual void Show()
	{
		float _newYpos = MGS.Cam2D.transform.position.y;
		Vector3 _newPos = gameObject.transform.position;
		_newPos.y = _newYpos;
		gameObject.transform.position = _newPos;
		
		_newYpos = MGS.Cam2D.transform.position.z + 200;
		_newPos = gameObject.transform.position;
		_newPos.z = _newYpos;
		gameObject.transform.position = _newPos;
		_newYpos = MGS.Cam2D.transform.position.x;
		_newPos = gameObject.transform.position;
		_newPos.x = _newYpos;
		gameObject.transform.position = _newPos;

		plane.animation.Play("CreditsAnimation");
		// Set after Play, so the first Update already sees the animation playing and does not fire
		// the back click at once.
		checkEnd = true;
	}

	public virtual void Hide()
	{
		float _newX = MGS.Cam2D.transform.position.x + 12000;
		Vector3 _newPos = gameObject.transform.position;
		_newPos.x = _newX;
		gameObject.transform.position = _newPos;
		int _newZofScreen=300;
		_newPos = gameObject.transform.position;
		_newPos.z=_newZofScreen;
		gameObject.transform.position=_newPos;
		// Clearing checkEnd is what keeps the stopped animation from being read in Update as the
		// end of the credits.
		checkEnd = false;
		plane.animation.Stop("CreditsAnimation");
	}
}
