// Stand-in for javax.swing.JTabbedPane and JTable (Java class library), over WinForms TabControl and ListView.
using System;
using System.Collections.Generic;
using java.awt;
using javax.swing.@event;
using javax.swing.table;
using SD = System.Drawing;
using WF = System.Windows.Forms;

namespace javax.swing
{
	// Only the selected tab's component is visible (isVisible), as in Swing; a disabled tab cannot be selected.
	public class JTabbedPane : JComponent
	{
		private readonly List<bool> enabled = new List<bool>();
		private bool prog;
		private WF.TabControl t { get { return (WF.TabControl)c; } }

		public JTabbedPane() : base(new WF.TabControl(), null)
		{
			t.Selecting += (s, e) => { if (!prog && e.TabPageIndex >= 0 && !enabled[e.TabPageIndex]) e.Cancel = true; };
			t.SelectedIndexChanged += (s, e) => sync();
		}

		private void sync() { for (int i = 0; i < kids.Count; i++) kids[i].visible = i == t.SelectedIndex; }

		public void addTab(string title, Component component) { addImpl(component, title, -1); }

		internal override void addImpl(Component k, object cons, int i)
		{
			if (k.parent != null) k.parent.remove(k);
			k.parent = this;
			if (i < 0 || i > kids.Count) i = kids.Count;
			var p = new WF.TabPage(cons as string ?? "");
			k.c.Dock = WF.DockStyle.Fill;
			p.Controls.Add(k.c);
			kids.Insert(i, k);
			enabled.Insert(i, true);
			t.TabPages.Insert(i, p);
			sync();
		}

		internal override void removeImpl(int i)
		{
			kids[i].parent = null;
			kids.RemoveAt(i);
			enabled.RemoveAt(i);
			t.TabPages.RemoveAt(i);
			sync();
		}

		public void setEnabledAt(int index, bool b) { enabled[index] = b; t.TabPages[index].Enabled = b; }

		public void setSelectedIndex(int index)
		{
			if (index < -1 || index >= kids.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Tab count: " + kids.Count, null);
			prog = true;
			try { t.SelectedIndex = index; } finally { prog = false; }
			sync();
		}

		public void addChangeListener(ChangeListener l) { t.SelectedIndexChanged += (s, e) => Dispatch.run(() => l.stateChanged(new ChangeEvent())); }

		internal override SD.Size prefImpl()
		{
			int w = 0, h = 0;
			foreach (var k in kids) { var s = k.pref(); w = Math.Max(w, s.Width); h = Math.Max(h, s.Height); }
			return new SD.Size(w + 8, h + 30);
		}
	}

	// Shows the model's columns and rows, read-only, selecting whole rows.
	public class JTable : JComponent
	{
		private TableModel model;
		private WF.ListView v { get { return (WF.ListView)c; } }

		public JTable() : base(new WF.ListView { View = WF.View.Details, FullRowSelect = true, HideSelection = false, GridLines = true }, null)
		{
			c.Resize += (s, e) => widths();
		}

		/// <summary>
		/// A null model throws NullReferenceException in fill here, unlike Swing, which throws
		/// IllegalArgumentException.
		/// </summary>
		public void setModel(TableModel dataModel)
		{
			if (model is AbstractTableModel a) a.changed -= fill;
			model = dataModel;
			// Only an AbstractTableModel's changes refresh the table, since only it raises
			// changed; Swing listens to any model through TableModelListener.
			if (model is AbstractTableModel b) b.changed += fill;
			fill();
		}

		private void fill()
		{
			v.BeginUpdate();
			v.Items.Clear();
			v.Columns.Clear();
			int n = model.getColumnCount();
			for (int j = 0; j < n; j++) v.Columns.Add(model.getColumnName(j));
			for (int i = 0; n > 0 && i < model.getRowCount(); i++)
			{
				var it = new WF.ListViewItem(str(model.getValueAt(i, 0)));
				for (int j = 1; j < n; j++) it.SubItems.Add(str(model.getValueAt(i, j)));
				v.Items.Add(it);
			}
			v.EndUpdate();
			widths();
		}

		private static string str(object o) { return o == null ? "" : java.lang.Object.instancehelper_toString(o); }

		private void widths()
		{
			int n = v.Columns.Count;
			foreach (WF.ColumnHeader h in v.Columns) h.Width = Math.Max(20, (v.ClientSize.Width - WF.SystemInformation.VerticalScrollBarWidth - 4) / n);
		}

		public int getSelectedRow() { return v.SelectedIndices.Count == 0 ? -1 : v.SelectedIndices[0]; }
		/// <summary>
		/// SINGLE_INTERVAL_SELECTION (1) allows any set of rows here, unlike Swing, which keeps
		/// that selection one unbroken run.
		/// </summary>
		public void setSelectionMode(int selectionMode) { v.MultiSelect = selectionMode != 0; }
		public JTableHeader getTableHeader() { return new JTableHeader(v); }
		public TableColumnModel getColumnModel() { return new ColumnModel(); }

		internal override SD.Size prefImpl() { return new SD.Size(75 * v.Columns.Count, 16 * (v.Items.Count + 1)); }

		// Column selection is off in a JTable by default, so the column selection mode changes nothing.
		private sealed class ColumnModel : java.lang.Object, TableColumnModel, ListSelectionModel
		{
			public ListSelectionModel getSelectionModel() { return this; }
			public void setSelectionMode(int selectionMode) { }
		}
	}
}
