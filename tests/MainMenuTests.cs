/*
 * Exercises the main menu: the buttons sliding in, the sound toggle, the rating prompt and its
 * three buttons, the links out, the store, the exit dialog on Escape, the plane and the
 * leaderboard. Tests load MainMenu fresh with seed 1 and tap objects by name or press keys.
 * Outcomes are judged by world x positions, sprite names, renderer and button enabled flags, saved
 * prefs, and the lines the engine logged, such as the "open" lines for links.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// World x, so dialogs are checked at 0 when shown and at -13 when hidden.
	/// </summary>
	static float X(string name) { return Play.Find(name).transform.position.x; }
	/// <summary>
	/// The line the engine is expected to log when Rate opens the store page on the Google
	/// platform.
	/// </summary>
	const string GoogleStore = "open https://play.google.com/store/apps/details?id=com.brirorix.backtoschool";

	[Fact]
	public void TheButtonsSlideInAndTheSoundSpriteAndListenerFollowTheSavedMute()
	{
		Play.Scene("MainMenu", saved: () => PlayerPrefsX.SetBool("IS_MUTE", true));
		Assert.Equal("sound-off", Play.Sprite("sound"));
		Assert.True(AudioListener.pause);
		Engine.Wait(2);
		// Two seconds after load the three buttons are expected at these resting x values. The
		// sprite and the listener already reflect the saved mute after the first frame.
		Assert.Equal(0.4426745f, X("morefun"), 3);
		Assert.Equal(1.636952f, X("sound"), 3);
		Assert.Equal(2.84f, X("rate"), 3);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheRatingPromptComesFromTheSecondVisitUntilTheUserRates()
	{
		// A first visit saves isRatingFirstTime and shows no prompt. The prompt only appears on a
		// load where that flag was already saved.
		Play.Scene("MainMenu");
		Engine.Wait(3);
		Assert.False(GameManager.Instance.isRatingDialog);
		Assert.Equal(-13, X("RatingDialog"), 2);
		Assert.True(PlayerPrefsX.GetBool("isRatingFirstTime"));

		Play.Scene("MainMenu", saved: () => PlayerPrefsX.SetBool("isRatingFirstTime", true));
		Assert.True(GameManager.Instance.isRatingDialog);
		Engine.Wait(2.1);
		Assert.Equal(0, X("RatingDialog"), 2);
		// While the prompt is up, these taps and Escape must all do nothing: no link opens, the
		// sound sprite is unchanged, the lips are not on exp2, the plane stays still and no exit
		// dialog appears.
		Play.Tap("morefun");
		Play.Tap("play");
		Play.Tap("sound");
		Play.Tap("plane");
		Engine.Key(KeyCode.Escape);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("open"));
		Assert.Equal("sound", Play.Sprite("sound"));
		Assert.NotEqual("exp2", Play.Sprite("lips"));
		Assert.False(Play.Find("plane").GetComponent<Animator>().enabled);
		Assert.False(Play.Shown("exitDialog"));

		// With RatingDialogs also saved, the prompt stays off even on a later visit.
		Play.Scene("MainMenu", saved: () => { PlayerPrefsX.SetBool("isRatingFirstTime", true); PlayerPrefsX.SetBool("RatingDialogs", true); });
		Engine.Wait(3);
		Assert.False(GameManager.Instance.isRatingDialog);
		Assert.Equal(-13, X("RatingDialog"), 2);
	}

	[Fact]
	public void PlayShowsTheHelpPanelsAndClosingStartsTheRound()
	{
		Play.Scene("MainMenu");
		Play.Tap("play");
		Assert.Equal("exp2", Play.Sprite("lips"));
		Engine.Wait(1.2);
		Assert.Equal(0, X("HelpDialog"), 2);
		// One more help panel is expected to turn active each second, from one up to four.
		var panels = Play.HelpPanels();
		for (int shown = 1; shown <= 4; shown++)
		{
			Assert.Equal(shown, panels.Count(p => p.activeSelf));
			Engine.Wait(1);
		}
		Play.Tap("closeHelpButton");
		Assert.Equal("GameScene", Engine.sceneName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SoundFlipsTheSavedMuteTheListenerAndTheSprite()
	{
		Play.Scene("MainMenu");
		Play.Tap("sound");
		Assert.True(PlayerPrefsX.GetBool("IS_MUTE"));
		Assert.True(AudioListener.pause);
		Assert.Equal("sound-off", Play.Sprite("sound"));
		Play.Tap("sound");
		Assert.False(PlayerPrefsX.GetBool("IS_MUTE"));
		Assert.False(AudioListener.pause);
		Assert.Equal("sound", Play.Sprite("sound"));
	}

	[Fact]
	public void TheRatingDialogRatesSendsFeedbackAndClosesEvenAfterRating()
	{
		Play.Scene("MainMenu", saved: () => PlayerPrefsX.SetBool("RatingDialogs", true));
		// Each rating-dialog button is tried on a fresh opening from the rate button, which works
		// even though RatingDialogs is saved true. Every button closes the dialog, which is back
		// at -13 after 0.6 seconds.
		foreach (string button in new[] { "Rate", "feedbackButton", "closeRatingButton" })
		{
			Play.Tap("rate");
			Assert.True(GameManager.Instance.isRatingDialog);
			Engine.Wait(2.1);
			Assert.Equal(0, X("RatingDialog"), 2);
			Play.Tap(button);
			Assert.False(GameManager.Instance.isRatingDialog);
			Engine.Wait(0.6);
			Assert.Equal(-13, X("RatingDialog"), 2);
		}
		Assert.True(Play.Printed(GoogleStore));
		Assert.NotEqual("", PlayerPrefs.GetString("RatingDate"));
		Assert.True(Play.Printed("open mailto:support@localhost?subject=Feedback%3A%20Back%20To%20School%20%7C%20v1.0%20%7C%20Google&body="));
		// Only Rate and feedback open a link; the close button opens none, so exactly two open
		// lines are logged. Rating also saves a non-empty RatingDate.
		Assert.Equal(2, Engine.Log.Count(l => l.StartsWith("open")));
	}

	[Fact]
	public void RatingOnAmazonOpensTheAmazonStore()
	{
		Play.Scene("MainMenu");
		// ConsoliAds.Instance is shared across tests, so the finally block puts the platform back
		// to Google.
		ConsoliAds.Instance.platform = Platform.Amazon;
		try
		{
			Play.Tap("rate");
			Engine.Wait(2.1);
			Play.Tap("Rate");
			Assert.Contains(Engine.Log, l => l.StartsWith("open http://www.amazon.com/"));
			Assert.True(PlayerPrefsX.GetBool("RatingDialogs"));
		}
		finally { ConsoliAds.Instance.platform = Platform.Google; }
	}

	[Fact]
	public void MoreGamesStoreRemoveAdsAndRestore()
	{
		Play.Scene("MainMenu");
		Play.Tap("morefun");
		Assert.True(Play.Printed("open https://play.google.com/store/apps/developer?id=Maple+Kite+Apps"));
		Play.Tap("restoreButton");
		Assert.True(Play.Printed("store: restore transactions: nothing purchased, nothing restored"));
		Play.Tap("storeButton");
		Assert.Equal("StoreScene", Engine.sceneName);
		// Store taps go to StoreScene with isMainMenu raised. A fresh menu load is expected to
		// clear that flag after one Step, and remove-ads takes the same route.
		Assert.True(GameManager.Instance.isMainMenu);

		Play.Scene("MainMenu");
		Engine.Step();
		Assert.False(GameManager.Instance.isMainMenu);
		Play.Tap("removeAdsButton");
		Assert.Equal("StoreScene", Engine.sceneName);
		Assert.True(GameManager.Instance.isMainMenu);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EscapeAsksToExitNoReturnsAndYesQuits()
	{
		Play.Scene("MainMenu");
		// Escape raises the black sheet and the exit dialog and disables the menu buttons. No
		// undoes both, and a second Escape followed by Yes sets Engine.quit.
		Engine.Key(KeyCode.Escape);
		Assert.True(Play.Shown("blackSheet"));
		Assert.True(Play.Shown("exitDialog"));
		Assert.True(Play.Shown("yesBtn"));
		Assert.False(Play.Clickable("play"));
		Assert.False(Play.Clickable("morefun"));
		Play.Tap("noBtn");
		Assert.False(Play.Shown("exitDialog"));
		Assert.False(Play.Shown("blackSheet"));
		Assert.True(Play.Clickable("play"));
		Assert.False(Play.Clickable("yesBtn"));
		Engine.Key(KeyCode.Escape);
		Play.Tap("yesBtn");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapeDoesNothingWhileTheRatingDialogIsUp()
	{
		Play.Scene("MainMenu");
		Play.Tap("rate");
		// While the rating dialog is up, Escape is ignored and the menu stays clickable.
		Engine.Key(KeyCode.Escape);
		Assert.False(Play.Shown("exitDialog"));
		Assert.True(Play.Clickable("play"));
	}

	[Fact]
	public void ThePlaneFliesWithItsParticlesInFrontAndRestsAfter3_5Seconds()
	{
		Play.Scene("MainMenu");
		// The plane's particles sit behind at sorting order -40 and move in front, at 40, while it
		// flies. After 3.5 seconds the animator is off and the particles are back at -40.
		Assert.Equal(-40, Play.Find("planeParticle").GetComponent<Renderer>().sortingOrder);
		Play.Tap("plane");
		Assert.True(Play.Find("plane").GetComponent<Animator>().enabled);
		Assert.Equal(40, Play.Find("planeParticle").GetComponent<Renderer>().sortingOrder);
		Assert.True(Play.Find("planeParticle").GetComponent<ParticleEmitter>().emit);
		Engine.Wait(3.5);
		Assert.False(Play.Find("plane").GetComponent<Animator>().enabled);
		Assert.Equal(-40, Play.Find("planeParticle").GetComponent<Renderer>().sortingOrder);
	}

	[Fact]
	public void TheLeaderboardSaysNobodyIsSignedIn()
	{
		Play.Scene("MainMenu");
		Play.Tap("leaderboardButton");
		Assert.True(Play.Printed("social: nobody is signed in, no leaderboard"));
	}
}
