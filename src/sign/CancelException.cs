/*
 * A checked Java exception type with only a no-argument constructor.
 */
using System;

namespace dalvilin.sign
{
	[Serializable]
	public class CancelException : java.lang.Exception
	{
		public CancelException()
		{
		}
	}
}
