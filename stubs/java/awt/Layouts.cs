// Stand-in for java.awt's LayoutManager, BorderLayout, FlowLayout and GridLayout (Java class library), setting the bounds of WinForms controls.
using System;
using SD = System.Drawing;

namespace java.awt
{
	public interface LayoutManager { }

	internal interface ILayout
	{
		void layout(Container p);
		SD.Size pref(Container p);
	}

	// The content pane's layout: North and South at their preferred height, West and East at their preferred width, Center fills the rest.
	internal sealed class BorderLayout : java.lang.Object, LayoutManager, ILayout
	{
		private static Component get(Container p, string s)
		{
			Component r = null;
			// Only North, South, West, East and Center are matched; AWT's relative names such as
			// First or Before place nothing here.
			foreach (var k in p.kids) if (((k.cons as string) ?? "Center") == s) r = k;
			return r;
		}

		private static SD.Size ps(Container p, string s) { var k = get(p, s); return k == null ? SD.Size.Empty : k.pref(); }

		SD.Size ILayout.pref(Container p)
		{
			SD.Size n = ps(p, "North"), s = ps(p, "South"), w = ps(p, "West"), e = ps(p, "East"), c = ps(p, "Center");
			return new SD.Size(Math.Max(Math.Max(n.Width, s.Width), w.Width + c.Width + e.Width), n.Height + s.Height + Math.Max(c.Height, Math.Max(w.Height, e.Height)));
		}

		void ILayout.layout(Container p)
		{
			var r = p.c.ClientRectangle;
			Component k;
			if ((k = get(p, "North")) != null) { int h = k.pref().Height; k.c.SetBounds(r.X, r.Y, r.Width, h); r.Y += h; r.Height -= h; }
			if ((k = get(p, "South")) != null) { int h = k.pref().Height; k.c.SetBounds(r.X, r.Bottom - h, r.Width, h); r.Height -= h; }
			if ((k = get(p, "West")) != null) { int w = k.pref().Width; k.c.SetBounds(r.X, r.Y, w, r.Height); r.X += w; r.Width -= w; }
			if ((k = get(p, "East")) != null) { int w = k.pref().Width; k.c.SetBounds(r.Right - w, r.Y, w, r.Height); r.Width -= w; }
			if ((k = get(p, "Center")) != null) k.c.SetBounds(r.X, r.Y, Math.Max(0, r.Width), Math.Max(0, r.Height));
		}
	}

	public class FlowLayout : java.lang.Object, LayoutManager, ILayout
	{
		public const int RIGHT = 2;
		private readonly int align;

		public FlowLayout(int align) { this.align = align; }

		SD.Size ILayout.pref(Container p)
		{
			int w = 5, h = 0;
			foreach (var k in p.kids) if (k.visible) { var s = k.pref(); w += s.Width + 5; h = Math.Max(h, s.Height); }
			return new SD.Size(w, h + 10);
		}

		// Rows of children at their preferred sizes, wrapped at the width, each row aligned LEFT 0, CENTER 1 or RIGHT 2.
		void ILayout.layout(Container p)
		{
			var ks = p.kids.FindAll(k => k.visible);
			int width = p.c.ClientSize.Width, y = 5, i = 0;
			while (i < ks.Count)
			{
				int j = i, w = 5, h = 0;
				for (; j < ks.Count; j++)
				{
					var s = ks[j].pref();
					if (j > i && w + s.Width + 5 > width) break;
					w += s.Width + 5;
					h = Math.Max(h, s.Height);
				}
				// Any align other than 0 or 2, including AWT's LEADING 3 and TRAILING 4, centres
				// the row.
				int x = align == 0 ? 5 : align == 2 ? width - w + 5 : (width - w) / 2 + 5;
				for (; i < j; i++)
				{
					var s = ks[i].pref();
					ks[i].c.SetBounds(x, y + (h - s.Height) / 2, s.Width, s.Height);
					x += s.Width + 5;
				}
				y += h + 5;
			}
		}
	}

	public class GridLayout : java.lang.Object, LayoutManager, ILayout
	{
		private readonly int rows, cols;

		public GridLayout(int rows, int cols) { this.rows = rows; this.cols = cols; }

		private void dims(Container p, out int r, out int c)
		{
			int n = p.kids.Count;
			r = rows; c = cols;
			if (r > 0) c = (n + r - 1) / r; else r = (n + c - 1) / c;
		}

		SD.Size ILayout.pref(Container p)
		{
			dims(p, out int r, out int c);
			int w = 0, h = 0;
			foreach (var k in p.kids) { var s = k.pref(); w = Math.Max(w, s.Width); h = Math.Max(h, s.Height); }
			return new SD.Size(w * c, h * r);
		}

		void ILayout.layout(Container p)
		{
			dims(p, out int r, out int c);
			if (r == 0 || c == 0) return;
			var z = p.c.ClientSize;
			int w = z.Width / c, h = z.Height / r;
			for (int i = 0; i < p.kids.Count; i++) p.kids[i].c.SetBounds(i % c * w, i / c * h, w, h);
		}
	}
}
