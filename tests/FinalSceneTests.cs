/*
 * Checks the end-of-round screen through the Play helpers. Each test loads FinalScene fresh with
 * seed 1, sometimes with saved prefs first, then taps buttons by object name. It asserts on the
 * scene name, GameManager fields, renderer and button states and the saved prefs.
 */
using UnityEngine;
using Xunit;

public class FinalSceneTests
{

	[Fact]
	public void HomeWaitsForTheRatingDialogThenResetsAndLoadsTheMenu()
	{
		Play.Scene("FinalScene");
		GameManager.Instance.missedCount = 4;
		// On a new install the rating dialog is up, so the first Home tap is expected to leave the
		// scene unchanged. Only after closing the dialog does Home load the menu and zero
		// missedCount.
		Play.Tap("Btn_Home");
		Assert.Equal("FinalScene", Engine.sceneName);
		Play.Tap("closeRatingButton");
		Play.Tap("Btn_Home");
		Assert.Equal("MainMenu", Engine.sceneName);
		Assert.Equal(0, GameManager.Instance.missedCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ReplayAsksFirstNoClosesTheDialogAndYesStartsTheRound()
	{
		// With RatingDialogs saved true the rating dialog stays away. The yesBtn tap before any
		// replay dialog opens must do nothing, so the scene stays put.
		Play.Scene("FinalScene", saved: () => PlayerPrefsX.SetBool("RatingDialogs", true));
		Play.Tap("yesBtn");
		Assert.Equal("FinalScene", Engine.sceneName);
		Play.Tap("Btn_replay");
		Assert.True(Play.Shown("blackSheet"));
		Assert.True(Play.Shown("replayDialog"));
		Assert.True(Play.Shown("noBtn"));
		Assert.False(Play.Clickable("Btn_Home"));
		Assert.False(Play.Clickable("Btn_camera"));
		Play.Tap("noBtn");
		Assert.False(Play.Shown("replayDialog"));
		Assert.False(Play.Shown("blackSheet"));
		Assert.True(Play.Clickable("Btn_Home"));
		Assert.False(Play.Clickable("yesBtn"));
		Play.Tap("Btn_replay");
		Play.Tap("yesBtn");
		Assert.Equal("GameScene", Engine.sceneName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheSettingsButtonShowsAndHidesTheFinalButtons()
	{
		Play.Scene("FinalScene");
		GameObject buttons = Play.Find("Btn_setting").transform.FindChild("finalBtns").gameObject;
		Play.Tap("Btn_setting");
		Assert.True(buttons.activeSelf);
		Play.Tap("Btn_setting");
		Assert.False(buttons.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheRatingDialogSlidesInUnlessTheUserHasRated()
	{
		Play.Scene("FinalScene");
		Assert.True(GameManager.Instance.isRatingDialog);
		// 2.1 seconds leaves room for the slide. The dialog rests at x 0 when shown and stays at
		// -13 when the user has rated; isRatingFirstTime is saved true either way.
		Engine.Wait(2.1);
		Assert.Equal(0, Play.Find("RatingDialog").transform.position.x, 2);
		Assert.True(PlayerPrefsX.GetBool("isRatingFirstTime"));

		Play.Scene("FinalScene", saved: () => PlayerPrefsX.SetBool("RatingDialogs", true));
		Engine.Wait(2.1);
		Assert.False(GameManager.Instance.isRatingDialog);
		Assert.Equal(-13, Play.Find("RatingDialog").transform.position.x, 2);
		Assert.True(PlayerPrefsX.GetBool("isRatingFirstTime"));
	}
}
