/*
 * Raises TouchDown_Click_Event when the left mouse button is released inside this sprite's
 * on-screen rectangle. Update rebuilds the rectangle on every frame from the camera and the sprite
 * bounds, so it follows the sprite as it moves or is scaled.
 */
using System;
using UnityEngine;

public class SSButton : MonoBehaviour
{
	tk2dSprite sprite;
	public Sprite texture1;
	public Sprite texture2;
	GameObject obj;
	MeshRenderer render;

	private float speed=10;
	private iTween.EaseType easeType;

	public event Action TouchDown_Click_Event = null;
	// Use this for initialization
	void Start ()
	{
		Debug.Log("Second");
		sprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Input.mousePosition counts y up from the bottom, but the Rect built here counts down
		// from the top, so y is flipped with Screen.height.
		Vector2 tapPos = new Vector2(Input.mousePosition.x, (Screen.height - Input.mousePosition.y));
		
		if(Input.GetMouseButtonDown(0))
		{
			if(createRect().Contains(tapPos))
			{
				
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(createRect().Contains(tapPos))
			{
				if(TouchDown_Click_Event != null)
					TouchDown_Click_Event();
			}

		}
	}
	
	
	/// <summary>
	/// Builds a rect of the sprite's size centred on its screen position. The bounds are multiplied
	/// by 100 and passed through Utils.getX and getY, and the top edge is the flipped centre y
	/// minus half the height.
	/// </summary>
	private Rect createRect() {
		
		return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(sprite.GetBounds().size.x*100)/2,
		                Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(sprite.GetBounds().size.y*100)/2,
		                Utils.getX(sprite.GetBounds().size.x*100), 
		                Utils.getY(sprite.GetBounds().size.y*100) );
	}
}
