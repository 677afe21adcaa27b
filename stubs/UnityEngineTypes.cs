// Stand-in for the Unity engine (UnityEngine): values, time, input, application, saved settings,
// sprites, animation, audio, 2D physics, web requests, resources and screenshots.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public override string ToString () { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 one = new Vector3 (1f, 1f, 1f);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>Keeps the Euler angles themselves: enough for the one axis the scripts turn.</summary>
	public struct Quaternion
	{
		Vector3 angles;
		public static readonly Quaternion identity = new Quaternion ();
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { angles = new Vector3 (x, y, z) }; }
		public Vector3 eulerAngles { get { return new Vector3 (Wrap (angles.x), Wrap (angles.y), Wrap (angles.z)); } }
		static float Wrap (float a) { return ((a % 360f) + 360f) % 360f; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color (1f, 0f, 0f); } }
		public static Color white { get { return new Color (1f, 1f, 1f); } }
		public static Color black { get { return new Color (0f, 0f, 0f); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static int Max (params int[] values) { return values.Length == 0 ? 0 : values.Max (); }
		public static int Min (params int[] values) { return values.Length == 0 ? 0 : values.Min (); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static void InitState (int seed) { random = new System.Random (seed); }
		public static int Range (int min, int max) { return random.Next (min, max); }
		/// <summary>
		/// Unity's float Range can return max; this never does, as NextDouble stays below 1.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Time
	{
		public static float time, deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape, Mouse0 }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = Environment.MachineName;
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes >> 20); } }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName;
		public static int targetFrameRate;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "cricket");
		public static void LoadLevel (string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Only logs the address, where Unity opens it; Quit below sets Engine.QuitRequested and
		/// logs rather than ending the program.
		/// </summary>
		public static void OpenURL (string url) { Engine.Log ("url: " + url); }
		public static void Quit () { Engine.QuitRequested = true; Engine.Log ("quit"); }
	}

	/// <summary>Saved settings, kept in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static Dictionary<string, string> values;

		static string File { get { return Path.Combine (Application.persistentDataPath, "playerprefs.json"); } }

		static Dictionary<string, string> Values {
			get {
				if (loadedFrom != File) {
					loadedFrom = File;
					values = System.IO.File.Exists (File) ? JsonSerializer.Deserialize<Dictionary<string, string>> (System.IO.File.ReadAllText (File)) : new Dictionary<string, string> ();
				}
				return values;
			}
		}

		static string Get (string key) { return Values.TryGetValue (key, out string v) ? v : null; }

		static void Set (string key, string value)
		{
			// Each Set rewrites the whole file at once, unlike Unity, which writes on
			// PlayerPrefs.Save or at quit; Values rereads the file whenever persistentDataPath
			// points elsewhere.
			Values [key] = value;
			Directory.CreateDirectory (Application.persistentDataPath);
			System.IO.File.WriteAllText (File, JsonSerializer.Serialize (values));
		}

		/// <summary>
		/// Values are kept as text, so unlike Unity, which gives the default for a key saved as
		/// another type, SetFloat 6f stores "6" and GetInt then reads 6.
		/// </summary>
		public static int GetInt (string key) { return int.TryParse (Get (key), out int v) ? v : 0; }
		public static float GetFloat (string key) { return float.TryParse (Get (key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v) ? v : 0f; }
		public static string GetString (string key) { return Get (key) ?? ""; }
		public static void SetInt (string key, int value) { Set (key, value.ToString ()); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString (System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set (key, value); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// Unlike Unity, this takes the camera as orthographic and unrotated and drops p.z: at 1280
		/// by 720 and size 5, pixel (1280, 720) gives (8.89, 5, 0) plus the camera's position.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3 ((p.x / Screen.width * 2f - 1f) * orthographicSize * aspect, (p.y / Screen.height * 2f - 1f) * orthographicSize, 0f) + transform.position;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public bool playback { get; private set; }
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool v) && v; }
		public void StartPlayback () { playback = true; }
		public void StopPlayback () { playback = false; }

		internal override Component Clone ()
		{
			Animator a = (Animator)base.Clone ();
			a.bools = new Dictionary<string, bool> (bools);
			return a;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class PhysicsMaterial2D : Object { }

	public class Collision2D { }

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1f, 1f);

		internal bool Overlaps (BoxCollider2D o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			return Math.Abs (a.x - b.x) * 2f < size.x + o.size.x && Math.Abs (a.y - b.y) * 2f < size.y + o.size.y;
		}
	}

	/// <summary>A body of mass 1 that gravity pulls; a force acts over one 0.02 s step.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public void AddForce (Vector2 force) { velocity += force * 0.02f; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	/// <summary>A real HTTP GET, or POST of the bytes; a coroutine that waits on it resumes once it has an answer.</summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task<string[]> task;

		public WWW (string url) : this (url, null) { }

		public WWW (string url, byte[] postData)
		{
			task = Fetch (url, postData);
		}

		static async Task<string[]> Fetch (string url, byte[] postData)
		{
			try {
				HttpResponseMessage r = postData == null ? await http.GetAsync (url) : await http.PostAsync (url, new ByteArrayContent (postData));
				string body = await r.Content.ReadAsStringAsync ();
				return new [] { body, r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase };
			} catch (Exception e) {
				return new [] { "", e.Message };
			}
		}

		internal void Wait () { task.Wait (); }
		public string text { get { return task.Result [0]; } }
		public string error { get { return task.Result [1]; } }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Files of the Resources folder that the build copies beside the program.</summary>
	public static class Resources
	{
		public static Object Load (string name)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources");
			// Any file of that name comes back as a TextAsset of its text, the first if several
			// extensions match; Unity returns an asset of the file's own type.
			string file = Directory.Exists (dir) ? Directory.GetFiles (dir, name + ".*").FirstOrDefault () : null;
			return file == null ? null : new TextAsset { name = name, text = System.IO.File.ReadAllText (file) };
		}
	}

	public enum TextureFormat { RGB24 }

	/// <summary>The renderer's stand-in: what it reads from the screen is blank, encoded as a real PNG.</summary>
	public class Texture2D : Object
	{
		readonly int width, height;

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }

		/// <summary>
		/// Copies nothing, unlike Unity, which reads the screen into the texture, so EncodeToPNG
		/// writes every pixel as zero: a black image of the given size.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY, bool recalculateMipMaps) { }

		public byte[] EncodeToPNG ()
		{
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk (png, "IHDR", Big (width).Concat (Big (height)).Concat (new byte[] { 8, 2, 0, 0, 0 }).ToArray ());
			MemoryStream rows = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (rows, CompressionLevel.Optimal)) {
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write (row);
			}
			Chunk (png, "IDAT", rows.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static byte[] Big (int v) { return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void Chunk (Stream s, string type, byte[] data)
		{
			byte[] body = System.Text.Encoding.ASCII.GetBytes (type).Concat (data).ToArray ();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			s.Write (Big (data.Length));
			s.Write (body);
			s.Write (Big ((int)~crc));
		}
	}
}
