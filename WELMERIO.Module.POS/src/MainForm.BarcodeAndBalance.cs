/*
 * Handles the POS sale screen's product rows: spreading a document cash discount, checking stock
 * balances and adding scanned barcodes to the grid. A cash discount is split across rows in
 * proportion to each row's positive net, and each row's tax, taxable and net values and the
 * document totals are then recomputed. Stock is checked against the sum of dQtyPU in ItemOpening
 * and ItemTransaction for the POS location: for the whole document at save time, and for a single
 * row when a barcode is scanned. A scanned barcode either raises the quantity of a grid row with
 * the same barcode and rate or appends a new row. If a looked-up product has no usable quantity or
 * rate, its data table is parked in rcmbProducts.Tag and the combo is disabled, so the next scan
 * call finishes with the values the user types into numQty and numRate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Data.Structure;
using WELMERIO.Module.POS.Classes;
using WELMERIO.Shared.SQLClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace WELMERIO.Module.POS
{
    internal partial class MainForm : FormExtended
    {
        #region Handling CashDiscount & other document level updations

        /// <summary>
        /// Spreads dDiscountValue over the rows with a positive net, in proportion to each row's
        /// net, on top of any manual discount they already hold. Example: row nets of 100 and 200
        /// with a discount of 30 give shares of 10 and 20. Each share is rounded to 2 places on its
        /// own, so the shares can differ from the entered discount by a few paise.
        /// </summary>
        private void ApplyCashData(TranDocData ndsp, double dDiscountValue)
        {
            // A zero discount changes nothing, and numApplyCashDiscount keeps its text because the
            // reset at the end is skipped.
            if (dDiscountValue == 0)
                return;

            List<ProductGridRowData> lstProductGridData = ndsp.lstProductGridData;
            // The denominator counts only positive nets, which are the same rows the loop below
            // updates, so the unrounded shares add up to exactly the discount.
            double dTotalProductDocValue = lstProductGridData.Sum(d => d.dNet > 0 ? d.dNet : 0);

            // This also guards the division by dTotalProductDocValue when each share is computed.
            if (dTotalProductDocValue <= 0)
                return;

            // The party type is decided once for the document and passed to every GST rule
            // re-initialisation.
            PartyType pt = (ndsp.IsSaleDocInCashBank ? PartyType.CashBank : PartyType.DebtorsCredits);

            int iRowCount = lstProductGridData.Count;
            if (iRowCount == 0)
                return;

            // One connection serves the GST re-initialisation of every row and the rebuild of the
            // discount/tax grid data, and it is released when the using block ends.
            using (DBH dbh = new DBH(true))
            {
                for (int iIndex = 0; iIndex < iRowCount; iIndex++)
                {
                    // Rows with a zero or negative net get no share, and their discount and tax
                    // stay as they were.
                    if (lstProductGridData[iIndex].dNet <= 0)
                        continue;

                    double dProductValue = lstProductGridData[iIndex].dProductValue;
                    double dMainQuantityValue = lstProductGridData[iIndex].dMainQuantityValue;

                    LIDataCollection lidcDiscount = lstProductGridData[iIndex].lidcDicount;
                    double dManualDiscount = 0;
                    // The first entry counts as the manual discount only when its LedgerID is
                    // below 1. Its amount becomes the base for the cash share, so an existing
                    // manual discount of 5 plus a share of 10 gives 15. If the first entry has a
                    // real ledger, the base is 0.
                    if (lidcDiscount.LIDataList.Count > 0 && lidcDiscount.LIDataList[0].LedgerID < 1)
                        dManualDiscount = lidcDiscount.LIDataList[0].Amount;

                    // Example share: a net of 200 times a discount of 30, divided by a total of
                    // 300, gives 20.00.
                    dManualDiscount += Math.Round((lstProductGridData[iIndex].dNet * dDiscountValue / dTotalProductDocValue), 2);

                    // The combined amount is written into the discount collection, and the row
                    // discount is then read back from its TotalAmount. That way every entry in the
                    // collection, not only the manual one, is reflected in dDiscount.
                    DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(lidcDiscount, 0, dManualDiscount, dProductValue, dMainQuantityValue);
                    lstProductGridData[iIndex].dDiscount = lidcDiscount.TotalAmount;

                    // The GST rule is rebuilt only when both settings are on, because the rate
                    // depends on the discounted value. This has to happen before
                    // UpdateTaxTaxableNet so that the tax is recalculated under the new rule.
                    if (_bolLoadGSTRule && CachedCompanySetting.Default.GSTRuleRateAfterDiscount)
                        ReinitGSTRule(dbh, lstProductGridData[iIndex], ndsp.iPartyLedgerID, ndsp.dteDocDate, pt);

                    UpdateTaxTaxableNet(lstProductGridData[iIndex], ndsp.bolInclusiveTaxDocument);
                }

                // This is rebuilt only after the loop because it summarises the discount and tax
                // of all rows together.
                ndsp.lstDiscTaxGridData = GetDiscountTaxData(dbh, ndsp.lstProductGridData);
            }

            // The document totals are re-summed from every row, including the rows that were
            // skipped, and each total is rounded to 2 places.
            ndsp.dTotalDiscountAmount = Math.Round(ndsp.lstProductGridData.Sum(d => d.dDiscount), 2);
            ndsp.dTotalTaxAmount      = Math.Round(ndsp.lstProductGridData.Sum(t => t.dTax), 2);
            ndsp.dTotalNetAmount      = Math.Round(ndsp.lstProductGridData.Sum(n => n.dNet), 2);

            // The input is cleared so that the same cash discount is not applied a second time.
            this.numApplyCashDiscount.Text = "0.00";
        }
        /// <summary>
        /// Recomputes a row's tax from its value after discount and from MRP-based values, then
        /// derives taxable and net. Inclusive example: a value of 118 with tax 18 gives taxable 100
        /// and net 118. Exclusive example: a value of 100 with tax 18 gives taxable 100 and net
        /// 118.
        /// </summary>
        private void UpdateTaxTaxableNet(ProductGridRowData pgd, bool bolInclusiveTaxDocument)
        {
            LIDataCollection lidcTax = pgd.lidcTax;

            double dMainQuantityValue = pgd.dMainQuantityValue;
            double dAdjustmentValue   = 0;

            // The adjustment quantity counts toward the MRP value only when it is in the same unit
            // as the main quantity; otherwise it is treated as 0.
            if (pgd.iMainUnitID == pgd.iAdjustmentUnitID)
                dAdjustmentValue = pgd.dAdjustmentValue;

            double dProductValue = pgd.dProductValue;
            double dDiscount     = pgd.dDiscount;
            double dProductValueAfterDiscount = dProductValue - dDiscount;

            double dMRP                            = pgd.dMRP;
            // Example: an MRP of 50 with main quantity 2 and adjustment 1 gives 100 for the main
            // quantity and 150 including the adjustment.
            double dMainQuantityMRPValue           = Math.Round(dMRP * dMainQuantityValue, 2);
            double dMainQuantityAdjustmentMRPValue = Math.Round(dMRP * (dMainQuantityValue + dAdjustmentValue), 2);

            DocDBOperation.UpdateLITaxData(lidcTax, dProductValue, dProductValueAfterDiscount, dMainQuantityMRPValue, dMainQuantityAdjustmentMRPValue, bolInclusiveTaxDocument);

            // dTax is read from the tax collection only after UpdateLITaxData has recalculated it.
            pgd.dTax = lidcTax.TotalAmount;
            if (bolInclusiveTaxDocument)
            {
                // For inclusive pricing the tax is already inside the discounted value, so it is
                // removed to get taxable and the net stays at the discounted value.
                pgd.dTaxable = dProductValueAfterDiscount - lidcTax.TotalAmount;
                pgd.dNet     = dProductValueAfterDiscount;
            }
            else
            {
                pgd.dTaxable = dProductValueAfterDiscount;
                pgd.dNet     = dProductValueAfterDiscount + lidcTax.TotalAmount;
            }
        }
        /// <summary>
        /// Rebuilds the row's auto GST tax entries from a per-unit rate. When
        /// GSTRuleRateAfterDiscount is set, the rate is (value minus discount) divided by the main
        /// quantity; otherwise the row's own rate is used. The rate is then converted by the main
        /// unit's conversion factor before InitAutoGSTTax fills pgd.lidcTax.
        /// </summary>
        private void ReinitGSTRule(DBH dbh, ProductGridRowData pgd, long iPartyLedgerID, DateTime dteDocDate, PartyType ptPartyType)
        {
            double dRate;
            if (CachedCompanySetting.Default.GSTRuleRateAfterDiscount)
            {
                double dProductValue = pgd.dProductValue;
                double dDiscount     = pgd.dDiscount;
                double dQty          = pgd.dMainQuantityValue;
                // A zero quantity gives a rate of 0 instead of dividing by zero.
                if (dQty == 0) 
                    dRate = 0;
                else
                    dRate = Math.Round((dProductValue - dDiscount) / dQty, 2);
            }
            else
                dRate = pgd.dRate;

            double dConvFactor = pgd.dMainUnitConvFactor;
            // Example: a rate of 1200 for a unit with a conversion factor of 12 becomes 100.00
            // before the GST rule is looked up.
            if (dConvFactor != 1)
                dRate = Math.Round(dRate / dConvFactor, 2);

            DocDBOperation.InitAutoGSTTax(pgd.lidcTax, pgd.iProductID, iPartyLedgerID, dteDocDate, false, dRate, ptPartyType, dbh);
        }
        #endregion

        #region Balance checking

        /// <summary>
        /// Returns true when the document may be saved. It also returns true when neither
        /// negative-stock setting is on, when the list is empty or has no stockable rows, when no
        /// balances are found, or when no product goes negative. When shortfalls exist,
        /// SalePreventNegativeStockSave blocks the save after an OK dialog; otherwise the user's
        /// Yes or No decides.
        /// </summary>
        private bool CheckBalanceNegativeOnSave(List<ProductGridRowData> lstProductGridData)
        {
            try
            {
                if ( (
                     CachedCompanySetting.Default.SalePreventNegativeStockSave || 
                     CachedCompanySetting.Default.SaleNegativeStockAlertDocLevel
                     ) == false ||
                     lstProductGridData == null || 
                     lstProductGridData.Count == 0
                   )
                    return true;

                // lstPID can hold the same product more than once; the balance query removes
                // duplicates.
                List<Int64> lstPID = new List<long>();
                Dictionary<Int64, DocTotalStockCheckParam> dicDocTotalProducts = new Dictionary<long, DocTotalStockCheckParam>();

                foreach (var item in lstProductGridData)
                {
                    if (item.bolStockableProduct == false)
                        continue;

                    lstPID.Add(item.iProductID);

                    // Rows of the same product are merged, so the check runs against the
                    // document's total quantity for that product and every one of its rows can be
                    // flagged.
                    if (dicDocTotalProducts.ContainsKey(item.iProductID))
                    {
                        DocTotalStockCheckParam dtscp = dicDocTotalProducts[item.iProductID];
                        // The quantity is converted to primary units. Example: 2 in the main unit
                        // with a factor of 12, plus 3 in the adjustment unit with a factor of 1,
                        // gives 27.
                        double dblValue = (item.dMainQuantityValue * item.dMainUnitConvFactor) + (item.dAdjustmentValue * item.dAdjustmentUnitConvFactor);
                        dtscp.BalancePU += dblValue;
                        // The row index is iSL - 1. This relies on iSL being the 1-based position
                        // of the row in dgvItems, because that index is used below to colour and
                        // read cells.
                        dtscp.RowIndexList.Add(item.iSL - 1);
                    }
                    else
                    {
                        double dblValue = (item.dMainQuantityValue * item.dMainUnitConvFactor) + (item.dAdjustmentValue * item.dAdjustmentUnitConvFactor);
                        // For a product that appears in several rows, only the first row's
                        // location is passed to the parameter object.
                        DocTotalStockCheckParam dtscp = new DocTotalStockCheckParam(item.iProductID, item.iLocationID, item.iSL - 1, dblValue);
                        dicDocTotalProducts.Add(item.iProductID, dtscp);
                    }
                }

                if (dicDocTotalProducts.Count == 0)
                    return true;

                DataTable dtProductsBalancesPUByLocation = GetProductsBalancesPUByPOSLocation(lstPID);
                if (dtProductsBalancesPUByLocation == null || dtProductsBalancesPUByLocation.Rows.Count == 0)
                    return true;


                // The table built here is what the dialog shows: serial number, product name, the
                // negative amount in primary units, and the unit name.
                DataTable dtDataTable = new DataTable();
                dtDataTable.Columns.Add(colSL.HeaderText, typeof(int));
                dtDataTable.Columns.Add(colProduct.HeaderText, typeof(string));
                dtDataTable.Columns.Add("Negative by", typeof(double));
                dtDataTable.Columns.Add("Unit", typeof(string));

                foreach (DocTotalStockCheckParam dtscp in dicDocTotalProducts.Values)
                {
                    // Compute returns DBNull when no row matches the filter, and DBNull's text is
                    // empty. A product missing from the balance result is therefore skipped
                    // instead of being counted as zero stock.
                    string strFilter = string.Format("iItemCode={0}", dtscp.ProductID);
                    object objValue = dtProductsBalancesPUByLocation.Compute("SUM(dQtyPULocation)", strFilter);
                    if (objValue == null || objValue.ToString().Length == 0)
                        continue;

                    // Example: a location balance of 10 and a document need of 27 give -17, which
                    // is shown in the "Negative by" column on every row of that product.
                    double dblBalanceAfterSale = Convert.ToDouble(objValue) - dtscp.BalancePU;
                    if (dblBalanceAfterSale >= 0)
                        continue;
                    else
                    {
                        // The primary unit name is taken from the first balance row of the
                        // product.
                        string strUnit = dtProductsBalancesPUByLocation.Select(strFilter)[0]["vPUnitName"].ToString();
                        foreach (int iRowIndex in dtscp.RowIndexList)
                        {
                            // Each offending quantity cell in dgvItems is coloured as a warning,
                            // even if the user later chooses to continue.
                            DGVUtil.ApplyWarningCellColor(dgvItems[colQty.Index, iRowIndex]);
                            dtDataTable.Rows.Add(new object[]{
                                 iRowIndex + 1,
                                 dgvItems[colProduct.Index, iRowIndex].FormattedValue.ToString(),
                                 dblBalanceAfterSale,
                                 strUnit});
                        }
                    }
                }

                if (dtDataTable.Rows.Count == 0)
                    return true;

                // When both settings are on, the prevent setting wins and the save is blocked.
                if (CachedCompanySetting.Default.SalePreventNegativeStockSave)
                {
                    DataDialogBox dialog = new DataDialogBox(
                        "The operation causing NEGATIVE STOCK!\r\n" +
                        "You cannot generate bill", dtDataTable, DataDialogBox.MessageType.Warning, DataDialogBox.ButtonType.OK, true, false)
                    {
                        Size = new Size(500, 500),
                        DataFillColumnIndex = 1,
                    };

                    dialog.ShowDialog(this);
                    return false;
                }
                else
                {
                    DataDialogBox dialog = new DataDialogBox(
                        "The operation causing NEGATIVE STOCK!\r\n" +
                        "Are you sure to continue anyway?", dtDataTable, DataDialogBox.MessageType.Warning, DataDialogBox.ButtonType.Yes_No, false, false)
                    {
                        Size = new Size(500, 500),
                        DataFillColumnIndex = 1,
                    };

                    return dialog.ShowDialog(this) == DialogResult.Yes;
                }
            }
            catch (Exception ex)
            {
                // Any error is shown to the user and logged together with the inner exception
                // message. Control then reaches the final return false, so a failed check blocks
                // the save.
                Msg.ShowWaring(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.Logger.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

            return false;
        }

        /// <summary>
        /// Returns one row per requested product that exists in Items and has a primary unit. Each
        /// row holds the product's opening plus transaction quantity at the POS location (0 when
        /// there are none, thanks to the LEFT JOIN and ISNULL) and the primary unit name. An empty
        /// list raises an exception. The connection is closed in finally, and any error propagates
        /// to the caller.
        /// </summary>
        internal static DataTable GetProductsBalancesPUByPOSLocation(List<Int64> lstPID)
        {
            DBH dbh = null;
            try
            {
                // Duplicates are removed first. Example: [5, 7, 5] becomes the filter "IN (5, 7",
                // followed by the closing bracket, while a single ID uses "= 5".
                List<Int64> lstDistinctPID = lstPID.Distinct().ToList();
                if (lstDistinctPID.Count == 0)
                    throw new Exception("Atleast one Product ID must be supplied");

                dbh = new DBH("Products Balances By Locations Connection");

                string strLocationFilter;
                // A LocationID below 1 means the POS has no location, so only rows whose location
                // is NULL are summed.
                if (POSSetting.Default.LocationID < 1)
                    strLocationFilter = "         WHERE iLocationID IS NULL";
                else
                    strLocationFilter = "         WHERE iLocationID = " + POSSetting.Default.LocationID.ToString();

                StringBuilder b = new StringBuilder();
                b.AppendLine("SELECT *");
                b.AppendLine("FROM (");
                b.AppendLine("   SELECT I.iItemCode,");
                b.AppendLine("      ISNULL(IT.dQtyPU, 0) AS dQtyPULocation,");
                b.AppendLine("      PU.vUnitName AS vPUnitName");
                b.AppendLine("   FROM Items AS I");
                b.AppendLine("   INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
                b.AppendLine("   LEFT JOIN (");
                b.AppendLine("      SELECT iItemCode,");
                b.AppendLine("         SUM(dQtyPU) AS dQtyPU");
                b.AppendLine("      FROM (");
                b.AppendLine("         SELECT iItemCode,");
                b.AppendLine("            dQtyPU");
                b.AppendLine("         FROM ItemOpening");
                b.AppendLine(strLocationFilter);
                b.AppendLine("         ");
                b.AppendLine("         UNION ALL");
                b.AppendLine("         ");
                b.AppendLine("         SELECT iItemCode,");
                b.AppendLine("            dQtyPU");
                b.AppendLine("         FROM ItemTransaction");
                b.AppendLine(strLocationFilter);
                b.AppendLine("         ) AS ALL_ITEMS");
                b.AppendLine("      GROUP BY iItemCode");
                b.AppendLine("      ) AS IT ON I.iItemCode = IT.iItemCode");
                b.AppendLine("   ) STOCK");

                b.AppendLine("WHERE iItemCode ");
                if (lstDistinctPID.Count == 1)
                    b.AppendLine("= " + lstDistinctPID[0]);
                else
                {
                    b.Append("IN (" + lstDistinctPID[0]);

                    for (int i = 1; i < lstDistinctPID.Count; i++)
                    {
                        b.Append(", ");
                        b.Append(lstDistinctPID[i]);
                    }

                    b.AppendLine(") ");
                }

                b.AppendLine("ORDER BY iItemCode");

                SqlCommand cmd = new SqlCommand(b.ToString());
                return dbh.GetInitedDataTableObject(cmd, true);
            }
            finally
            {
                if (dbh != null)
                    dbh.CloseConnection();
            }
        }

        /// <summary>
        /// Returns one product's stock in primary units at the POS location by summing opening and
        /// transaction rows. The SQL ISNULL yields 0 when there are no rows. The connection is
        /// closed whether or not the query fails.
        /// </summary>
        private double GetCurrentStockPU(Int64 iProductID)
        {
            DBH dbh = null;
            try
            {
                dbh = new DBH("Product Stock Check", true);

                string strWhereClause;
                if (POSSetting.Default.LocationID < 1)
                    strWhereClause = "     AND iLocationID IS NULL";
                else
                    strWhereClause = "     AND iLocationID = " + POSSetting.Default.LocationID.ToString();

                StringBuilder sbCmd = new StringBuilder();
                sbCmd.AppendLine("SELECT ISNULL(SUM(dQtyPU), 0) AS dBalancePU");
                sbCmd.AppendLine("FROM (");
                sbCmd.AppendLine("   SELECT dQtyPU");
                sbCmd.AppendLine("   FROM ItemOpening");
                // AppendFormat adds no line break, so the location condition appended next
                // continues the same WHERE clause as an AND.
                sbCmd.AppendFormat("   WHERE iItemCode = {0} ", iProductID);
                sbCmd.AppendLine(strWhereClause);
                sbCmd.AppendLine("   ");
                sbCmd.AppendLine("   UNION ALL");
                sbCmd.AppendLine("   ");
                sbCmd.AppendLine("   SELECT dQtyPU");
                sbCmd.AppendLine("   FROM ItemTransaction");
                sbCmd.AppendFormat("   WHERE iItemCode = {0} ", iProductID);
                sbCmd.AppendLine(strWhereClause);
                sbCmd.AppendLine("   ) ALLTRAN");

                string strCmd = sbCmd.ToString();

                object objStockPU;
                dbh.ExecuteScalar(new SqlCommand(strCmd), true, out objStockPU);
                return MyCore.GetDouble(objStockPU);
            }
            finally
            {
                if (dbh != null)
                    dbh.CloseConnection();
            }
        }

        #endregion

        #region Barcode handling

        /// <summary>
        /// Turns the text in rcmbProducts into a grid row. It requires a selected sales person and
        /// party, and it targets the exchange grid in exchange mode or the items grid otherwise. An
        /// empty entry or an all-zero entry acts as a shortcut to bill generation. A parked product
        /// in rcmbProducts.Tag is completed from numQty and numRate; otherwise the barcode is
        /// looked up in the database.
        /// </summary>
        private void ScanBarcodeDetails()
        {
            if (cmbAgent.SelectedItem == null)
            {
                Msg.ShowWaring("Sales person must be selected before adding product", splitcontainerGrids.Handle);
                cmbAgent.Focus();
                return;
            }

            if (lblDispPartyLedger.Tag == null)
            {
                Msg.ShowWaring("Party must be selected before adding product", splitcontainerGrids.Handle);
                return;
            }

            // All later searches, merges and additions go to this grid. The row-level stock check
            // runs only when it is dgvItems.
            DataGridView dgvItemOrExchange = (_CurrentModeExchange ? dgvExchange : dgvItems);

            DBH dbh = null;
            try
            {
                dbh = new DBH("Product Select", true);

                string strBarcode = this.rcmbProducts.Text1.Trim();
                if (strBarcode.Length == 0)
                {
                    // Pressing enter on an empty entry generates the bill when the items grid has
                    // rows and exchange mode is off; otherwise focus simply returns to the entry.
                    if (!_CurrentModeExchange && dgvItems.Rows.Count > 0)
                        lbGenBill.PerformClick();
                    else
                        rcmbProducts.TextBox1.Focus();
                    return;
                }
                else if (Regex.IsMatch(strBarcode, "^0+$"))
                {
                    rcmbProducts.Text1 = "";
                    lbGenBill.PerformClick();
                    return;
                }
                
                // A non-null Tag is the product table parked by an earlier call that lacked a
                // quantity or rate.
                DataTable dtProduct = rcmbProducts.Tag as DataTable;
                int iRowEdited;

                if (dtProduct != null)
                {
                    double dQty = this.numQty.Value;
                    // A quantity still zero or negative keeps the product parked and sends the
                    // user back to the quantity field.
                    if (dQty <= 0)
                    {
                        SelectWithAnimation(this.numQty);
                        return;
                    }

                    double dRate = this.numRate.Value;
                    if (dRate <= 0)
                    {
                        // The rate field is made editable so the user can supply a missing rate.
                        numRate.ReadOnly = false;
                        SelectWithAnimation(this.numRate);
                        return;
                    }

                    
                    // The grid search uses both barcode and rate, so the same product at a
                    // different rate gets its own row. A non-negative result is the row to merge
                    // into.
                    iRowEdited = SearchGridForExistingProduct(strBarcode, dRate, dgvItemOrExchange);

                    if (CachedCompanySetting.Default.SaleNegativeStockAlertRowLevel && dgvItemOrExchange == dgvItems)
                    {
                        // The same setting selected the query that computes dBalancePU, so when
                        // this branch runs the value is the location balance in primary units.
                        double dBalance = Convert.ToDouble(dtProduct.Rows[0]["dBalancePU"]);
                        double dInputBalanceNeed;
                        double dNewQty = dQty;
                        // When merging, the stock needed is the row's current quantity plus the
                        // newly entered one.
                        if (iRowEdited >= 0)
                            dNewQty = MyCore.GetDouble(dgvItemOrExchange.Rows[iRowEdited].Cells[GridIndex.Qty].FormattedValue) + dQty;

                        bool bolSaleDefaultUnitPrimary = Convert.ToBoolean(dtProduct.Rows[0]["bolSaleDefaultUnitPrimary"]);
                        // A quantity in the secondary unit is converted to primary units. Example:
                        // 3 with a factor of 6 needs 18.
                        if (bolSaleDefaultUnitPrimary)
                            dInputBalanceNeed = dNewQty;
                        else
                            dInputBalanceNeed = dNewQty * Convert.ToDouble(dtProduct.Rows[0]["dUnitConvFactor"]);

                        // The question appears only when stock falls short. Example: a balance of
                        // 10 against a need of 18 reports "Negative by 8". Any answer other than
                        // Yes, including Cancel, leaves the grid untouched.
                        if (dBalance < dInputBalanceNeed &&
                            Msg.AskQuestion(
                                string.Format("Stock getting Negative by {0} {1} \r\n\r\n" +
                                              "Available: {2} {1} \r\n" +
                                              "Requested: {3} {1} \r\n\r\n" +
                                              "Are you sure to continue?", (dInputBalanceNeed - dBalance), dtProduct.Rows[0]["vPUnitName"], dBalance, dInputBalanceNeed),
                                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        {
                            SelectWithAnimation(rcmbProducts.TextBox1);
                            return;
                        }
                    }

                    if (iRowEdited >= 0)
                    {
                        HighlightGridRow(iRowEdited, dgvItemOrExchange);
                        dgvItemOrExchange.Rows[iRowEdited].Cells[GridIndex.Qty].Value = MyCore.GetDouble(dgvItemOrExchange.Rows[iRowEdited].Cells[GridIndex.Qty].FormattedValue) + dQty;
                    }
                    else
                    {
                        // The entered quantity and rate are written into the parked table so that
                        // AddProductToGrid fills the new row with them.
                        dtProduct.Rows[0]["dDefaultSaleTranQty"] = dQty;
                        dtProduct.Rows[0]["dItemRate"] = dRate;
                        iRowEdited = AddProductToGrid(dtProduct, dgvItemOrExchange, dbh);
                    }
                }
                else
                {
                    StringBuilder sbCmd = new StringBuilder();

                    // With the row-level alert on, the query adds a correlated subquery that sums
                    // the product's opening and transaction quantities at the POS location;
                    // otherwise dBalancePU is the constant 0. Both queries return only saleable
                    // groups and non-batch items with this barcode.
                    if (CachedCompanySetting.Default.SaleNegativeStockAlertRowLevel && dgvItemOrExchange == dgvItems)
                    {
                        string strLocationPOSFilter;
                        if (POSSetting.Default.LocationID < 1)
                            strLocationPOSFilter = "            AND iLocationID IS NULL";
                        else
                            strLocationPOSFilter = "            AND iLocationID = " + POSSetting.Default.LocationID.ToString();

                        sbCmd.AppendLine("SELECT I.iItemCode,");
                        sbCmd.AppendLine("   I.vBarcode,");
                        sbCmd.AppendLine("   I.vItemFullName,");
                        sbCmd.AppendLine("   I.iPUnitCode,");
                        sbCmd.AppendLine("   PU.vUnitName AS vPUnitName,");
                        sbCmd.AppendLine("   I.dItemRate,");
                        sbCmd.AppendLine("   I.dItemMRP,");
                        sbCmd.AppendLine("   I.iSUnitCode,");
                        sbCmd.AppendLine("   SU.vUnitName AS vSUnitName,");
                        sbCmd.AppendLine("   I.dUnitConvFactor,");
                        sbCmd.AppendLine("   I.iPGroupCode,");
                        sbCmd.AppendLine("   PG.vPGroupName,");
                        sbCmd.AppendLine("   I.iSGroupCode,");
                        sbCmd.AppendLine("   SG.vSGroupName,");
                        sbCmd.AppendLine("   I.bolStockable,");
                        sbCmd.AppendLine("   I.dDefaultSaleTranQty,");
                        //Only Sale
                        sbCmd.AppendLine("   I.bolSaleDefaultUnitPrimary,");
                        sbCmd.AppendLine("   I.vItemDescription,");
                        sbCmd.AppendLine("   (");
                        sbCmd.AppendLine("      SELECT ISNULL(SUM(dQtyPU), 0)");
                        sbCmd.AppendLine("      FROM (");
                        sbCmd.AppendLine("         SELECT dQtyPU");
                        sbCmd.AppendLine("         FROM ItemOpening");
                        sbCmd.AppendLine("         WHERE iItemCode = I.iItemCode");
                        sbCmd.AppendLine(strLocationPOSFilter);
                        sbCmd.AppendLine("         ");
                        sbCmd.AppendLine("         UNION ALL");
                        sbCmd.AppendLine("         ");
                        sbCmd.AppendLine("         SELECT dQtyPU");
                        sbCmd.AppendLine("         FROM ItemTransaction");
                        sbCmd.AppendLine("         WHERE iItemCode = I.iItemCode");
                        sbCmd.AppendLine(strLocationPOSFilter);
                        sbCmd.AppendLine("         ) ALLTRAN");
                        sbCmd.AppendLine("      ) AS dBalancePU");
                        sbCmd.AppendLine("FROM Items AS I");
                        sbCmd.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
                        sbCmd.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
                        sbCmd.AppendLine("INNER JOIN Units AS SU ON I.iSUnitCode = SU.iUnitCode");
                        sbCmd.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
                        sbCmd.AppendLine("WHERE (PG.bolSale = 1)");
                        sbCmd.AppendLine("   AND (I.vBarcode = @vBarcode)");
                        sbCmd.AppendLine("   AND (I.bolBatchEnabled = 0)");
                    }
                    else
                    {
                        sbCmd.AppendLine("SELECT I.iItemCode,");
                        sbCmd.AppendLine("   I.vBarcode,");
                        sbCmd.AppendLine("   I.vItemFullName,");
                        sbCmd.AppendLine("   I.iPUnitCode,");
                        sbCmd.AppendLine("   PU.vUnitName AS vPUnitName,");
                        sbCmd.AppendLine("   I.dItemRate,");
                        sbCmd.AppendLine("   I.dItemMRP,");
                        sbCmd.AppendLine("   I.iSUnitCode,");
                        sbCmd.AppendLine("   SU.vUnitName AS vSUnitName,");
                        sbCmd.AppendLine("   I.dUnitConvFactor,");
                        sbCmd.AppendLine("   I.iPGroupCode,");
                        sbCmd.AppendLine("   PG.vPGroupName,");
                        sbCmd.AppendLine("   I.iSGroupCode,");
                        sbCmd.AppendLine("   SG.vSGroupName,");
                        sbCmd.AppendLine("   I.bolStockable,");
                        sbCmd.AppendLine("   I.dDefaultSaleTranQty,");
                        //Only Sale
                        sbCmd.AppendLine("   I.bolSaleDefaultUnitPrimary,");
                        sbCmd.AppendLine("   I.vItemDescription,");
                        sbCmd.AppendLine("   0 AS dBalancePU");
                        sbCmd.AppendLine("FROM Items AS I");
                        sbCmd.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
                        sbCmd.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
                        sbCmd.AppendLine("INNER JOIN Units AS SU ON I.iSUnitCode = SU.iUnitCode");
                        sbCmd.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
                        sbCmd.AppendLine("WHERE (PG.bolSale = 1)");
                        sbCmd.AppendLine("   AND (I.vBarcode = @vBarcode)");
                        sbCmd.AppendLine("   AND (I.bolBatchEnabled = 0)");
                    }

                    SqlCommand cmd = new SqlCommand(sbCmd.ToString());
                    // The barcode is passed as a 30-character NVarChar parameter.
                    cmd.Parameters.Add("@vBarcode", SqlDbType.NVarChar, 30).Value = strBarcode;

                    dtProduct = dbh.GetInitedDataTableObject(cmd, true);
                    // An unknown barcode leaves the text selected so the user can retype it.
                    if (dtProduct.Rows.Count == 0)
                    {
                        SelectWithAnimation(rcmbProducts.TextBox1);
                        return;
                    }

                    double dQty = Convert.ToDouble(dtProduct.Rows[0]["dDefaultSaleTranQty"]);
                    bool bolSaleDefaultUnitPrimary = Convert.ToBoolean(dtProduct.Rows[0]["bolSaleDefaultUnitPrimary"]);
                    double dRate = 0;

                    //Sale Bill Rate
                    if (CachedCompanySetting.Default.SaleBillRateMasterEnabled)
                    {
                        Int64 iProductID = Convert.ToInt64(dtProduct.Rows[0]["iItemCode"]);
                        double dblConversionFactor = Convert.ToDouble(dtProduct.Rows[0]["dUnitConvFactor"]);
                        // The party label's Tag carries the ledger name and ID. Only the two names
                        // compared here count as a person for the rate master lookup.
                        StringLong ledger = (StringLong)lblDispPartyLedger.Tag;
                        bool bolPerson = ledger.Str == "Sundry Debtors" || ledger.Str == "Sundry Creditors";
                        dRate = POSSaleDoc.GetSaleMasterRate(iProductID, bolSaleDefaultUnitPrimary, dblConversionFactor, ledger.Lng, bolPerson, _dteDocDate, dbh);
                    }

                    //Sale rate is not found in sale master, so use default Sale Rate
                    if (dRate <= 0)
                        dRate = Convert.ToDouble(dtProduct.Rows[0]["dItemRate"]);
                    else 
                        dtProduct.Rows[0]["dItemRate"] = dRate;

                    // The quantity, default sale unit and rate are shown in the entry fields,
                    // where the user can correct them if the product gets parked below.
                    this.numQty.Text = dQty.ToString();
                    this.txtUnit.Text = bolSaleDefaultUnitPrimary
                                        ? dtProduct.Rows[0]["vPUnitName"].ToString()
                                        : dtProduct.Rows[0]["vSUnitName"].ToString();
                    this.numRate.Text = dRate.ToString();

                    // A missing quantity or rate parks the product table in Tag and disables the
                    // combo. The next call then takes the Tag branch above with the values the
                    // user enters.
                    if (dQty <= 0)
                    {
                        this.rcmbProducts.Enabled = false;
                        this.rcmbProducts.Tag = dtProduct;
                        this.SelectWithAnimation(this.numQty);
                        return;
                    }
                    else if (dRate <= 0)
                    {
                        this.rcmbProducts.Enabled = false;
                        this.rcmbProducts.Tag = dtProduct;
                        this.numRate.ReadOnly = false;
                        SelectWithAnimation(this.numRate);
                        return;
                    }
                    
                    //At this point, all Qty and Rate parameters must be non-zero and Non-negetive value                    
                    iRowEdited = SearchGridForExistingProduct(strBarcode, dRate, dgvItemOrExchange);

                    if (CachedCompanySetting.Default.SaleNegativeStockAlertRowLevel && dgvItemOrExchange == dgvItems)
                    {
                        double dBalance = Convert.ToDouble(dtProduct.Rows[0]["dBalancePU"]);
                        double dInputBalanceNeed;
                        double dNewQty = dQty;
                        if(iRowEdited >= 0)
                            dNewQty = MyCore.GetDouble(dgvItemOrExchange.Rows[iRowEdited].Cells[GridIndex.Qty].FormattedValue) + dQty;

                        if (bolSaleDefaultUnitPrimary)
                            dInputBalanceNeed = dNewQty;
                        else
                            dInputBalanceNeed = dNewQty * Convert.ToDouble(dtProduct.Rows[0]["dUnitConvFactor"]);

                        // The confirmation works as in the parked-product branch: only Yes lets
                        // the row be added or merged.
                        if (dBalance < dInputBalanceNeed &&
                            Msg.AskQuestion(
                                string.Format("Stock getting Negative by {0} {1} \r\n\r\n" +
                                              "Available: {2} {1} \r\n" +
                                              "Requested: {3} {1} \r\n\r\n" +
                                              "Are you sure to continue?", (dInputBalanceNeed - dBalance), dtProduct.Rows[0]["vPUnitName"], dBalance, dInputBalanceNeed),
                                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        {
                            SelectWithAnimation(rcmbProducts.TextBox1);
                            return;
                        }
                    }
                    
                    if (iRowEdited >= 0)
                    {
                        // Example: an existing quantity of 2 plus 1 at a rate of 40 gives a
                        // quantity of 3 and an amount of 120.00.
                        double dNewQty = MyCore.GetDouble(dgvItemOrExchange.Rows[iRowEdited].Cells[GridIndex.Qty].FormattedValue) + dQty;
                        dgvItemOrExchange.Rows[iRowEdited].Cells[GridIndex.Qty].Value = dNewQty;
                        dgvItemOrExchange.Rows[iRowEdited].Cells[GridIndex.Amount].Value = Math.Round(dNewQty * dRate, 2);
                    }
                    else
                        iRowEdited = AddProductToGrid(dtProduct, dgvItemOrExchange, dbh); //Product added to the end of grid
                }

                //Either (dtProduct != null) or (dtProduct == null && Barcode found)
                HighlightGridRow(iRowEdited, dgvItemOrExchange);
                // The scan mode is reset only after a row was added or merged; every earlier
                // return skips it.
                PrepareNewBarcodeScanMode();
            }
            catch (Exception ex)
            {
                // Errors are shown over the grids and logged. The finally block then closes the
                // connection and calls StartBillGenAnimationIfApplicable on every exit from this
                // try, including the early returns for empty input and declined prompts.
                Msg.ShowError(ex.Message, splitcontainerGrids.Handle);
                Program.Logger.LogException(ex);
            }
            finally
            {
                if (dbh != null)
                    dbh.CloseConnection();

                StartBillGenAnimationIfApplicable();
            }
        }

        /// <summary>
        /// Appends a row built from dtProduct.Rows[0] and returns its index. The displayed cells
        /// come from the table, and the IDs, units, groups, agent, MRP, conversion factor and
        /// stockable flag go into a ProductAdditionalDetails object. If filling the row fails, the
        /// half-filled row is removed and the exception is thrown again to the caller.
        /// </summary>
        private int AddProductToGrid(DataTable dtProduct, DataGridView dgvItemOrExchange, DBH dbh)
        {
            int iRowIndex = dgvItemOrExchange.Rows.Add();

            try
            {
                bool bolPUnitSaleDefaultUnitPrimary = Convert.ToBoolean(dtProduct.Rows[0]["bolSaleDefaultUnitPrimary"]);
                Int64 iProductId         = Convert.ToInt64(dtProduct.Rows[0]["iItemCode"]);
                StringLong slPUnit        = new StringLong(dtProduct.Rows[0]["vPUnitName"].ToString(), Convert.ToInt64(dtProduct.Rows[0]["iPUnitCode"]));
                StringLong slSUnit        = new StringLong(dtProduct.Rows[0]["vSUnitName"].ToString(), Convert.ToInt64(dtProduct.Rows[0]["iSUnitCode"]));
                StringLong slPGroup       = new StringLong(dtProduct.Rows[0]["vPGroupName"].ToString(), Convert.ToInt64(dtProduct.Rows[0]["iPGroupCode"]));
                StringLong slSGroup       = new StringLong(dtProduct.Rows[0]["vSGroupName"].ToString(), Convert.ToInt64(dtProduct.Rows[0]["iSGroupCode"]));
                StringLong slAgent        = (StringLong)cmbAgent.SelectedItem;
                double dMRP              = Convert.ToDouble(dtProduct.Rows[0]["dItemMRP"]);
                string strItemDescription = dtProduct.Rows[0]["vItemDescription"].ToString();

                // The unit shown is the primary or secondary unit name, according to the product's
                // default sale unit flag.
                string strUnit           = bolPUnitSaleDefaultUnitPrimary ? slPUnit.Str : slSUnit.Str;
                double dConvFactor       = Convert.ToDouble(dtProduct.Rows[0]["dUnitConvFactor"]);
                // Example: a default quantity of 2 at a rate of 12.5 gives an amount of 25.00.
                double dAmount           = Math.Round(Convert.ToDouble(dtProduct.Rows[0]["dDefaultSaleTranQty"]) * Convert.ToDouble(dtProduct.Rows[0]["dItemRate"]), 2);
                bool   bolStockableItem  = Convert.ToBoolean(dtProduct.Rows[0]["bolStockable"]);

                // The serial number is the row position plus one, which the save-time stock check
                // relies on when it maps iSL back to a grid row.
                dgvItemOrExchange[GridIndex.SL,      iRowIndex].Value = iRowIndex + 1;
                dgvItemOrExchange[GridIndex.Barcode, iRowIndex].Value = dtProduct.Rows[0]["vBarcode"];
                dgvItemOrExchange[GridIndex.Product, iRowIndex].Value = dtProduct.Rows[0]["vItemFullName"];
                dgvItemOrExchange[GridIndex.Qty,     iRowIndex].Value = dtProduct.Rows[0]["dDefaultSaleTranQty"];
                dgvItemOrExchange[GridIndex.Unit,    iRowIndex].Value = strUnit;
                dgvItemOrExchange[GridIndex.Rate,    iRowIndex].Value = dtProduct.Rows[0]["dItemRate"];
                dgvItemOrExchange[GridIndex.Amount,  iRowIndex].Value = dAmount;

                //Add to row's TAG
                ProductAdditionalDetails productAdditionalDetails = new ProductAdditionalDetails(iProductId, slPUnit, slSUnit, slPGroup, slSGroup, slAgent, dMRP, dConvFactor, bolPUnitSaleDefaultUnitPrimary, strItemDescription, bolStockableItem);
                // The extra product details live on the Barcode cell's Tag, not in visible
                // columns.
                dgvItemOrExchange[GridIndex.Barcode, iRowIndex].Tag = productAdditionalDetails;

                return iRowIndex;
            }
            catch (Exception ex)
            {
                // A failure while removing the row is ignored, so the exception thrown to the
                // caller is the one that stopped the row from being filled.
                try
                {
                    dgvItemOrExchange.Rows.RemoveAt(iRowIndex);
                }
                catch { }
                throw ex;
            }
        }
        #endregion
    }
}
