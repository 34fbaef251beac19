/*
 * Shows an X.509 certificate in a dialog with General, Details and Certification Path tabs, and
 * can write it to a DER or PEM file. Every constructor resets its fields and delegates to init,
 * which calls displayCert to build the tabs and then arranges the button row according to the
 * mode. saveCert picks a file, adjusts its extension, asks saveFileCheck about overwriting and
 * writes the encoded bytes. getFileName and getCertificate read back the state it leaves.
 * importCertificate and getMostSignificantName are static helpers that need no viewer.
 */
using System;
using java.lang;
using java.io;
using java.awt;
using java.awt.@event;
using java.security.cert;
using java.util;
using javax.swing;
using com.ca.commons.security.cert;
using com.ca.commons.cbutil;

namespace dalvilin.certviewer
{

	[Serializable()]
	public class CertViewer : CBDialog
	{

		private java.security.cert.X509Certificate cert = null;
		private string fileName = null;

		private javax.swing.JTabbedPane tabs;
		private com.ca.commons.security.cert.CertGeneralViewPanel generalView = null;
		private com.ca.commons.security.cert.CertDetailsViewPanel detailsView = null;
		private com.ca.commons.security.cert.CertPathViewPanel pathView = null;
		private CBButton okButton = null;
		private CBButton saveButton = null;
		/// <summary>
		/// init reads these values. VIEW_SAVE_LOAD and VIEW_LOAD_SAVE are both 3, so they select
		/// the same buttons.
		/// </summary>
		public const int VIEW_ONLY = 0;
		public const int VIEW_SAVE = 1;
		public const int VIEW_LOAD = 2;
		public const int VIEW_SAVE_LOAD = 3;
		public const int VIEW_LOAD_SAVE = 3;
		/// <summary>
		/// Each constructor first sets this to VIEW_SAVE, and init then overwrites it with the mode
		/// actually used.
		/// </summary>
		protected internal int mode;

		public static ImageIcon certLargeIcon = null;
		public static ImageIcon certIcon = null;
		public static ImageIcon attributeIcon = null;
		public static ImageIcon extensionIcon = null;
		public static ImageIcon criticalExtensionIcon = null;
		public static ImageIcon thumbprintIcon = null;
		public static Image frameIcon = null;
		/// <summary>
		/// The value is passed to the base dialog when a constructor runs, so it must be set before
		/// a viewer is built to take effect.
		/// </summary>
		public static string helpLink = null;

		/// <summary>
		/// Examples: "mycert" becomes "mycert.der" with DER bytes; "mycert.PEM" keeps its name and
		/// gets PEM-converted bytes, because the suffix test lowercases first; "mycert.txt" becomes
		/// "mycert.txt.der". Exceptions are reported through CBUtility.error and are not thrown.
		/// </summary>
		protected internal virtual void saveCert()
		{
			JFileChooser chooser = new JFileChooser();
			chooser.addChoosableFileFilter(new CBFileFilter(new string[]{"der", "pem"}, new StringBuilder(CBIntText.get("Certificate File")).append(" (*.der) (*.pem)").ToString()));

			int retval = chooser.showSaveDialog(this);
			File file = chooser.getSelectedFile();

			if (retval != JFileChooser.APPROVE_OPTION || file == null)
			{
				return;
			}
			// The name is recorded before the overwrite check, so getFileName returns it even if
			// the user declines to overwrite.
			fileName = file.ToString();
			try
			{
				byte[] encoded = cert.getEncoded();

				if (fileName.ToLower().EndsWith(".pem"))
				{
					encoded = CBSecurity.convertToPEMCertificate(encoded);
				}
				else if (!fileName.ToLower().EndsWith(".der"))
				{
					fileName = fileName + ".der";
					file = new File(fileName);
				}
				if (saveFileCheck(file))
				{
					java.io.FileOutputStream fos = new java.io.FileOutputStream(file);
					try
					{
						fos.write(encoded);
					}
					finally
					{
						// The stream is closed even if write throws, and the exception still
						// reaches the outer catch.
						fos.close();
					}
				}
			}
			catch (java.lang.Exception e)
			{
				CBUtility.error(CBIntText.get("Unable to save Certificate."), e);
			}
		}

		/// <param name="owner"> </param>
		/// <param name="cert"> </param>
		public CertViewer(java.awt.Frame owner, java.security.cert.X509Certificate cert) : base(owner, CBIntText.get("Certificate"), helpLink)
		{
			this.cert = null;
			fileName = null;

			tabs = new JTabbedPane();
			generalView = null;
			detailsView = null;
			pathView = null;

			mode = VIEW_SAVE;

			init(cert, VIEW_SAVE);
			this.setLocationRelativeTo(owner);
		}

		/// <param name="displayCert"> </param>
		public virtual void displayCert(java.security.cert.X509Certificate displayCert)
		{
			// The shown certificate becomes the one getCertificate returns. The old tabs are
			// discarded and three new panels are built from it, so calling this again replaces the
			// whole view.
			cert = displayCert;
			tabs.removeAll();
			generalView = new CertGeneralViewPanel(displayCert);
			detailsView = new CertDetailsViewPanel(displayCert);
			pathView = new CertPathViewPanel(displayCert);
			tabs.add("General", generalView);
			tabs.add("Details", detailsView);
			tabs.add("Certification Path", pathView);
			display.removeAll();
			makeHeavy();
			display.add(tabs);
		}

		/// <param name="path"> </param>
		/// <returns> certificate </returns>
		public static java.security.cert.Certificate importCertificate(string path)
		{
			// If the file cannot be opened or parsed as X.509, the stack trace is printed and null
			// is returned instead of throwing.
			File f = new File(path);
			try
			{
				java.io.FileInputStream @is = new java.io.FileInputStream(f);
				CertificateFactory certificatefactory = CertificateFactory.getInstance("X.509");
				try
				{
					return certificatefactory.generateCertificate(@is);
				}
				finally
				{
					@is.close();
				}
			}
			catch (java.lang.Exception exception)
			{
				exception.printStackTrace();
			}
			return null;
		}

		/// <param name="cert"> </param>
		/// <param name="mode"> </param>
		public virtual void init(java.security.cert.X509Certificate cert, int mode)
		{
			// displayCert fills the view before the buttons change. Mode 0 or 1 removes Cancel,
			// mode 1 or 3 puts Copy to File at the front of the row, and mode 2 keeps Cancel with
			// no save button.
			this.mode = mode;
			displayCert(cert);
			saveButton = new CBButton(CBIntText.get("Copy to File"), CBIntText.get("Copy to File."));
			if (mode == VIEW_ONLY || mode == VIEW_SAVE)
			{
				buttonPanel.remove(Cancel);
			}
			if (mode == VIEW_SAVE || mode == VIEW_SAVE_LOAD)
			{
				buttonPanel.add(saveButton, 0);
			}
			buttonPanel.setLayout(new FlowLayout(FlowLayout.RIGHT));
			this.setSize(440, 477);
			CBUtility.center(this, owner);
			saveButton.addActionListener(new CopyToFileActionListener(this));
		}

		/// <param name="f"> </param>
		public virtual bool saveFileCheck(File f)
		{
			// Returns false for a directory. For an existing file it asks first and returns true
			// only on OK. For a new file it returns true.
			if (f.isDirectory())
			{
				CBUtility.error(f.ToString() + " is a directory.", null);
				return false;
			}
			if (f.exists())
			{
				int n = javax.swing.JOptionPane.showConfirmDialog(owner, f.ToString() + "\n " + CBIntText.get("This file already exists.\nDo you want to overwrite this file?"), "Question", JOptionPane.OK_CANCEL_OPTION);
				if (n == JOptionPane.OK_OPTION)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Unlike the other constructors, this one passes no owner or help link and does not
		/// position the dialog relative to an owner.
		/// </summary>
		[Obsolete]
		public CertViewer(java.security.cert.X509Certificate cert) : base((java.awt.Frame)null, CBIntText.get("Certificate"), null)
		{
			this.cert = null;
			fileName = null;

			tabs = new JTabbedPane();
			generalView = null;
			detailsView = null;
			pathView = null;

			mode = VIEW_SAVE;
			init(cert, VIEW_SAVE);
		}

		/// <param name="owner"> - parent frame </param>
		/// <param name="cert"> - if this parameter is not null,
		///             then its value will be displayed in the panel </param>
		public CertViewer(java.awt.Frame owner, java.security.cert.X509Certificate cert, int mode) : base(owner, CBIntText.get("Certificate"), helpLink)
		{
			this.cert = null;
			fileName = null;

			tabs = new JTabbedPane();
			generalView = null;
			detailsView = null;
			pathView = null;

			this.mode = VIEW_SAVE;
			init(cert, mode);
			this.setLocationRelativeTo((Component)owner);
		}

		public override void doCancel()
		{
			// The certificate is cleared before the base cancel, so getCertificate returns null
			// afterwards.
			cert = null;
			base.doCancel();
		}

		/// <returns> the selected certificate.
		/// It will return "null" if this viewer is closed
		/// without pressing the "Ok" button. </returns>
		public virtual java.security.cert.X509Certificate getCertificate()
		{
			return cert;
		}

		public virtual string getFileName()
		{
			return fileName;
		}

		/// <summary>
		/// @returns most significant X500 name component of an string
		/// </summary>
		public static string getMostSignificantName(string str)
		{
			// Returns the first comma-separated token unchanged; for example, "CN=Test, O=Example"
			// gives "CN=Test". A string with no tokens, such as "" or ",,", gives null.
			string s = null;
			StringTokenizer stringtokenizer = new StringTokenizer(str, ",");
			if (stringtokenizer.hasMoreTokens())
			{
				s = stringtokenizer.nextToken();
			}
			return s;
		}

		/// <param name="args"> </param>
		public static void main(string[] args)
		{

			javax.swing.JFrame frame = new javax.swing.JFrame();
			try
			{
				java.security.cert.X509Certificate cert = (java.security.cert.X509Certificate) importCertificate("work/xxx.der");
				// importCertificate has printed why no certificate was read.
				if (cert == null)
				{
					return;
				}
				CertViewer viewer = new CertViewer(frame, cert);
				viewer.addWindowListener(new ExitOnCloseWindowAdapter());
				viewer.setVisible(true);
			}
			catch (java.lang.Exception e)
			{
				Console.Error.WriteLine("ERROR OCCURRED");
				e.printStackTrace();
			}
		}
	}

}
