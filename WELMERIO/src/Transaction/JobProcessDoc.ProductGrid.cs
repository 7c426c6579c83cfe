/*
 * Loads a saved job process document into the form and drives the product grid while the user
 * edits it. SetReadModeData fills the header fields and decides whether edit and delete are
 * offered, based on the lock period and whether a sale has finalized the document. It then calls
 * SetJobOrderItems to list the linked job order's lines in dgvOrderItems, and lists the document's
 * own process lines in dgvProducts. AddProductionFormulaItems appends a formula's ingredients to
 * dgvProducts. The grid and popup handlers share the rcmbProducts popup and _productCache, and
 * send chosen products to LoadProductRowDataByWorker. In both grids each unit combo cell holds the
 * item's primary unit and, when it differs, its secondary unit.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using System.Data;
using WELMERIO.Controls.Extended;
using System.Text;
using System.Drawing;
using System.Data.SqlClient;

namespace WELMERIO.Forms.Transaction
{
	public partial class JobProcessDoc : FormExtended
    {
        /// <summary>
        /// Reads only the first row of the navigation table. An empty table throws at Rows[0], and
        /// any exception lands in the catch at the end, so fields already filled stay filled. The
        /// steps run in this order: header fields, button state, job order lines, then process
        /// lines.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            try
            {
                string strTemp;
                long lngDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
                // Convert.ToInt64 throws on a DBNull value, so a row with no job order number goes
                // straight to the catch.
                long lngJobOrderNo = Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iJODocNo"]);

                // The quoted P is literal text, followed by at least five digits with leading
                // zeros: 42 shows as "P00042", while 123456 shows as "P123456" with no truncation.
                // The Tag keeps the raw number.
                txtDocNo.Text = string.Format("{0:'P'00000}", Convert.ToInt64(lngDocNo));
                txtDocNo.Tag = lngDocNo;
                dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());

                // The period-lock check runs before the finalized check below, and that later
                // block sets the edit and delete buttons again only when the document date is
                // outside the lock period. So a document inside the lock period keeps its
                // buttons disabled whether or not it is finalized.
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

                strTemp = dtDocLevelNavigationData.Rows[0]["vLocationName"].ToString();
                // An empty location name falls back to the first combo entry. Otherwise, setting
                // Text selects the entry whose text matches.
                if (strTemp.Length == 0) { cmbLocation.SelectedIndex = 0; } else { cmbLocation.Text = strTemp; }

                // Same pattern with a literal J, so job order 7 shows as "J00007". Text3 keeps the
                // plain number.
                rcmbOrderNo.Text1 = string.Format("{0:'J'00000}", lngJobOrderNo);

                strTemp = dtDocLevelNavigationData.Rows[0]["vPartyName"].ToString();
                if (strTemp.Length == 0) { strTemp = "N/A"; }
                rcmbOrderNo.Text2 = strTemp;
                rcmbOrderNo.Text3 = lngJobOrderNo.ToString();

                strTemp = dtDocLevelNavigationData.Rows[0]["vEmpName"].ToString();
                if (strTemp.Length == 0) { strTemp = "N/A"; }
                rcmbEmployee.Text1 = strTemp;

                strTemp = dtDocLevelNavigationData.Rows[0]["iEmpID"].ToString();
                // An empty employee ID becomes 0 and shows as "000000". A non-numeric value would
                // throw in Convert.ToInt64 and end the load in the catch.
                if (strTemp.Length == 0) { strTemp = "0"; }
                rcmbEmployee.Text2 = string.Format("{0:000000}", Convert.ToInt64(strTemp));

                txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();

                // A non-empty sale ID marks the document as finalized. The tooltip pads it to six
                // digits, so 57 reads "000057".
                strTemp = MyCore.Trim(dtDocLevelNavigationData.Rows[0]["iSaleShowID"]);

                if (strTemp.Length > 0)
                {
                    // When this branch runs, edit and delete are hidden whatever the privileges or
                    // the lock state are.
                    tooltipForm.SetToolTip(lblDocProcessed, "This document is already finalized with Sale document No. " + string.Format("{0:000000}", Convert.ToInt64(strTemp)) + ", it cannot be edited or deleted");
                    lblDocProcessed.Visible = true;
                    FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                }
                else
                {
                    lblDocProcessed.Visible = false;
                    if (!(CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value)))
                    {
                        FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                        FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                    }
                }

                strTemp = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim(); lblDocUID.Text = strTemp;

                // Job order lines load before the process grid is cleared. SetJobOrderItems
                // catches its own exceptions, so a failure there does not stop the process lines
                // from loading.
                SetJobOrderItems(lngJobOrderNo);

                // Clearing first makes the rows added below start at index 0, so grid row i
                // matches dtData row i.
                dgvProducts.Rows.Clear();

                // Units is joined three times: for the item's primary unit, its secondary unit and
                // the unit stored on the process line. Because these are inner joins, a line whose
                // item or any of those units has no match is not returned.
                StringBuilder strBuilder = new StringBuilder(); //Create QUERY
                strBuilder.AppendLine("SELECT JOPI.iSL,");
                strBuilder.AppendLine("   JOPI.iItemCode,");
                strBuilder.AppendLine("   I.vBarcode,");
                strBuilder.AppendLine("   I.vItemFullName,");
                strBuilder.AppendLine("   I.iPUnitCode,");
                strBuilder.AppendLine("   PU.vUnitName AS vPUnitName,");
                strBuilder.AppendLine("   I.iSUnitCode,");
                strBuilder.AppendLine("   SU.vUnitName AS vSUnitName,");
                strBuilder.AppendLine("   JOPI.dQty,");
                strBuilder.AppendLine("   U.vUnitName,");
                strBuilder.AppendLine("   I.dUnitConvFactor,");
                strBuilder.AppendLine("   JOPI.vDescription,");
                strBuilder.AppendLine("   I.bolStockable");
                strBuilder.AppendLine("FROM JobOrderProcessItems AS JOPI");
                strBuilder.AppendLine("INNER JOIN Items AS I");
                strBuilder.AppendLine("   ON JOPI.iItemCode = I.iItemCode");
                strBuilder.AppendLine("INNER JOIN Units AS PU");
                strBuilder.AppendLine("   ON I.iPUnitCode = PU.iUnitCode");
                strBuilder.AppendLine("INNER JOIN Units AS U");
                strBuilder.AppendLine("   ON JOPI.iUnitCode = U.iUnitCode");
                strBuilder.AppendLine("INNER JOIN Units AS SU");
                strBuilder.AppendLine("   ON I.iSUnitCode = SU.iUnitCode");
                strBuilder.AppendLine("WHERE JOPI.iDocNo = @iDocNo");
                strBuilder.AppendLine("ORDER BY JOPI.iSL");

                strTemp = strBuilder.ToString();

                SqlCommand cmdQuery = new SqlCommand(strTemp);
                // The document number is passed as a BigInt parameter rather than written into the
                // query text.
                cmdQuery.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = lngDocNo;

                DataTable dtData = _dbh.GetInitedDataTableObject(cmdQuery, true);

                if (dtData.Rows.Count > 0)
                {
                    // All rows are added in one call before any values are set. The loop then
                    // fills them by index.
                    dgvProducts.Rows.Add(dtData.Rows.Count);

                    string strPUnitName, strSUnitName;
                    MyItem miSelectedItem;
                    long lngID;

                    for (int i = 0; i < dtData.Rows.Count; i++)
                    {
                        // These are reset on each pass, so a row that has only one unit cannot
                        // match against the previous row's secondary unit name.
                        strPUnitName = strSUnitName = "";

                        dgvProducts.Rows[i].Cells[PDC.SL].Value = dtData.Rows[i]["iSL"];
                        dgvProducts.Rows[i].Cells[PDC.BarcodeSearch].Value = dtData.Rows[i]["vBarcode"];

                        lngID = Convert.ToInt64(dtData.Rows[i]["iItemCode"]);
                        strTemp = dtData.Rows[i]["vItemFullName"].ToString();

                        miSelectedItem = new MyItem(strTemp, lngID);
                        // The stockable flag travels with the product item in its dictionary,
                        // alongside its name and code.
                        miSelectedItem.SetDictionaryValue("Stockable", dtData.Rows[i]["bolStockable"]);

                        dgvProducts.Rows[i].Cells[PDC.Product].Value = miSelectedItem;
                        dgvProducts.Rows[i].Cells[PDC.Qty].Value = dtData.Rows[i]["dQty"];

                        DataGridViewComboBoxCell dgvCboCell = (DataGridViewComboBoxCell)dgvProducts[PDC.Unit, i];

                        strPUnitName = dtData.Rows[i]["vPUnitName"].ToString();
                        lngID = Convert.ToInt64(dtData.Rows[i]["iPUnitCode"]);
                        miSelectedItem = new MyItem(strPUnitName, lngID);
                        // The primary unit always carries a conversion factor of 1. The secondary
                        // unit below carries the item's dUnitConvFactor instead.
                        miSelectedItem.SetDictionaryValue("ConvF", 1);
                        dgvCboCell.Items.Add(miSelectedItem);

                        lngID = Convert.ToInt64(dtData.Rows[i]["iSUnitCode"]);
                        // Units are compared by code. When the secondary code equals the primary
                        // code, the combo holds a single entry.
                        if (miSelectedItem.MyLong != lngID)
                        {
                            strSUnitName = dtData.Rows[i]["vSUnitName"].ToString();
                            miSelectedItem = new MyItem(strSUnitName, lngID);
                            miSelectedItem.SetDictionaryValue("ConvF", dtData.Rows[i]["dUnitConvFactor"]);
                            dgvCboCell.Items.Add(miSelectedItem);
                        }

                        // The unit stored on the line is matched by name, not code. If the primary
                        // and secondary names are equal, the primary entry wins.
                        strTemp = dtData.Rows[i]["vUnitName"].ToString();

                        if (strTemp.Equals(strPUnitName))
                        {
                            dgvCboCell.Value = dgvCboCell.Items[0];
                        }
                        else if (strTemp.Equals(strSUnitName))
                        {
                            // strSUnitName is set only when the second combo entry was added
                            // above.
                            dgvCboCell.Value = dgvCboCell.Items[1];
                        }
                        else
                        {
                            // If neither name matches, the combo value stays unset and the row
                            // still loads; the mismatch is only logged.
                            Program.LogEvent("Could not found the user selected unit for the job order items\r\n\r\nIf this warning occurs then the program should be updated to not to store unit codes for job order items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type.", REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                        }

                        dgvProducts.Rows[i].Cells[PDC.Description].Value = dtData.Rows[i]["vDescription"];
                    }
                }

                // Default cell values are applied to the last row index only.
                SetDGVProductDefaultCellValue(dgvProducts.Rows.Count - 1);
            }
            catch (Exception ex)
            {
                // A failure is both shown to the user and logged under this method's name.
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Lists the job order's lines in dgvOrderItems. The grid is cleared first, so a job order
        /// with no lines leaves it empty. The wait cursor is set at the start and reset in the
        /// catch and after the try.
        /// </summary>
        private void SetJobOrderItems(long iJobOrderNo)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                dgvOrderItems.Rows.Clear();
                string strQuery;

                StringBuilder strBuilder = new StringBuilder(); //Create QUERY
                strBuilder.AppendLine("SELECT JOI.iSL,");
                strBuilder.AppendLine("   JOI.iItemCode,");
                strBuilder.AppendLine("   I.vItemFullName,");
                strBuilder.AppendLine("   I.iPUnitCode,");
                strBuilder.AppendLine("   PU.vUnitName AS vPUnitName,");
                strBuilder.AppendLine("   I.iSUnitCode,");
                strBuilder.AppendLine("   SU.vUnitName AS vSUnitName,");
                strBuilder.AppendLine("   JOI.dQty,");
                strBuilder.AppendLine("   JOI.dNetQtyPU,");
                strBuilder.AppendLine("   U.vUnitName,");
                strBuilder.AppendLine("   JOI.vDescription,");
                strBuilder.AppendLine("   I.bolFormulaEnabled,");
                strBuilder.AppendLine("   JOI.iDocNo,");
                // This subquery counts formula rows per item. The loop uses the count together
                // with bolFormulaEnabled.
                strBuilder.AppendLine("   (SELECT COUNT(*) FROM ProductionFormula");
                strBuilder.AppendLine("    WHERE iItemCode = JOI.iItemCode) AS iFormulaItemCount");
                strBuilder.AppendLine("FROM JobOrderItems AS JOI");
                strBuilder.AppendLine("INNER JOIN Items AS I");
                strBuilder.AppendLine("   ON JOI.iItemCode = I.iItemCode");
                strBuilder.AppendLine("INNER JOIN Units AS U");
                strBuilder.AppendLine("   ON JOI.iUnitCode = U.iUnitCode");
                strBuilder.AppendLine("INNER JOIN Units AS PU");
                strBuilder.AppendLine("   ON I.iPUnitCode = PU.iUnitCode");
                strBuilder.AppendLine("INNER JOIN Units AS SU");
                strBuilder.AppendLine("   ON I.iSUnitCode = SU.iUnitCode");
                strBuilder.AppendLine("WHERE JOI.iDocNo = @iDocNo");
                strBuilder.AppendLine("ORDER BY JOI.iSL");

                strQuery = strBuilder.ToString();

                SqlCommand cmdQuery = new SqlCommand(strQuery);
                cmdQuery.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iJobOrderNo;

                DataTable dtData = _dbh.GetInitedDataTableObject(cmdQuery, true);

                if (dtData.Rows.Count == 0)
                {
                    return;
                }

                // Rows are added in one call and then filled by index, as in the process grid.
                dgvOrderItems.Rows.Add(dtData.Rows.Count);
                string strTemp, strSUnitName;
                MyItem miSelectedItem;
                long lngID;

                for (int i = 0; i < dtData.Rows.Count; i++)
                {
                    strSUnitName = "";

                    dgvOrderItems.Rows[i].Cells[OPC.SL].Value = dtData.Rows[i]["iSL"];

                    lngID = Convert.ToInt64(dtData.Rows[i]["iItemCode"]);
                    strTemp = dtData.Rows[i]["vItemFullName"].ToString();

                    miSelectedItem = new MyItem(strTemp, lngID);

                    dgvOrderItems.Rows[i].Cells[OPC.Product].Value = miSelectedItem;

                    // A row gets a button only when the item has formulas enabled and at least one
                    // formula row exists. The new button cell replaces that row's Select cell,
                    // starts with a Tag of 0, and the row is painted with a colour from
                    // RUtility.GetRandomFavoriteColor.
                    if (Convert.ToBoolean(dtData.Rows[i]["bolFormulaEnabled"]) && Convert.ToInt32(dtData.Rows[i]["iFormulaItemCount"]) > 0)
                    {
                        DataGridViewButtonCell dgvBtn = new DataGridViewButtonCell();
                        dgvBtn.Value = "è";
                        dgvBtn.ToolTipText = "Load formula items to process item grid";
                        dgvBtn.Tag = 0;
                        dgvOrderItems[OPC.Select, i] = dgvBtn;
                        dgvOrderItems.Rows[i].DefaultCellStyle.BackColor = RUtility.GetRandomFavoriteColor();
                    }

                    dgvOrderItems.Rows[i].Cells[OPC.Qty].Value = dtData.Rows[i]["dQty"];
                    // The cell shows the ordered dQty. dNetQtyPU is kept, unshown, in the same
                    // cell's Tag.
                    dgvOrderItems.Rows[i].Cells[OPC.Qty].Tag = dtData.Rows[i]["dNetQtyPU"];

                    DataGridViewComboBoxCell dgvCboCell = (DataGridViewComboBoxCell)dgvOrderItems[OPC.Unit, i];

                    strTemp = dtData.Rows[i]["vPUnitName"].ToString();
                    lngID = Convert.ToInt64(dtData.Rows[i]["iPUnitCode"]);
                    // Unlike in dgvProducts, these unit entries carry no "ConvF" value.
                    miSelectedItem = new MyItem(strTemp, lngID);
                    dgvCboCell.Items.Add(miSelectedItem);

                    lngID = Convert.ToInt64(dtData.Rows[i]["iSUnitCode"]);
                    if (miSelectedItem.MyLong != lngID)
                    {
                        strSUnitName = dtData.Rows[i]["vSUnitName"].ToString();
                        miSelectedItem = new MyItem(strSUnitName, lngID);
                        dgvCboCell.Items.Add(miSelectedItem);
                    }

                    strTemp = dtData.Rows[i]["vUnitName"].ToString();
                    // Only the secondary name is checked here. Any other stored unit, including
                    // one that matches neither name, selects the primary entry, and nothing is
                    // logged.
                    if (strTemp.Equals(strSUnitName))
                    {
                        dgvCboCell.Value = dgvCboCell.Items[1];
                    }
                    else
                    {
                        dgvCboCell.Value = dgvCboCell.Items[0];
                    }

                    dgvOrderItems.Rows[i].Cells[OPC.Description].Value = dtData.Rows[i]["vDescription"];
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset here and again below.
                Cursor.Current = Cursors.Default;
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns false, adding nothing, when the query gives null or no rows. Otherwise it
        /// appends one row per ingredient, painted clrBackColor, with quantity dPerUnitQty times
        /// dForPUQty; for example, 0.25 per unit for 8 units gives 2. Each row selects the primary
        /// unit, and the method returns true.
        /// </summary>
        private bool AddProductionFormulaItems(long iItemID, double dForPUQty, Color clrBackColor)
        {
            StringBuilder strBuilder = new StringBuilder(); //Create QUERY
            strBuilder.AppendLine("SELECT PF.iItemCode AS iFormulaItemCode,");
            strBuilder.AppendLine("   PF.iIngredientCode,");
            strBuilder.AppendLine("   I.vBarcode,");
            strBuilder.AppendLine("   I.vItemFullName,");
            strBuilder.AppendLine("   I.iPUnitCode,");
            strBuilder.AppendLine("   PUnits.vUnitName AS vPUnitName,");
            strBuilder.AppendLine("   I.iSUnitCode,");
            strBuilder.AppendLine("   SUnits.vUnitName AS vSUnitName,");
            strBuilder.AppendLine("   PF.dPerUnitQty,");
            strBuilder.AppendLine("   I.bolStockable,");
            strBuilder.AppendLine("   I.dUnitConvFactor");
            strBuilder.AppendLine("FROM ProductionFormula AS PF");
            strBuilder.AppendLine("INNER JOIN Items AS I");
            strBuilder.AppendLine("   ON PF.iIngredientCode = I.iItemCode");
            strBuilder.AppendLine("INNER JOIN Units AS PUnits");
            strBuilder.AppendLine("   ON I.iPUnitCode = PUnits.iUnitCode");
            strBuilder.AppendLine("INNER JOIN Units AS SUnits");
            strBuilder.AppendLine("   ON I.iSUnitCode = SUnits.iUnitCode");
            strBuilder.Append("WHERE PF.iItemCode = ");
            // The item ID is appended to the query text as the digits of the long, not as a
            // parameter.
            strBuilder.AppendLine(iItemID.ToString());

            String strQuery = strBuilder.ToString();
            DataTable dtData = _dbh.GetInitedDataTableObject(strQuery);
            int iRows;

            if (dtData == null || (iRows = dtData.Rows.Count) < 1)
            {
                return false;
            }

            // NewRowIndex is read before adding because Rows.Add inserts ahead of the new-row
            // placeholder. With three rows and the placeholder at 3, four ingredients fill rows 3
            // to 6 and the placeholder moves to 7. Rows.Add also raises RowsAdded, so outside read
            // mode defaults are applied before these values are written.
            int iStartRow = dgvProducts.NewRowIndex;
            dgvProducts.Rows.Add(dtData.Rows.Count);
            string strTemp;

            int iCurRow;
            MyItem miSelectedItem;
            long lngID;

            for (int i = 0; i < iRows; i++)
            {
                iCurRow = i + iStartRow;
                dgvProducts.Rows[iCurRow].DefaultCellStyle.BackColor = clrBackColor;
                dgvProducts.Rows[iCurRow].Cells[PDC.BarcodeSearch].Value = dtData.Rows[i]["vBarcode"];
                lngID = Convert.ToInt64(dtData.Rows[i]["iIngredientCode"]);
                strTemp = dtData.Rows[i]["vItemFullName"].ToString();
                miSelectedItem = new MyItem(strTemp, lngID);
                miSelectedItem.SetDictionaryValue("Stockable", dtData.Rows[i]["bolStockable"]);
                dgvProducts.Rows[iCurRow].Cells[PDC.Product].Value = miSelectedItem;
                // The per-unit quantity is converted to double before scaling, so a DBNull value
                // throws to the caller, since this method has no catch.
                dgvProducts.Rows[iCurRow].Cells[PDC.Qty].Value = Convert.ToDouble(dtData.Rows[i]["dPerUnitQty"]) * dForPUQty;

                DataGridViewComboBoxCell dgvCboCell = (DataGridViewComboBoxCell)dgvProducts[PDC.Unit, iCurRow];

                lngID = Convert.ToInt64(dtData.Rows[i]["iPUnitCode"]);
                miSelectedItem = new MyItem(dtData.Rows[i]["vPUnitName"].ToString(), lngID);
                miSelectedItem.SetDictionaryValue("ConvF", 1);
                dgvCboCell.Items.Add(miSelectedItem);

                lngID = Convert.ToInt64(dtData.Rows[i]["iSUnitCode"]);

                if (miSelectedItem.MyLong != lngID)
                {
                    miSelectedItem = new MyItem(dtData.Rows[i]["vSUnitName"].ToString(), lngID);
                    miSelectedItem.SetDictionaryValue("ConvF", dtData.Rows[i]["dUnitConvFactor"]);
                    dgvCboCell.Items.Add(miSelectedItem);
                }

                // Ingredient rows always start on the primary unit, which has a factor of 1.
                dgvCboCell.Value = dgvCboCell.Items[0];
            }

            // The appended rows have no SL value, so the whole SL column is renumbered. The view
            // then scrolls to the placeholder row's Product cell.
            DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
            dgvProducts.FirstDisplayedCell = dgvProducts[PDC.Product, dgvProducts.NewRowIndex];
            return true;
        }

        /// <summary>
        /// The popup is hidden whenever another column is entered. After that, nothing more happens
        /// in read mode or when the grid lacks focus. On the Product column, the popup is laid over
        /// the cell at the same size, its list is preselected on the cell's current product, and it
        /// is then opened.
        /// </summary>
        private void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            int iColumn = e.ColumnIndex;

            try
            {
                if (rcmbProducts.Visible && iColumn != PDC.Product)
                {
                    rcmbProducts.SelectionFormObject.Visible = false;
                    rcmbProducts.Visible = false;
                }

                if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvProducts.Focused) { return; }

                DataGridViewCell curCell = dgvProducts[iColumn, iRow];

                DataGridView dgv = rcmbProducts.DataGridsObject;

                if (iColumn == PDC.Product)
                {
                    if (_bolShowProductBalance)
                    {
                        MyItem miLocation = cmbLocation.SelectedItem as MyItem;

                        // When product balances are shown and the selected location differs from
                        // the cache's location, the cache is refiltered and reloaded, and the
                        // virtual popup grid is resized to the new record count.
                        if (miLocation != null && miLocation.MyLong != _productCache.ZeroBasedLocationID)
                        {
                            _productCache.UpdateFilterOnLocationChange(miLocation.MyLong);
                            _productCache.ReloadCache();
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                        }
                    }

                    rcmbProducts.Height = dgvProducts.CurrentRow.Height;
                    rcmbProducts.Width = dgvProducts.Columns[iColumn].Width;
                    rcmbProducts.Location = dgvProducts.GetCellDisplayRectangle(iColumn, iRow, false).Location;
                    rcmbProducts.Visible = true;

                    MyItem miItem = curCell.Value as MyItem;

                    if (miItem != null)
                    {
                        rcmbProducts.Text1 = miItem.MyString;

                        // A row index of zero or more means the product was found in the cache.
                        // The popup grid's column 5 is then compared with the product ID before
                        // that row is selected, and a mismatch falls back to row 0.
                        int iRowSL = _productCache.GetRowSL("PID", miItem.MyLong.ToString());

                        if (iRowSL >= 0)
                        {
                            if (iRowSL < dgv.RowCount)
                            {
                                if (dgv[5, iRowSL].Value.ToString() == miItem.MyLong.ToString())
                                {
                                    dgv[0, iRowSL].Selected = true;
                                }
                                else
                                {
                                    dgv[0, 0].Selected = true;
                                }
                            }
                            else
                            {
                                // An index past the popup grid's RowCount makes the cache reload
                                // and the virtual row count reset before the same check runs.
                                _productCache.ReloadCache();
                                SetVirtualProductGridRow(_productCache.TotalRecordExists);

                                if (dgv[5, iRowSL].Value.ToString() == miItem.MyLong.ToString())
                                {
                                    dgv[0, iRowSL].Selected = true;
                                }
                                else
                                {
                                    dgv[0, 0].Selected = true;
                                }
                            }
                        }
                        else
                        {
                            dgv[0, 0].Selected = true;
                        }
                    }
                    else
                    {
                        // An empty cell clears the popup text and selects the first list row.
                        rcmbProducts.Text1 = "";
                        dgv[0, 0].Selected = true;
                    }

                    rcmbProducts.ShowSelectionPopup();
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged as warnings, along with the inner exception's
                // message, and no dialog is shown.
                StringBuilder strEx = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    strEx.AppendLine();
                    strEx.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(strEx.ToString(), REventType.iTWarning, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // In read mode no defaults are set. Only e.RowIndex, the first of the added rows, is
            // passed on.
            if (_fmCurrentFormMode == FormMode.ReadRecord) { return; }

            SetDGVProductDefaultCellValue(e.RowIndex);
        }

        /// <summary>
        /// Tab and Enter are swallowed and handled here. In the barcode cell, the edited text is
        /// looked up: ID 0 moves focus to save or print, a negative ID paints the cell red and
        /// starts the reselect timer, and a positive ID loads that product into the row. Other
        /// cells move to the next valid cell.
        /// </summary>
        private void dgvProducts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.CurrentCell == null)
                {
                    return;
                }

                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;

                    int iColumn = dgvProducts.CurrentCell.ColumnIndex;
                    int iRow = dgvProducts.CurrentCell.RowIndex;

                    if (iColumn == PDC.BarcodeSearch && dgvProducts.CurrentCell.IsInEditMode)
                    {
                        // The text is read from EditedFormattedValue before the current cell
                        // moves. That move ends editing of the barcode cell.
                        String strBarcode = MyCore.Trim(dgvProducts.CurrentCell.EditedFormattedValue);
                        long lngProductID = DocumentMethods.GetProductIDFromBarcode(_dbh, strBarcode, YesNoOther.Other, YesNoOther.No);

                        dgvProducts.CurrentCell = dgvProducts.Rows[iRow].Cells[PDC.SL];

                        if (lngProductID == 0)
                        {
                            DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.OrderProcessVoucherDefaultSaveActionIndex);
                        }
                        else if (lngProductID < 0)
                        {
                            dgvProducts[PDC.BarcodeSearch, iRow].Style.BackColor = Color.Red;
                            tmrReselectRowBarcode.Enabled = true;
                        }
                        else
                        {
                            LoadProductRowDataByWorker(lngProductID, iRow, PDC.Product);
                        }
                    }
                    else
                    {
                        DocumentMethods.MoveFocusNextValidCell(dgvProducts, iColumn, iRow);
                    }
                }
                else if (e.KeyCode == Keys.Delete && dgvProducts.CurrentCell.OwningColumn == colSL)
                {
                    DeleteCurrentProductRow(chkConfirmation.Checked);
                }
            }
            catch (Exception ex)
            {
                StringBuilder strEx = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    strEx.AppendLine();
                    strEx.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(strEx.ToString(), REventType.iTWarning, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Handling this event, even with an empty body, stops DataGridView from showing its own
        /// error dialog for bad cell values.
        /// </summary>
        private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvProducts_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        private void rcmbProducts_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing without a choice only hides the popup, and the cell's value is left
            // unchanged.
            rcmbProducts.Visible = false;
        }

        /// <summary>
        /// The grid row is captured before the current cell moves. The ID is read from column 5 of
        /// the selected popup row. ID 0 jumps to the placeholder row and focuses save or print. The
        /// product the cell already holds just moves focus on. Any other ID is loaded into the row.
        /// The finally block resets the cursor on every path, including the early returns.
        /// </summary>
        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataGridView dgv = rcmbProducts.DataGridsObject;
                int iRow = dgvProducts.CurrentCell.RowIndex;

                // With no selection the method returns, and the popup stays visible.
                if (dgv.SelectedRows.Count == 0) { return; }

                int iSelectedRow = dgv.SelectedRows[0].Index;
                long lngID = Convert.ToInt64(dgv[5, iSelectedRow].FormattedValue);

                if (lngID == 0)
                {
                    dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL];

                    DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.OrderProcessVoucherDefaultSaveActionIndex);
                    rcmbProducts.Visible = false;
                    return;
                }

                dgvProducts.CurrentCell = dgvProducts.Rows[iRow].Cells[PDC.Product];
                MyItem miValue = dgvProducts.CurrentCell.Value as MyItem;

                if (miValue != null && miValue.MyLong == lngID)
                {
                    rcmbProducts.Visible = false;
                    DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, iRow);
                    return;
                }

                LoadProductRowDataByWorker(lngID, iRow, PDC.Product);

                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder strEx = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    strEx.AppendLine();
                    strEx.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(strEx.ToString(), REventType.iTWarning, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // Reloads the first page of the product cache, then gives focus to the popup's grid so
            // the keyboard works there.
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }
    }
}
