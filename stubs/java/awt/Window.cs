// Stand-in for java.awt.Window, Frame and Dialog (Java class library), over System.Windows.Forms.Form; a modal dialog blocks in WinForms' modal loop.
using System;
using System.Collections.Generic;
using java.awt.@event;
using SD = System.Drawing;
using WF = System.Windows.Forms;

namespace java.awt
{
	public class Window : Container
	{
		internal WF.Form f;
		internal Window own;
		internal Container cp;
		internal bool modal, gone;
		private bool inModal, ending;
		private readonly List<WindowListener> wl = new List<WindowListener>();

		internal Window(Window owner) : base(new WF.Form(), null)
		{
			own = owner;
			visible = false;
			f = (WF.Form)c;
			f.StartPosition = WF.FormStartPosition.Manual;
			f.AutoScaleMode = WF.AutoScaleMode.None;
			f.Location = SD.Point.Empty;
			cp = new Container(new LP(), new BorderLayout()) { parent = this };
			cp.c.Dock = WF.DockStyle.Fill;
			f.Controls.Add(cp.c);
			// The title-bar close button: windowClosing listeners, then hide (HIDE_ON_CLOSE).
			f.FormClosing += (s, e) =>
			{
				if (gone || ending) return;
				foreach (var l in wl.ToArray()) Dispatch.run(() => l.windowClosing(new WindowEvent()));
				// A modal dialog is let close (which ends its loop and hides it); any other window is hidden instead.
				if (inModal) { visible = false; ending = true; return; }
				e.Cancel = true;
				setVisible(false);
			};
		}

		public void pack()
		{
			if (prefSet != null) f.Size = pref();
			else f.ClientSize = cp.pref();
		}

		public void dispose() { setVisible(false); gone = true; if (!inModal) f.Dispose(); }

		public void addWindowListener(WindowListener l) { wl.Add(l); }

		public void setLocationRelativeTo(Component k)
		{
			var r = WF.Screen.PrimaryScreen.WorkingArea;
			var scr = r;
			if (k is Window w && w.f.Visible) r = w.f.Bounds;
			else if (k != null && !(k is Window) && k.c.Visible && k.c.IsHandleCreated) r = k.c.RectangleToScreen(k.c.ClientRectangle);
			f.Location = new SD.Point(Math.Max(scr.X, r.X + (r.Width - f.Width) / 2), Math.Max(scr.Y, r.Y + (r.Height - f.Height) / 2));
		}

		public void setAlwaysOnTop(bool b) { f.TopMost = b; }

		// A modal dialog runs WinForms' modal loop (other windows are disabled but keep painting, dialog keys work) until it is
		// hidden; ending that loop through DialogResult (not Hide) lets Mono enable the other windows again.
		public override void setVisible(bool b)
		{
			if (b)
			{
				if (gone || f.Visible) return;
				var o = own == null ? null : own.f;
				if (o != null && !o.IsDisposed && o.Visible)
				{
					if (o.TopMost) f.TopMost = true;
					if (f.Owner == null) f.Owner = o;
				}
				visible = true;
				if (!modal) { f.Show(); f.Activate(); return; }
				inModal = true;
				try { f.ShowDialog(); }
				finally { inModal = ending = visible = false; if (gone) f.Dispose(); }
				return;
			}
			visible = false;
			if (inModal) { ending = true; f.DialogResult = WF.DialogResult.Cancel; }
			else if (!f.IsDisposed) f.Hide();
		}
	}

	public class Frame : Window
	{
		internal Frame() : base(null) { }

		public void setResizable(bool b)
		{
			f.FormBorderStyle = b ? WF.FormBorderStyle.Sizable : WF.FormBorderStyle.FixedSingle;
			f.MaximizeBox = b;
		}

		public void setIconImage(Image i) { if (i.img != null) f.Icon = SD.Icon.FromHandle(new SD.Bitmap(i.img, 32, 32).GetHicon()); }
	}

	public class Dialog : Window
	{
		internal Dialog(Window owner, string title, bool modal) : base(owner)
		{
			f.Text = title ?? "";
			this.modal = modal;
			f.MinimizeBox = false;
			f.MaximizeBox = false;
		}

		public void setModal(bool b) { modal = b; }
		public void setTitle(string s) { f.Text = s ?? ""; }
	}
}
