/*
 * Builds test PKCS#12 files with BouncyCastle's C# API. Each Spec sets an alias, the subject and
 * issuer names, validity in days from now, key usage and an optional policy OID. Certificate turns
 * a spec into a certificate signed with the shared key, and P12 writes one key entry per spec to a
 * fresh temp file. Load reads such a file through the program's java.security.KeyStore, and
 * Aliases reads back a listing's aliases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;

namespace Websigner.Tests
{
    /// <summary>Makes keys, certificates and PKCS#12 files at run time for the tests.</summary>
    internal static class TestPki
    {
        /// <summary>
        /// One SecureRandom supplies key generation, serial numbers, signing and the PKCS#12
        /// encryption.
        /// </summary>
        private static readonly SecureRandom random = new SecureRandom();
        /// <summary>
        /// A static initialiser runs once, so the 2048-bit RSA generation is paid once per test
        /// run, and every certificate holds this same public key.
        /// </summary>
        private static readonly AsymmetricCipherKeyPair sharedKeys = NewKeys();

        internal sealed class Spec
        {
            public string Alias = "signer";
            public string Subject = "C=IN, O=Org, CN=Ann";
            public string Issuer = "CN=Test CA";
            /// <summary>
            /// Fractional days set hours and minutes; the defaults make a certificate valid from
            /// one day ago to a year ahead.
            /// </summary>
            public double NotBeforeDays = -1, NotAfterDays = 365;
            /// <summary>
            /// A value of 0 means no KeyUsage extension is added.
            /// </summary>
            public int KeyUsage = Org.BouncyCastle.Asn1.X509.KeyUsage.DigitalSignature | Org.BouncyCastle.Asn1.X509.KeyUsage.NonRepudiation;
            public string PolicyOid;
        }

        private static AsymmetricCipherKeyPair NewKeys()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(random, 2048));
            return generator.GenerateKeyPair();
        }

        /// <summary>One key pair serves every certificate, made once for all the test threads.</summary>
        internal static AsymmetricCipherKeyPair Keys()
        {
            return sharedKeys;
        }

        internal static BcCertificate Certificate(Spec spec)
        {
            var generator = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            // The mask clears the sign bit so the serial is never negative: for example, -5 &
            // int.MaxValue gives 2147483643.
            generator.SetSerialNumber(BigInteger.ValueOf(random.NextInt() & int.MaxValue));
            generator.SetIssuerDN(new X509Name(spec.Issuer));
            generator.SetSubjectDN(new X509Name(spec.Subject));
            generator.SetNotBefore(DateTime.UtcNow.AddDays(spec.NotBeforeDays));
            generator.SetNotAfter(DateTime.UtcNow.AddDays(spec.NotAfterDays));
            generator.SetPublicKey(Keys().Public);
            // KeyUsage is added as a critical extension.
            if (spec.KeyUsage != 0)
                generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(spec.KeyUsage));
            if (spec.PolicyOid != null)
                generator.AddExtension(X509Extensions.CertificatePolicies, false, new DerSequence(new PolicyInformation(new DerObjectIdentifier(spec.PolicyOid))));
            // The issuer name varies by spec, yet every certificate is signed by the shared
            // private key, so each one verifies against its own public key.
            return generator.Generate(new Asn1SignatureFactory("SHA256WithRSA", Keys().Private, random));
        }

        /// <summary>Writes a PKCS#12 file holding one key entry for each spec and returns its path.</summary>
        internal static string P12(string password, params Spec[] specs)
        {
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            foreach (Spec spec in specs)
                store.SetKeyEntry(spec.Alias, new AsymmetricKeyEntry(Keys().Private), new[] { new X509CertificateEntry(Certificate(spec)) });
            // A GUID in the name keeps the files of different tests, including parallel ones, from
            // colliding.
            string path = Path.Combine(Path.GetTempPath(), "websigner-test-" + Guid.NewGuid().ToString("N") + ".p12");
            using (FileStream file = File.Create(path))
                store.Save(file, password.ToCharArray(), random);
            return path;
        }

        internal static java.security.KeyStore Load(string path, string password)
        {
            java.security.KeyStore keyStore = java.security.KeyStore.getInstance("PKCS12");
            keyStore.load(new java.io.FileInputStream(path), password.ToCharArray());
            return keyStore;
        }

        /// <summary>The aliases of a listing, in order.</summary>
        internal static List<string> Aliases(dalvilin.sign.TableEntriesBean entries)
        {
            var aliases = new List<string>();
            // Aliases are copied in the order the listing holds them; ListingTests sorts them
            // afterwards.
            for (int i = 0; i < entries.getAliases().size(); i++)
                aliases.Add((string)entries.getAliases().get(i));
            return aliases;
        }
    }
}
