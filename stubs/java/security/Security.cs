// Stand-in for java.security's MessageDigest, keys, principals, privileged actions and exceptions (Java class library); digests over BouncyCastle.
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace java.security
{
	public class MessageDigest : java.lang.Object
	{
		private readonly IDigest md;

		private MessageDigest(IDigest md) { this.md = md; }

		public static MessageDigest getInstance(string algorithm)
		{
			try { return new MessageDigest(DigestUtilities.GetDigest(algorithm)); }
			catch (SecurityUtilityException) { throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available"); }
		}

		public void reset() { md.Reset(); }

		public void update(byte[] input) { md.BlockUpdate(input, 0, input.Length); }

		public byte[] digest() { return DigestUtilities.DoFinal(md); }
	}

	/// <summary>
	/// Declares no methods, unlike Java's Key with getAlgorithm, getFormat and getEncoded.
	/// </summary>
	public interface Key { }

	public interface PrivateKey : Key { }

	internal sealed class BcPrivateKey : java.lang.Object, PrivateKey
	{
		internal readonly AsymmetricKeyParameter bc;

		internal BcPrivateKey(AsymmetricKeyParameter bc) { this.bc = bc; }
	}

	public interface Principal { string getName(); }

	public interface PrivilegedAction { object run(); }

	public static class AccessController
	{
		/// <summary>
		/// Runs the action directly, with no privileged scope as Java's AccessController sets up.
		/// </summary>
		public static object doPrivileged(PrivilegedAction action) { return action.run(); }
	}

	public class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException(string message = null, System.Exception cause = null) : base(message, cause) { }
	}

	public class KeyStoreException : GeneralSecurityException
	{
		public KeyStoreException(string message) : base(message) { }
	}

	public class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException(string message, System.Exception cause = null) : base(message, cause) { }
	}

	public class UnrecoverableKeyException : GeneralSecurityException
	{
		public UnrecoverableKeyException(string message, System.Exception cause = null) : base(message, cause) { }
	}

	public class InvalidAlgorithmParameterException : GeneralSecurityException
	{
		public InvalidAlgorithmParameterException(string message) : base(message) { }
	}
}
