// Stand-in for BouncyCastle's Java X.509 name and policy classes (org.bouncycastle.asn1.x509, 1.4x API), over BouncyCastle.Cryptography.
using Bc = Org.BouncyCastle.Asn1.X509;

namespace org.bouncycastle.asn1.x509
{
	public class X509Name : java.lang.Object
	{
		public static readonly DERObjectIdentifier CN = new DERObjectIdentifier(Bc.X509Name.CN), C = new DERObjectIdentifier(Bc.X509Name.C),
			O = new DERObjectIdentifier(Bc.X509Name.O), OU = new DERObjectIdentifier(Bc.X509Name.OU),
			EmailAddress = new DERObjectIdentifier(Bc.X509Name.EmailAddress), GENDER = new DERObjectIdentifier(Bc.X509Name.Gender),
			COUNTRY_OF_CITIZENSHIP = new DERObjectIdentifier(Bc.X509Name.CountryOfCitizenship);

		private readonly Bc.X509Name bc;

		public X509Name(string dirName)
		{
			// A malformed name gives java.io.IOException in this stub, where BouncyCastle's Java
			// X509Name throws IllegalArgumentException.
			try { bc = new Bc.X509Name(dirName); }
			catch (System.ArgumentException e) { throw new java.io.IOException(e.Message, e); }
		}

		public java.util.Vector getValues(DERObjectIdentifier oid)
		{
			var v = new java.util.Vector();
			foreach (string s in bc.GetValueList((Org.BouncyCastle.Asn1.DerObjectIdentifier)oid.bc)) v.add(s);
			return v;
		}
	}

	public class X509Extensions : java.lang.Object
	{
		public static readonly DERObjectIdentifier CertificatePolicies = new DERObjectIdentifier(Bc.X509Extensions.CertificatePolicies);
	}

	public class PolicyInformation : java.lang.Object
	{
		private readonly Bc.PolicyInformation bc;

		public PolicyInformation(ASN1Sequence seq)
		{
			try { bc = Bc.PolicyInformation.GetInstance(seq.bc); }
			catch (System.Exception e) when (!(e is System.NullReferenceException)) { throw new java.io.IOException(e.Message, e); }
		}

		public DERObjectIdentifier getPolicyIdentifier() { return new DERObjectIdentifier(bc.PolicyIdentifier); }
	}
}
