/*
 * Steps simulated time through the splash scene, checking each picture change and the final load
 * of the main menu.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void SplashPicturesChangeEveryThreeSecondsThenMainMenuLoads()
	{
		Play.Start();
		Assert.Equal("splash1", Play.Texture("Splash"));
		Play.Run("wait 2.9");
		Assert.Equal("splash1", Play.Texture("Splash"));
		// 2.9 plus 0.2 seconds crosses the three-second mark, so splash2 appears only now.
		Assert.Contains("Splash shows splash2", Play.Run("wait 0.2"));
		Assert.Contains("Splash shows splash3", Play.Run("wait 3"));
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Contains("scene MainMenu", Play.Run("wait 3"));
		Assert.NotNull(GameObject.Find("SmashButton"));
	}
}
