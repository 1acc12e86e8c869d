/*
 * Drives the gameplay scene: Start seeds a pool of nine character ids in the shared GameManager
 * and starts two self-repeating loops, one for passing vehicles and one for customer arrivals.
 * callCharacter places a random id at one of three position objects tagged unfilled or filled,
 * tweens it in and starts decreaseLifeBar. When the bar runs out, moveCharacterBackward and
 * destroyCharcter walk the character out, return its id to the pool, free its slot and call the
 * next one, so later arrivals are chained from departures. The store, pause, help and reward
 * dialogs share one pattern: set GameManager.isPauseGame, retag every live character from play to
 * pause and hide its renderers, which also freezes the life bars, then reverse it all on close.
 * Store prices and stock come from PlayerPrefs slot counts, and a purchase writes those keys and
 * the coin balance back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Scene controller whose customer bookkeeping lives in GameManager.Instance: characterArr holds
/// the characters on screen and characterNumbrz the ids free to spawn. Its own fields hold store
/// figures, dialog flags and inspector references.
/// </summary>
public class GameScene : MonoBehaviour {

    /// <summary>
    /// Seconds for each walk-in and walk-out tween and for each of the two waits in
    /// destroyCharcter; halved, it is the slide time of the store and result dialogs. Start also
    /// copies it into GameManager.moveSpeed.
    /// </summary>
    public float charcaterMoveSpeed;
    /// <summary>
    /// Seconds between life-bar ticks in decreaseLifeBar; the same interval is used for the
    /// re-checks while a character is paused.
    /// </summary>
    public float lifeBarTime;

    /// <summary>
    /// Given to each spawned character's tk2dSpriteAnimator; it must hold clips named
    /// ch&lt;id&gt;walk, ch&lt;id&gt;front and ch&lt;id&gt;back for the ids in use.
    /// </summary>
    public tk2dSpriteAnimation animLib;

    /// <summary>
    /// Units left per item type, summed from the PlayerPrefs slots by calculateStoreInfo and shown
    /// on the store page.
    /// </summary>
    private int beltAvlblStock=0;
    private int capAvlblStock=0;
    private int tieAvlblStock=0;
    private int shoeAvlblStock=0;
    private int uniformAvlblStock=0;
    /// <summary>
    /// Coins needed to refill each item type to full, derived from the stock figures by
    /// calculateStoreInfo; storeBuy charges these.
    /// </summary>
    private int beltTotal=0;
    private int capTotal=0; 
    private int tieTotal=0;
    private int shoeTotal=0;
    private int uniformTotal=0;

	/// <summary>
	/// True while the settings group is shown; SettingBtn flips it.
	/// </summary>
	bool isSettingMenu;
	/// <summary>
	/// Mute choice saved by pausePressed before it forces mute, so cancelPause can put it back.
	/// </summary>
	bool isMuteBeforePause;
	/// <summary>
	/// Handle of the running showHelp coroutine, kept so cancelHelp can stop the reveal part way
	/// through.
	/// </summary>
	Coroutine helpReveal;
	public GameObject settingGroup;
	public GameObject help1;
	public GameObject help2;
	public GameObject help3;
	public GameObject help4;

    /// <summary>
    /// Page mapping used by both showStoreInfo and storeBuy: 1 belts, 2 caps, 3 shoes, 4 ties, 5
    /// uniforms. storeNext and storePrev move it by one.
    /// </summary>
    private int storeCount = 1; // 1-2-3-4-5 
    /// <summary>
    /// Set by storeBuy while the purchase result dialog is up and cleared by cancelDialog; while it
    /// is set, buying again, paging and closing the store are ignored.
    /// </summary>
    private bool isStoreDialog=false;

    void Start()
    {
		// Settings group and help panels start hidden; SettingBtn and showHelp reveal them later.
		settingGroup.SetActive (false);
		help1.SetActive (false);
		help2.SetActive (false);
		help3.SetActive (false);
		help4.SetActive (false);

        GameManager.Instance.moveSpeed = charcaterMoveSpeed;
        // Fresh lists replace whatever the shared GameManager held, so a replay that reloads the
        // scene doesn't carry over characters from the last run.
        GameManager.Instance.characterArr = new List<Character>();
        GameManager.Instance.characterNumbrz = new List<int>();
        GameManager.Instance.resetValues();
        GameManager.Instance.setCounter();
        // Ids 1 to 5 are walkers that go to pos1 or pos2; ids 6 to 9 go to pos3, as callCharacter
        // decides.
        for (int a = 1; a <= 9; a++)
        {
            GameManager.Instance.characterNumbrz.Add(a);
        }
        // Both loops run for the life of the scene: the vehicle loop restarts itself, and after
        // the first three calls arrivals continue through destroyCharcter and recallCharacter.
        StartCoroutine(outDoorVihcle());
        StartCoroutine(callCustomers());

        ConsoliAds.Instance.LogScreen("GamePlayScene");

        // The rewarded-video button, its label child and the reward animation start hidden and
        // inert; rewardedBtn repeats these steps when pressed.
        GameObject.Find("rewardAnim").GetComponent<Renderer>().enabled = false;
        GameObject.Find("rewardAnim").GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.Stop(GameObject.Find("rewardedBtn"));
        GameObject.Find("rewardedBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("rewardedBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("rewardedBtn").transform.GetChild(0).GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Background traffic loop. Waits a whole number of seconds from 1 to 5, because the int
    /// overload of Random.Range excludes its upper bound, then picks vehicle1, vehicle2 or vehicle3
    /// the same way.
    /// </summary>
    IEnumerator outDoorVihcle()
    {
        yield return new WaitForSeconds(Random.Range(1, 6));
        int rand = Random.Range(1, 4); //1 or 2 or 3
 
        // Each pass starts from the same x; only x is reset and the vehicle's y is kept.
        GameObject.Find("vehicle"+rand+"").transform.localPosition = new Vector2(-2.19f,GameObject.Find("vehicle"+rand+"").transform.localPosition.y);
       
        iTween.MoveTo(GameObject.Find("vehicle"+rand+""), iTween.Hash
        ("x", 1.93f, "islocal", true, "time", 1.3f, "easetype", iTween.EaseType.linear));
        // Only vehicles 1 and 2 play the pass-by sound.
        if (rand < 3)
        {
            GameObject.Find("gameplay_car_passby-03").GetComponent<AudioSource>().Play();
        }
        // The 2 s wait outlasts the 1.3 s crossing before the next pass can reset a vehicle;
        // starting a new coroutine lets this one end, so passes don't stack.
        yield return new WaitForSeconds(2f);
        StartCoroutine(outDoorVihcle());
    }

    /// <summary>
    /// Opens both door halves over 1 s, holds them until 2 s after the start, then closes them over
    /// 1.3 s. Started on each arrival and each departure.
    /// </summary>
    IEnumerator turnDoor()
    {
        GameObject.Find("gameplay_door_sliding").GetComponent<AudioSource>().Play();
         iTween.MoveTo(GameObject.Find("doorRight"), iTween.Hash
         ("x", 0.92f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
         iTween.MoveTo(GameObject.Find("doorLeft"), iTween.Hash
        ("x", -1.22f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
  
         yield return new WaitForSeconds(2f);
         iTween.MoveTo(GameObject.Find("doorRight"), iTween.Hash
         ("x", 0.29f, "islocal", true, "time", 1.3f, "easetype", iTween.EaseType.linear));
         iTween.MoveTo(GameObject.Find("doorLeft"), iTween.Hash
         ("x", -0.53f, "islocal", true, "time", 1.3f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Seeds the first three arrivals: after 1 s, then 1 or 2 s later, then 1 to 5 s later. Later
    /// arrivals come from destroyCharcter and from the one-second retries in recallCharacter.
    /// </summary>
    IEnumerator callCustomers()
    {
        yield return new WaitForSeconds(1);
        callCharacter();
        yield return new WaitForSeconds(Random.Range(1, 3));
        callCharacter();
        yield return new WaitForSeconds(Random.Range(1, 6));
        callCharacter();
    }

    /// <summary>
    /// Spawns one customer if any of pos1, pos2 or pos3 is tagged unfilled. A random pool index
    /// picks the character: ids up to 5 need pos1 or pos2, ids above 5 need pos3. If the picked id
    /// has no free slot of its kind, or no slot is free at all, nothing spawns and recallCharacter
    /// retries after 1 s with a fresh pick. Example: pos1 and pos2 filled, pos3 free, id 4 picked,
    /// so the call retries in 1 s.
    /// </summary>
    void callCharacter()
    {
        if ((GameObject.Find("pos1").tag == "unfilled" || GameObject.Find("pos2").tag == "unfilled" || GameObject.Find("pos3").tag == "unfilled")) 
        {
            GameObject.Find("gameplay_character_appear").GetComponent<AudioSource>().Play();
            // Random.Range with ints excludes the upper bound, so rand is a valid index into the
            // pool as long as the pool is not empty.
            int rand = Random.Range(0, GameManager.Instance.characterNumbrz.Count);
            if (GameManager.Instance.characterNumbrz[rand] <= 5 )
            {
                if((GameObject.Find("pos1").tag == "unfilled" || GameObject.Find("pos2").tag == "unfilled"))
                {
                    Character obj = new Character();
                    GameObject go = obj.setCharacter(GameManager.Instance.characterNumbrz[rand]);
                    // The id leaves the pool while its character is on screen, so the same
                    // character can't appear twice at once; destroyCharcter adds it back.
                    GameManager.Instance.characterNumbrz.RemoveAt(rand);

                    go.transform.parent = GameObject.Find("Characters").transform;
                    // Tag play lets decreaseLifeBar tick; the pause handlers switch it to pause
                    // and back.
                    go.tag = "play";
                    tk2dSpriteAnimator anim =  go.AddComponent<tk2dSpriteAnimator>();
                    anim.Library = animLib;
                    anim.Play("ch" + obj.idNo + "walk");
                    // Eyes (child 0) and lips (child 1) stay hidden while walking; increaseZOrder
                    // shows them on arrival.
                    go.transform.GetChild(0).gameObject.GetComponent<Renderer>().enabled = false;
                    go.transform.GetChild(1).gameObject.GetComponent<Renderer>().enabled = false;
                    // Walkers are flipped for the walk in and use the forward eye and lip offsets;
                    // moveCharacterBackward unflips them and restores the normal offsets for the
                    // way out.
                    go.GetComponent<tk2dSprite>().FlipX = true;
                    go.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().FlipX = true;
                    go.transform.GetChild(0).gameObject.transform.localPosition = obj.getForwardEyesPos(obj.idNo);
                    go.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().FlipX = true;
                    go.transform.GetChild(1).gameObject.transform.localPosition = obj.getForwardLipsPos(obj.idNo);

                    Vector3 pos = Vector3.zero;
                    // pos1 is taken before pos2. xPos records the slot number so destroyCharcter
                    // can free pos<xPos> later.
                    if (GameObject.Find("pos1").tag == "unfilled")
                    {
                        GameObject.Find("pos1").tag = "filled";
                        obj.xPos = 1;
                        pos = GameObject.Find("pos1").transform.position;
                    }
                    else if (GameObject.Find("pos2").tag == "unfilled")
                    {
                        GameObject.Find("pos2").tag = "filled";
                        obj.xPos = 2;
                        pos = GameObject.Find("pos2").transform.position;
                    }

                    // When the move ends, iTween calls increaseZOrder on this component with obj,
                    // which shows the face and raises the sort order.
                    iTween.MoveTo(go, iTween.Hash
                    ("x", pos.x, "y", pos.y, "oncomplete", "increaseZOrder", "oncompletetarget", gameObject, "oncompleteparams", obj, "time", charcaterMoveSpeed, "easetype", iTween.EaseType.linear));

                    // Grows to full size over the same time as the walk, so scale and position
                    // finish together.
                    iTween.ScaleTo(go, iTween.Hash
                      ("x", 1f, "y", 1f, "islocal", true, "time", charcaterMoveSpeed, "easetype", iTween.EaseType.linear));


                    // Registered in the shared list so the pause handlers can hide it and
                    // destroyCharcter can remove it.
                    GameManager.Instance.characterArr.Add(obj);
                    // turnDoor//
                    StartCoroutine(turnDoor());
                    // The countdown starts at spawn, so it already ticks during the walk-in.
                    StartCoroutine(decreaseLifeBar(obj, go));
                }
                else
                {
                    StartCoroutine(recallCharacter());
                }
            }

            else if (GameManager.Instance.characterNumbrz[rand] > 5 && GameObject.Find("pos3").tag == "unfilled")
            {
                // Ids 6 to 9 start at half scale, grow to full size on the way to pos3 and use the
                // front clip without flipping.
                GameObject.Find("gameplay_character_appear").GetComponent<AudioSource>().Play();
                Character obj = new Character();
                GameObject go = obj.setCharacter(GameManager.Instance.characterNumbrz[rand]);
                go.transform.localScale = new Vector2(0.5f, 0.5f);
                GameManager.Instance.characterNumbrz.RemoveAt(rand);

                go.transform.parent = GameObject.Find("Characters").transform;
                go.tag = "play";
                // pos3 is marked filled before the tween starts, so a call made during the walk
                // won't pick the same slot.
                GameObject.Find("pos3").tag = "filled";
                
                obj.xPos = 3;
                tk2dSpriteAnimator anim = go.AddComponent<tk2dSpriteAnimator>();
                anim.Library = animLib;
                // increaseZOrder later stops this clip on arrival without resetting its frame.
                anim.Play("ch" + obj.idNo + "front");

                go.transform.GetChild(0).gameObject.GetComponent<Renderer>().enabled = false;
                go.transform.GetChild(1).gameObject.GetComponent<Renderer>().enabled = false;

                Vector3 pos = GameObject.Find("pos3").transform.position;

                iTween.MoveTo(go, iTween.Hash
                ("x", pos.x, "y", pos.y, "oncomplete", "increaseZOrder", "oncompletetarget", gameObject, "oncompleteparams", obj, "time", charcaterMoveSpeed, "easetype", iTween.EaseType.linear));

                iTween.ScaleTo(go, iTween.Hash
                  ("x", 1f, "y", 1f, "islocal", true, "time", charcaterMoveSpeed, "easetype", iTween.EaseType.linear));

                StartCoroutine(turnDoor());
                GameManager.Instance.characterArr.Add(obj);
                StartCoroutine(decreaseLifeBar(obj, go));

            }
            else
            {
                StartCoroutine(recallCharacter());
            }
        }
        else
        {
            StartCoroutine(recallCharacter());
        }
    }

    /// <summary>
    /// Retry used when callCharacter couldn't place anyone; it keeps retrying once a second until a
    /// slot of the needed kind is free and the pick matches it.
    /// </summary>
    IEnumerator recallCharacter()
    {
        yield return new WaitForSeconds(1);
        callCharacter();
    }

    /// <summary>
    /// iTween oncomplete target for arrivals. It shows eyes and lips, stops the animation (walkers
    /// are also reset to their first frame) and assigns rising sort orders. Example for id 3: body
    /// 15, children 0, 1 and 2 get 16, 17 and 18, and child 2's own children get 19 onward. Ids
    /// above 5 start two higher, with the body at 17. It needs at least three children, each with a
    /// Renderer.
    /// </summary>
    void increaseZOrder(Character chObj)
    {
        chObj.newCharacter.transform.GetChild(0).gameObject.GetComponent<Renderer>().enabled = true;
        chObj.newCharacter.transform.GetChild(1).gameObject.GetComponent<Renderer>().enabled = true;

        int tempIndex = 14;
        if (chObj.idNo > 5)
        {
            tempIndex = 16;
            chObj.newCharacter.GetComponent<tk2dSpriteAnimator>().Stop();
        }
        else
        {
            chObj.newCharacter.GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }

        chObj.newCharacter.GetComponent<Renderer>().sortingOrder = ++tempIndex;
        for (int a = 0; a < 3; a++)
        {
            chObj.newCharacter.transform.GetChild(a).GetComponent<Renderer>().sortingOrder = ++tempIndex;
        }

        for (int a = 0; a < chObj.newCharacter.transform.GetChild(2).gameObject.transform.childCount; a++)
        {
            chObj.newCharacter.transform.GetChild(2).gameObject.transform.GetChild(a).GetComponent<Renderer>().sortingOrder = ++tempIndex;
        }
    }

    /// <summary>
    /// Same sequence but started lower: body 12, children 0 to 2 get 13 to 15, and child 2's
    /// children get 16 onward. This puts a leaving character's body, eyes and lips (12 to 14)
    /// beneath a seated character's (15 upward).
    /// </summary>
    void decreaseZOrder(GameObject chObj)
    {
        int tempIndex = 11;
        chObj.GetComponent<Renderer>().sortingOrder = ++tempIndex;
        for (int a = 0; a < 3; a++)
        {
            chObj.transform.GetChild(a).GetComponent<Renderer>().sortingOrder = ++tempIndex;
        }

        for (int a = 0; a < chObj.transform.GetChild(2).gameObject.transform.childCount; a++)
        {
            chObj.transform.GetChild(2).gameObject.transform.GetChild(a).GetComponent<Renderer>().sortingOrder = ++tempIndex;
        }
    }

    void updateMissedCounter()
    {
    }

    /// <summary>
    /// Sends a missed customer out. It tweens back to the local position from getBodyPos while
    /// shrinking to half scale over charcaterMoveSpeed, opens the door, then hands over to
    /// destroyCharcter.
    /// </summary>
    void moveCharacterBackward(Character obj)
    {
        Vector2 pos = Vector2.zero;
        pos = obj.getBodyPos(obj.idNo);

        iTween.MoveTo(obj.newCharacter, iTween.Hash
                    ("x", pos.x, "y", pos.y, "islocal", true, "time", charcaterMoveSpeed, "easetype", iTween.EaseType.linear));

        iTween.ScaleTo(obj.newCharacter, iTween.Hash
                    ("x", 0.5f, "y", 0.5f, "islocal", true, "time", charcaterMoveSpeed, "easetype", iTween.EaseType.linear));

        StartCoroutine(turnDoor());

        // Walkers (ids below 6) are unflipped and get the walk clip with their normal eye and lip
        // offsets; ids 6 to 9 play their back clip instead.
        if (obj.idNo < 6)
        {
            Vector2 backPos = Vector2.zero;
            obj.newCharacter.GetComponent<tk2dSprite>().FlipX = false;
            obj.newCharacter.GetComponent<tk2dSpriteAnimator>().Play("ch" + obj.idNo + "walk");
            obj.newCharacter.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().FlipX = false;
            obj.newCharacter.transform.GetChild(0).gameObject.transform.localPosition = obj.getEyesPos(obj.idNo);
            obj.newCharacter.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().FlipX = false;
            obj.newCharacter.transform.GetChild(1).gameObject.transform.localPosition = obj.getLipsPos(obj.idNo);
        }
        else
        {
            obj.newCharacter.GetComponent<tk2dSpriteAnimator>().Play("ch" + obj.idNo + "back");
        }

        // Hides each direct child, meaning the face and child 2; the body renderer stays on during
        // the walk-out.
        for (int a = 0; a < obj.newCharacter.transform.childCount; a++)
        {
            obj.newCharacter.transform.GetChild(a).gameObject.GetComponent<Renderer>().enabled = false;
        }
       
        StartCoroutine(destroyCharcter(obj, obj.newCharacter, false));
    }

    /// <summary>
    /// Marks a position object as free for callCharacter.
    /// </summary>
    void changeFlag(GameObject gm)
    {
        gm.tag = "unfilled";
    }

    /// <summary>
    /// Life-bar loop for one character, one tick per lifeBarTime, with each tick starting a fresh
    /// coroutine. While the character isn't tagged play, as during any pause, it only waits and
    /// re-checks, so the bar is frozen. Once lifeCounter passes 12 with isCheckMiss still set, the
    /// character counts as missed: isCheckMiss is cleared so this happens only once, child 2 is
    /// hidden, the character walks out, missedCount rises, and the loop ends.
    /// </summary>
    IEnumerator decreaseLifeBar(Character obj, GameObject ch)
    {
        if (ch != null && ch.tag == "play")
        {
            yield return new WaitForSeconds(lifeBarTime);
            // 13 is the first lifeCounter value treated as expired.
            if (obj.lifeCounter <= 12)
            {
                // When isCheckMiss is cleared the tick draws nothing, but the loop is still
                // rescheduled.
                if (obj.isCheckMiss)
                {
                    obj.animateLifeBar();
                }
                StartCoroutine(decreaseLifeBar(obj, ch));
            }
            else
            {
                // If lifeCounter is past 12 and isCheckMiss is already cleared, nothing is done
                // and the loop ends.
                if (obj.isCheckMiss)
                {
                    obj.isCheckMiss = false;
                    decreaseZOrder(ch);
                    ch.transform.GetChild(2).gameObject.SetActive(false);
                    moveCharacterBackward(obj);
                    GameManager.Instance.missedCount++;
                }
                
            }
        }
        else
        {
            yield return new WaitForSeconds(lifeBarTime);
            StartCoroutine(decreaseLifeBar(obj, ch));
        }
    }

    /// <summary>
    /// Finishes a departure in two waits of charcaterMoveSpeed. After the first wait, which matches
    /// the walk-out time, the id goes back to the pool, the entry leaves characterArr and the
    /// object is destroyed.
    /// </summary>
    IEnumerator destroyCharcter(Character ch, GameObject obj, bool val)
    {
        yield return new WaitForSeconds(charcaterMoveSpeed);
        GameManager.Instance.characterNumbrz.Add(ch.idNo);
        GameManager.Instance.characterArr.Remove(ch);
        Destroy(obj);
        yield return new WaitForSeconds(charcaterMoveSpeed);
        // The slot stays filled for one more move time after the object is gone, so the next
        // arrival called just below doesn't start at once.
        GameObject.Find("pos" + ch.xPos).tag = "unfilled";
        callCharacter();
    }

    void Update()
    {
    }

    /// <summary>
    /// Marks the object named by GameManager.objectName as used up. If its tag under Objects is
    /// full it becomes refill, is hidden and switches to its sprite name plus B. The first such
    /// item starts a pulse on the store button, and storeAnimating stops later items from starting
    /// another.
    /// </summary>
    public void falseCondition()
    {
        name = GameManager.Instance.objectName;
        // FindChild searches only the direct children of Objects.
        if (GameObject.Find("Objects").transform.FindChild(name).tag == "full")
        {
            GameObject.Find("Objects").transform.FindChild(name).tag = "refill";
            GameObject.Find("Objects").transform.FindChild(name).GetComponent<Renderer>().enabled = false;
            GameObject.Find("Objects").transform.FindChild(name).GetComponent<tk2dSprite>().SetSprite(name + "B");
            if (!GameManager.Instance.storeAnimating)
            {
                GameManager.Instance.storeAnimating = true;
                Utils.ZoomInOutModifier(GameObject.Find("storeBtn"), 0.5f, 1.1f, 1.1f,1.1f);
            }
        }
    }

    /// <summary>
    /// Puts the dragged object from GameManager.DragableObj back at its stored position. Items
    /// still tagged full are shown and get their collider back; any other tag leaves the collider
    /// off, so that object stops receiving clicks.
    /// </summary>
    IEnumerator attatchCollider()
    {
        GameObject thisObj = GameManager.Instance.DragableObj;
        Vector3 thisObjPos = GameManager.Instance.DragableObjPos;

        if (thisObj.tag == "full")
        {
            thisObj.GetComponent<Renderer>().enabled=true;
            thisObj.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            thisObj.GetComponent<BoxCollider>().enabled = false;
        }
        // Assigning a Vector2 to position sets z to 0.
        thisObj.transform.position = new Vector2(thisObjPos.x, thisObjPos.y);
        yield return new WaitForSeconds(0.1f);
     }

    /// <summary>
    /// Closes the purchase result dialog. It clears isStoreDialog so the store answers input again,
    /// refreshes the page, and slides the dialog off to x 10.
    /// </summary>
    void cancelDialog()
    {
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
        isStoreDialog = false;
        showStoreInfo();
        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 10f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
        GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Buys a full refill of the current page's item type. With enough coins the cost is taken from
    /// coinsEarned, each slot key of that type is set to 10, and the matching scene objects are
    /// tagged full; otherwise only the failure sprite is set. Either way the result dialog slides
    /// in, and isStoreDialog stays set until cancelDialog. Example: 100 coins and belts 10+4+0 = 14
    /// in stock give a total of (30-14)*5 = 80, which leaves 20 coins.
    /// </summary>
    void storeBuy()
    {
        if (!isStoreDialog)
        {
            isStoreDialog = true;
            GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
            
            // Prices are recomputed first so the charge matches the current stock.
            calculateStoreInfo();
            // A missing key reads as 0 coins.
            int temp = PlayerPrefs.GetInt("coinsEarned");

            // Cases follow the page order of showStoreInfo; a storeCount outside 1 to 5 matches no
            // case and only refreshes the page.
            switch (storeCount)
            {
                case 1:
                    // If belts are already full their total is 0, so the check passes and nothing
                    // is charged.
                    if (temp >= beltTotal)
                    {
                        temp = temp - beltTotal;
                        PlayerPrefs.SetInt("coinsEarned", temp);
                        PlayerPrefs.SetInt("belt1", 10);
                        PlayerPrefs.SetInt("belt2", 10);
                        PlayerPrefs.SetInt("belt3", 10);
                        GameObject.Find("belt1").tag = "full";
                        GameObject.Find("belt2").tag = "full";
                        GameObject.Find("belt3").tag = "full";
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("successful");
                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("failed-2");
                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    break;
                case 2:
                    if (temp >= capTotal)
                    {
                        temp = temp - capTotal;
                        PlayerPrefs.SetInt("coinsEarned", temp);
                        PlayerPrefs.SetInt("cap1", 10);
                        PlayerPrefs.SetInt("cap2", 10);
                        PlayerPrefs.SetInt("cap3", 10);
                        GameObject.Find("cap1").tag = "full";
                        GameObject.Find("cap2").tag = "full";
                        GameObject.Find("cap3").tag = "full";
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("successful");
                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("failed-2");
                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    break;
                case 3:
                    if (temp >= shoeTotal)
                    {
                        temp = temp - shoeTotal;
                        PlayerPrefs.SetInt("coinsEarned", temp);
                        PlayerPrefs.SetInt("shoe1", 10);
                        PlayerPrefs.SetInt("shoe2", 10);
                        PlayerPrefs.SetInt("shoe3", 10);
                        PlayerPrefs.SetInt("shoe4", 10);
                        PlayerPrefs.SetInt("shoe5", 10);
                        PlayerPrefs.SetInt("shoe6", 10);
                        PlayerPrefs.SetInt("shoe7", 10);
                        PlayerPrefs.SetInt("shoe8", 10);
                        GameObject.Find("shoe1").tag = "full";
                        GameObject.Find("shoe2").tag = "full";
                        GameObject.Find("shoe3").tag = "full";
                        GameObject.Find("shoe4").tag = "full";
                        GameObject.Find("shoe5").tag = "full";
                        GameObject.Find("shoe6").tag = "full";
                        GameObject.Find("shoe7").tag = "full";
                        GameObject.Find("shoe8").tag = "full";
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("successful");

                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("failed-2");
                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    break;
                case 4:
                    if (temp >= tieTotal)
                    {
                        temp = temp - tieTotal;
                        PlayerPrefs.SetInt("coinsEarned", temp);
                        PlayerPrefs.SetInt("tie1", 10);
                        PlayerPrefs.SetInt("tie2", 10);
                        PlayerPrefs.SetInt("tie3", 10);
                        GameObject.Find("tie1").tag = "full";
                        GameObject.Find("tie2").tag = "full";
                        GameObject.Find("tie3").tag = "full";
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("successful");
                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("failed-2");
                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    break;
                case 5:
                    if (temp >= uniformTotal)
                    {
                        temp = temp - uniformTotal;
                        PlayerPrefs.SetInt("coinsEarned", temp);
                        PlayerPrefs.SetInt("uniform1", 10);
                        PlayerPrefs.SetInt("uniform2", 10);
                        PlayerPrefs.SetInt("uniform3", 10);
                        PlayerPrefs.SetInt("uniform4", 10);
                        PlayerPrefs.SetInt("uniform5", 10);
                        PlayerPrefs.SetInt("uniform6", 10);
                        GameObject.Find("uniform1").tag = "full";
                        GameObject.Find("uniform2").tag = "full";
                        GameObject.Find("uniform3").tag = "full";
                        GameObject.Find("uniform4").tag = "full";
                        GameObject.Find("uniform5").tag = "full";
                        GameObject.Find("uniform6").tag = "full";
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("successful");
                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        GameObject.Find("sprResult").GetComponent<tk2dSprite>().SetSprite("failed-2");
                        iTween.MoveTo(GameObject.Find("ResultDialog"), iTween.Hash
                        ("x", 0f, "islocal", true, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
                    }
                    break;
            }
            // Refreshes the page so it shows the new stock and price.
            showStoreInfo();
        }
    }

    /// <summary>
    /// Rebuilds stock and price for all five types from PlayerPrefs and writes the coin balance to
    /// totalAmountStore. Each slot holds up to 10 units, as storeBuy sets them. So belts, caps and
    /// ties (3 slots) are full at 30 and cost 5 per missing unit, while shoes (8 slots) are full at
    /// 80 and uniforms (6 slots) at 60, both at 10 per unit. A missing key reads as 0, so an empty
    /// type costs its full price, for example 150 coins for belts or 800 for shoes.
    /// </summary>
    void calculateStoreInfo()
    {
        beltAvlblStock = 0;
        beltTotal = 0;
        capAvlblStock = 0;
        capTotal = 0;
        tieAvlblStock = 0;
        tieTotal = 0;
        uniformAvlblStock = 0;
        uniformTotal = 0;
        shoeAvlblStock = 0;
        shoeTotal = 0;

        beltAvlblStock = PlayerPrefs.GetInt("belt1") + PlayerPrefs.GetInt("belt2") + PlayerPrefs.GetInt("belt3");
        beltTotal = (30 - beltAvlblStock) * 5;

        capAvlblStock = PlayerPrefs.GetInt("cap1") + PlayerPrefs.GetInt("cap2") + PlayerPrefs.GetInt("cap3");
        capTotal = (30 - capAvlblStock) * 5;

        tieAvlblStock = PlayerPrefs.GetInt("tie1") + PlayerPrefs.GetInt("tie2") + PlayerPrefs.GetInt("tie3");
        tieTotal = (30 - tieAvlblStock) * 5;

        uniformAvlblStock = PlayerPrefs.GetInt("uniform1") + PlayerPrefs.GetInt("uniform2") + PlayerPrefs.GetInt("uniform3")
            + PlayerPrefs.GetInt("uniform4") + PlayerPrefs.GetInt("uniform5") + PlayerPrefs.GetInt("uniform6");
        uniformTotal = (60 - uniformAvlblStock) * 10;

        shoeAvlblStock = PlayerPrefs.GetInt("shoe1") + PlayerPrefs.GetInt("shoe2") + PlayerPrefs.GetInt("shoe3")
            + PlayerPrefs.GetInt("shoe4") + PlayerPrefs.GetInt("shoe5") + PlayerPrefs.GetInt("shoe6") + PlayerPrefs.GetInt("shoe7")
            + PlayerPrefs.GetInt("shoe8");
        shoeTotal = (80 - shoeAvlblStock) * 10;
        
        int count = PlayerPrefs.GetInt("coinsEarned");

        GameObject.Find("totalAmountStore").GetComponent<tk2dTextMesh>().text = "" + count;

        GameManager.Instance.setCounter();
    }

    /// <summary>
    /// Recomputes prices, then fills the store window for storeCount with its sprite, price and
    /// stock. Prev is hidden on page 1 and Next on page 5. Page 2 turns both back on and page 4
    /// re-enables Next; page 3 changes neither, which relies on paging one step at a time, since
    /// any route to page 3 passes page 2 or 4.
    /// </summary>
    void showStoreInfo()
    {
        calculateStoreInfo();
        switch (storeCount)
        {
            case 1:
                GameObject.Find("storePrev").GetComponent<Renderer>().enabled = false;
                GameObject.Find("storePrev").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("MainWindow").GetComponent<tk2dSprite>().SetSprite("beltStore");
                GameObject.Find("mainAmount").GetComponent<tk2dTextMesh>().text = "" + beltTotal;
                GameObject.Find("mainStock").GetComponent<tk2dTextMesh>().text = "" + beltAvlblStock;
                break;
            case 2:
                GameObject.Find("storePrev").GetComponent<Renderer>().enabled = true;
                GameObject.Find("storePrev").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("storeNext").GetComponent<Renderer>().enabled = true;
                GameObject.Find("storeNext").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("MainWindow").GetComponent<tk2dSprite>().SetSprite("capStore");
                GameObject.Find("mainAmount").GetComponent<tk2dTextMesh>().text = "" + capTotal;
                GameObject.Find("mainStock").GetComponent<tk2dTextMesh>().text = "" + capAvlblStock;
                break;
            case 3:
                GameObject.Find("MainWindow").GetComponent<tk2dSprite>().SetSprite("shoesStore");
                GameObject.Find("mainAmount").GetComponent<tk2dTextMesh>().text = "" + shoeTotal;
                GameObject.Find("mainStock").GetComponent<tk2dTextMesh>().text = "" + shoeAvlblStock;
                break;
            case 4:
                GameObject.Find("storeNext").GetComponent<Renderer>().enabled = true;
                GameObject.Find("storeNext").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("MainWindow").GetComponent<tk2dSprite>().SetSprite("tiesStore");
                GameObject.Find("mainAmount").GetComponent<tk2dTextMesh>().text = "" + tieTotal;
                GameObject.Find("mainStock").GetComponent<tk2dTextMesh>().text = "" + tieAvlblStock;
                break;
            case 5:
                GameObject.Find("MainWindow").GetComponent<tk2dSprite>().SetSprite("uniformsStore");
                GameObject.Find("storeNext").GetComponent<Renderer>().enabled = false;
                GameObject.Find("storeNext").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("mainAmount").GetComponent<tk2dTextMesh>().text = "" + uniformTotal;
                GameObject.Find("mainStock").GetComponent<tk2dTextMesh>().text = "" + uniformAvlblStock;
                break;
        }
    }

    void banner()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.vinegar.beach.party.food.marker");
    }

    /// <summary>
    /// Does nothing while the result dialog is up. It unpauses the game and retags every live
    /// character as play, turning its body, direct children and child 2's children back on so its
    /// life bar resumes. Then it slides the store off to x 10.24.
    /// </summary>
    void storeClose()
    {
        if (!isStoreDialog)
        {
            GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
            GameManager.Instance.isPauseGame = false;

            for (int a = 0; a < GameManager.Instance.characterArr.Count; a++)
            {
                Character obj = GameManager.Instance.characterArr[a];
                obj.newCharacter.tag = "play";
                obj.newCharacter.GetComponent<Renderer>().enabled = true;
                for (int i = 0; i < obj.newCharacter.transform.childCount; i++)
                {
                    obj.newCharacter.transform.GetChild(i).GetComponent<Renderer>().enabled = true;
                }
                for (int j = 0; j < obj.newCharacter.transform.GetChild(2).transform.childCount; j++)
                {
                    obj.newCharacter.transform.GetChild(2).transform.GetChild(j).GetComponent<Renderer>().enabled = true;
                }
            }
            GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("StoreDialog"), iTween.Hash
                        ("x", 10.24f, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// Pages forward one step; showStoreInfo hides Next on page 5, and that hidden button is what
    /// keeps storeCount in range.
    /// </summary>
    void storeNext()
    {
        if (!isStoreDialog)
        {
            GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
            storeCount++;
            showStoreInfo();
        }
    }

    /// <summary>
    /// Pages back one step; showStoreInfo hides Prev on page 1, and that hidden button is what
    /// keeps storeCount in range.
    /// </summary>
    void storePrev()
    {
        if (!isStoreDialog)
        {
            GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
            storeCount--;
            showStoreInfo();
        }
    }

    /// <summary>
    /// Opens the store only when nothing else has paused play. It shows an ad, sets isPauseGame,
    /// and hides every live character and retags it as pause so decreaseLifeBar stops ticking. It
    /// then loads the current page and slides the store in to x 0; storeClose undoes all of this.
    /// </summary>
    void storePressed()
    {
        if (!GameManager.Instance.isPauseGame)
        {
            ConsoliAds.Instance.ShowAd(2);
            ConsoliAds.Instance.LogScreen("store Pressed");
            GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
            GameManager.Instance.isPauseGame = true;
            for (int a = 0; a < GameManager.Instance.characterArr.Count; a++)
            {
                Character obj = GameManager.Instance.characterArr[a];
                obj.newCharacter.tag = "pause";
                obj.newCharacter.GetComponent<Renderer>().enabled = false;
                for (int i = 0; i < obj.newCharacter.transform.childCount; i++)
                {
                    obj.newCharacter.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
                }
                for (int j = 0; j < obj.newCharacter.transform.GetChild(2).transform.childCount; j++)
                {
                    obj.newCharacter.transform.GetChild(2).transform.GetChild(j).GetComponent<Renderer>().enabled = false;
                }
            }
            showStoreInfo();
            GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("StoreDialog"), iTween.Hash
                        ("x", 0f, "time", charcaterMoveSpeed / 2f, "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// Restarts the scene. Audio is unpaused and the saved mute flag cleared before the reload, so
    /// a run paused or muted earlier doesn't start silent. GameManager values are reset here and
    /// Start rebuilds the rest.
    /// </summary>
    void replay()
    {
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
        int count = PlayerPrefs.GetInt("coinsEarned");
        ConsoliAds.Instance.ShowAd(3);
        ConsoliAds.Instance.LogScreen("replay pressed");
        AudioListener.pause = false;
        PlayerPrefsX.SetBool("IS_MUTE", false);
        GameManager.Instance.resetValues();
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Same cleanup as replay, then loads the MainMenu scene; no ad is shown on this path.
    /// </summary>
    void homeBtn()
    {
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
        ConsoliAds.Instance.LogScreen("home pressed");
        AudioListener.pause = false;
        PlayerPrefsX.SetBool("IS_MUTE", false);
        GameManager.Instance.resetValues();
        Application.LoadLevel("MainMenu");
    }

	/// <summary>
	/// Does what homeBtn does, but only when isPauseGame is false, so it is ignored while a dialog
	/// has paused play.
	/// </summary>
	void menuBtn()
	{
		if (!GameManager.Instance.isPauseGame) {
			GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
			ConsoliAds.Instance.LogScreen ("home pressed");
			AudioListener.pause = false;
			PlayerPrefsX.SetBool ("IS_MUTE", false);
			GameManager.Instance.resetValues ();
			Application.LoadLevel ("MainMenu");
		}
	}

    /// <summary>
    /// Pauses both play and audio; IS_MUTE is written too so the settings menu shows sound off.
    /// cancelPause resumes play and puts back the mute choice kept here.
    /// </summary>
    void pausePressed()
    {
        if (!GameManager.Instance.isPauseGame)
        {
            GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
            ConsoliAds.Instance.LogScreen("pause pressed");
            ConsoliAds.Instance.ShowAd(1);
            GameManager.Instance.isPauseGame = true;
            // Read before the next lines overwrite IS_MUTE; reading it afterwards would make
            // cancelPause restore a muted state.
            isMuteBeforePause = PlayerPrefsX.GetBool("IS_MUTE");
            AudioListener.pause = true;
            PlayerPrefsX.SetBool("IS_MUTE", true);
            // Hides every live character and retags it as pause, which freezes its life bar in
            // decreaseLifeBar.
            for (int a = 0; a < GameManager.Instance.characterArr.Count; a++)
            {
                Character obj = GameManager.Instance.characterArr[a];
                obj.newCharacter.tag = "pause";
                obj.newCharacter.GetComponent<Renderer>().enabled = false;
                for (int i = 0; i < obj.newCharacter.transform.childCount; i++)
                {
                    obj.newCharacter.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
                }
                for (int j = 0; j < obj.newCharacter.transform.GetChild(2).transform.childCount; j++)
                {
                    obj.newCharacter.transform.GetChild(2).transform.GetChild(j).GetComponent<Renderer>().enabled = false;
                }
            }
            GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("PauseDialog"), iTween.Hash
            ("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// Puts audio back to the choice saved by pausePressed, so a player who had muted before
    /// pausing stays muted. It then shows every live character again, retags it as play, and slides
    /// the pause dialog off to x 13.
    /// </summary>
    void cancelPause()
    {
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
        AudioListener.pause = isMuteBeforePause;
        PlayerPrefsX.SetBool("IS_MUTE", isMuteBeforePause);
        GameManager.Instance.isPauseGame = false;
        for (int a = 0; a < GameManager.Instance.characterArr.Count; a++)
        {
            Character obj = GameManager.Instance.characterArr[a];
            obj.newCharacter.tag = "play";
            obj.newCharacter.GetComponent<Renderer>().enabled = true;
            for (int i = 0; i < obj.newCharacter.transform.childCount; i++)
            {
                obj.newCharacter.transform.GetChild(i).GetComponent<Renderer>().enabled = true;
            }
            for (int j = 0; j < obj.newCharacter.transform.GetChild(2).transform.childCount; j++)
            {
                obj.newCharacter.transform.GetChild(2).transform.GetChild(j).GetComponent<Renderer>().enabled = true;
            }
        }
        GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("PauseDialog"), iTween.Hash
        ("x", 13f, "time", 1f, "easetype", iTween.EaseType.linear));
    }
    
    /// <summary>
    /// Pauses play and characters the same way the other dialogs do, slides the help dialog in over
    /// 1 s, and starts showHelp, keeping its handle for cancelHelp.
    /// </summary>
    void helpPressed()
    {
        if (!GameManager.Instance.isPauseGame)
        {
            GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
            ConsoliAds.Instance.LogScreen("help pressed");
            GameManager.Instance.isPauseGame = true;
            for (int a = 0; a < GameManager.Instance.characterArr.Count; a++)
            {
                Character obj = GameManager.Instance.characterArr[a];
                obj.newCharacter.tag = "pause";
                obj.newCharacter.GetComponent<Renderer>().enabled = false;
                for (int i = 0; i < obj.newCharacter.transform.childCount; i++)
                {
                    obj.newCharacter.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
                }
                for (int j = 0; j < obj.newCharacter.transform.GetChild(2).transform.childCount; j++)
                {
                    obj.newCharacter.transform.GetChild(2).transform.GetChild(j).GetComponent<Renderer>().enabled = false;
                }
            }
            GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("HelpDialog"), iTween.Hash
            ("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
            helpReveal = StartCoroutine(showHelp());
        }
    }

    /// <summary>
    /// Reveals the four help panels one per second, starting once the 1 s slide-in has finished;
    /// each gets the dialog sound and a short punch-scale pop.
    /// </summary>
    IEnumerator showHelp()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
        help1.SetActive(true);
        iTween.PunchScale(help1, iTween.Hash
       ("x", 0.5f, "time", 0.4f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
        help2.SetActive(true);
        iTween.PunchScale(help2, iTween.Hash
       ("x", 0.5f, "time", 0.4f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
        help3.SetActive(true);
        iTween.PunchScale(help3, iTween.Hash
       ("x", 0.5f, "time", 0.4f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
        help4.SetActive(true);
        iTween.PunchScale(help4, iTween.Hash
        ("x", 0.5f, "time", 0.4f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Stops the reveal wherever it had got to and hides all four panels, so the next helpPressed
    /// starts from none. It needs helpReveal to have been set by helpPressed. It then resumes play
    /// and characters and slides the dialog off to x -10.53.
    /// </summary>
    void cancelHelp()
    {
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
        StopCoroutine(helpReveal);
		help1.SetActive(false);
		help2.SetActive(false);
		help3.SetActive(false);
		help4.SetActive(false);
        GameManager.Instance.isPauseGame = false;
        for (int a = 0; a < GameManager.Instance.characterArr.Count; a++)
        {
            Character obj = GameManager.Instance.characterArr[a];
            obj.newCharacter.tag = "play";
            obj.newCharacter.GetComponent<Renderer>().enabled = true;
            for (int i = 0; i < obj.newCharacter.transform.childCount; i++)
            {
                obj.newCharacter.transform.GetChild(i).GetComponent<Renderer>().enabled = true;
            }
            for (int j = 0; j < obj.newCharacter.transform.GetChild(2).transform.childCount; j++)
            {
                obj.newCharacter.transform.GetChild(2).transform.GetChild(j).GetComponent<Renderer>().enabled = true;
            }
        }
        iTween.MoveTo(GameObject.Find("HelpDialog"), iTween.Hash
        ("x", -10.53f, "time", 1f, "easetype", iTween.EaseType.linear));
        GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
    }

	/// <summary>
	/// Toggles the settings group, but only while play isn't paused. On opening, the sound icon is
	/// set from IS_MUTE so it matches the stored choice.
	/// </summary>
	void SettingBtn()
	{
		if (!GameManager.Instance.isPauseGame) {
			if (!isSettingMenu) {
				isSettingMenu = true;
				settingGroup.SetActive (true);
				if (PlayerPrefsX.GetBool ("IS_MUTE")) {
					GameObject.Find ("soundBtn").GetComponent<tk2dSprite> ().SetSprite ("SOUND-OFF");
				} else {
					GameObject.Find ("soundBtn").GetComponent<tk2dSprite> ().SetSprite ("SOUND");
				}
				GameObject.Find ("dialogApear").GetComponent<AudioSource> ().Play ();
			} else {
				GameObject.Find ("dialogApear").GetComponent<AudioSource> ().Play ();
				isSettingMenu = false;
				settingGroup.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Flips IS_MUTE, the icon and AudioListener.pause together. The click sound plays only after
	/// unmuting, because with the listener paused it would not be heard.
	/// </summary>
	void soundPressed()
	{
		if (!GameManager.Instance.isPauseGame) {
			ConsoliAds.Instance.LogScreen ("sound btn");
			if (!PlayerPrefsX.GetBool ("IS_MUTE")) {
				PlayerPrefsX.SetBool ("IS_MUTE", true);
				GameObject.Find ("soundBtn").GetComponent<tk2dSprite> ().SetSprite ("SOUND-OFF");
				AudioListener.pause = true;
			} else {
				PlayerPrefsX.SetBool ("IS_MUTE", false);
				GameObject.Find ("soundBtn").GetComponent<tk2dSprite> ().SetSprite ("SOUND");
				AudioListener.pause = false;
				GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
			}

		}
	}

	/// <summary>
	/// When run as a coroutine, hides every live character and retags it as pause, then restores
	/// them and clears isPauseGame. It does nothing if play is already paused.
	/// </summary>
	IEnumerator ClosePressed()
	{
		if (!GameManager.Instance.isPauseGame) {
			GameObject.Find ("btnSound").GetComponent<AudioSource> ().Play ();
			ConsoliAds.Instance.LogScreen ("help pressed");
			GameManager.Instance.isPauseGame = true;
			for (int a = 0; a < GameManager.Instance.characterArr.Count; a++) {
				Character obj = GameManager.Instance.characterArr [a];
				obj.newCharacter.tag = "pause";
				obj.newCharacter.GetComponent<Renderer> ().enabled = false;
				for (int i = 0; i < obj.newCharacter.transform.childCount; i++) {
					obj.newCharacter.transform.GetChild (i).GetComponent<Renderer> ().enabled = false;
				}
				for (int j = 0; j < obj.newCharacter.transform.GetChild (2).transform.childCount; j++) {
					obj.newCharacter.transform.GetChild (2).transform.GetChild (j).GetComponent<Renderer> ().enabled = false;
				}
			}
			// WaitForSeconds lasts at least until the next frame, so the hidden state holds for at
			// least one frame.
			yield return new WaitForSeconds (0.01f);
			GameManager.Instance.isPauseGame = false;
			for (int a = 0; a < GameManager.Instance.characterArr.Count; a++) {
				Character obj = GameManager.Instance.characterArr [a];
				obj.newCharacter.tag = "play";
				obj.newCharacter.GetComponent<Renderer> ().enabled = true;
				for (int i = 0; i < obj.newCharacter.transform.childCount; i++) {
					obj.newCharacter.transform.GetChild (i).GetComponent<Renderer> ().enabled = true;
				}
				for (int j = 0; j < obj.newCharacter.transform.GetChild (2).transform.childCount; j++) {
					obj.newCharacter.transform.GetChild (2).transform.GetChild (j).GetComponent<Renderer> ().enabled = true;
				}
			}
		}
	}


    /// <summary>
    /// Hides the rewarded-video button, its label child and the reward animation, and stops both
    /// the sprite animation and any iTween on the button; these are the same steps as the end of
    /// Start.
    /// </summary>
    void rewardedBtn()
    {
        GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
        GameObject.Find("rewardAnim").GetComponent<Renderer>().enabled = false;
        GameObject.Find("rewardAnim").GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.Stop(GameObject.Find("rewardedBtn"));
        GameObject.Find("rewardedBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("rewardedBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("rewardedBtn").transform.GetChild(0).GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Shows the current coin total with a pop, slides the reward dialog in, and pauses play and
    /// characters the same way the other dialogs do; cancelReward reverses this. The coin balance
    /// is only read here, never changed.
    /// </summary>
    void adReward()
    {
        GameObject.Find("totalAmount").GetComponent<tk2dTextMesh>().text = "" + PlayerPrefs.GetInt("coinsEarned");
        iTween.PunchScale(GameObject.Find("totalAmount"), iTween.Hash
        ("x", 0.5f, "y", 0.5f, "time", 1f, "easetype", iTween.EaseType.linear));

        iTween.MoveTo(GameObject.Find("RewardDialog"), iTween.Hash
        ("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
        ConsoliAds.Instance.LogScreen("reward coins earned");

        GameManager.Instance.isPauseGame = true;
        for (int a = 0; a < GameManager.Instance.characterArr.Count; a++)
        {
            Character obj = GameManager.Instance.characterArr[a];
            obj.newCharacter.tag = "pause";
            obj.newCharacter.GetComponent<Renderer>().enabled = false;
            for (int i = 0; i < obj.newCharacter.transform.childCount; i++)
            {
                obj.newCharacter.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
            }
            for (int j = 0; j < obj.newCharacter.transform.GetChild(2).transform.childCount; j++)
            {
                obj.newCharacter.transform.GetChild(2).transform.GetChild(j).GetComponent<Renderer>().enabled = false;
            }
        }

        Debug.Log("inside rewarded func ,  coins:" + PlayerPrefs.GetInt("coinsEarned"));
    }

    void OnSuperSonicRewardedVideoAdReward(int f)
    {
      
    }

    /// <summary>
    /// Resumes play, shows every live character again and retags it as play, then slides the reward
    /// dialog off to x -30.
    /// </summary>
    void cancelReward()
    {
        GameManager.Instance.isPauseGame = false;
        for (int a = 0; a < GameManager.Instance.characterArr.Count; a++)
        {
            Character obj = GameManager.Instance.characterArr[a];
            obj.newCharacter.tag = "play";
            obj.newCharacter.GetComponent<Renderer>().enabled = true;
            for (int i = 0; i < obj.newCharacter.transform.childCount; i++)
            {
                obj.newCharacter.transform.GetChild(i).GetComponent<Renderer>().enabled = true;
            }
            for (int j = 0; j < obj.newCharacter.transform.GetChild(2).transform.childCount; j++)
            {
                obj.newCharacter.transform.GetChild(2).transform.GetChild(j).GetComponent<Renderer>().enabled = true;
            }
        }
        GameObject.Find("dialogMove").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("RewardDialog"), iTween.Hash
        ("x", -30f, "time", 1f, "easetype", iTween.EaseType.linear));
    }
}
