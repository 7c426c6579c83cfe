using System;
using System.Data;

namespace WELMERIO.Module.POS.Controls
{
    /// <summary>
    /// Data set behind the sale grid. ItemGridDataTable holds one line per product row, with the
    /// quantity in primary units and the flags the promotion schemes set; iGridRowIndex ties each
    /// line (and every line split from it) to its row in the sale grid.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]
    internal class GridDataDS : DataSet
    {
        public GridDataDS()
        {
            DataSetName = "GridDataDS";
            Tables.Add(new ItemGridDataTable());
        }

        internal class ItemGridDataTable : DataTable
        {
            public ItemGridDataTable() : base("ItemGrid")
            {
                Columns.Add("iGridRowIndex", typeof(int));
                Columns.Add("iProductID", typeof(long));
                Columns.Add("iPGroupID", typeof(long));
                Columns.Add("iSGroupID", typeof(long));
                Columns.Add("dMainQuantityValue", typeof(double));
                Columns.Add("dMainQuantityPU", typeof(double));
                Columns.Add("dItemUnitConvFactor", typeof(double));
                Columns.Add("dRate", typeof(double));
                Columns.Add("sSchemeDetails", typeof(string));
                Columns.Add("bolPromotionApplied", typeof(bool)).DefaultValue = false;
            }

            public ItemGridRow NewItemGridRow()
            {
                return (ItemGridRow)NewRow();
            }

            public void AddItemGridRow(ItemGridRow row)
            {
                Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ItemGridRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ItemGridRow);
            }
        }

        internal class ItemGridRow : DataRow
        {
            internal ItemGridRow(DataRowBuilder rb) : base(rb) { }
        }
    }
}
