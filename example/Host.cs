// The example: plays Unity's part. It sets up each scene's objects as the scene files would, runs
// frames and takes typed taps: a handler's name taps the button that sends it, `back` holds Escape
// for one frame, `wait S` runs S seconds of frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public const float Step = 0.02f;
	// A handler's name, then the button that sends it and the object that gets it.
	static Dictionary<string, GameObject[]> taps = new Dictionary<string, GameObject[]>();

	public static void Main()
	{
		Begin();
		Console.WriteLine(Line());
		string line;
		while (!Application.quit_ && (line = Console.ReadLine()) != null)
			Console.WriteLine(Do(line));
	}

	public static void Begin()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.onLoad = Setup;
		Application.LoadLevel("Main");
		Engine.Frame(Step);
	}

	public static string Do(string line)
	{
		var w = line.Trim().Split(' ');
		GameObject[] tap;
		if (w[0] == "wait" && w.Length > 1)
			for (int i = (int) Math.Round(float.Parse(w[1]) / Step); i > 0 && !Application.quit_; i--)
				Engine.Frame(Step);
		else
		{
			if (w[0] == "back") Input.held.Add(KeyCode.Escape);
			else if (taps.TryGetValue(w[0], out tap) && tap[0].activeSelf) tap[1].SendMessage(w[0]);
			Engine.Frame(Step);
			Input.held.Clear();
		}
		return Line();
	}

	// The scene, its labels, each active monster and bullet with its x, the animations playing, and the Start button.
	public static string Line()
	{
		var s = Application.loadedLevelName;
		foreach (var o in Engine.objects.Where(o => o.activeSelf))
		{
			var label = o.GetComponent<UILabel>();
			var ani = o.GetComponent<Animation>();
			if (label != null) s += " | " + o.name + " " + label.text;
			if (o.tag == "Mon" || o.tag == "Bullet") s += " | " + o.name + " x=" + o.transform.position.x.ToString("0.00");
			if (ani != null && ani.playing != null) s += " | " + o.name + " " + ani.playing;
		}
		GameObject[] start;
		if (taps.TryGetValue("Start_", out start)) s += start[0].activeSelf ? " | Start shows" : " | Start hidden";
		return s;
	}

	// An object at (x, y); one with a tag also has a collider.
	static GameObject Make(string name, float x = 0, float y = 0, string tag = null, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.localPosition = new Vector3(x, y, 0);
		if (parent != null) o.transform.parent = parent.transform;
		if (tag != null) { o.tag = tag; o.AddComponent<Collider>(); }
		o.SetActive(active);
		return o;
	}

	static GameObject Button(string handler, GameObject target, float x = 0)
	{
		var b = Make(handler, x);
		taps[handler] = new[] { b, target ?? b };
		return b;
	}

	static void Setup(string scene)
	{
		taps.Clear();
		if (scene == "Main")
		{
			var main = Make("Main");
			main.AddComponent<Main>();
			Make("Admob").AddComponent<AdmobScript>().AdUnitID = "banner";
			Button("StartGame", main);
			Button("GoTuto", main);
		}
		else if (scene == "Play")
		{
			var o = Make("GameManager");
			var gm = o.AddComponent<GameManager>();
			gm.PC = Make("PC", -4, 0, "Player", null, false);
			gm.PC.AddComponent<PC>();
			gm.PC.AddComponent<Animation>();
			gm.FirePos = Make("FirePos", -3, 0.3f);
			gm.DieFx = Make("DieFx", 0, -5);
			gm.ScoreLabel = Make("Score");
			gm.ScoreLabel.AddComponent<UILabel>();
			gm.BestScoreLabel = Make("Best");
			gm.BestScoreLabel.AddComponent<UILabel>();
			// Mon4 walks higher than the PC, out of its reach; bullets and Wall_L reach every monster.
			gm.Mons = Enumerable.Range(1, 4).Select(i => Make("Mon" + i, 8, i == 4 ? 0.6f : 0, "Mon", null, false)).ToArray();
			gm.Bullets = Enumerable.Range(1, 3).Select(i => Make("Bullet" + i, 0, 0, "Bullet", null, false)).ToArray();
			foreach (var m in gm.Mons) m.AddComponent<Mon>();
			foreach (var b in gm.Bullets) b.AddComponent<Bullet>();
			Make("Wall_L", -6, 0.3f, "Wall_L");
			gm.BtnStart = Button("Start_", o);
			gm.BtnEasy = Button("Easy", o);
			gm.BtnHard = Button("Hard", o);
			foreach (var b in new[] { gm.BtnEasy, gm.BtnHard })
			{
				Make("BackOff", 0, 0, null, b);
				Make("BackOn", 0, 0, null, b, false);
			}
			gm.BtnShoot = Enumerable.Range(1, 3).Select(i => Button("Fire" + i, o, (i - 2) * 130)).ToArray();
			Button("ShowRanking", o);
			Button("Exit", o);
			gm.LeaderboardID = "best";
			gm.BulletSpeed = 20;
			gm.MonSpeed = 2;
			gm.MaxMonSpeed = 3;
		}
		else if (scene == "Tutorial")
		{
			var t = Make("Tutorial", 0, 0, "Untagged").AddComponent<Tutorial>();
			t.PC = Make("PC", 0, -1);
			t.PC.AddComponent<Animation>();
			t.ClickObj = Make("ClickObj");
			t.ClickObj.AddComponent<Animation>();
			GameObject start = Make("MonStart", 6), gun = Make("Gun", 0, -1), fx = Make("DieFx", 0, -5);
			t.Mons = Enumerable.Range(1, 4).Select(i => Make("Mon" + i, 0, 0, "Mon", start, i == 1)).ToArray();
			foreach (var m in t.Mons) m.AddComponent<TutorialMon>().DieFx = fx;
			t.Bullet = Enumerable.Range(1, 4).Select(i => Make("Bullet" + i, 0, 0, "Bullet", gun, false)).ToArray();
			foreach (var b in t.Bullet) b.AddComponent<TutorialBullet>();
			t.Btns = Enumerable.Range(0, 4).Select(i => Make("Btn" + i)).ToArray();
			t.Helps = Enumerable.Range(0, 4).Select(i => Make("Help" + i, 0, 0, null, null, i == 0)).ToArray();
			t.ClickObj.transform.parent = t.Btns[0].transform;
			Make("Wall_L", -6, 0, "Wall_L");
			Button("Click", null).AddComponent<TutorialClick>();
			Button("Next", t.gameObject);
			Button("Exit", t.gameObject);
		}
	}
}
