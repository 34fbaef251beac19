/*
 * Defines two DefaultTableModel subclasses that work the same way. Each refuses editing of every
 * cell while keeping all of DefaultTableModel's row and column handling.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace dalvilin.sign
{
    [System.Serializable]
    internal sealed class ReadOnlyTableModel : javax.swing.table.DefaultTableModel
    {

        internal ReadOnlyTableModel()
            : base()
        {
        }

        /// <summary>
        /// Returns false for every row and column, so a JTable using this model never starts a cell
        /// editor.
        /// </summary>
        public override bool isCellEditable(int row, int column)
        {
            return false;
        }

        /// <summary>
        /// Serialization constructor that passes the stored state straight to the base model.
        /// </summary>
        [HideFromJava]
        protected ReadOnlyTableModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

	
    [System.Serializable]
    internal sealed class ReadOnlyAliasTableModel : javax.swing.table.DefaultTableModel
    {

        internal ReadOnlyAliasTableModel()
            : base()
        {
        }

        /// <summary>
        /// Same rule as ReadOnlyTableModel: no cell is ever editable.
        /// </summary>
        public override bool isCellEditable(int row, int column)
        {
            return false;
        }

        [HideFromJava]
        protected ReadOnlyAliasTableModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
