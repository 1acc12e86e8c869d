using UnityEngine;
using System.Collections;

/// <summary>
/// Blinks the eyes sprite it sits on every time seconds by its alpha; the renderer is left alone,
/// since GameScene and Drag switch it off to hide the eyes while a customer walks.
/// </summary>
public class BlinkEffect : MonoBehaviour {
	public float time;

	void Start ()
	{
		GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		StartCoroutine(blink());
	}

	IEnumerator blink()
	{
		while (true) {
			yield return new WaitForSeconds(time);
			GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			yield return new WaitForSeconds(0.15f);
			GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}
	}
}
