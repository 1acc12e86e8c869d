/*
 * Plays rounds of GameScene: customers arriving at three spots, patience running out, serving by
 * drag, the fifth-serve reward, sell-outs and refill, and the pay per item kind.
 * Play.WaitForCustomer steps until someone stands on a spot, still waiting and tagged "play".
 * Play.Serve then drags the ordered shelf item onto that customer's order child. Tests then check
 * saved stock and coins, texts, sprite names and the child renderers of the customer object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopRoundTests
{
	[Fact]
	public void ThreeCustomersComeToTheSpotsWithAnOrderAPatienceBarAndBlinkingEyes()
	{
		Play.Scene("GameScene");
		// Fifteen seconds is expected to fill all three spots.
		Engine.Wait(15);
		var customers = Play.Waiting();
		Assert.Equal(new[] { 1, 2, 3 }, customers.Select(c => c.xPos).OrderBy(x => x));
		Assert.Contains(customers, c => c.idNo == 1);   // id 1 is the pool's index 0: it can be drawn
		foreach (Character c in customers)
		{
			// Customers at spot 3 have idNo above 5 and the others 5 or below. Each orders exactly
			// one item shown on its order child, and the bubble sprite is "think" plus its
			// counter.
			Assert.Equal(c.xPos == 3, c.idNo > 5);
			Assert.Single(c.orderList);
			Assert.NotNull(Play.Find("Objects").transform.FindChild(c.orderList[0]));
			Assert.True(Play.OrderItem(c).GetComponent<Renderer>().enabled);
			Assert.Equal("think" + c.lifeCounter, c.orderBg.GetComponent<tk2dSprite>().CurrentSprite.name);
		}
		Character first = customers[0];
		int bar = first.lifeCounter;
		// After 1.5 seconds the counter has moved up by one. Over 40 frames the eyes' alpha must
		// hit exactly 0 and 1 while their renderer stays on, so the blink runs through colour.
		Engine.Wait(1.5);
		Assert.Equal(bar + 1, first.lifeCounter);
		tk2dSprite eyes = first.newCharacter.transform.GetChild(0).GetComponent<tk2dSprite>();
		var alphas = Enumerable.Range(0, 40).Select(i => { Engine.Step(); return eyes.color.a; }).ToList();
		Assert.Contains(0f, alphas);
		Assert.Contains(1f, alphas);
		Assert.True(eyes.GetComponent<Renderer>().enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ACustomerWhoseBarRunsOutWalksOutIsMissedAndIsReplaced()
	{
		Play.Scene("GameScene");
		Character c = Play.WaitForCustomer();
		// Up to 900 frames for patience to run out. The counter is expected to end at 13, the
		// order child to hide and missedCount to reach 1. The object goes 2.1 seconds later, and a
		// new customer takes the spot within 8 more seconds.
		for (int i = 0; i < 900 && c.isCheckMiss; i++) Engine.Step();
		Assert.Equal(13, c.lifeCounter);
		Assert.Equal(1, GameManager.Instance.missedCount);
		Assert.False(c.newCharacter.transform.GetChild(2).gameObject.activeSelf);
		Engine.Wait(2.1);
		Assert.True(c.newCharacter == null);
		Assert.DoesNotContain(c, GameManager.Instance.characterArr);
		Engine.Wait(8);
		Assert.Contains(GameManager.Instance.characterArr, n => n.xPos == c.xPos && n != c);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ServingTheOrderPaysTakesStockAndTheCustomerLeavesWithABag()
	{
		Play.Scene("GameScene");
		Character c = Play.WaitForCustomer();
		string item = c.orderList[0];
		// Shoes and uniforms pay 15 and every other item 7. Stock starts at 10 on a new install,
		// so one sale of cap1 leaves 9 in stock and 7 coins.
		int pay = item.StartsWith("shoe") || item.StartsWith("uniform") ? 15 : 7;
		Play.Serve(c);
		Assert.Equal(9, PlayerPrefs.GetInt(item));
		Assert.Equal(pay, PlayerPrefs.GetInt("coinsEarned"));
		Assert.Equal("" + pay, Play.Find("totalAmount").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("" + pay, Play.Find("machineText").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("ch" + c.idNo + "_happy", c.newCharacter.transform.GetChild(1).GetComponent<tk2dSprite>().CurrentSprite.name);
		Assert.Equal(1, GameManager.Instance.servedCount);
		// The customer reaches its posFinal marker after 1.5 seconds and shows bag b1 on child 3 a
		// second later. It is gone 1.5 seconds after that, its spot is refilled within 300 frames,
		// and the shelf item stays shown.
		Engine.Wait(1.5);
		Assert.Equal(Play.Find("posFinal" + c.xPos).transform.position.x, c.newCharacter.transform.position.x, 2);
		Engine.Wait(1);
		Assert.Equal("b1", c.newCharacter.transform.GetChild(3).GetComponent<tk2dSprite>().CurrentSprite.name);
		Assert.True(c.newCharacter.transform.GetChild(3).GetComponent<Renderer>().enabled);
		Engine.Wait(1.5);
		Assert.True(c.newCharacter == null);
		for (int i = 0; i < 300 && !GameManager.Instance.characterArr.Any(n => n.xPos == c.xPos); i++) Engine.Step();
		Assert.Contains(GameManager.Instance.characterArr, n => n.xPos == c.xPos);
		Assert.True(Play.Find("Objects").transform.FindChild(item).GetComponent<Renderer>().enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheFifthServePlaysTheRewardAndShowsThePulsingRewardButtonFor5Seconds()
	{
		Play.Scene("GameScene");
		// The reward animation appears only after the fifth serve. The reward button shows a
		// second later, pulses through an iTween, and hides with its child after 5 more seconds.
		for (int served = 1; served <= 5; served++)
		{
			Assert.False(Play.Shown("rewardAnim"));
			Play.Serve(Play.WaitForCustomer());
		}
		Assert.True(Play.Shown("rewardAnim"));
		Assert.False(Play.Shown("rewardedBtn"));
		Engine.Wait(1);
		Assert.True(Play.Shown("rewardedBtn"));
		Assert.True(Play.Find("rewardedBtn").GetComponent<tk2dButton>().enabled);
		Assert.True(Play.Pulsing("rewardedBtn"));
		Engine.Wait(5);
		Assert.False(Play.Shown("rewardedBtn"));
		Assert.False(Play.Find("rewardedBtn").transform.GetChild(0).GetComponent<Renderer>().enabled);
		Assert.False(Play.Pulsing("rewardedBtn"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SellingTheLastUnitTagsTheItemRefillHidesItAndPulsesTheStoreButton()
	{
		Play.Scene("GameScene");
		Character c = Play.WaitForCustomer();
		string item = c.orderList[0];
		// A stock of 1 makes this serve the sell-out. The item drops to 0, is tagged "refill",
		// switches to its B sprite, hides, loses its collider, and the store button starts
		// pulsing.
		PlayerPrefs.SetInt(item, 1);
		Assert.False(Play.Pulsing("storeBtn"));
		Play.Serve(c);
		Engine.Wait(2);
		GameObject shelf = Play.Find("Objects").transform.FindChild(item).gameObject;
		Assert.Equal(0, PlayerPrefs.GetInt(item));
		Assert.Equal("refill", shelf.tag);
		Assert.Equal(item + "B", shelf.GetComponent<tk2dSprite>().CurrentSprite.name);
		Assert.False(shelf.GetComponent<Renderer>().enabled);
		Assert.False(shelf.GetComponent<Collider>().enabled);
		Assert.True(Play.Pulsing("storeBtn"));
		Assert.Equal("GamePlay", GameObject.FindGameObjectWithTag("gp").name);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WrongOrPausedDropsAreIgnoredAndTheItemGoesBack()
	{
		Play.Scene("GameScene");
		Character c = Play.WaitForCustomer();
		// Picks a shoe that cannot be the order. Dropping it changes no stock and sends it back to
		// where it started.
		string wrong = c.orderList[0] == "shoe1" ? "shoe2" : "shoe1";
		Vector3 home = Play.Find(wrong).transform.position;
		Play.Serve(c, wrong);
		Assert.Equal(10, PlayerPrefs.GetInt(wrong));
		Assert.Equal(home, Play.Find(wrong).transform.position);

		// While paused, even the right item is refused: stock stays 10, no coins are paid and the
		// customer is still waiting.
		Play.Tap("pauseBtn");
		Play.Serve(c);
		Assert.Equal(10, PlayerPrefs.GetInt(c.orderList[0]));
		Assert.Equal(0, PlayerPrefs.GetInt("coinsEarned"));
		Assert.True(c.isCheckMiss);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EachKindPaysItsReward()
	{
		Play.Scene("GameScene");
		int coins = 0;
		foreach (var (item, pay) in new[] { ("cap1", 7), ("belt2", 7), ("tie3", 7), ("shoe8", 15), ("uniform6", 15) })
		{
			// Calls the counter update directly, without a drag. Coins add up to 7, 14, 21, 36 and
			// 51, and the machine text shows each item's own pay.
			GameManager.Instance.updateCounter(item);
			coins += pay;
			Assert.Equal(coins, PlayerPrefs.GetInt("coinsEarned"));
			Assert.Equal("" + pay, Play.Find("machineText").GetComponent<tk2dTextMesh>().text);
			Assert.Equal(9, PlayerPrefs.GetInt(item));
		}
	}

	[Fact]
	public void TheShelfAndCoinsShowTheSavedStockAndANewInstallStartsFull()
	{
		Play.Scene("GameScene");
		Assert.All(Play.Find("Objects").transform.children, i => Assert.Equal("full", i.tag));
		Assert.Equal(10, PlayerPrefs.GetInt(AppConstants.Uniform6Counter));
		Assert.Equal("0", Play.Find("totalAmount").GetComponent<tk2dTextMesh>().text);

		// With the first-time flag saved, the shelf follows the saved stock. cap2, saved at 3, is
		// shown with its own sprite. cap1, with no count saved, is hidden, tagged "refill" and
		// shows cap1B.
		Play.Scene("GameScene", saved: () => { PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true); PlayerPrefs.SetInt("coinsEarned", 42); PlayerPrefs.SetInt("cap2", 3); });
		Assert.Equal("42", Play.Find("totalAmount").GetComponent<tk2dTextMesh>().text);
		Assert.True(Play.Shown("cap2"));
		Assert.Equal("cap2", Play.Sprite("cap2"));
		Assert.False(Play.Shown("cap1"));
		Assert.Equal("refill", Play.Find("cap1").tag);
		Assert.Equal("cap1B", Play.Sprite("cap1"));
	}

	[Fact]
	public void EveryShelfItemCanBeOrderedAndSideCustomersOrderShoesCapsOrUniforms()
	{
		Play.Scene("GameScene");
		var orders = Enumerable.Range(0, 400).Select(i =>
		{
			// Builds 400 customers off-scene, with setCharacter arguments cycling from 1 to 9.
			// Their single orders together must cover every shelf item name. Ids up to 5 order
			// shoes, caps or uniforms, and higher ids order belts or ties.
			Character c = new Character();
			c.setCharacter(1 + i % 9);
			return new { id = c.idNo, item = c.orderList.Single() };
		}).ToList();
		Assert.Equal(Play.Find("Objects").transform.children.Select(t => t.name).OrderBy(n => n), orders.Select(o => o.item).Distinct().OrderBy(n => n));
		Assert.All(orders.Where(o => o.id <= 5), o => Assert.Matches("^(shoe|cap|uniform)", o.item));
		Assert.All(orders.Where(o => o.id > 5), o => Assert.Matches("^(belt|tie)", o.item));
	}
}

