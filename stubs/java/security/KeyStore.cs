// Stand-in for java.security.KeyStore, KeyStoreSpi and Provider (Java class library); type "PKCS12" is over BouncyCastle's Pkcs12Store.
using System.Collections.Generic;
using Org.BouncyCastle.Pkcs;
using java.security.cert;

namespace java.security
{
	public class KeyStore : java.lang.Object
	{
		private readonly KeyStoreSpi keyStoreSpi;
		private readonly Provider provider;
		private bool initialized;

		private KeyStore(KeyStoreSpi spi, Provider provider) { keyStoreSpi = spi; this.provider = provider; }

		/// <summary>
		/// Always asks the BC provider, which offers only PKCS12, where Java searches every
		/// installed provider, so a type such as JKS throws KeyStoreException here.
		/// </summary>
		public static KeyStore getInstance(string type) { return getInstance(type, Provider.bc); }

		public static KeyStore getInstance(string type, Provider provider)
		{
			KeyStoreSpi spi = provider.engine(type);
			if (spi == null) throw new KeyStoreException(type + " not found");
			return new KeyStore(spi, provider);
		}

		public Provider getProvider() { return provider; }

		public void load(java.io.InputStream stream, char[] password)
		{
			keyStoreSpi.engineLoad(stream, password);
			initialized = true;
		}

		private KeyStoreSpi spi()
		{
			if (!initialized) throw new KeyStoreException("Uninitialized keystore");
			return keyStoreSpi;
		}

		public java.util.Enumeration aliases()
		{
			var list = new java.util.ArrayList();
			foreach (string alias in spi().engineAliases()) list.add(alias);
			return list.elements();
		}

		public bool isKeyEntry(string alias) { return spi().engineIsKeyEntry(alias); }

		public Certificate getCertificate(string alias) { return spi().engineGetCertificate(alias); }

		public Certificate[] getCertificateChain(string alias) { return spi().engineGetCertificateChain(alias); }

		public Key getKey(string alias, char[] password) { return spi().engineGetKey(alias, password); }
	}

	public abstract class KeyStoreSpi : java.lang.Object
	{
		internal abstract void engineLoad(java.io.InputStream stream, char[] password);
		internal abstract IEnumerable<string> engineAliases();
		internal abstract bool engineIsKeyEntry(string alias);
		internal abstract Certificate engineGetCertificate(string alias);
		internal abstract Certificate[] engineGetCertificateChain(string alias);
		internal abstract Key engineGetKey(string alias, char[] password);
	}

	// Keeps the file's bytes: getKey opens them again with the password it is given, as Java decrypts the key with it.
	internal sealed class Pkcs12Spi : KeyStoreSpi
	{
		private byte[] data;
		private Pkcs12Store store = new Pkcs12StoreBuilder().Build();

		private static Pkcs12Store open(byte[] data, char[] password)
		{
			Pkcs12Store s = new Pkcs12StoreBuilder().Build();
			s.Load(new System.IO.MemoryStream(data, false), password);
			return s;
		}

		internal override void engineLoad(java.io.InputStream stream, char[] password)
		{
			data = null;
			store = new Pkcs12StoreBuilder().Build();
			if (stream == null) return;
			byte[] d = stream.readAll();
			try { store = open(d, password); }
			catch (System.Exception e) when (!(e is java.lang.Throwable)) { throw new java.io.IOException(e.Message, e); }
			data = d;
		}

		internal override IEnumerable<string> engineAliases() { return store.Aliases; }

		internal override bool engineIsKeyEntry(string alias) { return store.IsKeyEntry(alias); }

		internal override Certificate engineGetCertificate(string alias)
		{
			X509CertificateEntry e = store.GetCertificate(alias);
			return e == null ? null : new X509Certificate(e.Certificate);
		}

		internal override Certificate[] engineGetCertificateChain(string alias)
		{
			X509CertificateEntry[] chain = store.GetCertificateChain(alias);
			return chain == null ? null : System.Array.ConvertAll(chain, e => (Certificate)new X509Certificate(e.Certificate));
		}

		internal override Key engineGetKey(string alias, char[] password)
		{
			if (!store.IsKeyEntry(alias)) return null;
			if (password == null) throw new UnrecoverableKeyException("Get Key failed: no password");
			try { return new BcPrivateKey(open(data, password).GetKey(alias).Key); }
			catch (System.Exception e) { throw new UnrecoverableKeyException("Get Key failed: " + e.Message, e); }
		}
	}

	public abstract class Provider : java.lang.Object
	{
		internal static readonly Provider bc = new BcProvider();
		private readonly string name;

		internal Provider(string name) { this.name = name; }

		internal abstract KeyStoreSpi engine(string type);

		/// <summary>
		/// Returns the bare name "BC", where Java's Provider.toString adds the version number.
		/// </summary>
		public override string toString() { return name; }
	}

	internal sealed class BcProvider : Provider
	{
		internal BcProvider() : base("BC") { }

		internal override KeyStoreSpi engine(string type)
		{
			return string.Equals(type, "PKCS12", System.StringComparison.OrdinalIgnoreCase) ? new Pkcs12Spi() : null;
		}
	}
}
