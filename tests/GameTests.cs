/*
 * Runs the game's Program.Main on scripted input lines such as "touch x y", "wait s", "send",
 * "hit" and "move", fed through the console, then asserts on the printed screens and log. The
 * constructor gives each test its own prefs file, and Dispose deletes it, so stored progress never
 * carries from one test to the next. Play swaps the console streams before calling Main, and
 * LastScreen keeps only the final "-- screen" dump. Some tests keep driving Engine.Frame or
 * Engine.Run after Play returns, which works because the engine's static scene still holds that
 * run's objects.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable
{
	public GameTests()
	{
		// A fresh Guid per test instance means tests that set lvl_num before Play start from an
		// empty store.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.path);
	}

	// Runs the start on a scene with the player's input lines and returns what it printed.
	static string Play(string input, params string[] args)
	{
		StringWriter output = new StringWriter();
		// Console.SetOut is process-wide, so output printed after Play returns still goes to this
		// writer until something replaces it.
		Console.SetOut(output);
		Console.SetIn(new StringReader(input));
		Program.Main(args);
		return output.ToString();
	}

	/// <summary>
	/// Throws ArgumentOutOfRangeException when no "-- screen" marker was printed, since LastIndexOf
	/// then returns -1.
	/// </summary>
	static string LastScreen(string output) => output.Substring(output.LastIndexOf("-- screen"));

	/// <summary>
	/// The main page shows only the play and more-games buttons: no back button, no numbered level
	/// buttons and no lock sprites.
	/// </summary>
	static void AssertMainPage(string screen)
	{
		Assert.Contains("sprite play_btn_s btn_play", screen);
		Assert.Contains("sprite more_btn_s btn_moregames", screen);
		Assert.DoesNotContain("back_btn_s", screen);
		Assert.DoesNotContain("_s btn_n", screen);
		Assert.DoesNotContain("lock", screen);
	}

	[Fact]
	public void MenuOpensOnTheMainPageOrOnTheLevelPageWhenSelectionPageIsSet()
	{
		AssertMainPage(Play("", "menu"));
		// Arguments of the form name.field=value are handed to Main after the scene name, here to
		// start on the level page.
		Assert.Contains("sprite back_btn_s btn_back", Play("", "menu", "Save_score.selection_page=true"));
	}

	[Fact]
	public void PlayShowsTheLevelPageLockedAboveTheStoredLevel()
	{
		// With lvl_num 3, levels 1 to 3 are open and 4 through 15 carry a lock. The trailing "\n"
		// after btn_n1 keeps that check from matching btn_n10 to btn_n15.
		PlayerPrefs.SetInt("lvl_num", 3);
		string screen = LastScreen(Play("touch 300 60", "menu"));
		Assert.Contains("sprite back_btn_s btn_back", screen);
		Assert.Contains("sprite l1_s btn_n1\n", screen);
		Assert.Contains("sprite l15_s btn_n15", screen);
		Assert.DoesNotContain("play_btn_s", screen);
		Assert.DoesNotContain("more_btn_s", screen);
		Assert.DoesNotContain("lock2 ", screen);
		Assert.DoesNotContain("lock3 ", screen);
		Assert.Contains("sprite lock4 lock_btn", screen);
		Assert.Contains("sprite lock15 lock_btn", screen);
	}

	[Fact]
	public void BackReturnsToTheMainPage()
	{
		AssertMainPage(LastScreen(Play("touch 300 60\ntouch 60 440", "menu")));
	}

	[Fact]
	public void AnUnlockedLevelLoadsAndALockedOneDoesNothing()
	{
		PlayerPrefs.SetInt("lvl_num", 2);
		// With lvl_num 2, touching x 400 on the row at y 360 hits a locked button and shows no
		// loading screen, while x 280 on that row is level 2.
		string locked = Play("touch 300 60\ntouch 400 360", "menu");
		Assert.DoesNotContain("loading_screen", locked);
		Assert.DoesNotContain("level level", locked);
		string unlocked = LastScreen(Play("touch 300 60\ntouch 280 360", "menu"));
		Assert.Contains("sprite loading_sprite loading_screen", unlocked);
		Assert.Contains("level level2 loaded", unlocked);
	}

	[Fact]
	public void MoreGamesOpensTheStore()
	{
		Assert.Contains("OpenURL market://search?q=pub:", Play("touch 500 60", "menu"));
	}

	[Fact]
	public void ProgressIsCreatedReadBackSavedAndOutlivesLevelLoads()
	{
		Assert.Contains("Creating Save", Play("", "menu"));
		Assert.Equal(1, PlayerPrefs.GetInt("lvl_num"));
		// The "send" line raises the stored level from 1 to 2, so level 2 is already unlocked when
		// it is touched.
		string output = Play("send Save_score save_progress\ntouch 300 60\ntouch 280 360", "menu");
		Assert.Contains("Save Exist", output);
		Assert.Equal(2, PlayerPrefs.GetInt("lvl_num"));
		Assert.Contains("level level2 loaded", output);
		// One more frame after the load shows that Save_score survives it while the menu object is
		// gone.
		Engine.Frame();
		Assert.NotNull(GameObject.Find("Save_score"));
		Assert.Null(GameObject.Find("menu"));
	}

	[Fact]
	public void AdsFollowTheLoadType()
	{
		Assert.Contains("banner BANNER at BOTTOM_CENTER", Play("", "menu"));
		string loading = Play("", "loading");
		Assert.Contains("banner LARGE_BANNER at TOP_CENTER", loading);
		Assert.Contains("interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID", loading);
		// Both load types get the same first two checks: no banner one frame after a request, and
		// a banner within 7.9 s. At 8.1 s only load type 0 has removed it.
		foreach (int loadtype in new[] { 0, 3 })
		{
			Program.Build("menu", "advertisement.loadtype=" + loadtype);
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.BANNER, AdmobAd.AdLayout.BOTTOM_CENTER, false);
			Engine.Frame();
			Assert.Null(AdmobAd.Instance().banner);
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.BANNER, AdmobAd.AdLayout.BOTTOM_CENTER, false);
			Engine.Run(7.9);
			Assert.NotNull(AdmobAd.Instance().banner);
			Engine.Run(0.2);
			Assert.Equal(loadtype == 0, AdmobAd.Instance().banner == null);
		}
	}

	[Fact]
	public void CarControlsAnswerTheirPress()
	{
		// Touches along y 40 at x 200, 350, 500 and 650 land on gas, brakes, a spot that gives no
		// gas, and steer left.
		string gas = Play("touch 200 40", "level");
		Assert.Contains("Gas\n", gas);
		Assert.Contains("Gas_done", gas);
		Assert.Contains("breaks", Play("touch 350 40", "level"));
		Assert.DoesNotContain("Gas", Play("touch 500 40", "level"));
		Assert.Contains("Steering Left", Play("touch 650 40", "level"));
	}

	[Fact]
	public void LoadingScreenLoadsTheGameAfterSevenSeconds()
	{
		// 6.9 s is too early and 7 s is enough for the loading screen to load cansGamePlay.
		Assert.DoesNotContain("cansGamePlay", Play("wait 6.9", "loading"));
		string output = Play("wait 7", "loading");
		Assert.Contains("Loading...", output);
		Assert.Contains("level cansGamePlay loaded", output);
		Assert.Contains("Loading complete", output);
	}

	[Theory]
	[InlineData("0", "", true)]
	[InlineData("1", "wait 7", false)]
	[InlineData("1", "wait 7\nwait 1", true)]
	[InlineData("2", "wait 9", false)]
	public void LevelLoaderLoadsByNum(string num, string input, bool loaded)
	{
		Assert.Equal(loaded, Play(input, "loader", "LevelLoader.NUM=" + num).Contains("level level1 loaded"));
	}

	[Fact]
	public void MineExplodesOnceAndOnlyForTheCar()
	{
		// A hit from the arrow never explodes. Two hits from the car clone give a single
		// explosion, turned 90° about x, and the mine is destroyed within a second.
		Assert.DoesNotContain("Explosion", Play("hit mine arrow\nwait 2", "level"));
		string screen = LastScreen(Play("hit mine SUV(Clone)\nhit mine SUV(Clone)", "level"));
		Assert.Contains("Explosion(Clone) at (0.00, 0.00, 5.00) rotation (0.71, 0.00, 0.00, 0.71)", screen);
		Assert.Contains("mine at (0.00, 0.10, 10.00)", screen);
		Assert.Contains("sound from mine", screen);
		Assert.Single(Engine.scene, g => g.name == "Explosion(Clone)");
		Engine.Run(1);
		Assert.Null(GameObject.Find("mine"));
	}

	[Fact]
	public void ArrowFacesTheParkingSpaceWhereverItIs()
	{
		Play("move ParkingSpace(Clone) -10 2 0", "level");
		Vector3 facing = GameObject.Find("arrow").transform.rotation * Vector3.forward;
		// Moving the space to x -10 must turn the arrow to face -x.
		Assert.Equal(-1, facing.x, 3);
		Assert.Equal(0, facing.z, 3);
		// A frame with no space in the scene, as before one is spawned.
		UnityEngine.Object.Destroy(GameObject.Find("ParkingSpace(Clone)"));
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Engine.Frame();
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void SpinObjectTurnsEveryFrame()
	{
		Play("wait 1", "level");
		Quaternion turned = GameObject.Find("spinner").transform.rotation, expected = Quaternion.Euler(61, 0, 0);
		Assert.Equal(expected.x, turned.x, 3);
		Assert.Equal(expected.w, turned.w, 3);
	}

	[Fact]
	public void HiddenMeshStaysInTheScene()
	{
		// The mesh object is still listed on the final screen, marked hidden, rather than removed.
		Assert.Matches("hidden at .* hidden\n", LastScreen(Play("wait 1", "level")));
	}

	[Fact]
	public void ClickOverlayDrawsItsButton()
	{
		Assert.Contains("button \"Click\" at (10, 410, 50, 30)", Play("", "level"));
	}
}
