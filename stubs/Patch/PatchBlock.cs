// Stand-in for the Patch UI library (a renderer), not the library itself: a block's pieces stand
// in for layout data that can't be had and are made the first time they are looked up.
using System;
using System.Collections.Generic;

public class PatchBlock : PatchBehaviour
{
	public class Piece
	{
		public Frame _frame = new Frame();
	}

	public class Sprite : Piece
	{
		public int _atlas;
		public int _texture;
		public int _map;
		public float _width;
	}

	public class Sprite3 : Piece
	{
		public float _width;
	}

	public class Sprite9 : Piece
	{
		public int _map;
		public float _width;
	}

	public class Control : Piece
	{
		public Frame.State _state;
		public float _width;
	}

	public class Text : Piece
	{
		public string _text;
		public int _string = -1;
		public float _width;
		public bool _unchanged;
		public StringPatch _patch = new StringPatch();
		public int _font;
		public float _letterSpace;
		public float _lineSpace;
		public PatchForms.HAlign _align;

		public string text
		{
			get { return _text; }
			set
			{
				_text = value;
				_unchanged = false;
			}
		}
	}

	/// <summary>
	/// A group of pieces: the frames in the order the pieces were made, and the pieces by name.
	/// </summary>
	public class Group
	{
		public List<Frame> _frames = new List<Frame>();
		Dictionary<string, Piece> _pieces = new Dictionary<string, Piece>();

		public T FindPiece<T>(string name) where T : Piece, new()
		{
			Piece piece;
			string key = typeof(T).Name + ":" + name;
			if (!_pieces.TryGetValue(key, out piece))
			{
				piece = new T();
				_pieces[key] = piece;
				_frames.Add(piece._frame);
			}
			return (T)piece;
		}
	}

	public Group _group;
	public List<Group> _groups = new List<Group>();
	public List<int> _fonts = new List<int>();
	public int _order;

	/// <summary>
	/// What was invalidated, in order: the renderer would redraw these.
	/// </summary>
	public List<object> _invalidated = new List<object>();

	public PatchBlock()
	{
		_group = new Group();
		_groups.Add(_group);
	}

	public T FindPiece<T>(string name) where T : Piece, new()
	{
		return FindPiece<T>(name, _group);
	}

	public T FindPiece<T>(string name, Group group) where T : Piece, new()
	{
		return group.FindPiece<T>(name);
	}

	public void InvalidateFrame(Frame frame)
	{
		_invalidated.Add(frame);
	}

	public void InvalidateControl(Control control)
	{
		_invalidated.Add(control);
	}

	public void InvalidateText(Text text)
	{
		text._unchanged = false;
		_invalidated.Add(text);
	}

	public void InvalidateSprite(Sprite sprite)
	{
		_invalidated.Add(sprite);
	}

	public void InvalidateSprite3(Sprite3 sprite)
	{
		_invalidated.Add(sprite);
	}

	public void InvalidateSprite9(Sprite9 sprite)
	{
		_invalidated.Add(sprite);
	}
}
