/*
 * Sets up shared state and checks the menu, game over and fail scenes by calling button handlers
 * and pressing Escape. SceneTest restarts the game and resets EnemyCollision.check before each
 * test, because the scripts keep their state in statics that would otherwise leak from one test
 * into the next. AssertDialog checks the rule these scenes share: ao and na show exactly when the
 * other buttons are hidden.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share statics, so tests run one at a time, each from a fresh start of the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		SceneHost.Restart();
		EnemyCollision.check = 0;
	}

	/// <summary>
	/// The press is seen only during the next frame, so the frame must follow at once.
	/// </summary>
	protected static void Escape()
	{
		SceneHost.Press(KeyCode.Escape);
		SceneHost.Frame();
	}

	protected static void AssertDialog(bool open, GameObject ao, GameObject na, params GameObject[] buttons)
	{
		Assert.Equal(open, ao.activeSelf);
		Assert.Equal(open, na.activeSelf);
		Assert.All(buttons, b => Assert.Equal(!open, b.activeSelf));
	}
}

public class MenuTests : SceneTest
{
	[Fact]
	public void PlayClicksThenLoadsTheLevel()
	{
		var m = Scenes.Menu();
		SceneHost.Frame();
		m.warxapr();
		Assert.Same(m.btnsound, m.btnaud.oneShot);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MusicToggleStopsPlayingAndStartsStopped()
	{
		var m = Scenes.Menu();
		SceneHost.Frame();
		// Toggling off stops the music and sets the volume to 1, whatever it was. A second toggle
		// plays again.
		m.aud.volume = 0.3f;
		m.sundara();
		Assert.False(m.aud.isPlaying);
		Assert.Equal(1f, m.aud.volume);
		m.sundara();
		Assert.True(m.aud.isPlaying);
	}

	[Fact]
	public void QuitDialogByButtonAsksForAnAdButEscapeDoesNot()
	{
		var m = Scenes.Menu();
		var ad = m.interstitial.GetComponent<AdmobVNTIS_Interstitial>();
		GameObject[] menu = { m.shorosha, m.awazraxe, m.bandka, m.more, m.rate };
		SceneHost.Frame();
		AssertDialog(false, m.ao, m.na, menu);
		m.bandawa();
		AssertDialog(true, m.ao, m.na, menu);
		// Opening by button asks for one ad. Opening with Escape leaves the count at one.
		Assert.Equal(1, ad.asked);
		m.nadeghaim();
		AssertDialog(false, m.ao, m.na, menu);
		Escape();
		AssertDialog(true, m.ao, m.na, menu);
		Assert.Equal(1, ad.asked);
		m.nadeghaim();
		SceneHost.Frame();
		AssertDialog(false, m.ao, m.na, menu);
		Assert.False(Application.quitAsked);
		m.aoghaimde();
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void StoreLinksEachOpenTheirOwnPage()
	{
		var m = Scenes.Menu();
		SceneHost.Frame();
		m.more1(); m.rate1(); m.g1(); m.g2(); m.g3(); m.g4(); m.g5();
		// Seven calls give seven different pages, all under the same store prefix, exactly one of
		// them a developer page.
		Assert.Equal(7, Application.urlsOpened.Distinct().Count());
		Assert.All(Application.urlsOpened, u => Assert.StartsWith("https://play.google.com/store/apps/", u));
		Assert.Equal(1, Application.urlsOpened.Count(u => u.Contains("developer?id=")));
	}
}

public class GameOverTests : SceneTest
{
	[Fact]
	public void AdOnEntryAndRestartLoadsTheLevel()
	{
		var g = Scenes.GameOver();
		var ad = g.interstitial.GetComponent<AdmobVNTIS_Interstitial>();
		// No ad is asked until the first frame runs the scene's Start.
		Assert.Equal(0, ad.asked);
		SceneHost.Frame();
		Assert.Equal(1, ad.asked);
		g.Xayebiakoam();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void QuitDialogByButtonOrEscape()
	{
		var g = Scenes.GameOver();
		SceneHost.Frame();
		AssertDialog(false, g.ao, g.na, g.biadasara, g.bandawa);
		g.bandka();
		AssertDialog(true, g.ao, g.na, g.biadasara, g.bandawa);
		g.nadeghaim();
		AssertDialog(false, g.ao, g.na, g.biadasara, g.bandawa);
		// Here Escape reopens the dialog after a close, and quitting from it sets the flag.
		Escape();
		AssertDialog(true, g.ao, g.na, g.biadasara, g.bandawa);
		g.aoghaimde();
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void FailSceneAsksForAnAdAsItStarts()
	{
		var f = Scenes.Fail();
		SceneHost.Frame();
		Assert.Equal(1, f.interstitial.GetComponent<AdmobVNTIS_Interstitial>().asked);
	}
}
