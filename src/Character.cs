/*
 * Builds one on-screen character out of layered sprites and gives it one randomly picked order
 * item, shown in a thought bubble. setCharacter creates the body, hangs eyes, lips and the bubble
 * under it, and calls createOrder last, because createOrder parents to newCharacter. createOrder
 * stores the life-bar object in orderBg and appends the item name to orderList; animateLifeBar
 * later steps orderBg through numbered frames until it sets isLifeBarCompleted. The position
 * getters map a character number to fixed offsets and return Vector2.zero for any number they do
 * not list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Character {

	/// <summary>
	/// Root object created by setCharacter; stays null until that call.
	/// </summary>
	public GameObject newCharacter;
	/// <summary>
	/// Created in the constructor, so it is never null; each createOrder call appends one item
	/// name.
	/// </summary>
	public List<string> orderList;
	public bool isLifeBarCompleted;
	/// <summary>
	/// Set by createOrder; animateLifeBar reads it, so calling animateLifeBar before createOrder
	/// has run fails on a null object.
	/// </summary>
	public GameObject orderBg;
	public int xPos;
	public int idNo;
	/// <summary>
	/// Starts at 1 to match the "think1" frame that createOrder puts on the life bar.
	/// </summary>
	public int lifeCounter=1;
	public bool isCheckMiss=true;

	public Character()
	{
		orderList = new List<string>();
	}

	/// <summary>
	/// Numbers 1 to 9 share one position and 10 sits lower; the body has no parent, so this local
	/// position is also its scene position.
	/// </summary>
	public Vector2 getBodyPos(int chNO)
	{
		Vector2 pos=Vector2.zero;
		
		switch(chNO)
		{
			case 1:
				pos = new Vector2(2.31f,1.03f);
				break;
			case 2:
				pos = new Vector2(2.31f,1.03f);
				break;
			case 3:
				pos = new Vector2(2.31f,1.03f);
				break;
			case 4:
				pos = new Vector2(2.31f,1.03f);
				break;
			case 5:
				pos = new Vector2(2.31f,1.03f);
				break;
			case 6:
				pos = new Vector2(2.31f,1.03f);
				break;
			case 7:
				pos = new Vector2(2.31f,1.03f);
				break;
			case 8:
				pos = new Vector2(2.31f,1.03f);
				break;
			case 9:
				pos = new Vector2(2.31f,1.03f);
				break;
			case 10:
				pos = new Vector2(2.31f,-0.2917604f);
				break;
		}
		return pos;
	}

	/// <summary>
	/// Used for the eyes, which are parented to the body, so these offsets are relative to the
	/// body; numbers 1 to 10 are listed.
	/// </summary>
	public Vector2 getEyesPos(int chNO)
	{
		Vector2 pos=Vector2.zero;
		
		switch(chNO)
		{
			case 1:
				pos = new Vector2(0.04517055f,0.6307874f);
				break;
			case 2:
				pos = new Vector2(-0.01909971f,0.5654995f);
				break;
			case 3:
				pos = new Vector2(0.1334043f,0.6255958f);
				break;
			case 4:
				pos = new Vector2(0.1189599f,0.5527574f);
				break;
			case 5:
				pos = new Vector2(0.04935527f,0.5968552f);
				break;
			case 6:
				pos = new Vector2(0.02042431f,0.6108093f);
				break;
			case 7:
				pos = new Vector2(0.02190876f,0.6336365f);
				break;
			case 8:
				pos = new Vector2(0.01681101f,0.5674243f);
				break;
			case 9:
				pos = new Vector2(-0.006999254f,0.6612794f);
				break;
			case 10:
				pos = new Vector2(0.06f,0.5389639f);
				break;
		}
		return pos;
	}

	/// <summary>
	/// Only numbers 1 to 6 are listed, so 7 and above get Vector2.zero.
	/// </summary>
	public Vector2 getForwardEyesPos(int chNO)
	{
		Vector2 pos=Vector2.zero;
		
		switch(chNO)
		{
			case 1:
				pos = new Vector2(0.04517055f,0.6307874f);
				break;
			case 2:
				pos = new Vector2(0.02207088f,0.570343f);
				break;
			case 3:
				pos = new Vector2(-0.1300189f,0.6255959f);
				break;
			case 4:
				pos = new Vector2(-0.1181021f,0.5527576f);
				break;
			case 5:
				pos = new Vector2(-0.04674745f,0.5968552f);
				break;
			case 6:
				pos = new Vector2(-0.01571536f,0.612452f);
				break;
		}
		return pos;
	}

	/// <summary>
	/// Like getForwardEyesPos, only 1 to 6 are listed and the rest get Vector2.zero.
	/// </summary>
	public Vector2 getForwardLipsPos(int chNO)
	{
		Vector2 pos=Vector2.zero;
		
		switch(chNO)
		{
			case 1:
				pos = new Vector2(0.06537366f,0.4359501f);			
				break;
			case 2:
				pos = new Vector2(0.001813173f,0.4020339f);			
				break;
			case 3:
				pos = new Vector2(-0.1393719f,0.4242089f);			
				break;
			case 4:
				pos = new Vector2(-0.1725366f,0.4142024f);			
				break;
			case 5:
				pos = new Vector2(-0.0457325f,0.420013f);			
				break;
			case 6:
				pos = new Vector2(-0.02367806f,0.4058957f);			
				break;
		}
		return pos;
	}

	/// <summary>
	/// Offsets relative to the body for the lips object that setCharacter creates.
	/// </summary>
	public Vector2 getLipsPos(int chNO)
	{
		Vector2 pos=Vector2.zero;
		
		switch(chNO)
		{
			case 1:
				pos = new Vector2(0.06537366f,0.4359501f);			
				break;
			case 2:
				pos = new Vector2(-0.007873774f,0.3875033f);			
				break;
			case 3:
				pos = new Vector2(0.1455553f,0.427793f);			
				break;
			case 4:
				pos = new Vector2(0.1816616f,0.4169914f);			
				break;
			case 5:
				pos = new Vector2(0.09039092f,0.4228396f);			
				break;
			case 6:
				pos = new Vector2(0.005890787f,0.4190374f);			
				break;
			case 7:
				pos = new Vector2(0.01199794f,0.4393294f);			
				break;
			case 8:
				pos = new Vector2(0.007986426f,0.3988763f);			
				break;
			case 9:
				pos = new Vector2(-0.01245928f,0.4977353f);			
				break;
			case 10:
				pos = new Vector2(0.06544113f,0.1509191f);			
				break;
		}
		return pos;
	}

	/// <summary>
	/// Numbers 1 to 10 are listed; any other number gets Vector2.zero.
	/// </summary>
	public Vector2 getBagPos(int chNO)
	{
		Vector2 pos=Vector2.zero;
		
		switch(chNO)
		{
		case 1:
				pos = new Vector2(0.06537366f,0.4359501f);			
				break;
			case 2:
				pos = new Vector2(0.3894407f,-0.6679332f);			
				break;
			case 3:
				pos = new Vector2(0.3293215f,-0.6668159f);			
				break;
			case 4:
				pos = new Vector2(0.4889599f,-0.6380658f);			
				break;
			case 5:
				pos = new Vector2(0.3664767f,-0.642936f);			
				break;
			case 6:
				pos = new Vector2(0.402284f,-0.6150677f);			
				break;
			case 7:
				pos = new Vector2(0.3699132f,-0.5270429f);			
				break;
			case 8:
				pos = new Vector2(0.3102244f,-0.5446633f);			
				break;
			case 9:
				pos = new Vector2(0.347421f,-0.4828808f);			
				break;
			case 10:
				pos = new Vector2(0.06544113f,0.1509191f);			
				break;
		}
		return pos;
	}

	/// <summary>
	/// All sprites take their collection from the scene object named "bg", so that object must
	/// exist with a tk2dSprite before this runs.
	/// </summary>
	public GameObject setCharacter(int id)
	{
		idNo = id;
		newCharacter = new GameObject("character"+id);
		tk2dSprite characterBodySprite = newCharacter.AddComponent<tk2dSprite>();
		characterBodySprite.GetComponent<tk2dSprite>().Collection = GameObject.Find("bg").GetComponent<tk2dSprite>().Collection;
		// Ids below 6 use the "_1" frame and the rest use "_front1": id 3 gives "ch3_1", id 7
		// gives "ch7_front1".
		if(id<6) characterBodySprite.SetSprite(characterBodySprite.Collection.GetSpriteIdByName("ch"+id+"_1"));
		    else
			characterBodySprite.SetSprite(characterBodySprite.Collection.GetSpriteIdByName("ch"+id+"_front1"));
		characterBodySprite.transform.localScale = new Vector3(0.5f,0.5f,0.0f);
		characterBodySprite.transform.localPosition = getBodyPos(id);
		// Sorting orders stack the parts: body 16, eyes and lips 17, bubble 18, life bar 19, order
		// item 20.
		characterBodySprite.SortingOrder = 16;

		GameObject eyes = new GameObject("eyes");
		// Parenting makes the localPosition set below an offset from the body, so the eyes move
		// with it.
		eyes.transform.parent = newCharacter.transform;
		tk2dSprite eyesSprite = eyes.AddComponent<tk2dSprite>();
		eyesSprite.GetComponent<tk2dSprite>().Collection = GameObject.Find("bg").GetComponent<tk2dSprite>().Collection;
		eyesSprite.SetSprite(eyesSprite.Collection.GetSpriteIdByName("ch"+id+"_blinking"));
		eyesSprite.transform.localScale = new Vector3(1.0f,1.0f,0.0f);
		eyesSprite.transform.localPosition = getEyesPos(id);
		eyesSprite.SortingOrder = 17;
		eyes.AddComponent<BlinkEffect>();
		// The blink interval is set right after the component is added.
		eyes.GetComponent<BlinkEffect>().time = 1f;
		
		GameObject lips = new GameObject("lips");
		lips.transform.parent = newCharacter.transform;
		tk2dSprite lipsSprite = lips.AddComponent<tk2dSprite>();
		lipsSprite.GetComponent<tk2dSprite>().Collection = GameObject.Find("bg").GetComponent<tk2dSprite>().Collection;
		lipsSprite.SetSprite(eyesSprite.Collection.GetSpriteIdByName("ch"+id+"_sad"));
		lipsSprite.transform.localScale = new Vector3(1.0f,1.0f,0.0f);
		lipsSprite.transform.localPosition = getLipsPos(id);
		lipsSprite.SortingOrder = 17;
		
		// Runs last because it parents the order bubble to newCharacter.
		createOrder(id);

		return newCharacter;
	}



	public void animateLifeBar()
	{
		// The counter goes from 1 to 13 over twelve calls, showing "think2" through "think13"; the
		// thirteenth call only sets the flag and changes no sprite.
		if(lifeCounter>=13)
		{
			isLifeBarCompleted=true;
		}
		else
		{
			lifeCounter++;
			orderBg.GetComponent<tk2dSprite>().SetSprite("think"+lifeCounter);
			// Resets the tint to opaque white on every step.
			orderBg.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		}
	}

	public void createOrder(int id)
	{
		GameObject order = new GameObject("Order");
		order.transform.parent = newCharacter.transform;
		tk2dSprite orderSprite = order.AddComponent<tk2dSprite>();
		orderSprite.GetComponent<tk2dSprite>().Collection = GameObject.Find("bg").GetComponent<tk2dSprite>().Collection;
		orderSprite.SetSprite(orderSprite.Collection.GetSpriteIdByName("think"));
		orderSprite.transform.localScale = new Vector3(1.0f,1.0f,0.0f);
		// Places the bubble above and to the right of the body's origin.
		orderSprite.transform.localPosition = new Vector2(0.47f,1.47f);
		orderSprite.SortingOrder = 18;

		// Kept in a field so animateLifeBar can swap its frame later.
		orderBg = new GameObject("lifeBar");
		orderBg.transform.parent = order.transform;
		tk2dSprite bgLifeSprite = orderBg.AddComponent<tk2dSprite>();
		bgLifeSprite.GetComponent<tk2dSprite>().Collection = GameObject.Find("bg").GetComponent<tk2dSprite>().Collection;
		bgLifeSprite.SetSprite("think1");
		bgLifeSprite.transform.localScale = new Vector3(1.0f,1.0f,0.0f);
		bgLifeSprite.transform.localPosition = Vector2.zero;
		bgLifeSprite.SortingOrder = 19;

		// The lists are rebuilt on every call: 8 shoes and 6 uniforms, plus 3 each of ties, caps
		// and belts.
		List<string> shoeList = new List<string>();
		List<string> tieList = new List<string>();
		List<string> capList = new List<string>();
		List<string> beltList = new List<string>();
		List<string> uniformList = new List<string>();

		for(int i=1; i<=8; i++)
		{
			shoeList.Add("shoe"+i);
		}
		for(int j=1; j<=3; j++)
		{
			tieList.Add("tie"+j);
		}
		for(int i=1; i<=3; i++)
		{
			capList.Add("cap"+i);
		}
		for(int i=1; i<=3; i++)
		{
			beltList.Add("belt"+i);
		}
		for(int j=1; j<=6; j++)
		{
			uniformList.Add("uniform"+j);
		}

		GameObject item = new GameObject("OrderItem");
		item.transform.parent = order.transform;
		tk2dSprite itemSprite = item.AddComponent<tk2dSprite>();
		itemSprite.GetComponent<tk2dSprite>().Collection = GameObject.Find("bg").GetComponent<tk2dSprite>().Collection;

		int orderIndex = 1;

		// Unity's integer Random.Range excludes its upper bound, so ids above 5 get 4 or 5 (belt
		// or tie) and the rest get 1 to 3 (shoe, cap or uniform).
		if(id>5)
		{
			orderIndex = UnityEngine.Random.Range(4,6);
		}
		else
		{
			orderIndex=UnityEngine.Random.Range(1,4);
		}

		switch(orderIndex)
		{
			case 1:
				// The upper bound is left out, so num runs from 1 to Count and every entry can come up.
				int num=UnityEngine.Random.Range(1,shoeList.Count+1);
				// The index is shifted down by one for the zero-based list, so num 3 picks
				// "shoe3".
				itemSprite.SetSprite(shoeList[num-1]);
				item.name = shoeList[num-1];
				shoeList.Remove(shoeList[num-1]);
				itemSprite.transform.localScale = new Vector3(0.9f,0.9f,0.0f);
				break;
			case 2:
				int num1= UnityEngine.Random.Range(1,capList.Count+1);
				itemSprite.SetSprite(capList[num1-1]);
				item.name = capList[num1-1];
				capList.Remove(capList[num1-1]);
				itemSprite.transform.localScale = new Vector3(0.9f,0.9f,0.0f);
				break;
			case 3:
				int num3 = UnityEngine.Random.Range(1,uniformList.Count+1);
				itemSprite.SetSprite(uniformList[num3-1]);
				item.name = uniformList[num3-1];
				uniformList.Remove(uniformList[num3-1]);
				// Uniform sprites are drawn smaller than the other item kinds, at 0.6 instead of
				// 0.9.
				itemSprite.transform.localScale = new Vector3(0.6f,0.6f,0.0f);
				break;
			case 4:
				int num4= UnityEngine.Random.Range(1,beltList.Count+1);
				itemSprite.SetSprite(beltList[num4-1]);
				item.name = beltList[num4-1];
				beltList.Remove(beltList[num4-1]);
				itemSprite.transform.localScale = new Vector3(0.9f,0.9f,0.0f);
				break;
			case 5:
				int num5= UnityEngine.Random.Range(1,tieList.Count+1);
				itemSprite.SetSprite(tieList[num5-1]);
				item.name = tieList[num5-1];
				tieList.Remove(tieList[num5-1]);
				itemSprite.transform.localScale = new Vector3(0.9f,0.9f,0.0f);
				break;
		}


		// Sets the item's offset inside the bubble after the switch, so it applies to every kind.
		itemSprite.transform.localPosition = new Vector2(-0.0489957f,0.07839394f);
		itemSprite.SortingOrder = 20;
		item.AddComponent<BoxCollider>();
		// Doubles the collider centre's x and y and zeroes its z.
		item.GetComponent<BoxCollider>().center=new Vector3(item.GetComponent<BoxCollider>().center.x*2,item.GetComponent<BoxCollider>().center.y*2,0);
		// The object was renamed to its sprite name, so orderList holds sprite names such as
		// "tie2".
		orderList.Add(item.name);
	}
}
