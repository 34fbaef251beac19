/*
 * Gathers, for one alias of an already loaded Java KeyStore, the certificate, its chain and the
 * store's provider, while the private key is supplied afterwards through setPrivateKey. isReady
 * reports whether all four parts are present, so callers can tell a usable signing entry from a
 * partial one.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using System;

namespace dalvilin.sign
{
	[SourceFile("KeystoreEntry.java")]
	public class KeystoreEntry : Object
	{
		[Modifiers(Modifiers.Private)]
		private string alias;

		[Modifiers(Modifiers.Private)]
		private java.security.PrivateKey privateKey;

		[Modifiers(Modifiers.Private)]
		private java.security.cert.X509Certificate certificate;

		[Modifiers(Modifiers.Private)]
		private java.security.cert.Certificate[] certificateChain;

		[Modifiers(Modifiers.Private)]
		private java.security.Provider provider;

		[LineNumberTable(new byte[] {
			159, 171, 232, 58, 103, 103, 103, 103, 199, 114,
			109, 109, 190, 2, 97, 155
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public KeystoreEntry(java.security.KeyStore loadedKeystore, string alias)
		{
			// Every field starts null, so a failure part-way through the lookups below leaves the
			// remaining fields null, which isReady then reports as not ready.
			this.alias = null;
			privateKey = null;
			certificate = null;
			certificateChain = null;
			provider = null;
			this.alias = alias;
			try
			{
				// A KeyStoreException from any of these lookups is logged and not rethrown, so the
				// constructor still returns an entry.
				certificate = (java.security.cert.X509Certificate)loadedKeystore.getCertificate(alias);
				certificateChain = loadedKeystore.getCertificateChain(alias);
				certificateChain = loadedKeystore.getCertificateChain(alias);
				provider = loadedKeystore.getProvider();
			}
			catch (java.security.KeyStoreException exception)
			{
				java.security.KeyStoreException e = ByteCodeHelper.MapException<java.security.KeyStoreException>(exception, ByteCodeHelper.MapFlags.NoRemapping);
				java.util.logging.Logger.getLogger(ClassLiteral<KeystoreEntry>.Value.getName()).log(java.util.logging.Level.SEVERE, null, e);
			}
		}

		public virtual string getAlias()
		{
			return this.alias;
		}

		public virtual java.security.cert.X509Certificate getCertificate()
		{
			return this.certificate;
		}

		public virtual java.security.cert.Certificate[] getCertificateChain()
		{
			return this.certificateChain;
		}

		public virtual java.security.Provider getProvider()
		{
			return this.provider;
		}

		public virtual java.security.PrivateKey getPrivateKey()
		{
			return this.privateKey;
		}

		public virtual void setPrivateKey(java.security.PrivateKey privateKey)
		{
			this.privateKey = privateKey;
		}

		/// <summary>
		/// True only when the private key, certificate, chain and provider are all non-null; the
		/// private key stays null until setPrivateKey receives a non-null key.
		/// </summary>
		public virtual bool isReady()
		{
			return !(this.privateKey == null || this.certificate == null || this.certificateChain == null || this.provider == null);
		}
	}
}
