// Stand-in for swing-layout's org.jdesktop.layout.GroupLayout, setting the bounds of java.awt components from nested groups.
using System;
using System.Collections.Generic;
using java.awt;
using SD = System.Drawing;

namespace org.jdesktop.layout
{
	// Sizes: -1 default, -2 preferred, 32767 grows. Alignment: LEADING 1, TRAILING 2, BASELINE 3, CENTER 4.
	public class GroupLayout : java.lang.Object, LayoutManager, ILayout
	{
		public const int LEADING = 1, TRAILING = 2, BASELINE = 3, DEFAULT_SIZE = -1, PREFERRED_SIZE = -2;

		private readonly Container host;
		private Group hg, vg;

		public GroupLayout(Container host) { this.host = host; }

		public void setHorizontalGroup(Group group) { hg = group; register(group); }
		public void setVerticalGroup(Group group) { vg = group; register(group); }

		// As in swing-layout, the components of a group are added to the host.
		private void register(Group g)
		{
			var l = new List<Component>();
			g.comps(l);
			foreach (var k in l) if (k.parent != host) host.add(k);
			host.c.PerformLayout();
		}

		public ParallelGroup createParallelGroup(int alignment) { return new ParallelGroup(alignment); }
		public SequentialGroup createSequentialGroup() { return new SequentialGroup(); }

		SD.Size ILayout.pref(Container p) { return new SD.Size(hg == null ? 0 : hg.get(1, true), vg == null ? 0 : vg.get(1, false)); }

		void ILayout.layout(Container p)
		{
			var z = p.c.ClientSize;
			if (hg != null) hg.set(0, z.Width, true);
			if (vg != null) vg.set(0, z.Height, false);
		}

		public abstract class Group : java.lang.Object
		{
			internal int align;
			internal readonly List<Group> kids = new List<Group>();

			// k: 0 minimum, 1 preferred, 2 maximum size along the axis.
			internal abstract int get(int k, bool hz);
			internal abstract void set(int origin, int size, bool hz);
			internal virtual void comps(List<Component> l) { foreach (var g in kids) g.comps(l); }
		}

		// A component (sizes -1 and -2 resolved from the component) or, without one, a gap.
		internal sealed class Spring : Group
		{
			private readonly Component k;
			private readonly int[] v;

			internal Spring(Component k, int min, int pref, int max) { this.k = k; v = new[] { min, pref, max }; }

			internal override int get(int i, bool hz)
			{
				if (k == null) return v[i];
				var p = k.pref();
				int pref = v[1] < 0 ? (hz ? p.Width : p.Height) : v[1];
				if (i == 1 || v[i] == -2) return pref;
				if (v[i] >= 0) return v[i];
				return i == 0 ? (k.grows ? 0 : pref) : (k.grows ? 32767 : pref);
			}

			internal override void set(int origin, int size, bool hz)
			{
				if (k == null) return;
				var b = k.c.Bounds;
				k.c.Bounds = hz ? new SD.Rectangle(origin, b.Y, size, b.Height) : new SD.Rectangle(b.X, origin, b.Width, size);
			}

			internal override void comps(List<Component> l) { if (k != null) l.Add(k); }
		}

		// Children side by side on the axis: each gets the group's size within its own limits, placed by its alignment.
		public class ParallelGroup : Group
		{
			private readonly int a;

			internal ParallelGroup(int alignment) { a = alignment; }

			private ParallelGroup put(int alignment, Group g) { g.align = alignment; kids.Add(g); return this; }

			public ParallelGroup add(Group group) { return put(0, group); }
			public ParallelGroup add(Component component) { return put(0, new Spring(component, -1, -1, -1)); }
			public ParallelGroup add(Component component, int min, int pref, int max) { return put(0, new Spring(component, min, pref, max)); }
			public ParallelGroup add(int alignment, Group group) { return put(alignment, group); }
			public ParallelGroup add(int alignment, Component component) { return put(alignment, new Spring(component, -1, -1, -1)); }

			// A baseline group keeps its children at their preferred sizes (and aligns their centres).
			internal override int get(int k, bool hz)
			{
				int r = 0;
				foreach (var g in kids) r = Math.Max(r, g.get(a == 3 ? 1 : k, hz));
				return r;
			}

			internal override void set(int origin, int size, bool hz)
			{
				foreach (var g in kids)
				{
					int al = g.align != 0 ? g.align : a;
					int z = al == 3 ? g.get(1, hz) : Math.Min(Math.Max(g.get(0, hz), size), g.get(2, hz));
					g.set(al == 2 ? origin + size - z : al >= 3 ? origin + (size - z) / 2 : origin, z, hz);
				}
			}
		}

		// Children one after another on the axis; space above or below the preferred sizes is shared among those that can take it.
		public class SequentialGroup : Group
		{
			internal SequentialGroup() { }

			private SequentialGroup put(Group g) { kids.Add(g); return this; }

			public SequentialGroup add(Group group) { return put(group); }
			public SequentialGroup add(Component component) { return put(new Spring(component, -1, -1, -1)); }
			public SequentialGroup add(Component component, int min, int pref, int max) { return put(new Spring(component, min, pref, max)); }
			public SequentialGroup add(int min, int pref, int max) { return put(new Spring(null, min == -2 ? pref : min, pref, max == -2 ? pref : max)); }
			public SequentialGroup addContainerGap() { return add(10, 10, 10); }
			public SequentialGroup addContainerGap(int pref, int max) { int p = pref < 0 ? 10 : pref; return add(p, p, max < 0 ? p : max); }
			// RELATED 0 (6 px), UNRELATED 1 (12 px).
			// type: LayoutStyle.RELATED 0, UNRELATED 1.
			public SequentialGroup addPreferredGap(int type) { int g = type == 1 ? 12 : 6; return add(g, g, g); }

			internal override int get(int k, bool hz)
			{
				int r = 0;
				foreach (var g in kids) r += g.get(k, hz);
				return Math.Min(r, 32767);
			}

			internal override void set(int origin, int size, bool hz)
			{
				int n = kids.Count, d = size;
				var z = new int[n];
				for (int i = 0; i < n; i++) { z[i] = kids[i].get(1, hz); d -= z[i]; }
				while (d != 0)
				{
					var open = new List<int>();
					for (int i = 0; i < n; i++) if (d > 0 ? z[i] < kids[i].get(2, hz) : z[i] > kids[i].get(0, hz)) open.Add(i);
					if (open.Count == 0) break;
					int share = d / open.Count;
					if (share == 0) share = Math.Sign(d);
					foreach (int i in open)
					{
						int nz = d > 0 ? Math.Min(z[i] + share, kids[i].get(2, hz)) : Math.Max(z[i] + share, kids[i].get(0, hz));
						d -= nz - z[i];
						z[i] = nz;
						if (d == 0 || Math.Sign(d) != Math.Sign(share)) break;
					}
				}
				for (int i = 0; i < n; i++) { kids[i].set(origin, z[i], hz); origin += z[i]; }
			}
		}
	}

	public class LayoutStyle : java.lang.Object
	{
		public const int RELATED = 0, UNRELATED = 1;
	}
}
