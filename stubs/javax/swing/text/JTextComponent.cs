// Stand-in for javax.swing.text.JTextComponent (Java class library), over a WinForms TextBox.
using SD = System.Drawing;
using WF = System.Windows.Forms;

namespace javax.swing.text
{
	public class JTextComponent : javax.swing.JComponent
	{
		internal JTextComponent(WF.TextBox t) : base(t, null) { }

		public void setText(string t) { c.Text = t ?? ""; }
		public string getText() { return c.Text; }

		// A read-only text stays white, as in Swing.
		public void setEditable(bool b) { ((WF.TextBox)c).ReadOnly = !b; c.BackColor = SD.SystemColors.Window; }
	}
}
