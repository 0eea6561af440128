using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using System.IO;
using System.Text.Json;
using System.Threading;

/// <summary>
/// Starts the game from the host, as a player does, on a preferences file of its own, types
/// commands into it while its frames run and reads what it prints.
/// </summary>
public sealed class Game : IDisposable
{
	readonly Process process;
	readonly List<string> lines = new List<string>();
	public readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N") + ".prefs.json");

	/// <summary>Starts the game on new preferences, or on the file of an earlier game.</summary>
	public Game(Dictionary<string, string> prefs = null, string prefsPath = null)
	{
		if (prefsPath != null) PrefsPath = prefsPath;
		if (prefs != null) File.WriteAllText(PrefsPath, JsonSerializer.Serialize(prefs));
		ProcessStartInfo start = new ProcessStartInfo("dotnet");
		start.ArgumentList.Add(typeof(Player).Assembly.Location);
		start.ArgumentList.Add(PrefsPath);
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.UseShellExecute = false;
		process = Process.Start(start);
		process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
		process.BeginOutputReadLine();
	}

	/// <summary>A game that starts past the splash, on the main menu.</summary>
	public static Game OnMainMenu(Dictionary<string, string> prefs = null)
	{
		Game game = new Game(prefs);
		game.Scene("MainMenu", 10);
		return game;
	}

	/// <summary>A game that starts past the main menu, on the level menu.</summary>
	public static Game OnLevelMenu(Dictionary<string, string> prefs = null)
	{
		Game game = OnMainMenu(prefs);
		game.Do("press Play");
		game.Scene("LevelMenu");
		return game;
	}

	public string Output { get { lock (lines) return string.Join("\n", lines); } }

	int Count { get { lock (lines) return lines.Count; } }

	public void Do(params string[] commands)
	{
		foreach (string command in commands) process.StandardInput.WriteLine(command);
		process.StandardInput.Flush();
	}

	public void Wait(double seconds) { Thread.Sleep((int)(seconds * 1000)); }

	/// <summary>Waits until the game prints a line holding the text, after line 'from'.</summary>
	public string WaitFor(string text, double seconds, int from = 0)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (DateTime.Now < end)
		{
			lock (lines)
				for (int i = from; i < lines.Count; i++)
					if (lines[i].Contains(text)) return lines[i];
			Thread.Sleep(20);
		}
		throw new TimeoutException("no \"" + text + "\" in:\n" + Output);
	}

	string Ask(string command, string answer)
	{
		int from = Count;
		Do(command);
		return WaitFor(answer, 10, from);
	}

	public string Show(string name) { return Ask("show " + name, name + ": "); }
	public string State() { return Ask("state", "scene="); }

	int sceneFrom;

	/// <summary>Waits until the named scene has been built, after the last scene waited for.</summary>
	public void Scene(string name, double seconds = 5)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (true)
		{
			lock (lines)
				for (int i = sceneFrom; i < lines.Count; i++)
					if (lines[i] == "[scene] " + name) { sceneFrom = i + 1; Wait(0.3); return; }
			if (DateTime.Now > end) throw new TimeoutException("no scene " + name + " in:\n" + Output);
			Thread.Sleep(20);
		}
	}

	/// <summary>An object's position on the 800 x 480 screen of the play scene (16 pixels a unit).</summary>
	public static string ScreenPoint(string shown)
	{
		Match m = Regex.Match(shown, @"pos=\(([-0-9.]+), ([-0-9.]+),");
		double x = 400 + 16 * double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
		double y = 240 + 16 * double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
		return ((int)x) + " " + ((int)y);
	}

	/// <summary>
	/// Plays as a player would: keeps a finger on a fish, following it, until the game prints the
	/// text.
	/// </summary>
	public void ShootUntil(string text, double seconds)
	{
		int from = Count;
		bool down = false;
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (DateTime.Now < end)
		{
			if (State().Contains(text)) { Do("release"); return; }
			lock (lines)
				for (int i = from; i < lines.Count; i++)
					if (lines[i].Contains(text)) { Do("release"); return; }
			string fish = Show("dummy");
			if (fish.Contains("active=True"))
			{
				Do((down ? "drag " : "touch ") + ScreenPoint(fish));
				down = true;
			}
			Wait(0.15);
		}
		throw new TimeoutException("no \"" + text + "\" in:\n" + Output);
	}

	/// <summary>Asks for the state until it holds the text; returns that state.</summary>
	public string StateUntil(string text, double seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (DateTime.Now < end)
		{
			string state = State();
			if (state.Contains(text)) return state;
			Wait(0.1);
		}
		throw new TimeoutException("no \"" + text + "\" in:\n" + Output);
	}

	public Dictionary<string, string> Prefs()
	{
		return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(PrefsPath));
	}

	public void Quit()
	{
		if (process.HasExited) return;
		// The game may be closing by itself (the back key on the main menu quits).
		try { Do("quit"); } catch (IOException) { }
		process.WaitForExit(10000);
	}

	/// <summary>Closes the game and starts it again on the same preferences.</summary>
	public Game Restart()
	{
		Quit();
		return new Game(null, PrefsPath);
	}

	public void Dispose()
	{
		Quit();
		if (!process.HasExited) process.Kill();
		File.Delete(PrefsPath);
	}
}
