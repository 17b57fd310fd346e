// The start: plays Unity's part. It builds one scene as the game's scenes hold it, sets the Inspector
// values given as Script.field=value, then runs the frame loop on the player's input lines:
// touch X Y, wait S, move NAME X Y Z, hit NAME OTHER, send NAME METHOD (as the game's other parts do).
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The level name Show last reported; Build sets it together with Application.loadedLevelName,
	/// so Show prints a line only when a script's LoadLevel has changed the name since.
	/// </summary>
	static string shownLevel;

	/// <summary>
	/// args[0] names the scene (menu, loading, loader or level; any other name builds an empty
	/// scene) and every later argument is one Inspector setting; with no arguments args[0] throws.
	/// </summary>
	public static void Main(string[] args)
	{
		Build(args[0], args.Skip(1).ToArray());
		foreach (GameObject g in Engine.scene.Where(g => g.GetComponent<BoxCollider>() != null))
			System.Console.WriteLine("touchable " + g.name + " at " + g.transform.position.x + " " + g.transform.position.y);
		// One frame before the first screen, so every script's Start and first Update have already
		// run.
		Engine.Frame();
		Show();
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			Do(line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
			Show();
		}
	}

	static GameObject Add(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Seen(string name, float x, float y, float z)
	{
		GameObject g = Add(name, x, y, z);
		g.AddComponent<Renderer>();
		return g;
	}

	/// <summary>
	/// Taken out of the scene, so it gets no frame calls and Find cannot reach it;
	/// Object.Instantiate copies it back in as NAME(Clone).
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject g = Seen(name, 0, 0, 0);
		Engine.scene.Remove(g);
		return g;
	}

	/// <summary>
	/// The box is 100 wide and 50 high around (x, y): for play_btn at (300, 60), a touch with x
	/// from 250 to 350 and y from 35 to 85 hits it.
	/// </summary>
	static GameObject Touchable(string name, float x, float y)
	{
		GameObject g = Add(name, x, y);
		g.AddComponent<BoxCollider>().size = new Vector3(100, 50, 1);
		return g;
	}

	public static void Build(string scene, params string[] inspector)
	{
		Engine.Clear();
		// shownLevel is set too, so the first Show does not report the built scene as a level
		// load.
		Application.loadedLevelName = shownLevel = scene;
		if (scene == "menu")
		{
			Save_score saves = Add("Save_score").AddComponent<Save_score>();
			Add("menu").AddComponent<menu_btn>().saves = saves;
			Add("UICamera", 0, 0, -10).AddComponent<Camera>();
			Add("UICamera2", 0, 0, -10).AddComponent<Camera>();
			Touchable("play_btn", 300, 60);
			Touchable("more_btn", 500, 60);
			Touchable("back_btn", 60, 440);
			for (int i = 1; i <= 15; i++)
				Touchable("l" + i, 160 + (i - 1) % 5 * 120, 360 - (i - 1) / 5 * 100);
			foreach (string s in new[] { "loading_sprite", "play_btn_s", "more_btn_s", "back_btn_s" }
				.Concat(Enumerable.Range(1, 15).Select(i => "l" + i + "_s")).Concat(Enumerable.Range(2, 14).Select(i => "lock" + i)))
				Add(s).AddComponent<UISprite>();
			Add("ad").AddComponent<advertisement>().loadtype = 1;
		}
		else if (scene == "loading")
		{
			Add("loading").AddComponent<loadinglevel>();
			Add("ad").AddComponent<advertisement>().loadtype = 2;
		}
		else if (scene == "loader")
		{
			LevelLoader loader = Add("loader").AddComponent<LevelLoader>();
			loader.levelName = "level1";
			loader.NUM = 1;
		}
		else if (scene == "level")
		{
			string[] pads = { "gas", "breaks", "pad2", "steer_left" };
			for (int i = 0; i < 4; i++)
				Touchable(pads[i], 200 + 150 * i, 40).AddComponent<Android_btn>().btn_type = i;
			Object.Instantiate(Prefab("SUV"), new Vector3(0, 0, 0), Quaternion.identity);
			Object.Instantiate(Prefab("ParkingSpace"), new Vector3(10, 0, 20), Quaternion.identity);
			Seen("arrow", 0, 2, 0).AddComponent<ParkingSpaceAligner>();
			GameObject mine = Seen("mine", 0, 0, 10);
			mine.AddComponent<AudioSource>();
			mine.AddComponent<Mine>().explosionPrefab = Prefab("Explosion").transform;
			Seen("spinner", -5, 1, 5).AddComponent<SpinObject>();
			Seen("hidden", 5, 0, 5).AddComponent<Delete_mesh>();
			Add("overlay").AddComponent<ClickOverlay>();
			Add("timer").AddComponent<WaitTimer>();
			Add("ad").AddComponent<advertisement>().loadtype = 0;
		}
		// Each setting splits at its first dot and then at its first '=': LevelLoader.NUM=0 sets
		// NUM of the first LevelLoader to 0 as a double. This runs after Awake but before Start,
		// which waits for the first frame; an unknown script or field throws.
		foreach (string[] set in inspector.Select(s => s.Split('.', 2)))
		{
			string[] value = set[1].Split('=', 2);
			MonoBehaviour script = Engine.scene.SelectMany(g => g.GetComponents<MonoBehaviour>()).First(c => c.GetType().Name == set[0]);
			System.Reflection.FieldInfo field = script.GetType().GetField(value[0]);
			field.SetValue(script, System.Convert.ChangeType(value[1], field.FieldType, CultureInfo.InvariantCulture));
		}
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// Every command except wait ends with one frame; wait 0.5 runs Math.Round(0.5 * 60) = 30
	/// frames and none after them.
	/// </summary>
	public static void Do(string[] w)
	{
		if (w.Length == 0)
			return;
		if (w[0] == "wait")
		{
			Engine.Run(F(w[1]));
			return;
		}
		// The second word names the object for move, hit and send; an unknown name leaves g null,
		// and the line falls through to "not understood".
		GameObject g = w.Length > 1 ? GameObject.Find(w[1]) : null;
		if (w[0] == "touch")
		{
			Vector3 point = new Vector3(F(w[1]), F(w[2]), 0);
			// The point and the pressed flag last until the Frame at the end of Do, whose Update
			// calls read them and which then clears the flag.
			Engine.Touch(point);
			// NGUI's UICamera tells the touched object of the press, the release and the click.
			if (Physics.Raycast(new Ray(point + new Vector3(0, 0, -1000), Vector3.forward), out RaycastHit hit))
			{
				hit.transform.gameObject.SendMessage("OnPress", true);
				hit.transform.gameObject.SendMessage("OnPress", false);
				hit.transform.gameObject.SendMessage("OnClick");
			}
		}
		else if (w[0] == "move" && g != null)
			g.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
		else if (w[0] == "hit" && g != null && GameObject.Find(w[2]) is GameObject other)
		{
			// The point is the midpoint, and the normal points from other toward g: g at (0, 0,
			// 10) and other at (0, 0, 0) give point (0, 0, 5) and normal (0, 0, 1).
			ContactPoint contact = new ContactPoint { point = (g.transform.position + other.transform.position) / 2, normal = (g.transform.position - other.transform.position).normalized };
			g.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { contact } });
		}
		else if (w[0] == "send" && g != null)
			g.SendMessage(w[2]);
		else
			System.Console.WriteLine("not understood: " + string.Join(" ", w));
		Engine.Frame();
	}

	static void Show()
	{
		System.Console.WriteLine("-- screen at " + Engine.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject g in Engine.scene)
		{
			UISprite sprite = g.GetComponent<UISprite>();
			if (sprite != null && sprite.spriteName != null && sprite.spriteName != "NONE")
				System.Console.WriteLine("sprite " + g.name + " " + sprite.spriteName);
			if (g.renderer != null)
				System.Console.WriteLine(g.name + " at " + g.transform.position + " rotation " + g.transform.rotation + (g.renderer.enabled ? "" : " hidden"));
			if (g.audio != null && g.audio.isPlaying)
				System.Console.WriteLine("sound from " + g.name);
		}
		// The buttons drawn by OnGUI in the latest frame; Frame empties the list before each OnGUI
		// round.
		foreach (string button in GUI.drawn)
			System.Console.WriteLine("button " + button);
		AdmobAd ad = GameObject.Find("AdmobAd")?.GetComponent<AdmobAd>();
		if (ad != null && ad.banner != null)
			System.Console.WriteLine("banner " + ad.banner);
		if (ad != null && ad.interstitial != null)
			System.Console.WriteLine("interstitial " + ad.interstitial);
		if (Application.loadedLevelName != shownLevel)
			System.Console.WriteLine("level " + (shownLevel = Application.loadedLevelName) + " loaded");
	}
}
