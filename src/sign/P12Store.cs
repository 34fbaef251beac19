/*
 * Loads a PKCS#12 key store from a file with a password and then serves entries from it; init must
 * succeed first, since the other methods read the loaded store. getTableEntries hands the store to
 * Util for a filtered listing and remembers the returned aliases. getKeyStoreEntry builds a
 * KeystoreEntry and fills in its private key by prompting through a modal PasswordDialog until the
 * key can be recovered. Most errors are logged or printed and become null results, while a Cancel
 * press surfaces as CancelException.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.security;
using java.util.logging;
using javax.swing;
using System;

namespace dalvilin.sign
{
	[Implements(new string[] { "dalvilin.sign.WebsignerKeystore" })]
	[SourceFile("P12Store.java")]
	public class P12Store : Object, WebsignerKeystore
	{
		// Aliases from the most recent successful getTableEntries call; null until one succeeds.
		[IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
		[Modifiers(Modifiers.Private)]
		private java.util.List aliasesList;

		// Set only by a successful init.
		[Modifiers(Modifiers.Private)]
		private KeyStore loadedKeyStore;

		[Throws(new string[] {
			"dalvilin.sign.CancelException"
		})]
		[LineNumberTable(new byte[] {
			56, 98, 98, 102, 108, 99, 111, 165, 255, 32,
			71, 226, 58, 98, 252, 69, 226, 60, 98, 188,
			2, 98, 156, 99, 162, 148
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private PrivateKey getPrivateKey(string alias, JFrame parentFrame)
		{
			// Keeps prompting until getKey yields a key: a wrong password makes getKey throw
			// UnrecoverableKeyException, which is logged, leaves result null and leads to another
			// prompt. Cancel ends the loop through the CancelException that askPassword throws,
			// and a null password ends it with a null result.
			PrivateKey result = null;
			while (true)
			{
				if (result != null)
				{
					break;
				}
				char[] password = askPassword(parentFrame, "Password Required");
				if (password == null)
				{
					java.lang.System.@out.println("Retry..");
					break;
				}
				try
				{
					// getKey can also return null, for example when the alias names no key entry,
					// in which case the loop prompts again.
					result = (PrivateKey)loadedKeyStore.getKey(alias, password);
				}
				catch (KeyStoreException exception)
				{
					KeyStoreException e = ByteCodeHelper.MapException<KeyStoreException>(exception, ByteCodeHelper.MapFlags.NoRemapping);
					Logger.getLogger(ClassLiteral<P12Store>.Value.getName()).log(Level.SEVERE, null, e);
				}
				catch (NoSuchAlgorithmException exception)
				{
					NoSuchAlgorithmException e = ByteCodeHelper.MapException<NoSuchAlgorithmException>(exception, ByteCodeHelper.MapFlags.NoRemapping);
					Logger.getLogger(ClassLiteral<P12Store>.Value.getName()).log(Level.SEVERE, null, e);
				}
				catch (UnrecoverableKeyException exception)
				{
					UnrecoverableKeyException e = ByteCodeHelper.MapException<UnrecoverableKeyException>(exception, ByteCodeHelper.MapFlags.NoRemapping);
					Logger.getLogger(ClassLiteral<P12Store>.Value.getName()).log(Level.SEVERE, null, e);
				}
				if (result != null)
				{
					return result;
				}
				java.lang.System.@out.println("Retrying to get password...");
			}
			return null;
		}

		[Throws(new string[] { "dalvilin.sign.CancelException" })]
		[LineNumberTable(new byte[] {
			7, 104, 103, 98, 114, 103, 104, 114, 102, 139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static char[] askPassword(JFrame parentFrame, string message)
		{
			// The dialog is modal, so setVisible(true) blocks until one of its handlers hides it,
			// after which the chosen option can be read.
			PasswordDialog passwordDialog = new PasswordDialog(parentFrame, message);
			passwordDialog.setVisible(true);
			char[] password = null;
			// Compared case-insensitively against the dialog's constants; if neither option was
			// recorded, password stays null and the caller receives null.
			if (java.lang.String.instancehelper_equalsIgnoreCase(PasswordDialog.OPTION_OK, passwordDialog.getSelectedOption()))
			{
				password = passwordDialog.getPassword();
				passwordDialog.dispose();
			}
			else if (java.lang.String.instancehelper_equalsIgnoreCase(PasswordDialog.OPTION_CANCEL, passwordDialog.getSelectedOption()))
			{
				passwordDialog.dispose();
				// The dialog is disposed before throwing, so the abandoned prompt does not keep
				// its window resources.
				throw new CancelException();
			}
			return password;
		}

		[LineNumberTable(new byte[] { 159, 163, 136, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public P12Store()
		{
			aliasesList = null;
			loadedKeyStore = null;
		}

		[IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual java.util.List getAliasesList()
		{
			return this.aliasesList;
		}

		[LineNumberTable(new byte[] {
			159, 134, 130, 111, 108, 119, 98, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual TableEntriesBean getTableEntries(bool enableExpiryCheck, string regexFilterIssuerName, string certificateType)
		{
			int enableExpiryCheck2 = (enableExpiryCheck ? 1 : 0);
			try
			{
				// On success the listing's aliases replace aliasesList; on KeyStoreException the
				// trace is printed, aliasesList keeps its previous value and the method returns
				// null.
				TableEntriesBean tableEntries = Util.getTableEntries(loadedKeyStore, enableExpiryCheck2 != 0, regexFilterIssuerName, certificateType);
				aliasesList = tableEntries.getAliases();
				return tableEntries;
			}
			catch (KeyStoreException exception)
			{
				KeyStoreException e = ByteCodeHelper.MapException<KeyStoreException>(exception, ByteCodeHelper.MapFlags.NoRemapping);
				e.printStackTrace();
			}
			return null;
		}

		[LineNumberTable(new byte[] {
			159, 131, 162, 113, 108, 119, 98, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual TableEntriesBean getTableEntries(bool enableExpiryCheck, string regexFilterIssuerName, string certificateType, string certClass)
		{
			int enableExpiryCheck2 = (enableExpiryCheck ? 1 : 0);
			try
			{
				// Same as the three-argument overload except that certClass is also passed through
				// to Util.
				TableEntriesBean tableEntries = Util.getTableEntries(loadedKeyStore, enableExpiryCheck2 != 0, regexFilterIssuerName, certificateType, certClass);
				aliasesList = tableEntries.getAliases();
				return tableEntries;
			}
			catch (KeyStoreException exception)
			{
				KeyStoreException e = ByteCodeHelper.MapException<KeyStoreException>(exception, ByteCodeHelper.MapFlags.NoRemapping);
				e.printStackTrace();
			}
			return null;
		}

		[LineNumberTable(new byte[] {
			21, 98, 130, 217, 226, 61, 97, 102, 162, 107,
			104, 103, 127, 6, 98, 135, 218, 226, 61, 98,
			103, 162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string init(string absolutePath, char[] password)
		{
			FileInputStream fis;
			try
			{
				// A missing file prints a trace and returns null before any stream exists, leaving
				// any previously loaded store in place.
				fis = new FileInputStream(absolutePath);
			}
			catch (FileNotFoundException exception)
			{
				FileNotFoundException e = ByteCodeHelper.MapException<FileNotFoundException>(exception, ByteCodeHelper.MapFlags.NoRemapping);
				e.printStackTrace();
				return null;
			}
			try
			{
				// loadedKeyStore is replaced only after load succeeds, so a wrong password or
				// unreadable file leaves the earlier store untouched; callers tell the outcomes
				// apart by the "success" string versus null.
				KeyStore keyStore = KeyStore.getInstance("PKCS12");
				keyStore.load(fis, password);
				fis.close();
				loadedKeyStore = keyStore;
				return "success";
			}
			catch (Exception exception)
			{
				java.lang.Exception e2 = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
				if (e2 == null)
				{
					throw;
				}
				e2.printStackTrace();
			}
			// The failure path closes the stream here; the success path closed it after the load.
			try
			{
				fis.close();
			}
			catch (IOException exception2)
			{
				IOException ex = ByteCodeHelper.MapException<IOException>(exception2, ByteCodeHelper.MapFlags.NoRemapping);
				ex.printStackTrace();
			}
			return null;
		}

		[Throws(new string[] { "dalvilin.sign.CancelException" })]
		[LineNumberTable(new byte[] { 47, 109, 99, 110, 130 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual KeystoreEntry getKeyStoreEntry(string alias, JFrame parentFrame)
		{
			// Unless the prompt throws CancelException, the entry's private key is set to whatever
			// getPrivateKey returned, possibly null, so isReady tells whether signing can proceed.
			KeystoreEntry keystoreEntry = new KeystoreEntry(loadedKeyStore, alias);
			if (keystoreEntry != null)
			{
				keystoreEntry.setPrivateKey(getPrivateKey(alias, parentFrame));
				return keystoreEntry;
			}
			return null;
		}

		[LineNumberTable(new byte[] {
			83, 130, 191, 0, 2, 97, 155
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.security.cert.Certificate getCertificate(string alias)
		{
			// Returns null when the alias has no certificate or the store throws
			// KeyStoreException, which is logged.
			java.security.cert.Certificate result = null;
			try
			{
				result = loadedKeyStore.getCertificate(alias);
			}
			catch (KeyStoreException exception)
			{
				KeyStoreException e = ByteCodeHelper.MapException<KeyStoreException>(exception, ByteCodeHelper.MapFlags.NoRemapping);
				Logger.getLogger(ClassLiteral<P12Store>.Value.getName()).log(Level.SEVERE, null, e);
			}
			return result;
		}
	}
	
}
