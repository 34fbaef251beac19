// Stand-in for javax.swing.JOptionPane and JFileChooser (Java class library), as small modal dialogs over WinForms.
using System;
using java.awt;
using java.awt.@event;
using javax.swing.filechooser;
using IO = System.IO;
using SD = System.Drawing;
using WF = System.Windows.Forms;

namespace javax.swing
{
	// Answers as Java numbers them: YES/OK 0, NO 1, CANCEL 2, closed -1.
	public static class JOptionPane
	{
		public const int YES_OPTION = 0, OK_OPTION = 0, YES_NO_OPTION = 0, OK_CANCEL_OPTION = 2;
		public const int ERROR_MESSAGE = 0, QUESTION_MESSAGE = 3;

		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType)
		{
			return showConfirmDialog(parentComponent, message, title, optionType, 3);
		}

		// optionType: YES_NO 0, YES_NO_CANCEL 1, OK_CANCEL 2; messageType: ERROR 0, INFORMATION 1, WARNING 2, QUESTION 3.
		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType, int messageType)
		{
			var opts = optionType == 0 ? new[] { "Yes", "No" } : optionType == 1 ? new[] { "Yes", "No", "Cancel" } : optionType == 2 ? new[] { "OK", "Cancel" } : new[] { "OK" };
			return ask(parentComponent, message, title, opts, messageType);
		}

		public static void showMessageDialog(Component parentComponent, object message) { ask(parentComponent, message, "Message", new[] { "OK" }, 1); }

		// Escape closes the dialog, as the close button does.
		internal static void escape(JDialog d)
		{
			d.f.KeyPreview = true;
			d.f.KeyDown += (s, e) => { if (e.KeyCode == WF.Keys.Escape) d.setVisible(false); };
		}

		internal static int ask(Component parent, object message, string title, string[] opts, int type)
		{
			var d = new JDialog(Dispatch.windowOf(parent), title, true);
			int r = -1;
			var top = new JPanel(new FlowLayout(0));
			var icon = type == 0 ? SD.SystemIcons.Error : type == 1 ? SD.SystemIcons.Information : type == 2 ? SD.SystemIcons.Warning : type == 3 ? SD.SystemIcons.Question : null;
			if (icon != null) { var i = new JLabel(); ((WF.Label)i.c).Image = icon.ToBitmap(); top.add(i); }
			// The message always becomes its toString text in one label, unlike Swing, which
			// places a Component message in the dialog as the component itself.
			top.add(new JLabel(message == null ? "null" : java.lang.Object.instancehelper_toString(message)));
			var buttons = new JPanel();
			foreach (var o in opts)
			{
				var b = new JButton(o);
				int v = o == "No" ? 1 : o == "Cancel" ? 2 : 0;
				b.addActionListener(new Act(() => { r = v; d.setVisible(false); }));
				buttons.add(b);
				if (d.f.AcceptButton == null) d.f.AcceptButton = (WF.Button)b.c;
			}
			escape(d);
			d.getContentPane().add(top, "Center");
			d.getContentPane().add(buttons, "South");
			d.pack();
			d.f.ClientSize += new SD.Size(20, 10);
			d.setLocationRelativeTo(parent);
			d.setVisible(true);
			d.dispose();
			return r;
		}
	}

	// Lists the current folder's entries that the file filter accepts; a typed name or path, Enter or the button approves it, a folder opens.
	public class JFileChooser : java.lang.Object
	{
		public const int APPROVE_OPTION = 0;
		private FileFilter filter;
		private java.io.File selected;
		private string dir = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

		/// <summary>
		/// Each call replaces the one filter and no "All Files" choice is offered, unlike Swing,
		/// which adds the filter to a list the user can switch between and makes it the current
		/// one.
		/// </summary>
		public void addChoosableFileFilter(FileFilter filter) { this.filter = filter; }
		public java.io.File getSelectedFile() { return selected; }
		public int showOpenDialog(Component parent) { return show(parent, "Open"); }
		public int showSaveDialog(Component parent) { return show(parent, "Save"); }

		private int show(Component parent, string what)
		{
			var d = new JDialog(Dispatch.windowOf(parent), what, true);
			int r = 1;
			var where = new WF.Label { Dock = WF.DockStyle.Top, AutoEllipsis = true };
			var list = new WF.ListBox { Dock = WF.DockStyle.Fill, IntegralHeight = false, BackColor = SD.SystemColors.Window };
			var name = new WF.TextBox { Dock = WF.DockStyle.Bottom };
			var type = new WF.Label { Dock = WF.DockStyle.Bottom, Text = "Files of type: " + (filter == null ? "All Files" : filter.getDescription()) };
			var bar = new WF.FlowLayoutPanel { Dock = WF.DockStyle.Bottom, FlowDirection = WF.FlowDirection.RightToLeft, Height = 34 };
			var ok = new WF.Button { Text = what };
			var no = new WF.Button { Text = "Cancel" };
			bar.Controls.Add(no);
			bar.Controls.Add(ok);
			var p = d.getContentPane().c;
			p.Controls.AddRange(new WF.Control[] { list, where, name, type, bar });
			Action fill = () =>
			{
				where.Text = "Look in: " + dir;
				list.Items.Clear();
				list.Items.Add("..");
				var all = IO.Directory.GetFileSystemEntries(dir);
				Array.Sort(all, StringComparer.OrdinalIgnoreCase);
				foreach (var e in all)
				{
					var n = IO.Path.GetFileName(e);
					if (n.StartsWith(".") || filter != null && !filter.accept(new java.io.File(e))) continue;
					list.Items.Add(IO.Directory.Exists(e) ? n + "/" : n);
				}
			};
			Action go = () =>
			{
				var t = name.Text.Trim();
				if (t.Length == 0) return;
				var full = IO.Path.GetFullPath(IO.Path.Combine(dir, t));
				if (IO.Directory.Exists(full)) { dir = full; name.Text = ""; fill(); name.Focus(); }
				else { selected = new java.io.File(full); r = 0; d.setVisible(false); }
			};
			list.SelectedIndexChanged += (s, e) => { if (list.SelectedItem != null) name.Text = (string)list.SelectedItem; };
			list.DoubleClick += (s, e) => Dispatch.run(go);
			ok.Click += (s, e) => Dispatch.run(go);
			no.Click += (s, e) => d.setVisible(false);
			d.f.AcceptButton = ok;
			JOptionPane.escape(d);
			d.f.Shown += (s, e) => name.Focus();
			fill();
			d.setSize(520, 400);
			d.setLocationRelativeTo(parent);
			d.setVisible(true);
			d.dispose();
			return r;
		}
	}
}
