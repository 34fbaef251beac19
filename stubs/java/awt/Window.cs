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
		internal bool modal, gone, hiding;
		private readonly List<WindowListener> wl = new List<WindowListener>();
		private static readonly List<WF.Form> modals = new List<WF.Form>();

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
				if (gone) return;
				e.Cancel = true;
				if (hiding) return;
				foreach (var l in wl.ToArray()) Dispatch.run(() => l.windowClosing(new WindowEvent()));
				setVisible(false);
			};
		}

		public void pack()
		{
			if (prefSet != null) f.Size = pref();
			else f.ClientSize = cp.pref();
		}

		public void dispose() { gone = true; visible = false; f.Dispose(); }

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

		// A modal dialog runs WinForms' own modal loop (dialog keys work there) until it is hidden; the windows under it keep painting.
		public override void setVisible(bool b)
		{
			if (!b)
			{
				visible = false;
				hiding = true;
				try { if (!f.IsDisposed) f.Hide(); } finally { hiding = false; }
				return;
			}
			if (gone || f.Visible) return;
			var o = own == null ? null : own.f;
			if (o != null && !o.IsDisposed && o.Visible)
			{
				if (o.TopMost) f.TopMost = true;
				if (f.Owner == null) f.Owner = o;
			}
			visible = true;
			if (!modal) { f.Show(); f.Activate(); return; }
			if (!filtering) { WF.Application.AddMessageFilter(new Block()); filtering = true; }
			modals.Add(f);
			try { f.ShowDialog(); }
			finally { modals.Remove(f); visible = false; }
		}

		private static bool filtering;

		// While a modal dialog shows, mouse and key input to the other windows is dropped, as in Java.
		private sealed class Block : WF.IMessageFilter
		{
			public bool PreFilterMessage(ref WF.Message m)
			{
				int x = m.Msg;
				if (modals.Count == 0 || !(x >= 0x100 && x <= 0x109 || x >= 0x200 && x <= 0x20E || x >= 0xA1 && x <= 0xA9)) return false;
				var t = WF.Control.FromHandle(m.HWnd);
				while (t != null && !(t is WF.Form)) t = t.Parent;
				return t != null && t != modals[modals.Count - 1];
			}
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
