// Stand-in for BouncyCastle's Java CMS signing classes (org.bouncycastle.cms, 1.4x API), over BouncyCastle.Cryptography's CmsSignedDataGenerator.
using System.Collections.Generic;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Collections;

namespace org.bouncycastle.cms
{
	public class CMSSignedGenerator : java.lang.Object
	{
		public const string DIGEST_SHA256 = "2.16.840.1.101.3.4.2.1";
	}

	// The signers and certificates are handed to BC's generator in generate(), where Java's reports its failures.
	public class CMSSignedDataGenerator : CMSSignedGenerator
	{
		private readonly List<System.Action<CmsSignedDataGenerator>> steps = new List<System.Action<CmsSignedDataGenerator>>();

		public void addSigner(java.security.PrivateKey key, java.security.cert.X509Certificate cert, string digestOID)
		{
			steps.Add(g =>
			{
				DigestUtilities.GetDigest(digestOID);
				g.AddSigner(((java.security.BcPrivateKey)key).bc, cert.bc, digestOID);
			});
		}

		public void addCertificatesAndCRLs(java.security.cert.CertStore store)
		{
			var certs = new List<Org.BouncyCastle.X509.X509Certificate>();
			for (java.util.Iterator i = store.collection.iterator(); i.hasNext();)
			{
				object o = i.next();
				// CRLs are not copied here: any object in the store that is not an X.509
				// certificate fails with CMSException, where BouncyCastle's Java method adds the
				// store's CRLs to the signature.
				if (!(o is java.security.cert.X509Certificate c)) throw new CMSException("error processing certs: not an X.509 certificate");
				certs.Add(c.bc);
			}
			steps.Add(g => g.AddCertificates(CollectionUtilities.CreateStore(certs)));
		}

		/// <summary>
		/// The provider is ignored and the algorithms come from BouncyCastle.Cryptography, where
		/// Java's generator looks them up in the given provider; content other than
		/// CMSProcessableByteArray fails the cast and surfaces as CMSException.
		/// </summary>
		public CMSSignedData generate(CMSProcessable content, bool encapsulate, java.security.Provider provider)
		{
			try
			{
				var g = new CmsSignedDataGenerator();
				foreach (var step in steps) step(g);
				return new CMSSignedData(g.Generate(((CMSProcessableByteArray)content).bc, encapsulate));
			}
			catch (SecurityUtilityException e) { throw new java.security.NoSuchAlgorithmException(e.Message, e); }
			catch (System.Exception e) when (!(e is java.lang.Throwable)) { throw new CMSException(e.Message, e); }
		}
	}

	public interface CMSProcessable { }

	public class CMSProcessableByteArray : java.lang.Object, CMSProcessable
	{
		internal readonly CmsProcessableByteArray bc;

		public CMSProcessableByteArray(byte[] bytes) { bc = new CmsProcessableByteArray(bytes); }
	}

	public class CMSSignedData : java.lang.Object
	{
		internal readonly CmsSignedData bc;

		internal CMSSignedData(CmsSignedData bc) { this.bc = bc; }

		public byte[] getEncoded()
		{
			try { return bc.GetEncoded(); }
			catch (System.IO.IOException e) { throw new java.io.IOException(e.Message, e); }
		}
	}

	public class CMSException : java.lang.Exception
	{
		public CMSException(string message, System.Exception cause = null) : base(message, cause) { }
	}
}
