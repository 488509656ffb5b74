// Stand-in for the Unity engine (UnityEngine), not the engine itself: only what the game calls.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		/// <summary>
		/// The host makes the shaders that its materials use.
		/// </summary>
		public Shader(string name, int renderQueue)
		{
			this.name = name;
			this.renderQueue = renderQueue;
		}

		public int renderQueue { get; private set; }
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
			this.shader = shader;
			renderQueue = shader.renderQueue;
		}

		public Shader shader { get; set; }
		public int renderQueue { get; set; }
	}

	public enum TextureFormat
	{
		ARGB32 = 5,
		ETC_RGB4 = 34,
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Takes the size from a PNG or JPEG image; other data is refused.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = BigEndian(data, 16, 4);
				height = BigEndian(data, 20, 4);
				return true;
			}
			for (int i = 2; data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length; i += 2 + BigEndian(data, i + 2, 2))
			{
				// A start-of-frame marker holds the height, then the width.
				if (data[i] == 0xFF && data[i + 1] >= 0xC0 && data[i + 1] <= 0xC3)
				{
					height = BigEndian(data, i + 5, 2);
					width = BigEndian(data, i + 7, 2);
					return true;
				}
			}
			return false;
		}

		static int BigEndian(byte[] data, int offset, int size)
		{
			int value = 0;
			for (int i = 0; i < size; i++)
			{
				value = (value << 8) | data[offset + i];
			}
			return value;
		}
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		internal TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	/// <summary>
	/// A bundle file read whole: an image becomes a Texture2D, text a TextAsset, a sound an
	/// AudioClip, anything else a blank object named after the file.
	/// </summary>
	public class AssetBundle : Object
	{
		public Object mainAsset { get; private set; }

		public static AssetBundle CreateFromFile(string path)
		{
			if (!File.Exists(path))
			{
				return null;
			}
			byte[] data = File.ReadAllBytes(path);
			AssetBundle bundle = new AssetBundle();
			bundle.name = Path.GetFileName(path);
			string extension = Path.GetExtension(path).ToLowerInvariant();
			if (extension == ".png" || extension == ".jpg")
			{
				Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				bundle.mainAsset = texture.LoadImage(data) ? texture : null;
			}
			else if (extension == ".txt" || extension == ".bytes" || extension == ".xml" || extension == ".json")
			{
				bundle.mainAsset = new TextAsset(Encoding.UTF8.GetString(data));
			}
			else if (extension == ".ogg" || extension == ".wav")
			{
				bundle.mainAsset = new AudioClip();
			}
			else
			{
				bundle.mainAsset = new GameObject(Path.GetFileNameWithoutExtension(path), true);
			}
			if (bundle.mainAsset != null)
			{
				bundle.mainAsset.name = Path.GetFileNameWithoutExtension(path);
			}
			return bundle;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects && mainAsset != null)
			{
				DestroyImmediate(mainAsset);
			}
			DestroyImmediate(this);
		}
	}

	/// <summary>
	/// Load("Folder/Name") gives a prefab whose one component is the MonoBehaviour class Name.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string typeName = path.Substring(path.LastIndexOf('/') + 1);
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(typeName);
				if (type != null && type.IsSubclassOf(typeof(MonoBehaviour)))
				{
					GameObject prefab = EngineHost.CreatePrefab(typeName);
					prefab.AddComponent(type);
					return prefab;
				}
			}
			return null;
		}
	}
}
