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
		/// Keeps the cause both as the base cause and in hiddenException.
		/// </summary>
		public SignatureGenerationFault(string message, java.lang.Exception e) : base(e)
		{
			this.hiddenException = e;
		}

		private java.lang.Exception hiddenException = null;
	}
}
