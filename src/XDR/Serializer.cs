/*
 * Writes and reads numbers and strings in big-endian form over a BinaryWriter or BinaryReader,
 * with length functions that let a message be sized before it is written. Every multi-byte Save*
 * goes through WriteBigEndian, which emits the highest byte first, and every multi-byte Load* goes
 * through ReadBigEndian, which rebuilds the value and throws EndOfStreamException when the stream
 * runs short. A string is its encoded byte count written as an int, then the bytes themselves.
 */
using System;
using System.IO;
using System.Text;

namespace XDR.Collections
{
}

namespace XDR.Translator
{
	/// <summary>
	/// The XDR wire format: numbers big-endian, a string as its 4-byte byte count and then its bytes.
	/// Each Get*Length is the number of bytes the matching Save* writes.
	/// </summary>
	public static class Serializer
	{
		public static int GetByteLength(byte value) { return 1; }
		public static int GetUShortLength(ushort value) { return 2; }
		public static int GetIntLength(int value) { return 4; }
		public static int GetUIntLength(uint value) { return 4; }
		public static int GetULongLength(ulong value) { return 8; }
		public static int GetFloatLength(float value) { return 4; }

		public static int GetStringLength(string value, string encoding)
		{
			// A null string counts as empty, so it takes only the 4-byte count; "ab" in UTF-8
			// gives 4 + 2 = 6.
			return 4 + (value == null ? 0 : Encoding.GetEncoding(encoding).GetByteCount(value));
		}

		public static void SaveByte(BinaryWriter stream, byte value)
		{
			stream.Write(value);
		}

		public static void SaveUShort(BinaryWriter stream, ushort value)
		{
			WriteBigEndian(stream, value, 2);
		}

		public static void SaveInt(BinaryWriter stream, int value)
		{
			WriteBigEndian(stream, (uint)value, 4);
		}

		public static void SaveUInt(BinaryWriter stream, uint value)
		{
			WriteBigEndian(stream, value, 4);
		}

		public static void SaveULong(BinaryWriter stream, ulong value)
		{
			WriteBigEndian(stream, value, 8);
		}

		public static void SaveFloat(BinaryWriter stream, float value)
		{
			// The float goes out as its IEEE bit pattern, so 1.0f has the bits 0x3F800000 and is
			// written as 3F 80 00 00.
			WriteBigEndian(stream, (uint)BitConverter.SingleToInt32Bits(value), 4);
		}

		public static void SaveString(BinaryWriter stream, string value, string encoding)
		{
			// Null is written as a zero-length string, so it loads back as an empty string, not
			// null.
			byte[] bytes = value == null ? new byte[0] : Encoding.GetEncoding(encoding).GetBytes(value);
			SaveInt(stream, bytes.Length);
			stream.Write(bytes);
		}

		public static byte LoadByte(BinaryReader stream)
		{
			return stream.ReadByte();
		}

		public static ushort LoadUShort(BinaryReader stream)
		{
			return (ushort)ReadBigEndian(stream, 2);
		}

		public static int LoadInt(BinaryReader stream)
		{
			// In an unchecked context the cast keeps the low 32 bits, so the bytes FF FF FF FF
			// load as -1.
			return (int)ReadBigEndian(stream, 4);
		}

		public static uint LoadUInt(BinaryReader stream)
		{
			return (uint)ReadBigEndian(stream, 4);
		}

		public static ulong LoadULong(BinaryReader stream)
		{
			return ReadBigEndian(stream, 8);
		}

		public static float LoadFloat(BinaryReader stream)
		{
			return BitConverter.Int32BitsToSingle((int)ReadBigEndian(stream, 4));
		}

		public static string LoadString(BinaryReader stream, string encoding)
		{
			int count = LoadInt(stream);
			byte[] bytes = stream.ReadBytes(count);
			// ReadBytes returns fewer bytes at the end of the stream instead of throwing, so a
			// short read has to be caught here; a negative count makes ReadBytes throw
			// ArgumentOutOfRangeException.
			if (bytes.Length < count)
			{
				throw new EndOfStreamException();
			}
			return Encoding.GetEncoding(encoding).GetString(bytes);
		}

		private static void WriteBigEndian(BinaryWriter stream, ulong value, int size)
		{
			// With size 2 and value 0x1234, the loop shifts by 8 and then 0, writing 12 and then
			// 34.
			for (int shift = (size - 1) * 8; shift >= 0; shift -= 8)
			{
				stream.Write((byte)(value >> shift));
			}
		}

		private static ulong ReadBigEndian(BinaryReader stream, int size)
		{
			byte[] bytes = stream.ReadBytes(size);
			if (bytes.Length < size)
			{
				throw new EndOfStreamException();
			}
			ulong value = 0;
			foreach (byte b in bytes)
			{
				// Each byte moves the value left 8 bits, so the bytes 12 34 give 0x12, then
				// 0x1234.
				value = (value << 8) | b;
			}
			return value;
		}
	}
}
