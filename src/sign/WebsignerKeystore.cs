using System;

namespace dalvilin.sign
{
	/// <summary>
	/// A certificate store the signer window can list and sign from: the PKCS#12 file (P12Store) or
	/// the Windows certificate store (WindowsStore).
	/// </summary>
	public interface WebsignerKeystore
	{
		TableEntriesBean getTableEntries(bool enableExpiryCheck, string regexFilterIssuerName, string certificateType);

		TableEntriesBean getTableEntries(bool enableExpiryCheck, string regexFilterIssuerName, string certificateType, string certClass);

		java.util.List getAliasesList();

		KeystoreEntry getKeyStoreEntry(string alias, javax.swing.JFrame parentFrame);

		java.security.cert.Certificate getCertificate(string alias);
	}
}
