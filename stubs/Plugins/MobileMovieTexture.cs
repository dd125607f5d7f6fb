// Stand-in for the Mobile Movie Texture plug-in (namespace MMT): MobileMovieTexture, which plays an Ogg movie
// onto a texture, and its sample player TestMobileTexture. No picture is decoded: a movie plays by advancing
// its position with Time.deltaTime each frame and stops at its duration, read from a text file of seconds
// named like the movie (Path, Path.txt or name.txt) under Application.streamingAssetsPath or a resource folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public static double DefaultDuration = 10;

		public string Path;
		public bool IsPlaying { get; private set; }
		public double PlayPosition { get; private set; }
		public double Duration { get; private set; }

		public void Play()
		{
			Duration = ReadDuration(Path);
			PlayPosition = 0;
			IsPlaying = true;
			Debug.Log("MobileMovieTexture " + name + ": playing " + Path + " (" + Duration + " s)");
		}

		// Shows the frame at the given second and holds there (the game stops a movie so).
		public void SetToSecond(double second)
		{
			if (Duration <= 0) Duration = ReadDuration(Path);
			PlayPosition = System.Math.Max(0, System.Math.Min(second, Duration));
			IsPlaying = false;
		}

		void Update()
		{
			if (!IsPlaying) return;
			PlayPosition += Time.deltaTime;
			if (PlayPosition < Duration) return;
			PlayPosition = Duration;
			IsPlaying = false;
			Debug.Log("MobileMovieTexture " + name + ": finished " + Path);
		}

		static double ReadDuration(string path)
		{
			if (string.IsNullOrEmpty(path)) return DefaultDuration;
			var roots = new List<string> { Application.streamingAssetsPath };
			roots.AddRange(UnityHost.ResourceFolders);
			string bare = System.IO.Path.ChangeExtension(path, null);
			foreach (string root in roots)
				foreach (string f in new[] { path, path + ".txt", bare + ".txt" })
				{
					string file = System.IO.Path.Combine(root ?? "", f);
					if (File.Exists(file) && new FileInfo(file).Length < 64
						&& double.TryParse(File.ReadAllText(file).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double s) && s > 0)
						return s;
				}
			return DefaultDuration;
		}
	}

	public class TestMobileTexture : MonoBehaviour
	{
		string current;
		MobileMovieTexture movie;

		// The movie playing now, or null.
		public string Playing { get { return IsPlaying ? current : null; } }
		public bool IsPlaying { get { return movie != null && movie.IsPlaying; } }

		// isIPhone chose the device's encoding of the movie; one file serves here.
		public void Play(string name, bool isIPhone)
		{
			movie = GetComponent<MobileMovieTexture>() ?? gameObject.AddComponent<MobileMovieTexture>();
			current = name;
			movie.Path = name + ".ogv";
			movie.Play();
		}
	}
}
