/*
 * Sets up the purchase return document form when it loads. It creates the discount and tax
 * dialogs, sizes the window and builds the column index maps for the product, discount/tax, term
 * and journal grids. It also copies company settings into fields, and those settings decide which
 * header controls are kept or disposed and which grid columns are read-only, hidden or skipped.
 * Saved user settings restore the info panel state, party filter, alert checkbox, dialog sizes and
 * column and tab preferences. Last, it assigns the SQL texts for the ledger, party tag, agent,
 * location, discount and tax caches.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using WELMERIO.Data.Structure;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseReturnDoc
    {
        //********** Form and Control Events **********
        private void Form_Load(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Holds the LedgerMaster privilege; it controls the document ledger insert button and
            // the term ledger details button further down.
            bool bolManualVoucherNoChangeEnabled = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
            _frmDiscDialog = new Core.Util.Forms.DiscountDialog("VW_DiscountReceivedLedger", "Discount Received");
            // With GST enabled the tax dialog uses its default source. Otherwise it uses the
            // purchase tax ledger view captioned "Input VAT".
            if (CachedCompanySetting.Default.IsGSTEnabled)
                _frmTaxDialog = new Core.Util.Forms.TaxDialog();
            else
                _frmTaxDialog = new Core.Util.Forms.TaxDialog("VW_PurchaseTaxLedger", "Input VAT");
            SetPreferenceStyle();
            // The skip array below is sized from the product grid.
            var intTotalIndex = dgvProducts.Columns.Count;

            // Outside single-document mode the form fills its parent's client area, so Parent must
            // be set.
            if (_bolSingleDocMode)
                WindowState = FormWindowState.Maximized;
            else
                Size = Parent.ClientSize;

            ldrProgress.Parent = this;
            ldrProgress.BringToFront();
            ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);

            // Free is -1 because this grid has no free-quantity column.
            PDC = new ProductDetailsGridColIndex(
                /* SL         = */ colSL.Index,
                /* Location   = */ colLocation.Index,
                /* Barcode    = */ colBarcodeSearch.Index,
                /* Product    = */ colProduct.Index,
                /* HSN        = */ colHSN.Index,
                /* MRP        = */ colMRP.Index,
                /* Qty        = */ colQty.Index,
                /* UnitQty    = */ colUnitQty.Index,
                /* QtyAdj     = */ colQtyAdj.Index,
                /* UnitAdj    = */ colUnitAdj.Index,
                /* Free       = */ -1,
                /* Rate       = */ colRate.Index,
                /* Amt        = */ colProductValue.Index,
                /* Disc %age  = */ colCashDiscPercent.Index,
                /* Disc Amt   = */ colCashDiscAmount.Index,
                /* DiscAmt    = */ colDiscountAmount.Index,
                /* Taxable    = */ colTaxable.Index,
                /* Tax        = */ colTax.Index,
                /* Net        = */ colNetAmt.Index,
                /* Desc       = */ colDescription.Index,
                /* Agent      = */ colAgent.Index,
                /* Doc Ledger = */ colDocLedger.Index);
            DTC = new DiscTaxGridColIndex(
                /* SL         = */ colDiscTaxSL.Index,
                /* Disc/Tax % = */ colDiscTaxPercent.Index,
                /* +/–        = */ colDiscTaxPlusMinus.Index,
                /* Amount     = */ colDiscTaxAmount.Index,
                /* Ledger     = */ colDiscTaxLedger.Index,
                /* Desc       = */ colDiscTaxDescription.Index,
                /* Height Adj = */ colDiscHeightAdj.Index);
            TDC = new TermGridColIndex(
                /* SL         = */ colTDSL.Index,
                /* Sign       = */ colTDSign.Index,
                /* Percent    = */ colTDPercent.Index,
                /* Amount     = */ colTDAmt.Index,
                /* Ledger     = */ colTDLedger.Index,
                /* Desc       = */ colTDDesc.Index);
            JDC = new JournalGridColIndex(
                /* SL         = */ colSLJournal.Index,
                /* Ledger     = */ colLedgerJournal.Index,
                /* Dr/Cr      = */ colDrCrJournal.Index,
                /* Debit      = */ colDrJournal.Index,
                /* Credit     = */ colCrJournal.Index,
                /* Desc       = */ colDescriptionJournal.Index,
                /* Height Adj = */ colHeightAdjJournal.Index);

            // A ledger ID of 0 means round-off is off for purchase return documents.
            _iRoundOffLedgerID = CachedCompanySetting.Default.PurchaseReturnDocRoundOffEnabled ? CachedCompanySetting.Default.RoundOffLedgerID : 0L;
            _iRCMPayableLedgerID = CachedCompanySetting.Default.RCMPayableLedgerID;
            // Tax handling is on when either VAT or GST is enabled.
            _bolTaxApplicationEnabled = CachedCompanySetting.Default.IsVATEnabled || CachedCompanySetting.Default.IsGSTEnabled;
            _bolDocLevelLedgerEnabled = CachedCompanySetting.Default.DocLevelPurchaseReturnLedger;
            _bolPartyTagEnabled = CachedCompanySetting.Default.PurchaseReturnEnablePartyTag;
            _bolDocLevelLocation = CachedCompanySetting.Default.DocLevelPurchaseReturnLocation;
            _bolDocLevelAgent = CachedCompanySetting.Default.DocLevelPurchaseReturnAgent;
            _bolDocumentBatchEnabled = CachedCompanySetting.Default.ProductBatchEnabled;
            // Defaults to 0 when no document ledger has been used yet.
            this._iLastUsedDocLedgerID = UserSetting.Setting.GetSetting("[PURCHASE-RETURN-DOC]LAST_USED_DOC_LEDGER_ID", 0L);
            // The skip array has one entry per product column and is filled below, after the
            // read-only changes.
            this._bolArrProductColSkip = new bool[intTotalIndex];
            _bolShowQtyTotal = CachedCompanySetting.Default.PurchaseReturnDocShowQtyTotal;
            _bolShowProductBalance = CachedCompanySetting.Default.PurchaseReturnDocShowProductBalance;
            _lbdmLedgerBalance = CachedCompanySetting.Default.PurchaseReturnDocLedgerBalanceDisplayMode;
            _iAdditionalDataTemplateID = CachedCompanySetting.Default.PurchaseReturnDocAdditionalDataTemplateID;
            _bolShowInfoPanel = CachedCompanySetting.Default.PurchaseReturnDocShowInfoPanel;
            // The info panel is shown only when the company setting allows it, and its saved state
            // is restored with "N" as the default.
            if (_bolShowInfoPanel)
            {
                gbInfoPanel.Visible = true;
                LoadInfoPanelState(UserSetting.Setting.GetSetting("[PURCHASE-RETURN-DOC]INFO_PANEL_STATE", "N"));
            }
            else
            {
                gbInfoPanel.Visible = false;
            }

            lblQtyTotalCaption.Visible = _bolShowQtyTotal;
            lblQtyTotal.Visible = _bolShowQtyTotal;

            // With a document-level location, the row location column is made read-only and given
            // the theme's read-only colour. Otherwise the header location label and combo are
            // disposed. The agent block below follows the same rule.
            if (_bolDocLevelLocation)
            {
                colLocation.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colLocation.ReadOnly = true;
            }
            else
            {
                lblLocation.Dispose();
                cmbLocation.Dispose();
            }

            if (_bolDocLevelAgent)
            {
                colAgent.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colAgent.ReadOnly = true;
            }
            else
            {
                lblAgent.Dispose();
                cmbAgent.Dispose();
            }

            // Without the discount-change privilege, both cash discount columns are locked.
            // Because this runs before the skip array is filled, those columns also become
            // skipped.
            if (!_bolDiscountChangePrivilegeAvailable)
            {
                colCashDiscPercent.ReadOnly = true;
                colCashDiscPercent.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colCashDiscAmount.ReadOnly = true;
                colCashDiscAmount.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
            }

            // Without the term privilege the whole term grid is read-only, and its tab page is
            // skipped further down.
            if (!_bolTermChangePrivilegeAvailable)
            {
                dgvTermDetails.ReadOnly = true;
                dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
            }

            ///////////// Show and Hide Product Columns ///////////////////////////
            colLocation.Visible = false;
            colBarcodeSearch.Visible = false;
            // The HSN column is shown only when GST is enabled. The columns set hidden here and
            // above are always hidden, whatever the settings.
            colHSN.Visible = CachedCompanySetting.Default.IsGSTEnabled;
            colQtyAdj.Visible = false;
            colUnitAdj.Visible = false;
            colDiscountAmount.Visible = false;
            colTaxable.Visible = false;
            colTax.Visible = false;
            colAgent.Visible = false;
            colDocLedger.Visible = false;

            // Copies each column's current read-only state, including the privilege locks, into
            // the skip array. SL and Product are then always reachable, while MainUnit,
            // ProductValue and CashDiscAmount are always skipped, before the saved preferences are
            // applied.
            for (int i = 0; i < intTotalIndex; i++)
            {
                _bolArrProductColSkip[i] = dgvProducts.Columns[i].ReadOnly;
            }
            _bolArrProductColSkip[PDC.SL] = false;
            _bolArrProductColSkip[PDC.Product] = false;
            _bolArrProductColSkip[PDC.MainUnit] = true;
            _bolArrProductColSkip[PDC.ProductValue] = true;
            _bolArrProductColSkip[PDC.CashDiscAmount] = true;
            PrefUtil.LoadDataGridViewColumnPreference(dgvProducts, _bolArrProductColSkip, "[PURCHASE-RETURN-DOC]PRODUCT_DGV_");

            // The product insert and details buttons both require the ProductMaster privilege.
            rcmbProducts.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster);
            rcmbProducts.ShowDetailsButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster);

            // Filter of the product cache loaded at startup: products of purchase groups.
            _sqlProductCacheFilter = "PG.bolPurchase = 1";

            // With a document-level ledger, the combo hides columns 1 and 3. It also hides column
            // 2 unless balances are displayed, and the row ledger column is locked. Otherwise the
            // header ledger controls are disposed.
            if (_bolDocLevelLedgerEnabled)
            {
                rcmbDocumentLedger.ShowInsertButton = bolManualVoucherNoChangeEnabled;
                rcmbDocumentLedger.DefaultInvisibleColumns.Add(1);
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                    rcmbDocumentLedger.DefaultInvisibleColumns.Add(2);
                rcmbDocumentLedger.DefaultInvisibleColumns.Add(3);
                colDocLedger.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colDocLedger.ReadOnly = true;
            }
            else
            {
                lblDocLedger.Dispose();
                rcmbDocumentLedger.Dispose();
            }
            rcmbPartyLedger.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMaster);
            // The party combo always hides columns 1 and 3 to 8. Column 2 is hidden unless the
            // mode is Display, so in Display mode only columns 0 and 2 remain visible.
            rcmbPartyLedger.DefaultInvisibleColumns.Add(1);
            if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                rcmbPartyLedger.DefaultInvisibleColumns.Add(2);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(3);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(4);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(5);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(6);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(7);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(8);
            // The saved filter key, "All" by default, picks the starting entry among these
            // options.
            string strDataFilterKey = UserSetting.Setting.GetSetting("[PURCHASE-RETURN-DOC]PARTY_LEDGER_FILTER", "All");
            string[] strArrDataFilterValues = new string[] { "All", "Cash", "Bank", "Debtor", "Creditor", "Cash | Bank", "Cash | Bank | Debtor" };
            rcmbPartyLedger.setDataFilterOptions(strArrDataFilterValues, strDataFilterKey);
            // With party tags enabled, tag combo columns 1, 2 and 4 are hidden. Otherwise the tag
            // label and combo are disposed.
            if (_bolPartyTagEnabled)
            {
                rcmbPartyTag.DefaultInvisibleColumns.Add(1);
                rcmbPartyTag.DefaultInvisibleColumns.Add(2);
                rcmbPartyTag.DefaultInvisibleColumns.Add(4);
            }
            else
            {
                this.lblPartyTag.Dispose();
                this.rcmbPartyTag.Dispose();
            }
            rcmbTDLedger.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMaster);
            rcmbTDLedger.ShowDetailsButton = bolManualVoucherNoChangeEnabled;
            if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                rcmbTDLedger.DefaultInvisibleColumns.Add(2);
            rcmbTDLedger.DefaultInvisibleColumns.Add(3);
            // The term ledger combo is hosted inside the term details grid's Controls collection.
            dgvTermDetails.Controls.Add(rcmbTDLedger);

            chkConfirmation.Checked = UserSetting.Setting.GetSetting("[PURCHASE-RETURN-DOC]SHOW_ALERT", true);

            // Dialog sizes are stored as strings through the Size type converter. The default is
            // each dialog's current size, so a missing setting keeps the designer size.
            TypeConverter SC = TypeDescriptor.GetConverter(typeof(System.Drawing.Size));
            string strDefaultSize = SC.ConvertToString(_frmDiscDialog.Size);
            var stddiscsize = (Size)SC.ConvertFromString(UserSetting.Setting.GetSetting("[PURCHASE-RETURN-DOC]DISCOUNT_LEDGER_SIZE", strDefaultSize));
            _frmDiscDialog.Size = stddiscsize;
            strDefaultSize = SC.ConvertToString(_frmTaxDialog.Size);
            var stdtaxsize = (Size)SC.ConvertFromString(UserSetting.Setting.GetSetting("[PURCHASE-RETURN-DOC]TAX_LEDGER_SIZE", strDefaultSize));
            _frmTaxDialog.Size = stdtaxsize;

            // Skips the term page without the term privilege and the additional page without a
            // template ID of 1 or more. The discount/tax and journal pages are always skipped
            // before the saved tab preferences are applied.
            this._bolArrTabPageSkip = new bool[tabControl.TabCount];
            // IndexOf returns -1 for a page that is not in the control, which would throw here.
            this._bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpTermDetails)] = !_bolTermChangePrivilegeAvailable;
            this._bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpAdditional)] = (_iAdditionalDataTemplateID < 1L);

            this._bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpDiscTax)] = true;
            this._bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpJournal)] = true;
            PrefUtil.TabPageSkipInit(tabControl, this._bolArrTabPageSkip, "[PURCHASE-RETURN-DOC]TABCONTROL_");
            // Get Ledger Cache Query
            this._sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);
            // In NoDisplay mode the balance column is selected as NULL, so the column layout stays
            // the same while balances are left out. Both main ledger queries list only ledgers of
            // the "Purchases" nature.
            if (_lbdmLedgerBalance == LedgerBalanceDisplayMode.NoDisplay)
            {
                _sqlMainLedgerCache = "SELECT G.vLedgerName AS Ledger, T.vTypeName AS Type, NULL AS Balance, G.iLedgerID AS ID FROM GLedger AS G INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID WHERE T.vLedgerNature = N'Purchases' ORDER BY 1";
                _sqlTermLedgerCache = "SELECT [Ledger-Name], Type, NULL AS Balance, ID FROM VW_TermLedger ORDER BY 1";
            }
            else
            {
                _sqlMainLedgerCache = "SELECT G.vLedgerName AS Ledger, T.vTypeName AS Type, G.dBalance AS Balance, G.iLedgerID AS ID FROM GLedger AS G INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID WHERE T.vLedgerNature = N'Purchases' ORDER BY 1";
                _sqlTermLedgerCache = "SELECT [Ledger-Name], Type, Balance, ID FROM VW_TermLedger ORDER BY 1";
            }
            _sqlPartyTagCache = "SELECT * FROM VW_Party";
            // The agent list pairs an ID of 0 labelled " N/A" with the unsuspended agents, sorted
            // by the name column.
            _sqlAgentCache = "SELECT 0 AS iLedgerID, ' N/A' AS vContactName UNION SELECT iLedgerID, vContactName FROM GLedger WHERE (bolSuspend = 0) AND (bolIsAgent = 1) ORDER BY 2";
            _sqlLocationCache = "SELECT l.iLocationID, l.vLocationName FROM Location l ORDER BY l.vLocationName";

            _sqlDiscountLedgerCache = "SELECT * FROM VW_DiscountReceivedLedger";
            // Builds the tax type and tax ledger cache queries from the purchase return tax and
            // purchase tax tables through the two out fields.
            DocumentMethods.GetTaxCacheQueries(0, "PurchaseReturnTaxes", "PurchaseTaxMaster", "VW_PurchaseTaxLedger", out _sqlTaxTypeCache, out _sqlTaxLedgerCache);
        }
    }
}
