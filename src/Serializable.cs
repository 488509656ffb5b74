/*
 * Contract for types that read and write themselves with binary streams.
 */
using System;
using System.IO;

public interface Serializable
{
	void ReadFrom( System.IO.BinaryReader reader );

	void WriteTo( System.IO.BinaryWriter writer );
}
