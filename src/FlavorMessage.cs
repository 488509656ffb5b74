/*
 * Implements an IMessage with a fixed ID and name that fills its Flavor when loaded from a stream.
 */
using System.IO;
using System.Net;
using UnityEngine;
using XDR;

public sealed class FlavorMessage : IMessage {
	public const int nMsgID = -9406842;
	private bool _sub;
	public Flavor _flavor;
	
	public FlavorMessage() {
		_flavor = new Flavor();
	}
	
	public override int GetID() { 
		return nMsgID;
	}
	
	public override string GetName() {
		return "FlavorMessage";
	}
	
	public override void SetSubMessageFlag(bool sub) {
		_sub = sub;
	}
	
	public override bool GetSubMessageFlag() {
		return _sub;
	}

	public override int GetLength() {
		return 0;
    }
	
	public override void Save(BinaryWriter stream) {
	}
	
	public override void Load(BinaryReader stream) {
		// Only top-level messages carry a leading 32-bit integer. It is read and converted from
		// network order but discarded, so the flavor data starts right after it.
		if (!_sub) {
			IPAddress.NetworkToHostOrder(stream.ReadInt32());
		}
		_flavor.Load(stream);
	}
	
}
