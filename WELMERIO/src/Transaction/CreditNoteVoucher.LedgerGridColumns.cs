/*
 * Part of the credit note voucher form that gives names to the four column positions, 0 to 3, that
 * DGVLedger lists, so cells can be looked up by a name instead of a bare number.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Module;
using WELMERIO.SQL.Script;
using Cursors = System.Windows.Forms.Cursors;

namespace WELMERIO.Forms.Transaction {
    public
        partial class CreditNoteVoucher : FormExtended {
        #region enums

        /// <summary>
        /// Each value is a zero-based column index, and no two columns share one; changing a number
        /// changes which column every lookup through that name reads.
        /// </summary>
        private static class DGVLedger {
            public static readonly int Ledger = 0;
            public static readonly int Type = 1;
            public static readonly int Balance = 2;
            public static readonly int ID = 3;
        }

        #endregion
    }
}
