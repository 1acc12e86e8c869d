/*
 * Handles dragging an item onto waiting characters and the whole served-order sequence that
 * follows. OnMouseDown records the start position and grip offset. OnMouseDrag moves the item and
 * checks it against each character's order slots. A match removes the slot, and the last match
 * starts the chain orderCompleted → moveToCounter → destroyCharcter, which pays coins, walks the
 * character out, frees its slot and asks for the next one. The item's identity and home position
 * are handed to attatchCollider through GameManager.Instance.DragableObj and DragableObjPos rather
 * than through parameters.
 */
using UnityEngine;
using System.Collections;
using System;

[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour 
{
	/// <summary>
	/// Only x and y are copied on press; OnMouseUp, orderCompleted and attatchCollider use it to
	/// snap the item back home.
	/// </summary>
	private Vector3 initialPos;
	private Vector3 screenPoint;
	private Vector3 offset;
	/// <summary>
	/// Drag gate: set true on press only for the clothing-named items below, and cleared on a
	/// matching drop so later drag frames neither move the item nor deliver it twice.
	/// </summary>
	bool isMouseUp;
	/// <summary>
	/// Sorting order captured on press so OnMouseUp can restore it after the temporary 33.
	/// </summary>
	int sortingOrder;
	/// <summary>
	/// Lets updateCounter report to GameManager at most once per press; OnMouseDown re-arms it for
	/// clothing items.
	/// </summary>
	private bool isdestroy = true;
	int i = 13;

	/// <summary>
	/// Raised in press, drag and release order from OnMouseDown, OnMouseDrag and OnMouseUp.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent; 
	
	void OnMouseDown()
	{
		initialPos.x = transform.position.x;
		initialPos.y = transform.position.y;	
		sortingOrder = gameObject.GetComponent<Renderer> ().sortingOrder;
		// Offset between the object and the cursor's world point, so dragging keeps the grab point
		// under the cursor instead of jumping the object's centre to it.
		offset =
			gameObject.transform.position -
				Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));	
		Cursor.visible = false;
		if (ActionDownEvent != null)
			ActionDownEvent ();

		// Only names containing one of these five words become draggable; other objects still
		// raise events and change sorting order but OnMouseDrag will not move them.
		if(gameObject.name.Contains("shoe")||gameObject.name.Contains("belt")||
			gameObject.name.Contains("cap")||gameObject.name.Contains("uniform")||
			gameObject.name.Contains("tie")){         
			isMouseUp = true;
			isdestroy = true;
		// Integer Random.Range excludes the maximum, so r is 1 to 4 and one of itemSelect1 to
		// itemSelect4 plays.
		int r = UnityEngine.Random.Range (1, 5);
		GameObject.Find ("itemSelect" + r).GetComponent <AudioSource>().Play();

		}
		// Draws the held item above the character parts, whose orders decreaseZOrder numbers from
		// 17 upward.
		gameObject.GetComponent<Renderer>().sortingOrder = 33;
	}
	/// <summary>
	/// Toggles alpha between 1 and 0 every 0.3 s, three blinks in 1.5 s, and leaves the sprite
	/// transparent.
	/// </summary>
	IEnumerator indicatorBlinking(GameObject obj){
		obj.GetComponent<tk2dSprite> ().color = new Color(1,1,1,1);
		yield return new WaitForSeconds (0.3f);
		obj.GetComponent<tk2dSprite> ().color = new Color(1,1,1,0);
		yield return new WaitForSeconds (0.3f);
		obj.GetComponent<tk2dSprite> ().color = new Color(1,1,1,1);
		yield return new WaitForSeconds (0.3f);
		obj.GetComponent<tk2dSprite> ().color = new Color(1,1,1,0);
		yield return new WaitForSeconds (0.3f);
		obj.GetComponent<tk2dSprite> ().color = new Color(1,1,1,1);
		yield return new WaitForSeconds (0.3f);
		obj.GetComponent<tk2dSprite> ().color = new Color(1,1,1,0);
	}
	/// <summary>
	/// Undoes animateRewardBtn five seconds later: hides the reward animation and button, stops
	/// their tweens and disables the button.
	/// </summary>
	IEnumerator hideRewardAnim(){
		yield return new WaitForSeconds (5f);
		GameObject.Find ("rewardAnim").GetComponent<Renderer> ().enabled = false;
		GameObject.Find ("rewardAnim").GetComponent<tk2dSpriteAnimator> ().Stop ();
		iTween.Stop(GameObject.Find("rewardedBtn"));
		GameObject.Find ("rewardedBtn").GetComponent<Renderer> ().enabled = false;
		GameObject.Find ("rewardedBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("rewardedBtn").transform.GetChild (0).GetComponent<Renderer> ().enabled = false;
	}
	/// <summary>
	/// Signature matches tk2dSpriteAnimator.AnimationCompleted; orderCompleted assigns it, so it
	/// runs when the reward animation ends, shows the button with a zoom pulse and schedules
	/// hideRewardAnim.
	/// </summary>
	void animateRewardBtn(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
		
		iTween.Stop(GameObject.Find("rewardedBtn"));
		GameObject.Find ("rewardedBtn").GetComponent<Renderer> ().enabled = true;
		GameObject.Find ("rewardedBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("rewardedBtn").transform.GetChild (0).GetComponent<Renderer> ().enabled = true;
		Utils.ZoomInOutModifier (GameObject.Find ("rewardedBtn"), 0.3f, 0.9f, 0.9f, 1);
		StartCoroutine (hideRewardAnim ());
	}
	/// <summary>
	/// Counts served orders and plays the reward on every fifth: servedCount 4 becomes 5, passes
	/// the check and resets to 0.
	/// </summary>
	IEnumerator orderCompleted(Character chObjec){
		chObjec.newCharacter.tag = "pause";
		GameManager.Instance.servedCount++;
		if ( GameManager.Instance.servedCount >= 5) {
			GameManager.Instance.servedCount = 0;
			GameObject.Find ("rewardAnim").GetComponent<Renderer> ().enabled = true;
			GameObject.Find ("rewardAnim").GetComponent<tk2dSpriteAnimator>().Play ();
			GameObject.Find ("rewardAnim").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = animateRewardBtn;
			GameObject.Find ("dialogApear").GetComponent <AudioSource>().Play();



		}
		// Clearing this makes OnMouseDrag ignore this character's remaining slots from now on.
		chObjec.isCheckMiss = false;
		float myPos;
		myPos = chObjec.xPos;	
		GameObject.Find ("coins").GetComponent<Renderer> ().sortingOrder = 40;
		// Coins restart from the same point on each order, then fly in two legs: up-left over 0.3
		// s, then down-right over 1 s after the 0.3 s wait.
		GameObject.Find ("coins").transform.position = new Vector2 (2.58f,-0.32f);
		iTween.MoveTo(GameObject.Find("coins"), iTween.Hash("x",-5f, "y",1.26f, "time",0.3f, "easetype",iTween.EaseType.linear));
		// The item goes home with its collider off; attatchCollider turns it back on only if the
		// item is tagged "full".
		transform.position = new Vector2(initialPos.x, initialPos.y);			
		(gameObject.GetComponent("BoxCollider") as Collider).enabled = false;
		chObjec.newCharacter.GetComponent <Renderer>().sortingOrder =  10;
		// attatchCollider reads these two fields, so they must be set before the coroutine is
		// started.
		GameManager.Instance.DragableObj = gameObject;
		GameManager.Instance.DragableObjPos = initialPos;
		StartCoroutine(attatchCollider ());
		decreaseZOrder (chObjec.newCharacter);
		// Child 1 shows the happy face, and child 2 (the order slots) and its first child are
		// hidden.
		chObjec.newCharacter.transform.GetChild (1).gameObject.GetComponent<tk2dSprite> ().SetSprite("ch" + chObjec.idNo + "_happy");
		chObjec.newCharacter.transform.GetChild (2).GetComponent <Renderer>().enabled = false;
		chObjec.newCharacter.transform.GetChild (2).transform.GetChild (0).GetComponent <Renderer>().enabled = false;
		yield return new WaitForSeconds (0.3f);
		// Second coin leg starts after the 0.3 s wait, when the first leg has ended.
		iTween.MoveTo(GameObject.Find("coins"), iTween.Hash("x",4.43f, "y",-2.25f, "time",1f, "easetype",iTween.EaseType.linear));			
		StartCoroutine (moveToCounter (chObjec));
	}
	/// <summary>
	/// Runs synchronously up to the wait: it restores the handed-over item from GameManager and
	/// renames the "gp" object so later Find("GamePlay") calls resolve.
	/// </summary>
	IEnumerator attatchCollider(){
		GameObject obj = GameManager.Instance.DragableObj;
		Vector3 pos = GameManager.Instance.DragableObjPos;
		if(obj.tag == "full"){
			obj.GetComponent<Renderer>().enabled = true;
			(obj.GetComponent("BoxCollider")as Collider).enabled = true;
		}else{
			(obj.GetComponent("BoxCollider")as Collider).enabled = false;
		}
		obj.transform.position = new Vector2(pos.x,pos.y);
		GameObject gm = GameObject.FindGameObjectWithTag("gp");
		gm.transform.name = "GamePlay";
		// 1.9 s covers the 0.3 s and 1 s coin moves, one after the other, before the coins
		// drop behind everything.
		yield return new WaitForSeconds (1.9f);
		GameObject.Find ("coins").GetComponent<Renderer> ().sortingOrder = -40;
	}	
	/// <summary>
	/// Also renames this object to GameManager.Instance.objectName, then flips that child of
	/// "Objects" from "full" to "refill" with its name+"B" sprite; storeAnimating makes the store
	/// button pulse start only once.
	/// </summary>
	void falseCondition(){
		name = GameManager.Instance.objectName;
		if (GameObject.Find ("Objects").transform.FindChild(name).gameObject.tag=="full"){
			GameObject.Find("Objects").transform.FindChild(name).gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild(name).GetComponent <tk2dSprite>().SetSprite(name + "B");
			if(!GameManager.Instance.storeAnimating){
				GameManager.Instance.storeAnimating = true;
				Utils.ZoomInOutModifier (GameObject.Find ("storeBtn"), 0.5f, 1.1f, 1.1f, 1.1f);
			}
		}
		GameObject gameplay = GameObject.FindGameObjectWithTag("gp");
		gameplay.transform.name = "GamePlay";
	}
	/// <summary>
	/// Ids 0–5 walk facing forward with eyes and lips repositioned, while higher ids play their
	/// back clip. Ids above 5 tween in moveSpeed/3 but still wait the full moveSpeed, so with
	/// moveSpeed 3 they arrive after 1 s and idle 2 s.
	/// </summary>
	IEnumerator moveToCounter(Character obj){
		obj.newCharacter.GetComponent <Renderer>().sortingOrder = 13;
		if (obj.idNo < 6) {
			Vector2 tempPos = Vector2.zero;	
			obj.newCharacter.GetComponent <tk2dSprite> ().FlipX = false;			
			obj.newCharacter.GetComponent <tk2dSpriteAnimator>().Play("ch" + obj.idNo + "walk");
			obj.newCharacter.transform.GetChild (0).gameObject.GetComponent <tk2dSprite>().FlipX = false;	
			obj.newCharacter.transform.GetChild (0).gameObject.transform.localPosition = obj.getEyesPos(obj.idNo);
			obj.newCharacter.transform.GetChild (1).gameObject.GetComponent <tk2dSprite>().FlipX = false;
			obj.newCharacter.transform.GetChild (1).gameObject.transform.localPosition = obj.getLipsPos(obj.idNo);
		} else {
				obj.newCharacter.GetComponent <tk2dSpriteAnimator> ().Play ("ch" + obj.idNo + "back");
		}

		obj.newCharacter.transform.GetChild (0).gameObject.GetComponent <Renderer>().enabled = false;
		obj.newCharacter.transform.GetChild (1).gameObject.GetComponent <Renderer>().enabled = false;
		Vector2 pos = Vector2.zero;	
		// Counter target is the object named "posFinal" plus the character's column.
		pos = (Vector2)GameObject.Find("posFinal" + obj.xPos).transform.localPosition;
		if (obj.idNo > 5) {
			iTween.ScaleTo (obj.newCharacter, iTween.Hash ("x", 0.8f, "y", 0.8f, "islocal", true, "time", GameManager.Instance.moveSpeed / 3, "easetype", iTween.EaseType.linear));		
			iTween.MoveTo (obj.newCharacter, iTween.Hash ("x", pos.x, "y", pos.y, "islocal", true, "time", GameManager.Instance.moveSpeed / 3, "easetype", iTween.EaseType.linear));
		} else {
			iTween.ScaleTo (obj.newCharacter, iTween.Hash ("x", 0.8f, "y", 0.8f, "islocal", true, "time", GameManager.Instance.moveSpeed, "easetype", iTween.EaseType.linear));	
			iTween.MoveTo (obj.newCharacter, iTween.Hash ("x", pos.x, "y", pos.y, "islocal", true, "time", GameManager.Instance.moveSpeed, "easetype", iTween.EaseType.linear));
		}
		yield return new WaitForSeconds (GameManager.Instance.moveSpeed);

		if (obj.idNo > 5) {
			obj.newCharacter.GetComponent <tk2dSpriteAnimator> ().Stop ();
			} else {
			obj.newCharacter.GetComponent <tk2dSpriteAnimator> ().StopAndResetFrame ();
			obj.newCharacter.transform.GetChild (0).gameObject.GetComponent <Renderer>().enabled = true;
			obj.newCharacter.transform.GetChild (1).gameObject.GetComponent <Renderer>().enabled = true;
		}
	
		iTween.Stop(obj.newCharacter);
		// Emma animates for one second and then rests on sprite "g1".
		GameObject.Find ("Emma").GetComponent <tk2dSpriteAnimator> ().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("Emma").GetComponent <tk2dSpriteAnimator>().Stop();
		GameObject.Find ("Emma").GetComponent <tk2dSprite>().SetSprite("g1");
					//add a sprite bag
		tk2dSprite bagSpr =new GameObject("bag"){transform = { parent = obj.newCharacter.transform}}.AddComponent<tk2dSprite>();
		bagSpr.GetComponent<tk2dSprite>().Collection = GameObject.Find("bg").GetComponent<tk2dSprite>().Collection;
		bagSpr.SetSprite("b1");
		bagSpr.transform.localScale = new Vector3(1,1,0);
		bagSpr.transform.localPosition = obj.getBagPos(obj.idNo);
		bagSpr.SortingOrder = 19;
		if (obj.idNo < 6) {
			obj.newCharacter.GetComponent <tk2dSpriteAnimator> ().Play ("ch" + obj.idNo + "back");
			obj.newCharacter.transform.GetChild (0).gameObject.GetComponent <Renderer>().enabled = true;
			obj.newCharacter.transform.GetChild (1).gameObject.GetComponent <Renderer>().enabled = true;
		} else {
				obj.newCharacter.GetComponent <tk2dSpriteAnimator> ().Play ("ch" + obj.idNo + "back");
		}
		decreaseZOrder (obj.newCharacter);
		pos  = obj.getBodyPos(obj.idNo);
		iTween.MoveTo(obj.newCharacter,iTween.Hash("x",pos.x, "y",pos.y, "islocal",true, "time",GameManager.Instance.moveSpeed, "easetype",iTween.EaseType.linear));
		iTween.ScaleTo(obj.newCharacter,iTween.Hash("x",0.5f, "y",0.5f, "islocal",true, "time",GameManager.Instance.moveSpeed, "easetype",iTween.EaseType.linear));			
		// The door is turned while the character walks back to its body position at half scale.
		GameObject.Find("GamePlay").SendMessage("turnDoor");
		// Every child must have a Renderer; all are hidden, then only child index 3 is shown
		// again.
		for(int i = 0; i < obj.newCharacter.transform.childCount;i++){
			obj.newCharacter.transform.GetChild (i).gameObject.GetComponent <Renderer>().enabled = false;
		}
		obj.newCharacter.transform.GetChild (3).gameObject.GetComponent <Renderer>().enabled = true;
		StartCoroutine (destroyCharcter (obj, obj.newCharacter,false));
	}
	/// <summary>
	/// After one moveSpeed, returns the id to characterNumbrz, drops the character from
	/// characterArr and destroys it; after another, frees slot "pos"+xPos and asks GamePlay for the
	/// next character.
	/// </summary>
	IEnumerator destroyCharcter(Character ch, GameObject obj,bool val){
		yield return new WaitForSeconds (GameManager.Instance.moveSpeed);		
		GameManager.Instance.characterNumbrz.Add(ch.idNo);
		GameManager.Instance.characterArr.Remove (ch);
		Destroy (obj);
		yield return new WaitForSeconds (GameManager.Instance.moveSpeed);
		GameObject.Find ("pos" + ch.xPos).tag = "unfilled";
		GameObject.Find("GamePlay").SendMessage("callCharacter");
	}
	/// <summary>
	/// Numbers sorting orders upward from 17: root 17, children 0–2 get 18–20, and child 2's
	/// children follow. With two slots they get 21 and 22, so at least three children with
	/// Renderers are required.
	/// </summary>
	void decreaseZOrder(GameObject chObj){
		int sortingOrderTemp = 16;
		chObj.GetComponent <Renderer>().sortingOrder = ++sortingOrderTemp;
		for(int i = 0; i < 3;i++){
			chObj.transform.GetChild (i).GetComponent <Renderer>().sortingOrder = ++sortingOrderTemp;
		}
		for(int i = 0; i < chObj.transform.GetChild(2).gameObject.transform.childCount;i++){
			chObj.transform.GetChild (2).gameObject.transform.GetChild (i).GetComponent <Renderer>().sortingOrder = ++sortingOrderTemp;
		}
	}
	void OnMouseDrag()
	{
		if (isMouseUp == true) {		
			Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);			
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			transform.position = curPosition;
			if (ActionMoveEvent != null)
				ActionMoveEvent ();
			for (int i = 0; i < GameManager.Instance.characterArr.Count; i++) {
				Character obj = GameManager.Instance.characterArr [i];
				for (int k = 0; k < obj.newCharacter.transform.GetChild(2).gameObject.transform.childCount; k++) {
					GameObject dbTemp = obj.newCharacter.transform.GetChild (2).transform.GetChild (k).gameObject;
					if (dbTemp.GetComponent<Collider> ()) {
						// A delivery needs overlapping bounds, an unpaused game, a character still
						// waiting, and a slot whose name equals this item's name.
						if ((((gameObject.GetComponent ("BoxCollider") as Collider).bounds)).Intersects ((dbTemp.GetComponent<Collider> ()).bounds) == true && GameManager.Instance.isPauseGame == false && obj.isCheckMiss == true && gameObject.name == dbTemp.name) {
							GameObject.Find ("gameplay_item_coinscollect").GetComponent <AudioSource>().Play();
							isMouseUp = false;
							// With one slot left this drop completes the order, so the counter
							// updates before the slot is removed.
							if (obj.orderList.Count <= 1) {
								updateCounter ();
								obj.orderList.Remove (dbTemp.name);
								Destroy (dbTemp);
								StartCoroutine (orderCompleted (obj));
							} else {
								obj.orderList.Remove (dbTemp.name);
								Destroy (dbTemp);
								(gameObject.GetComponent ("BoxCollider") as Collider).enabled = false;	
								// Same handoff fields as orderCompleted, set before GamePlay is
								// messaged.
								GameManager.Instance.DragableObj = gameObject;
								GameManager.Instance.DragableObjPos = initialPos;
								GameObject.Find ("GamePlay").SendMessage ("attatchCollider");
							}
						}
					}
				}
			}
		}
	}
	void updateCounter(){
		if(isdestroy){
			isdestroy = false;		
			GameManager.Instance.myObjects = gameObject;
			GameManager.Instance.updateCounter(gameObject.name);
		}
	}
	/// <summary>
	/// Snaps back unless this is the first object named "machine", then restores the cursor and the
	/// saved sorting order.
	/// </summary>
	void OnMouseUp(){
	
		if (gameObject != GameObject.Find ("machine")) {
			transform.position = new Vector2 (initialPos.x, initialPos.y);
		}
		Cursor.visible = true;
		if (ActionUpEvent != null)
			ActionUpEvent ();
		gameObject.GetComponent<Renderer>().sortingOrder = sortingOrder;		
	}
}
