/*
 * Drives the example host through its scenes with typed taps and extra engine frames, then checks
 * the game's rules from the scene's objects, labels and static flags. The helpers find the first
 * active monster by tag and read its number from its name, run frames until a condition holds, and
 * chain taps into a round: Play reaches a started round, Hit downs one monster with its matching
 * button, and Die ends the round with a mismatched shot and waits for Start to show. Engine,
 * Application, PlayerPrefs and the sign-in stub keep static state across tests, so each test first
 * sets the values it relies on.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Through the example's scenes, typed taps and the engine's frames; they share static state, so one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static string Do(string line) { return Host.Do(line); }
	static GameManager GM { get { return GameObject.Find("GameManager").GetComponent<GameManager>(); } }
	static GameObject Monster() { return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == "Mon"); }
	/// <summary>
	/// The digit after "Mon", so Mon3 gives 3; 0 when no monster is active.
	/// </summary>
	static int Mon() { var m = Monster(); return m == null ? 0 : m.name[3] - '0'; }
	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
	static bool BackOn(GameObject button) { return button.transform.FindChild("BackOn").gameObject.activeSelf; }

	static void Until(Func<bool> done)
	{
		for (int i = 0; !done(); i++)
		{
			// Fails after 3000 frames, that is 60 seconds at Step 0.02.
			Assert.True(i < 3000);
			Engine.Frame(Host.Step);
		}
	}

	// Lets the monster that moves back to its start be seen: true once x grows.
	static Func<bool> Restarts(GameObject m)
	{
		float x = float.MaxValue;
		// x starts at float.MaxValue, so the first check is always false; after that it is true in
		// the frame where x is larger than in the frame before.
		return () => { float n = m.transform.position.x; bool back = n > x; x = n; return back; };
	}

	static void Play(string mode = "Easy")
	{
		Host.Begin();
		Do("StartGame");
		Do(mode);
		Do("Start_");
	}

	// Shoots down Mon1-Mon3 and lets Mon4 pass until monster n walks in.
	static void Reach(int n)
	{
		// With no monster active, m is 0 and "Fire0" has no button, so Do only runs a frame.
		// Waiting on Fired_ keeps to one shot at a time.
		Until(() => { int m = Mon(); if (m != n && m < 4 && !GameManager.Fired_) Do("Fire" + m); return m == n; });
	}

	static void Hit()
	{
		Until(() => Mon() > 0 && Mon() < 4);
		Do("Fire" + Mon());
		Until(() => !GameManager.Fired_);
	}

	static void Die()
	{
		Until(() => Mon() > 0 && Monster().transform.position.x > 0);
		// Mon() % 3 + 1 picks a button that never matches: 1 gives 2, 2 gives 3, 3 gives 1, and 4
		// gives 2.
		Do("Fire" + (Mon() % 3 + 1));
		Until(() => GM.BtnStart.activeSelf);
	}

	[Fact]
	public void MenuGoesToPlayAndTutorialAndBackQuits()
	{
		Host.Begin();
		Assert.StartsWith("Play", Do("StartGame"));
		Assert.StartsWith("Main", Do("Exit"));
		Assert.StartsWith("Tutorial", Do("GoTuto"));
		Assert.StartsWith("Main", Do("Exit"));
		Do("back");
		Assert.True(Application.quit_);
		// quit_ is static and stops Host.Main's loop, so it is cleared for the tests that follow.
		Application.quit_ = false;
	}

	[Fact]
	public void TheMenuBannerLastsTheRunHidingInRounds()
	{
		Host.Begin();
		var banner = AdmobScript.bannerView;
		Play();
		Assert.Same(banner, AdmobScript.bannerView);
		// The banner from the menu is the same object and stays hidden during a round; it shows
		// again once the round ends.
		Assert.False(banner.visible);
		Die();
		Assert.True(banner.visible);
	}

	[Fact]
	public void AMatchingBulletScoresAndBringsTheNextMonsterAndOneShotFliesAtATime()
	{
		Play();
		Assert.False(GM.BtnStart.activeSelf || GM.BtnEasy.activeSelf || GM.BtnHard.activeSelf);
		Assert.True(GM.PC.activeSelf);
		Assert.Equal("0", Label("Score"));
		Until(() => Mon() < 4);
		var m = Monster();
		float x = m.transform.position.x;
		Do("wait 0.1");
		// 0.1 s is Round(0.1 / 0.02) = 5 frames, so at MonSpeed 2 the monster is 0.2 further left.
		Assert.Equal(x - GM.MonSpeed * 0.1f, m.transform.position.x, 3);
		Do("Fire" + Mon());
		// A mismatched second shot while the first is still flying; no second bullet may appear.
		Do("Fire" + (Mon() % 3 + 1));
		Assert.Single(GM.Bullets, b => b.activeSelf);
		Until(() => !GameManager.Fired_);
		Assert.Equal("1", Label("Score"));
		Assert.NotNull(GameObject.Find("DieFx(Clone)"));
		// One monster stands near its spawn at x = 8, the next one walking in.
		Assert.Single(Engine.objects, o => o.activeSelf && o.tag == "Mon" && o.transform.position.x > 7.9f);
	}

	[Fact]
	public void AWrongBulletLetsTheMonsterReachThePcAndOnlyAHigherScoreIsBest()
	{
		// PlayerPrefs outlives each test, so the best score is reset first.
		PlayerPrefs.SetInt("BestScore", 0);
		Play();
		Hit();
		Until(() => Mon() > 0 && Mon() < 4 && Monster().transform.position.x > 0);
		var m = Monster();
		Do("Fire" + (Mon() % 3 + 1));
		Until(() => GameManager.Died_);
		// The wrong bullet leaves the monster alive until the PC dies.
		Assert.True(m.activeSelf);
		Until(() => !GM.PC.activeSelf);
		Assert.Equal("1", Label("Best"));
		Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
		Assert.False(GM.BtnStart.activeSelf);
		// 1.02 s is 51 frames; Start, Easy and Hard are still hidden before this.
		Do("wait 1.02");
		Assert.True(GM.BtnStart.activeSelf && GM.BtnEasy.activeSelf && GM.BtnHard.activeSelf);
		Assert.Equal(0, Mon());
		Do("Start_");
		Die();
		Assert.Equal("1", Label("Best"));
		// Reloading the menu keeps PlayerPrefs, so the best of 1 survives a lower second round.
		Host.Begin();
		Do("StartGame");
		Assert.Equal("1", Label("Best"));
	}

	[Fact]
	public void Mon4PassesToTheNextMonsterButAShotOnItEndsTheRoundAtOnce()
	{
		Play();
		Reach(4);
		// Mon4 walks past the PC out of reach, and the round goes on once it moves back to its
		// start.
		Until(Restarts(Monster()));
		Assert.False(GameManager.Died_);
		Assert.NotEqual(0, Mon());
		Reach(4);
		// A shot on Mon4 ends the round at once: no monster is left, and the PC is still active.
		Do("Fire1");
		Until(() => GameManager.Died_);
		Assert.Equal(0, Mon());
		Assert.True(GM.PC.activeSelf);
		Assert.True(AdmobScript.bannerView.visible);
		Do("Fire2");
		Assert.False(GM.Bullets[1].activeSelf);
	}

	[Fact]
	public void EasySpeedsUpToMaxMonSpeedAndHardShufflesTheShootButtons()
	{
		Play("Easy");
		var gm = GM;
		Assert.True(BackOn(gm.BtnEasy) && !BackOn(gm.BtnHard));
		Assert.Equal(0.5f, gm.BtnEasy.transform.localScale.x);
		float start = gm.MonSpeed;
		// The cap sits 0.03 above the starting speed; after three hits the speed is expected to be
		// 0.04 above it.
		gm.MaxMonSpeed = start + 0.03f;
		Hit();
		Hit();
		Hit();
		Assert.Equal(start + 0.04f, gm.MonSpeed, 4);
		Die();
		Do("Hard");
		Assert.True(BackOn(gm.BtnHard) && !BackOn(gm.BtnEasy));
		Assert.Equal(0.3f, gm.BtnEasy.transform.localScale.x);
		Do("Start_");
		Assert.Equal(start, gm.MonSpeed);
		for (int i = 0; i < 3; i++)
		{
			Hit();
			// However Hard moves the shoot buttons, they keep the three slots (i - 2) * 130 that
			// Host set up.
			Assert.Equal(new[] { -130f, 0, 130 }, gm.BtnShoot.Select(b => b.transform.localPosition.x).OrderBy(x => x));
		}
		Assert.Equal(start, gm.MonSpeed);
		Die();
		// In Fire1 to Fire3 order again after the round.
		Assert.Equal(new[] { -130f, 0, 130 }, gm.BtnShoot.Select(b => b.transform.localPosition.x));
	}

	[Fact]
	public void RankingSubmitsTheBestSignedInAndSignsInFirstOtherwise()
	{
		PlayGameServices.signedIn_ = false;
		PlayerPrefs.SetInt("FirstSign", 0);
		PlayerPrefs.SetInt("BestScore", 50);
		Host.Begin();
		Do("StartGame");
		// Signed out, the tap signs in but submits nothing yet; the 50 reaches the leaderboard
		// only after 51 frames, and FirstSign becomes 1.
		Do("ShowRanking");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.False(PlayGameServices.leaderboards.ContainsKey("best"));
		Do("wait 1.02");
		Assert.Equal(50, PlayGameServices.leaderboards["best"]);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstSign"));
		PlayerPrefs.SetInt("BestScore", 60);
		Do("Exit");
		Do("StartGame");
		Do("ShowRanking");
		// The stub keeps a submitted score only when it is higher, so 60 replaces 50.
		Assert.Equal(60, PlayGameServices.leaderboards["best"]);
	}

	[Fact]
	public void PlaySignsInSilentlyAfterAFirstSignUnlessTheNetworkIsDown()
	{
		PlayGameServices.signedIn_ = false;
		PlayerPrefs.SetInt("FirstSign", 1);
		Application.internetReachability = NetworkReachability.NotReachable;
		Host.Begin();
		Do("StartGame");
		Assert.False(PlayGameServices.isSignedIn());
		// With no network, play doesn't sign in, and FirstSign drops back to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("FirstSign"));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		PlayerPrefs.SetInt("FirstSign", 1);
		Do("Exit");
		Do("StartGame");
		Assert.True(PlayGameServices.isSignedIn());
	}

	[Fact]
	public void BackLeavesPlayOnlyWhileStartShowsAndExitAlways()
	{
		Play();
		Assert.StartsWith("Play", Do("back"));
		Die();
		// Escape held over two frames leaves for the menu and doesn't quit it.
		Input.held.Add(KeyCode.Escape);
		// GetKeyDown is true in the first frame only; the scene changes at the end of that frame,
		// and Input.last already holds Escape, so in the menu's frame the key is held but not
		// down.
		Engine.Frame(Host.Step);
		Engine.Frame(Host.Step);
		Input.held.Clear();
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.False(Application.quit_);
		Play();
		Assert.StartsWith("Main", Do("Exit"));
	}

	[Fact]
	public void TutorialStepsFireTheirBulletThatHitsTheirMonster()
	{
		Host.Begin();
		Do("GoTuto");
		var t = GameObject.Find("Tutorial").GetComponent<Tutorial>();
		Animation pc = t.PC.GetComponent<Animation>(), hint = t.ClickObj.GetComponent<Animation>();
		Until(() => hint.playing == "Click");
		Do("Click");
		Assert.True(t.Bullet[0].activeSelf);
		Until(() => !t.Bullet[0].activeSelf);
		// MonStart stands at x = 6, so the hit monster is back at its start.
		Assert.Equal(6, t.Mons[0].transform.position.x);
		Assert.NotNull(GameObject.Find("DieFx(Clone)"));
		Until(Restarts(t.Mons[0]));
		for (int i = 1; i <= 4; i++)
		{
			Do("Next");
			// Steps run 1, 2, 3 and then wrap to 0.
			int s = i % 4;
			Assert.Single(t.Mons, m => m.activeSelf);
			Assert.True(t.Mons[s].activeSelf && t.Helps[s].activeSelf && !t.Helps[i - 1].activeSelf);
			Assert.Same(t.Btns[s].transform, t.ClickObj.transform.parent);
			Do("Click");
			Assert.True(t.Bullet[s].activeSelf);
			// Only step 2 plays "gun"; the other steps play "throw".
			Assert.Equal(s == 2 ? "gun" : "throw", pc.playing);
		}
		Assert.StartsWith("Main", Do("back"));
	}
}
