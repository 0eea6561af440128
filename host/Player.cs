// The engine's player: loads the first scene, runs frames at about 30 a second in real time and
// passes the player's typed input to the game.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;

public class Player
{
	/// <summary>
	/// Frame turns this into a sleep of (int)(33.33) = 33 ms, so each frame takes 33 ms plus the
	/// engine's own work. Run(1) therefore gets about 30 frames or fewer.
	/// </summary>
	const float FrameSeconds = 1f / 30f;
	/// <summary>
	/// DateTime.MinValue is earlier than any clock reading, so Waiting stays false until a wait
	/// command sets a later time.
	/// </summary>
	DateTime waitUntil = DateTime.MinValue;
	/// <summary>
	/// Set only by Quit. Run and Main stop looping once it turns true.
	/// </summary>
	public bool quit;

	/// <summary>Starts the player on the given preferences file and builds the splash scene.</summary>
	public Player(string prefsPath)
	{
		Engine.Reset();
		PlayerPrefs.path = prefsPath;
		// Scenes.Build is installed before the first BuildScene call, so scene names reach the
		// construction code in Scenes.
		Engine.SceneBuilder = Scenes.Build;
		Engine.BuildScene("Splash", false);
	}

	public void Frame()
	{
		Engine.Frame();
		Thread.Sleep((int)(FrameSeconds * 1000));
		// The !quit guard keeps OnApplicationQuit from being broadcast a second time when a quit
		// command already ran.
		if (Engine.quitRequested && !quit) Quit();
	}

	/// <summary>Runs frames for the given seconds of real time.</summary>
	public void Run(float seconds)
	{
		// The deadline is wall-clock time. The loop also ends early on quit.
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (DateTime.Now < end && !quit) Frame();
	}

	/// <summary>
	/// While this is true, Main neither takes new commands nor treats the end of input as quit, but
	/// frames keep running.
	/// </summary>
	public bool Waiting { get { return DateTime.Now < waitUntil; } }

	void Quit()
	{
		Engine.Broadcast("OnApplicationQuit");
		quit = true;
		Console.WriteLine("[player] quit");
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any system locale. Bad text throws
	/// FormatException, which the catch in Execute reports.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Carries out one typed command; see README for the list.</summary>
	public void Execute(string line)
	{
		// Empty entries are dropped, so "tap  10   20" yields exactly three words.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # return here, before the echo, so they print
		// nothing.
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		Console.WriteLine("> " + line.Trim());
		// A missing argument (for example "press" alone) throws IndexOutOfRangeException and a bad
		// number throws FormatException. Both are printed as "error: ..." and the loop carries on.
		try
		{
			switch (words[0])
			{
				// "wait 1.5" sets waitUntil to now plus 1.5 s. It holds back only command intake
				// in Main.
				case "wait": waitUntil = DateTime.Now.AddSeconds(Number(words[1])); break;
				case "press": Press(words[1]); break;
				case "send": Send(words); break;
				case "touch": Pointer(words); break;
				// touch and drag both put the pointer down at the given point.
				case "drag": Pointer(words); break;
				// The pointer is lifted at its last position.
				case "release": Input.SetPointer(Input.mousePosition, false); break;
				case "tap": Tap(Number(words[1]), Number(words[2])); break;
				case "back": Input.ReleaseKey(KeyCode.Escape); break;
				case "pause": Engine.Broadcast("OnApplicationPause", true); break;
				case "resume": Engine.Broadcast("OnApplicationPause", false); break;
				case "quit": Quit(); break;
				case "show": Console.WriteLine(Show(words[1])); break;
				case "load": Application.LoadLevel(words[1]); break;
				case "state": Console.WriteLine(State()); break;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	/// <summary>
	/// words[1] and words[2] are x and y. z is zero.
	/// </summary>
	void Pointer(string[] words)
	{
		Input.SetPointer(new Vector3(Number(words[1]), Number(words[2]), 0), true);
	}

	/// <summary>A tap presses the topmost button under the point, as a finger does.</summary>
	void Tap(float x, float y)
	{
		Vector3 point = new Vector3(x, y, 0);
		Input.SetPointer(point, true);
		Camera cam = Camera.main;
		// Without a main camera nothing is clicked, but the pointer is still pressed, a frame runs
		// and the pointer is released.
		if (cam != null)
		{
			foreach (RaycastHit hit in Physics.RaycastAll(cam.ScreenPointToRay(point)))
			{
				Button button = hit.collider.GetComponent<Button>();
				// Only the first hit that carries a Button is clicked; later hits are skipped.
				if (button != null) { button.Click(); break; }
			}
		}
		// One frame runs between press and release, so scripts see the pointer down before it
		// lifts.
		Engine.Frame();
		Input.SetPointer(point, false);
	}

	static GameObject Find(string name)
	{
		// An active object with the name wins. If none is active, the first inactive match is
		// returned, and null if there is no match. Example: a hidden "Play" listed before an
		// active "Play" yields the active one.
		GameObject inactive = null;
		foreach (GameObject go in Engine.Objects())
		{
			if (go.name != name) continue;
			if (go.activeInHierarchy) return go;
			if (inactive == null) inactive = go;
		}
		return inactive;
	}

	/// <summary>Presses a button as a finger does: only an active button whose collider is on.</summary>
	void Press(string name)
	{
		// Because Find can return an inactive object, Press can answer "does not respond" instead
		// of "no button" for a hidden button.
		GameObject go = Find(name);
		Button button = go == null ? null : go.GetComponent<Button>();
		if (button == null) { Console.WriteLine("no button " + name); return; }
		if (!go.activeInHierarchy || !button.collider.enabled) { Console.WriteLine(name + " does not respond"); return; }
		button.Click();
	}

	void Send(string[] words)
	{
		// Form: send object message [argument]. "send X Foo 3" passes the int 3, "send X Foo abc"
		// passes the string "abc", and words after the fourth are ignored.
		GameObject go = Find(words[1]);
		if (go == null) { Console.WriteLine("no object " + words[1]); return; }
		if (words.Length > 3)
		{
			int number;
			if (int.TryParse(words[3], out number)) go.SendMessage(words[2], number);
			else go.SendMessage(words[2], words[3]);
		}
		else go.SendMessage(words[2]);
	}

	public static string Show(string name)
	{
		GameObject go = Find(name);
		if (go == null) return name + ": none";
		// Only active objects with the name are counted, so count=0 with active=False means only
		// inactive copies exist.
		int count = 0;
		foreach (GameObject other in Engine.Objects())
			if (other.name == name && other.activeInHierarchy) count++;
		StringBuilder s = new StringBuilder();
		s.AppendFormat(CultureInfo.InvariantCulture, "{0}: active={1} pos={2} scale={3}", name, go.activeInHierarchy, go.transform.position, go.transform.localScale);
		TextMesh text = go.GetComponent<TextMesh>();
		// Newlines become "|" so the description stays on one output line.
		if (text != null) s.Append(" text=\"" + text.text.Replace(Environment.NewLine, "|") + "\"");
		tk2dTextMesh text2d = go.GetComponent<tk2dTextMesh>();
		if (text2d != null) s.Append(" text=\"" + text2d.text + "\"");
		tk2dSprite sprite = go.GetComponent<tk2dSprite>();
		if (sprite != null) s.AppendFormat(" sprite={0}/{1} color={2}", sprite.spriteId, sprite.spriteName, sprite.color);
		Collider collider = go.GetComponent<Collider>();
		if (collider != null) s.Append(" collider=" + collider.enabled);
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null) s.Append(" playing=" + audio.isPlaying);
		s.Append(" count=" + count);
		return s.ToString();
	}

	public static string State()
	{
		// Fuel is printed with three decimals.
		return string.Format(CultureInfo.InvariantCulture,
			"scene={0} current={1} level={2} coins={3} gold={4} fuel={5:F3} health={6} kills={7} timeScale={8} sound={9} music={10}",
			Engine.loadedLevelName, Constant.Current_Scene, Constant.CURRENT_LEVEL, PreferenceManager.GetGameCoins(),
			PreferenceManager.GetGameGold(), PreferenceManager.getFuelValue(), PreferenceManager.getPlayerHealth(),
			Constant.killCount, Time.timeScale, Constant.isMusicEnabled, Constant.isMenuMusicEnabled);
	}

	public static void Main(string[] args)
	{
		// Without an argument the preferences file defaults to player.prefs.json.
		string prefs = args.Length > 0 ? args[0] : "player.prefs.json";
		// A reader thread feeds console lines into this collection, so the loop below never blocks
		// on input. TryTake returns at once when it is empty.
		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Add(line);
			// CompleteAdding at end of input lets IsCompleted turn true once every line has been
			// taken.
			lines.CompleteAdding();
		});
		// As a background thread it does not keep the process alive while blocked in ReadLine.
		reader.IsBackground = true;
		reader.Start();
		Player player = new Player(prefs);
		while (!player.quit)
		{
			string line;
			// Each command is followed by a frame, so a press and its release are seen apart.
			if (!player.Waiting && lines.TryTake(out line)) player.Execute(line);
			// End of input, once any wait has passed, is handled as a typed quit, echoed as ">
			// quit".
			if (!player.Waiting && lines.IsCompleted) { player.Execute("quit"); break; }
			player.Frame();
		}
	}
}
