// The cinema room (screenplay row 260): a projector for the cut-scene video, texture videos, and the
// objects whose scripts set progress, ask for a rating, open store pages and request an ad. A close-up
// room: no player, its camera at the height of the 2D camera so the in-game menu's panels face it.
using UnityEngine;

static class LevelsCinema
{
	static void Movie(string name, Vector3 position, string path, bool material)
	{
		GameObject g = Levels.Obj(name, null, typeof(MeshRenderer));
		g.transform.position = position;
		g.AddComponent<MMT.MobileMovieTexture>().Path = path;
		if (material) g.AddComponent<VideoTexture_Material>();
	}

	[Level("Cinema")]
	static void Cinema()
	{
		Levels.Obj("cam0", null, typeof(Camera)).transform.position = new Vector3(0, 0, -20);
		Movie("TVScreen", new Vector3(-4, 3, 1), "tv.ogv", false);
		Movie("PosterScreen", new Vector3(4, 3, 1), "poster.ogv", true);
		string[] things = { "Projector", "Trailer", "Dubbed", "Television", "TVSwitch", "Poster", "Calendar", "RatingBox", "AppStoreSign", "GooglePlaySign", "AdBoard" };
		for (int i = 0; i < things.Length; i++)
			Levels.Thing(things[i], new Vector3(-7.5f + 1.5f * i, -2, 0), new Vector3(1, 1, 0.2f));
	}
}
