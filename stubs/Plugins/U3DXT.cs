// Stand-in for the U3DXT iOS plug-in: U3DXT.iOS.Native.UIKit (UIDevice battery monitoring) and
// U3DXT.iOS.Native.StoreKit (SKPaymentQueue and its hosted-content SKDownloads). The battery is whatever the
// start's typed command `battery LEVEL [STATE]` sets in UIDevice.Level/State; the store is paid for nothing unless a test puts a product id in
// SKPaymentQueue.Purchased, and a purchased pack's content comes from the folder SKPaymentQueue.ContentFolder.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace U3DXT.iOS.Native.UIKit
{
	public enum UIDeviceBatteryState { Unknown, Unplugged, Charging, Full }

	public class UIDevice
	{
		// The device's battery, set by the start.
		public static float Level = 1.0f;
		public static UIDeviceBatteryState State = UIDeviceBatteryState.Unplugged;

		static readonly UIDevice current = new UIDevice();
		public static UIDevice CurrentDevice() { return current; }

		public bool batteryMonitoringEnabled;
		// As on iOS: unknown (-1) while monitoring is off.
		public float batteryLevel { get { return batteryMonitoringEnabled ? Level : -1f; } }
		public UIDeviceBatteryState batteryState { get { return batteryMonitoringEnabled ? State : UIDeviceBatteryState.Unknown; } }
	}
}

namespace U3DXT.iOS.Native.StoreKit
{
	public enum SKDownloadState { Waiting, Active, Paused, Finished, Failed, Cancelled }

	public class SKDownload
	{
		public readonly string contentIdentifier;
		public SKDownloadState downloadState { get; internal set; }
		public float progress { get; internal set; }
		// The folder the content was unpacked into (its files inside "Contents").
		public string contentURL { get; internal set; }
		public string error { get; internal set; }
		public SKDownload(string contentIdentifier) { this.contentIdentifier = contentIdentifier; }
	}

	public class SKPaymentQueue
	{
		// Products the player has paid for; empty unless a test puts one in.
		public static readonly HashSet<string> Purchased = new HashSet<string>();
		// Where a pack's content lies: a folder or file named like its content identifier.
		public static string ContentFolder = "";

		static readonly SKPaymentQueue queue = new SKPaymentQueue();
		public static SKPaymentQueue DefaultQueue() { return queue; }

		// Unpacks each paid pack into a cache folder; an unpaid or missing one fails.
		public void StartDownloads(SKDownload[] downloads)
		{
			foreach (SKDownload d in downloads ?? new SKDownload[0])
			{
				string id = d.contentIdentifier, src = Path.Combine(ContentFolder, id);
				string[] files = Directory.Exists(src) ? Directory.GetFiles(src)
					: Directory.Exists(ContentFolder) ? Directory.GetFiles(ContentFolder, id + ".*") : new string[0];
				d.error = null;
				if (!Purchased.Contains(id)) d.error = "not purchased";
				else if (files.Length == 0) d.error = "no content for " + id + " in " + ContentFolder;
				if (d.error != null) { d.downloadState = SKDownloadState.Failed; Debug.Log("StoreKit download " + id + " failed: " + d.error); continue; }
				string cache = string.IsNullOrEmpty(Application.temporaryCachePath) ? Path.GetTempPath() : Application.temporaryCachePath;
				d.contentURL = Path.Combine(cache, "StoreKitDownloads", id);
				string dest = Path.Combine(d.contentURL, "Contents");
				Directory.CreateDirectory(dest);
				foreach (string f in files) File.Copy(f, Path.Combine(dest, Path.GetFileName(f)), true);
				d.progress = 1;
				d.downloadState = SKDownloadState.Finished;
				Debug.Log("StoreKit download " + id + " finished: " + files.Length + " file(s) in " + dest);
			}
		}

		// Stops the downloads not yet done.
		public void CancelDownloads(SKDownload[] downloads)
		{
			foreach (SKDownload d in downloads ?? new SKDownload[0])
			{
				if (d == null || d.downloadState == SKDownloadState.Finished || d.downloadState == SKDownloadState.Failed) continue;
				d.downloadState = SKDownloadState.Cancelled;
				Debug.Log("StoreKit download " + d.contentIdentifier + " cancelled");
			}
		}
	}
}
