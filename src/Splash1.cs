/*
 * Plays the splash scene: a bus drives in and stops, a child walks off and shrinks, then the bus
 * drives away while a cloud and the sun move behind. A separate coroutine loads build index 1
 * after 8.3 s, whatever state the animation is in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Splash1 : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// When this 1.5 s move ends, iTween calls dropChild on this object.
		iTween.MoveTo(GameObject.Find("bus"),
			iTween.Hash("x",-.29f,"time", 1.5f,"easetype", iTween.EaseType.easeInOutBack,"oncomplete","dropChild",
				"oncompletetarget", gameObject)); 
		iTween.MoveTo(GameObject.Find("Cloud"),
			iTween.Hash("x",10.22f,"time", 10.5f,"easetype", iTween.EaseType.linear)); 
		
		iTween.MoveTo(GameObject.Find("sun"),
			iTween.Hash("x",.1423297f,"y",2.516152f,"time", 8.5f,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop)); 
		StartCoroutine(playScene());
		// The child stays hidden until dropChild shows it at the bus.
		GameObject.Find("child").GetComponent<Renderer>().enabled = false;
	}
	IEnumerator dropChild()
	{
		
		GameObject.Find("splashscreen_bus_in-out").GetComponent<AudioSource>().Stop();
		// The bus is stopped and the tyre tweens are paused so the wheels stand still while the
		// child walks. After 1.3 s they resume and the bus drives off to x=8.31.
		iTween.Stop(GameObject.Find("bus"));
		iTween.Pause(GameObject.Find("tyre1"));
		iTween.Pause(GameObject.Find("tyre2"));
		GameObject.Find("child").GetComponent<Renderer>().enabled = true;
		iTween.MoveTo(GameObject.Find("child"),
			iTween.Hash("x",2.91f,"y",-.886f,"time", 5.5f,"easetype", iTween.EaseType.linear)); 
		iTween.ScaleTo(GameObject.Find("child"),
			iTween.Hash("x",.4f,"y",.4f,"time", 5.5f,"easetype", iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds(1.3f);
		GameObject.Find("splashscreen_bus_in-out").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("bus"),
			iTween.Hash("x",8.31f,"time", 3.5f,"easetype", iTween.EaseType.easeInOutBack)); 
		iTween.Resume(GameObject.Find("tyre1"));
		iTween.Resume(GameObject.Find("tyre2"));
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
	/// <summary>
	/// Timeline: the bus arrives at 1.5 s and leaves at 2.8 s, ending at 6.3 s; the child's 5.5 s
	/// walk ends at 7.0 s; the next scene loads at 8.3 s.
	/// </summary>
	IEnumerator playScene()
	{
		yield return new WaitForSeconds(8.3f);
		
		Application.LoadLevel (1);
	}
	public void buttonPressed()
	{
		Debug.Log("button pressed");
	}
}
