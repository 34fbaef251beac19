/*
 * A checked Java exception type with only the default constructor.
 */
using System;

namespace dalvilin.sign.exception
{
	[Serializable]
	public class PrivateKeyRetrievalFault : java.lang.Exception
	{
	}
}
