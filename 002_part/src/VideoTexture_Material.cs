using UnityEngine;
using MMT;

// Ein Objekt mit Film als Textur (playVideoTexture im Drehbuch): spielt die MobileMovieTexture daneben ab.
[System.Serializable]
public class VideoTexture_Material : MonoBehaviour {
	public MobileMovieTexture movieTexture;

	public virtual void Play() {
		if (movieTexture == null)
			movieTexture = (MobileMovieTexture)GetComponent(typeof(MobileMovieTexture));
		movieTexture.Play();
	}
}
