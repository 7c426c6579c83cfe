/*
 * Loads saved sale orders into this form's header controls and product grid, and switches the
 * controls between read, add and edit layouts. NavigateRecord and LoadDocumentByDocumentID each
 * build a final SELECT over DOC_DATA. GetDocNevigationDataSQL puts the header common table
 * expression in front of it, and the one-row result goes to SetReadModeData, which fills the
 * header and then queries the order's item lines into dgvProducts. PrepareComponentsCurrentMode
 * picks the layout from _fmCurrentFormMode and hands read mode to PrepareRecordReadingMode.
 * InitComponetFromDBIfRequired then runs per-mode setup; in edit mode that setup works on grid
 * rows that must already be loaded. Failures are logged through Program.LogEvent, and the wait
 * cursor is reset in finally blocks.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;
using System.Data.SqlClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleOrderDoc : FormExtended
    {
        // Fields the other parts of this form use; declared as in the other document forms.
        private ProductCacheWithLocationBalance _productCache;
        /// <summary>
        /// Column indexes for dgvProducts; every cell access in this file goes through it, for
        /// example row.Cells[PDC.Product].
        /// </summary>
        private WELMERIO.Core.Util.StructProvider.OrderProductDetailsGridColIndex PDC;
        private AutoCompleteStringCollection _acscRemarks;
        private bool _bolAddPrivilegeAvailable;
        private bool[] _bolArrProductColSkip;
        private bool[] _bolArrTabPageSkip;
        private bool _bolDateChangePrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;
        private bool _bolDisableRefreshDGVProduct;
        private bool _bolDoNotReloadProductCacheValue;
        /// <summary>
        /// When true, edit-mode setup fetches saved batch data for batchable product rows and locks
        /// their quantity and unit cells.
        /// </summary>
        private bool _bolDocumentBatchEnabled;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolShowProductBalance;
        /// <summary>
        /// When true, SetReadModeData writes the rounded sum of the loaded quantities into
        /// lblQtyTotal.
        /// </summary>
        private bool _bolShowQtyTotal;
        private bool _bolSingleDocMode;
        private DocSearchFilter _docSearchFilterDocAmountAboveOrEqual;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocParty;
        private DocSearchFilter _docSearchFilterShowDocNo;
        private DataTable _dtPartyLedgerCache;
        /// <summary>
        /// Read by PrepareComponentsCurrentMode to choose between the read, add and edit layouts.
        /// </summary>
        private FormMode _fmCurrentFormMode;
        private DocumentSearch _frmDocSearch;
        private NumberSelectionDialog _frmPrintCopy;
        /// <summary>
        /// Template ID passed to DocumentMethods.InitDynamicFieldForExisting when the
        /// additional-data grid is filled for a loaded document.
        /// </summary>
        private long _iAdditionalDataTemplateID;
        private long _iSingleModeDocID;
        private LedgerBalanceDisplayMode _lbdmLedgerBalance;
        private string _sqlPartyLedgerCache;
        private string _sqlProductCacheFilter;
        /// <summary>
        /// Supplies the grid colours used for editable, read-only and locked cells.
        /// </summary>
        private IDocumentTheme _theme;
        private System.ComponentModel.IContainer components = null;

        #region initialization

        /// <summary>
        /// Runs per-mode data setup and reports success. ReadRecord, and any other mode that is
        /// neither add nor edit, needs nothing here and returns true; only the edit path can return
        /// false.
        /// </summary>
        private bool InitComponetFromDBIfRequired(FormMode fmFormMode)
        {
            if (fmFormMode == FormMode.AddRecord)
            {
                return InitControlDataOnAddDoc();
            }
            else if (fmFormMode == FormMode.UpdateRecord)
            {
                return InitControlDataOnEditDoc();
            }

            return true;
        }

        private bool InitControlDataOnAddDoc()
        {
            // New documents show AUTO instead of a number. If NavigateRecord runs while this is
            // shown, long.TryParse fails on it and the current number counts as 0.
            txtDocNo.Text = "AUTO";
            lblDocIDDisplay.Text = "";
            return true;
        }

        /// <summary>
        /// Walks the rows already in dgvProducts, so it only has an effect after SetReadModeData
        /// has loaded the document. For each batchable product row, when document batching is on,
        /// it stores the saved batch data for that row in the quantity cell's Tag. It then makes
        /// the quantity and unit cells read-only and tints them.
        /// </summary>
        private bool InitControlDataOnEditDoc()
        {
            try
            {
                // The grid is opened for editing first; the catch block sets it back to read-only
                // if anything in the loop fails.
                dgvProducts.ReadOnly = false;

                foreach (DataGridViewRow row in dgvProducts.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        // SetReadModeData builds this MyItem with a Batchable entry in its
                        // dictionary, which the next check reads.
                        MyItem miProduct = row.Cells[PDC.Product].Value as MyItem;

                        if (_bolDocumentBatchEnabled && miProduct.GetDicBoolValue("Batchable") == true)
                        {
                            // The saved order row ID (vOrderRowID, loaded into the RowID cell) is
                            // the key for looking up that line's batch data.
                            String sRowID = row.Cells[PDC.RowID].FormattedValue.ToString();

                            DataGridViewCell cellQty = row.Cells[PDC.QuantityValue];
                            DataGridViewCell cellUnit = row.Cells[PDC.MainUnit];

                            // A DBH is opened and disposed for each batchable row, so a document
                            // with many such rows makes one lookup per row.
                            using (DBH dbh = new DBH(true))
                            {
                                cellQty.Tag = DocDBOperation.GetProductBatchOrder(dbh, DocumentType.SaleOrder, sRowID);
                            }
                            cellQty.Style.BackColor = _theme.GridCellColorReadOnly;
                            cellQty.ReadOnly = true;

                            cellUnit.Style.BackColor = _theme.GridCellColorReadOnly;
                            cellUnit.ReadOnly = true;
                        }

                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // The user sees the outer message; the log below also records the inner
                // exception's message when there is one.
                Msg.ShowError("Could not initialize edit mode data!" + Environment.NewLine + Environment.NewLine + ex.Message);

                StringBuilder sbLogMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbLogMessage.AppendLine();
                    sbLogMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLogMessage.ToString(), REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
             
                // Putting the grid back to read-only and returning false leaves a partly prepared
                // grid locked rather than editable.
                dgvProducts.ReadOnly = true;
                return false;
            }
        }

        /// <summary>
        /// Reloads the product cache and resizes the virtual product grid to the cache's
        /// TotalRecordExists. The first cell is selected only when there are records, because
        /// indexing [0, 0] in an empty grid would throw.
        /// </summary>
        private void ReloadFirstPageProductCache()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);

                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                // The outer message is shown; only the inner exception's message is logged, and
                // nothing is logged when there is none.
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);                
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// Sets the form up for _fmCurrentFormMode. Read mode is delegated and returns early. Add
        /// mode clears the header, grid and additional data for a new document. Edit mode keeps the
        /// loaded rows and only resets defaults on the grid's new row. The shared block after the
        /// branches unlocks the editable controls, hides navigation and applies add/edit colouring.
        /// Exceptions are logged only, without a message box.
        /// </summary>
        private void PrepareComponentsCurrentMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                lblUpdatePartyGSTIN.Visible = false;
                // With the product tab selected, SetReadModeData does not load additional fields,
                // because it does that only while tbpAdditional is the selected tab.
                tabControl.SelectedTab = tbpProductDetails;

                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    // Reading mode is laid out by PrepareRecordReadingMode alone; the unlock block
                    // below is for adding and editing.
                    PrepareRecordReadingMode();
                    return;
                }
                else if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    lblNavigation.Text = "Add Record";
                    lblTopInfo.Text = "Sale Order Doc - New";

                    FormUtil.SetEnableVisible(false, cmdDelete);

                    lblCapSaleDocRef.Visible = false;
                    txtSaleDocRefCount.Visible = false;

                    // Text1 holds the party name, Text2 a balance text and Text3 the party ID,
                    // matching what SetReadModeData writes; "0" means no party is chosen yet.
                    rcmbPartyLedger.ReadOnlyMode = false;
                    rcmbPartyLedger.Text1 = "A/C";
                    rcmbPartyLedger.Text2 = "0.00";
                    rcmbPartyLedger.Text3 = "0";
                    // Guarded because an empty party list has no row 0 to select.
                    if (rcmbPartyLedger.DataGridsObject.Rows.Count > 0)
                    {
                        rcmbPartyLedger.DataGridsObject.Rows[0].Cells[0].Selected = true;
                    }
                    chkDocMarkClosed.Checked = false;

                    txtRemarks.Text = "";

                    dgvProducts.Rows.Clear();

                    dgvfiAdditionalData.Columns.Clear();
                    // A Tag of 0 means the additional-data grid holds no document's fields;
                    // SetReadModeData sets it to the document ID when it loads them.
                    tbpAdditional.Tag = 0;

                    lblDocUID.Text = Program.CurrentUser.UserID;

                    lblQtyTotal.Text = "0.000";
                    lblEstimateAmount.Text = "0.00";

                    // Save buttons appear only when the user has the add privilege.
                    FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                }
                else
                {
                    lblNavigation.Text = "Edit Record";
                    lblTopInfo.Text = "Sale Order Doc - Edit";

                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

                    // The user label shows the current user while a document is being edited,
                    // replacing the saved vUserID shown in read mode.
                    lblDocUID.Text = Program.CurrentUser.UserID;

                    // The party becomes read-only once any SaleBill references this order. The
                    // count is the iRefCount that SetReadModeData put into txtSaleDocRefCount: "2"
                    // locks the party, "0" leaves it editable.
                    rcmbPartyLedger.ReadOnlyMode = MyCore.GetInt(txtSaleDocRefCount.Text) > 0 ? true : false;

                    // In edit mode the loaded rows stay, and only the grid's new row gets default
                    // cell values.
                    SetDGVProductDefaultCellValue(dgvProducts.NewRowIndex);

                    // Save buttons appear only when the user has the edit privilege.
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdSave, cmdSavePrint);
                }

                // The row IDs marked for deletion start empty for each add or edit session, so
                // marks from an earlier session are not carried over.
                _lstRowIDListMarkDeleted.Clear();
                dgvProducts.RowHeadersVisible = true;
                lblNavigation.Visible = false;

                //Prepare top row buttons
                FormUtil.SetEnableVisible(false, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview, cmdAdd, cmdEdit);
                FormUtil.SetEnableVisible(true, cmdCancel);


                lblCapSaleDocRef.Visible = true;
                txtSaleDocRefCount.Visible = true;

                dgvProducts.ReadOnly = false;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                colRowID.ReadOnly = true;     //Not Really Needed In Add Mode


                dgvfiAdditionalData.ReadOnly = false;

                // The date can be changed only with the date-change privilege; in read mode it is
                // always read-only.
                dtpDocDate.ReadOnly = !_bolDateChangePrivilegeAvailable;
                chkDocMarkClosed.Enabled = true;

                txtRemarks.ReadOnly = false;

                // Serial and product columns stay read-only while the rest of the grid is
                // editable.
                colSL.ReadOnly = true;
                colProduct.ReadOnly = true;

                lblEstimateAmount.Tag = 0; 

                // Add and edit share the AddRecord colour scheme.
                SetControlColorByFormMode(FormMode.AddRecord);
            }
            catch (Exception ex)
            {
                // Errors here are logged only; no message box is shown.
                StringBuilder sbLogMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbLogMessage.AppendLine();
                    sbLogMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLogMessage.ToString(), REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Resets the header, grid and additional-data controls to an empty, read-only state and
        /// shows the navigation, search and print buttons. It loads no document itself;
        /// SetReadModeData fills the controls when a document is loaded. Add, edit and delete
        /// buttons follow the user's privileges here, and SetReadModeData can hide edit and delete
        /// again for locked periods.
        /// </summary>
        private void PrepareRecordReadingMode()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                lblNavigation.Visible = true;
                FormUtil.SetEnableVisible(true, cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdReprintVoucher, cmdVoucherPrintPreview);

                lblTopInfo.Text = "Sale Order Doc - Read";

                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

                FormUtil.SetEnableVisible(false, cmdCancel);

                lblUpdatePartyGSTIN.Visible = false;
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

                txtDocNo.Text = "";
                lblDocIDDisplay.Text = "";
                // The date range is widened before Value is set, because a DateTimePicker throws
                // when Value falls outside MinDate and MaxDate.
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                // The empty form shows a date that falls within the current financial year.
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

                dgvProducts.Rows.Clear();
                dgvProducts.ReadOnly = true;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                dgvfiAdditionalData.ReadOnly = true;
                // Row headers are hidden in read mode; the add and edit layout shows them again.
                dgvProducts.RowHeadersVisible = false;

                lblDocUID.Text = "";
                lblQtyTotal.Text = "0.000";
                lblEstimateAmount.Text = "0.00";

                dgvfiAdditionalData.Columns.Clear();
                // Both tags go back to 0, so no document's additional data or estimate marker
                // survives into the empty read view.
                tbpAdditional.Tag = 0;
                lblEstimateAmount.Tag = 0; 

                FormUtil.SetEnableVisible(false, cmdSave, cmdSavePrint);
                SetControlColorByFormMode(FormMode.ReadRecord);

            }
            catch (Exception ex)
            {
                StringBuilder sbLogMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbLogMessage.AppendLine();
                    sbLogMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLogMessage.ToString(), REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #region navigation routine

        /// <summary>
        /// Loads the document next to the one shown, in iShowID order, which is the number
        /// displayed in txtDocNo. For example, with iShowIDs 3, 5 and 8 and "000005" shown,
        /// MoveNext returns 8 and MovePrevious returns 3, because its query sorts in descending
        /// order. SL is the row's position in the full ordering and TOTAL is the count of DOC_DATA
        /// rows. Message boxes appear only when bolShowMessageBox is true; errors are always
        /// logged.
        /// </summary>
        private void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                long lDocNo = 0;
                // Non-numeric text such as AUTO, or an empty box, leaves lDocNo at 0. Then
                // MoveNext finds the first document and MovePrevious finds nothing.
                long.TryParse(txtDocNo.Text, out lDocNo);
                string sQry = "";

                // Set for the queries that do not depend on the current position (first, last,
                // next-or-last). For these an empty result means there are no documents at all, so
                // the form's document fields are cleared.
                bool bolGetFirstDocID = false;
                if (Rec == RecordNavigation.MoveFirst)
                {
                    // SL is fixed at 1 because the top row in iShowID order is always position 1.
                    sQry = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM DOC_DATA ORDER BY iShowID";
                    bolGetFirstDocID = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    sQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT " +
                        "WHERE iShowID > " + lDocNo.ToString() + " ORDER BY iShowID";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    sQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT " +
                        "WHERE iShowID < " + lDocNo.ToString() + " ORDER BY iShowID DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // Unions the next row after the current one with the last row, then takes the
                    // lower iShowID, so it moves forward when it can and otherwise lands on the
                    // last document. With 3, 5, 8: from 5 both parts give 8, and UNION keeps one
                    // copy; from 8 only the last row remains, which matches the current number and
                    // is caught below.
                    sQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( SELECT * FROM ( SELECT TOP 1 * FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) NX WHERE iShowID > " + lDocNo.ToString() + " ORDER BY iShowID ) N1 UNION SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA ORDER BY iShowID DESC ) L1 ) TT ORDER BY iShowID";
                    bolGetFirstDocID = true;
                }
                else
                {
                    // Any other value of Rec is treated as a move to the last document.
                    sQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ORDER BY iShowID DESC";
                    bolGetFirstDocID = true;
                }

                // Wraps the chosen SELECT in the DOC_DATA definition so it can read from that
                // name.
                sQry = GetDocNevigationDataSQL(sQry);

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sQry, true);
                }

                if (dt == null || dt.Rows.Count == 0)
                {
                    if (bolGetFirstDocID == true)
                    {
                        // Clears the number, the internal ID tag and the reference count, and
                        // hides edit and delete, because there is no document left to act on.
                        lblNavigation.Text = "No Record Found";
                        txtDocNo.Text = "";
                        txtDocNo.Tag = null;
                        txtSaleDocRefCount.Text = "";
                        lblDocIDDisplay.Text = "";
                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }

                    if (bolShowMessageBox)
                    {
                        // A positive current number means the form is on a document and simply
                        // cannot move further that way; 0 means nothing was shown to start from.
                        if (lDocNo > 0)
                        {
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        }
                        else
                        {
                            Msg.ShowWarning("No record found to navigate");
                        }
                    }
                    return;
                }

                long iActualDocID = Convert.ToInt64(dt.Rows[0]["iShowID"]);
                // The query returned the document already shown, for example MoveFirst while on
                // the first document or MoveNextOrLast while on the last. The form is not
                // reloaded.
                if (lDocNo == iActualDocID)
                {
                    if (bolShowMessageBox)
                    {
                        if (lDocNo > 0)
                        {
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        }
                        else
                        {
                            Msg.ShowWarning("No record found to navigate");
                        }
                    }
                    return;
                }

                SetReadModeData(dt);

                // Shows the position as "SL of TOTAL", for example "2 of 3".
                lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                if (bolShowMessageBox)
                {
                    Msg.ShowError(ex.Message);
                }
                StringBuilder sbLogMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbLogMessage.AppendLine();
                    sbLogMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLogMessage.ToString(), REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts a WITH DOC_DATA AS (...) definition in front of sSelectQuery. DOC_DATA gives one
        /// header row per SaleOrder, joined to its party in GLedger and that party's LedgerType.
        /// Because the joins are inner joins, an order whose ledger or ledger type row is missing
        /// does not appear in DOC_DATA. sSelectQuery must select from DOC_DATA.
        /// </summary>
        private string GetDocNevigationDataSQL(string sSelectQuery)
        {
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("WITH DOC_DATA AS ");
            sbQuery.AppendLine("(");

            sbQuery.AppendLine("SELECT SO.iDocNo,");
            sbQuery.AppendLine("       SO.iShowID,");
            sbQuery.AppendLine("       SO.vRefNo,");
            sbQuery.AppendLine("       SO.dteDocDate,");
            sbQuery.AppendLine("       SO.iAgentID,");
            sbQuery.AppendLine("       SO.dteDelivery,");
            sbQuery.AppendLine("       SO.iPartyID,");
            sbQuery.AppendLine("       GL.vLedgerName AS vPartyLedger,");
            sbQuery.AppendLine("       GL.vContactName,");
            sbQuery.AppendLine("       GL.iCreditLimitDay,");
            sbQuery.AppendLine("       GL.dCreditLimitAmount,");
            sbQuery.AppendLine("       LT.vTypeName,");
            sbQuery.AppendLine("       LT.vLedgerNature,");
            sbQuery.AppendLine("       GL.bolSuspend,");
            sbQuery.AppendLine("       SO.vRemarks,");
            sbQuery.AppendLine("       SO.vGSTInvoiceType,");
            sbQuery.AppendLine("       SO.vGSTPoS,");
            sbQuery.AppendLine("       SO.bolRegisteredParty,");
            sbQuery.AppendLine("       SO.vFilingStatus,");
            // Orders with no stored user show as Administrator.
            sbQuery.AppendLine("       ISNULL(SO.vUserID, N'Administrator') AS vUserID,");
            sbQuery.AppendLine("       SO.dEstimate,");
            sbQuery.AppendLine("       SO.bolDocClosed,");

            // Counts the SaleBill rows whose iOrderDocID points at this order. Edit mode locks the
            // party when this count is above zero.
            sbQuery.AppendLine("\t      (SELECT COUNT(*) FROM SaleBill WHERE iOrderDocID = SO.iDocNo) AS iRefCount");
            sbQuery.AppendLine("FROM SaleOrder AS SO");
            sbQuery.AppendLine("     INNER JOIN GLedger AS GL ON SO.iPartyID = GL.iLedgerID");
            sbQuery.AppendLine("     INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbQuery.AppendLine(")");
            sbQuery.AppendLine(sSelectQuery);

            return sbQuery.ToString();
        }

        /// <summary>
        /// Expects row 0 to carry the DOC_DATA columns plus iRefCount. It fills the header, then
        /// queries and fills the product lines, and loads additional fields only when that tab is
        /// showing. One DBH serves both queries and is disposed at the end.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            //Main Panel
            using (DBH dbh = new DBH(true))
            {
                String str;
                MyItem miTmp;

                long iActualDocID = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
                // The Tag keeps the internal iDocNo, while Text shows iShowID padded to six
                // digits; for example, 42 becomes "000042". Navigation parses Text, and
                // LoadDocumentByDocumentID takes the internal ID.
                txtDocNo.Tag = iActualDocID;
                lblDocIDDisplay.Text = "ID: " + iActualDocID;
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtDocLevelNavigationData.Rows[0]["vGSTInvoiceType"].ToString());
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtDocLevelNavigationData.Rows[0]["vGSTPoS"].ToString());
                txtDocNo.Text = String.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));
                dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());

                int iRefCount = MyCore.GetInt(dtDocLevelNavigationData.Rows[0]["iRefCount"]);
                txtSaleDocRefCount.Text = iRefCount.ToString();

                // Documents dated inside a locked transaction period show the lock message and
                // cannot be edited or deleted, whatever the user's privileges.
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

                // Party ID goes to Text3 and the name to Text1, matching the slots that add mode
                // resets.
                str = dtDocLevelNavigationData.Rows[0]["iPartyID"].ToString().Trim();
                rcmbPartyLedger.Text3 = str;

                str = dtDocLevelNavigationData.Rows[0]["vPartyLedger"].ToString().Trim();
                rcmbPartyLedger.Text1 = str;

                rcmbPartyLedger.Text2 = "";

                chkDocMarkClosed.Checked = Convert.ToBoolean(dtDocLevelNavigationData.Rows[0]["bolDocClosed"]);
                txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();

                // The stored estimate is shown with two decimals.
                lblEstimateAmount.Text = String.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dEstimate"]);

                str = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
                lblDocUID.Text = str;

                //Data grid products

                dgvProducts.Rows.Clear();

                // The document ID goes in as a BigInt parameter rather than being written into the
                // query text.
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iActualDocID;

                StringBuilder sbQry = new StringBuilder();
                sbQry.AppendLine("SELECT O.vOrderRowID,");
                sbQry.AppendLine("   O.iDocNo,");
                sbQry.AppendLine("   O.iSL,");
                sbQry.AppendLine("   O.iItemCode,");
                sbQry.AppendLine("   I.vBarcode,");
                sbQry.AppendLine("   O.dMainQty,");
                sbQry.AppendLine("   O.iUnitCode,");
                sbQry.AppendLine("   O.dMainQtyPU,");
                sbQry.AppendLine("   O.dRate,");
                sbQry.AppendLine("   O.dProductValue,");
                sbQry.AppendLine("   O.vDescription,");
                sbQry.AppendLine("   I.vItemFullName,");
                sbQry.AppendLine("   I.bolBatchEnabled,");
                sbQry.AppendLine("   I.iPUnitCode,");
                sbQry.AppendLine("   PU.vUnitName AS vPUnitName,");
                sbQry.AppendLine("   I.iSUnitCode,");
                sbQry.AppendLine("   SU.vUnitName AS vSUnitName,");
                sbQry.AppendLine("   I.dUnitConvFactor");
                sbQry.AppendLine("FROM SaleOrderItems AS O");
                sbQry.AppendLine("INNER JOIN Items AS I");
                sbQry.AppendLine("   ON O.iItemCode = I.iItemCode");
                sbQry.AppendLine("INNER JOIN Units AS PU");
                sbQry.AppendLine("   ON I.iPUnitCode = PU.iUnitCode");
                sbQry.AppendLine("INNER JOIN Units AS SU");
                sbQry.AppendLine("   ON I.iSUnitCode = SU.iUnitCode");
                sbQry.AppendLine("WHERE (O.iDocNo = @iDocNo)");
                sbQry.AppendLine("ORDER BY O.iSL");
                str = sbQry.ToString();

                cmd.CommandText = str;
                DataTable dtProd = dbh.GetInitedDataTableObject(cmd, true);
                if (dtProd.Rows.Count > 0)
                {
                    // Adds all line rows in one call and then fills them by index; the grid was
                    // cleared just above, so indexes 0 to Count-1 are exactly the new rows.
                    dgvProducts.Rows.Add(dtProd.Rows.Count);
                    for (int i = 0; i < dtProd.Rows.Count; i++)
                    {
                        dgvProducts.Rows[i].Cells[PDC.SL].Value = dtProd.Rows[i]["iSL"];
                        dgvProducts.Rows[i].Cells[PDC.BarcodeSearch].Value = dtProd.Rows[i]["vBarcode"];
                        long lProductID = Convert.ToInt64(dtProd.Rows[i]["iItemCode"]);
                        str = dtProd.Rows[i]["vItemFullName"].ToString();
                        miTmp = new MyItem(str, lProductID);
                        // The Batchable flag stored here is what InitControlDataOnEditDoc checks
                        // before locking a row.
                        miTmp.SetDictionaryValue("Batchable", dtProd.Rows[i]["bolBatchEnabled"]);
                        dgvProducts.Rows[i].Cells[PDC.Product].Value = miTmp;

                        dgvProducts.Rows[i].Cells[PDC.QuantityValue].Value = dtProd.Rows[i]["dMainQty"];

                        // Each row's unit combo gets its own item list: the product's primary
                        // unit, and the secondary unit when it differs.
                        DataGridViewComboBoxCell unitCell = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, i];
                        //Purchase Unit
                        str = dtProd.Rows[i]["vPUnitName"].ToString();
                        lProductID = Convert.ToInt64(dtProd.Rows[i]["iPUnitCode"]);
                        miTmp = new MyItem(str, lProductID);
                        // The primary unit has conversion factor 1. The secondary unit below takes
                        // dUnitConvFactor and is added only when its code differs from the primary
                        // unit's code.
                        miTmp.SetDictionaryValue("ConvF", 1);
                        unitCell.Items.Add(miTmp);

                        //Sale Unit (if unit settings are valid)
                        lProductID = Convert.ToInt64(dtProd.Rows[i]["iSUnitCode"]);
                        if (miTmp.MyLong != lProductID)
                        {
                            miTmp = new MyItem(dtProd.Rows[i]["vSUnitName"].ToString(), lProductID);
                            miTmp.SetDictionaryValue("ConvF", Convert.ToDouble(dtProd.Rows[i]["dUnitConvFactor"]));
                            unitCell.Items.Add(miTmp);
                        }

                        // The saved unit is selected by position: item 0 when it matches the
                        // primary unit code, otherwise item 1.
                        if (dtProd.Rows[i]["iUnitCode"].ToString() == dtProd.Rows[i]["iPUnitCode"].ToString())
                        {
                            unitCell.Value = unitCell.Items[0];
                        }
                        else
                        {
                            unitCell.Value = unitCell.Items[1];
                        }

                        dgvProducts.Rows[i].Cells[PDC.Rate].Value = dtProd.Rows[i]["dRate"];

                        dgvProducts.Rows[i].Cells[PDC.ProductValue].Value = dtProd.Rows[i]["dProductValue"];
                        dgvProducts.Rows[i].Cells[PDC.Description].Value = dtProd.Rows[i]["vDescription"];
                        dgvProducts.Rows[i].Cells[PDC.RowID].Value = dtProd.Rows[i]["vOrderRowID"];
                    }
                }

                if (_bolShowQtyTotal)
                {
                    // Sums dMainQty over all loaded lines and rounds to three decimals; for
                    // example, 1.5 and 2.25 give 3.75.
                    Double dTotal = Math.Round(MyCore.GetDouble(dtProd.Compute("SUM(dMainQty)", "")), 3);
                    lblQtyTotal.Text = dTotal.ToString();
                }

                // Additional fields are loaded only while their tab is selected. The Tag then
                // records which document they belong to, and 0 means none are loaded.
                tbpAdditional.Tag = 0;
                if (tabControl.SelectedTab == tbpAdditional)
                {
                    DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, dbh, _iAdditionalDataTemplateID, iActualDocID, DocumentType.SaleOrder, true);
                    tbpAdditional.Tag = iActualDocID;
                }
            }
        }

        /// <summary>
        /// Loads a document by its internal iDocNo instead of by position. SL and TOTAL are
        /// computed the same way as in navigation, so the position label stays consistent. If no
        /// row is found, a warning is shown and the whole top button panel is disabled.
        /// </summary>
        private void LoadDocumentByDocumentID(Int64 iActualDocID, bool bolSetNavigationLocation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( ");
                sb.AppendLine("SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ");
                // iActualDocID is an Int64, so only its digits end up in the query text.
                sb.AppendFormat("WHERE iDocNo = {0}", iActualDocID);

                string sQry = sb.ToString();
                sQry = GetDocNevigationDataSQL(sQry);

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sQry, true);
                }

                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    // Disabling the whole panel turns off every top button, not just navigation.
                    tlpTopButtons.Enabled = false;
                }
                else
                {
                    SetReadModeData(dt);

                    // The position label is updated only when the caller asks for it.
                    if (bolSetNavigationLocation)
                    {
                        lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbLogMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbLogMessage.AppendLine();
                    sbLogMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLogMessage.ToString(), REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion
    }
}
