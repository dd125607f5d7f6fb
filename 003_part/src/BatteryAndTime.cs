/*
 * Shows a clock and a battery gauge. Update writes the local time as HH:mm each frame and calls
 * CheckStatus once every frameRate frames. On an iPhone player the level comes from UIDevice,
 * whose monitoring Start enables; elsewhere batteryStatus is changed with the arrow keys. Both
 * paths map the 0 to 1 level onto an index into batteryTextures.
 */
using U3DXT.iOS.Native.UIKit;
using System;
using UnityEngine;

public class BatteryAndTime:MonoBehaviour {

	public GUITexture batteryDisplay;
	public GUIText timeDisplay;
	public Texture2D[] batteryTextures;
	public GameObject batteryChargingSymbol;
	private UIDevice device;
	private UIDeviceBatteryState lastState;
	/// <summary>
	/// Starts at -1 so that a first selector of zero or more differs from it and a texture is
	/// assigned.
	/// </summary>
	private int currentTexturePointer=-1;
	private int textureCount;
	private int frameCounter;
	public int frameRate = 1;

	public float batteryStatus;

	bool charging=false;
	void Start()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			device = UIDevice.CurrentDevice();
			device.batteryMonitoringEnabled=true;
		}
		textureCount=batteryTextures.Length;
		CheckStatus();
	}

	void Update()
	{
		frameCounter++;
		if(timeDisplay!=null)
		{
			timeDisplay.text = DateTime.Now.ToString("HH:mm");
		}
		if(frameCounter>=frameRate)
		{
			frameCounter=0;
			CheckStatus();
		}
	}

	void CheckStatus()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			if(batteryChargingSymbol!=null)
			{
				// The symbol is switched only when the state changes, and every non-charging state
				// is stored as Unplugged.
				if(lastState!=device.batteryState)
				{
					if(device.batteryState==UIDeviceBatteryState.Charging)
					{
						batteryChargingSymbol.SetActive(true);
						lastState=UIDeviceBatteryState.Charging;
					}
					else
					{
						batteryChargingSymbol.SetActive(false);
						lastState=UIDeviceBatteryState.Unplugged;
					}
				}
			}
			// A full battery is shown as 1 whatever level the device reports.
			if(device.batteryState==UIDeviceBatteryState.Full)
			{
				batteryStatus=1;
			}
			else
			{
				batteryStatus=device.batteryLevel;
			}
			// Scales the level by the texture count, so with 4 textures 0.6 rounds to 2, while 1.0
			// gives 4, which the clamp below turns into 3.
			int selector=Mathf.RoundToInt(batteryStatus*textureCount);
			if(selector!=currentTexturePointer)
			{
				currentTexturePointer=selector;
				if(currentTexturePointer>textureCount-1)
				{
					currentTexturePointer=textureCount-1;
				}
				batteryDisplay.texture=batteryTextures[currentTexturePointer];
			}


		}
		else
		{

			int selector=Mathf.RoundToInt(batteryStatus*textureCount);
			if(selector!=currentTexturePointer)
			{
				currentTexturePointer=selector;
				if(currentTexturePointer>textureCount-1)
				{
					currentTexturePointer=textureCount-1;
				}
				batteryDisplay.texture=batteryTextures[currentTexturePointer];
			}
			// Each key release moves the level by 0.05, and only while the result stays within 0
			// to 1.
			if (Input.GetKeyUp (KeyCode.DownArrow)&&batteryStatus>=0.05f) {
				batteryStatus-=0.05f;
			} else if (Input.GetKeyUp (KeyCode.UpArrow)&&batteryStatus<=0.95f) {
				batteryStatus+=0.05f;
			}

			if(Input.GetKeyUp (KeyCode.Return))
			{
				charging=!charging;
			}
		}

	}

}
