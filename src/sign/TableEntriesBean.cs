/*
 * Holds a Swing table model together with a list of alias strings as plain get/set properties. The
 * setters store the given references directly, so the caller and this bean share the same list and
 * model objects.
 */
using System;
using System.Collections.Generic;

namespace dalvilin.sign
{
    public class TableEntriesBean : java.lang.Object
    {
        private javax.swing.table.TableModel tableModel;
        [IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
        private java.util.List aliases;

        [IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual java.util.List getAliases()
        {
            return aliases;
        }

        public TableEntriesBean()
            : base()
        {
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setAliases(java.util.List aliases)
        {
            this.aliases = aliases;
        }

        public virtual javax.swing.table.TableModel getTableModel()
        {
            return tableModel;
        }

        public virtual void setTableModel(javax.swing.table.TableModel tableModel)
        {
            this.tableModel = tableModel;
        }
    }
}
