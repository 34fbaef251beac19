using System;
using dalvilin.sign;
using Xunit;

namespace Websigner.Tests
{
    /// <summary>The Windows certificate store path, served by its stand-in from a PKCS#12 file.</summary>
    public class WindowsStoreTests
    {
        [Fact]
        public void ListsRenamedAliasesAndSignsWithoutAPassword()
        {
            // These variables are process-wide and remain set after the test.
            Environment.SetEnvironmentVariable("WINDOWS_MY_P12", TestPki.P12("store", new TestPki.Spec { Alias = "ann" }));
            Environment.SetEnvironmentVariable("WINDOWS_MY_PASSWORD", "store");
            var store = new WindowsStore();

            TableEntriesBean entries = store.getTableEntries(false, null, null);
            string alias = TestPki.Aliases(entries)[0];
            int hash = store.getCertificate(alias).hashCode();
            // The listed alias is the file's alias plus " - " and the certificate's hashCode.
            Assert.Equal("ann - " + hash, alias);

            string signature = new PKCS7Generator(alias, "hello", store.getKeyStoreEntry(alias, null), true).generator();
            Assert.Equal("hello", SigningTests.Content(SigningTests.Verify(signature)));
        }
    }
}
