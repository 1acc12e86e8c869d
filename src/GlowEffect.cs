/*
 * Makes the attached tk2dSprite pulse. Each frame its alpha steps by speed down past 0, then back
 * up past 1, and the cycle repeats. The colour stays white throughout.
 */
using UnityEngine;

public class GlowEffect : MonoBehaviour {
	public float speed;
	private float aplhaVal=1;
	private bool  decAlpha=true;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		if(decAlpha)
			decreaseAlpha();
		else
			increaseAlpha();
	}
	void  decreaseAlpha()
	{
		if(aplhaVal<=0)
		{
			decAlpha=false;
		}
		else
		{
			aplhaVal-=speed;
			this.gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,aplhaVal);
		}
	}
	void  increaseAlpha()
	{
		if(aplhaVal>=1)
		{
			decAlpha=true;
		}
		else
		{
			aplhaVal+=speed;
			this.gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,aplhaVal);
		}
	}
}
