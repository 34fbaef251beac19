/*
 * A checked Java exception type that carries only a caller-supplied message.
 */
using System;

namespace dalvilin.sign.exception
{
	[Serializable]
	public class CertificateRetrievalFault : java.lang.Exception
	{
		public CertificateRetrievalFault(string message) : base(message)
		{
		}
	}
}
