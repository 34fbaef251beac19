// Stand-in for javax.swing.table's TableModel, AbstractTableModel, DefaultTableModel, JTableHeader and TableColumnModel (Java class library).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using WF = System.Windows.Forms;

namespace javax.swing.table
{
	public interface TableModel
	{
		int getRowCount();
		int getColumnCount();
		string getColumnName(int column);
		object getValueAt(int row, int column);
	}

	public abstract class AbstractTableModel : java.lang.Object, TableModel
	{
		internal event Action changed;

		internal void fire() { if (changed != null) changed(); }

		public abstract int getRowCount();
		public abstract int getColumnCount();
		public abstract object getValueAt(int row, int column);

		// Spreadsheet names: A, B, ..., Z, AA, ...
		public virtual string getColumnName(int column)
		{
			string s = "";
			for (; column >= 0; column = column / 26 - 1) s = (char)('A' + column % 26) + s;
			return s;
		}

		public virtual bool isCellEditable(int row, int column) { return false; }
	}

	public class DefaultTableModel : AbstractTableModel
	{
		private readonly List<object> cols = new List<object>();
		private readonly List<List<object>> rows = new List<List<object>>();

		public DefaultTableModel() { }

		protected DefaultTableModel(SerializationInfo info, StreamingContext context) { }

		public DefaultTableModel(object[][] data, object[] columnNames)
		{
			cols.AddRange(columnNames);
			// A null data or column array throws here, unlike Swing, which takes it as no rows or
			// no columns.
			foreach (var r in data) addRow(r);
		}

		public void addColumn(object columnName)
		{
			cols.Add(columnName);
			foreach (var r in rows) r.Add(null);
			fire();
		}

		// The row is cut or padded with nulls to the column count.
		public void addRow(object[] rowData)
		{
			var r = new List<object>(rowData ?? new object[0]);
			if (r.Count > cols.Count) r.RemoveRange(cols.Count, r.Count - cols.Count);
			while (r.Count < cols.Count) r.Add(null);
			rows.Add(r);
			fire();
		}

		public override int getRowCount() { return rows.Count; }
		public override int getColumnCount() { return cols.Count; }
		public override object getValueAt(int row, int column) { return rows[row][column]; }
		public override string getColumnName(int column) { return cols[column] == null ? base.getColumnName(column) : java.lang.Object.instancehelper_toString(cols[column]); }
		public override bool isCellEditable(int row, int column) { return true; }
	}

	public class JTableHeader : java.lang.Object
	{
		private readonly WF.ListView v;

		internal JTableHeader(WF.ListView v) { this.v = v; }

		public void setReorderingAllowed(bool b) { v.AllowColumnReorder = b; }
	}

	public interface TableColumnModel { javax.swing.ListSelectionModel getSelectionModel(); }
}
