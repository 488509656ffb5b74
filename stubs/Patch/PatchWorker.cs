// Stand-in for the Patch UI library (a renderer), not the library itself. Fonts and atlases are
// blank placeholders; the string table is the game's own file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class PatchWorker
{
	public static PatchWorker singleton = new PatchWorker();

	/// <summary>
	/// The game's string table: one "key<TAB>text" line each, "\n" standing for a line break.
	/// </summary>
	public static string stringTablePath = Path.Combine(AppContext.BaseDirectory, "StringTable.txt");

	/// <summary>
	/// A texture atlas; its maps are the rectangles of the images in it.
	/// </summary>
	public class Atlas
	{
		public Rect[] _maps = new Rect[256];
	}

	public List<Atlas> _atlases = new List<Atlas>();
	Dictionary<int, PatchFont> _fonts = new Dictionary<int, PatchFont>();
	Dictionary<string, string> _strings;

	public string StringForKey(string key)
	{
		if (_strings == null)
		{
			_strings = new Dictionary<string, string>();
			if (File.Exists(stringTablePath))
			{
				foreach (string line in File.ReadAllLines(stringTablePath, Encoding.UTF8))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0)
					{
						_strings[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
					}
				}
			}
		}
		string text;
		return _strings.TryGetValue(key, out text) ? text : string.Empty;
	}

	public PatchFont LoadFont(int font)
	{
		PatchFont loaded;
		if (!_fonts.TryGetValue(font, out loaded))
		{
			loaded = new PatchFont();
			_fonts[font] = loaded;
		}
		return loaded;
	}

	public Atlas LoadAtlas(int atlas)
	{
		while (_atlases.Count <= atlas)
		{
			_atlases.Add(new Atlas());
		}
		return _atlases[atlas];
	}
}

/// <summary>
/// A font: its size, and the characters drawn from atlas images.
/// </summary>
public class PatchFont
{
	public float _size = 20f;
	List<PatchWorker.Atlas> _textures = new List<PatchWorker.Atlas>();
	Dictionary<char, Rect> _chars = new Dictionary<char, Rect>();

	public int AddTexture(PatchWorker.Atlas atlas, int texture)
	{
		_textures.Add(atlas);
		return _textures.Count - 1;
	}

	public void AddChar(char c, int texture, Rect map)
	{
		_chars[c] = map;
	}
}

/// <summary>
/// The laid-out form of a text: each character is the font's size wide, each line the font's size
/// plus the line space high.
/// </summary>
public class StringPatch
{
	public class Word
	{
		public int _font;
		public int _color;
		public float _letterSpace;
	}

	public class Line
	{
		public float _space;
		public PatchForms.HAlign _align;
	}

	public Word _word = new Word();
	public Line[] _lines = new Line[] { new Line() };
	public PatchForms.VAlign _valign;
	public Vector2 _extent;
	public int _lineCount;

	public void Update(PatchBlock.Text text, int start)
	{
		string[] lines = (text.text ?? string.Empty).Substring(start).Split('\n');
		float size = PatchWorker.singleton.LoadFont(_word._font)._size;
		int longest = 0;
		foreach (string line in lines)
		{
			longest = Math.Max(longest, line.Length);
		}
		_lineCount = lines.Length;
		_extent = new Vector2(longest * (size + _word._letterSpace), _lineCount * (size + _lines[0]._space));
	}
}
