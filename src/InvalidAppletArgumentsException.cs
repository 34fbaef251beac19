using System;

namespace dalvilin
{
	/// <summary>
	/// Thrown when the arguments given to the applet are invalid.
	/// </summary>
	[Serializable]
	public class InvalidAppletArgumentsException : java.lang.Exception
	{
		public InvalidAppletArgumentsException()
		{
		}

		/// <param name="message"> </param>
		public InvalidAppletArgumentsException(string message) : base(message)
		{
		}

		/// <param name="t"> </param>
		public InvalidAppletArgumentsException(Exception t) : base(t)
		{
		}

		/// <param name="message"> </param>
		/// <param name="t"> </param>
		public InvalidAppletArgumentsException(string message, Exception t) : base(message, t)
		{
		}
	}
}
