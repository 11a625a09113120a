// Stand-in for Unity 4's engine: Application, Time, Screen, PlayerPrefs, Debug, Resources, WWW, AndroidJavaObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		internal bool isDone;
		public float progress { get { return isDone ? 1 : 0.9f; } }
		public bool allowSceneActivation = true;
	}

	public class Application
	{
		public static RuntimePlatform platform { get { return Engine.platform; } }
		public static int loadedLevel { get { return Engine.Levels.IndexOf(Engine.level); } }
		public static void LoadLevel(int index) { if (index >= 0 && index < Engine.Levels.Count) LoadLevel(Engine.Levels[index]); }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			var op = new AsyncOperation { level = levelName };
			Engine.Loading.Add(op);
			return op;
		}
		public static void OpenURL(string url) { Engine.Report("open URL " + url); }
		public static void Quit() { Engine.quit = true; Engine.Report("quit"); Engine.Exit(); }
	}

	public class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	public class PlayerPrefs
	{
		static Dictionary<string, int> prefs;
		static Dictionary<string, int> All()
		{
			if (prefs != null) return prefs;
			prefs = new Dictionary<string, int>();
			if (File.Exists(Engine.PrefsFile))
				foreach (var l in File.ReadAllLines(Engine.PrefsFile))
				{
					int i = l.LastIndexOf('=');
					if (i > 0 && int.TryParse(l.Substring(i + 1), out var v)) prefs[l.Substring(0, i)] = v;
				}
			return prefs;
		}
		internal static void Forget() { prefs = null; }
		public static void SetInt(string key, int value) { All()[key] = value; }
		public static int GetInt(string key, int defaultValue) { return All().TryGetValue(key, out var v) ? v : defaultValue; }
		public static void Save() { File.WriteAllLines(Engine.PrefsFile, All().Select(p => p.Key + "=" + p.Value)); }
	}

	public class Debug
	{
		public static void Log(object message) { Engine.Report("log " + message); }
	}

	public class Resources
	{
		// what the host registered, else blank art named after the path
		public static Object Load(string path) { return Engine.Resources.TryGetValue(path, out var o) ? o : new Texture2D { name = path }; }
	}

	public class WWW
	{
		static HttpClient client;
		static string clientProxy;
		// HTTP_PROXY read at each request, so that a run can point the game's servers at this machine
		static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
			if (client == null || proxy != clientProxy)
			{
				clientProxy = proxy;
				var handler = new HttpClientHandler();
				if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new System.Net.WebProxy(proxy);
				client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
			}
			return client;
		}
		internal Task task;
		string url, body, err;
		public WWW(string url)
		{
			this.url = url;
			var http = Client();
			task = Task.Run(async () =>
			{
				try
				{
					var r = await http.GetAsync(url);
					body = await r.Content.ReadAsStringAsync();
					if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { err = e.Message; }
			});
		}
		public string error { get { task.Wait(); return err; } }
		public string text { get { task.Wait(); return body ?? ""; } }
		/// <summary>
		/// The stub gives a blank texture named after the URL, unlike Unity, which builds the
		/// texture from the downloaded image.
		/// </summary>
		public Texture2D texture { get { task.Wait(); return new Texture2D { name = url }; } }
	}

	public class AndroidJavaObject
	{
		// Android only: calls do nothing and answer the type's default
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
	}
}
