/*
 * A checked Java exception type that carries only a caller-supplied message.
 */
using System;

namespace dalvilin.sign.exception
{
	[Serializable]
	public class InvalidArgumentPassing : java.lang.Exception
	{
		public InvalidArgumentPassing(string message) : base(message)
		{
		}
	}
}
