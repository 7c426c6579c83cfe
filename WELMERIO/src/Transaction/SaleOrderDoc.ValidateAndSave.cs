/*
 * Loads a chosen product into the sale order grid, handles batch quantities, builds save data from
 * the grid and runs the save. LoadSelectedProductDetails fills a grid row from a cached product
 * table. It loads the unit combo with items tagged "ConvF", the primary unit first and the
 * secondary unit second. For batchable products it keeps a Dictionary<string, double> in the
 * quantity cell's Tag, and ShowBatchDialog writes the batch total into that cell. ValidateFormData
 * reads these cells back into PurcSaleOrderProductGridRowData entries, and SaveDocument hands the
 * result to a background worker picked by the form mode. _theme, which SetPreferenceStyle assigns,
 * gives the read-only cell colours used when batchable rows are locked.
 */
#region Using Directives

using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;

#endregion

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleOrderDoc : FormExtended
    {
        #region Private Methods
        /// <summary>
        /// Removes or clears the grid's current product row. When chkConfirmation is checked the
        /// user is asked first. A saved row being edited in update mode has its RowID queued before
        /// removal, and the SL numbers and optional quantity total are then recomputed over the
        /// remaining rows.
        /// </summary>
        private void DeleteCurrentProductRow()
        {
            if (chkConfirmation.Checked)
            {
                // Only a Yes answer goes on; No and Cancel both leave the row as it is.
                if (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }

            // DataGridView does not allow the uncommitted new row to be removed through
            // Rows.Remove, so that row is blanked instead: its product is set to null and its unit
            // choices are emptied.
            if (dgvProducts.CurrentRow.IsNewRow)
            {
                // The flag is raised just before these programmatic writes and lowered right
                // after, so code that checks _bolDisableRefreshDGVProduct can tell them apart from
                // user edits.
                _bolDisableRefreshDGVProduct = true;
                dgvProducts.CurrentRow.Cells[PDC.Product].Value = null;
                ((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.MainUnit]).Items.Clear();
                _bolDisableRefreshDGVProduct = false;
            }
            else
            {
                //if document mode is Update add current OrderRowID in list to be deleted on update only
                if (_fmCurrentFormMode == FormMode.UpdateRecord)
                {
                    // The ID is queued before the row is removed, because afterwards the cell can
                    // no longer be read.
                    _lstRowIDListMarkDeleted.Add(dgvProducts.CurrentRow.Cells[PDC.RowID].FormattedValue.ToString());
                }

                dgvProducts.Rows.Remove(dgvProducts.CurrentRow);
                // Runs after the removal so the SL column is recomputed over the rows that are
                // left, not over the old row set.
                DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);

                // The total is refreshed only when the quantity total display is on. For example,
                // quantities 1.25 and 2.1234 sum to 3.3734 and show as 3.373.
                if (_bolShowQtyTotal)
                    lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
            }
        }

        /// <summary>
        /// Works out the copy count, then asks DocumentMethods to print or show the sale order
        /// voucher with the company's template file. When the company setting asks for a prompt,
        /// the user picks the count in a number dialog, and cancelling that dialog stops the whole
        /// call. bolPreviewOnly only changes the last argument passed on, false for preview and the
        /// callee's default otherwise.
        /// </summary>
        private void PrintOrDisplayVoucher(long iActualDoc, bool bolPreviewOnly = false)
        {
            int iCopyCount;

            if (CachedCompanySetting.Default.SaleOrderVoucherPromptPrintCopy)
            {
                // The dialog is created once on first use and kept in _frmPrintCopy, so later
                // calls reuse the same instance.
                if (_frmPrintCopy == null)
                {
                    _frmPrintCopy = new NumberSelectionDialog();
                }

                // The configured copy count is loaded into the dialog before every showing, so a
                // number picked earlier does not carry over to the next print.
                _frmPrintCopy.ResultValue = CachedCompanySetting.Default.SaleOrderVoucherPrintCopy;
                if (_frmPrintCopy.ShowDialog(this) == DialogResult.OK)
                {
                    // The dialog's value is converted to an int; a result of 2 prints two copies.
                    iCopyCount = Convert.ToInt32(_frmPrintCopy.ResultValue);
                }
                else
                    return;
            }
            else
                iCopyCount = CachedCompanySetting.Default.SaleOrderVoucherPrintCopy;

            //call print voucher method base on doc type
            if (bolPreviewOnly)
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.SaleOrderVoucherTemplateFile, DocumentType.SaleOrder, false);
            else
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.SaleOrderVoucherTemplateFile, DocumentType.SaleOrder);

        }

        /// <summary>
        /// Fills a new grid row with its start values. SL is one-based, so row index 0 gets 1, and
        /// quantity, rate and product value start as the text "0.00". Any error, such as an index
        /// outside the grid, is only logged and not shown. The finally block still lowers the
        /// refresh flag.
        /// </summary>
        private void SetDGVProductDefaultCellValue(int iRowIndex)
        {
            try
            {
                _bolDisableRefreshDGVProduct = true;
                dgvProducts.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;
                dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Rate].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue].Value = "0.00";
            }
            catch (Exception ex)
            {
                // The log text is the exception message, followed on a new line by the inner
                // exception's message when there is one.
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                _bolDisableRefreshDGVProduct = false;
            }
        }

        /// <summary>
        /// Writes the selected product into the grid row whose index travels in
        /// selectedProdDetails. Every field is read from the first row of the cached table. A null
        /// or empty table only shows a warning and leaves the row untouched. It ends by running the
        /// quantity end-edit handler so the product value is computed, then moving focus past the
        /// skipped columns.
        /// </summary>
        private void LoadSelectedProductDetails(SelectedProductDetails selectedProdDetails)
        {
            try
            {
                DataTable dt = selectedProdDetails.ProductDetailsCache;
                int iRowIndex = selectedProdDetails.DGVRowIndex;
                long iProductID = selectedProdDetails.ProductID;
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("Selected Product may no longer exists\r\n\r\nPlease refresh Product list and then try again");
                    return;
                }

                long iUnitID;
                MyItem UnitData;

                //-----product item
                MyItem ProdItem = new MyItem(dt.Rows[0]["vItemFullName"].ToString(), iProductID);

                //-----batchable property for product item
                if (_bolDocumentBatchEnabled)
                {
                    // The Batchable flag is stored on the product item, and ValidateFormData reads
                    // it back later to decide whether to collect batch data for the row.
                    Boolean bolIsProductBatchable = Convert.ToBoolean(dt.Rows[0]["bolBatchEnabled"]);
                    ProdItem.SetDictionaryValue("Batchable", bolIsProductBatchable);

                    //set DGV Qty cell properties based on batchable product
                    DataGridViewCell dgvCell = dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue];
                    DataGridViewCell dgvUnitCell = dgvProducts.Rows[iRowIndex].Cells[PDC.MainUnit];
                    if (bolIsProductBatchable)
                    {
                        // A batchable product starts at quantity 0 with an empty batch dictionary
                        // in the Tag. The quantity and unit cells are locked, so the quantity can
                        // only come from the batch dialog total.
                        dgvCell.Value = 0;
                        dgvCell.Tag = new Dictionary<string, double>();
                        dgvCell.Style.BackColor = _theme.GridCellColorReadOnly;
                        dgvCell.ReadOnly = true;

                        //exception for Main Unit cell, disable its edit
                        dgvUnitCell.Style.BackColor = _theme.GridCellColorReadOnly;
                        dgvUnitCell.ReadOnly = true;
                    }
                    else
                    {
                        //also check whether cell has been used for batched
                        if (dgvCell.Tag != null)
                        {
                            // A non-null Tag means this cell last held a batchable product. The
                            // default quantity is restored, the Tag is cleared, and the colour and
                            // read-only state are taken back from the row and column so the cell
                            // is editable again when the column allows it.
                            dgvCell.Value = dt.Rows[0]["dDefaultSaleTranQty"];
                            dgvCell.Tag = null;
                            dgvCell.Style.BackColor = dgvCell.OwningRow.InheritedStyle.BackColor;
                            dgvCell.ReadOnly = dgvCell.OwningColumn.ReadOnly;

                            //exception for Main Unit cell, disable its edit
                            dgvUnitCell.Style.BackColor = dgvUnitCell.OwningRow.InheritedStyle.BackColor;
                            dgvUnitCell.ReadOnly = dgvUnitCell.OwningColumn.ReadOnly;
                        }
                        else
                        {
                            // The cell never held batch data, so only the default sale quantity is
                            // written.
                            dgvProducts[PDC.QuantityValue, iRowIndex].Value = dt.Rows[0]["dDefaultSaleTranQty"];
                        }
                    }
                }
                else
                {
                    dgvProducts[PDC.QuantityValue, iRowIndex].Value = dt.Rows[0]["dDefaultSaleTranQty"];
                }

                //set other DGV cell values
                dgvProducts[PDC.Product, iRowIndex].Value = ProdItem;
                // The barcode cell mirrors the product's stored barcode so it matches the chosen
                // product.
                dgvProducts[PDC.BarcodeSearch, iRowIndex].Value = dt.Rows[0]["vBarcode"];

                //Rate - primary purchase unit rate
                dgvProducts[PDC.Rate, iRowIndex].Value = Convert.ToDouble(dt.Rows[0]["dItemRate"]).ToString("0.00");

                //dgv NotifyCurrentCellDirty so that the unit column can have data evaluated properly
                if (dgvProducts.CurrentRow.IsNewRow)
                {
                    dgvProducts.NotifyCurrentCellDirty(true);
                    dgvProducts.NotifyCurrentCellDirty(false);
                }

                //set unit data from primary and alternative unit
                DataGridViewComboBoxCell mu = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iRowIndex];

                //clear items
                mu.Items.Clear();

                //add primary unit
                string sPUnitName = dt.Rows[0]["vPUnitName"].ToString();
                // The primary unit is always the first combo item and carries ConvF 1.
                // ShowBatchDialog and ValidateFormData both depend on index 0 being primary and
                // index 1 being secondary.
                iUnitID = Convert.ToInt64(dt.Rows[0]["iPUnitCode"]);
                UnitData = new MyItem(sPUnitName, iUnitID);
                UnitData.SetDictionaryValue("ConvF", 1);
                mu.Items.Add(UnitData);

                //add secondary unit if available
                iUnitID = Convert.ToInt64(dt.Rows[0]["iSUnitCode"]);
                // A secondary unit is added only when its code differs from the primary code. When
                // the codes match, the combo holds one item and that item is selected.
                if (UnitData.MyLong != iUnitID)
                {
                    UnitData = new MyItem(dt.Rows[0]["vSUnitName"].ToString(), iUnitID);
                    // The secondary unit's ConvF comes from dUnitConvFactor, so a factor of 12
                    // stores 12 on that item.
                    UnitData.SetDictionaryValue("ConvF", dt.Rows[0]["dUnitConvFactor"]);
                    mu.Items.Add(UnitData);

                    //select based on default unit primary flag
                    if (Convert.ToBoolean(dt.Rows[0]["bolPurDefaultUnitPrimary"]))
                        mu.Value = mu.Items[0];
                    else
                        mu.Value = mu.Items[1];
                }
                else
                    mu.Value = mu.Items[0];

                //call cell end edit quantity value to compute product value
                dgvProducts_CellEndEdit(dgvProducts, new DataGridViewCellEventArgs(PDC.QuantityValue, iRowIndex));

                //move to next cell
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, selectedProdDetails.DGVStartColIndex, iRowIndex, _bolArrProductColSkip);
            }
            catch (Exception ex)
            {
                // Unlike SetDGVProductDefaultCellValue, errors here are shown to the user as well
                // as logged.
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

        }

        /// <summary>
        /// Opens the batch entry dialog for one grid row and, on OK, sets that row's quantity to
        /// the total of the returned batch quantities. It passes the primary and secondary unit
        /// names with the secondary factor, plus the name and factor of the unit currently selected
        /// in the row. Cancelling leaves the quantity unchanged.
        /// </summary>
        private void ShowBatchDialog(Dictionary<string, double> dicBatchOrder, int iCurrentRowIndex)
        {
            // Returns at once when the dialog is already showing, so a second request cannot open
            // it again while it is up.
            if (_frmBatchOrderDlg.Visible)
                return;

            //set form text
            _frmBatchOrderDlg.Text = string.Format("Sale Order of    [{0}]", dgvProducts[PDC.Product, iCurrentRowIndex].FormattedValue);

            //set values for Batch Order Data

            //get primary unit from combobox collection, first in the list
            DataGridViewComboBoxCell cboMainUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iCurrentRowIndex];
            string sPUnitName = "";
            string sSUnitName = "";
            double dUnitConvFactor;
            // With a single unit item, the primary unit stands in as the secondary unit with
            // factor 1.
            if (cboMainUnit.Items.Count <= 1)
            {
                sPUnitName = cboMainUnit.Items[0].ToString();
                sSUnitName = sPUnitName;
                dUnitConvFactor = 1;
            }
            else
            {
                sPUnitName = cboMainUnit.Items[0].ToString();
                // Index 1 holds the secondary unit, because LoadSelectedProductDetails adds it
                // after the primary unit.
                MyItem itemSedondary = (MyItem)cboMainUnit.Items[1];
                sSUnitName = itemSedondary.MyString;
                dUnitConvFactor = itemSedondary.GetDicDoubleValue("ConvF");
            }

            MyItem selectedItemConvF = dgvProducts[PDC.MainUnit, iCurrentRowIndex].Value as MyItem;

            _frmBatchOrderDlg.SetBatchData(dicBatchOrder ,dgvProducts[PDC.Product, iCurrentRowIndex].FormattedValue.ToString(), _fmCurrentFormMode, chkConfirmation.Checked, sPUnitName, sSUnitName, dUnitConvFactor, selectedItemConvF.MyString, selectedItemConvF.GetDicDoubleValue("ConvF"));
            // Only an OK result changes the grid.
            if (_frmBatchOrderDlg.ShowDialog(this) == DialogResult.OK)
            {
                // The quantity cell gets the sum of the returned dictionary values rounded to 5
                // places. For example, batches of 2.5 and 1.25 set the quantity to 3.75.
                Dictionary<string, double> dic = _frmBatchOrderDlg.BatchOrderData;

                //set value to quantity cell
                dgvProducts[PDC.QuantityValue, iCurrentRowIndex].Value = Math.Round(dic.Values.Sum(), 5);
            }
        }

        /// <summary>
        /// Checks the form and builds the save object. The checks run in order: form mode, period
        /// lock, party ledger, product rows, additional info and GST fields. The first failed check
        /// shows a warning, moves focus to the field at fault and returns null. Any exception, such
        /// as text that is not a number, is shown, logged and also gives null, so SaveDocument only
        /// needs to test for null.
        /// </summary>
        private PurchaseSaleOrderTranDocData ValidateFormData(FormMode fmFormMode, DocumentType docType, Boolean bolPrintRequested)
        {
            try
            {
                //establish doc ID and doc no
                long iDoc;
                long iDocNo;
                if (fmFormMode == FormMode.AddRecord)
                {
                    // Add mode sends 0 for both the document ID and the document number.
                    iDoc = 0;
                    iDocNo = 0;
                }
                else if (fmFormMode == FormMode.UpdateRecord)
                {
                    // In update mode the document ID is taken from txtDocNo.Tag, while the number
                    // comes from the text shown in txtDocNo.
                    iDoc = Convert.ToInt64(txtDocNo.Tag);
                    iDocNo = Convert.ToInt64(txtDocNo.Text);
                }
                else
                {
                    //form mode not valid for declared save doc mode
                    Msg.ShowError("Current form mode is not valid");
                    // Any mode other than add or update cannot be saved.
                    return null;
                }

                //check whether document date is in period lock
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    // The date picker gets focus so the user can pick a date outside the locked
                    // period.
                    Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                    dtpDocDate.Select();
                    return null;
                }

                //check whether party ledger is valid and selected
                long iPartyCode;

                // The party code must parse from Text3 as a long greater than zero, so an empty
                // value or "0" is rejected.
                if (!(Int64.TryParse(rcmbPartyLedger.Text3, out iPartyCode) && iPartyCode > 0))
                {
                    Msg.ShowWarning("Party Ledger must be selected");
                    rcmbPartyLedger.Select();
                    return null;
                }

                //------------------------------------------------------------Check Product Details Data---------------------------------------------------

                int iRowCount = dgvProducts.RowCount - 1;
                // iRowCount leaves out the last grid row, taken as the new-row placeholder. A
                // result of 0 means the grid has no entered rows.
                if (iRowCount == 0)
                {
                    Msg.ShowWarning("No valid Product entry found");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    return null;
                }

                //check if last row is empty row - new row, if found do not count for row count
                int iLastRowIndex = iRowCount - 1;
                // The last entered row is also dropped when it has no product and its quantity and
                // value are both zero. For example, RowCount 4 gives iRowCount 3 and last index 2,
                // and if row 2 is blank only 2 rows are saved.
                if (dgvProducts[PDC.Product, iLastRowIndex].Value == null && Convert.ToDouble(dgvProducts[PDC.QuantityValue, iLastRowIndex].FormattedValue) == 0 && Convert.ToDouble(dgvProducts[PDC.ProductValue, iLastRowIndex].FormattedValue) == 0)
                {
                    //ignore count to last empty row only if row found is not a single row
                    iRowCount--;
                    if (iRowCount == 0)
                    {
                        Msg.ShowWarning("No valid Product entry found");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        return null;
                    }
                }

                //Prepare rows data to be saved as list of PurcSaleOrderProductGridRowData
                List<PurcSaleOrderProductGridRowData> lstProductGridData = new List<PurcSaleOrderProductGridRowData>(iRowCount);

                // Rows are read in grid order, and SL is given again as 1 to n from the row
                // position, not taken from the SL cell.
                for (int i = 0; i < iRowCount; i++)
                {
                    PurcSaleOrderProductGridRowData prd = new PurcSaleOrderProductGridRowData();
                    //set SL
                    prd.iSL = i + 1;

                    //column validation
                    //main Product data
                    MyItem ProdItem = dgvProducts.Rows[i].Cells[PDC.Product].Value as MyItem;
                    if (ProdItem != null)
                    {
                        prd.iProductID = ProdItem.MyLong;
                        prd.bolBatchableProduct = ProdItem.GetDicBoolValue("Batchable");
                        if (prd.bolBatchableProduct)
                        {
                            // The batch dictionary is taken only for batchable products. If the
                            // Tag does not hold a Dictionary<string, double>, pbt becomes null.
                            prd.pbt = dgvProducts.Rows[i].Cells[PDC.QuantityValue].Tag as Dictionary<string, double>;
                        }
                    }
                    else
                    {
                        Msg.ShowWarning("Please select a Product for the row");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.Product].Selected = true;
                        return null;
                    }

                    //main Unit data
                    DataGridViewComboBoxCell dgvMainUnit = (DataGridViewComboBoxCell)dgvProducts.Rows[i].Cells[PDC.MainUnit];
                    // ProdItem is reused here to hold the selected unit item.
                    ProdItem = dgvMainUnit.Value as MyItem;
                    if (ProdItem != null)
                    {
                        prd.iMainUnitID = ProdItem.MyLong;
                        // dMainUnitConvFactor is the factor of the unit picked in the row, and
                        // dItemUnitConvFactor is the secondary unit's factor, or 1 when only one
                        // unit exists. For a primary factor of 1 and a secondary factor of 12,
                        // picking the secondary unit gives 12 and 12, and picking the primary unit
                        // gives 1 and 12.
                        prd.dMainUnitConvFactor = ProdItem.GetDicDoubleValue("ConvF");

                        if (dgvMainUnit.Items.Count > 1)
                        {
                            ProdItem = (MyItem)dgvMainUnit.Items[1];
                            prd.dItemUnitConvFactor = ProdItem.GetDicDoubleValue("ConvF");
                        }
                        else
                        {
                            prd.dItemUnitConvFactor = 1;
                        }
                    }
                    else
                    {
                        // colUnitQty is made visible before the unit cell is selected and the
                        // warning is shown.
                        colUnitQty.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvMainUnit.Selected = true;
                        Msg.ShowWarning("Please select a valid unit for main quantity");
                        return null;
                    }

                    //main qty
                    double dProdQty = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.QuantityValue].FormattedValue);
                    // Batchable rows hold the batch total here, so a batchable row with no batch
                    // quantities (total 0) is rejected as well.
                    if (dProdQty <= 0)
                    {
                        Msg.ShowWarning("Product quantity cannot be zero or negative");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                        return null;
                    }
                    prd.dMainQuantityValue = dProdQty;

                    //rate
                    dProdQty = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Rate].FormattedValue);
                    // dProdQty is reused for the rate and then the product value, and both are
                    // rounded to 2 places. For example, 7.129 is stored as 7.13.
                    prd.dRate = Math.Round(dProdQty, 2);

                    //product value
                    dProdQty = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.ProductValue].FormattedValue);
                    prd.dProductValue = Math.Round(dProdQty, 2);

                    //description
                    prd.sDescription = dgvProducts.Rows[i].Cells[PDC.Description].FormattedValue.ToString();

                    //others
                    prd.sOrderRowID = dgvProducts.Rows[i].Cells[PDC.RowID].FormattedValue.ToString();

                    //add current row data to list
                    lstProductGridData.Add(prd);
                }

                //-------------------------Check Additional Info------------------------------------------

                //Check whether additional input grid control has value change then prepare to pass value else null
                List<MyItem> lstIFD = new List<MyItem>();
                // When the additional grid reports no change, lstIFD stays an empty list, not
                // null, and is passed on that way.
                if (dgvfiAdditionalData.IsGridValueChanged)
                {
                    //insert grid rows additional data
                    if (dgvfiAdditionalData.RowCount > 0)
                    {
                        for (int i = 0; i < dgvfiAdditionalData.RowCount; i++)
                        {
                            // Each committed row adds its column 1 text together with the long ID
                            // held in column 0's Tag.
                            lstIFD.Add(new MyItem(dgvfiAdditionalData[1, i].FormattedValue.ToString(), Convert.ToInt64(dgvfiAdditionalData[0, i].Tag)));
                        }

                        //insert additional data from form input
                        if (dgvfiAdditionalData.CurrentFormInputMode == DataGridViewFormInput.FormInputMode.FourColumn)
                        {
                            // In four-column mode, the input fields not yet committed to rows are also
                            // collected. Their count is DataFieldCount minus RowCount, for example
                            // 5 fields with 3 rows gives 2 more entries.
                            for (int i = 0; i < dgvfiAdditionalData.DataFieldCount - dgvfiAdditionalData.RowCount; i++)
                            {
                                // Uncommitted form-input entries take their text from column 3 and
                                // their ID from column 2's Tag.
                                lstIFD.Add(new MyItem(dgvfiAdditionalData[3, i].FormattedValue.ToString(), Convert.ToInt64(dgvfiAdditionalData[2, i].Tag)));
                            }
                        }
                    }
                }

                //-------------------------Estimated Total Amount


                double dEstimateAmount = Convert.ToDouble(lblEstimateAmount.Text);

                //------------------------------------------------------------ [GST FIELDS] ------------

                string GSTInvoiceType = string.Empty;
                // Without GST these stay as empty strings and false, and are still passed to the
                // data object.
                string POSStateName = string.Empty;
                bool bolForceUpdatePartyGSTInfo = false;
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    GSTInvoiceType = lblInvoiceType.Text;
                    POSStateName = lblPointOfSupply.Text;

                    // A forced party GST update is requested only when TagInt1 is 1, the point of
                    // supply is not "Export", and lblUpdatePartyGSTIN is hidden. In every other
                    // case it stays false.
                    if (rcmbPartyLedger.TagInt1 == 1 && POSStateName != "Export")
                    {
                        bolForceUpdatePartyGSTInfo = lblUpdatePartyGSTIN.Visible ? false : true;
                    }
                    else
                    {
                        bolForceUpdatePartyGSTInfo = false;
                    }
                }

                //------------------------------------------------------------

                DBH dbh = new DBH();
                // A new DBH is created for each validation and handed to the data object. A sale
                // order always sends an empty cash/bank value and salesman 0. The delivery date is
                // passed as ValueASDateOnly, while the document date is passed as the full picker
                // value.
                PurchaseSaleOrderTranDocData cpTranDocData = new PurchaseSaleOrderTranDocData(dbh
                    , docType
                    , fmFormMode
                    , iDoc
                    , iDocNo
                    , string.Empty    //----sCurrentTranCashBank unchanged
                    , dtpDocDate.Value
                    , iPartyCode
                    , 0             //----lSalesman
                    , dtpDelivery.ValueASDateOnly
                    , txtRemarks.Text.Trim()
                    , Program.CurrentUser.UserID
                    , chkDocMarkClosed.Checked
                    , dEstimateAmount
                    , bolPrintRequested
                    , _bolDocumentBatchEnabled
                    , lstProductGridData
                    , lstIFD
                    //--Gst Fields
                    , GSTInvoiceType
                    , POSStateName
                    , bolForceUpdatePartyGSTInfo
                    );
                
                return cpTranDocData;
            }
            catch (Exception ex)
            {
                // An unexpected error is shown and logged the same way as in
                // LoadSelectedProductDetails, then null is returned.
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return null;
            }
        }

        /// <summary>
        /// Validates the form and starts the worker for the current mode: bgwSaveNewDoc in add
        /// mode, bgwUpdateDoc in update mode. If that worker is still busy the call does nothing,
        /// so repeated save clicks cannot start a second save. Any other form mode is ignored.
        /// </summary>
        private void SaveDocument(Boolean bolPrint)
        {
            if (_fmCurrentFormMode == FormMode.AddRecord && !bgwSaveNewDoc.IsBusy)
            {
                Program.MDI.SetProgressMsg("Validating document...", true);

                PurchaseSaleOrderTranDocData saveDoc_Data = ValidateFormData(_fmCurrentFormMode, DocumentType.SaleOrder, bolPrint);
                if (saveDoc_Data == null)
                {
                    // A failed validation resets the status bar to "Ready", because no worker will
                    // run to update it.
                    Program.MDI.SetProgressMsg("Ready", false);                    
                    return;
                }
                // The validated data object is handed to the worker, so the save runs on it rather
                // than on live form controls.
                RunBackgroundWorker("Saving new document...", true, true, bgwSaveNewDoc, saveDoc_Data);
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord && !bgwUpdateDoc.IsBusy)
            {
                Program.MDI.SetProgressMsg("Validating document...", true);

                PurchaseSaleOrderTranDocData saveDoc_Data = ValidateFormData(_fmCurrentFormMode, DocumentType.SaleOrder, bolPrint);
                if (saveDoc_Data == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }
                // Update mode works the same way as add mode but uses bgwUpdateDoc and its own
                // progress text.
                RunBackgroundWorker("Updating document changes...", true, true, bgwUpdateDoc, saveDoc_Data);
            }
        }

        /// <summary>
        /// Applies the preferred fonts and the sale order theme to the form. Every font is built
        /// from the preference default font, for example 9 pt input giving 12 pt navigation and
        /// detail labels. Colours are read from _theme after it is replaced.
        /// SetControlColorByFormMode runs last, so any colour it sets overrides the theme values
        /// set before it.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fontInput = PreferenceSetting.Default.DefaultFont;
            this.Font = fontInput;

            //set navigation panel buttons
            Font fontNav = new Font(cmdGoPrev.Font.FontFamily, fontInput.Size + 3);
            cmdGoFirst.Font = fontNav;
            cmdGoPrev.Font = fontNav;
            cmdGoNext.Font = fontNav;
            cmdGoLast.Font = fontNav;
            cmdFindTran.Font = fontNav;
            cmdReprintVoucher.Font = fontNav;
            cmdVoucherPrintPreview.Font = fontNav;

            //--------------------------------------------textboxes

            //textbox bold font
            Font fontBold = new Font(fontInput, FontStyle.Bold);

            //document no
            txtDocNo.Font = fontBold;

            //dgv qty
            colQty.DefaultCellStyle.Font = fontBold;
            colRate.DefaultCellStyle.Font = fontBold;

            //qty total caption and value label
            Font fontDetail = new Font(fontInput.FontFamily, fontInput.Size + 3);
            lblQtyTotalCaption.Font = fontDetail;

            Font fontDetailBold = new Font(fontInput.FontFamily, fontInput.Size + 3, FontStyle.Bold);
            lblUpdatePartyGSTIN.Font = fontDetailBold;
            lblInvoiceType.Font = fontDetailBold;
            lblPointOfSupply.Font = fontDetailBold;
            lblTopInfo.Font = fontDetailBold;

            lblQtyTotal.Font = fontDetailBold;
            lblEstimateAmount.Font = fontDetailBold;

            //set document class theme
            ThemeClassInfo thcInfo = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.SaleOrderDocThemeName);
            // _theme is replaced before any colour is read, so every colour below, and the
            // read-only cell colour used later for batchable rows, comes from the newly chosen
            // theme.
            _theme = null;
            _theme = thcInfo.GetIDocumentThemeInterface();
            
            //----form navigation panel
            tlpTopButtons.BackColor = _theme.NavPanBack;
            cmdGoFirst.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoPrev.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoNext.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoLast.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdFindTran.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdReprintVoucher.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdVoucherPrintPreview.ForeColor = _theme.NavPanNavigationButtonFore;
            lblNavigation.ForeColor = _theme.NavPanPositionTextFore;
            lblTopInfo.ForeColor = _theme.NavPanDocTitleFore;
            cmdAdd.ForeColor = _theme.NavPanCommandButtonFore;
            cmdEdit.ForeColor = _theme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = _theme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = _theme.NavPanCommandButtonFore;

            //-----top input
            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

            //----all tabs back
            this.BackColor = _theme.GridBack;
            rcmbProducts.BackColor = _theme.GridBack;
            tbpProductDetails.BackColor = _theme.GridBack;

            //---Product dgv
            dgvProducts.BackgroundColor = _theme.GridBack;
            dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvProducts.GridColor = _theme.GridLineColor;
            dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProducts.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            colRate.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;
            colProductValue.DefaultCellStyle.ForeColor = _theme.GridProdValColForeColor;

            //------Addtional data
            dgvfiAdditionalData.BackgroundColor = _theme.GridBack;
            // The grid lines use the background colour, so they blend into the background of the
            // additional data grid.
            dgvfiAdditionalData.GridColor = _theme.GridBack;


            //------bottom panel--------------------------------------------
            lblQtyTotalCaption.ForeColor = _theme.BalanceInfoQtyTotalFore;
            lblQtyTotal.ForeColor = _theme.BalanceInfoQtyTotalFore;

            tlpNetBal.BackColor = _theme.SavePanBack;
            chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            lblDocUID.ForeColor = _theme.SavePanUserFore;
            lblEstimate.ForeColor = _theme.SavePanNetBalFore;
            lblEstimateAmount.ForeColor = _theme.SavePanNetBalFore;
            cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            #region [Loader]
            // The loader uses the theme's loading colours for its text, lower panel and body.
            ldrProgress.ForeColor = _theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;
            #endregion

            //set the Control Colors
            SetControlColorByFormMode(_fmCurrentFormMode);
        }
        #endregion
    }
}
