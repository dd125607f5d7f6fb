/*
 * Settings asset holding the base download URL, this app's identifier and message timings in
 * seconds.
 */
using UnityEngine;

public class MoreAppsData : ScriptableObject
{
	public string identifier;
	public string url;
	public float displayTime;
	public float messageDelayTime;
	public bool onlyMessageIndicator;
}
