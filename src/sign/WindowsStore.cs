/*
 * Reads the Windows user's personal certificate store through the SunMSCAPI provider as a
 * "Windows-MY" KeyStore, and hands out its certificate table, certificates, entries and private
 * keys. LoadKeyStore and getTableEntries each open a fresh store and save it in loadedKeyStore.
 * getTableEntries also rewrites the store's aliases through fixAliases and caches the listed
 * aliases. getCertificate, getPrivateKey and getKeyStoreEntry read from loadedKeyStore, so one of
 * the loading methods has to succeed first. Checked failures while loading are logged or printed
 * and come back as a null result.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.lang;
using java.io;
using java.security;
using java.security.cert;
using java.util;
using java.util.logging;
using java.lang.reflect;
using javax.swing;

namespace dalvilin.sign
{
    [Implements(new string[] { "dalvilin.sign.WebsignerKeystore" })]
    public class WindowsStore : Object, WebsignerKeystore
    {
        // Provider and store type are shared by every instance and set once in the static
        // constructor.
        private static Provider keyStoreProvider;
        private static string keyStoreType;
        [Signature("Ljava/util/List<Ljava/lang/String;>;")]
        private List aliasesList;
        // Null until a load succeeds; each later successful load replaces it, and a failed load
        // keeps the previous store.
        private KeyStore loadedKeyStore;

        [LineNumberTable((ushort)31)]
        static WindowsStore() {
            keyStoreProvider = new sun.security.mscapi.SunMSCAPI();
            keyStoreType = "Windows-MY";
        }

        [LineNumberTable(new byte[] {
            159, 168, 232, 72, 103
        })]
        public WindowsStore()
            : base() {
            aliasesList = null;
            loadedKeyStore = null;
        }

        [LineNumberTable(new byte[] {
            48, 130, 112, 104, 103, 127, 36, 98, 252, 71,
            226, 58, 98, 252, 69, 226, 60, 98, 188, 2,
            98, 156
        })]
        public virtual string LoadKeyStore(string absolutePath, char[] password) {
            // The path and password arguments are not used. Returns "success" when the store
            // opens, or null after logging any of the four caught exceptions.
            try {
                KeyStore keyStore = KeyStore.getInstance(keyStoreType, keyStoreProvider);

                // A null stream and null password are passed, so the entries come from the
                // provider rather than from a file.
                keyStore.load(null, null);

                loadedKeyStore = keyStore;
                return "success";
            }
            catch (IOException exception) {
                Logger.getLogger(ClassLiteral<WindowsStore>.Value.getName()).log(Level.SEVERE, null, exception);
            }
            catch (NoSuchAlgorithmException exception1) {
                Logger.getLogger(ClassLiteral<WindowsStore>.Value.getName()).log(Level.SEVERE, null, exception1);
            }
            catch (CertificateException exception2) {
                Logger.getLogger(ClassLiteral<WindowsStore>.Value.getName()).log(Level.SEVERE, null, exception2);
            }
            catch (KeyStoreException exception3) {
                Logger.getLogger(ClassLiteral<WindowsStore>.Value.getName()).log(Level.SEVERE, null, exception3);
            }
            return null;
        }

        [LineNumberTable(new byte[] {
            159, 133, 162, 144, 176, 31, 25, 97, 130, 102,
            107, 109, 103, 159, 26, 98, 231, 69, 226, 60,
            98, 167, 2, 98, 135
        })]
        public virtual TableEntriesBean getTableEntries(bool enableExpiryCheck, string regexFilterIssuerName, string certificateType) {
            int _enableExpiryCheck = enableExpiryCheck ? 1 : 0;
            KeyStore keyStore;
            // If opening fails, null is returned before fixAliases runs, and aliasesList and
            // loadedKeyStore keep their old values.
            try
            {
                keyStore = KeyStore.getInstance(keyStoreType, keyStoreProvider);
                keyStore.load(null, null);
            }
            catch (IOException exception)
            {
                exception.printStackTrace();
                return null;
            }
            catch (NoSuchAlgorithmException exception1)
            {
                exception1.printStackTrace();
                return null;
            }
            catch (KeyStoreException exception2)
            {
                exception2.printStackTrace();
                return null;
            }
            catch (CertificateException exception3)
            {
                exception3.printStackTrace();
                return null;
            }
            try
            {
                // Aliases are rewritten before the table is built, and this same store is then
                // saved. The aliases in the returned table and in aliasesList therefore match what
                // getCertificate and getPrivateKey will look up.
                fixAliases(keyStore);
                TableEntriesBean tableEntries = Util.getTableEntries(keyStore, _enableExpiryCheck != 0, regexFilterIssuerName, certificateType);

                // The cache and the saved store change only on success; a caught exception returns
                // null and leaves both as they were.
                aliasesList = tableEntries.getAliases();
                loadedKeyStore = keyStore;
                return tableEntries;
            }
            catch (IOException exception)
            {
                exception.printStackTrace();
                return null;
            }
            catch (NoSuchAlgorithmException exception1)
            {
                exception1.printStackTrace();
                return null;
            }
            catch (KeyStoreException exception2)
            {
                exception2.printStackTrace();
                return null;
            }
        }

        [LineNumberTable(new byte[] {
            159, 127, 130, 144, 176, 31, 25, 97, 130, 102,
            109, 109, 103, 159, 26, 98, 231, 69, 226, 60,
            98, 167, 2, 98, 135
        })]
        public virtual TableEntriesBean getTableEntries(bool enableExpiryCheck, string regexFilterIssuerName, string certificateType, string certClass) {
            // Works like the three-argument overload, except that certClass is passed on to
            // Util.getTableEntries.
            int _enableExpiryCheck = enableExpiryCheck ? 1 : 0;
            KeyStore keyStore;
            try
            {
                keyStore = KeyStore.getInstance(keyStoreType, keyStoreProvider);
                keyStore.load(null, null);
            }
            catch (IOException exception)
            {
                exception.printStackTrace();
                return null;
            }
            catch (NoSuchAlgorithmException exception1)
            {
                exception1.printStackTrace();
                return null;
            }
            catch (KeyStoreException exception2)
            {
                exception2.printStackTrace();
                return null;
            }
            catch (CertificateException exception3)
            {
                exception3.printStackTrace();
                return null;
            }
            try
            {
                fixAliases(keyStore);
                TableEntriesBean tableEntries = Util.getTableEntries(keyStore, _enableExpiryCheck != 0, regexFilterIssuerName, certificateType, certClass);

                aliasesList = tableEntries.getAliases();
                loadedKeyStore = keyStore;
                return tableEntries;
            }
            catch (IOException exception)
            {
                exception.printStackTrace();
                return null;
            }
            catch (NoSuchAlgorithmException exception1)
            {
                exception1.printStackTrace();
                return null;
            }
            catch (KeyStoreException exception2)
            {
                exception2.printStackTrace();
                return null;
            }
        }

        [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual List getAliasesList() {
            return aliasesList;
        }

        [LineNumberTable(new byte[] {
            71, 109, 99, 109, 130
        })]
        public virtual KeystoreEntry getKeyStoreEntry(string alias, JFrame parentFrame) {
            // The entry wraps loadedKeyStore, so a store must have been loaded first; parentFrame
            // is not used.
            KeystoreEntry keystoreEntry = new KeystoreEntry(loadedKeyStore, alias);

            if (keystoreEntry != null)
            {
                // The key comes from getPrivateKey, so a failed key lookup gives an entry whose
                // private key is null.
                keystoreEntry.setPrivateKey(getPrivateKey(alias));
                return keystoreEntry;
            }
            return null;
        }

        [LineNumberTable(new byte[] {
            80, 130, 191, 0, 2, 97, 155
        })]
        public virtual java.security.cert.Certificate getCertificate(string alias) {
            java.security.cert.Certificate result = null;

            try
            {
                // Needs a prior successful load. KeyStore.getCertificate returns null for an alias
                // that is not in the store.
                result = loadedKeyStore.getCertificate(alias);
            }
            catch (KeyStoreException exception)
            {
                Logger.getLogger(ClassLiteral<WindowsStore>.Value.getName()).log(Level.SEVERE, null, exception);
            }
            return result;
        }

        [LineNumberTable(new byte[] {
            93, 118, 103, 146, 250, 69, 123, 103, 146, 122,
            119, 103, 153, 144, 119, 103, 116, 107, 255, 29,
            71, 226, 61, 98, 108, 135
        })]
        private static void fixAliases(KeyStore keyStore) {
            // Uses reflection to open the KeyStore's private SPI, and acts only when that SPI is
            // the MSCAPI "MY" store. Each entry's alias gets a suffix made from the hash code of
            // the first certificate in its chain. For example, alias "Ann" with hash code 1234
            // becomes "Ann - 1234", while an alias that already equals "1234" is left alone.
            // Entries that share a name end up with different aliases whenever their certificates'
            // hash codes differ.
            try
            {
                Field declaredField = ikvm.runtime.Util.getClassFromObject(keyStore).getDeclaredField("keyStoreSpi");
                ((AccessibleObject)declaredField).setAccessible(true);
                KeyStoreSpi keyStoreSpi = (KeyStoreSpi)(object)declaredField.get(keyStore);

                if (String.instancehelper_equals("sun.security.mscapi.KeyStore$MY", (object)ikvm.runtime.Util.getClassFromObject(keyStoreSpi).getName()))
                {
                    // The entries field is declared on the enclosing class of the SPI type, so it
                    // is looked up there and then read from the SPI object.
                    declaredField = Object.instancehelper_getClass((object)keyStoreSpi).getEnclosingClass().getDeclaredField("entries");
                    ((AccessibleObject)declaredField).setAccessible(true);
                    Collection entries = (Collection)(object)declaredField.get(keyStoreSpi);
                    Iterator entriesIter = entries.iterator();
                    while (entriesIter.hasNext())
                    {
                        object entry = entriesIter.next();
                        declaredField = Object.instancehelper_getClass(entry).getDeclaredField("certChain");
                        ((AccessibleObject)declaredField).setAccessible(true);
                        var certChain = (X509Certificate[])declaredField.get(entry);
                        java.security.cert.Certificate cert = (java.security.cert.Certificate)certChain[0];
                        // Certificate.hashCode is computed from the certificate's encoded form, so
                        // the same certificate gives the same suffix every time.
                        string certHash = Integer.toString(cert.hashCode());
                        declaredField = Object.instancehelper_getClass(entry).getDeclaredField("alias");
                        ((AccessibleObject)declaredField).setAccessible(true);
                        string alias = (string)(object)declaredField.get(entry);
                        if (!String.instancehelper_equals(alias, (object)certHash))
                        {
                            // The new alias is written back into the provider's own entry object,
                            // so later lookups on this store must use the suffixed alias.
                            declaredField.set(entry, (object)String.instancehelper_concat(String.instancehelper_concat(alias, " - "), certHash));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions that do not map to a Java exception are rethrown. Java exceptions are
                // printed and swallowed, so a failure partway through leaves earlier entries
                // renamed and later ones unchanged.
                java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (e == null)
                    throw;

                java.lang.System.err.println((object)e);
                e.printStackTrace();
            }
        }

        [LineNumberTable(new byte[] {
            35, 110, 99, 137, 158, 97, 134
        })]
        public virtual PrivateKey getPrivateKey(string alias) {
            // Reads from loadedKeyStore with a null password. Returns null when the alias has no
            // key or when a Java exception is thrown; other exceptions are rethrown.
            try
            {
                Key key = loadedKeyStore.getKey(alias, null);
                if (key != null)
                {
                    return (PrivateKey)key;
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (e == null)
                    throw;
                e.printStackTrace();
                return null;
            }
            return null;
        }
    }
}
