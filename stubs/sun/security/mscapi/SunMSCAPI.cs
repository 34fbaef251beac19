// Stand-in for the Windows certificate store (sun.security.mscapi's SunMSCAPI provider and its "Windows-MY" KeyStore$MY): serves the PKCS#12 file named by WINDOWS_MY_P12, opened with WINDOWS_MY_PASSWORD.
using System.Collections.Generic;
using java.security.cert;

namespace sun.security.mscapi
{
	public sealed class SunMSCAPI : java.security.Provider
	{
		public SunMSCAPI() : base("SunMSCAPI") { }

		internal override java.security.KeyStoreSpi engine(string type) { return type == "Windows-MY" ? new KeyStore.MY() : null; }
	}

	// Field names as in Java's class: the signer renames entries through entries / alias / certChain by reflection.
	public abstract class KeyStore : java.security.KeyStoreSpi
	{
		private java.util.Collection entries = new java.util.ArrayList();

		internal sealed class KeyEntry : java.lang.Object
		{
			internal string alias;
			internal X509Certificate[] certChain;
			internal readonly java.security.Key key;

			internal KeyEntry(string alias, X509Certificate[] certChain, java.security.Key key) { this.alias = alias; this.certChain = certChain; this.key = key; }
		}

		public sealed class MY : KeyStore { }

		// Windows unlocks the keys itself, so they are taken out here with the file's password and getKey needs none.
		internal override void engineLoad(java.io.InputStream stream, char[] password)
		{
			var list = new java.util.ArrayList();
			entries = list;
			string file = System.Environment.GetEnvironmentVariable("WINDOWS_MY_P12");
			if (string.IsNullOrEmpty(file)) return;
			char[] pw = (System.Environment.GetEnvironmentVariable("WINDOWS_MY_PASSWORD") ?? "").ToCharArray();
			java.security.KeyStore p12 = java.security.KeyStore.getInstance("PKCS12");
			java.io.InputStream input = new java.io.FileInputStream(file);
			try { p12.load(input, pw); }
			finally { input.close(); }
			for (java.util.Enumeration e = p12.aliases(); e.hasMoreElements();)
			{
				string alias = (string)e.nextElement();
				Certificate[] chain = p12.getCertificateChain(alias) ?? new[] { p12.getCertificate(alias) };
				if (chain.Length == 0 || chain[0] == null) continue;
				list.add(new KeyEntry(alias, System.Array.ConvertAll(chain, c => (X509Certificate)c), p12.isKeyEntry(alias) ? p12.getKey(alias, pw) : null));
			}
		}

		private KeyEntry find(string alias)
		{
			for (java.util.Iterator i = entries.iterator(); i.hasNext();)
			{
				var e = (KeyEntry)i.next();
				if (e.alias == alias) return e;
			}
			return null;
		}

		internal override IEnumerable<string> engineAliases()
		{
			for (java.util.Iterator i = entries.iterator(); i.hasNext();) yield return ((KeyEntry)i.next()).alias;
		}

		internal override bool engineIsKeyEntry(string alias) { return find(alias)?.key != null; }

		internal override Certificate engineGetCertificate(string alias) { return find(alias)?.certChain[0]; }

		internal override Certificate[] engineGetCertificateChain(string alias) { return (Certificate[])find(alias)?.certChain.Clone(); }

		internal override java.security.Key engineGetKey(string alias, char[] password) { return find(alias)?.key; }
	}
}
