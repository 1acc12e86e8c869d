/*
 * Runs the main menu scene. Start animates the logo and buttons, shows ads, restores the saved
 * mute state and may slide in the rating dialog. Every button handler shares one gate: it acts
 * only while neither GameManager.Instance.isRatingDialog nor the local isExitDialogShown is set,
 * so an open dialog blocks the menu behind it. Escape opens the exit dialog in Update, exitNo
 * closes it and exitYes quits. Play sets isExitDialogShown, reveals the four help panels one at a
 * time, and cancelHelp loads GameScene.
 */
using System.Collections;
using System.Collections.Generic;
using Soomla.Store;
using tk2dRuntime.TileMap;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour
{
	private GameObject exitDialog;
	/// <summary>
	/// Also set on the play path, so it stays true while the help sequence is shown and blocks
	/// Escape and the other buttons there too.
	/// </summary>
	private bool isExitDialogShown=false;
	private GameObject rayObj;
	private bool isMute;
	void Start ()
	{

		// The logo pulse never ends: titleAnim1 and titleAnim2 call each other through iTween's
		// oncomplete.
		titleAnim1();
		StartCoroutine(moveButtons());
		// This runs alongside moveButtons, so the rating dialog can arrive about one second in
		// while the buttons are still sliding.
		StartCoroutine(ShowRateUsDialog());
		help1.SetActive(false);
		help2.SetActive(false);
		help3.SetActive(false);
		help4.SetActive(false);
		
		 // The plane stays still until plane() enables its Animator. Sort order -40 draws its
		 // particles behind the -30 bubbles and far behind the 40 used during a flight.
		 GameObject.Find("plane").GetComponent<Animator>().enabled=false;
		GameObject.Find("planeParticle").GetComponent<Renderer>().sortingOrder = -40;
		iTween.MoveTo(GameObject.Find("baloons"),
			iTween.Hash("y", 5f, "time", 1.5f, "easetype", iTween.EaseType.linear));
		ConsoliAds.Instance.LogScreen("On main menu");
		exitDialog=GameObject.Find("exitDialog");
		// Cleared on every visit; both store buttons set it to true just before loading
		// StoreScene.
		GameManager.Instance.isMainMenu = false;
		// Start state of the exit dialog: overlay, dialog and yes/no renderers off and the yes/no
		// buttons disabled, with the three menu buttons enabled. Update reverses this on Escape
		// and exitNo restores it.
		GameObject.Find("blackSheet").GetComponent<Renderer>().enabled=false;
		
		GameObject.Find("morefun").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("play").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("sound").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("exitDialog").GetComponent<Renderer>().enabled=false;
		GameObject.Find("noBtn").GetComponent<Renderer>().enabled=false;
		GameObject.Find("yesBtn").GetComponent<Renderer>().enabled=false;
		
		iTween.PunchScale(GameObject.Find("exitDialog"),
			iTween.Hash("x", 0.3 , "y", 0.3 , "time", 1,
				"oncompletetarget", gameObject));
		
		GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled=false;
		
		ConsoliAds.Instance.ShowAd(0);
		ConsoliAds.Instance.ShowBanner();
		// AudioListener.pause silences all audio at once, so a saved mute takes effect from the
		// first frame; the sound button sprite is then chosen to match.
		AudioListener.pause = PlayerPrefsX.GetBool("IS_MUTE");
		if(PlayerPrefsX.GetBool("IS_MUTE"))
		{
			GameObject.Find("sound").GetComponent<tk2dSprite>().SetSprite("sound-off");
		}
		else
		{
			GameObject.Find("sound").GetComponent<tk2dSprite>().SetSprite("sound");
		}
		ConsoliAds.Instance.ShowAd(0);
		
	}
	void OnSuperSonicRewardedVideoAdReward(int i)  {
		Debug.Log("ayaaaaaaa");
		
	}


	/// <summary>
	/// Slides three buttons in 0.3 s apart, each with a pop sound. Each slide lasts 0.7 s, so the
	/// slides overlap.
	/// </summary>
	IEnumerator moveButtons()
	{
		
		GameObject.Find("DIALOGUE BOX POP").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.3f);
			iTween.MoveTo(GameObject.Find("morefun"),
			iTween.Hash("x",.4426745f,"easeType",iTween.EaseType.easeInOutBack, "time", .7f,
				"oncompletetarget", gameObject)); 
		
		yield return new WaitForSeconds(.3f);

		GameObject.Find("DIALOGUE BOX POP").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("sound"),
			iTween.Hash("x",1.636952f,"easeType",iTween.EaseType.easeInOutBack, "time", .7f,
				"oncompletetarget", gameObject)); 
		
		yield return new WaitForSeconds(.3f);

		GameObject.Find("DIALOGUE BOX POP").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("rate"),
			iTween.Hash("x",2.84f,"easeType",iTween.EaseType.easeInOutBack, "time", .7f,
				"oncompletetarget", gameObject)); 
		
	}
	/// <summary>
	/// The dialog shows only if RatingDialogs is false and isRatingFirstTime is already true. On
	/// the first launch the check fails and the flag is set at the end. From the second launch on,
	/// the dialog appears each time until rateUs stores RatingDialogs.
	/// </summary>
	public IEnumerator ShowRateUsDialog()
	{
		if(!PlayerPrefsX.GetBool("RatingDialogs")&&PlayerPrefsX.GetBool("isRatingFirstTime"))
		{
			GameObject.Find("mainmenu_ratingbox_popin-out").GetComponent<AudioSource>().Play();
			// This is set before the 1 s wait so the menu buttons are blocked during the delay as
			// well; Rating's handlers clear it.
			GameManager.Instance.isRatingDialog = true;
			yield return new WaitForSeconds(1.0f);
			iTween.MoveTo(GameObject.Find("RatingDialog"),
				iTween.Hash("position",new Vector3(0,0,0), "easeType",iTween.EaseType.easeOutBounce, "time", 1.0f,"oncompletetarget", gameObject)); 
			
			
			
		}
		
		PlayerPrefsX.SetBool("isRatingFirstTime", true);
	}

	

	/// <summary>
	/// The help dialog slides to x=0 over 1 s, and showHelp waits the same 1 s, so the first panel
	/// appears as the dialog arrives.
	/// </summary>
	void helpPressed()
	{
		ConsoliAds.Instance.LogScreen("help pressed");
		GameObject.Find("DIALOGUE BOX POP").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("HelpDialog"),
			iTween.Hash("x",0,"time", 1.0f,"easetype", iTween.EaseType.linear));
		StartCoroutine(showHelp());
	}
	
	/// <summary>
	/// Shows help1 to help4 at 1 s intervals, each with a pop sound and a 0.4 s punch on x; the
	/// last panel appears about 4 s after helpPressed.
	/// </summary>
	IEnumerator showHelp()
	{
		yield return new WaitForSeconds(1f);
		help1.SetActive(true);
		
		GameObject.Find("DIALOGUE BOX POP").GetComponent<AudioSource>().Play();
		iTween.PunchScale(help1,iTween.Hash("x",0.5f,"time", .4f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		help2.SetActive(true);

		GameObject.Find("DIALOGUE BOX POP").GetComponent<AudioSource>().Play();
		iTween.PunchScale(help2,iTween.Hash("x",0.5f,"time", .4f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);

		GameObject.Find("DIALOGUE BOX POP").GetComponent<AudioSource>().Play();
		help3.SetActive(true);
		iTween.PunchScale(help3,iTween.Hash("x",0.5f,"time", .4f,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);

		GameObject.Find("DIALOGUE BOX POP").GetComponent<AudioSource>().Play();
		help4.SetActive(true);
		iTween.PunchScale(help4,iTween.Hash("x",0.5f,"time", .4f,"easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// These four panels are set outside this code; Start and cancelHelp hide all four.
	/// </summary>
	public GameObject help1;
	public GameObject help2;
	public GameObject help3;
	public GameObject help4;
	
	/// <summary>
	/// Hides the panels and starts sliding the dialog off to x=-10.53, but GameScene is loaded in
	/// the same call.
	/// </summary>
	void cancelHelp()
	{
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		help1.SetActive(false);
		help2.SetActive(false);
		help3.SetActive(false);
		help4.SetActive(false);
		GameObject.Find("DIALOGUE BOX POP").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("HelpDialog"),
			iTween.Hash("x",-10.53f,"time", 1.0f,"easetype", iTween.EaseType.linear));
		Application.LoadLevel("GameScene");
	}
	/// <summary>
	/// Checks both flags, then sets isExitDialogShown, so a second tap during the 0.1 s wait or
	/// during the help sequence is ignored. Nothing on this path clears the flag before GameScene
	/// loads.
	/// </summary>
	IEnumerator playBtn()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			isExitDialogShown = true;
			GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find("lips").GetComponent<tk2dSprite>().SetSprite("exp2");
			ConsoliAds.Instance.LogScreen("play button" );
			yield return new WaitForSeconds (.1f);
			isExitDialogShown = true;
			helpPressed ();
		}
	}
	/// <summary>
	/// Raises the bubbles to sort order -30, emits fountain particles for 8 s, then restarts the
	/// logo pulse.
	/// </summary>
	IEnumerator logoBubles()
	{
		yield return new WaitForSeconds(.3f);
		GameObject.Find("logoBubles").GetComponent<Renderer>().sortingOrder=-30;
		GameObject.Find("Water Fountain").GetComponent<ParticleEmitter>().emit = true;
		yield return new WaitForSeconds(8f);
		GameObject.Find("Water Fountain").GetComponent<ParticleEmitter>().emit = false;
		titleAnim1();
	}
	/// <summary>
	/// Scales the logo to 1.05 over 1 s and hands off to titleAnim2, which scales it back to 1; the
	/// pair repeats for as long as this object runs them.
	/// </summary>
	void titleAnim1()
	{
		iTween.ScaleTo(GameObject.Find("logo"),
			iTween.Hash("x",1.05,"y",1.05,"time", 1.0f, "oncomplete", "titleAnim2",
				"oncompletetarget", gameObject )); 
	}
	void titleAnim2()
	{
		iTween.ScaleTo(GameObject.Find("logo"),
			iTween.Hash("x",1,"y",1,"time", 1.0f, "oncomplete", "titleAnim1",
				"oncompletetarget", gameObject )); 
	}
	void Update ()
	{
		// The orientation is set to landscape-left again on every frame.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Escape opens the dialog only when no dialog is up. The flag is set first so further
		// presses do nothing until exitNo clears it.
		if (Input.GetKeyDown (KeyCode.Escape) && !isExitDialogShown && !GameManager.Instance.isRatingDialog) {
			isExitDialogShown = true;
			GameObject.Find ("DIALOGUE BOX POP").GetComponent<AudioSource> ().Play ();
			// The black sheet covers the menu and the three menu buttons are disabled, so only yes
			// and no respond.
			GameObject.Find ("blackSheet").GetComponent<Renderer> ().enabled = true;
		
			GameObject.Find ("morefun").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("play").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("sound").GetComponent<tk2dButton> ().enabled = false;
		
			Debug.Log ("It is in update");
		
			GameObject.Find ("exitDialog").GetComponent<Renderer> ().enabled = true;
			GameObject.Find ("noBtn").GetComponent<Renderer> ().enabled = true;
			GameObject.Find ("yesBtn").GetComponent<Renderer> ().enabled = true;
		
			iTween.PunchScale (GameObject.Find ("exitDialog"),
				iTween.Hash ("x", 0.3, "y", 0.3, "time", 1,
					"oncompletetarget", gameObject));
		
			GameObject.Find ("noBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("yesBtn").GetComponent<tk2dButton> ().enabled = true;
		}
	}
	/// <summary>
	/// Undoes the Escape branch of Update: clears the flag, hides the overlay and dialog,
	/// re-enables the menu buttons and disables yes and no again.
	/// </summary>
	void exitNo()
	{
		isExitDialogShown = false;
		GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find("blackSheet").GetComponent<Renderer>().enabled=false;
		
		GameObject.Find("morefun").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("play").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("sound").GetComponent<tk2dButton>().enabled=true;
		
		Debug.Log("It is in update");
		
		GameObject.Find("exitDialog").GetComponent<Renderer>().enabled=false;
		GameObject.Find("noBtn").GetComponent<Renderer>().enabled=false;
		GameObject.Find("yesBtn").GetComponent<Renderer>().enabled=false;
		
		iTween.PunchScale(GameObject.Find("exitDialog"),
			iTween.Hash("x", 0.3 , "y", 0.3 , "time", 1,
				"oncompletetarget", gameObject));
		
		GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled=false;
	}
	void removeAdsBtn()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
			ConsoliAds.Instance.LogScreen ("removeAds Button Clicked");
			Debug.Log ("remove ads button pressed");
			// isMainMenu is set just before entering the store; this menu's Start sets it back to
			// false on return.
			GameManager.Instance.isMainMenu = true;
			Application.LoadLevel ("StoreScene");
		}
	}
	void exitYes()
	{
		GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
		isExitDialogShown = false;
		ConsoliAds.Instance.LogScreen("Exit Clicked" );
		
		Application.Quit();
	}

	/// <summary>
	/// Returns the plane to its Start state, with the Animator off and particles at -40, 3.5 s
	/// after plane() began a flight.
	/// </summary>
	IEnumerator resetPlane()
	{
		yield return new WaitForSeconds(3.5f);
		GameObject.Find("plane").GetComponent<Animator>().enabled=false;
		GameObject.Find("planeParticle").GetComponent<Renderer>().sortingOrder=-40;
	}
	/// <summary>
	/// Starts the flight animation and raises the particles to sort order 40 so they draw in front
	/// during the flight.
	/// </summary>
	void plane()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			GameObject.Find("plane").GetComponent<Animator>().enabled=true;
			GameObject.Find("planeParticle").GetComponent<Renderer>().sortingOrder = 40;
			GameObject.Find("planeParticle").GetComponent<ParticleEmitter>().emit = true;
			StartCoroutine (resetPlane ());
		}
	}
	public void buttonPressed()
	{
		Debug.Log("button pressed");
		// Loads by build index 2 rather than by scene name, and unlike the other handlers it
		// checks neither dialog flag.
		Application.LoadLevel (2);
	}
	public void storeButtonPressed()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			ConsoliAds.Instance.LogScreen("Store Button Clicked" );
			GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
			Debug.Log ("Store button pressed");
			GameManager.Instance.isMainMenu = true;
			Application.LoadLevel ("StoreScene");
		}
	}

	public void restoreButtonPressed()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			Debug.Log("Re Store button pressed");
			// Asks the Soomla store to restore earlier purchases; no result is handled in this
			// class.
			SoomlaStore.RestoreTransactions();
		}
	}
	public void removeAdsButtonPressed()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			ConsoliAds.Instance.LogScreen("Remove Ads Button Clicked" );
			Debug.Log("Remove Ads button pressed");
			GameManager.Instance.isMainMenu = true;
			Application.LoadLevel("StoreScene");
			GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Opens the rating dialog on demand. Unlike ShowRateUsDialog it ignores the RatingDialogs
	/// flag, and it plays the pop-in sound after the slide starts rather than before the wait.
	/// </summary>
	IEnumerator rateUsPressed()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			GameManager.Instance.isRatingDialog = true;
			yield return new WaitForSeconds (1.0f);
			iTween.MoveTo (GameObject.Find ("RatingDialog"),
				iTween.Hash ("position", new Vector3 (0, 0, 0), "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f,
					"oncompletetarget", gameObject));
			GameObject.Find ("mainmenu_ratingbox_popin-out").GetComponent<AudioSource> ().Play ();
		}
		
	}

	public void moreGamesButtonPressed()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
			ConsoliAds.Instance.LogScreen ("More Fun Button Clicked");
			
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Maple+Kite+Apps");
		}
	}
	void Leaderboard()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			Debug.Log ("top sale btn pressed");
			Social.ShowLeaderboardUI ();
		}
	}
	/// <summary>
	/// Toggles the saved IS_MUTE flag and AudioListener.pause together, keeping the sprite in step.
	/// The click sound is played only when unmuting.
	/// </summary>
	void soundBtn()
	{
		if (!GameManager.Instance.isRatingDialog&&!isExitDialogShown) {
			if (!PlayerPrefsX.GetBool ("IS_MUTE")) {
				PlayerPrefsX.SetBool ("IS_MUTE", true);
				GameObject.Find ("sound").GetComponent<tk2dSprite> ().SetSprite ("sound-off");
				AudioListener.pause = true;
			} else {
				PlayerPrefsX.SetBool ("IS_MUTE", false);
				GameObject.Find ("sound").GetComponent<tk2dSprite> ().SetSprite ("sound");
				AudioListener.pause = false;
				GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
