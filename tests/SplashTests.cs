/*
 * Checks the splash timeline: the child shows by 2 seconds, the bus passes x 8 while the scene is
 * still Splash at 8.2 seconds, and MainMenu loads by 8.4 seconds.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void BusBringsTheChildAndTheMenuLoadsAt8_3Seconds()
	{
		Play.Scene("Splash");
		Assert.False(Play.Shown("child"));
		Engine.Wait(2);
		Assert.True(Play.Shown("child"));
		Assert.Equal(-0.29f, Play.Find("bus").transform.position.x, 2);
		Engine.Wait(6.2);
		Assert.Equal("Splash", Engine.sceneName);
		Assert.True(Play.Find("bus").transform.position.x > 8);
		Engine.Wait(0.2);
		Assert.Equal("MainMenu", Engine.sceneName);
		Assert.Empty(Engine.Errors);
	}
}
