/*
 * Signs through PKCS7Generator with keys from generated PKCS#12 files and checks the output with
 * BouncyCastle's C# CMS classes. Verify undoes the URL-safe Base64, checks every signer against
 * its embedded certificate and returns the parsed data; Content then reads any enveloped text
 * back. Entry, Verify and Content are also used by WindowsStoreTests. The remaining tests cover
 * P12Store opening, days to expiry, EncryptionHash and the name X500Parser reports.
 */
using System;
using System.Linq;
using System.Text;
using dalvilin.sign;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.X509;
using Xunit;

namespace Websigner.Tests
{
    /// <summary>Signing as the Sign button does it: KeystoreEntry, PKCS7Generator, PKCS7Sign.</summary>
    public class SigningTests
    {
        /// <summary>
        /// The entry is given its private key, read from the store with the same password that
        /// protected the PKCS#12 file.
        /// </summary>
        internal static KeystoreEntry Entry(java.security.KeyStore keyStore, string alias, string password)
        {
            var entry = new KeystoreEntry(keyStore, alias);
            entry.setPrivateKey((java.security.PrivateKey)keyStore.getKey(alias, password.ToCharArray()));
            return entry;
        }

        /// <summary>The text inside a signature, null when it is detached.</summary>
        internal static string Content(CmsSignedData signed)
        {
            // A detached signature carries no content, so there is nothing to read back.
            if (signed.SignedContent == null)
                return null;
            var content = new System.IO.MemoryStream();
            signed.SignedContent.Write(content);
            // The enveloped bytes are decoded as UTF-8, so a test can compare them with the
            // original string.
            return Encoding.UTF8.GetString(content.ToArray());
        }

        /// <summary>Decodes the URL-safe Base64 and checks that the signer's certificate verifies every signature.</summary>
        internal static CmsSignedData Verify(string signature, CmsProcessable detachedContent = null)
        {
            // Maps the URL-safe alphabet back to standard Base64 before decoding.
            string base64 = signature.Replace('-', '+').Replace('_', '/');
            // Restores the stripped padding: a length of 10 gives (4 - 2) % 4 = 2 '=' signs, and a
            // length of 12 gives (4 - 0) % 4 = 0.
            byte[] der = Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
            // For a detached signature, the blob on its own must hold no content; only then is the
            // data supplied for checking.
            if (detachedContent != null)
                Assert.Null(new CmsSignedData(der).SignedContent);
            // The digest of a detached signature covers data outside the blob, so that data must
            // be passed in for verification to succeed.
            CmsSignedData signed = detachedContent == null ? new CmsSignedData(der) : new CmsSignedData(detachedContent, der);
            var signers = signed.GetSignerInfos().GetSigners();
            Assert.NotEmpty(signers);
            foreach (SignerInformation signer in signers)
            {
                // Exactly one embedded certificate must match the signer's ID; none or several
                // make Single throw and fail the test.
                X509Certificate certificate = signed.GetCertificates().EnumerateMatches(signer.SignerID).Single();
                Assert.True(signer.Verify(certificate));
            }
            return signed;
        }

        [Fact]
        public void SignsTextWithTheTextInside()
        {
            java.security.KeyStore keyStore = TestPki.Load(TestPki.P12("secret", new TestPki.Spec()), "secret");
            string signature = new PKCS7Generator("signer", "hello", Entry(keyStore, "signer", "secret"), true).generator();

            Assert.Equal("hello", Content(Verify(signature)));
        }

        [Fact]
        public void SignsDataDetached()
        {
            java.security.KeyStore keyStore = TestPki.Load(TestPki.P12("secret", new TestPki.Spec()), "secret");
            // The string is signed as its UTF-8 characters, not as bytes decoded from hex, which
            // is why the same characters are supplied as the detached content.
            string signature = new PKCS7Generator("signer", "48656c6c6f", Entry(keyStore, "signer", "secret"), false).generator();

            Verify(signature, new CmsProcessableByteArray(Encoding.UTF8.GetBytes("48656c6c6f")));
        }

        [Fact]
        public void EmptyTextOrBlankAliasGivesNoSignature()
        {
            java.security.KeyStore keyStore = TestPki.Load(TestPki.P12("secret", new TestPki.Spec()), "secret");
            KeystoreEntry entry = Entry(keyStore, "signer", "secret");

            // Empty text and an alias of only spaces both give null rather than a signature or an
            // exception.
            Assert.Null(new PKCS7Generator("signer", "", entry, true).generator());
            Assert.Null(new PKCS7Generator("  ", "hello", entry, true).generator());
        }

        [Fact]
        public void P12StoreOpensOnlyWithTheRightPassword()
        {
            string path = TestPki.P12("secret", new TestPki.Spec());
            var store = new P12Store();

            // A wrong password makes init return null instead of throwing.
            Assert.Null(store.init(path, "wrong".ToCharArray()));
            Assert.Equal("success", store.init(path, "secret".ToCharArray()));
            // Opening the file with FileShare.None fails if a handle is still open, so this shows
            // that init closed the file after reading it.
            using (new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None)) { }
            Assert.Equal(new[] { "signer" }, TestPki.Aliases(store.getTableEntries(false, null, null)));
            Assert.Equal("signer", store.getAliasesList().get(0));
        }

        [Fact]
        public void DaysToExpiry()
        {
            // 10.02 days puts expiry about 10 days and 29 minutes ahead; the fraction keeps the
            // result above 10 days while the test runs.
            java.security.KeyStore keyStore = TestPki.Load(TestPki.P12("secret", new TestPki.Spec { NotAfterDays = 10.02 }), "secret");
            KeystoreEntry entry = Entry(keyStore, "signer", "secret");

            // The part day is dropped, so 10.02 days gives 10.
            Assert.Equal(10, new PKCS7Generator("signer", "hello", entry, true).datevalid(entry));
        }

        [Fact]
        public void EncryptIsTheSha1Hex()
        {
            // The result is the lowercase hex SHA-1 of "abc", 40 digits long, so "Encrypt" is a
            // one-way hash here.
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", new EncryptionHash().Encrypt("abc"));
        }

        [Fact]
        public void CommonNameOrTheWholeName()
        {
            // The C# string "Org\\, Inc." yields a backslash-escaped comma, placing a comma inside
            // the O value.
            java.security.KeyStore keyStore = TestPki.Load(TestPki.P12("secret", new TestPki.Spec(), new TestPki.Spec { Alias = "nocn", Subject = "C=IN, O=Org" },
                new TestPki.Spec { Alias = "comma", Subject = "CN=Ann, O=Org\\, Inc., C=IN" }), "secret");

            var withCn = (java.security.cert.X509Certificate)keyStore.getCertificate("signer");
            var withoutCn = (java.security.cert.X509Certificate)keyStore.getCertificate("nocn");
            var commaInValue = (java.security.cert.X509Certificate)keyStore.getCertificate("comma");
            Assert.Equal("Ann", new X500Parser(withCn.getSubjectX500Principal()).getCN());
            // The escaped comma inside O does not disturb the CN that is read.
            Assert.Equal("Ann", new X500Parser(commaInValue.getSubjectX500Principal()).getCN());
            // Without a CN the whole subject is returned, with O before C, the reverse of the
            // spec's "C=IN, O=Org".
            Assert.Equal("O=Org, C=IN", new X500Parser(withoutCn.getSubjectX500Principal()).getCN());
        }
    }
}
