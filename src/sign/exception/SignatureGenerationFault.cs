using System;

namespace dalvilin.sign.exception
{
	[Serializable]
	public class SignatureGenerationFault : java.lang.Exception
	{
		/// <summary>
		/// The message is not passed to the base class, so getMessage returns null.
		/// </summary>
		public SignatureGenerationFault(string message) : base()
		{
		}

		/// <summary>
		/// Keeps the cause both as the base cause and in hiddenException.
		/// </summary>
		public SignatureGenerationFault(string message, java.lang.Exception e) : base(e)
		{
			this.hiddenException = e;
		}

		private java.lang.Exception hiddenException = null;
	}
}
