// Stand-in for the engine's services: time, input set by the host, screen, application and scene
// loads, saved preferences in a file, the log, renderers, cameras, audio and text meshes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
		static bool held, wasHeld;
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>The host presses or releases the pointer at a screen point.</summary>
		public static void SetPointer(Vector3 position, bool down) { mousePosition = position; held = down; }
		public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }
		public static void SetAxis(string name, float value) { axes[name] = value; }

		/// <summary>
		/// Only button 0 is ever pressed in this stub, and only through SetPointer; Unity also
		/// reports the right and middle buttons as 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static float GetAxis(string name)
		{
			float v;
			return axes.TryGetValue(name, out v) ? v : 0f;
		}

		internal static void EndFrame()
		{
			wasHeld = held;
			keysUp.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>
		/// This stub always reports Android, whatever the host, while Unity gives the platform that
		/// the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }
		public static void Quit() { Engine.quitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>Saved key-value preferences, kept in the JSON file that path names.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = file != null && File.Exists(file)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
					: new Dictionary<string, string>();
			}
		}

		static string Get(string key) { string v; return values.TryGetValue(key, out v) ? v : null; }

		static void Set(string key, string value)
		{
			values[key] = value;
			// Every set rewrites the whole JSON file at once in this stub, so nothing waits for
			// PlayerPrefs.Save or quit as it does in Unity.
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return int.TryParse(Get(key), out v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { float v; return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public class Material
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		/// <summary>
		/// The property name is ignored in this stub, so every call moves the main texture, unlike
		/// Unity, which sets the named property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 240f;
		public float far = 1000f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			// This mapping ignores the camera's rotation and its orthographic flag, unlike Unity,
			// which also handles perspective and rotated cameras.
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0f));
			return new Ray(origin, Vector3.forward);
		}
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
}
