/*
 * An Exception subclass that carries only a message string.
 */
using System;

namespace XDR
{
	public class XDRException : Exception
	{
		public XDRException(string message) : base(message)
		{
		}
	}
}
