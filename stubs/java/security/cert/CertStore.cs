// Stand-in for java.security.cert's CertificateFactory, CertStore and exceptions (Java class library), parsing over BouncyCastle.
namespace java.security.cert
{
	public class CertificateFactory : java.lang.Object
	{
		private CertificateFactory() { }

		public static CertificateFactory getInstance(string type)
		{
			if (!string.Equals(type, "X.509", System.StringComparison.OrdinalIgnoreCase)) throw new CertificateException(type + " not found");
			return new CertificateFactory();
		}

		public Certificate generateCertificate(java.io.InputStream stream)
		{
			Org.BouncyCastle.X509.X509Certificate c;
			// Consumes the whole stream, so a second call on the same stream finds no certificate;
			// Java's reads one certificate at a time.
			try { c = new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(stream.readAll()); }
			catch (System.Exception e) { throw new CertificateException("Could not parse certificate: " + e.Message, e); }
			if (c == null) throw new CertificateException("Could not parse certificate: no certificate in input");
			return new X509Certificate(c);
		}
	}

	public interface CertStoreParameters { }

	public class CollectionCertStoreParameters : java.lang.Object, CertStoreParameters
	{
		internal readonly java.util.Collection collection;

		public CollectionCertStoreParameters(java.util.Collection collection) { this.collection = collection; }
	}

	/// <summary>
	/// Only keeps the collection; it has no getCertificates or getCRLs as Java's CertStore does.
	/// </summary>
	public class CertStore : java.lang.Object
	{
		internal readonly java.util.Collection collection;

		private CertStore(java.util.Collection collection) { this.collection = collection; }

		public static CertStore getInstance(string type, CertStoreParameters parameters)
		{
			if (!string.Equals(type, "Collection", System.StringComparison.OrdinalIgnoreCase)) throw new NoSuchAlgorithmException(type + " CertStore not available");
			if (!(parameters is CollectionCertStoreParameters p)) throw new InvalidAlgorithmParameterException("parameters must be CollectionCertStoreParameters");
			return new CertStore(p.collection);
		}
	}

	public class CertStoreException : GeneralSecurityException { }

	public class CertificateException : GeneralSecurityException
	{
		public CertificateException(string message, System.Exception cause = null) : base(message, cause) { }
	}

	public class CertificateExpiredException : CertificateException
	{
		public CertificateExpiredException(string message) : base(message) { }
	}

	public class CertificateNotYetValidException : CertificateException
	{
		public CertificateNotYetValidException(string message) : base(message) { }
	}
}
