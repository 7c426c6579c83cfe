/*
 * Builds and tears down the purchase order document form. The constructor turns the current user's
 * privileges into flags that enable or hide the add, edit and delete buttons, and chooses
 * single-document mode when it gets a positive ID. Form_Load sizes the window, maps the product
 * grid columns into PDC, copies company settings into fields and prepares the column and tab skip
 * arrays from saved preferences. Form_Shown then starts the startup background worker, and
 * Form_FormClosed disposes the dialogs and, outside single-document mode, writes the user
 * preferences back. Key handling, closing checks, document search and product row loading are
 * passed to DocumentMethods or to background workers.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using static WELMERIO.Core.Util.StructProvider;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseOrderDoc
    {
        /// <summary>
        /// Batch order dialog; Form_FormClosed disposes it if it was created.
        /// </summary>
        private BatchOrderDialog _frmBatchOrderDlg;
        // Row IDs of saved rows deleted while editing; the update removes them from the document.
        private readonly List<string> _lstRowIDListMarkDeleted = new List<string>();

        /// <summary>
        /// Writes the sum of the product value column with two decimals, so values 10.5 and 2 show
        /// as "12.50". The column index comes from PDC, which is only set in Form_Load.
        /// </summary>
        private void UpdateEstimateTotal()
        {
            lblEstimateAmount.Text = String.Format("{0:0.00}", DGVUtil.GetDGVColumnSum(dgvProducts, PDC.ProductValue));
        }

        /// <summary>
        /// Walks the tab pages upward from iStartTabIndex and jumps over pages flagged in
        /// _bolArrTabPageSkip. It selects the first page that is not skipped and focuses that
        /// page's first tab-stop control. Example: with 4 pages and a start of 2, if page 2 is
        /// skipped and page 3 is not, page 3 is selected.
        /// </summary>
        private void FocusNextTabPageOrSavePrintButton(int iStartTabIndex)
        {
            for (; iStartTabIndex >= 0 && iStartTabIndex < tabControl.TabPages.Count; iStartTabIndex++)
            {
                // Pages beyond the end of the skip array count as not skipped.
                if (iStartTabIndex < _bolArrTabPageSkip.Length && _bolArrTabPageSkip[iStartTabIndex]) continue;
                tabControl.SelectedIndex = iStartTabIndex;
                // Searches forward for tab-stop controls, including nested ones, without wrapping,
                // so focus lands on the first usable control of the page.
                tabControl.TabPages[iStartTabIndex].SelectNextControl(null, true, true, true, false);
                return;
            }
            // Reached when the start index is out of range or every remaining page is skipped. The
            // company's default save action then decides between save and save-and-print.
            DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.PurchaseOrderDefaultSaveActionIndex);
        }

        /// <summary>
        /// An ID of 0 opens the form in browsing mode, not single-document mode.
        /// </summary>
        public PurchaseOrderDoc() : this(0) { }
        public PurchaseOrderDoc(long iDocID)
        {
            InitializeComponent();
            // The product picker's virtual grid asks its cells from the product cache.
            rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(rcmbProducts_DataGridsObject_CellValueNeeded);
            UserPrivilege uP = Program.CurrentUser;
            // The base document privilege decides whether the document can be used at all. The
            // add, edit and delete flags below are also false whenever the program is read-only.
            EnableDisableDocument(uP.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseOrderDoc));
            _bolDateChangePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseOrderDocDateChange);
            _bolAddPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseOrderDocAdd) && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseOrderDocEdit) && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseOrderDocDelete) && !Program.IsProgramReadOnly;
            FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
            FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
            FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

            _iSingleModeDocID = iDocID;
            // Only a positive ID turns on single-document mode. Every instance starts in
            // ReadRecord mode.
            _bolSingleDocMode = iDocID > 0;
            _fmCurrentFormMode = FormMode.ReadRecord;
        }

        /// <summary>
        /// If any step throws, the error is shown and logged and the remaining setup steps are
        /// skipped. The finally block always restores the default cursor.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetPreferenceStyle();
                // Outside single-document mode the form takes the parent's client size, so Parent
                // must already be set.
                if (_bolSingleDocMode)
                    WindowState = FormWindowState.Maximized;
                else
                    Size = Parent.ClientSize;

                // The loader is re-parented to this form and centred. Form_Resize re-centres it
                // while it is visible.
                ldrProgress.Parent = this;
                ldrProgress.BringToFront();
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);

                // Maps each column role to its designer column index. Later code, such as
                // UpdateEstimateTotal, reads columns through PDC, so this must run before any grid
                // work.
                PDC = new StructProvider.OrderProductDetailsGridColIndex(colSL.Index, colBarcodeSearch.Index, colProduct.Index,
                    colQty.Index, colUnitQty.Index, colRate.Index, colProductValue.Index, colDescription.Index, colRowID.Index);
                _lbdmLedgerBalance = CachedCompanySetting.Default.PurchaseOrderDocLedgerBalanceDisplayMode;
                _bolShowProductBalance = CachedCompanySetting.Default.PurchaseOrderDocShowProductBalance;
                _bolShowQtyTotal = CachedCompanySetting.Default.PurchaseOrderDocShowQtyTotal;
                _iAdditionalDataTemplateID = CachedCompanySetting.Default.PurchaseOrderDocAdditionalDataTemplateID;
                _bolDocumentBatchEnabled = CachedCompanySetting.Default.ProductBatchEnabled;
                lblQtyTotalCaption.Visible = _bolShowQtyTotal;
                lblQtyTotal.Visible = _bolShowQtyTotal;

                // Each column starts skipped if it is read-only. SL and Product are then forced to
                // be reachable before the saved column preferences under the order prefix are
                // applied.
                _bolArrProductColSkip = new bool[dgvProducts.ColumnCount];
                for (int i = 0; i < _bolArrProductColSkip.Length; i++)
                    _bolArrProductColSkip[i] = dgvProducts.Columns[i].ReadOnly;
                _bolArrProductColSkip[PDC.SL] = false;
                _bolArrProductColSkip[PDC.Product] = false;
                PrefUtil.LoadDataGridViewColumnPreference(dgvProducts, _bolArrProductColSkip, "[PURCHASE-ORDER]PRODUCT_DGV_");

                // Shows the confirmation alert by default when no saved setting exists.
                chkConfirmation.Checked = UserSetting.Setting.GetSetting("[PURCHASE-ORDER]SHOW_ALERT", true);
                rcmbPartyLedger.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMaster);
                string sDataFilterKey = UserSetting.Setting.GetSetting("[PURCHASE-ORDER]PARTY_LEDGER_FILTER", "All");
                // The saved filter key, "All" by default, picks the starting filter. The party
                // ledger cache query is built from that filter and the balance display mode.
                rcmbPartyLedger.setDataFilterOptions(new string[] { "All", "Cash", "Bank", "Debtor", "Creditor", "Cash | Bank", "Cash | Bank | Debtor" }, sDataFilterKey);
                _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);
                // The product cache lists the products of purchase groups only.
                _sqlProductCacheFilter = "PG.bolPurchase = 1";

                // The additional-data page is skipped when no template ID of 1 or more is set.
                // Saved tab preferences are applied after that.
                _bolArrTabPageSkip = new bool[tabControl.TabCount];
                _bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpAdditional)] = (_iAdditionalDataTemplateID < 1L);
                PrefUtil.TabPageSkipInit(tabControl, _bolArrTabPageSkip, "[PURCHASE-ORDER]TABCONTROL_");
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // The log entry adds the inner exception's message on a new line when there is
                // one. The user sees only the outer message.
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // The startup initialisation runs in bgwStartupInit only after the form is visible, so
            // the loader can be seen while it works.
            RunBackgroundWorker("Initializing Purchase Order Document...", true, true, bgwStartupInit, null);
        }

        private void Form_Resize(object sender, EventArgs e)
        {
            if (ldrProgress.Visible)
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            DocumentMethods.DocumentFormKeyDown(this, e, _fmCurrentFormMode, cmdGoFirst, cmdGoLast, cmdGoPrev, cmdGoNext, cmdFindTran,
                cmdReprintVoucher, cmdCancel, cmdSave, cmdSavePrint, tabControl, tbpProductDetails, dgvProducts);
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Passes the startup worker, the mode, the confirmation flag and the single-document
            // flag to the shared closing check, which can act on the closing event.
            DocumentMethods.DocumentFormClosing(e, bgwStartupInit, _bolSingleDocMode, chkConfirmation.Checked, _fmCurrentFormMode);
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The dialogs are disposed before the single-document early return, so they are
                // released in both modes.
                if (_frmDocSearch != null)
                    _frmDocSearch.Dispose();
                if (_frmBatchOrderDlg != null)
                    _frmBatchOrderDlg.Dispose();
                // Single-document windows never save preferences; only the browsing form does.
                if (_bolSingleDocMode)
                    return;
                // These keys match the ones read in Form_Load, so the next form load restores what
                // was saved here.
                UserSetting.Setting.SetSetting("[PURCHASE-ORDER]SHOW_ALERT", chkConfirmation.Checked.ToString());
                UserSetting.Setting.SetSetting("[PURCHASE-ORDER]PARTY_LEDGER_FILTER", rcmbPartyLedger.getSelectedFilter());
                PrefUtil.UpdateDataGridViewColumnPreference(dgvProducts, _bolArrProductColSkip, "[PURCHASE-ORDER]PRODUCT_DGV_");
                PrefUtil.TabPageSkipUpdate(tabControl, _bolArrTabPageSkip, "[PURCHASE-ORDER]TABCONTROL_");
            }
            catch (Exception ex)
            {
                // Errors while saving preferences are only logged, with no message shown, because
                // the form is already closed.
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            // Runs the shared order search with the stored filter fields. GetDocNevigationDataSQL
            // is passed as a delegate to supply the navigation query.
            DocumentMethods.OrderDocSearch(sender as DataGridView, e, _docSearchFilterShowDocNo, _docSearchFilterDocDate,
                _docSearchFilterDocParty, _docSearchFilterDocAmountAboveOrEqual, GetDocNevigationDataSQL);
        }

        private void LoadProductRowDataByWorker(long iProductID, int iRowIndex, int iColIndex)
        {
            // A party combo TagInt1 of 1 selects DebtorsCredits; any other value selects CashBank.
            PartyType ptParty = (rcmbPartyLedger.TagInt1 == 1) ? PartyType.DebtorsCredits : PartyType.CashBank;
            SelectedProductDetails spd = new SelectedProductDetails(null, null, iProductID, MyCore.GetLong(rcmbPartyLedger.Text3),
                ptParty, dtpDocDate.Value, null, null, iRowIndex, iColIndex);
            Dictionary<TranDocControl, object> dicControlValues = new Dictionary<TranDocControl, object>();
            dicControlValues.Add(TranDocControl.SelectedProductDetails, spd);
            // The product details, including the row and column indexes, are put into a dictionary
            // keyed by TranDocControl and given to bgwLoadControlData. This lets the worker's
            // result be written back to the cell that asked for it.
            RunBackgroundWorker("", false, true, bgwLoadControlData, dicControlValues);
        }
    }
}
