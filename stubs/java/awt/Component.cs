// Stand-in for java.awt.Component and java.awt.Container (Java class library), each wrapping a System.Windows.Forms control.
using System;
using System.Collections.Generic;
using java.awt.@event;
using SD = System.Drawing;
using WF = System.Windows.Forms;

namespace java.awt
{
	public class Component : java.lang.Object
	{
		internal WF.Control c;
		internal Container parent;
		internal bool visible = true, opaque = true;
		internal Dimension prefSet;
		internal Color bg;
		internal object cons;

		internal Component(WF.Control c) { this.c = c; }

		internal SD.Size pref() { return prefSet != null ? new SD.Size(prefSet.width, prefSet.height) : prefImpl(); }
		internal virtual SD.Size prefImpl() { return c.GetPreferredSize(SD.Size.Empty); }
		// Whether GroupLayout may stretch or shrink it when its sizes are left at the default (Swing's minimum and maximum sizes).
		internal virtual bool grows { get { return false; } }
		internal SD.Size measure(string s, int w, int h)
		{
			var z = string.IsNullOrEmpty(s) ? SD.Size.Empty : WF.TextRenderer.MeasureText(s, c.Font, SD.Size.Empty, WF.TextFormatFlags.NoPadding);
			return new SD.Size(z.Width + w, z.Height + h);
		}

		public int getWidth() { return c.Width; }
		public int getHeight() { return c.Height; }
		public Dimension getSize() { return new Dimension(c.Width, c.Height); }
		public bool isVisible() { return visible; }
		public virtual void setVisible(bool b) { visible = b; c.Visible = b; }
		public void setFocusable(bool b) { c.TabStop = b; }
		public void setBounds(int x, int y, int w, int h) { c.SetBounds(x, y, w, h); }
		public void setFont(Font f) { c.Font = f.f; }
		public void setBackground(Color col) { bg = col; if (opaque) c.BackColor = col.c; }
		public void setSize(int w, int h) { c.Size = new SD.Size(w, h); }
		public void setLocation(int x, int y) { c.Location = new SD.Point(x, y); }
		public void setPreferredSize(Dimension d) { prefSet = d; }

		public void addMouseListener(MouseListener l)
		{
			// Only click, press and release are forwarded, each with an empty MouseEvent;
			// mouseEntered and mouseExited are never called, unlike AWT.
			c.MouseClick += (s, e) => Dispatch.run(() => l.mouseClicked(new MouseEvent()));
			c.MouseDown += (s, e) => Dispatch.run(() => l.mousePressed(new MouseEvent()));
			c.MouseUp += (s, e) => Dispatch.run(() => l.mouseReleased(new MouseEvent()));
		}

		public void addKeyListener(KeyListener l)
		{
			c.PreviewKeyDown += (s, e) => { if (e.KeyCode == WF.Keys.Enter || e.KeyCode == WF.Keys.Escape) e.IsInputKey = true; };
			// Only keyPressed is ever called, never keyReleased or keyTyped; Enter and Escape are
			// first marked as input keys so the control gets KeyDown for them.
			c.KeyDown += (s, e) => Dispatch.run(() => l.keyPressed(new KeyEvent(this, e.KeyCode == WF.Keys.Enter ? KeyEvent.VK_ENTER : (int)e.KeyCode)));
		}
	}

	public class Container : Component
	{
		internal List<Component> kids = new List<Component>();
		internal LayoutManager layout;
		private bool busy;

		internal Container(WF.Control c, LayoutManager l) : base(c) { layout = l; if (c is LP p) p.o = this; }

		internal override SD.Size prefImpl() { return layout is ILayout l ? l.pref(this) : c.Size; }
		internal override bool grows { get { return true; } }

		internal void doLayout()
		{
			if (!(layout is ILayout l) || busy) return;
			busy = true;
			try { l.layout(this); } finally { busy = false; }
		}

		public Component add(Component k) { addImpl(k, null, -1); return k; }
		public void add(Component k, object constraints) { addImpl(k, constraints, -1); }
		public Component add(string name, Component k) { addImpl(k, name, -1); return k; }
		public Component add(Component k, int index) { addImpl(k, null, index); return k; }

		internal virtual void addImpl(Component k, object cons, int i)
		{
			if (k.parent != null) k.parent.remove(k);
			k.parent = this;
			k.cons = cons;
			// An index out of range puts the child at the end, where AWT throws
			// IllegalArgumentException.
			if (i < 0 || i > kids.Count) i = kids.Count;
			kids.Insert(i, k);
			c.Controls.Add(k.c);
			c.Controls.SetChildIndex(k.c, i);
			c.PerformLayout();
		}

		public void remove(Component k) { int i = kids.IndexOf(k); if (i >= 0) removeImpl(i); }

		internal virtual void removeImpl(int i)
		{
			var k = kids[i];
			kids.RemoveAt(i);
			c.Controls.Remove(k.c);
			k.parent = null;
			c.PerformLayout();
		}

		public void removeAll() { for (int i = kids.Count - 1; i >= 0; i--) removeImpl(i); }

		public void setLayout(LayoutManager mgr) { layout = mgr; c.PerformLayout(); }
	}

	// The panel behind a Container: runs the Java layout manager whenever WinForms lays it out.
	internal sealed class LP : WF.Panel
	{
		internal Container o;
		internal LP() { Size = SD.Size.Empty; }
		protected override void OnLayout(WF.LayoutEventArgs e) { base.OnLayout(e); if (o != null) o.doLayout(); }
	}

	// Java's event thread rule: an exception thrown by a listener is printed and the window goes on.
	internal static class Dispatch
	{
		internal static void run(Action a)
		{
			try { a(); }
			catch (Exception e) { java.lang.Throwable.instancehelper_printStackTrace(e); }
		}

		internal static Window windowOf(Component k)
		{
			while (k != null && !(k is Window)) k = k.parent;
			return (Window)k;
		}
	}
}
