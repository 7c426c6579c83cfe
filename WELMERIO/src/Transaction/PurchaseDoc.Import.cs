using System.Collections.Generic;
using System.Windows.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using static WELMERIO.Core.Util.StructProvider;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc
    {
        /// <summary>
        /// Reads products and quantities by barcode from an Excel workbook and loads them as new
        /// rows through bgwLoadControlData.
        /// </summary>
        private void ShowExcelImportDialog()
        {
            if (bgwLoadControlData.IsBusy) return;

            using (ProductImportBarcodeQtyExcelDialog dlg = new ProductImportBarcodeQtyExcelDialog(_theme))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK || dlg.ImportedData == null || dlg.ImportedData.Rows.Count == 0) return;

                PartyType ptParty = (rcmbPartyLedger.TagInt1 == 1) ? PartyType.DebtorsCredits : PartyType.CashBank;
                Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
                dic.Add(TranDocControl.BulkProductDetailsCache, new SelectedBulkProductDetails(GetCurrentPartyLedgerID(), ptParty,
                    dtpDocDate.Value, "PurchaseDiscountMaster", "PurchaseTaxMaster", dlg.ImportedData));
                RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
            }
        }

        /// <summary>
        /// Lists the party's pending purchase order rows; the rows ticked to take are loaded as new
        /// rows through bgwLoadControlData. The dialog is kept, so the same party keeps its ticks.
        /// </summary>
        private void ShowOrderDialog()
        {
            if (bgwLoadControlData.IsBusy) return;

            if (_frmOrderProdSelDlg == null)
            {
                _frmOrderProdSelDlg = new OrderProductSelectionDialog(DocumentType.Purchase, _theme);
            }

            long iPartyID = GetCurrentPartyLedgerID();
            _frmOrderProdSelDlg.SetPartyOrderParam(iPartyID, null);
            if (_frmOrderProdSelDlg.ShowDialog(this) != DialogResult.OK || !_frmOrderProdSelDlg.HasTakeRow()) return;

            Dictionary<TranDocControl, object> dic = new Dictionary<TranDocControl, object>();
            dic.Add(TranDocControl.OrderSelectionProductDetailsCache, new SelectedBulkOrderProductDetails(iPartyID,
                dtpDocDate.Value, "PurchaseDiscountMaster", "PurchaseTaxMaster", _frmOrderProdSelDlg.ResultView));
            RunBackgroundWorker("", false, true, bgwLoadControlData, dic);
        }
    }
}
