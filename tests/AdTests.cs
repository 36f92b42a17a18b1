/*
 * Checks, through the player, where the ad screen's interstitial comes from. Ogury is asked first.
 * When Ogury has none, Leadbolt's cached inapp ad serves once, and when neither has one the GPA
 * line is logged instead. Fill is switched per provider by the static NoFill flags and the
 * --no-fill option, and each check reads the console lines captured by Play.Output. The Leadbolt
 * tests count its failure lines to expect retries that stop after twenty in a row, a count that a
 * cached ad starts again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests
{
	[Fact]
	public void AnInterstitialComesFromOguryThenFromLeadboltsCachedAd()
	{
		GameObject screen = Scenes.Build("adtest");
		string ogury = Play.Output(() => Player.Run(screen, "press ButtonClick"));
		Assert.Equal(1, Play.Count(ogury, "Ogury shows its interstitial"));

		WPresage.Ads.NoFill = true;
		// Frames must run between presses, so the Ogury ad from the first press closes on its next
		// frame and Leadbolt gets time to cache its inapp ad.
		Player.Run(screen, "wait 0.1");
		string leadbolt = Play.Output(() => Player.Run(screen, "press ButtonClick"));
		Assert.Equal(1, Play.Count(leadbolt, "Leadbolt shows its inapp ad"));
		string spent = Play.Output(() => Player.Run(screen, "press ButtonClick"));
		Assert.DoesNotContain("shows", spent);
		Assert.Contains("GPA: no ad was shown this time", spent);
		Assert.Equal(" Button Clicked 2", screen.GetComponent<Text>().text);
	}

	[Fact]
	public void LeadboltStopsAfterTwentyFailedInterstitialsAndNothingShowsWhenBothAreEmpty()
	{
		GameObject screen = Scenes.Build("adtest", "--no-fill", "leadbolt");
		string output = Play.Output(() =>
		{
			Player.Run(screen, "press ButtonClick");
			Player.Run(screen, "wait 1");
		});
		// Twenty inapp failures in a row end the inapp retries, while the video failures are
		// expected to go on past twenty within the same second.
		Assert.Equal(20, Play.Count(output, "LeadBolt: inapp onModuleFailed...:inapp:no ad to serve:False"));
		Assert.True(Play.Count(output, "LeadBolt: video onModuleFailed...:video:no ad to serve:False") > 20);

		WPresage.Ads.NoFill = true;
		string none = Play.Output(() => Player.Run(screen, "press ButtonClick"));
		Assert.DoesNotContain("shows", none);
		Assert.Contains("GPA: no ad was shown this time", none);
	}

	[Fact]
	public void AnInterstitialCachedBetweenFailuresStartsTheTwentyFailureCountAgain()
	{
		GameObject screen = Scenes.Build("adtest", "--no-fill", "leadbolt");
		string before = Play.Output(() =>
		{
			Player.Run(screen, "press ButtonClick");
			Player.Run(screen, "wait 0.2");
		});
		// After 0.2 seconds the inapp retries are expected to be partway, between 5 and 19, so the
		// ad cached below lands before the limit.
		Assert.InRange(Play.Count(before, "LeadBolt: inapp onModuleFailed...:inapp:no ad to serve:False"), 5, 19);

		AppTrackerAndroid.NoFill = false;
		WPresage.Ads.NoFill = true;
		Player.Run(screen, "wait 0.1");
		Assert.Contains("Leadbolt shows its inapp ad", Play.Output(() => Player.Run(screen, "press ButtonClick")));
		AppTrackerAndroid.NoFill = true;
		string after = Play.Output(() => Player.Run(screen, "wait 1"));
		Assert.Equal(20, Play.Count(after, "LeadBolt: inapp onModuleFailed...:inapp:no ad to serve:False"));
	}
}
