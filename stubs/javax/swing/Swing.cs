// Stand-in for javax.swing's components, frames and dialogs (Java class library), each over a System.Windows.Forms control.
using System;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using SD = System.Drawing;
using WF = System.Windows.Forms;

namespace javax.swing
{
	public class JComponent : Container
	{
		private static WF.ToolTip tip;

		internal JComponent(WF.Control c, LayoutManager l) : base(c, l) { }

		public void setToolTipText(string s) { (tip ?? (tip = new WF.ToolTip())).SetToolTip(c, s); }

		public void setOpaque(bool b) { opaque = b; c.BackColor = b && bg != null ? bg.c : SD.Color.Empty; }
	}

	public class JPanel : JComponent
	{
		public JPanel() : this(new FlowLayout(1)) { }
		public JPanel(LayoutManager layout) : base(new LP(), layout) { }
	}

	public class JLayeredPane : JComponent
	{
		public static readonly object DEFAULT_LAYER = 0;

		public JLayeredPane() : base(new LP(), null) { }
	}

	public class JLabel : JComponent
	{
		private WF.Label l { get { return (WF.Label)c; } }

		public JLabel() : this("") { }

		public JLabel(string text) : base(new WF.Label { UseMnemonic = false, AutoEllipsis = true, TextAlign = SD.ContentAlignment.MiddleLeft, ImageAlign = SD.ContentAlignment.MiddleLeft }, null)
		{
			c.Text = text;
			opaque = false;
		}

		public void setText(string s) { c.Text = s; }
		public void setIcon(Icon icon) { l.Image = ((ImageIcon)icon).img; }

		// SwingConstants: CENTER 0, LEFT 2, RIGHT 4.
		public const int RIGHT = 4;

		/// <summary>
		/// Any value other than 0 or 4 aligns left here, so TRAILING (11) gives left in a
		/// left-to-right layout, unlike Swing, which aligns it right and throws
		/// IllegalArgumentException for values outside LEFT, CENTER, RIGHT, LEADING and TRAILING.
		/// </summary>
		public void setHorizontalAlignment(int a)
		{
			var al = a == 4 ? SD.ContentAlignment.MiddleRight : a == 0 ? SD.ContentAlignment.MiddleCenter : SD.ContentAlignment.MiddleLeft;
			l.TextAlign = al;
			l.ImageAlign = al;
		}

		internal override bool grows { get { return false; } }

		internal override SD.Size prefImpl()
		{
			var t = c.Text.Length > 0 ? measure(c.Text, 8, 4) : SD.Size.Empty;
			var i = l.Image;
			// Mono's Label leaves out an image that fills it exactly, hence the extra pixels.
			return i == null ? t : new SD.Size(i.Width + t.Width + 2, Math.Max(i.Height + 2, t.Height));
		}
	}

	public class AbstractButton : JComponent
	{
		private string cmd;

		internal AbstractButton(WF.Control c) : base(c, null) { }

		public void setText(string s) { c.Text = s; }
		public void setActionCommand(string s) { cmd = s; }
		public void addActionListener(ActionListener l) { c.Click += (s, e) => Dispatch.run(() => l.actionPerformed(new ActionEvent(this, cmd ?? c.Text))); }

		internal override bool grows { get { return false; } }

		internal override SD.Size prefImpl() { var t = measure(c.Text, 30, 10); return new SD.Size(t.Width, Math.Max(t.Height, 23)); }
	}

	public class JButton : AbstractButton
	{
		public JButton() : this("") { }
		public JButton(string text) : base(new WF.Button { UseMnemonic = false, UseVisualStyleBackColor = true }) { c.Text = text; }
	}

	public class JTextField : javax.swing.text.JTextComponent
	{
		private readonly int cols;
		private string cmd;

		public JTextField(int columns) : this(new WF.TextBox(), columns) { }
		internal JTextField(WF.TextBox t, int columns) : base(t) { cols = columns; }

		// Enter fires the action, with the action command or else the text.
		public void addActionListener(ActionListener l)
		{
			c.PreviewKeyDown += (s, e) => { if (e.KeyCode == WF.Keys.Enter) e.IsInputKey = true; };
			c.KeyDown += (s, e) =>
			{
				if (e.KeyCode != WF.Keys.Enter) return;
				e.SuppressKeyPress = true;
				Dispatch.run(() => l.actionPerformed(new ActionEvent(this, cmd ?? c.Text)));
			};
		}

		public void setActionCommand(string s) { cmd = s; }

		internal override bool grows { get { return false; } }

		/// <summary>
		/// With zero columns the width here is 8 pixels whatever the text holds, unlike Swing,
		/// which then sizes the field to its text.
		/// </summary>
		internal override SD.Size prefImpl() { return new SD.Size(cols * measure("m", 0, 0).Width + 8, ((WF.TextBox)c).PreferredHeight); }
	}

	public class JPasswordField : JTextField
	{
		public JPasswordField() : base(new WF.TextBox { PasswordChar = '*' }, 0) { }

		public char[] getPassword() { return c.Text.ToCharArray(); }
	}

	public class JTextArea : javax.swing.text.JTextComponent
	{
		private int cols, rows;

		public JTextArea() : base(new WF.TextBox { Multiline = true, WordWrap = false, AcceptsReturn = true }) { }

		public void setColumns(int n) { cols = n; }
		public void setRows(int n) { rows = n; }

		internal override SD.Size prefImpl()
		{
			SD.Size m = measure("m", 0, 0), t = measure(c.Text, 0, 0);
			return new SD.Size(Math.Max(cols * m.Width, t.Width) + 8, Math.Max(rows * c.Font.Height, t.Height) + 8);
		}
	}

	public class JScrollPane : JComponent
	{
		public JScrollPane() : base(new LP { BorderStyle = WF.BorderStyle.FixedSingle }, null) { }

		// The views used here (text areas, tables) scroll themselves, so the view fills the pane.
		public void setViewportView(Component view)
		{
			removeAll();
			if (view.parent != null) view.parent.remove(view);
			kids.Add(view);
			view.parent = this;
			view.c.Dock = WF.DockStyle.Fill;
			// Both scroll bars stay shown on a text area, unlike a Swing scroll pane, whose
			// default policy shows each one only when needed.
			if (view.c is WF.TextBox t) t.ScrollBars = WF.ScrollBars.Both;
			c.Controls.Add(view.c);
		}

		internal override SD.Size prefImpl() { return kids.Count == 0 ? new SD.Size(20, 20) : kids[0].pref() + new SD.Size(4, 4); }
	}

	public class JFrame : Frame
	{
		public JFrame() : this("") { }
		public JFrame(string title) { f.Text = title ?? ""; }

		public Container getContentPane() { return cp; }
	}

	public class JDialog : Dialog
	{
		public JDialog(Frame owner) : base(owner, "", false) { }
		public JDialog(Frame owner, string title, bool modal) : base(owner, title, modal) { }
		protected JDialog(SerializationInfo info, StreamingContext context) : base(null, "", false) { }
		internal JDialog(Window owner, string title, bool modal) : base(owner, title, modal) { }

		public Container getContentPane() { return cp; }
	}

	public class JApplet : java.applet.Applet
	{
		public JApplet() { }
		protected JApplet(SerializationInfo info, StreamingContext context) { }
	}

	public interface Icon { }

	public class ImageIcon : java.lang.Object, Icon
	{
		internal SD.Image img;

		public ImageIcon(java.net.URL location) { img = java.awt.Image.read(location); }
		/// <summary>
		/// The description is dropped, unlike Swing, which keeps it for getDescription.
		/// </summary>
		public ImageIcon(java.net.URL location, string description) : this(location) { }
	}

	public abstract class LookAndFeel : java.lang.Object { }

	// Setting a look and feel changes nothing here: WinForms draws the controls.
	public static class UIManager
	{
		public static void setLookAndFeel(LookAndFeel laf) { }
	}

	public class UnsupportedLookAndFeelException : java.lang.Exception
	{
		public UnsupportedLookAndFeelException(string s) : base(s) { }
	}

	public interface ListSelectionModel { void setSelectionMode(int selectionMode); }
}
