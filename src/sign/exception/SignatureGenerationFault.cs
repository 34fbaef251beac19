using System;

namespace dalvilin.sign.exception
{
	[Serializable]
	public class SignatureGenerationFault : java.lang.Exception
	{
		public SignatureGenerationFault(string message) : base(message)
		{
		}

		/// <summary>
		/// Keeps the message, and the cause both as the base cause and in hiddenException.
		/// </summary>
		public SignatureGenerationFault(string message, java.lang.Exception e) : base(message, e)
		{
			this.hiddenException = e;
		}

		private java.lang.Exception hiddenException = null;
	}
}
