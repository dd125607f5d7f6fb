/*
 * Swings the z rotation between startAngle and endAngle, easing at both ends.
 */
using UnityEngine;

[System.Serializable]
public class Pendel : MonoBehaviour {
	public float startAngle;
	public float endAngle = -180f;
	public float fTimer;
	public float speed = 0.5f;
	public Vector3 v3T = Vector3.zero;
	public void Start() {
	}
	
	public void Update() {
		// t starts at 0 and reaches 1 after π/speed seconds.
		float t = (Mathf.Sin(fTimer * speed - (Mathf.PI / 2)) + 1) / 2;
		v3T.Set(0f, 0, Mathf.Lerp(startAngle, endAngle, t));
		transform.eulerAngles = v3T;
		fTimer += Time.deltaTime;
	}
}
