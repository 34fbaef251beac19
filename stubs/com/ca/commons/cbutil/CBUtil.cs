// Stand-in for JXplorer's com.ca.commons.cbutil helpers (dialog base, panel, button, file filter, text, PEM conversion, error and centring).
using System;
using java.awt.@event;

namespace com.ca.commons.cbutil
{
	public class CBPanel : javax.swing.JPanel { }

	public class CBButton : javax.swing.JButton
	{
		public CBButton(string text, string tooltip) : base(text) { setToolTipText(tooltip); }
	}

	// A modal dialog: the display panel above, OK and Cancel below; both hide it.
	public class CBDialog : javax.swing.JDialog
	{
		public CBPanel display;
		protected javax.swing.JPanel buttonPanel;
		public CBButton Cancel;
		internal CBButton ok;
		protected java.awt.Frame owner;

		public CBDialog(java.awt.Frame owner, string title, string helpLink) : base(owner, title, true)
		{
			this.owner = owner;
			display = new CBPanel();
			buttonPanel = new javax.swing.JPanel();
			ok = new CBButton("OK", "Close this window");
			Cancel = new CBButton("Cancel", "Close this window");
			// OK only hides the dialog here, whereas JXplorer's CBDialog calls an overridable
			// doOK() method.
			ok.addActionListener(new Act(() => setVisible(false)));
			Cancel.addActionListener(new Act(doCancel));
			buttonPanel.add(ok);
			buttonPanel.add(Cancel);
			getContentPane().add(display, "Center");
			getContentPane().add(buttonPanel, "South");
		}

		// The next component added to the display fills it.
		public void makeHeavy() { display.setLayout(new java.awt.BorderLayout()); }

		public virtual void doCancel() { setVisible(false); }
	}

	// Accepts folders and files ending in one of the extensions (any case).
	public class CBFileFilter : javax.swing.filechooser.FileFilter
	{
		private readonly string[] exts;
		private readonly string desc;

		public CBFileFilter(string[] exts, string desc) { this.exts = exts; this.desc = desc; }

		public override bool accept(java.io.File f)
		{
			if (f.isDirectory()) return true;
			string n = f.getName().ToLowerInvariant();
			foreach (var e in exts) if (n.EndsWith("." + e.ToLowerInvariant())) return true;
			return false;
		}

		public override string getDescription() { return desc; }
	}

	public static class CBIntText
	{
		/// <summary>
		/// Returns the text unchanged, whereas JXplorer's version looks it up in its translation
		/// files.
		/// </summary>
		public static string get(string s) { return s; }
	}

	public static class CBSecurity
	{
		public static byte[] convertToPEMCertificate(byte[] der)
		{
			string b = Convert.ToBase64String(der);
			var sb = new System.Text.StringBuilder("-----BEGIN CERTIFICATE-----\n");
			for (int i = 0; i < b.Length; i += 64) sb.Append(b, i, Math.Min(64, b.Length - i)).Append('\n');
			return System.Text.Encoding.ASCII.GetBytes(sb.Append("-----END CERTIFICATE-----\n").ToString());
		}
	}

	public static class CBUtility
	{
		public static bool error(string msg, java.lang.Exception e)
		{
			if (e != null) e.printStackTrace();
			javax.swing.JOptionPane.ask(null, e == null ? msg : msg + "\n" + e.toString(), "Error", new[] { "OK" }, 0);
			return false;
		}

		public static void center(java.awt.Component c, java.awt.Component parent) { if (c is java.awt.Window w) w.setLocationRelativeTo(parent); }
	}
}
