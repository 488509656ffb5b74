// Stand-in for the Caramel platform SDK, not the SDK itself. A flavor is a named server flag
// with values.
using System.Collections.Generic;
using System.IO;
using System.Text;

public class Flavor
{
	public string name = string.Empty;
	public bool gone;
	Dictionary<string, object> _values = new Dictionary<string, object>();

	public object this[string key]
	{
		get
		{
			object value;
			return _values.TryGetValue(key, out value) ? value : null;
		}
		set { _values[key] = value; }
	}

	/// <summary>
	/// Reads a flavor record in the XDR encoding: the name, the count of values, then each key and
	/// its text. A string is its 4-byte big-endian byte count, then its UTF-8 bytes.
	/// </summary>
	public void Load(BinaryReader stream)
	{
		name = ReadString(stream);
		_values.Clear();
		for (int count = ReadInt(stream); count > 0; count--)
		{
			string key = ReadString(stream);
			_values[key] = ReadString(stream);
		}
	}

	static int ReadInt(BinaryReader stream)
	{
		byte[] b = stream.ReadBytes(4);
		if (b.Length < 4)
		{
			throw new EndOfStreamException();
		}
		return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
	}

	static string ReadString(BinaryReader stream)
	{
		int length = ReadInt(stream);
		byte[] bytes = stream.ReadBytes(length);
		if (bytes.Length < length)
		{
			throw new EndOfStreamException();
		}
		return Encoding.UTF8.GetString(bytes);
	}
}
