using System.IO;

namespace XDR
{
	/// <summary>
	/// Base of every message and master row. A standalone message starts with its 4-byte identifier;
	/// a sub-message leaves it out.
	/// </summary>
	public abstract class IMessage
	{
		public abstract int GetID();
		public abstract string GetName();
		public abstract int GetLength();
		public abstract void Save(BinaryWriter stream);
		public abstract void Load(BinaryReader stream);
		public abstract void SetSubMessageFlag(bool bSubMessageFlag);
		public abstract bool GetSubMessageFlag();
	}
}
