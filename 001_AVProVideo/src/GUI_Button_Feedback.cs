/*
 * Swaps a GUITexture between a normal and a clicked texture as the mouse or a touch presses,
 * leaves or releases it. Start uses the current texture as the normal one when none is assigned.
 * Init and Click reset to the normal state.
 */
using UnityEngine;

public class GUI_Button_Feedback : MonoBehaviour
{
	public enum State
	{
		Normal,
		Clicked
	}

	public Texture2D normal;
	public Texture2D clicked;
	public State state;
	public bool isClicked;

	public AudioClip clickSound;
	public GameObject soundObject;

	void Start ()
	{
		if (normal == null)
			this.normal = (Texture2D) base.guiTexture.texture;
	}

	public void Init ()
	{
		this.state = GUI_Button_Feedback.State.Normal;

		if (normal != null)
			base.guiTexture.texture = normal;
	}
	
	void Update ()
	{
	}

	public void Over ()
	{
	}

	public void OnMouseOver ()
	{
		// While the pointer is over the element, holding a button or touch shows the clicked
		// texture, but only if one is assigned. Releasing restores normal.
		if( (Input.touchCount > 0 || Input.GetMouseButton(0)))
		{
			if (state == State.Normal && clicked != null)
			{
				print("Over");
				state = State.Clicked;
				base.guiTexture.texture = clicked;
			}
		}
		else
		{
			if (state != State.Normal)
			{
				print("Over");
				state = State.Normal;
				base.guiTexture.texture = normal;
			}
		}
	}

	public void Exit ()
	{
	}

	public void OnMouseExit ()
	{
		if (state == State.Clicked)
		{
			print("Over");
			base.guiTexture.texture = normal;
			state = State.Normal;
		}
	}

	public void Click ()
	{
		state = State.Normal;
		if (normal != null)
			base.guiTexture.texture = normal;
	}

	public void OnMouseUp ()
	{
		print("Click");
		base.guiTexture.texture = normal;
		state = State.Normal;
	}
}
