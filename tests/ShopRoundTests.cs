using System.Linq;
using UnityEngine;
using Xunit;

public class ShopRoundTests
{
	[Fact]
	public void ThreeCustomersComeToTheSpotsWithAnOrderAPatienceBarAndBlinkingEyes()
	{
		Play.Scene("GameScene");
		Engine.Wait(15);
		var customers = Play.Waiting();
		Assert.Equal(new[] { 1, 2, 3 }, customers.Select(c => c.xPos).OrderBy(x => x));
		foreach (Character c in customers)
		{
			Assert.Equal(c.xPos == 3, c.idNo > 5);
			Assert.Single(c.orderList);
			Assert.NotNull(Play.Find("Objects").transform.FindChild(c.orderList[0]));
			Assert.True(Play.OrderItem(c).GetComponent<Renderer>().enabled);
			Assert.Equal("think" + c.lifeCounter, c.orderBg.GetComponent<tk2dSprite>().CurrentSprite.name);
		}
		Character first = customers[0];
		int bar = first.lifeCounter;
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
		int pay = item.StartsWith("shoe") || item.StartsWith("uniform") ? 15 : 7;
		Play.Serve(c);
		Assert.Equal(9, PlayerPrefs.GetInt(item));
		Assert.Equal(pay, PlayerPrefs.GetInt("coinsEarned"));
		Assert.Equal("" + pay, Play.Find("totalAmount").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("" + pay, Play.Find("machineText").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("ch" + c.idNo + "_happy", c.newCharacter.transform.GetChild(1).GetComponent<tk2dSprite>().CurrentSprite.name);
		Assert.Equal(1, GameManager.Instance.servedCount);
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
}
