// The start: boots the game to its main menu and reads typed commands, one a line (see README).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		RuntimePlatform platform = RuntimePlatform.Android;
		int width = 1024, height = 768;
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".adventure");
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--platform") platform = args[i + 1] == "desktop" ? RuntimePlatform.WindowsPlayer : Enum.Parse<RuntimePlatform>(args[i + 1], true);
			else if (args[i] == "--size") { string[] s = args[i + 1].Split('x'); width = int.Parse(s[0]); height = int.Parse(s[1]); }
			else if (args[i] == "--data") data = args[i + 1];
		}
		Host.Boot(platform, width, height, data);
		string line;
		while ((line = Console.ReadLine()) != null && Host.Command(line)) { }
		return 0;
	}
}
