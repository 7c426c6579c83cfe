/*
 * Declares helper types nested in the stock issue voucher form. One is a small holder that tags a
 * DataTable with which of four control kinds it belongs to. Three are static classes of fixed
 * column indices for the product, ledger and cost-center grids, so that code can name a column
 * instead of writing its number.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Core.DocTran;
using ClosedXML.Excel;
namespace WELMERIO.Forms.Transaction
{
    // declarations
    public partial class StockIssueVoucher : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region | ControlInitRef |
        /// <summary>
        /// The holder has no logic. The constructor sets only the enum tag, so ControlDT stays null
        /// until something assigns it.
        /// </summary>
        class ControlInitRef
        {
            public ControlInitRef(SupportedControls scControlRef)
            {
                ControlRef = scControlRef;
            }
            public enum SupportedControls
            {
                DocLevelLedger,
                RowLevelLedger,
                CostCenterList,
                LocationList
            }
            public SupportedControls ControlRef;
            public DataTable ControlDT;
        }
        #endregion
        #region | Product Grid Column Declarations |
        /// <summary>
        /// These are zero-based column positions that run from 0 to 9 without gaps. They are static
        /// readonly fields rather than constants, so their values are read at run time.
        /// </summary>
        static class PDC
        {
            public static readonly int SL = 0;
            public static readonly int BarcodeSearch = 1;
            public static readonly int Product = 2;
            public static readonly int QuantityValue = 3;
            public static readonly int Unit = 4;
            public static readonly int Rate = 5;
            public static readonly int Amount = 6;
            public static readonly int Ledger = 7;
            public static readonly int CostCenter = 8;
            public static readonly int Description = 9;
        }
        #endregion
        #region | Ledger DataGridView Column Declaration |
        /// <summary>
        /// There are five zero-based positions, 0 to 4. Each one must match the column order of the
        /// grid that it indexes.
        /// </summary>
        static class DGVLedger
        {
            public static readonly int Ledger = 0;
            public static readonly int Type = 1;
            public static readonly int Balance = 2;
            public static readonly int CostCenter = 3;
            public static readonly int ID = 4;
        }
        #endregion
        #region | CostCenter DataGridView Column Declaration |
        static class DGVCostCenter
        {
            public static readonly int Name = 0;
            public static readonly int ID = 1;
        }
        #endregion
    }
}
