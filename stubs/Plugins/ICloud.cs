// Stand-in for the game's iOS iCloud plug-in, the native side of NativeCloudManager: the app's iCloud
// container is a folder (ICloudPlugin.Container, by default "iCloudContainer" in persistentDataPath); its
// documents are the files there, its key-value store the files of its "KeyValue" folder. Each call answers
// on the next frame, as UnitySendMessage does, to the named object's method: "1"/"0" for a store, the target
// path (or "0") for a fetched document, the value ("" if none) for a key.
using System.IO;
using UnityEngine;

public static class ICloudPlugin
{
	public static string Container;
	static string Folder { get { return Container ?? Path.Combine(Application.persistentDataPath, "iCloudContainer"); } }

	public static void Connect()
	{
		Directory.CreateDirectory(Path.Combine(Folder, "KeyValue"));
		Debug.Log("iCloud: connected to the container " + Folder);
	}

	public static void SetValue(string key, string value, string objName, string method)
	{
		File.WriteAllText(Path.Combine(Folder, "KeyValue", key), value);
		AndroidBridge.Send(objName, method, "1");
	}

	public static void GetValue(string key, string objName, string method)
	{
		string f = Path.Combine(Folder, "KeyValue", key);
		AndroidBridge.Send(objName, method, File.Exists(f) ? File.ReadAllText(f) : "");
	}

	public static void UploadDocument(string path, string fileName, string objName, string method)
	{
		bool ok = File.Exists(path);
		if (ok) File.Copy(path, Path.Combine(Folder, fileName), true);
		Debug.Log("iCloud: upload " + fileName + (ok ? "" : " failed, no file " + path));
		AndroidBridge.Send(objName, method, ok ? "1" : "0");
	}

	public static void DownloadDocument(string fileName, string target, string objName, string method)
	{
		string f = Path.Combine(Folder, fileName);
		bool ok = File.Exists(f);
		if (ok) File.Copy(f, target, true);
		Debug.Log("iCloud: download " + fileName + (ok ? " to " + target : " failed, not in the container"));
		AndroidBridge.Send(objName, method, ok ? target : "0");
	}
}
