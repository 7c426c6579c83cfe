/*
 * Loads purchase orders into the form and switches its controls between read, add and edit modes.
 * NavigateRecord builds a positional query on iShowID (first, next, previous, next-or-last or
 * last), wraps it in the DOC_DATA common table expression from GetDocNevigationDataSQL, and passes
 * the one header row to SetReadModeData. SetReadModeData fills the header controls and rebuilds
 * the product grid from PurchaseOrderItems; LoadDocumentByDocumentID takes the same path for a
 * single iDocNo. PrepareComponentsCurrentMode reads _fmCurrentFormMode and either hands off to
 * PrepareRecordReadingMode or opens the grid for entry, with the privilege flags deciding which
 * commands show. InitComponetFromDBIfRequired then sets the add-mode placeholder or, in edit mode,
 * fetches batch data and locks cells for batchable rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseOrderDoc : FormExtended
    {
        // Fields the other parts of this form use; declared as in the other document forms.
        private ProductCacheWithLocationBalance _productCache;
        private WELMERIO.Core.Util.StructProvider.OrderProductDetailsGridColIndex PDC;
        private AutoCompleteStringCollection _acscRemarks;
        /// <summary>
        /// Decides whether cmdAdd is shown in read mode and whether cmdSave and cmdSavePrint are
        /// shown in add mode.
        /// </summary>
        private bool _bolAddPrivilegeAvailable;
        private bool[] _bolArrProductColSkip;
        private bool[] _bolArrTabPageSkip;
        /// <summary>
        /// In add and edit mode the document date picker is read-only exactly when this is false.
        /// </summary>
        private bool _bolDateChangePrivilegeAvailable;
        /// <summary>
        /// Shows cmdDelete in read and edit mode, but SetReadModeData overrides it when the
        /// document date falls in a locked transaction period.
        /// </summary>
        private bool _bolDeletePrivilegeAvailable;
        private bool _bolDisableRefreshDGVProduct;
        private bool _bolDoNotReloadProductCacheValue;
        /// <summary>
        /// Document-level switch; edit-mode batch lookups happen only when this is true and the
        /// row's item is also flagged "Batchable".
        /// </summary>
        private bool _bolDocumentBatchEnabled;
        /// <summary>
        /// Shows cmdEdit in read mode and cmdSave and cmdSavePrint in edit mode, subject to the
        /// same period-lock override as delete.
        /// </summary>
        private bool _bolEditPrivilegeAvailable;
        private bool _bolShowProductBalance;
        /// <summary>
        /// When false, SetReadModeData leaves lblQtyTotal untouched instead of summing the loaded
        /// quantities.
        /// </summary>
        private bool _bolShowQtyTotal;
        private bool _bolSingleDocMode;
        private DocSearchFilter _docSearchFilterDocAmountAboveOrEqual;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocParty;
        private DocSearchFilter _docSearchFilterShowDocNo;
        private DataTable _dtPartyLedgerCache;
        /// <summary>
        /// PrepareComponentsCurrentMode reads this to pick read, add or edit preparation, so set it
        /// before calling that method.
        /// </summary>
        private FormMode _fmCurrentFormMode;
        private DocumentSearch _frmDocSearch;
        private NumberSelectionDialog _frmPrintCopy;
        /// <summary>
        /// Passed to DocumentMethods.InitDynamicFieldForExisting when the Additional tab is filled
        /// for a loaded order.
        /// </summary>
        private long _iAdditionalDataTemplateID;
        private long _iSingleModeDocID;
        private LedgerBalanceDisplayMode _lbdmLedgerBalance;
        private string _sqlPartyLedgerCache;
        private string _sqlProductCacheFilter;
        /// <summary>
        /// Supplies the grid background colours for editable, read-only and locked cells.
        /// </summary>
        private IDocumentTheme _theme;

        #region InitCompoent Methods

        /// <summary>
        /// Init form data from the database if required. 
        /// This method initializes the form data from the database when form opens 
        /// </summary>
        private Boolean InitComponetFromDBIfRequired(FormMode fmFormMode)
        {
            // Add mode only needs placeholder values and touches no database, while edit mode
            // walks the grid loaded by SetReadModeData.
            if (fmFormMode == FormMode.AddRecord)
            {
                return InitControlDataOnAddDoc();
            }
            else if (fmFormMode == FormMode.UpdateRecord)
            {
                return InitControlDataOnEditDoc();
            }
            // Read mode, or any other mode, needs no extra set-up and counts as success.
            return true;
        }

        /// <summary>
        /// Init the data on add document mode
        /// </summary>
        private Boolean InitControlDataOnAddDoc()
        {
            // "AUTO" stands in for a number the order does not have yet; Int64.TryParse in
            // NavigateRecord reads it as 0.
            txtDocNo.Text = "AUTO";
            lblDocIDDisplay.Text = "";
            return true;
        }

        /// <summary>
        /// Init the control data on edit mode
        /// </summary>
        private Boolean InitControlDataOnEditDoc()
        {
            try
            {
                // The grid is opened first so the catch block can set it back to read-only if any
                // batch lookup fails.
                dgvProducts.ReadOnly = false;

                String strRowID;
                MyItem itemProduct;
                foreach (DataGridViewRow dr in dgvProducts.Rows)
                {
                    // The new-row placeholder has no product item, so reading its "Batchable"
                    // value would fail.
                    if (!dr.IsNewRow)
                    {
                        itemProduct = dr.Cells[PDC.Product].Value as MyItem;
                        // The "Batchable" value was stored on the item by SetReadModeData from
                        // Items.bolBatchEnabled, so this check needs the grid to have been loaded
                        // that way.
                        if (_bolDocumentBatchEnabled && (bool)itemProduct.GetDicBoolValue("Batchable"))
                        {
                            DataGridViewCell cmbItemQuantity = dr.Cells[PDC.QuantityValue];
                            DataGridViewCell cmbMainUnitCell = dr.Cells[PDC.MainUnit];

                            // The RowID cell holds the vOrderRowID that SetReadModeData loaded,
                            // and it is the key for the batch lookup.
                            strRowID = dr.Cells[PDC.RowID].FormattedValue.ToString();

                            // A separate DBH is opened and disposed for each batchable row, so a
                            // long order makes one round trip per batchable line.
                            using (DBH dbh = new DBH(true))
                            {
                                // The batch data is kept in the quantity cell's Tag for other
                                // parts of the form, not shown in the cell itself.
                                cmbItemQuantity.Tag = DocDBOperation.GetProductBatchOrder(dbh, DocumentType.PurchaseOrder, strRowID);
                            }

                            // For batchable rows the quantity and unit cells are shaded and made
                            // read-only, so the user cannot type those values directly.
                            cmbItemQuantity.Style.BackColor = _theme.GridCellColorReadOnly;
                            cmbItemQuantity.ReadOnly = true;
                            cmbMainUnitCell.Style.BackColor = _theme.GridCellColorReadOnly;
                            cmbMainUnitCell.ReadOnly = true;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The user sees only the outer message, while the log below also records the inner
                // exception message.
                Msg.ShowError("Could not initialize edit mode data!" + "\r\n\r\n" + ex.Message);

                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError,
                                                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                // A failure leaves the whole grid read-only and returns false, so the caller can
                // refuse to enter edit mode.
                dgvProducts.ReadOnly = true;
                return false;
            }
        }

        /// <summary>
        /// Reloads the first page product cache
        /// </summary>
        private void ReloadFirstPageProductCache()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Reloading the cache first lets the virtual row count below reflect the fresh
                // TotalRecordExists.
                _productCache.ReloadCache();

                SetVirtualProductGridRow(_productCache.TotalRecordExists);

                // Cell [0, 0] exists only when at least one record was loaded, so this guard
                // avoids an index error on an empty cache.
                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                // Only the inner exception is logged; when there is none, the error is shown to
                // the user and not logged.
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError,
                                                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                // Runs even after an error, so the wait cursor never stays on.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Prepare Component For Form Mode
        /// <summary>
        /// prepare document form's controls for Form mode
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // These resets run for every mode before the branch, so read mode also opens on
                // the product tab.
                lblUpdatePartyGSTIN.Visible = false;
                tabControl.SelectedTab = tbpProductDetails;

                if (_fmCurrentFormMode == FormMode.ReadRecord)   //Readonly
                {
                    // The return still passes through finally, which restores the cursor; the
                    // shared add/edit set-up below is skipped.
                    PrepareRecordReadingMode();
                    return;
                }
                else if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Purchase Order Doc - New";

                    //Set enable visible 
                    FormUtil.SetEnableVisible(false, cmdDelete);

                    lblCapPurcDocNo.Visible = false;
                    txtPurcDocRefCount.Visible = false;

                    //Set data
                    rcmbPartyLedger.ReadOnlyMode = false;
                    // These defaults match the ones PrepareRecordReadingMode uses: "A/C" as the
                    // name, "0.00" as the balance text and "0" as the party ID.
                    rcmbPartyLedger.Text1 = "A/C";
                    rcmbPartyLedger.Text2 = "0.00";
                    rcmbPartyLedger.Text3 = "0";
                    // Selecting a row only when the party grid has rows avoids an index error on
                    // an empty ledger list.
                    if (rcmbPartyLedger.DataGridsObject.Rows.Count > 0)
                        rcmbPartyLedger.DataGridsObject.Rows[0].Cells[0].Selected = true;

                    chkDocMarkClosed.Checked = false;

                    txtRemarks.Text = "";

                    dgvProducts.Rows.Clear();

                    //Clear dynamic combo
                    dgvfiAdditionalData.Columns.Clear();
                    // The Tag records which document the Additional tab holds; 0 means none, so a
                    // new order starts without loaded fields.
                    tbpAdditional.Tag = 0;
                    //End clear dynamic combo

                    lblDocUID.Text = Program.CurrentUser.UserID;

                    lblQtyTotal.Text = "0.000";
                    lblEstimateAmount.Text = "0.00";

                    // Save commands appear only for users with add rights; cmdCancel below is
                    // shown either way.
                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                else
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Purchase Order Doc - Edit";

                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

                    lblDocUID.Text = Program.CurrentUser.UserID;
                    // The party can no longer change once at least one purchase bill points at
                    // this order. The count comes from the iRefCount subquery that SetReadModeData
                    // placed in txtPurcDocRefCount.
                    rcmbPartyLedger.ReadOnlyMode = MyCore.GetInt(txtPurcDocRefCount.Text) > 0;

                    // Edit mode keeps the rows already loaded, so only the blank new row needs its
                    // default cell values.
                    SetDGVProductDefaultCellValue(dgvProducts.NewRowIndex);
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                // The list of row IDs marked for deletion starts empty for each add or edit
                // session.
                _lstRowIDListMarkDeleted.Clear();
                dgvProducts.RowHeadersVisible = true;
                //For Both Add And Edit mode
                lblNavigation.Visible = false;

                // Moving to another record or starting another action is blocked while an order is
                // being entered; only cancel, save and delete remain.
                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast,
               cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdEdit);

                FormUtil.SetEnableVisible(true, cmdCancel);

                lblCapPurcDocNo.Visible = true;
                txtPurcDocRefCount.Visible = true;
                //Set from design mode
                dgvProducts.ReadOnly = false;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;

                // The grid as a whole is editable, but the row ID, serial and product columns stay
                // locked in both add and edit mode.
                colRowID.ReadOnly = true;

                dgvfiAdditionalData.ReadOnly = false;
                dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;

                chkDocMarkClosed.Enabled = true;
                txtRemarks.ReadOnly = false;

                colSL.ReadOnly = true;
                colProduct.ReadOnly = true;

                lblEstimateAmount.Tag = 0;

                // Add and edit share the AddRecord colour scheme.
                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception ex)
            {
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError,
                                                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Prepares the record reading mode
        /// </summary>
        private void PrepareRecordReadingMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                lblNavigation.Visible = true;

                // Navigation, search and print commands are visible only in read mode;
                // PrepareComponentsCurrentMode hides them again for entry.
                FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);
                lblTopInfo.Text = "Purchase Order Doc - Read";

                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

                // Read mode has nothing to cancel.
                FormUtil.SetEnableVisible(false, cmdCancel);

                lblUpdatePartyGSTIN.Visible = false;
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

                //Clear Data
                txtDocNo.Text = "";
                lblDocIDDisplay.Text = "";
                // The range is widened before Value is set, because DateTimePicker throws if Value
                // lies outside the current MinDate to MaxDate.
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                // This placeholder date is replaced by the order date once SetReadModeData runs.
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;
                rcmbPartyLedger.Text1 = "A/C";
                rcmbPartyLedger.Text2 = "0.00";
                rcmbPartyLedger.Text3 = "0";
                rcmbPartyLedger.ReadOnlyMode = true;

                chkDocMarkClosed.Checked = false;
                chkDocMarkClosed.Enabled = false;

                txtRemarks.Text = "";
                txtRemarks.ReadOnly = true;

                // The grid is emptied and locked here; SetReadModeData fills it when a record is
                // navigated to.
                dgvProducts.Rows.Clear();
                dgvProducts.ReadOnly = true;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                dgvfiAdditionalData.ReadOnly = true;
                // Row headers are hidden in read mode and shown again by
                // PrepareComponentsCurrentMode for entry.
                dgvProducts.RowHeadersVisible = false;

                lblDocUID.Text = "";
                lblQtyTotal.Text = "0.000";
                lblEstimateAmount.Text = "0.00";

                //Clear dynamic combo
                dgvfiAdditionalData.Columns.Clear();
                tbpAdditional.Tag = 0;
                lblEstimateAmount.Tag = 0;
                //End clear dynamic combo

                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);

                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception ex)
            {
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError,
                                                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region RecordNavigation

        /// <summary>
        /// Navigate through records
        /// </summary>
        private void NavigateRecord(RecordNavigation Rec, Boolean bolShowMessageBox)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                long lngDocNo, lngShowID;
                // A blank or "AUTO" document number leaves lngDocNo at 0. A shown value such as
                // "000042" parses to 42, which is the iShowID compared in the queries below.
                Int64.TryParse(txtDocNo.Text, out lngDocNo);

                // The first, next-or-last and last moves do not depend on the current number, so
                // an empty result for them means there are no orders at all.
                Boolean bolIgnoreShowID = false;

                String strSQL;
                if (Rec == RecordNavigation.MoveFirst)
                {
                    // The first record's position is always 1, so SL is a constant here rather
                    // than a ROW_NUMBER.
                    strSQL = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM DOC_DATA ORDER BY iShowID";
                    bolIgnoreShowID = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    // ROW_NUMBER is worked out over the whole set before the WHERE filter, so SL
                    // is the true position among all orders. The outer ORDER BY makes TOP 1 the
                    // nearest higher number.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                                "FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT " +
                                "WHERE iShowID > " + lngDocNo + " ORDER BY iShowID";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    // Descending order makes TOP 1 the nearest lower number. For example, with 3,
                    // 7 and 9 and the current number 7, this returns 3.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                                "FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT " +
                                "WHERE iShowID < " + lngDocNo + " ORDER BY iShowID DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // NXT is the nearest higher row and LST is the highest row; UNION drops the
                    // duplicate when they are the same, and the ascending TOP 1 prefers the next
                    // one. With 3, 7 and 9: from 3 this gives 7; from 9 NXT is empty, so it gives
                    // 9 again.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                                "FROM ( SELECT * FROM ( SELECT TOP 1 * FROM " +
                                    "( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) NX " +
                                            "WHERE iShowID > " + lngDocNo + " ORDER BY iShowID ) NXT UNION SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL " +
                                           "FROM DOC_DATA ORDER BY iShowID DESC ) LST ) TT ORDER BY iShowID";

                    bolIgnoreShowID = true;
                }
                else
                {
                    // The last record's SL comes from ROW_NUMBER, so it equals the total count.
                    strSQL = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                             "FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL " +
                                      "FROM DOC_DATA) TT ORDER BY iShowID DESC";

                    bolIgnoreShowID = true;
                }

                // The positional query is placed after the DOC_DATA definition, so it can refer to
                // that name as a table.
                strSQL = GetDocNevigationDataSQL(strSQL);

                DataTable dtDocLevelNavigationData;
                using (DBH dbh = new DBH(true))
                {
                    dtDocLevelNavigationData = dbh.GetInitedDataTableObject(strSQL, true);
                }

                //If there is no document found than show the message box that no document is available to navigate
                if (dtDocLevelNavigationData == null || dtDocLevelNavigationData.Rows.Count == 0)
                {
                    // Fields are cleared only when the query found no orders at all. A failed next
                    // or previous move leaves the current order on screen.
                    if (bolIgnoreShowID)
                    {
                        lblNavigation.Text = "No Record Found";

                        //Clear the most common fields and rest will be taken care of SetReadModeData()
                        txtDocNo.Text = "";
                        txtDocNo.Tag = null;
                        txtPurcDocRefCount.Text = "";
                        lblDocIDDisplay.Text = "";

                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }

                    if (bolShowMessageBox)
                    {
                        // A number above 0 means an order was showing, so the message says the end
                        // was reached rather than that nothing exists.
                        if (lngDocNo > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }
                }
                else
                {
                    //If the current document is the last document, and we are trying to move further, we will return the same document
                    //we should check for such situation and console that to the user
                    lngShowID = Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]);
                    // This happens when next-or-last or last lands on the order already shown; the
                    // form is left as it is rather than reloaded.
                    if (lngDocNo == lngShowID)
                    {
                        if (bolShowMessageBox)
                        {
                            if (lngDocNo > 0)
                                Msg.ShowWarning("No more record found to navigate in the current direction");
                            else
                                Msg.ShowWarning("No record found to navigate");
                        }
                        return;
                    }

                    SetReadModeData(dtDocLevelNavigationData);

                    // Shows the position as, for example, "3 of 10", from ROW_NUMBER and the COUNT
                    // over DOC_DATA.
                    lblNavigation.Text = dtDocLevelNavigationData.Rows[0]["SL"].ToString() + " of " + dtDocLevelNavigationData.Rows[0]["TOTAL"].ToString();
                }
            }
            catch (Exception ex)
            {
                if (bolShowMessageBox) Msg.ShowError(ex.Message);

                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError,
                                                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns one statement made of the DOC_DATA common table expression followed by
        /// sSelectQuery, so the argument must be a single SELECT that reads from DOC_DATA. Because
        /// of the inner joins, an order whose party ledger or ledger type row is missing appears in
        /// neither the rows nor the totals.
        /// </summary>
        private string GetDocNevigationDataSQL(string sSelectQuery)
        {
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.AppendLine("WITH DOC_DATA AS ");
            sbSQL.AppendLine("(");
            sbSQL.AppendLine("SELECT PO.iDocNo,");
            sbSQL.AppendLine("       PO.iShowID,");
            sbSQL.AppendLine("       PO.vRefNo,");
            sbSQL.AppendLine("       PO.dteDocDate,");
            sbSQL.AppendLine("       PO.iAgentID,");
            sbSQL.AppendLine("       PO.dteDelivery,");
            sbSQL.AppendLine("       PO.iPartyID,");
            sbSQL.AppendLine("       GL.vLedgerName AS vPartyLedger,");
            sbSQL.AppendLine("       GL.vContactName,");
            sbSQL.AppendLine("       GL.iCreditLimitDay,");
            sbSQL.AppendLine("       GL.dCreditLimitAmount,");
            sbSQL.AppendLine("       LT.vTypeName,");
            sbSQL.AppendLine("       LT.vLedgerNature,");
            sbSQL.AppendLine("       GL.bolSuspend,");
            sbSQL.AppendLine("       PO.vRemarks,");
            sbSQL.AppendLine("       PO.vGSTInvoiceType,");
            sbSQL.AppendLine("       PO.vGSTPoS,");
            sbSQL.AppendLine("       PO.bolRegisteredParty,");
            sbSQL.AppendLine("       PO.vFilingStatus,");
            // Orders saved without a user ID show as "Administrator".
            sbSQL.AppendLine("       ISNULL(PO.vUserID, N'Administrator') AS vUserID,");
            sbSQL.AppendLine("       PO.dEstimate,");
            sbSQL.AppendLine("       PO.bolDocClosed,");
            // Counts the purchase bills that reference this order; the edit mode code uses this
            // count to lock the party.
            sbSQL.AppendLine("	      (SELECT COUNT(*) FROM PurchaseBill WHERE iOrderDocID = PO.iDocNo) AS iRefCount");
            sbSQL.AppendLine("FROM PurchaseOrder AS PO");
            sbSQL.AppendLine("     INNER JOIN GLedger AS GL ON PO.iPartyID = GL.iLedgerID");
            sbSQL.AppendLine("     INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbSQL.AppendLine(")");
            sbSQL.AppendLine(sSelectQuery);

            return sbSQL.ToString();
        }

        /// <summary>
        /// Sets the read mode data
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            long lngDocNo;
            // The connection is created outside the try block and disposed in finally, so an
            // exception still releases it and then reaches the caller unhandled.
            DBH dbh = new DBH(true);

            String strSQL;

            try
            {
                // iDocNo is the internal key used for item and additional-data lookups, while
                // iShowID is the number the user sees.
                lngDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
                txtDocNo.Tag = lngDocNo;
                lblDocIDDisplay.Text = "ID: " + lngDocNo;

                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtDocLevelNavigationData.Rows[0]["vGSTInvoiceType"].ToString());
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtDocLevelNavigationData.Rows[0]["vGSTPoS"].ToString());

                // The shown number is padded to six digits, so 42 becomes "000042".
                txtDocNo.Text = string.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));
                dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());

                int iRefCount = MyCore.GetInt(dtDocLevelNavigationData.Rows[0]["iRefCount"]);
                txtPurcDocRefCount.Text = iRefCount.ToString();

                //Transaction Period Lock Implementation
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {

                    lblTranPeriodLockMsg.Visible = true;
                    FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                }
                else
                {
                    lblTranPeriodLockMsg.Visible = false;
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                }
                //End Transaction Period Lock Implementation

                //Load Party Info
                rcmbPartyLedger.Text3 = dtDocLevelNavigationData.Rows[0]["iPartyID"].ToString().Trim();
                rcmbPartyLedger.Text1 = dtDocLevelNavigationData.Rows[0]["vPartyLedger"].ToString().Trim();
                rcmbPartyLedger.Text2 = "";

                chkDocMarkClosed.Checked = Convert.ToBoolean(dtDocLevelNavigationData.Rows[0]["bolDocClosed"]);
                txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();

                //Estimate Amount
                lblEstimateAmount.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dEstimate"]);
                //End Estimate Amount

                string strDocUID = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
                lblDocUID.Text = strDocUID;

                //Documnet Columns
                dgvProducts.Rows.Clear();
                SqlCommand sqlC = new SqlCommand();
                // The document number is passed as a BigInt parameter to the item query.
                sqlC.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = lngDocNo;

                StringBuilder sbSQL = new StringBuilder();

                sbSQL.AppendLine("SELECT O.vOrderRowID,");
                sbSQL.AppendLine("   O.iDocNo,");
                sbSQL.AppendLine("   O.iSL,");
                sbSQL.AppendLine("   O.iItemCode,");
                sbSQL.AppendLine("   I.vBarcode,");
                sbSQL.AppendLine("   O.dMainQty,");
                sbSQL.AppendLine("   O.iUnitCode,");
                sbSQL.AppendLine("   O.dMainQtyPU,");
                sbSQL.AppendLine("   O.dRate,");
                sbSQL.AppendLine("   O.dProductValue,");
                sbSQL.AppendLine("   O.vDescription,");
                sbSQL.AppendLine("   I.vItemFullName,");
                sbSQL.AppendLine("   I.bolBatchEnabled,");
                sbSQL.AppendLine("   I.iPUnitCode,");
                sbSQL.AppendLine("   PU.vUnitName AS vPUnitName,");
                sbSQL.AppendLine("   I.iSUnitCode,");
                sbSQL.AppendLine("   SU.vUnitName AS vSUnitName,");
                sbSQL.AppendLine("   I.dUnitConvFactor");
                sbSQL.AppendLine("FROM PurchaseOrderItems AS O");
                sbSQL.AppendLine("INNER JOIN Items AS I");
                sbSQL.AppendLine("   ON O.iItemCode = I.iItemCode");
                sbSQL.AppendLine("INNER JOIN Units AS PU");
                sbSQL.AppendLine("   ON I.iPUnitCode = PU.iUnitCode");
                sbSQL.AppendLine("INNER JOIN Units AS SU");
                sbSQL.AppendLine("   ON I.iSUnitCode = SU.iUnitCode");
                sbSQL.AppendLine("WHERE (O.iDocNo = @iDocNo)");
                sbSQL.AppendLine("ORDER BY O.iSL");
                strSQL = sbSQL.ToString();

                sqlC.CommandText = strSQL;

                DataTable dtDocPurcOrderItem = dbh.GetInitedDataTableObject(sqlC, true);

                // Rows.Add with a count appends that many blank rows in one call; the loop then
                // fills them by index, which assumes the grid was empty after Clear.
                if (dtDocPurcOrderItem.Rows.Count > 0)
                {
                    String strDescription;
                    long lngItemCode;
                    MyItem itemProduct;

                    dgvProducts.Rows.Add(dtDocPurcOrderItem.Rows.Count);
                    for (int i = 0; i < dtDocPurcOrderItem.Rows.Count; i++)
                    {
                        dgvProducts.Rows[i].Cells[PDC.SL].Value = dtDocPurcOrderItem.Rows[i]["iSL"];
                        dgvProducts.Rows[i].Cells[PDC.BarcodeSearch].Value = dtDocPurcOrderItem.Rows[i]["vBarcode"];

                        lngItemCode = Convert.ToInt64(dtDocPurcOrderItem.Rows[i]["iItemCode"]);
                        strDescription = dtDocPurcOrderItem.Rows[i]["vItemFullName"].ToString();

                        itemProduct = new MyItem(strDescription, lngItemCode);
                        // This flag is what InitControlDataOnEditDoc reads to decide whether to
                        // fetch batch data and lock the row.
                        itemProduct.SetDictionaryValue("Batchable", dtDocPurcOrderItem.Rows[i]["bolBatchEnabled"]);
                        dgvProducts.Rows[i].Cells[PDC.Product].Value = itemProduct;

                        dgvProducts.Rows[i].Cells[PDC.QuantityValue].Value = dtDocPurcOrderItem.Rows[i]["dMainQty"];

                        //Set item unit
                        DataGridViewComboBoxCell cmbMainUnitCell = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, i];
                        // The primary unit is always the first choice and has a conversion factor
                        // of 1.
                        strDescription = dtDocPurcOrderItem.Rows[i]["vPUnitName"].ToString();
                        lngItemCode = Convert.ToInt64(dtDocPurcOrderItem.Rows[i]["iPUnitCode"]);
                        itemProduct = new MyItem(strDescription, lngItemCode);
                        itemProduct.SetDictionaryValue("ConvF", 1);
                        cmbMainUnitCell.Items.Add(itemProduct);

                        lngItemCode = Convert.ToInt64(dtDocPurcOrderItem.Rows[i]["iSUnitCode"]);
                        // The secondary unit is added only when its code differs from the primary,
                        // so the list has one or two entries.
                        if (itemProduct.MyLong != lngItemCode)
                        {
                            itemProduct = new MyItem(dtDocPurcOrderItem.Rows[i]["vSUnitName"].ToString(), lngItemCode);
                            itemProduct.SetDictionaryValue("ConvF", Convert.ToDouble(dtDocPurcOrderItem.Rows[i]["dUnitConvFactor"]));
                            cmbMainUnitCell.Items.Add(itemProduct);
                        }

                        //Main Unit Selection
                        if (dtDocPurcOrderItem.Rows[i]["iUnitCode"].ToString() == dtDocPurcOrderItem.Rows[i]["iPUnitCode"].ToString())
                        {
                            cmbMainUnitCell.Value = cmbMainUnitCell.Items[0];
                        }
                        else if (dtDocPurcOrderItem.Rows[i]["iUnitCode"].ToString() == dtDocPurcOrderItem.Rows[i]["iSUnitCode"].ToString())
                        {
                            cmbMainUnitCell.Value = cmbMainUnitCell.Items[1];
                        }
                        else
                        {
                            // When the stored unit matches neither code, the unit cell is left
                            // empty and only a warning is logged.
                            Program.LogEvent("Could not found the user selected main unit for the purchased order items\r\n\r\n" +
                                "If this warning occurs then the program should be updated to not to store unit codes for purchased items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type.",
                                REventType.iTWarning, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                        }

                        //Set item rate
                        dgvProducts.Rows[i].Cells[PDC.Rate].Value = dtDocPurcOrderItem.Rows[i]["dRate"];
                        dgvProducts.Rows[i].Cells[PDC.ProductValue].Value = dtDocPurcOrderItem.Rows[i]["dProductValue"];

                        dgvProducts.Rows[i].Cells[PDC.Description].Value = dtDocPurcOrderItem.Rows[i]["vDescription"];
                        dgvProducts.Rows[i].Cells[PDC.RowID].Value = dtDocPurcOrderItem.Rows[i]["vOrderRowID"];
                    }
                }

                if (_bolShowQtyTotal)
                {
                    // Compute returns DBNull when there are no rows, and that case becomes 0.
                    // Otherwise the sum is rounded to three decimals; for example, 2.5 and 1.25
                    // give 3.75.
                    object objQtySum = dtDocPurcOrderItem.Compute("SUM(dMainQty)", "");
                    double dTotal = objQtySum == DBNull.Value ? 0 : Math.Round(Convert.ToDouble(objQtySum), 3);
                    lblQtyTotal.Text = dTotal.ToString();
                }

                //Load additional information
                tbpAdditional.Tag = 0;
                if (tabControl.SelectedTab == tbpAdditional)
                {
                    //additional entry load data
                    DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, dbh,
                                                                _iAdditionalDataTemplateID, lngDocNo, DocumentType.PurchaseOrder, true);
                    // Records which order the Additional tab now holds, so that tab can tell
                    // whether its data belongs to the current document.
                    tbpAdditional.Tag = lngDocNo;
                    //End additonal infomation
                }
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.Dispose();
                }
            }
        }

        /// <summary>
        /// Loads the document by document ID
        /// </summary>
        /// <param name="iActualDocID">The i actual doc ID.</param>
        /// <param name="bolSetNavigationLocation">if set to <c>true</c> [bol set navigation location].</param>
        private void LoadDocumentByDocumentID(long iActualDocID, Boolean bolSetNavigationLocation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                StringBuilder sbSQL = new StringBuilder();

                // SL is numbered over all orders before the WHERE filter on iDocNo, so it still
                // gives the order's true position.
                sbSQL.AppendLine("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( ");
                sbSQL.AppendLine("SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ");
                sbSQL.AppendFormat("WHERE iDocNo = {0}", iActualDocID);

                String strSQL = sbSQL.ToString();

                strSQL = GetDocNevigationDataSQL(strSQL);

                DataTable dtDocLevelNavigationData;
                using (DBH dbh = new DBH(true))
                {
                    dtDocLevelNavigationData = dbh.GetInitedDataTableObject(strSQL, true);
                }

                //If there is no document found than show the message box that no document is available to navigate
                if (dtDocLevelNavigationData == null || dtDocLevelNavigationData.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    // When the order is missing, the top buttons are disabled so nothing acts on
                    // an empty form.
                    tlpTopButtons.Enabled = false;
                    return;
                }
                else
                {
                    SetReadModeData(dtDocLevelNavigationData);

                    // The position label is set only on request; otherwise lblNavigation keeps its
                    // earlier text.
                    if (bolSetNavigationLocation)
                    {
                        lblNavigation.Text = dtDocLevelNavigationData.Rows[0]["SL"].ToString() + " of " + dtDocLevelNavigationData.Rows[0]["TOTAL"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError,
                                                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
    }
}
