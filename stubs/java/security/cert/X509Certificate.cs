// Stand-in for java.security.cert.Certificate and X509Certificate (Java class library), over BouncyCastle's X509Certificate.
using javax.security.auth.x500;

namespace java.security.cert
{
	public abstract class Certificate : java.lang.Object
	{
		public abstract byte[] getEncoded();

		public override int hashCode()
		{
			int h = 0;
			foreach (byte b in getEncoded()) h = 31 * h + (sbyte)b;
			return h;
		}
	}

	public class X509Certificate : Certificate
	{
		internal readonly Org.BouncyCastle.X509.X509Certificate bc;

		internal X509Certificate(Org.BouncyCastle.X509.X509Certificate bc) { this.bc = bc; }

		public override byte[] getEncoded() { return bc.GetEncoded(); }

		public java.util.Date getNotAfter() { return new java.util.Date(bc.NotAfter); }

		public java.util.Date getNotBefore() { return new java.util.Date(bc.NotBefore); }

		public Principal getSubjectDN() { return new DN(getSubjectX500Principal().toString()); }

		public Principal getIssuerDN() { return new DN(getIssuerX500Principal().toString()); }

		public X500Principal getSubjectX500Principal() { return new X500Principal(bc.SubjectDN); }

		public X500Principal getIssuerX500Principal() { return new X500Principal(bc.IssuerDN); }

		public java.math.BigInteger getSerialNumber() { return new java.math.BigInteger(bc.SerialNumber.ToString()); }

		public bool[] getKeyUsage() { return bc.GetKeyUsage(); }

		public byte[] getExtensionValue(string oid)
		{
			return bc.GetExtensionValue(new Org.BouncyCastle.Asn1.DerObjectIdentifier(oid))?.GetDerEncoded();
		}

		public void checkValidity(java.util.Date date)
		{
			if (date.getTime() > getNotAfter().getTime()) throw new CertificateExpiredException("NotAfter: " + getNotAfter().toString());
			if (date.getTime() < getNotBefore().getTime()) throw new CertificateNotYetValidException("NotBefore: " + getNotBefore().toString());
		}

		private sealed class DN : java.lang.Object, Principal
		{
			private readonly string name;

			internal DN(string name) { this.name = name; }

			public string getName() { return name; }

			public override string toString() { return name; }
		}
	}
}
