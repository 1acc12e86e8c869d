/*
 * Runs the rating dialog. Start finds the dialog and pulses the Rate button. Each public handler
 * clears GameManager.Instance.isRatingDialog and slides this object to x=-13 over 0.5 s, which
 * lets the main menu buttons respond again. SendEmail opens a mail draft to the configured support
 * address, rateUs records that the player rated and opens the store page for the current platform,
 * and destroyDialog only closes the dialog.
 */
using System;
using UnityEngine;

public class Rating : MonoBehaviour
{
	private GameObject rateUsDialog;

	// Use this for initialization
	void Start ()
	{
		rateUsDialog = GameObject.Find ("RatingDialog");
		// A ping-pong loop scaling x to .98 at speed .1 keeps the button pulsing without end.
		iTween.ScaleTo(GameObject.Find("Rate"),
			iTween.Hash("x",.98,"loopType",iTween.LoopType.pingPong,"speed",.1f, "easeType",iTween.EaseType.linear)); 
		
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void SendEmail()
	{
		GameManager.Instance.isRatingDialog = false;
		iTween.MoveTo (gameObject,
			iTween.Hash ("position", new Vector3 (-13,gameObject.transform.position.y,0), "easeType", iTween.EaseType.linear, "time", .5f,
				"oncompletetarget", gameObject));
		// The subject depends on ConsoliAds.Instance.platform: the default string applies to every
		// platform except the single one checked.
		string email = MyEscapeURL("Feedback: Back To School | v1.0 | Google");
		if (ConsoliAds.Instance.platform == Platform.Amazon) {
			email = MyEscapeURL("Feedback: Back To School | v1.0 | Amazon");
		}
		string supportEmail = ConsoliAds.Instance.supportEmail;
		string body = MyEscapeURL ("");
		Application.OpenURL("mailto:"+supportEmail+"?subject="+email+"&body="+body);
	}
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	public void rateUs()
	{
		GameManager.Instance.isRatingDialog = false;
		iTween.MoveTo (gameObject,
			iTween.Hash ("position", new Vector3 (-13,gameObject.transform.position.y,0), "easeType", iTween.EaseType.linear, "time", .5f,
				"oncompletetarget", gameObject));
		// Storing RatingDialogs stops MainMenu.ShowRateUsDialog from showing the dialog on later
		// launches. The date is saved as a string in the local format.
		PlayerPrefsX.SetBool("RatingDialogs", true);
		PlayerPrefs.SetString ("RatingDate",DateTime.Now.ToString());
		if (ConsoliAds.Instance.platform == Platform.Amazon) {
			Application.OpenURL("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Harbor%20Light%20Works&node=2350149011");
		} else {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.brirorix.backtoschool");
		}
	
	}
	public void destroyDialog()
	{
		
		GameManager.Instance.isRatingDialog = false;
		iTween.MoveTo (gameObject,
			iTween.Hash ("position", new Vector3 (-13,gameObject.transform.position.y,0), "easeType", iTween.EaseType.linear, "time", .5f,
				"oncompletetarget", gameObject));
	}
}
