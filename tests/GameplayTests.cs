/*
 * Drives the Gameplay and MainMenu scenes, and a bare SSButton, through the engine. Tests load a
 * scene with seed 1 and advance time with Engine.Wait or single Engine.Step calls. They assert on
 * the customers in GameManager.characterArr, the local x of sliding bars, saved prefs,
 * AudioListener.pause, and the engine's log and error list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	/// <summary>
	/// Reads localPosition, so bar positions here are relative to their parent, unlike the world x
	/// read in MainMenuTests.
	/// </summary>
	static float X(string name) { return Play.Find(name).transform.localPosition.x; }

	[Fact]
	public void CustomersWaitAtTheSpotsLeaveMissedWhenPatienceRunsOutAndTheStreetMoves()
	{
		Play.Scene("Gameplay");
		Vector3 cars = Play.Find("Cars").transform.position, cloud = Play.Find("cloud").transform.position, birds = Play.Find("Birds").transform.position;
		// Eight seconds is expected to fill all three spots (xPos 1 to 3) with the customer
		// standing on its posN marker, and to move the cars, cloud and birds from where they
		// started.
		Engine.Wait(8);
		var customers = GameManager.Instance.characterArr.ToList();
		Assert.Equal(new[] { 1, 2, 3 }, customers.Select(c => c.xPos).OrderBy(x => x));
		Assert.All(customers, c => Assert.InRange(c.idNo, 1, 10));
		Assert.All(customers, c => Assert.Equal(Play.Find("pos" + c.xPos).transform.position.x, c.newCharacter.transform.position.x, 2));
		Assert.NotEqual(cars, Play.Find("Cars").transform.position);
		Assert.NotEqual(cloud, Play.Find("cloud").transform.position);
		Assert.NotEqual(birds, Play.Find("Birds").transform.position);

		Character first = customers.First(c => c.xPos == 1);
		// Steps up to 600 frames until the spot-1 customer stops waiting (isCheckMiss goes false).
		// Its counter is then expected at 11 and one failed sound playing. A replacement already
		// holds spot 1, and the old object is destroyed after 2.1 seconds more.
		for (int i = 0; i < 600 && first.isCheckMiss; i++) Engine.Step();
		Assert.Equal(11, first.lifeCounter);
		Assert.True(GameManager.Instance.missedCount >= 1);
		Assert.Contains(new[] { "failed1", "failed2", "failed3" }, f => Play.Find(f).GetComponent<AudioSource>().isPlaying);
		Assert.Contains(GameManager.Instance.characterArr, c => c.xPos == 1 && c != first);
		Engine.Wait(2.1);
		Assert.True(first.newCharacter == null);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnIconSlidesItsBarInAndTheBarsBackButtonSlidesItOut()
	{
		Play.Scene("Gameplay");
		// Each icon and bar pair is checked in turn. Half a second after the icon tap the icon bar
		// sits at -12.6 and the item bar at 0; after the back tap they return to 0 and 9.8.
		foreach (var (icon, bar, back) in new[] { ("candyIcon", "CandyItemBar", "candyBack"), ("lollypopIcon", "LollypopItemBar", "lollypopBack") })
		{
			Play.Tap(icon);
			Engine.Wait(0.5);
			Assert.Equal(-12.6f, X("IconBar"), 2);
			Assert.Equal(0, X(bar), 2);
			Play.Tap(back);
			Engine.Wait(0.5);
			Assert.Equal(0, X("IconBar"), 2);
			Assert.Equal(9.8f, X(bar), 2);
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PauseResumeAndTheStoreFreezeTheCustomersUntilTheyReturn()
	{
		Play.Scene("Gameplay");
		Engine.Wait(4);
		Play.Tap("pauseBtn");
		// Pausing is expected to retag every customer object "pause" and to mute both the listener
		// and the saved IS_MUTE flag.
		Assert.All(GameManager.Instance.characterArr, c => Assert.Equal("pause", c.newCharacter.tag));
		Assert.True(AudioListener.pause);
		Assert.True(PlayerPrefsX.GetBool("IS_MUTE"));
		Engine.Wait(2);
		Assert.Equal(0, X("pauseDialog"), 2);
		Play.Tap("resumeBtn");
		Assert.All(GameManager.Instance.characterArr, c => Assert.Equal("play", c.newCharacter.tag));
		Assert.False(PlayerPrefsX.GetBool("IS_MUTE"));

		Play.Tap("storeButton");
		Assert.True(GameManager.Instance.playStoreScene);
		Assert.True(GameManager.Instance.isPauseGame);
		Assert.All(GameManager.Instance.characterArr, c => Assert.Equal("pause", c.newCharacter.tag));
		// Zeroing shoe1 and raising pauseStoreScene takes the path of a return from the store. One
		// Step is expected to resume the customers and to retag the sold-out shelf item "refill".
		PlayerPrefs.SetInt("shoe1", 0);
		GameManager.Instance.pauseStoreScene = true;
		Engine.Step();
		Assert.All(GameManager.Instance.characterArr, c => Assert.Equal("play", c.newCharacter.tag));
		Assert.False(GameManager.Instance.isPauseGame);
		Assert.Equal("refill", Play.Find("Objects").transform.FindChild("shoe1").tag);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CloseShowsTheShutterThenTheSummaryWithItsReplayAndMenuButtons()
	{
		// The 30 saved coins and missedCount 2 are expected on the summary's total and missed
		// texts, with served at 0; closing also logs ad 3.
		Play.Scene("Gameplay", saved: () => PlayerPrefs.SetInt("coinsEarned", 30));
		GameManager.Instance.missedCount = 2;
		Play.Tap("closeBtn");
		Assert.True(Play.Printed("ads: show ad 3"));
		Assert.Equal("0", Play.Find("servedCount").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("2", Play.Find("missedCount").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("30", Play.Find("TotalCount").GetComponent<tk2dTextMesh>().text);
		Engine.Wait(2);
		Assert.Equal(0, Play.Find("Shutter").transform.position.y, 2);
		Engine.Wait(2.1);
		Assert.Equal(0, X("closeDialog"), 2);
		Play.Tap("replayButton");
		// Replay reloads Gameplay, so the log holds two scene lines. The extra Step lets the
		// reloaded scene run once before it is closed again.
		Assert.Equal(2, Engine.Log.Count(l => l == "scene Gameplay"));
		Engine.Step();
		Play.Tap("closeBtn");
		Engine.Wait(4);
		Play.Tap("mainMenuButton");
		Assert.Equal("MainMenu", Engine.sceneName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SettingsShowTheSoundButtonThatFlipsTheSoundAndHomeGoesToTheMenu()
	{
		Play.Scene("Gameplay");
		Play.Tap("settingBtn");
		Assert.Equal("sound", Play.Sprite("soundBtn"));
		Play.Tap("soundBtn");
		Assert.Equal("sound-off", Play.Sprite("soundBtn"));
		Assert.True(PlayerPrefsX.GetBool("IS_MUTE"));
		Assert.True(AudioListener.pause);
		Play.Tap("homeButton");
		Assert.Equal("MainMenu", Engine.sceneName);
	}

	[Fact]
	public void TheGlowingPlayButtonPulsesBetweenClearAndOpaque()
	{
		Play.Scene("MainMenu");
		tk2dSprite play = Play.Find("play").GetComponent<tk2dSprite>();
		// Samples the play button's alpha over 60 frames. It must dip to about 0 and afterwards
		// climb back to about 1, so a fade-out alone does not pass.
		var alphas = Enumerable.Range(0, 60).Select(i => { Engine.Step(); return play.color.a; }).ToList();
		Assert.True(alphas.Min() <= 0.01f);
		Assert.True(alphas.Skip(alphas.IndexOf(alphas.Min())).Max() >= 0.99f);
	}

	[Fact]
	public void AnSSButtonFiresOnceOnAReleaseInsideAndNotOutside()
	{
		// No scene: a bare object with a sprite and an SSButton. A tap counts one click, and a
		// press dragged to x 3 before release must not count another.
		Engine.Reset(1);
		GameObject button = new GameObject("button");
		button.AddComponent<tk2dSprite>();
		int clicks = 0;
		button.AddComponent<SSButton>().TouchDown_Click_Event += () => clicks++;
		Engine.Tap(button);
		Assert.Equal(1, clicks);
		Engine.Drag(button, new Vector3(3, 0, 0));
		Assert.Equal(1, clicks);
	}
}
