// Stand-in for Unity's Android Java bridge (AndroidJavaClass, AndroidJavaObject) and for the Java side the
// game calls through it: com.unity3d.player.UnityPlayer.currentActivity and the jalbetix.androidnative
// plug-in (Level01, Billing, Alarm, NotificationSystem). AndroidBridge is that Java side: each known method
// does the device's plain work and answers, as UnitySendMessage does, on the next frame by
// GameObject.Find(objName).SendMessage(method, arg).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly string className;
		internal AndroidJavaObject(string className) { this.className = className; }
		public void Call(string method, params object[] args) { AndroidBridge.Invoke(className, method, this, args); }
		public T GetStatic<T>(string field)
		{
			return AndroidBridge.statics.TryGetValue(className + "." + field, out object v) ? (T)v : default(T);
		}
		public void CallStatic(string method, params object[] args) { AndroidBridge.Invoke(className, method, null, args); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
			if (!AndroidBridge.Known(className)) throw new InvalidOperationException("java.lang.ClassNotFoundException: " + className);
		}
	}

	public static class AndroidBridge
	{
		public class Alert { public string Title, Message, ObjName, Method; public string[] Buttons; }
		public class Notification { public string Title, Text, Icon; }

		// Alerts with buttons wait here for the player's answer (Answer).
		public static readonly List<Alert> PendingAlerts = new List<Alert>();
		// Products the player has paid for; empty unless a test puts one in.
		public static readonly HashSet<string> Purchased = new HashSet<string>();
		// Where the internet check tries to connect.
		public static string InternetHost = "127.0.0.1";
		public static int InternetPort = 80, InternetTimeoutMs = 1500;
		public static readonly List<string> Toasts = new List<string>(), Shares = new List<string>(), Alarms = new List<string>();
		public static readonly List<Notification> Notifications = new List<Notification>();

		internal static readonly Dictionary<string, object> statics = new Dictionary<string, object>
		{
			{ "com.unity3d.player.UnityPlayer.currentActivity", new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity") }
		};
		const string Pkg = "jalbetix.androidnative.";
		internal static bool Known(string cls)
		{
			return cls == "com.unity3d.player.UnityPlayer" || cls == Pkg + "Level01" || cls == Pkg + "Billing" || cls == Pkg + "Alarm" || cls == Pkg + "NotificationSystem";
		}

		// The player presses button buttonIndex of the oldest pending alert.
		public static void Answer(int buttonIndex)
		{
			if (PendingAlerts.Count == 0) throw new InvalidOperationException("no alert is shown");
			Alert a = PendingAlerts[0];
			PendingAlerts.RemoveAt(0);
			Debug.Log("Android alert answered: " + (buttonIndex >= 0 && buttonIndex < a.Buttons.Length ? a.Buttons[buttonIndex] : "#" + buttonIndex));
			Send(a.ObjName, a.Method, buttonIndex.ToString());
		}

		internal static void Send(string objName, string method, string arg)
		{
			UnityHost.Later(0, () =>
			{
				GameObject go = GameObject.Find(objName);
				if (go == null) Debug.LogError("UnitySendMessage: no object " + objName + " for " + method);
				else go.SendMessage(method, arg);
			});
		}

		static string S(object[] a, int i) { return i < a.Length ? a[i] as string : null; }

		internal static void Invoke(string cls, string method, AndroidJavaObject self, object[] a)
		{
			string name = cls.StartsWith(Pkg) ? cls.Substring(Pkg.Length) : cls;
			bool instance = self != null;
			switch (name + (instance ? "#" : ".") + method)
			{
				// Level01: static, the activity comes first.
				case "Level01.ShowToast":
					Toasts.Add(S(a, 1));
					Debug.Log("Android toast: " + S(a, 1));
					return;
				case "Level01.OpenShopApp":
					Application.OpenURL("market://details?id=" + S(a, 1));
					return;
				case "Level01.OpenShopDev":
					Application.OpenURL("market://search?q=pub:" + S(a, 1));
					return;
				case "Level01.ShowAlert":
					Debug.Log("Android alert: " + S(a, 1) + ": " + S(a, 2));
					return;
				case "Level01.ShowAlertSpecial":
					Alert al = new Alert { Title = S(a, 1), Message = S(a, 2), ObjName = S(a, 3), Method = S(a, 4), Buttons = (a.Length > 5 ? a[5] as string[] : null) ?? new string[0] };
					PendingAlerts.Add(al);
					Debug.Log("Android alert: " + al.Title + ": " + al.Message + " [" + string.Join(" | ", al.Buttons) + "]");
					return;
				case "Level01.CheckInternetConnection":
					Send(S(a, 1), S(a, 2), Reachable() ? "1" : "0");
					return;
				case "Level01.ShareText":
					Shares.Add(S(a, 1));
					Debug.Log("Android intent ACTION_SEND text/plain title=" + S(a, 2) + " text=" + S(a, 1));
					return;
				case "Level01.SharePictureSimple":
					Shares.Add(S(a, 1) + " " + S(a, 3));
					Debug.Log("Android intent ACTION_SEND image/* title=" + S(a, 2) + " text=" + S(a, 1) + " file=" + S(a, 3) + (System.IO.File.Exists(S(a, 3)) ? "" : " (missing)"));
					return;

				// Billing, Alarm, NotificationSystem: Initialize makes the static instance, whose Connect names the app.
				case "Billing.Initialize":
				case "Alarm.Initialize":
				case "NotificationSystem.Initialize":
					statics[cls + ".instance"] = new AndroidJavaObject(cls);
					return;
				case "Billing#Connect":
				case "Alarm#Connect":
				case "NotificationSystem#Connect":
					Debug.Log("Android " + name + " connected for " + S(a, 0));
					return;

				// Billing answers "1"/"0"; nothing is paid unless the test put the product in Purchased.
				case "Billing#GetProductIDDetails":
					Send(S(a, 0), S(a, 1), S(a, 2) + "," + (Purchased.Contains(S(a, 2)) ? "1" : "0"));
					return;
				case "Billing#BuyProduct":
					Debug.Log("Android billing: buy " + S(a, 2) + (Purchased.Contains(S(a, 2)) ? " paid" : " not paid"));
					Send(S(a, 0), S(a, 1), Purchased.Contains(S(a, 2)) ? "1" : "0");
					return;
				case "Billing#ConsumeProduct":
					Send(S(a, 0), S(a, 1), Purchased.Remove(S(a, 2)) ? "1" : "0");
					return;
				case "Billing#GetProductInfos":
					Send(S(a, 0), S(a, 1), string.Join(",", Purchased.OrderBy(p => p)));
					return;

				case "Alarm#SetAlarm":
					Alarms.Add(S(a, 0));
					Debug.Log("Android alarm set: " + S(a, 0));
					return;
				case "NotificationSystem#SetNotification":
				case "NotificationSystem#SetNotificationIcon":
					Notification n = method == "SetNotificationIcon" ? new Notification { Text = S(a, 0), Icon = S(a, 1) }
						: a.Length == 1 ? new Notification { Text = S(a, 0) }
						: new Notification { Title = S(a, 0), Text = S(a, 1), Icon = S(a, 2) };
					Notifications.Add(n);
					Debug.Log("Android notification: " + n.Title + ": " + n.Text + (n.Icon != null ? " icon " + n.Icon : ""));
					return;
			}
			throw new InvalidOperationException("java.lang.NoSuchMethodError: " + cls + "." + method);
		}

		// The device has a network and the host answers: a connection, or a refusal, comes back in time.
		static bool Reachable()
		{
			if (Application.internetReachability == NetworkReachability.NotReachable) return false;
			try
			{
				using (TcpClient c = new TcpClient())
					return c.ConnectAsync(InternetHost, InternetPort).Wait(InternetTimeoutMs);
			}
			catch (AggregateException e) when (e.InnerException is SocketException s && s.SocketErrorCode == SocketError.ConnectionRefused) { return true; }
			catch (Exception) { return false; }
		}
	}
}
