/*
 * Scrolls the view horizontally by shifting the camera's projection off-centre instead of moving
 * the camera, translating the cursor and background by the same pixel amount. Scroll adds to the
 * running offset x and rebuilds the projection through SetVanishingPoint and PerspectiveOffCenter.
 * Reset restores a centred projection but leaves x unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ScrollCamera : MonoBehaviour {
	
	public GameObject background;
	public GameObject cursor;
	public GameObject btn_interact;
	public GameObject btn_look;
	public GameObject scrollPanel;
	
	public float xOffset;
	public float x;
	
	public virtual void Awake() 
	{
		scrollPanel = GameObject.Find ("ScrollPanel");
		cursor = ((MainGameScript) GameObject.Find ("Main").GetComponent(typeof(MainGameScript))).GuiCursor;
	}
	
	public virtual void Start() 
	{
	
	}
	
	//camera scroll in func.UpdateScreen.Play
	public virtual void Scroll(int pixel) 
	{		
		// The per-pixel offset scales with the field of view; x accumulates across every call.
		xOffset = GetComponent<Camera>().fieldOfView / 18.288f;
		
		//move left scrollbutton bei move camera
		x += xOffset * pixel * 0.0000151f;

		cursor.transform.Translate(pixel, 0, 0);
		SetVanishingPoint(gameObject.GetComponent<Camera>(), new Vector2(x, 0));
		
		//move bgpanel
		background.transform.Translate(pixel, 0, 0);
	}
	
	public virtual void Reset() 
	{
		SetVanishingPoint(gameObject.GetComponent<Camera>(), new Vector2(0, 0));
		
	}
	

	
	public virtual void Update()
	{
	}
	
	//undistort Camera View to normal.
	public virtual void SetVanishingPoint(Camera cam, Vector2 perspectiveOffset){
	    Matrix4x4 mat = cam.projectionMatrix;
	    
	    // m00 and m11 of a perspective matrix are 2n/width and 2n/height, so this recovers the
	    // near-plane size.
	    float w = 2 * cam.nearClipPlane / mat.m00;
	    float h = 2 * cam.nearClipPlane / mat.m11;
	
	    // Shifting both edges by the offset keeps the frustum size and moves its centre.
	    float left    = -w / 2 - perspectiveOffset.x;
	    float right   = left + w;
	    float bottom  = -h / 2 - perspectiveOffset.y;
	    float top     = bottom + h;
	
	    cam.projectionMatrix = PerspectiveOffCenter(left, right, bottom, top, cam.nearClipPlane, cam.farClipPlane);
	}
	
	//math for vanishingPoint
	//Math corresponding to glFrustum, with near plane size determined by left, right, top, and bottom.
	public static Matrix4x4 PerspectiveOffCenter(float left, float right, float bottom, float top, float near, float far)
    {
        // Same layout as glFrustum; a and b carry the off-centre shift into the third column.
        float x = 2.0f*near/(right-left);
        float y = 2.0f*near/(top-bottom);
        float a = (right+left)/(right-left);
        float b = (top+bottom)/(top-bottom);
        float c = -(far+near)/(far-near);
        float d = -(2.0f*far*near)/(far-near);
        float e = -1.0f;
        Matrix4x4 m = new Matrix4x4();
        m[0,0] = x;  m[0,1] = 0;  m[0,2] = a;  m[0,3] = 0;
        m[1,0] = 0;  m[1,1] = y;  m[1,2] = b;  m[1,3] = 0;
        m[2,0] = 0;  m[2,1] = 0;  m[2,2] = c;  m[2,3] = d;
        m[3,0] = 0;  m[3,1] = 0;  m[3,2] = e;  m[3,3] = 0;
        return m;
    }
}
