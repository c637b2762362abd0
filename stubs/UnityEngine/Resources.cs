// Engine stand-in: Resources (assets read from <dataPath>/Resources: text, blank textures, plain prefab
// placeholders, audio clips by name), TextAsset, WWW/WWWForm over real HTTP and file://, and AssetBundle
// read from a zip whose entries are clips.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string _text;

		public string text { get { return _text; } }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();
		static readonly string[] AudioExtensions = { ".wav", ".ogg", ".mp3", ".aif" };

		static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		// Nothing found gives null, as the engine answers.
		public static Object Load(string path, Type type)
		{
			string dir = Path.GetDirectoryName(Path.Combine(Root, path));
			string file = Path.GetFileName(path);
			if (!Directory.Exists(dir))
				return null;
			foreach (string f in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
				if (Path.GetFileNameWithoutExtension(f) == file)
				{
					Object o = LoadFile(f);
					if (o != null && type.IsInstanceOfType(o))
						return o;
				}
			return null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir))
				return new Object[0];
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
				.Select(LoadFile).Where(o => o != null && systemTypeInstance.IsInstanceOfType(o)).ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return _loaded.Values.Concat(Object.FindObjectsOfType(typeof(Object))).Where(type.IsInstanceOfType).Distinct().ToArray();
		}

		// One asset a file, loaded once.
		static Object LoadFile(string file)
		{
			Object o;
			string key = Path.GetFullPath(file);
			if (_loaded.TryGetValue(key, out o))
				return o;
			string name = Path.GetFileNameWithoutExtension(file);
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (ext == ".xml" || ext == ".txt" || ext == ".bytes")
				o = new TextAsset { _text = File.ReadAllText(file) };
			else if (ext == ".png")
				o = BlankTexture(file);
			else if (ext == ".prefab")
				o = Prefab.Read(file);
			else if (AudioExtensions.Contains(ext))
				o = new AudioClip();
			if (o == null)
				return null;
			o.name = name;
			_loaded[key] = o;
			return o;
		}

		// A blank texture of the size the PNG header gives.
		static Texture2D BlankTexture(string file)
		{
			byte[] head = new byte[24];
			using (FileStream s = File.OpenRead(file))
				s.ReadExactly(head, 0, head.Length);
			int w = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
			int h = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
			return new Texture2D(w, h);
		}
	}

	// The plain prefab placeholder: one line a component type name to add, "child NAME" starts a child
	// object, "end" closes it, "field Name value" sets a public field or property of the last component.
	static class Prefab
	{
		internal static GameObject Read(string file)
		{
			GameObject root = new GameObject(Path.GetFileNameWithoutExtension(file), true);
			Stack<GameObject> open = new Stack<GameObject>();
			open.Push(root);
			Component last = null;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				string[] words = line.Split(new[] { ' ' }, 3);
				if (words[0] == "child")
				{
					GameObject child = new GameObject(words.Length > 1 ? line.Substring(6) : "", true);
					child.transform.parent = open.Peek().transform;
					open.Push(child);
					last = null;
				}
				else if (words[0] == "end")
					open.Pop();
				else if (words[0] == "field")
					SetMember(last, words[1], words.Length > 2 ? words[2] : "");
				else
				{
					Type type = Engine.FindType(line);
					if (type == null)
						throw new InvalidOperationException(file + ": no component type " + line);
					last = type == typeof(Transform) ? open.Peek().transform : open.Peek().AddComponent(type);
				}
			}
			return root;
		}

		static void SetMember(object target, string name, string text)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			FieldInfo f = target.GetType().GetField(name, flags);
			if (f != null)
			{
				f.SetValue(target, Parse(text, f.FieldType));
				return;
			}
			PropertyInfo p = target.GetType().GetProperty(name, flags);
			if (p == null)
				throw new InvalidOperationException("no field " + name + " on " + target.GetType().Name);
			p.SetValue(target, Parse(text, p.PropertyType));
		}

		static object Parse(string text, Type type)
		{
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.Parse(type, text);
			if (type == typeof(Vector3))
			{
				float[] v = text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
				return new Vector3(v[0], v[1], v[2]);
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			_fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
		}
	}

	// A real request: http:// with HttpClient (a form POST when a form is given), file:// read from disk.
	// A coroutine that yields it resumes once it has finished.
	public class WWW : IDisposable
	{
		static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly string _url;
		readonly Task<byte[]> _request;
		string _error;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			_url = url;
			if (url.StartsWith("file://"))
				_request = Task.Run(() => File.ReadAllBytes(url.Substring(7)));
			else if (form == null)
				_request = Client.GetByteArrayAsync(url);
			else
				_request = Post(url, form);
		}

		static async Task<byte[]> Post(string url, WWWForm form)
		{
			using (HttpResponseMessage r = await Client.PostAsync(url, new FormUrlEncodedContent(form._fields)))
			{
				r.EnsureSuccessStatusCode();
				return await r.Content.ReadAsByteArrayAsync();
			}
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		internal void Wait()
		{
			try
			{
				_request.Wait();
			}
			catch (AggregateException e)
			{
				_error = e.InnerException.Message;
			}
		}

		internal byte[] bytes
		{
			get
			{
				Wait();
				return _error == null ? _request.Result : new byte[0];
			}
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public string error
		{
			get
			{
				Wait();
				return _error;
			}
		}

		// The request holds nothing once it has finished.
		public void Dispose()
		{
		}

		public AssetBundle assetBundle
		{
			get
			{
				try
				{
					return error == null ? new AssetBundle(_url, bytes) : null;
				}
				catch (InvalidDataException)
				{
					// The engine gives no bundle for a file it can't read.
					return null;
				}
			}
		}
	}

	// An asset bundle read from a zip: Load(name) gives the entry of that name (without extension) as a clip,
	// the same clip each time.
	public class AssetBundle : Object
	{
		readonly Dictionary<string, AudioClip> _clips;

		internal AssetBundle(string url, byte[] zip)
		{
			name = url;
			using (ZipArchive archive = new ZipArchive(new MemoryStream(zip)))
				_clips = archive.Entries.Select(e => Path.GetFileNameWithoutExtension(e.FullName)).Distinct().ToDictionary(n => n, n => new AudioClip { name = n });
		}

		public Object Load(string name)
		{
			AudioClip clip;
			return _clips.TryGetValue(name, out clip) ? clip : null;
		}
	}
}
