using System;
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class CinemaPanel : MonoBehaviour
{
	public MainGameScript MGS;
	public GameObject cam2D;
	// Ein Eintrag je Kapitel-Video (Objekt einer Menü-Zeile des Drehbuchs): sichtbar, sobald das Kapitel freigeschaltet ist
	public GameObject[] videoSlots;

	public virtual void Start ()
	{
		MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
	}

	public virtual void Update ()
	{
	}

	public virtual void Show ()
	{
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

		for (int i = 0; i < videoSlots.Length; i++)
			videoSlots[i].SetActive(Data.GameProgressArray[i + 1]);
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
	}
}
