/*
 * Holds game-wide state in one lazily created shared object and runs an item store whose per-item
 * stock counts and coin total are saved in PlayerPrefs. setCounter seeds every stock count to 10
 * on a first run. It then matches the scene to the saved counts: each named item is shown or
 * hidden, tagged "full" or "refill", and given its normal or "B" sprite. When an item leaves the
 * store, updateCounter takes one off its saved count and, on reaching zero or below, sends
 * "falseCondition" to the GamePlay object. It then calls updateCoins, which adds that item type's
 * coin value to the on-screen total and saves it back to "coinsEarned", the key setCounter reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Declares no base class, so it is not a MonoBehaviour and cannot sit on a GameObject. Its fields
/// live as long as the static instance, which scene loads do not replace, so flags and counters
/// carry across scenes until resetValues or other code changes them.
/// </summary>
public class GameManager  {
	public int selectedCharacter = 2;

	/// <summary>
	/// Backing store for Instance. It is null until the first access, and after that it holds the
	/// same object for the rest of the run.
	/// </summary>
	private static GameManager instance;
	public List<GameObject> candyItemList;
	public List<GameObject> chocoItemList;
	public List<GameObject> gummyItemList;
	public List<GameObject> jellyItemList;
	public List<GameObject> lollyPopItemList;
	public List<Character> characterArr;
	public List<int> characterNumbrz;
	
	/// <summary>
	/// Starts at 1, and resetValues puts it back to 1.
	/// </summary>
	public int sceneNo = 1;
	public GameObject myObjects;
	public string objectName;
	public bool isRatingDialog;
	public bool playStoreScene;
	public bool pauseStoreScene;
	public bool isPauseGame;
	/// <summary>
	/// Starting speed. resetValues writes the same 1.2 back, so a reset returns to this start
	/// value.
	/// </summary>
	public float moveSpeed = 1.2f;
	/// <summary>
	/// missedCount and servedCount start at zero and are zeroed again by resetValues. Nothing in
	/// this class increments them.
	/// </summary>
	public int missedCount;
	public int servedCount;
	public bool storeAnimating;
	public GameObject DragableObj;
	public Vector3 DragableObjPos;
	public bool isReturningFromStore;
	public bool isMainMenu;

	/// <summary>
	/// These Android Java handles stay null until loadADObj runs. AndroidJavaClass and
	/// AndroidJavaObject only reach Java in an Android player.
	/// </summary>
	public AndroidJavaClass adTest;
	public AndroidJavaObject _adTestObj;
	public AndroidJavaObject obj;
	public AndroidJavaObject admobADObj;
	
	/// <summary>
	/// The constructor is private, so outside code cannot build its own copy and must go through
	/// Instance to share one object.
	/// </summary>
	GameManager() {

	}
	
	/// <summary>
	/// Creates the object on first use and returns that same object on every later call, so all
	/// callers read and write one set of fields.
	/// </summary>
	public static GameManager Instance {
		get {
			if(instance == null)
				instance = new GameManager();
			return instance;
		}
	}

	/* function to reset values when back button pressed.
	 * @takeIn none
	 * 
	 */
	public void resetValues () {
		// Clears only these dialog, pause, store, scene, score and speed fields.
		// selectedCharacter, the item lists, isReturningFromStore, isMainMenu, b_IsDialogClicked
		// and the Android handles keep whatever values they had.
		isRatingDialog = false;
		sceneNo = 1;
		isPauseGame = false;
		pauseStoreScene = false;
		playStoreScene = false;
		missedCount = 0;
		servedCount = 0;
		// Same value as the field initializer, so after a reset the speed matches a fresh start.
		moveSpeed = 1.2f;
		storeAnimating = false;
	}
	public List<GameObject> vegetableList;

	
	/// <summary>
	/// Brings the store scene in line with saved data. It seeds stock on a first run, shows the
	/// saved coin total, then sets the active, tag and sprite of each of the 23 items from its
	/// saved count. GameObject.Find returns null for a missing or inactive object, so every named
	/// object and the "Objects" parent must exist and be active when this runs. The tags "refill"
	/// and "full" must also be defined in the project, because Unity throws when asked to set an
	/// unknown tag.
	/// </summary>
	public void setCounter(){
		// A new install has no stock saved: once, every item is filled to the store's full level.
		if(!PlayerPrefsX.GetBool(AppConstants.IS_FIRST_TIME)){
			// The list holds 23 keys: 8 shoes, 3 ties, 3 caps, 3 belts and 6 uniforms. Each one
			// gets a stock of 10.
			foreach(string item in new string[]{AppConstants.Shoe1Counter,AppConstants.Shoe2Counter,AppConstants.Shoe3Counter,AppConstants.Shoe4Counter,
				AppConstants.Shoe5Counter,AppConstants.Shoe6Counter,AppConstants.Shoe7Counter,AppConstants.Shoe8Counter,AppConstants.Tie1Counter,
				AppConstants.Tie2Counter,AppConstants.Tie3Counter,AppConstants.Cap1Counter,AppConstants.Cap2Counter,AppConstants.Cap3Counter,
				AppConstants.Belt1Counter,AppConstants.Belt2Counter,AppConstants.Belt3Counter,AppConstants.Uniform1Counter,AppConstants.Uniform2Counter,
				AppConstants.Uniform3Counter,AppConstants.Uniform4Counter,AppConstants.Uniform5Counter,AppConstants.Uniform6Counter})
				PlayerPrefs.SetInt(item, 10);
			// The flag is set only after seeding, so later calls skip the block and the stock
			// counts players have used up are not overwritten.
			PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);
		}
		//  finding objects by name....
		int oldCoin = PlayerPrefs.GetInt("coinsEarned");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a player with no saved coins sees
		// "0". updateCoins later parses this text back into a number, so it must stay a plain
		// integer.
		GameObject.Find("totalAmount").GetComponent<tk2dTextMesh>().text = "" + oldCoin;
		// oldCoin is reused here as the stock count of one item, not as coins. A missing key reads
		// as 0 and is treated as out of stock.
		oldCoin = PlayerPrefs.GetInt("shoe1");
		// For example, a saved count of 0 or -1 takes the empty branch: the item is hidden and
		// can't be touched, it is tagged "refill" and it shows "shoe1B". A count of 3 takes the
		// else branch.
		if(oldCoin <=0){
			// Only the collider and renderer are switched off, and the GameObject stays active.
			// That keeps GameObject.Find able to find it on the next call, which the else branch
			// needs in order to show it again.
			GameObject.Find("shoe1").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("shoe1").GetComponent<Renderer>().enabled = false;
			// The slot is reached through the "Objects" parent's transform by child name, not
			// through a global name search. Its tag is what tells other code the slot needs
			// refilling.
			GameObject.Find("Objects").transform.FindChild("shoe1").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("shoe1").GetComponent<tk2dSprite>().SetSprite("shoe1B");

		}else{
			// The else branch sets every value explicitly, because an earlier call may have left
			// this item hidden and tagged "refill". Once its count is above zero, this undoes
			// that.
			GameObject.Find("shoe1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("shoe1").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("shoe1").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("shoe1").GetComponent<tk2dSprite>().SetSprite("shoe1");
			
		}
		oldCoin = PlayerPrefs.GetInt("shoe2");
		if(oldCoin <=0){
			GameObject.Find("shoe2").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("shoe2").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("shoe2").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("shoe2").GetComponent<tk2dSprite>().SetSprite("shoe2B");

		}else{
			GameObject.Find("shoe2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("shoe2").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("shoe2").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("shoe2").GetComponent<tk2dSprite>().SetSprite("shoe2");
			
		}
		oldCoin = PlayerPrefs.GetInt("shoe3");
		if(oldCoin <=0){
			GameObject.Find("shoe3").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("shoe3").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("shoe3").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("shoe3").GetComponent<tk2dSprite>().SetSprite("shoe3B");
			
		}else{
			GameObject.Find("shoe3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("shoe3").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("shoe3").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("shoe3").GetComponent<tk2dSprite>().SetSprite("shoe3");
		}
		oldCoin = PlayerPrefs.GetInt("shoe4");
		if(oldCoin <=0){
			GameObject.Find("shoe4").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("shoe4").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("shoe4").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("shoe4").GetComponent<tk2dSprite>().SetSprite("shoe4B");
			
		}else{
			GameObject.Find("shoe4").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("shoe4").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("shoe4").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("shoe4").GetComponent<tk2dSprite>().SetSprite("shoe4");
		}
		oldCoin = PlayerPrefs.GetInt("shoe5");
		if(oldCoin <=0){
			GameObject.Find("shoe5").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("shoe5").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("shoe5").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("shoe5").GetComponent<tk2dSprite>().SetSprite("shoe5B");
			
		}else{
			GameObject.Find("shoe5").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("shoe5").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("shoe5").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("shoe5").GetComponent<tk2dSprite>().SetSprite("shoe5");
		}
		oldCoin = PlayerPrefs.GetInt("shoe6");
		if(oldCoin <=0){
			GameObject.Find("shoe6").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("shoe6").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("shoe6").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("shoe6").GetComponent<tk2dSprite>().SetSprite("shoe6B");
			
		}else{
			GameObject.Find("shoe6").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("shoe6").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("shoe6").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("shoe6").GetComponent<tk2dSprite>().SetSprite("shoe6");
		}

		oldCoin = PlayerPrefs.GetInt("shoe7");
		if(oldCoin <=0){
			GameObject.Find("shoe7").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("shoe7").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("shoe7").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("shoe7").GetComponent<tk2dSprite>().SetSprite("shoe7B");
			
		}else{
			GameObject.Find("shoe7").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("shoe7").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("shoe7").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("shoe7").GetComponent<tk2dSprite>().SetSprite("shoe7");
		}

		oldCoin = PlayerPrefs.GetInt("shoe8");
		if(oldCoin <=0){
			GameObject.Find("shoe8").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("shoe8").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("shoe8").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("shoe8").GetComponent<tk2dSprite>().SetSprite("shoe8B");
			
		}else{
			GameObject.Find("shoe8").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("shoe8").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("shoe8").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("shoe8").GetComponent<tk2dSprite>().SetSprite("shoe8");
		}

		// The ties use the same show-or-hide pattern as the shoes, keyed by the PlayerPrefs names
		// "tie1" to "tie3".
		oldCoin = PlayerPrefs.GetInt("tie1");
		if(oldCoin <=0){
			GameObject.Find("tie1").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("tie1").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("tie1").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("tie1").GetComponent<tk2dSprite>().SetSprite("tie1B");
			
		}else{
			GameObject.Find("tie1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("tie1").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("tie1").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("tie1").GetComponent<tk2dSprite>().SetSprite("tie1");
		}

		oldCoin = PlayerPrefs.GetInt("tie2");
		if(oldCoin <=0){
			GameObject.Find("tie2").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("tie2").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("tie2").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("tie2").GetComponent<tk2dSprite>().SetSprite("tie2B");
			
		}else{
			GameObject.Find("tie2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("tie2").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("tie2").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("tie2").GetComponent<tk2dSprite>().SetSprite("tie2");
		}

		oldCoin = PlayerPrefs.GetInt("tie3");
		if(oldCoin <=0){
			GameObject.Find("tie3").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("tie3").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("tie3").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("tie3").GetComponent<tk2dSprite>().SetSprite("tie3B");
			
		}else{
			GameObject.Find("tie3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("tie3").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("tie3").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("tie3").GetComponent<tk2dSprite>().SetSprite("tie3");
		}

		// The belts follow the same pattern with the keys "belt1" to "belt3".
		oldCoin = PlayerPrefs.GetInt("belt1");
		if(oldCoin <=0){
			GameObject.Find("belt1").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("belt1").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("belt1").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("belt1").GetComponent<tk2dSprite>().SetSprite("belt1B");
			
		}else{
			GameObject.Find("belt1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("belt1").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("belt1").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("belt1").GetComponent<tk2dSprite>().SetSprite("belt1");
		}

		oldCoin = PlayerPrefs.GetInt("belt2");
		if(oldCoin <=0){
			GameObject.Find("belt2").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("belt2").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("belt2").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("belt2").GetComponent<tk2dSprite>().SetSprite("belt2B");
			
		}else{
			GameObject.Find("belt2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("belt2").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("belt2").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("belt2").GetComponent<tk2dSprite>().SetSprite("belt2");
		}

		oldCoin = PlayerPrefs.GetInt("belt3");
		if(oldCoin <=0){
			GameObject.Find("belt3").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("belt3").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("belt3").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("belt3").GetComponent<tk2dSprite>().SetSprite("belt3B");
			
		}else{
			GameObject.Find("belt3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("belt3").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("belt3").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("belt3").GetComponent<tk2dSprite>().SetSprite("belt3");
		}

		// The caps follow the same pattern with the keys "cap1" to "cap3".
		oldCoin = PlayerPrefs.GetInt("cap1");
		if(oldCoin <=0){
			GameObject.Find("cap1").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("cap1").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("cap1").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("cap1").GetComponent<tk2dSprite>().SetSprite("cap1B");
			
		}else{
			GameObject.Find("cap1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("cap1").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("cap1").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("cap1").GetComponent<tk2dSprite>().SetSprite("cap1");
		}

		oldCoin = PlayerPrefs.GetInt("cap2");
		if(oldCoin <=0){
			GameObject.Find("cap2").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("cap2").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("cap2").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("cap2").GetComponent<tk2dSprite>().SetSprite("cap2B");
			
		}else{
			GameObject.Find("cap2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("cap2").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("cap2").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("cap2").GetComponent<tk2dSprite>().SetSprite("cap2");
		}

		oldCoin = PlayerPrefs.GetInt("cap3");
		if(oldCoin <=0){
			GameObject.Find("cap3").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("cap3").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("cap3").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("cap3").GetComponent<tk2dSprite>().SetSprite("cap3B");
			
		}else{
			GameObject.Find("cap3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("cap3").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("cap3").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("cap3").GetComponent<tk2dSprite>().SetSprite("cap3");
		}

		// The uniforms follow the same pattern with the keys "uniform1" to "uniform6".
		oldCoin = PlayerPrefs.GetInt("uniform1");
		if(oldCoin <=0){
			GameObject.Find("uniform1").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("uniform1").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("uniform1").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("uniform1").GetComponent<tk2dSprite>().SetSprite("uniform1B");
			
		}else{
			GameObject.Find("uniform1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("uniform1").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("uniform1").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("uniform1").GetComponent<tk2dSprite>().SetSprite("uniform1");
		}

		oldCoin = PlayerPrefs.GetInt("uniform2");
		if(oldCoin <=0){
			GameObject.Find("uniform2").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("uniform2").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("uniform2").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("uniform2").GetComponent<tk2dSprite>().SetSprite("uniform2B");
			
		}else{
			GameObject.Find("uniform2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("uniform2").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("uniform2").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("uniform2").GetComponent<tk2dSprite>().SetSprite("uniform2");
		}

		oldCoin = PlayerPrefs.GetInt("uniform3");
		if(oldCoin <=0){
			GameObject.Find("uniform3").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("uniform3").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("uniform3").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("uniform3").GetComponent<tk2dSprite>().SetSprite("uniform3B");
			
		}else{
			GameObject.Find("uniform3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("uniform3").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("uniform3").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("uniform3").GetComponent<tk2dSprite>().SetSprite("uniform3");
		}

		oldCoin = PlayerPrefs.GetInt("uniform4");
		if(oldCoin <=0){
			GameObject.Find("uniform4").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("uniform4").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("uniform4").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("uniform4").GetComponent<tk2dSprite>().SetSprite("uniform4B");
			
		}else{
			GameObject.Find("uniform4").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("uniform4").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("uniform4").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("uniform4").GetComponent<tk2dSprite>().SetSprite("uniform4");
		}

		oldCoin = PlayerPrefs.GetInt("uniform5");
		if(oldCoin <=0){
			GameObject.Find("uniform5").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("uniform5").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("uniform5").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("uniform5").GetComponent<tk2dSprite>().SetSprite("uniform5B");
			
		}else{
			GameObject.Find("uniform5").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("uniform5").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("uniform5").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("uniform5").GetComponent<tk2dSprite>().SetSprite("uniform5");
		}

		// This is the last item, after which the method ends. Adding a new item means adding a
		// block like this and, if it should be seeded, its key in the first-run list.
		oldCoin = PlayerPrefs.GetInt("uniform6");
		if(oldCoin <=0){
			GameObject.Find("uniform6").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("uniform6").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Objects").transform.FindChild("uniform6").gameObject.tag = "refill";
			GameObject.Find("Objects").transform.FindChild("uniform6").GetComponent<tk2dSprite>().SetSprite("uniform6B");
		}else{
			GameObject.Find("uniform6").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("uniform6").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Objects").transform.FindChild("uniform6").gameObject.tag = "full";
			GameObject.Find("Objects").transform.FindChild("uniform6").GetComponent<tk2dSprite>().SetSprite("uniform6");
		}
	}
	
	/* function to update coins counter when the 
		product is being moved outside the store.
	 * @takeIn game object name 
	 * 
	 */
	public void updateCounter(string name){
		// oldCoin holds the item's new stock count. It stays 0 when name matches no case, so an
		// unknown name still reaches the zero check below.
		int oldCoin = 0;
		// Records the name of the last item sent out on the shared instance, where code that runs
		// after this call can read it.
		Instance.objectName = name;
		// Matching is on the exact, case-sensitive object name, which is also used as the
		// PlayerPrefs key.
		switch (name) {
		case "shoe1":
			oldCoin = PlayerPrefs.GetInt ("shoe1");
			// Nothing stops the count at zero. If called while stock is already 0, it goes 0 to -1
			// and saves -1, which setCounter still treats as empty.
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("shoe1",oldCoin);
			break;
		case "shoe2":
			oldCoin = PlayerPrefs.GetInt ("shoe2");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("shoe2",oldCoin);
			break;
		case "shoe3":
			oldCoin = PlayerPrefs.GetInt ("shoe3");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("shoe3",oldCoin);
			break;
		case "shoe4":
			oldCoin = PlayerPrefs.GetInt ("shoe4");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("shoe4",oldCoin);
			break;
		case "shoe5":
			oldCoin = PlayerPrefs.GetInt ("shoe5");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("shoe5",oldCoin);
			break;
		case "shoe6":
			oldCoin = PlayerPrefs.GetInt ("shoe6");
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("shoe6",oldCoin);
			break;
		case "shoe7":
			oldCoin = PlayerPrefs.GetInt ("shoe7");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("shoe7",oldCoin);
			break;
		case "shoe8":
			oldCoin = PlayerPrefs.GetInt ("shoe8");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("shoe8",oldCoin);
			break;
		case "tie1":
			oldCoin = PlayerPrefs.GetInt ("tie1");
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("tie1",oldCoin);
			break;
		case "tie2":
			oldCoin = PlayerPrefs.GetInt ("tie2");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("tie2",oldCoin);
			break;
		case "tie3":
			oldCoin = PlayerPrefs.GetInt ("tie3");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("tie3",oldCoin);
			break;
		case "belt1":
			oldCoin = PlayerPrefs.GetInt ("belt1");
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("belt1",oldCoin);
			break;
		case "belt2":
			oldCoin = PlayerPrefs.GetInt ("belt2");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("belt2",oldCoin);
			break;
		case "belt3":
			oldCoin = PlayerPrefs.GetInt ("belt3");		
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("belt3",oldCoin);
			break;
		case "cap1":
			oldCoin = PlayerPrefs.GetInt ("cap1");
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("cap1",oldCoin);
			break;
		case "cap2":
			oldCoin = PlayerPrefs.GetInt ("cap2");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("cap2",oldCoin);
			break;
		case "cap3":
			oldCoin = PlayerPrefs.GetInt ("cap3");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("cap3",oldCoin);
			break;
		case "uniform1":
			oldCoin = PlayerPrefs.GetInt ("uniform1");
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("uniform1",oldCoin);
			break;
		case "uniform2":
			oldCoin = PlayerPrefs.GetInt ("uniform2");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("uniform2",oldCoin);
			break;
		case "uniform3":
			oldCoin = PlayerPrefs.GetInt ("uniform3");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("uniform3",oldCoin);
			break;
		case "uniform4":
			oldCoin = PlayerPrefs.GetInt ("uniform4");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("uniform4",oldCoin);
			break;
		case "uniform5":
			oldCoin = PlayerPrefs.GetInt ("uniform5");			
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("uniform5",oldCoin);
			break;
		case "uniform6":
			oldCoin = PlayerPrefs.GetInt ("uniform6");
			oldCoin = oldCoin - 1;
			PlayerPrefs.SetInt ("uniform6",oldCoin);
			break;
		}
		// Less than or equal covers both the last item leaving (1 to 0) and counts already below
		// zero. For example, shoe2 at 1 becomes 0, so the message is sent.
		if(oldCoin <=0)
			GameObject.Find ("GamePlay").SendMessage ("falseCondition");
		// Coins are credited after the stock update, whether or not the item just ran out.
		updateCoins(name);
	}
	public bool b_IsDialogClicked;

	/* function to update coins counter when the 
		product is being moved outside the store.
	 * @takeIn game object name 
	 * 
	 */
	public void updateCoins(string name){
		// Reads the running total from the on-screen text, not from PlayerPrefs. setCounter must
		// already have filled "totalAmount" in this scene, and both must stay in sync for the sum
		// to be right.
		string oldCoin = GameObject.Find ("totalAmount").GetComponent<tk2dTextMesh> ().text;
		// int.Parse throws a FormatException if the text is not a whole number, for example if
		// something else writes a label into "totalAmount".
		int oldInt = int.Parse (oldCoin);
		// Shows the machine's price label, which stays hidden until an item is dispensed.
		GameObject.Find ("machineText").GetComponent<Renderer> ().enabled = true;
		
		// These are substring tests, not exact matches, and they are not exclusive: every check
		// that matches adds its amount. For example, "cap2" adds 7 and shows "7". A name matching
		// none adds 0 and leaves the label text unchanged.
		if (name.Contains("cap")) {
			oldInt = oldInt + 7;
			GameObject.Find("machineText").GetComponent<tk2dTextMesh>().text = "7";
		}
		
		// Belts earn the same 7 coins as caps and ties.
		if (name.Contains("belt")) {
			oldInt = oldInt + 7;
			GameObject.Find("machineText").GetComponent<tk2dTextMesh>().text = "7";
		}
		
		if (name.Contains("tie")) {
			oldInt = oldInt + 7;
			GameObject.Find("machineText").GetComponent<tk2dTextMesh>().text = "7";
		}
		
		// Uniforms and shoes earn 15. Example: total 40 plus "uniform3" gives 55.
		if (name.Contains("uniform")) {
			oldInt = oldInt + 15;
			GameObject.Find("machineText").GetComponent<tk2dTextMesh>().text = "15";
		}
		
		if (name.Contains("shoe")) {
			oldInt = oldInt + 15;
			GameObject.Find("machineText").GetComponent<tk2dTextMesh>().text = "15";
		}
		
		
		// Punch-scales the price label by 1 on x and y so the award is visible. iTween runs the
		// effect over time, and the method does not wait for it to finish.
		iTween.PunchScale (GameObject.Find ("machineText"), iTween.Hash ("x", 1f, "y", 1f, "easetype", iTween.EaseType.linear));
		
		// The new total is written both on screen and to "coinsEarned", so the next setCounter
		// call shows the same value.
		GameObject.Find ("totalAmount").GetComponent<tk2dTextMesh> ().text = "" + oldInt;
		PlayerPrefs.SetInt ("coinsEarned", oldInt);
	}

	public void applyCollider(GameObject obj, Vector3 pos){
	}

	public void loadADObj(){
		// Loads a Java class by its full name and reaches it through a static method "instance"
		// and a static field "_instance". Both results are kept in the fields above for other code
		// to call.
		adTest = new AndroidJavaClass ("com.zalvozo.steak.maker.AdsClass");
		_adTestObj = adTest.CallStatic<AndroidJavaObject>("instance");
		obj = adTest.GetStatic<AndroidJavaObject>("_instance");
	}

}
