// Stand-in for JXplorer's com.ca.commons.security.cert view panels (General, Details, Certification Path), read from BouncyCastle's certificate.
using System;
using System.Collections.Generic;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Parameters;
using BCX = Org.BouncyCastle.X509;
using SD = System.Drawing;
using WF = System.Windows.Forms;

namespace com.ca.commons.security.cert
{
	internal static class CertText
	{
		internal static string dn(X509Name n) { return n.ToString(true, X509Name.DefaultSymbols); }

		internal static string cn(X509Name n) { var v = n.GetValueList(X509Name.CN); return v.Count > 0 ? v[0] : dn(n); }

		internal static string date(DateTime d) { return d.ToLocalTime().ToString("dd MMM yyyy HH:mm:ss"); }

		internal static string hex(byte[] b) { return BitConverter.ToString(b).Replace('-', ' '); }

		internal static WF.TextBox box(string s)
		{
			return new WF.TextBox { Multiline = true, ReadOnly = true, ScrollBars = WF.ScrollBars.Vertical, BackColor = SD.SystemColors.Window, Text = s };
		}
	}

	public class CertGeneralViewPanel : javax.swing.JPanel
	{
		public CertGeneralViewPanel(java.security.cert.X509Certificate cert)
		{
			BCX.X509Certificate x = cert.bc;
			var t = CertText.box("Issued to:  " + CertText.cn(x.SubjectDN) + "\r\n\r\nIssued by:  " + CertText.cn(x.IssuerDN)
				+ "\r\n\r\nValid from  " + CertText.date(x.NotBefore) + "  to  " + CertText.date(x.NotAfter));
			t.Dock = WF.DockStyle.Fill;
			var head = new WF.Label { Text = "Certificate Information", Dock = WF.DockStyle.Top, Height = 30, Font = new SD.Font(c.Font, SD.FontStyle.Bold) };
			c.Controls.Add(t);
			c.Controls.Add(head);
		}
	}

	// Field and value rows; the selected row's full value shows below.
	public class CertDetailsViewPanel : javax.swing.JPanel
	{
		private static readonly Dictionary<string, string> names = new Dictionary<string, string>
		{
			{ "2.5.29.14", "Subject Key Identifier" }, { "2.5.29.15", "Key Usage" }, { "2.5.29.17", "Subject Alternative Name" },
			{ "2.5.29.19", "Basic Constraints" }, { "2.5.29.31", "CRL Distribution Points" }, { "2.5.29.32", "Certificate Policies" },
			{ "2.5.29.35", "Authority Key Identifier" }, { "2.5.29.37", "Extended Key Usage" }, { "1.3.6.1.5.5.7.1.1", "Authority Information Access" },
		};

		private static string usage(bool[] bits)
		{
			var n = new[] { "Digital Signature", "Non-Repudiation", "Key Encipherment", "Data Encipherment", "Key Agreement", "Certificate Signing", "CRL Signing", "Encipher Only", "Decipher Only" };
			var l = new List<string>();
			for (int i = 0; i < bits.Length && i < n.Length; i++) if (bits[i]) l.Add(n[i]);
			return string.Join(", ", l);
		}

		public CertDetailsViewPanel(java.security.cert.X509Certificate cert)
		{
			BCX.X509Certificate x = cert.bc;
			var lv = new WF.ListView { View = WF.View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = WF.DockStyle.Fill };
			lv.Columns.Add("Field", 150);
			lv.Columns.Add("Value", 240);
			var val = CertText.box("");
			val.Dock = WF.DockStyle.Bottom;
			val.Height = 110;
			Action<string, string, string> row = (f, v, full) => lv.Items.Add(new WF.ListViewItem(new[] { f, v.Replace("\r", " ").Replace("\n", " ") }) { Tag = full ?? v });
			row("Version", "V" + x.Version, null);
			row("Serial Number", CertText.hex(x.SerialNumber.ToByteArrayUnsigned()), null);
			row("Signature Algorithm", x.SigAlgName, null);
			row("Issuer", CertText.dn(x.IssuerDN), null);
			row("Valid From", CertText.date(x.NotBefore), null);
			row("Valid To", CertText.date(x.NotAfter), null);
			row("Subject", CertText.dn(x.SubjectDN), null);
			var spki = x.CertificateStructure.SubjectPublicKeyInfo;
			var key = x.GetPublicKey();
			// The key size is the RSA modulus bit length or the EC curve's field size; any other
			// key type shows only its algorithm OID.
			string alg = key is RsaKeyParameters r ? "RSA (" + r.Modulus.BitLength + " Bits)" : key is ECPublicKeyParameters e ? "EC (" + e.Parameters.Curve.FieldSize + " Bits)" : spki.Algorithm.Algorithm.Id;
			row("Public Key", alg, CertText.hex(spki.PublicKey.GetBytes()));
			foreach (bool critical in new[] { true, false })
			{
				var oids = critical ? x.GetCriticalExtensionOids() : x.GetNonCriticalExtensionOids();
				if (oids == null) continue;
				foreach (var oid in oids)
				{
					// Only Key Usage is decoded into names; every other extension value is shown
					// as a raw ASN.1 dump.
					string v = oid == "2.5.29.15" ? usage(x.GetKeyUsage())
						: Org.BouncyCastle.Asn1.Utilities.Asn1Dump.DumpAsString(Asn1Object.FromByteArray(x.GetExtensionValue(new DerObjectIdentifier(oid)).GetOctets()));
					string name = names.TryGetValue(oid, out var nm) ? nm : oid;
					row(critical ? name + " (critical)" : name, v, v);
				}
			}
			lv.SelectedIndexChanged += (s, ev) => val.Text = lv.SelectedItems.Count > 0 ? (string)lv.SelectedItems[0].Tag : "";
			c.Controls.Add(lv);
			c.Controls.Add(val);
		}
	}

	// The issuer above the certificate (one node when it is self-signed).
	public class CertPathViewPanel : javax.swing.JPanel
	{
		public CertPathViewPanel(java.security.cert.X509Certificate cert)
		{
			BCX.X509Certificate x = cert.bc;
			var tv = new WF.TreeView { Dock = WF.DockStyle.Fill, HideSelection = false };
			var leaf = new WF.TreeNode(CertText.cn(x.SubjectDN));
			// The parent node is only the issuer named in the certificate; no issuer certificate
			// is looked up, so the tree has at most two levels.
			if (x.IssuerDN.Equivalent(x.SubjectDN)) tv.Nodes.Add(leaf);
			else tv.Nodes.Add(CertText.cn(x.IssuerDN)).Nodes.Add(leaf);
			tv.ExpandAll();
			tv.SelectedNode = leaf;
			c.Controls.Add(tv);
		}
	}
}
