/*
 * Drives GameScene through its store, pause, help, settings, close, replay, home and reward
 * controls, checking that the dialogs hide and freeze the waiting customer and that closing them
 * brings it back. Saved is passed as the saved callback of Play.Scene to seed PlayerPrefs, so the
 * store opens on belts with stock 0, 5 and 6. The coin count it sets decides whether a refill
 * succeeds. Hidden and Resumed judge a customer only by the tag and renderer of its newCharacter.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreAndDialogTests
{
	/// <summary>
	/// Seeds a first-time save with the given coins, every shoe, tie, cap and uniform at 10, and
	/// belts at 0, 5 and 6, so belts are the only page with missing stock.
	/// </summary>
	static void Saved(int coins)
	{
		PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, true);
		PlayerPrefs.SetInt("coinsEarned", coins);
		foreach (string item in new[] { "shoe1", "shoe2", "shoe3", "shoe4", "shoe5", "shoe6", "shoe7", "shoe8", "tie1", "tie2", "tie3", "cap1", "cap2", "cap3", "uniform1", "uniform2", "uniform3", "uniform4", "uniform5", "uniform6" })
			PlayerPrefs.SetInt(item, 10);
		PlayerPrefs.SetInt("belt1", 0);
		PlayerPrefs.SetInt("belt2", 5);
		PlayerPrefs.SetInt("belt3", 6);
	}
	static string Text(string name) { return Play.Find(name).GetComponent<tk2dTextMesh>().text; }
	/// <summary>
	/// A paused customer has tag "pause" and its renderer off; Resumed checks the opposite pair.
	/// </summary>
	static bool Hidden(Character c) { return c.newCharacter.tag == "pause" && !c.newCharacter.GetComponent<Renderer>().enabled; }
	static bool Resumed(Character c) { return c.newCharacter.tag == "play" && c.newCharacter.GetComponent<Renderer>().enabled; }

	[Fact]
	public void TheStoreRefillsAPageForItsPriceAndClosingResumesTheCustomers()
	{
		Play.Scene("GameScene", saved: () => Saved(100));
		Character c = Play.WaitForCustomer();
		Assert.False(Play.Shown("belt1"));
		Play.Tap("storeBtn");
		Assert.True(GameManager.Instance.isPauseGame);
		Assert.True(Hidden(c));
		Engine.Wait(1);
		Assert.Equal(0, Play.Find("StoreDialog").transform.position.x, 2);
		Assert.Equal("beltStore", Play.Sprite("MainWindow"));
		// Worked from Saved: belts miss 10 + 5 + 4 = 19 units and 19 × 5 = 95, stock is 0 + 5 + 6
		// = 11, and the total is the 100 saved coins.
		Assert.Equal("95", Text("mainAmount"));
		Assert.Equal("11", Text("mainStock"));
		Assert.Equal("100", Text("totalAmountStore"));

		Play.Tap("buyBtn");
		Engine.Wait(1);
		// 100 − 95 leaves 5 coins, and every belt is topped up to 10.
		Assert.Equal(5, PlayerPrefs.GetInt("coinsEarned"));
		Assert.Equal(new[] { 10, 10, 10 }, new[] { "belt1", "belt2", "belt3" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("successful", Play.Sprite("sprResult"));
		Assert.Equal(0, Play.Find("ResultDialog").transform.localPosition.x, 2);
		Assert.True(Play.Shown("belt1"));
		Assert.Equal("full", Play.Find("belt1").tag);

		Play.Tap("okBtn");
		Engine.Wait(1);
		// After okBtn the result dialog sits at local x 10, and the page cost drops to 0 because
		// nothing is missing.
		Assert.Equal(10, Play.Find("ResultDialog").transform.localPosition.x, 2);
		Assert.Equal("0", Text("mainAmount"));
		Play.Tap("closeStoreBtn");
		Assert.False(GameManager.Instance.isPauseGame);
		Assert.True(Resumed(c));
		Engine.Wait(1);
		Assert.Equal(10.24, Play.Find("StoreDialog").transform.position.x, 2);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TooFewCoinsBuyNothingTheResultBlocksTheStoreAndThePagesEndAtBeltsAndUniforms()
	{
		// With only 10 coins the 95-coin refill fails: the result shows failed-2, and the coins
		// and belt1 stay unchanged.
		Play.Scene("GameScene", saved: () => Saved(10));
		Play.Tap("storeBtn");
		Assert.False(Play.Shown("storePrev"));
		Play.Tap("buyBtn");
		Assert.Equal("failed-2", Play.Sprite("sprResult"));
		Assert.Equal(10, PlayerPrefs.GetInt("coinsEarned"));
		Assert.Equal(0, PlayerPrefs.GetInt("belt1"));
		// While the result dialog is up, storeNext and closeStoreBtn change nothing: the page
		// stays on belts and the game stays paused until okBtn dismisses the dialog.
		Play.Tap("storeNext");
		Play.Tap("closeStoreBtn");
		Assert.Equal("beltStore", Play.Sprite("MainWindow"));
		Assert.True(GameManager.Instance.isPauseGame);
		Play.Tap("okBtn");

		// Page order after belts. On the last page the next button is hidden and its tk2dButton is
		// disabled, while prev, which is hidden on the first page, now shows.
		string[] pages = { "capStore", "shoesStore", "tiesStore", "uniformsStore" };
		foreach (string page in pages)
		{
			Play.Tap("storeNext");
			Assert.Equal(page, Play.Sprite("MainWindow"));
		}
		Assert.False(Play.Shown("storeNext"));
		Assert.False(Play.Find("storeNext").GetComponent<tk2dButton>().enabled);
		Assert.True(Play.Shown("storePrev"));
		// Uniforms are all full: six items at 10 give stock 60 and cost 0.
		Assert.Equal("0", Text("mainAmount"));
		Assert.Equal("60", Text("mainStock"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PauseFreezesAndHidesTheCustomersUntilResume()
	{
		Play.Scene("GameScene");
		Character c = Play.WaitForCustomer();
		Play.Tap("pauseBtn");
		// lifeCounter is read after 1.5 seconds of pause and must not move over the next 4
		// seconds, then must grow after resume.
		Engine.Wait(1.5);
		int bar = c.lifeCounter;
		Engine.Wait(4);
		Assert.Equal(bar, c.lifeCounter);
		Assert.True(Hidden(c));
		// Pause also mutes: AudioListener.pause is set and IS_MUTE is saved true. Resume clears
		// the listener pause and moves the dialog to x 13.
		Assert.True(AudioListener.pause);
		Assert.True(PlayerPrefsX.GetBool("IS_MUTE"));
		Assert.Equal(0, Play.Find("PauseDialog").transform.position.x, 2);
		Play.Tap("resumeBtn");
		Engine.Wait(3);
		Assert.True(Resumed(c));
		Assert.True(c.lifeCounter > bar);
		Assert.False(AudioListener.pause);
		Assert.Equal(13, Play.Find("PauseDialog").transform.position.x, 2);
	}

	[Fact]
	public void HelpShowsItsFourPanelsOneASecondAndClosingResumes()
	{
		Play.Scene("GameScene");
		Character c = Play.WaitForCustomer();
		Play.Tap("helpBtn");
		Assert.True(Hidden(c));
		var panels = Play.HelpPanels();
		// Help panels start inactive, and one more activates each second until all four show.
		// Closing deactivates them all.
		Assert.All(panels, p => Assert.False(p.activeSelf));
		for (int shown = 1; shown <= 4; shown++)
		{
			Engine.Wait(1);
			Assert.Equal(shown, panels.Count(p => p.activeSelf));
		}
		Play.Tap("closeHelpBtn");
		Assert.All(panels, p => Assert.False(p.activeSelf));
		Assert.True(Resumed(c));
		Engine.Wait(1);
		Assert.Equal(-10.53, Play.Find("HelpDialog").transform.position.x, 2);
	}

	[Fact]
	public void SettingsShowTheSavedSoundAndTheSoundButtonFlipsIt()
	{
		// IS_MUTE is saved true, so the sound button opens on its off sprite. Each tap flips the
		// sprite, the saved flag and the listener pause together, and a second settingBtn tap
		// leaves no active soundBtn for GameObject.Find.
		Play.Scene("GameScene", saved: () => PlayerPrefsX.SetBool("IS_MUTE", true));
		Play.Tap("settingBtn");
		Assert.Equal("SOUND-OFF", Play.Sprite("soundBtn"));
		Play.Tap("soundBtn");
		Assert.Equal("SOUND", Play.Sprite("soundBtn"));
		Assert.False(PlayerPrefsX.GetBool("IS_MUTE"));
		Assert.False(AudioListener.pause);
		Play.Tap("soundBtn");
		Assert.Equal("SOUND-OFF", Play.Sprite("soundBtn"));
		Assert.True(AudioListener.pause);
		Play.Tap("settingBtn");
		Assert.Null(GameObject.Find("soundBtn"));
	}

	[Fact]
	public void CloseButtonPausesTheCustomersForOneFrame()
	{
		Play.Scene("GameScene");
		Character c = Play.WaitForCustomer();
		// closeBtn hides the customer, but after a single Engine.Step it plays again and the game
		// is not paused.
		Play.Tap("closeBtn");
		Assert.True(Hidden(c));
		Engine.Step();
		Assert.True(Resumed(c));
		Assert.False(GameManager.Instance.isPauseGame);
	}

	[Fact]
	public void ReplayReloadsTheRoundWithSoundAndHomeAndMenuGoToTheMainMenu()
	{
		Play.Scene("GameScene");
		Play.Tap("pauseBtn");
		// menuButton on the pause dialog keeps GameScene. replayBtn reloads it, shown as a second
		// "scene GameScene" log entry, with sound on and IS_MUTE false. After one step, menuButton
		// goes to MainMenu.
		Play.Tap("menuButton");
		Assert.Equal("GameScene", Engine.sceneName);
		Play.Tap("replayBtn");
		Assert.Equal(2, Engine.Log.Count(l => l == "scene GameScene"));
		Assert.False(AudioListener.pause);
		Assert.False(PlayerPrefsX.GetBool("IS_MUTE"));
		Engine.Step();
		Play.Tap("menuButton");
		Assert.Equal("MainMenu", Engine.sceneName);

		Play.Scene("GameScene");
		Play.Tap("pauseBtn");
		// homeButton reaches MainMenu and clears isPauseGame.
		Play.Tap("homeButton");
		Assert.Equal("MainMenu", Engine.sceneName);
		Assert.False(GameManager.Instance.isPauseGame);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheRewardButtonHidesItselfAndTheAdRewardDialogShowsTheCoinsAndPauses()
	{
		Play.Scene("GameScene");
		// Five customers are served before the rewarded button is tapped; the tap hides the button
		// and stops its pulsing.
		for (int served = 1; served <= 5; served++)
			Play.Serve(Play.WaitForCustomer());
		Engine.Wait(1);
		Play.Tap("rewardedBtn");
		Assert.False(Play.Shown("rewardedBtn"));
		Assert.False(Play.Pulsing("rewardedBtn"));

		Character c = Play.WaitForCustomer();
		// adReward is sent as a message to GamePlay. The reward dialog then shows the saved coin
		// total and hides the customer, and after rewardCloseBtn it moves to x −30.
		Play.Find("GamePlay").SendMessage("adReward");
		Engine.Wait(1);
		Assert.Equal("" + PlayerPrefs.GetInt("coinsEarned"), Text("totalAmount"));
		Assert.Equal(0, Play.Find("RewardDialog").transform.position.x, 2);
		Assert.True(Hidden(c));
		Play.Tap("rewardCloseBtn");
		Assert.True(Resumed(c));
		Engine.Wait(1);
		Assert.Equal(-30, Play.Find("RewardDialog").transform.position.x, 2);
		Assert.Empty(Engine.Errors);
	}
}
