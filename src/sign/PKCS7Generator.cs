/*
 * Copies a signing key, certificate, chain and provider out of a KeystoreEntry at construction
 * and, on request, has PKCS7Sign produce a PKCS#7 signature over the tbs string, returned
 * Base64-encoded. datevalid separately measures how many whole days remain before a certificate
 * expires.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.security;
using System;

namespace dalvilin.sign
{
	[SourceFile("PKCS7Generator.java")]
	public class PKCS7Generator : Object
	{
		[Modifiers(Modifiers.Private)]
		private PrivateKey privateKey;

		[Modifiers(Modifiers.Private)]
		private string alias;

		[Modifiers(Modifiers.Private)]
		private string tbs;

		[Modifiers(Modifiers.Private)]
		private java.security.cert.X509Certificate certificate;

		[Modifiers(Modifiers.Private)]
		private java.security.cert.Certificate[] certificateChain;

		[Modifiers(Modifiers.Private)]
		private Provider provider;

		[Modifiers(Modifiers.Private)]
		private bool textOrFile;

		[LineNumberTable(new byte[] {
			159, 136, 163, 136, 103, 108, 103, 108, 108, 108,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PKCS7Generator(string alias, string tbs, KeystoreEntry keystoreEntry, bool textOrFile)
		{
			this.alias = alias;
			privateKey = keystoreEntry.getPrivateKey();
			this.tbs = tbs;
			certificate = keystoreEntry.getCertificate();
			certificateChain = keystoreEntry.getCertificateChain();
			provider = keystoreEntry.getProvider();
			// textOrFile is handed unchanged to PKCS7Sign.generatePKCS7.
			this.textOrFile = textOrFile;
		}

		[LineNumberTable(new byte[]
		{
			159, 182, 108, 108, 134, 107, 104, 105, 119, 127,
			5, 127, 6, 127, 6
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int datevalid(KeystoreEntry keystoreEntry)
		{
			// Overwrites the certificate field with the given entry's certificate, so a later
			// generator call signs with that certificate.
			certificate = keystoreEntry.getCertificate();
			java.util.Date dtexp = certificate.getNotAfter();
			java.util.Date dt = new java.util.Date();
            java.text.SimpleDateFormat simpleDateFormat = new java.text.SimpleDateFormat("dd/MM/yy");
            string currentDate = simpleDateFormat.format((Object)dt);
            string dateofexpiry = simpleDateFormat.format((Object)dtexp);
            // Milliseconds until notAfter are divided by a day's 86400000 and truncated toward
            // zero: expiry 36 hours ahead gives 129600000 / 86400000 = 1, and expiry 12 hours past
            // gives 0, so negative values appear only once a full day has passed.
            int diff = (int)((-dt.getTime() + dtexp.getTime()) / 86400000L);
            java.lang.System.@out.println(new java.lang.StringBuilder().append("current date").append(currentDate).toString());
            java.lang.System.@out.println(new java.lang.StringBuilder().append("Expiry date").append(dateofexpiry).toString());
            java.lang.System.@out.println(new java.lang.StringBuilder().append("Difference    ").append(diff).toString());
            return diff;
		}

		[LineNumberTable(new byte[]
		{
			6, 134, 127, 56, 97, 155
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string generator()
		{
			PKCS7Sign p7s = new PKCS7Sign();
			try
			{
				// Base64 is encoded without line chunking and with the URL-safe alphabet; any Java
				// exception from signing is logged and yields null.
				return java.lang.String.newhelper(org.apache.commons.codec.binary.Base64.encodeBase64(p7s.generatePKCS7(alias, privateKey, tbs, certificate, certificateChain, provider, textOrFile), false, true));
			}
			catch (Exception exception)
			{
				java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
				if (ex == null)
				{
					throw;
				}
				java.util.logging.Logger.getLogger(ClassLiteral<PKCS7Generator>.Value.getName()).log(java.util.logging.Level.SEVERE, null, ex);
			}
			return null;
		}
	}
}
