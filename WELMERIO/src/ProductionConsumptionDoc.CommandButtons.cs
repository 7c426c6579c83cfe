/*
 * Loads a saved stock adjustment document into two grids: production lines, marked '+', and
 * consumption lines, marked '-'. It writes batch transactions for grid rows through a command
 * supplied by the caller, and it handles the record navigation, search, print, add, edit, delete,
 * cancel, save and focus-key events. The handlers share form state such as _fmCurrentFormMode, the
 * privilege flags, _bolSingleDocMode and chkConfirmation, and most of them end by switching mode
 * through PrepareComponentsCurrentMode or PrepareRecordReadingMode, then navigating or loading a
 * record. SetReadModeData fills the read-only view. AddUpdateBatchData reads the batch data that
 * rows carry in their quantity-cell Tag, along with the unit items that SetReadModeData or editing
 * placed in each row.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Reflection;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class ProductionConsumptionDoc : FormExtended
    {
        /// <summary>
        /// Fills the header controls and both grids for one document. The table must have at least
        /// one row, because Rows[0] is read directly. Only that first row's header fields are used;
        /// the item lines are fetched separately by iDocNo.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            string vUID;
            long iDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
            // Zero-pads the number to six digits, so 42 shows as "000042". Numbers longer than six
            // digits print in full.
            txtDocNo.Text = string.Format("{0:000000}", Convert.ToInt64(iDocNo));
            this.dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());
            // When the document date falls in a locked transaction period, edit and delete are
            // hidden regardless of privileges. Otherwise each button follows its own privilege
            // flag.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpDocDate.Value))
            {
                this.lblTranPeriodLockMsg.Visible = true;
                FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
            }
            else
            {
                this.lblTranPeriodLockMsg.Visible = false;
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            }

            long iLocation = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iLocationID"]);
            cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, iLocation);

            this.txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();
            // A user ID that is blank or only spaces is shown as "Administrator".
            vUID = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
            if (vUID.Length == 0)
            {
                vUID = "Administrator";
            }
            lblDocUID.Text = vUID;

            // Both grids are emptied before refilling so rows from a previously shown document do
            // not remain.
            dgvProduction.Rows.Clear();
            dgvConsumption.Rows.Clear();

            // Returns one row per item line of the document, ordered by iSL. Each row carries the
            // item's primary, secondary and stored unit names, its unit conversion factor, and the
            // flags that decide formula and batch handling.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT SAI.iSL,");
            sb.AppendLine("   SAI.iItemCode,");
            sb.AppendLine("   I.vBarcode,");
            sb.AppendLine("   I.vItemFullName,");
            sb.AppendLine("   I.iPUnitCode,");
            sb.AppendLine("   PU.vUnitName AS vPUnitName,");
            sb.AppendLine("   I.iSUnitCode,");
            sb.AppendLine("   SU.vUnitName AS vSUnitName,");
            sb.AppendLine("   SAI.cAddLess,");
            sb.AppendLine("   SAI.dQty,");
            sb.AppendLine("   U.vUnitName,");
            sb.AppendLine("   I.dUnitConvFactor,");
            sb.AppendLine("   SAI.dRate,");
            sb.AppendLine("   SAI.dAmount,");
            sb.AppendLine("   SAI.vDescription,");
            sb.AppendLine("   I.bolPurDefaultUnitPrimary,");
            sb.AppendLine("   I.bolSaleDefaultUnitPrimary,");
            sb.AppendLine("   I.bolFormulaEnabled,");
            // Only production lines ('+') count their formula ingredients, and only ingredients
            // whose item is stockable are counted. Consumption lines always get 0, so they never
            // qualify for the formula button.
            sb.AppendLine("   CASE WHEN SAI.cAddLess = '+' ");
            sb.AppendLine("   THEN (SELECT COUNT(*)");
            sb.AppendLine("         FROM ProductionFormula PF");
            sb.AppendLine("         INNER JOIN Items IG");
            sb.AppendLine("         ON PF.iIngredientCode = IG.iItemCode");
            sb.AppendLine("         WHERE IG.bolStockable = 1");
            sb.AppendLine("         AND PF.iItemCode = SAI.iItemCode)");
            sb.AppendLine("   ELSE 0 END AS iFormulaItemCount,");
            sb.AppendLine("   I.bolBatchEnabled");
            sb.AppendLine("FROM StockAdjustmentItems AS SAI");
            sb.AppendLine("INNER JOIN Items AS I");
            sb.AppendLine("   ON SAI.iItemCode = I.iItemCode");
            sb.AppendLine("INNER JOIN Units AS PU");
            sb.AppendLine("   ON I.iPUnitCode = PU.iUnitCode");
            sb.AppendLine("INNER JOIN Units AS SU");
            sb.AppendLine("   ON I.iSUnitCode = SU.iUnitCode");
            sb.AppendLine("INNER JOIN Units AS U");
            sb.AppendLine("   ON SAI.iUnitCode = U.iUnitCode");
            sb.AppendLine("WHERE iDocNo = @iDocNo");
            sb.AppendLine("ORDER BY iSL");

            String query = sb.ToString();

            SqlCommand sqlCmd = new SqlCommand(query);
            // The document number is bound as a BigInt parameter rather than placed into the SQL
            // text.
            sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            int rowCount;
            DataTable dtItemData = _dbh.GetInitedDataTableObject(sqlCmd, true);
            // Both views sit over the same table and split lines by sign, each sorted by iSL. The
            // i-th entry of a view therefore becomes grid row i of its grid.
            DataView dvProd = new DataView(dtItemData, "cAddLess = '+'", "iSL", DataViewRowState.CurrentRows);
            DataView dvConsm = new DataView(dtItemData, "cAddLess = '-'", "iSL", DataViewRowState.CurrentRows);
            MyItem myItem;
            string itemFullName, secondaryUnitName;
            long itemCode, puUnitCode, suUnitCode;
            DataGridViewComboBoxCell dgvCBoxCell;
            DataGridViewButtonCell dgvBtnCell;

            rowCount = dvProd.Count;
            double sum;
            if (rowCount > 0)
            {
                // All rows are created in one call, and then their cells are filled by index.
                dgvProduction.Rows.Add(rowCount);
                for (int i = 0; i < rowCount; i++)
                {
                    secondaryUnitName = "";
                    dgvProduction[PDC.SL, i].Value = dvProd[i]["iSL"];
                    dgvProduction.Rows[i].Cells[PDC.BarcodeSearch].Value = dvProd[i]["vBarcode"];
                    itemCode = Convert.ToInt64(dvProd[i]["iItemCode"]);
                    itemFullName = dvProd[i]["vItemFullName"].ToString();
                    // The Product cell holds a MyItem with the item's name and code plus three
                    // flags in its dictionary. AddUpdateBatchData later reads the item code back
                    // through MyLong.
                    myItem = new MyItem(itemFullName, itemCode);
                    myItem.SetDictionaryValue("PurDefaultUnitPrimary", dvProd[i]["bolPurDefaultUnitPrimary"]);
                    myItem.SetDictionaryValue("SaleDefaultUnitPrimary", dvProd[i]["bolSaleDefaultUnitPrimary"]);
                    myItem.SetDictionaryValue("Batchable", dvProd[i]["bolBatchEnabled"]);
                    dgvProduction[PDC.Product, i].Value = myItem;
                    dgvProduction[PDC.QuantityValue, i].Value = dvProd[i]["dQty"];

                    // Each row gets its own unit list. The primary unit always comes first with
                    // ConvF 1, and the secondary unit is added with the item's factor only when
                    // its code differs. For example, primary Pcs (code 1) with secondary Box (code
                    // 2, factor 12) gives two entries; if both codes are 1, only Pcs is listed.
                    dgvCBoxCell = dgvProduction[PDC.Unit, i] as DataGridViewComboBoxCell;

                    itemFullName = dvProd[i]["vPUnitName"].ToString();
                    puUnitCode = Convert.ToInt64(dvProd[i]["iPUnitCode"]);
                    myItem = new MyItem(itemFullName, puUnitCode);
                    myItem.SetDictionaryValue("ConvF", 1);
                    dgvCBoxCell.Items.Add(myItem);
                    suUnitCode = Convert.ToInt64(dvProd[i]["iSUnitCode"]);
                    if (myItem.MyLong != suUnitCode)
                    {
                        secondaryUnitName = dvProd[i]["vSUnitName"].ToString();
                        myItem = new MyItem(secondaryUnitName, suUnitCode);
                        myItem.SetDictionaryValue("ConvF", dvProd[i]["dUnitConvFactor"]);
                        dgvCBoxCell.Items.Add(myItem);
                    }
                    itemFullName = dvProd[i]["vUnitName"].ToString();
                    // The stored unit name is compared with the secondary unit name only; when
                    // primary and secondary share a code, secondaryUnitName stays empty and the primary
                    // entry (Items[0]) is chosen, so Items[1] is only read when the second entry
                    // was added.
                    if (itemFullName.Equals(secondaryUnitName))
                    {
                        dgvCBoxCell.Value = dgvCBoxCell.Items[1];
                    }
                    else
                    {
                        dgvCBoxCell.Value = dgvCBoxCell.Items[0];
                    }
                    dgvProduction[PDC.Rate, i].Value = dvProd[i]["dRate"];
                    dgvProduction[PDC.Amount, i].Value = dvProd[i]["dAmount"];
                    dgvProduction[PDC.Description, i].Value = dvProd[i]["vDescription"];
                    // A formula button is placed only when the item has formulas enabled and at
                    // least one stockable ingredient. The plain cell is replaced by a button cell
                    // with a one-character caption and Tag 0, and the whole row is tinted with a
                    // color from RUtility.GetRandomFavoriteColor.
                    if (Convert.ToBoolean(dvProd[i]["bolFormulaEnabled"]) && Convert.ToInt32(dvProd[i]["iFormulaItemCount"]) > 0)
                    {
                        dgvBtnCell = new DataGridViewButtonCell();
                        dgvBtnCell.Value = "è";
                        dgvBtnCell.ToolTipText = "Load formula items to consumption grid";
                        dgvBtnCell.Tag = 0;
                        dgvProduction[colProductionFormula.Index, i] = dgvBtnCell;
                        dgvProduction.Rows[i].DefaultCellStyle.BackColor = RUtility.GetRandomFavoriteColor();
                    }
                }

                // Totals come from the DataTable filtered by sign, not from the grid cells. They
                // run only when rows of that sign exist, so SUM has rows to add up. Quantity is
                // rounded to 3 decimals; amount is rounded to 2 and always shows two decimals, so
                // 12.5 displays as "12.50".
                sum = Math.Round(Convert.ToDouble(dtItemData.Compute("SUM(dQty)", "cAddLess = '+'")), 3);
                lblProdNetQtyValue.Text = sum.ToString();

                sum = Math.Round(Convert.ToDouble(dtItemData.Compute("SUM(dAmount)", "cAddLess = '+'")), 2);
                lblProdNetAmountValue.Text = sum.ToString("0.00");
            }
            rowCount = dvConsm.Count;
            if (rowCount > 0)
            {
                // Consumption rows are built the same way as production rows, but they get no
                // formula button and no row tint.
                dgvConsumption.Rows.Add(rowCount);
                for (int i = 0; i < rowCount; i++)
                {
                    secondaryUnitName = "";
                    dgvConsumption[PDC.SL, i].Value = dvConsm[i]["iSL"];
                    dgvConsumption.Rows[i].Cells[PDC.BarcodeSearch].Value = dvConsm[i]["vBarcode"];
                    itemCode = Convert.ToInt64(dvConsm[i]["iItemCode"]);
                    itemFullName = dvConsm[i]["vItemFullName"].ToString();
                    myItem = new MyItem(itemFullName, itemCode);
                    myItem.SetDictionaryValue("PurDefaultUnitPrimary", dvConsm[i]["bolPurDefaultUnitPrimary"]);
                    myItem.SetDictionaryValue("SaleDefaultUnitPrimary", dvConsm[i]["bolSaleDefaultUnitPrimary"]);
                    myItem.SetDictionaryValue("Batchable", dvConsm[i]["bolBatchEnabled"]);
                    dgvConsumption[PDC.Product, i].Value = myItem;
                    dgvConsumption[PDC.QuantityValue, i].Value = dvConsm[i]["dQty"];
                    dgvCBoxCell = dgvConsumption[PDC.Unit, i] as DataGridViewComboBoxCell;
                    itemFullName = dvConsm[i]["vPUnitName"].ToString();
                    puUnitCode = Convert.ToInt64(dvConsm[i]["iPUnitCode"]);
                    myItem = new MyItem(itemFullName, puUnitCode);
                    myItem.SetDictionaryValue("ConvF", 1);
                    dgvCBoxCell.Items.Add(myItem);
                    suUnitCode = Convert.ToInt64(dvConsm[i]["iSUnitCode"]);
                    if (myItem.MyLong != suUnitCode)
                    {
                        secondaryUnitName = dvConsm[i]["vSUnitName"].ToString();
                        myItem = new MyItem(secondaryUnitName, suUnitCode);
                        myItem.SetDictionaryValue("ConvF", dvConsm[i]["dUnitConvFactor"]);
                        dgvCBoxCell.Items.Add(myItem);
                    }
                    itemFullName = dvConsm[i]["vUnitName"].ToString();
                    // This uses the same unit selection rule as the production grid: the secondary
                    // entry is chosen only when the stored unit name equals the secondary unit
                    // name.
                    if (itemFullName.Equals(secondaryUnitName))
                    {
                        dgvCBoxCell.Value = dgvCBoxCell.Items[1];
                    }
                    else
                    {
                        dgvCBoxCell.Value = dgvCBoxCell.Items[0];
                    }
                    dgvConsumption[PDC.Rate, i].Value = dvConsm[i]["dRate"];
                    dgvConsumption[PDC.Amount, i].Value = dvConsm[i]["dAmount"];
                    dgvConsumption[PDC.Description, i].Value = dvConsm[i]["vDescription"];
                }

                // These are the consumption totals, rounded the same way as the production totals
                // (3 decimals for quantity, 2 for amount).
                sum = Math.Round(Convert.ToDouble(dtItemData.Compute("SUM(dQty)", "cAddLess = '-'")), 3);
                lblConNetQtyValue.Text = sum.ToString();

                sum = Math.Round(Convert.ToDouble(dtItemData.Compute("SUM(dAmount)", "cAddLess = '-'")), 2);
                lblConNetAmountValue.Text = sum.ToString("0.00");
            }

            // The views and the table are used only inside this method, so they are disposed once
            // the grids hold their values.
            dvProd.Dispose();
            dvConsm.Dispose();
            dtItemData.Dispose();
        }

        /// <summary>
        /// Writes one batch transaction for each grid row whose quantity cell Tag holds a
        /// ProductBatchTransaction. It uses the command passed in, so every write joins whatever
        /// transaction the caller has on it. cmbLocation must have a MyItem selected, and every row
        /// that carries batch data must have a unit MyItem selected.
        /// </summary>
        private void AddUpdateBatchData(SqlCommand sqlTranEnabledCmd, long iDocNo)
        {
            ProductGridRowData prodBatchData;
            ProductBatchTransaction prodBatchTran;
            DataGridViewComboBoxCell dgvCBoxCell;
            MyItem myUnitItem;
            long iLocation = ((MyItem)cmbLocation.SelectedItem).MyLong;
            double dPUConvF;
            double dDUConvF;
            int iDRCR;
            // iBatchSL counts rows across both grids and increases for every row, including rows
            // without batch data. With 3 production rows, the first consumption row gets serial 4.
            int iBatchSL = 0;

            // The loop stops before NewRowIndex, so the grid's uncommitted new row is never
            // written.
            for (int i = 0; i < dgvProduction.NewRowIndex; i++)
            {
                iBatchSL++;
                prodBatchTran = dgvProduction[PDC.QuantityValue, i].Tag as ProductBatchTransaction;
                if (prodBatchTran != null)
                {
                    dgvCBoxCell = (DataGridViewComboBoxCell)dgvProduction[PDC.Unit, i];
                    myUnitItem = dgvCBoxCell.Value as MyItem;
                    // dPUConvF is the selected unit's factor: 1 for the primary unit, or the item
                    // factor for the secondary unit. dDUConvF is the secondary entry's factor, or
                    // 1 when only one unit is listed. With Pcs selected and Box (factor 12)
                    // present, the values are 1 and 12; with Box selected, both are 12.
                    dPUConvF = myUnitItem.GetDicDoubleValue("ConvF");
                    if (dgvCBoxCell.Items.Count > 1)
                    {
                        dDUConvF = ((MyItem)dgvCBoxCell.Items[1]).GetDicDoubleValue("ConvF");
                    }
                    else
                    {
                        dDUConvF = 1;
                    }
                    // Production rows are written with direction +1, and consumption rows below
                    // with -1.
                    iDRCR = 1;
                    prodBatchData = new ProductGridRowData(iBatchSL, iLocation,
                                    ((MyItem)dgvProduction[PDC.Product, i].Value).MyLong,
                                    prodBatchTran,
                                    myUnitItem.MyLong, dPUConvF,
                                    myUnitItem.MyLong, dPUConvF, dDUConvF);
                    // The document number is passed as both identifying arguments. The four
                    // counter fields are passed through unchanged with every row.
                    DocDBOperation.AddProductBatchWithTransaction(sqlTranEnabledCmd, DocumentType.StockAdjustment, iDocNo,
                            iDocNo, dtpDocDate.Value, iDRCR, prodBatchData, _iMasterTxtCount,
                            _iMasterNumCount, _iTranTxtCount, _iTranNumCount);

                }
            }
            for (int i = 0; i < dgvConsumption.NewRowIndex; i++)
            {
                iBatchSL++;
                prodBatchTran = dgvConsumption[PDC.QuantityValue, i].Tag as ProductBatchTransaction;
                if (prodBatchTran != null)
                {
                    dgvCBoxCell = (DataGridViewComboBoxCell)dgvConsumption[PDC.Unit, i];
                    myUnitItem = dgvCBoxCell.Value as MyItem;
                    dPUConvF = myUnitItem.GetDicDoubleValue("ConvF");
                    if (dgvCBoxCell.Items.Count > 1)
                    {
                        dDUConvF = ((MyItem)dgvCBoxCell.Items[1]).GetDicDoubleValue("ConvF");
                    }
                    else
                    {
                        dDUConvF = 1;
                    }
                    iDRCR = -1;
                    prodBatchData = new ProductGridRowData(iBatchSL, iLocation,
                                    ((MyItem)dgvConsumption[PDC.Product, i].Value).MyLong,
                                    prodBatchTran,
                                    myUnitItem.MyLong, dPUConvF,
                                    myUnitItem.MyLong, dPUConvF, dDUConvF);
                    DocDBOperation.AddProductBatchWithTransaction(sqlTranEnabledCmd, DocumentType.StockAdjustment, iDocNo,
                            iDocNo, dtpDocDate.Value, iDRCR, prodBatchData, _iMasterTxtCount,
                            _iMasterNumCount, _iTranTxtCount, _iTranNumCount);

                }
            }

            // After all rows are written, the parameters left over from the batch calls are
            // cleared so they do not bind to the stored procedure. The cleanup procedure then runs
            // on the same command. CommandType is restored to Text afterwards because the caller
            // keeps using this command for plain SQL.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = "DeleteNoTransactionBatchMaster";
            sqlTranEnabledCmd.CommandType = CommandType.StoredProcedure;
            sqlTranEnabledCmd.ExecuteNonQuery();
            sqlTranEnabledCmd.CommandType = CommandType.Text;
        }
        /// <summary>
        /// Each navigation button passes the confirmation checkbox state to NavigateRecord.
        /// </summary>
        private void cmdGoFirst_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveFirst, chkConfirmation.Checked);
        }

        private void cmdGoPrev_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MovePrevious, chkConfirmation.Checked);
        }

        private void cmdGoNext_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveNext, chkConfirmation.Checked);
        }

        private void cmdGoLast_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveLast, chkConfirmation.Checked);
        }

        /// <summary>
        /// The search dialog is created on first use and reused after that, so its event handler is
        /// attached only once. Its saved filter values are supplied only at creation.
        /// </summary>
        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                if (_frmDocSearch == null)
                {
                    _frmDocSearch = new Transaction.DocumentSearch("Doc.No", _theme, _docSearchFilterDocNo, _docSearchFilterDocDate,
                        _docSearchFilterDocRemarks, _docSearchFilterDocLocation);
                    _frmDocSearch.DocSearchEventHandler += new Transaction.DocumentSearch.DocSearchHandler(DocSearch_DocSearchEventHandler);
                }
                // Converts the button's top-left corner to screen coordinates and moves it down by
                // the button height, so the dialog opens just below the button.
                Point ptLocation = new Point();
                ptLocation = cmdFindTran.PointToScreen(ptLocation);
                ptLocation.Y = ptLocation.Y + cmdFindTran.Size.Height;
                _frmDocSearch.Location = ptLocation;
                if (_frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long docID = _frmDocSearch.SelectedDocID;
                    // A document is loaded only when the dialog returns OK with a positive ID.
                    if (docID > 0)
                    {
                        LoadDocumentByDocumentID(docID, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and then logged, with the inner exception's
                // message added on its own line, under this method and class name.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Preview and reprint both reject document numbers below 1. They differ only in the flag
        /// passed to PrintOrDisplayVoucher.
        /// </summary>
        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            long iDocNo = MyCore.GetLong(txtDocNo.Text);
            if (iDocNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }
            PrintOrDisplayVoucher(iDocNo, true);
        }

        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            long iDocNo = MyCore.GetLong(txtDocNo.Text);
            if (iDocNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }
            PrintOrDisplayVoucher(iDocNo, false);
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // The location is reset before InitComponetFromDBIfRequired runs. If that call returns
            // false, the document controls are disabled instead of entering add mode.
            cmbLocation.SelectedIndex = 0; //First Company Location selected by default
            if (InitComponetFromDBIfRequired(WELMERIO.Data.Structure.FormMode.AddRecord))
            {
                _fmCurrentFormMode = WELMERIO.Data.Structure.FormMode.AddRecord;
                PrepareComponentsCurrentMode();
                // The picker is limited to the current financial year, and its value is set to a
                // valid date within that year.
                this.dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                this.dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                this.dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                // The lock check uses today's date, not the picker value. Without date-change
                // privilege the user cannot leave the locked date, so add mode is abandoned and
                // the last record is shown. With the privilege, only a warning is shown (when
                // confirmation is on), and a valid date must be picked before saving.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    this.lblTranPeriodLockMsg.Visible = true;
                    if (!_bolDateChangePrivilegeAvailable)
                    {
                        Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");
                        _fmCurrentFormMode = WELMERIO.Data.Structure.FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        NavigateRecord(RecordNavigation.MoveLast, false);
                    }
                    else if (chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                    }
                }
                else
                {
                    this.lblTranPeriodLockMsg.Visible = false;
                }
                // Focus goes to the first control the user can change, in this order: date, then
                // location (opened), then remarks. The same order is used in edit mode and by the
                // date picker's Enter key.
                if (_bolDateChangePrivilegeAvailable)
                {
                    this.dtpDocDate.Select();
                }
                else if (cmbLocation.Enabled)
                {
                    cmbLocation.Select();
                    cmbLocation.DroppedDown = true;
                }
                else
                {
                    txtRemarks.Select();
                }
            }
            else
            {
                EnableDisableDocument(false);
            }
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (InitComponetFromDBIfRequired(WELMERIO.Data.Structure.FormMode.UpdateRecord))
            {
                _fmCurrentFormMode = WELMERIO.Data.Structure.FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();
                // Serial numbers in both grids are renumbered from the start before editing
                // begins.
                DGVUtil.ResetSLNoColumeValue(dgvProduction, PDC.SL);
                DGVUtil.ResetSLNoColumeValue(dgvConsumption, PDC.SL);
                // When cmbLocation.Tag converts to true, the location cannot be changed while
                // editing this document.
                if (Convert.ToBoolean(cmbLocation.Tag))
                {
                    cmbLocation.Enabled = false;
                }
                // The same financial-year bounds as in add mode are applied to the date picker.
                this.dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                this.dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                if (_bolDateChangePrivilegeAvailable)
                {
                    this.dtpDocDate.Select();
                }
                else if (cmbLocation.Enabled)
                {
                    cmbLocation.Select();
                    cmbLocation.DroppedDown = true;
                }
                else
                {
                    txtRemarks.Select();
                }
            }
            else
            {
                EnableDisableDocument(false);
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // The document number text is kept so it can appear in the messages and be written
            // back to txtDocNo after the mode switch. This lets MoveNextOrLast navigate from the
            // deleted number.
            long iDocNo = MyCore.GetLong(txtDocNo.Text);
            string docNoStr = txtDocNo.Text;
            if (iDocNo < 1)
            {
                return;
            }
            if (Msg.AskQuestion("Are you sure to delete the Document No. " + docNoStr + "?") != DialogResult.Yes)
            {
                return;
            }
            // The follow-up steps run only when DeleteProductionConsumptionDoc returns true.
            if (DeleteProductionConsumptionDoc(iDocNo))
            {
                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The Production-Consumption Document No. " + docNoStr + " is deleted");
                }
                // In single-document mode the form closes with OK. Otherwise the product cache may
                // be reloaded, and the form returns to read mode on the next or last document.
                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    if (_bolShowProductBalance)
                    {
                        ReloadFirstPageProductCache();
                    }
                    _fmCurrentFormMode = WELMERIO.Data.Structure.FormMode.ReadRecord;
                    PrepareComponentsCurrentMode();
                    txtDocNo.Text = docNoStr;
                    NavigateRecord(RecordNavigation.MoveNextOrLast, false);
                    cmdAdd.Focus();
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The cancel prompt appears only when the confirmation checkbox is checked.
            if (this.chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes)
                {
                    return;
                }
            }
            if (_bolSingleDocMode)
            {
                Close();
            }
            else
            {
                txtDocNo.Select();
                // Cancelling an add returns to the last record.
                if (_fmCurrentFormMode == WELMERIO.Data.Structure.FormMode.AddRecord)
                {
                    _fmCurrentFormMode = WELMERIO.Data.Structure.FormMode.ReadRecord;
                    PrepareRecordReadingMode();
                    NavigateRecord(RecordNavigation.MoveLast, false);
                    cmdAdd.Focus();
                }
                else if (_fmCurrentFormMode == WELMERIO.Data.Structure.FormMode.UpdateRecord)
                {
                    // The number is read from txtDocNo before the mode switch, and that document
                    // is reloaded, discarding unsaved edits. In any other mode, cancel only moves
                    // focus to txtDocNo.
                    long iDocNo = MyCore.GetLong(txtDocNo.Text);
                    _fmCurrentFormMode = WELMERIO.Data.Structure.FormMode.ReadRecord;
                    PrepareRecordReadingMode();
                    LoadDocumentByDocumentID(iDocNo, true);
                    cmdAdd.Focus();
                }

            }
        }

        /// <summary>
        /// Save and Save-and-print share SaveDocument and differ only in its flag.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveDocument(false);
        }

        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            SaveDocument(true);
        }

        /// <summary>
        /// Enter in remarks moves to column 1 of the production grid's first row, which must exist.
        /// SuppressKeyPress keeps the Enter key from reaching the text box.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                dgvProduction.Select();
                this.dgvProduction.Rows[0].Cells[1].Selected = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Enter on the date opens the location list when it is enabled, or moves to remarks
        /// otherwise. Suppressing the key keeps Enter from reaching the picker.
        /// </summary>
        private void dtpDocDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                if (cmbLocation.Enabled)
                {
                    cmbLocation.Select();
                    cmbLocation.DroppedDown = true;
                }
                else
                {
                    txtRemarks.Select();
                }
            }
        }

        /// <summary>
        /// When the production grid gets focus, the consumption grid's selected current cell is
        /// cleared, so only one grid shows a selected cell at a time.
        /// </summary>
        private void dgvProduction_Enter(object sender, EventArgs e)
        {
            if (this.dgvConsumption.CurrentCell != null && this.dgvConsumption.CurrentCell.Selected)
            {
                this.dgvConsumption.CurrentCell.Selected = false;
            } 
        }
    }
}
