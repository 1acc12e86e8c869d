/*
 * Drives the final screen: a one-time rating dialog, a settings toggle, and home and replay
 * buttons. GameManager.Instance.isRatingDialog blocks home and replay while the rating dialog is
 * up. Replay opens a yes/no dialog that disables the four main buttons; replayYes resets and loads
 * scene 2, replayNo restores the screen.
 */
using UnityEngine;
using System.Collections;

public class FinalScene : MonoBehaviour {

	private GameObject finalHair2;
	private GameObject settingBtn;
	private GameObject finalBtns;
	/// <summary>
	/// True while finalBtns is shown; SettingButtonUp flips it together with the panel.
	/// </summary>
	private bool isSettingMenu;

	// Use this for initialization
	void Start () {
		Debug.Log ("in finaaaaaaal scene");
		// Found through the transform so the lookup also reaches a child that starts inactive,
		// which GameObject.Find would skip.
		finalBtns = GameObject.Find ("Btn_setting").transform.FindChild ("finalBtns").gameObject;
		StartCoroutine (ShowRateUsDialog ());
	}


	/// <summary>
	/// Shows the dialog only while the "RatingDialogs" preference is false, sliding it to the
	/// origin with a bounce after 1 s; it writes the separate "isRatingFirstTime" key in either
	/// case.
	/// </summary>
	public IEnumerator ShowRateUsDialog()
	{
		if (!PlayerPrefsX.GetBool("RatingDialogs")) {
			GameObject.Find ("DIALOGUE BOX POP").GetComponent <AudioSource>().Play();
			GameManager.Instance.isRatingDialog = true;
			yield return new WaitForSeconds (1f);
			iTween.MoveTo(GameObject.Find("RatingDialog"),iTween.Hash("position",new Vector3(0f,0,0), "easeType",iTween.EaseType.easeOutBounce,"time",1f,"oncompletetarget",transform.gameObject));
		}
		PlayerPrefsX.SetBool ("isRatingFirstTime", true);
	}
	// Update is called once per frame
	void Update () {
	}
	void SettingButtonUp () {
		GameObject.Find ("DIALOGUE BOX POP").GetComponent <AudioSource>().Play();
		if (!isSettingMenu) {
				isSettingMenu = true;				
				finalBtns.SetActive (true);
		} else {
				isSettingMenu = false;
				finalBtns.SetActive (false);
		}
	}
	/// <summary>
	/// The sound plays even while the rating dialog blocks the action; otherwise GameManager is
	/// reset and build index 1 loads.
	/// </summary>
	public void homeBtnPressed()
	{
		GameObject.Find ("btnSound").GetComponent <AudioSource>().Play();
		if(!GameManager.Instance.isRatingDialog){
		GameObject.Find ("btnSound").GetComponent <AudioSource>().Play();
		ConsoliAds.Instance.LogScreen("Home Button Clicked");
		Debug.Log("homeBtnPressed");
		GameManager.Instance.resetValues();
		Application.LoadLevel (1);
		}
	}
	/// <summary>
	/// Dims the screen, disables the main buttons and pops the yes/no dialog; it does nothing
	/// beyond the sound while the rating dialog is up.
	/// </summary>
	public void replayBtnPressed()
	{
		GameObject.Find ("DIALOGUE BOX POP").GetComponent <AudioSource>().Play();
		if(!GameManager.Instance.isRatingDialog){
		GameObject.Find ("btnSound").GetComponent <AudioSource>().Play();
		Debug.Log("replayBtnPressed");
		GameObject.Find("blackSheet").GetComponent <Renderer>().enabled = true;
		GameObject.Find("Btn_camera").GetComponent <tk2dButton>().enabled = false;
		GameObject.Find("Btn_facebook").GetComponent <tk2dButton>().enabled = false;
		GameObject.Find("Btn_Home").GetComponent <tk2dButton>().enabled = false;
		GameObject.Find("Btn_replay").GetComponent <tk2dButton>().enabled = false;

		GameObject.Find("replayDialog").GetComponent <Renderer>().enabled = true;
		GameObject.Find("noBtn").GetComponent <Renderer>().enabled = true;
		GameObject.Find("yesBtn").GetComponent <Renderer>().enabled = true;
		iTween.PunchScale(GameObject.Find("replayDialog"),iTween.Hash("x",0.3,"y",0.3,"time",1,"oncompletetarget",transform.gameObject));	
		GameObject.Find("noBtn").GetComponent <tk2dButton>().enabled = true;
		GameObject.Find("yesBtn").GetComponent <tk2dButton>().enabled = true;
		}
	}
	/// <summary>
	/// Restores everything replayBtnPressed changed, then resets GameManager and loads build index
	/// 2.
	/// </summary>
	void replayYes(){
		GameObject.Find ("btnSound").GetComponent <AudioSource>().Play();
		ConsoliAds.Instance.LogScreen("Replay Button Clicked");
		GameObject.Find("noBtn").GetComponent <tk2dButton>().enabled = false;
		GameObject.Find("yesBtn").GetComponent <tk2dButton>().enabled = false;
		GameObject.Find("noBtn").GetComponent <Renderer>().enabled = false;
		GameObject.Find("yesBtn").GetComponent <Renderer>().enabled = false;
		GameObject.Find("replayDialog").GetComponent <Renderer>().enabled = false;
		GameObject.Find("Btn_camera").GetComponent <tk2dButton>().enabled = true;
		GameObject.Find("Btn_facebook").GetComponent <tk2dButton>().enabled = true;
		GameObject.Find("Btn_Home").GetComponent <tk2dButton>().enabled = true;
		GameObject.Find("Btn_replay").GetComponent <tk2dButton>().enabled = true;
		GameObject.Find("blackSheet").GetComponent <Renderer>().enabled = false;
		GameManager.Instance.resetValues();
		Application.LoadLevel (2);
	}
	/// <summary>
	/// Restores the same state as replayYes but stays on this scene.
	/// </summary>
	void replayNo(){
		GameObject.Find ("btnSound").GetComponent <AudioSource>().Play();
		GameObject.Find("noBtn").GetComponent <tk2dButton>().enabled = false;
		GameObject.Find("yesBtn").GetComponent <tk2dButton>().enabled = false;
		GameObject.Find("noBtn").GetComponent <Renderer>().enabled = false;
		GameObject.Find("yesBtn").GetComponent <Renderer>().enabled = false;
		GameObject.Find("replayDialog").GetComponent <Renderer>().enabled = false;
		GameObject.Find("Btn_camera").GetComponent <tk2dButton>().enabled = true;
		GameObject.Find("Btn_facebook").GetComponent <tk2dButton>().enabled = true;
		GameObject.Find("Btn_Home").GetComponent <tk2dButton>().enabled = true;
		GameObject.Find("Btn_replay").GetComponent <tk2dButton>().enabled = true;
		GameObject.Find("blackSheet").GetComponent <Renderer>().enabled = false;

	}
}
