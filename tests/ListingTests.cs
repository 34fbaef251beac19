/*
 * Checks the certificate listing that Util.getTableEntries builds from a PKCS#12 store generated
 * at run time. The second argument drops expired certificates when true, the third is an issuer
 * regex, the fourth a certificate type and the optional fifth a certificate class. Each case lists
 * the surviving aliases and compares them with the expected set.
 */
using System.Collections.Generic;
using System.Linq;
using dalvilin.sign;
using Xunit;
using KeyUsage = Org.BouncyCastle.Asn1.X509.KeyUsage;

namespace Websigner.Tests
{
    /// <summary>The certificate list and its filters (Util.getTableEntries), as the stores build it.</summary>
    public class ListingTests
    {
        /// <summary>
        /// Sorting makes the assertions independent of the order in which the key store yields its
        /// aliases.
        /// </summary>
        private static List<string> Listed(TableEntriesBean entries)
        {
            return TestPki.Aliases(entries).OrderBy(alias => alias).ToList();
        }

        [Fact]
        public void FiltersByExpiryIssuerAndKeyUse()
        {
            // Entries without an explicit KeyUsage get TestPki's default of digital signature plus
            // non-repudiation; "no-usage" carries no KeyUsage extension at all.
            java.security.KeyStore keyStore = TestPki.Load(TestPki.P12("pw",
                new TestPki.Spec { Alias = "dsc", Issuer = "CN=Alpha CA" },
                new TestPki.Spec { Alias = "expired", Issuer = "CN=Alpha CA", NotBeforeDays = -30, NotAfterDays = -1 },
                new TestPki.Spec { Alias = "enc", Issuer = "CN=Beta CA", KeyUsage = KeyUsage.KeyEncipherment },
                new TestPki.Spec { Alias = "no-usage", Issuer = "CN=Beta CA", KeyUsage = 0 }), "pw");

            // With the expiry filter off and no issuer or type filter, all four entries are
            // listed, the expired one included.
            Assert.Equal(new[] { "dsc", "enc", "expired", "no-usage" }, Listed(Util.getTableEntries(keyStore, false, null, null)));
            // Turning the expiry filter on removes only "expired", whose validity ended a day ago.
            Assert.Equal(new[] { "dsc", "enc", "no-usage" }, Listed(Util.getTableEntries(keyStore, true, null, null)));
            // The regex keeps the two entries issued by Alpha CA, expired or not, since expiry is
            // not filtered here.
            Assert.Equal(new[] { "dsc", "expired" }, Listed(Util.getTableEntries(keyStore, false, "Alpha.*", null)));
            // ENC keeps only the key-encipherment certificate; "no-usage" is missing from both the
            // ENC and DSC results, so a certificate without the extension matches neither type.
            Assert.Equal(new[] { "enc" }, Listed(Util.getTableEntries(keyStore, false, null, "ENC")));
            Assert.Equal(new[] { "dsc", "expired" }, Listed(Util.getTableEntries(keyStore, false, null, "DSC")));
            // A class of "0" leaves the type results unchanged, as the next line also shows for
            // DSC.
            Assert.Equal(new[] { "enc" }, Listed(Util.getTableEntries(keyStore, false, null, "ENC", "0")));
            Assert.Equal(new[] { "dsc", "expired" }, Listed(Util.getTableEntries(keyStore, false, null, "DSC", "0")));

            TableEntriesBean entries = Util.getTableEntries(keyStore, true, null, null);
            // The table model reports 6 rows while only three aliases are listed, so rows and
            // aliases are not one to one.
            Assert.Equal(6, entries.getTableModel().getRowCount());
        }

        [Fact]
        public void ClassFilterKeepsMatchingIssuersAndReadsEachCertificatesClass()
        {
            // The class comes either from a certificate policy OID or from "Class II" / "Class
            // III" in the issuer name, as the assertions below show.
            java.security.KeyStore keyStore = TestPki.Load(TestPki.P12("pw",
                new TestPki.Spec { Alias = "a-policy-2", Issuer = "CN=Alpha CA", PolicyOid = "1.2.3.4.2" },
                new TestPki.Spec { Alias = "b-policy-5", Issuer = "CN=Alpha CA", PolicyOid = "1.2.3.4.5" },
                new TestPki.Spec { Alias = "c-class-ii", Issuer = "CN=Beta Class II CA" },
                new TestPki.Spec { Alias = "d-class-iii", Issuer = "CN=Beta Class III CA" },
                new TestPki.Spec { Alias = "e-policy-5", Issuer = "CN=Alpha CA", PolicyOid = "1.2.3.4.5" }), "pw");

            // With class "0" the issuer regex alone decides, so all three Alpha entries stay
            // whatever their policy.
            Assert.Equal(new[] { "a-policy-2", "b-policy-5", "e-policy-5" }, Listed(Util.getTableEntries(keyStore, false, "Alpha.*", null, "0")));
            // Class "2" matches the policy ending in .2 and the "Class II" issuer, but not "Class
            // III CA", even though that name contains "Class II".
            Assert.Equal(new[] { "a-policy-2", "c-class-ii" }, Listed(Util.getTableEntries(keyStore, false, null, null, "2")));
            Assert.Equal(new[] { "d-class-iii" }, Listed(Util.getTableEntries(keyStore, false, null, null, "3")));
            // No certificate here is of class 1, so the listing is empty.
            Assert.Empty(Listed(Util.getTableEntries(keyStore, false, null, null, "1")));
        }
    }
}
