// Stand-in for the Upsight SDK, the ad and content service the game reaches through CData.upsightManager. The
// service is not rebuilt: a content request for a placement is only logged ("Upsight content request: <placement>").
using UnityEngine;

public class UpsightManager {
	public virtual void SendContentRequest(string placement) {
		Debug.Log("Upsight content request: " + placement);
	}
}
