/*
 * Runs the gameplay scene: customers walk into three counter slots, a life bar ticks down for
 * each, and they leave when it runs out, counting as a miss if still pending. Start fills the
 * GameManager item lists and the pool of character ids 1 to 10, starts the looping background
 * tweens and calls in the first three customers. Each customer's departure calls in a replacement,
 * so the queue refills itself. Pause, store and close all set GameManager.isPauseGame and retag
 * every active character "pause", which stops its life bar until the tag returns to "play".
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class Gameplay : MonoBehaviour
{
	public GameObject settingGroup;
	/// <summary>
	/// Tracks whether settingGroup is open, so SettingBtn can toggle it.
	/// </summary>
	private bool isSettingGroup;
	/// <summary>
	/// Duration in seconds of a customer's walk in or out; the item bar slides use one seventh of
	/// it.
	/// </summary>
	public float charcaterMoveSpeed;
	/// <summary>
	/// Seconds between life bar ticks in decreaseLifeBar.
	/// </summary>
	public float lifeBarTime;
	/// <summary>
	/// Set while a pause, store or close dialog is up; most buttons ignore input while it is true.
	/// </summary>
	private bool isPause;
	/// <summary>
	/// The player's IS_MUTE choice from before pausePressed forced mute on, read back by resume.
	/// </summary>
	private bool isMuteBeforePause;
	private float savedTimeScale;
	/// <summary>
	/// Static, so every instance shares the last object name read by falseCondition.
	/// </summary>
	public static string name ;
	/// <summary>
	/// Local tally of misses in this scene, used only in the debug log.
	/// </summary>
	private int checkCount;

	/// <summary>
	/// Reads the current object name from GameManager and finds the child with that name in the
	/// matching item bar under "Objects". If that child is tagged "full", it retags it "refill";
	/// any other tag is left alone. The Contains checks are case-sensitive, so a name like
	/// "lollypop2" matches only the lowercase "lollypop" branch.
	/// </summary>
	public void falseCondition()
	{	
		name = GameManager.Instance.objectName;
		Debug.Log("Inside Condition: "+name);
		
		if(name.Contains("Candy"))
		{
			if(GameObject.Find("Objects").transform.FindChild("CandyItemBar").gameObject.transform.FindChild(name).tag == "full")
			{
				GameObject.Find("Objects").transform.FindChild("CandyItemBar").gameObject.transform.FindChild(name).tag = "refill";
		}
		}
		if(name.Contains("Jelly"))
		{
			if(GameObject.Find("Objects").transform.FindChild("JellyItemBar").gameObject.transform.FindChild(name).tag == "full")
			{
				GameObject.Find("Objects").transform.FindChild("JellyItemBar").gameObject.transform.FindChild(name).tag = "refill";
		}
		}
		if(name.Contains("Gummy"))
		{
			if(GameObject.Find("Objects").transform.FindChild("GummyItemBar").gameObject.transform.FindChild(name).tag == "full")
			{
				GameObject.Find("Objects").transform.FindChild("GummyItemBar").gameObject.transform.FindChild(name).tag = "refill";
		}
		}
		if(name.Contains("Chocolates"))
		{
			if(GameObject.Find("Objects").transform.FindChild("ChocolatesItemBar").gameObject.transform.FindChild(name).tag == "full")
			{
				GameObject.Find("Objects").transform.FindChild("ChocolatesItemBar").gameObject.transform.FindChild(name).tag = "refill";
		}
		}
		if(name.Contains("lollypop"))
		{
			if(GameObject.Find("Objects").transform.FindChild("LollypopItemBar").gameObject.transform.FindChild(name).tag == "full")
			{
				GameObject.Find("Objects").transform.FindChild("LollypopItemBar").gameObject.transform.FindChild(name).tag = "refill";
		}
	}

	}
/// <summary>
/// Every half second, logs whether the named child of "Objects" is being rendered, then starts
/// itself again.
/// </summary>
IEnumerator checkRender(){
		yield return new WaitForSeconds(0.5f);
			Debug.Log("rendere the object"+name+" "+GameObject.Find("Objects").transform.FindChild(name).GetComponent<Renderer>().enabled);

			StartCoroutine(checkRender());
		
}
	/// <summary>
	/// Each of these item buttons slides IconBar off to local x -12.6 and brings its own item bar
	/// to x 0. With charcaterMoveSpeed 7, the slide takes 1 second.
	/// </summary>
	void candyBtn()
	{
				iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",-12.6f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find("CandyItemBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
		}
	void jellyBtn()
	{
		iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",-12.6f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find("JellyItemBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
		}
	void gummyBtn()
	{
		iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",-12.6f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find("GummyItemBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
		}
	void chocoBtn()
	{
		iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",-12.6f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find("ChocolatesItemBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
		}
	void lollypopBtn()
	{
		iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",-12.6f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find("LollypopItemBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
		}

	/// <summary>
	/// Reverses the item button slide for whichever bar matches the object's name: IconBar returns
	/// to x 0 and that item bar moves out to x 9.8. Matching is on lowercase substrings, so "candy"
	/// does not match "Candy".
	/// </summary>
	void moveIconBar(GameObject obj)
	{
		if(obj.name.Contains("candy"))
		{
			iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find("CandyItemBar"), iTween.Hash("x",9.8f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));

		}
		if(obj.name.Contains("jelly"))
		{
			iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find("JellyItemBar"), iTween.Hash("x",9.8f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));

		
		}
		if(obj.name.Contains("gummy"))
		{
			iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find("GummyItemBar"), iTween.Hash("x",9.8f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));

		
		}
		if(obj.name.Contains("choco"))
		{
			iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find("ChocolatesItemBar"), iTween.Hash("x",9.8f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));

		
		}
		if(obj.name.Contains("lollypop"))
		{
			iTween.MoveTo (GameObject.Find("IconBar"), iTween.Hash("x",0f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find("LollypopItemBar"), iTween.Hash("x",9.8f,"islocal",true,"time",charcaterMoveSpeed/7,"easetype",iTween.EaseType.linear));

		
		}
	}
	void Start()
	{
		ConsoliAds.Instance.LogScreen("GamePlay Scene");
		// Reset the counters before rebuilding the lists below, so values from a previous round do
		// not carry over.
		GameManager.Instance.resetValues();
		GameManager.Instance.setCounter ();


		// The lists are recreated on every scene load, so a replay starts from fresh references to
		// this scene's objects.
		GameManager.Instance.candyItemList =new List<GameObject>();
		GameManager.Instance.chocoItemList=new List<GameObject>();
		GameManager.Instance.lollyPopItemList=new List<GameObject>();
		GameManager.Instance.jellyItemList=new List<GameObject>();
		GameManager.Instance.gummyItemList=new List<GameObject>();
		GameManager.Instance.characterArr=new List<Character>();
		
		GameManager.Instance.characterNumbrz=new List<int>();
		
		// GameObject.Find returns only active objects, so an item that is inactive or absent is
		// added as null.
		for(int i=1;i<=9;i++)
		{
			GameManager.Instance.candyItemList.Add(GameObject.Find("Candy"+i));
		}
		for(int i=1;i<=6;i++)
		{
			GameManager.Instance.chocoItemList.Add(GameObject.Find("Chocolates"+i));
		}
		for(int i=1;i<=6;i++)
		{
			GameManager.Instance.lollyPopItemList.Add(GameObject.Find("lollypop"+i));
		}
		for(int i=1;i<=5;i++)
		{
			GameManager.Instance.jellyItemList.Add(GameObject.Find("Jelly"+i));
		}
		for(int i=1;i<=3;i++)
		{
			GameManager.Instance.gummyItemList.Add(GameObject.Find("Gummy"+i));
		}
		// Ids 1 to 10 form the pool that callCharacter draws from and destroyCharcter returns to.
		for(int i=1;i<=10;i++)
		{
			GameManager.Instance.characterNumbrz.Add(i);
		}
		// The cars, clouds and birds loop endlessly as background motion.
		iTween.MoveTo (GameObject.Find("Cars"), iTween.Hash("x",14.6f,"islocal",true,"time",5.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find("cloud"), iTween.Hash("x",1.88f,"islocal",true,"time",15.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find("Birds"), iTween.Hash("x",3.91f,"islocal",true,"time",27.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));

		StartCoroutine(roadGirl1());
		StartCoroutine(callCustomers());


	}
	
	
	/// <summary>
	/// Puts the dragged object back at its saved position. It stays visible and clickable only if
	/// it is still tagged "full". After two waits totalling three seconds, the three coin particles
	/// and the coins are pushed to sorting order -40 so they fall behind the scene.
	/// </summary>
	IEnumerator attatchCollider()
	{
		GameObject obj = GameManager.Instance.DragableObj;
		Vector3 pos = GameManager.Instance.DragableObjPos;
		if (obj.tag == "full") {			
			obj.GetComponent<Renderer>().enabled = true;
			obj.GetComponent<BoxCollider>().enabled = true;
			obj.GetComponent<Renderer>().sortingOrder = 32;
		} else {
			obj.GetComponent<Renderer>().enabled = false;
			obj.GetComponent<BoxCollider>().enabled = false;
		}
		obj.transform.position = new Vector2 (pos.x,pos.y);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(2f);
		GameObject.Find ("coinParticle1").GetComponent<Renderer>().sortingOrder = -40;
		GameObject.Find ("coinParticle2").GetComponent<Renderer>().sortingOrder = -40;
		GameObject.Find ("coinParticle3").GetComponent<Renderer>().sortingOrder = -40;
		GameObject.Find ("coins").GetComponent<Renderer>().sortingOrder = -40;
		
	}
	
	/// <summary>
	/// Brings in the first three customers. Integer Random.Range excludes its upper bound, so the
	/// gaps are 1 to 2 seconds and then 1 to 5 seconds.
	/// </summary>
	IEnumerator callCustomers()
	{
		yield return new WaitForSeconds(1);
		callCharacter();
		
		yield return new WaitForSeconds(Random.Range(1,3));
		callCharacter();
		yield return new WaitForSeconds(Random.Range(1,6));
		callCharacter();
		
	}
	
	/// <summary>
	/// Draws a random id from the pool and removes it, so no two customers on screen share an id.
	/// The customer goes to the first slot tagged "unfilled", in the order pos1, pos2, pos3. When
	/// it arrives, increaseZOrder raises it above the counter. If every slot is filled, no move is
	/// started, but the customer is still recorded and its life bar still runs.
	/// </summary>
	void callCharacter(){
		
		Character ch=new Character();
		
		// The pool must not be empty, or Random.Range(0,0) returns 0 and the index is out of range.
		int rand=Random.Range(0,GameManager.Instance.characterNumbrz.Count);
		GameObject obj=ch.setCharacter(GameManager.Instance.characterNumbrz[rand]);
		GameManager.Instance.characterNumbrz.RemoveAt(rand);
		// Parenting the customer to this object keeps it inside the gameplay hierarchy. The "play"
		// tag lets decreaseLifeBar tick for it.
		obj.transform.parent=this.gameObject.transform;
		obj.tag ="play";
		if(GameObject.Find("pos1").tag=="unfilled")
		{
			GameObject.Find("pos1").tag="filled";
			ch.xPos=1;
			iTween.MoveTo (obj, iTween.Hash("x",GameObject.Find("pos1").transform.position.x,"oncomplete","increaseZOrder","oncompletetarget",this.gameObject,"oncompleteparams",obj,"time",charcaterMoveSpeed,"easetype",iTween.EaseType.linear));
			
		}
		else
		{
			if(GameObject.Find("pos2").tag=="unfilled")
			{
				GameObject.Find("pos2").tag="filled";
				ch.xPos=2;
				iTween.MoveTo (obj, iTween.Hash("x",GameObject.Find("pos2").transform.position.x,"oncomplete","increaseZOrder","oncompletetarget",this.gameObject,"oncompleteparams",obj,"time",charcaterMoveSpeed,"easetype",iTween.EaseType.linear));
				
			}
			else
			{
				if(GameObject.Find("pos3").tag=="unfilled")
				{
					GameObject.Find("pos3").tag="filled";
					ch.xPos=3;
					iTween.MoveTo (obj, iTween.Hash("x",GameObject.Find("pos3").transform.position.x,"oncomplete","increaseZOrder","oncompletetarget",this.gameObject,"oncompleteparams",obj,"time",charcaterMoveSpeed,"easetype",iTween.EaseType.linear));
					
				}
				
			}
		}
		GameManager.Instance.characterArr.Add(ch);
		StartCoroutine(decreaseLifeBar(ch,obj));
		
	}
	/// <summary>
	/// Gives the customer a run of consecutive sorting orders so its parts stack in order. The root
	/// gets 22, children 0 to 2 get 23, 24 and 25, and each child of child 2 gets 26 onward. The
	/// prefab needs at least three children.
	/// </summary>
	void increaseZOrder(GameObject chObj){
		int zPos=21;
		chObj.GetComponent<Renderer>().sortingOrder=++zPos;
		for(int i=0;i<3;i++){
			chObj.transform.GetChild(i).GetComponent<Renderer>().sortingOrder=++zPos;
		}
		for(int i=0;i<chObj.transform.GetChild(2).gameObject.transform.childCount;i++){
			chObj.transform.GetChild(2).gameObject.transform.GetChild(i).GetComponent<Renderer>().sortingOrder=++zPos;
		}
	}
	/// <summary>
	/// Same layering as increaseZOrder but starting lower: root 17, children 18 to 20, then 21
	/// onward. This drops a leaving customer behind the counter.
	/// </summary>
	void decreaseZOrder(GameObject chObj){
		int zPos=16;
		chObj.GetComponent<Renderer>().sortingOrder=++zPos;
		for(int i=0;i<3;i++){
			chObj.transform.GetChild(i).GetComponent<Renderer>().sortingOrder=++zPos;
		}
		for(int i=0;i<chObj.transform.GetChild(2).gameObject.transform.childCount;i++){
			chObj.transform.GetChild(2).gameObject.transform.GetChild(i).GetComponent<Renderer>().sortingOrder=++zPos;
		}
	}
	
	void updateMissedCounter(){
		
	}
	
	/// <summary>
	/// While the customer is tagged "play", each tick waits lifeBarTime and then advances its life
	/// bar. Once lifeCounter passes 10, the customer frees its slot, drops its layering and walks
	/// off to x 13. A replacement is called at once. Under any other tag, such as "pause", it only
	/// waits and checks again.
	/// </summary>
	IEnumerator decreaseLifeBar(Character obj,GameObject ch){
		if(ch.tag=="play"){
			yield return new WaitForSeconds(lifeBarTime);
			if(obj.lifeCounter<=10){
				obj.animateLifeBar();
				StartCoroutine(decreaseLifeBar(obj,ch));
			}
			else{
				GameObject.Find("pos"+obj.xPos).tag="unfilled";
				decreaseZOrder(ch);
				iTween.MoveTo (ch, iTween.Hash("x",13f,"time",charcaterMoveSpeed,"easetype",iTween.EaseType.linear));
				// Clearing isCheckMiss counts this customer's miss only once. Random.Range(1,4)
				// picks one of failed1 to failed3.
				if(obj.isCheckMiss)
				{
					obj.isCheckMiss = false;
					checkCount++;
					GameManager.Instance.missedCount++;
					Debug.Log("Count : "+checkCount+" missed Count"+GameManager.Instance.missedCount);
					int ranq = Random.Range(1,4);
					GameObject.Find("failed"+ranq).GetComponent<AudioSource>().Play();
				}
				StartCoroutine(destroyCharcter(obj,ch));
				callCharacter();
			}
		}
		else{
			yield return new WaitForSeconds(lifeBarTime);
			StartCoroutine(decreaseLifeBar(obj,ch));
		}
	}
	
	/// <summary>
	/// Waits as long as the exit walk takes, then returns the id to the pool, forgets the customer
	/// and destroys its object.
	/// </summary>
	IEnumerator destroyCharcter(Character ch,GameObject obj){
		yield  return new WaitForSeconds(charcaterMoveSpeed);
		GameManager.Instance.characterNumbrz.Add(ch.idNo);
		GameManager.Instance.characterArr.Remove(ch);
		Destroy(obj);
	}
	
	
	/// <summary>
	/// roadGirl1 and roadGirl2 each name the other as their tween's oncomplete, so the two walkers
	/// take turns crossing after a random delay of 0 to 5 or 0 to 7 seconds.
	/// </summary>
	IEnumerator roadGirl1(){
		yield return new WaitForSeconds(Random.Range(0f,5f));
		GameObject.Find("RoadGirl1").transform.localPosition = new Vector2(0.111f,0f);
		iTween.MoveTo (GameObject.Find("RoadGirl1"), iTween.Hash("x",-2.89f,"time",5.5f,"easetype",iTween.EaseType.linear,"oncomplete","roadGirl2","oncompletetarget",this.gameObject));
		
	}
	IEnumerator roadGirl2(){
		yield return new WaitForSeconds(Random.Range(0f,7f));
		GameObject.Find("RoadGirl2").transform.localPosition = new Vector2(-0.2f,0f);
		iTween.MoveTo (GameObject.Find("RoadGirl2"), iTween.Hash("x",3.363f,"time",5.5f,"easetype",iTween.EaseType.linear,"oncomplete","roadGirl1","oncompletetarget",this.gameObject));
	}

	/// <summary>
	/// Toggles the settings panel. On opening, it sets the sound button sprite to match the saved
	/// IS_MUTE flag.
	/// </summary>
	void SettingBtn(){
		if(!isSettingGroup){
			isSettingGroup = true;
			settingGroup.SetActive(true);

			if(PlayerPrefsX.GetBool("IS_MUTE") == true)
			{
				GameObject.Find("soundBtn").GetComponent<tk2dSprite>().SetSprite("sound-off");
				
			}
			else
			{
				GameObject.Find("soundBtn").GetComponent<tk2dSprite>().SetSprite("sound");
				
			}
		}
		else{
			isSettingGroup = false;
			settingGroup.SetActive(false);
		}
	}

	

	/// <summary>
	/// Flips IS_MUTE and AudioListener.pause together. The click sound plays only when unmuting,
	/// after the listener is unpaused.
	/// </summary>
	void soundPressed()
	{
		if(!isPause){
			if(PlayerPrefsX.GetBool("IS_MUTE") == false)
			{
				PlayerPrefsX.SetBool("IS_MUTE",true);
				GameObject.Find("soundBtn").GetComponent<tk2dSprite>().SetSprite("sound-off");
				AudioListener.pause=true;
			}
			else
			{
				PlayerPrefsX.SetBool("IS_MUTE",false);
				GameObject.Find("soundBtn").GetComponent<tk2dSprite>().SetSprite("sound");
				AudioListener.pause=false;
				
				GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
			}
		}
		
	}
	
	void homePressed()
	{
		if(!isPause){
			Application.LoadLevel("MainMenu");
			GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		}
		
	}

	/// <summary>
	/// Not gated by isPause, so it also works from the pause dialog.
	/// </summary>
	void replayPressed()
	{
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.resetValues();
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Pauses every active customer and raises GameManager.playStoreScene. Update resumes the game
	/// when GameManager.pauseStoreScene comes back set.
	/// </summary>
	void storePressed()
	{
		if(!isPause){
			GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
			isPause = true;
			GameManager.Instance.isPauseGame = true;
			
			for(int i =0;i<GameManager.Instance.characterArr.Count;i++)
			{
				Character ch=GameManager.Instance.characterArr[i];
				ch.newCharacter.tag = "pause";
			}
			GameManager.Instance.playStoreScene = true;
		}
	}
	/// <summary>
	/// Shows an ad and pauses the game. The shutter then drops to y 0, and its oncomplete slides in
	/// the close dialog. Served, missed and total coin counts are filled in at once.
	/// </summary>
	void ClosePressed()
	{
		if(!isPause){
			ConsoliAds.Instance.ShowAd(3);
			GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
			GameManager.Instance.isPauseGame = true;
			isPause = true;
			iTween.MoveTo(GameObject.Find("Shutter"),iTween.Hash("y",0,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","showCloseDialog","oncompletetarget",this.gameObject));
			GameObject.Find("servedCount").GetComponent<tk2dTextMesh>().text = string.Empty+GameManager.Instance.servedCount;
			GameObject.Find("missedCount").GetComponent<tk2dTextMesh>().text = string.Empty+GameManager.Instance.missedCount;
			GameObject.Find("TotalCount").GetComponent<tk2dTextMesh>().text = string.Empty+PlayerPrefs.GetInt("coinsEarned");
		}
	}
	
	void mainMenuPressed()
	{
		// Unpausing the listener here keeps audio from staying paused after leaving from the pause
		// dialog.
		AudioListener.pause=false;
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel("MainMenu");
	}
	
	void showCloseDialog()
	{
		GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("closeDialog"),iTween.Hash("x",0,"time",2f,"easetype",iTween.EaseType.linear));
	}
	
	void resume()
	{
		AudioListener.pause=isMuteBeforePause;
		// Resuming puts back the player's own mute choice, kept by pausePressed before it set the
		// flag to silence the game.
		PlayerPrefsX.SetBool("IS_MUTE",isMuteBeforePause);
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		isPause = false;
		iTween.MoveTo(GameObject.Find("pauseDialog"),iTween.Hash("x",-12f,"time",2f,"easetype",iTween.EaseType.linear));
		GameManager.Instance.isPauseGame = false;
		// Retagging every customer "play" lets their decreaseLifeBar loops start ticking again.
		for(int i =0;i<GameManager.Instance.characterArr.Count;i++)
		{
			Character ch=GameManager.Instance.characterArr[i];
			ch.newCharacter.tag = "play";
		}
	}
	
	void pausePressed()
	{
		if(!isPause){
			ConsoliAds.Instance.ShowAd(1);
			// Saves the current mute choice before forcing mute on, so resume can restore it.
			isMuteBeforePause = PlayerPrefsX.GetBool("IS_MUTE");
			PlayerPrefsX.SetBool("IS_MUTE",true);
			AudioListener.pause=true;
			GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
			GameManager.Instance.isPauseGame = true;
			isPause = true;
			for(int i =0;i<GameManager.Instance.characterArr.Count;i++)
			{
				Character ch=GameManager.Instance.characterArr[i];
				ch.newCharacter.tag = "pause";
				
			}
			GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("pauseDialog"),iTween.Hash("x",0,"time",2f,"easetype",iTween.EaseType.linear));
		}
	}
	
	
	// Update is called once per frame
	
	
	void Update(){
		// Consumes the one-shot flag set on return from the store and resumes all customers.
		// setCounter is called once per customer inside the loop, so it is not called at all when
		// none are present.
		if(GameManager.Instance.pauseStoreScene){
			GameManager.Instance.pauseStoreScene = false;
			for(int i =0;i<GameManager.Instance.characterArr.Count;i++)
			{
				Character ch=GameManager.Instance.characterArr[i];
				ch.newCharacter.tag = "play";
				GameManager.Instance.setCounter();
			}
			GameManager.Instance.isPauseGame  = false;
			isPause = false;

		}
		
	}
	
}
