/*
 * Builds the billing view of a restaurant and bar transaction form from the table's unbilled KOTs,
 * and handles KOT item entry and slip printing. LoadBillGenerationData reads the selected table
 * reference and may bind a front-desk guest ledger. It then sums the table's open KOT lines by
 * item, unit and rate, works out each line's discount, GST or VAT tax, taxable value and net
 * value, and finishes with a service-charge term and an optional round-off. UpdateItemTotalAmount
 * keeps the amount box equal to quantity times rate, and AddItemToGrid merges an entry into a
 * matching row of the selected KOT items grid or appends a new row through AddNewKBOTItemRow. The
 * print methods take template paths and copy counts from RestobarSetting and print directly when
 * Ctrl and Shift are held.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Threading;
using WELMERIO.Windows.Native;
using WELMERIO.Core.RUtil;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util.PrintSupport;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Core.DocTran;
using WELMERIO.Controls.Custom;


namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        /// <summary>
        /// Rebuilds dgvBillGenData, dgvTermDetails and the total labels for the table picked in
        /// cmbTableRefBilling. The reset at the top runs first, so every early return (no table, no
        /// party ledger, no open KOT lines) leaves the screen empty with zero totals rather than
        /// showing data from the previous table. Any exception is shown as a warning and logged,
        /// and the finally block closes the connection on every path.
        /// </summary>
        private void LoadBillGenerationData()
        {
            // Declared outside the try so the finally block can close the connection even when the
            // constructor or a query fails.
            DBH myDBH = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                dgvBillGenData.Rows.Clear();
                dgvTermDetails.Rows.Clear();
                // Zero strings are written here, so the labels read 0.00 when one of the early
                // returns below cuts the load short.
                SetDefaultTermLedger();
                numRoundOffAmount.Text = "0.00";
                lblDiscountTotalAmount.Text = "0.00";
                lblTaxTotalAmount.Text = "0.00";
                lblTermTotalAmount.Text = "0.00";
                lblNetTotalAmount.Text = "0.00";

                MyItem myiTableRef = (MyItem)cmbTableRefBilling.SelectedItem;
                // No table selected: the grids stay cleared and nothing else is loaded.
                if (myiTableRef == null) return;

                // Unlocked on each load. Only the front-desk branch below locks it again, once a
                // guest ledger has been found.
                rcmbPartyLedger.ReadOnlyMode = false;
                
                // A single DBH instance serves every query in this method and is also passed to
                // the discount and tax lookups.
                myDBH = new DBH("LoadBillGenerationData", true);
                StringBuilder strBuilder = new StringBuilder();
                string strSQL;
                // One SqlCommand is reused for all queries. Its parameters are cleared only before
                // the guest-ledger and KOT item queries, so the later queries rely on the
                // parameters that are still bound.
                SqlCommand sqlCmd = new SqlCommand();
                String sTableRef = myiTableRef.GetDicStringValue("Table");
                Int64 lngServicePlaceID = Convert.ToInt64(myiTableRef.GetDicObjectValue("SPID"));
                // The table item carries its table reference, its service place id and a
                // service-charge percentage, and the rest of the method uses all three.
                Double dblServiceCharge = myiTableRef.GetDicDoubleValue("Charge");
                #region ' Section for Front Desk Enabled and Guest Ledger found get that ledger '
                if (CachedCompanySetting.Default.IsFrontDeskModuleEnabled)
                {
                    String sReservationNo;
                    Int64 iRoomNo;
                    // Only table references that parse as front-desk references enter this branch.
                    // The parsed reservation value is used to find the guest's ledger.
                    if (FrontDeskShared.ParseTableRefForFrontDeskSupport(sTableRef, out sReservationNo, out iRoomNo))
                    {

                        strBuilder.Length = 0;
                        strBuilder.AppendLine("SELECT TOP 1 ");
                        strBuilder.AppendLine("       GL.iLedgerID,");
                        strBuilder.AppendLine("       GL.vLedgerName,");
                        strBuilder.AppendLine("       LT.vTypeName");
                        strBuilder.AppendLine("FROM GLedger AS GL");
                        strBuilder.AppendLine("INNER JOIN LedgerType AS LT");
                        strBuilder.AppendLine("     ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                        strBuilder.AppendLine("WHERE LT.vLedgerNature = N'Sundry Debtors'");
                        // Matches ledger names that end in " ¦ " plus the bound value. With TOP 1
                        // and ORDER BY iLedgerID, the lowest matching id wins when several match.
                        strBuilder.AppendLine("  AND GL.vLedgerName LIKE N'% ¦ ' + @vRoomNo");
                        strBuilder.AppendLine("ORDER BY iLedgerID");
                        strSQL = strBuilder.ToString();
                        sqlCmd.Parameters.Clear();
                        // A null reservation value is bound as an empty string, so the pattern
                        // then only matches names that end in " ¦ ".
                        sqlCmd.Parameters.Add("@vRoomNo", SqlDbType.NVarChar).Value = sReservationNo ?? String.Empty;
                        sqlCmd.CommandText = strSQL;
                        var guestLedger = myDBH.GetInitedDataTableObject(sqlCmd, true);
                        if (guestLedger.Rows.Count > 0)
                        {
                            rcmbPartyLedger.Text1 = guestLedger.Rows[0]["vLedgerName"].ToString();
                            rcmbPartyLedger.Text2 = guestLedger.Rows[0]["vTypeName"].ToString();
                            rcmbPartyLedger.Text3 = guestLedger.Rows[0]["iLedgerID"].ToString();
                            //Enforce not to change Party Ledger in case of Front Desk support, which only can be changed while Table is reselected by cashier
                            rcmbPartyLedger.ReadOnlyMode = true;
                        }
                        else
                        {
                            // The bill still loads with the party ledger that is already selected.
                            // Only a warning is shown.
                            Msg.ShowWarning("Guest ledger not found\r\n\r\nYou may perform cash transaction for billing");
                        }
                    }
                    else if (rcmbPartyLedger.Text2 == "Debtor" || rcmbPartyLedger.Text2 == "Creditor")
                    {
                        // A Debtor or Creditor ledger whose name contains " ¦ " has the same shape
                        // as the guest ledgers found above. For a table that is not a front-desk
                        // table, such a ledger is replaced by the default party ledger.
                        if (rcmbPartyLedger.Text1.Contains(" ¦ "))
                        {
                            SetDefaultPartyLedger();
                        }
                    }
                }
                #endregion
                //GET Party Ledger and DOC SPID to fetch applicable Sale Discount amount if Discount Module is loaded and Sale Discount scheme effective
                Int64 lngPartyLedgerID = Convert.ToInt64(rcmbPartyLedger.Text3);

                // Billing cannot go on without a positive party ledger id, because the discount
                // and tax lookups below need it. The lock is released so that the cashier can pick
                // a ledger.
                if (lngPartyLedgerID < 1)
                {
                    rcmbPartyLedger.ReadOnlyMode = false;//ReadOnlyMode was enforced in FrontDesk support
                    return;
                }
                PartyType eDocLedgerPositionType;
                // Debtor and Creditor ledgers map to DebtorsCredits and every other type maps to CashBank.
                // This position is passed to both the discount lookup and the tax lookup.
                if (rcmbPartyLedger.Text2 == "Debtor" || rcmbPartyLedger.Text2 == "Creditor")
                {
                    eDocLedgerPositionType = PartyType.DebtorsCredits;
                }
                else
                {
                    eDocLedgerPositionType = PartyType.CashBank;
                }
                // dblItemDiscount and dblTax are declared outside the item loop and are set only
                // inside their branches. When discount or tax is switched off they stay 0 for
                // every row.
                Double dblItemDiscount = 0;
                Double dblTax = 0;
                Double dblCommonTaxValue = 0;
                Double dblProductValueTotal = 0;
                Double dblDiscountTotal = 0;
                Double dblTaxTotal = 0;
                Double dblTermTotal = 0;
                
                // The bill date is the accounting date for the discount scheme and GST lookups.
                DateTime dtePartyLedgerAccountingDate = dtpBillGenDate.Value;
                
                strBuilder.Length = 0;
                // Sums quantities of open KOT lines (no iSaleDocID yet) for this table, service
                // place and mode. Lines are grouped by item, unit and rate, so one item sold at
                // two rates gives two bill rows. HAVING drops groups that net to zero, for example
                // +2 and -2 of the same item.
                strBuilder.AppendLine("SELECT SUM(KI.dQty) AS dQty, ");
                strBuilder.AppendLine("       U.vUnitName, ");
                strBuilder.AppendLine("       KI.iUnitCode, ");
                strBuilder.AppendLine("       I.iPUnitCode, ");
                strBuilder.AppendLine("       I.dUnitConvFactor, ");
                strBuilder.AppendLine("       I.vItemFullName, ");
                strBuilder.AppendLine("       KI.iItemCode, ");
                strBuilder.AppendLine("       KI.dRate, ");
                strBuilder.AppendLine("       I.dItemMRP, ");
                strBuilder.AppendLine("       I.bolStockable, ");
                // MAX over iAgentID picks one agent per grouped row when its lines came from KOTs
                // taken by different agents.
                strBuilder.AppendLine("       MAX(K.iAgentID) AS iAgentID ");
                strBuilder.AppendLine("FROM   KOTItems AS KI INNER JOIN ");
                strBuilder.AppendLine("       KOT AS K ON KI.iKOTID = K.iKOTID INNER JOIN ");
                strBuilder.AppendLine("       Items AS I ON KI.iItemCode = I.iItemCode INNER JOIN ");
                strBuilder.AppendLine("       Units AS U ON KI.iUnitCode = U.iUnitCode ");
                strBuilder.AppendLine("WHERE (K.vTableRef = @vTableRef) ");
                strBuilder.AppendLine("  AND (K.iSaleDocID IS NULL) ");
                strBuilder.AppendLine("  AND (K.iServicePlaceID = @iServicePlaceID) ");
                strBuilder.AppendLine("  AND (K.iMode = @iMode) ");
                strBuilder.AppendLine("GROUP BY U.vUnitName, KI.iUnitCode, I.vItemFullName, ");
                strBuilder.AppendLine("         KI.iItemCode, KI.dRate, I.dItemMRP, ");
                strBuilder.AppendLine("         I.bolStockable, I.dUnitConvFactor, I.iPUnitCode ");
                strBuilder.AppendLine("HAVING SUM(KI.dQty) <> 0 ");
                strBuilder.AppendLine("ORDER BY I.vItemFullName");
                strSQL = strBuilder.ToString();
                sqlCmd.CommandText = strSQL;                
                sqlCmd.Parameters.Clear();
                sqlCmd.Parameters.Add("@vTableRef", SqlDbType.NVarChar, 30).Value = sTableRef;
                sqlCmd.Parameters.Add("@iServicePlaceID", SqlDbType.BigInt).Value = lngServicePlaceID;
                sqlCmd.Parameters.Add("@iMode", SqlDbType.Int).Value = (Int32)_restobarMode;
                
                DataTable dtbKOTItemList = myDBH.GetInitedDataTableObject(sqlCmd, true);
                Int32 rowCount = dtbKOTItemList.Rows.Count;
                // Nothing to bill for this table.
                if (rowCount == 0) return;
                
                #region ' Section to get KOTID List '
                strBuilder.Length = 0;
                // Uses the same three parameters as the item query, which is why the command's
                // parameters are not cleared here.
                strBuilder.AppendLine("SELECT K.iKOTID, ");
                strBuilder.AppendLine("       K.iKOTDailySL, ");
                strBuilder.AppendLine("       K.iAgentID, ");
                strBuilder.AppendLine("       K.bolComplementary ");
                strBuilder.AppendLine("FROM   KOT AS K ");
                strBuilder.AppendLine("WHERE (K.vTableRef = @vTableRef) ");
                strBuilder.AppendLine("  AND (K.iSaleDocID IS NULL) ");
                strBuilder.AppendLine("  AND (K.iServicePlaceID = @iServicePlaceID) ");
                strBuilder.AppendLine("  AND (K.iMode = @iMode) ");
                strBuilder.AppendLine("ORDER BY K.iKOTID");
                strSQL = strBuilder.ToString();
                sqlCmd.CommandText = strSQL;
                DataTable dtbKOTIDList = myDBH.GetInitedDataTableObject(sqlCmd, true);
                Int32 xKOT = dtbKOTIDList.Rows.Count;
                if (xKOT == 0) return;
                strBuilder.Length = 0;
                StringBuilder strBuilder2 = new StringBuilder();
                Boolean bolKOTListComplementary = false;
                // The first KOT is written outside the loop and every later one is prefixed with
                // ", ", which gives lists such as "101, 102, 105" with no trailing comma.
                strBuilder.Append(dtbKOTIDList.Rows[0]["iKOTID"]);
                strBuilder2.Append(dtbKOTIDList.Rows[0]["iKOTDailySL"]);
                // The bill counts as complementary when any one of its KOTs is complementary.
                bolKOTListComplementary = bolKOTListComplementary || Convert.ToBoolean(dtbKOTIDList.Rows[0]["bolComplementary"]);
                for(Int32 i = 1; i < xKOT; i++)
                {
                    strBuilder.Append(", ");
                    strBuilder2.Append(", ");
                    strBuilder.Append(dtbKOTIDList.Rows[i]["iKOTID"]);
                    strBuilder2.Append(dtbKOTIDList.Rows[i]["iKOTDailySL"]);
                    bolKOTListComplementary = bolKOTListComplementary || Convert.ToBoolean(dtbKOTIDList.Rows[i]["bolComplementary"]);
                }
                // The Tag holds the KOT ids and the Text shows the daily serial numbers. The agent
                // of the lowest KOT id and the complementary flag are parked in the Tags of other
                // labels.
                lblKBOTList.Tag = strBuilder.ToString();
                lblKBOTList.Text = strBuilder2.ToString();
                lblKBOTListCaption.Tag = dtbKOTIDList.Rows[0]["iAgentID"];
                lblTermsSectionHeader.Tag = bolKOTListComplementary;
                #endregion
                // All rows are added at once, so the loop can address cells by index i.
                dgvBillGenData.Rows.Add(rowCount);

                for (Int32 i = 0; i < rowCount; i++)
                {
                    Int64 iItemCode = Convert.ToInt64(dtbKOTItemList.Rows[i]["iItemCode"]);
                    dgvBillGenData[colSLBillGenerate.Index, i].Value = i + 1;
                    Double xActualQty = Convert.ToDouble(dtbKOTItemList.Rows[i]["dQty"]);

                    dgvBillGenData[colQtyBillGenerate.Index, i].Value = xActualQty;
                    MyItem myiUnit = new MyItem(dtbKOTItemList.Rows[i]["vUnitName"].ToString(),
                                                Convert.ToInt64(dtbKOTItemList.Rows[i]["iUnitCode"]));
                    myiUnit.SetDictionaryValue("ConvF", dtbKOTItemList.Rows[i]["dUnitConvFactor"]);
                    // ConvFCurrent is 1 when the KOT unit is the item's primary unit, and
                    // otherwise it is the item's conversion factor. The GST section below uses it.
                    if (dtbKOTItemList.Rows[i]["iUnitCode"].ToString() == dtbKOTItemList.Rows[i]["iPUnitCode"].ToString())
                    {
                        myiUnit.SetDictionaryValue("ConvFCurrent", 1);
                    }
                    else
                    {
                        // The unit and product cells hold MyItem objects, so the unit id,
                        // conversion factors and stockable flag go along with each row.
                        myiUnit.SetDictionaryValue("ConvFCurrent", dtbKOTItemList.Rows[i]["dUnitConvFactor"]);
                    }

                    dgvBillGenData[colUnitBillGenerate.Index, i].Value = myiUnit;
                    MyItem myiProduct = new MyItem(dtbKOTItemList.Rows[i]["vItemFullName"].ToString(),
                                                   iItemCode);
                    myiProduct.SetDictionaryValue("Stockable", dtbKOTItemList.Rows[i]["bolStockable"]);
                    dgvBillGenData[colProductBillGenerate.Index, i].Value = myiProduct;

                    Double dblItemRate = Convert.ToDouble(dtbKOTItemList.Rows[i]["dRate"]);
                    dgvBillGenData[colRateBillGenerate.Index, i].Value = dblItemRate.ToString("0.00");
                    Double dblItemMRPRate = Convert.ToDouble(dtbKOTItemList.Rows[i]["dItemMRP"]);
                    dgvBillGenData[colMRPBillGenerate.Index, i].Value = dblItemMRPRate.ToString("0.00");

                    // Line value is quantity times rate, rounded to 2 places. For example, 3 ×
                    // 45.50 = 136.50. dblProductValueTotal is the sum of these rounded values.
                    Double dblProductValue = Math.Round(xActualQty * dblItemRate, 2);
                
                    dblProductValueTotal = dblProductValueTotal + dblProductValue;
                    dgvBillGenData[colProdValBillGenerate.Index, i].Value = dblProductValue.ToString("0.00");
                    dgvBillGenData[colWaiterIDBillGenerate.Index, i].Value = dtbKOTItemList.Rows[i]["iAgentID"];

                    #region "Compute Item Discount"
                    if (_bolDiscountEnabled)
                    {
                        // A fresh collection for each row. If master discount is off, it stays
                        // empty before UpdateLIDiscountData runs on it.
                        LIDataCollection liList = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0);
                        #region "Discount Section"
                        if (_bolMasterDiscountEnabled)
                        {
                            DocDBOperation.InitAutoDiscount(liList, iItemCode,
                                                            lngPartyLedgerID, eDocLedgerPositionType,
                                                            dtePartyLedgerAccountingDate, myDBH, "SaleDiscountMaster");
                        }
                        DocDBOperation.UpdateLIDiscountData(liList, dblProductValue, xActualQty);
                        dblItemDiscount = Math.Round(liList.TotalAmount, 2);
                        dblDiscountTotal = dblDiscountTotal + dblItemDiscount;
                        // The discount cell's Tag keeps the computed collection so that the line's
                        // discount breakdown stays attached to the row.
                        dgvBillGenData[colDiscBillGenerate.Index, i].Tag = liList;
                        #endregion
                    }
                    dgvBillGenData[colDiscBillGenerate.Index, i].Value = dblItemDiscount.ToString("0.00");
                    #endregion

                    // Taxable value is product value less discount. For example, 136.50 - 6.50 =
                    // 130.00.
                    Double dblTaxableValue = Math.Round(dblProductValue - dblItemDiscount, 2);
                    #region "Compute Item Tax"
                    // GST takes priority, and VAT is used only when the GST rule is not loaded.
                    // When neither applies, the line tax stays 0.
                    if(_bolLoadGSTRule)
                    {
                        #region "GST Compute Section"
                        Double dblItemIndiaGSTRate = dblItemRate;
                        Double dblConvF = myiUnit.GetDicDoubleValue("ConvFCurrent");
                        if (dblConvF != 1)
                        {
                            // The rate passed to the GST lookup is brought back to the primary
                            // unit when the line is in another unit. For example, a rate of 120.00
                            // with a factor of 12 gives 10.00.
                            dblItemIndiaGSTRate = Math.Round(dblItemIndiaGSTRate / dblConvF, 2);
                        }
                        LIDataCollection liList = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0, 0, 0);
                        DocDBOperation.InitAutoGSTTax(liList, iItemCode, lngPartyLedgerID,                        
                            dtePartyLedgerAccountingDate, false, dblItemIndiaGSTRate,eDocLedgerPositionType, myDBH);
                        // The MRP-based value, for example 50.00 × 3 = 150.00, is passed twice to
                        // UpdateLITaxData alongside the product and taxable values.
                        dblCommonTaxValue = Math.Round(dblItemMRPRate * xActualQty, 2);
                        DocDBOperation.UpdateLITaxData(liList, dblProductValue, dblTaxableValue, dblCommonTaxValue, dblCommonTaxValue, _bolInclusiveTaxDocument);
                        // As with discount, the tax collection is kept in the tax cell's Tag for
                        // that row.
                        dgvBillGenData[colTaxBillGenerate.Index, i].Tag = liList;
                        dblTax = Math.Round(liList.TotalAmount, 2);
                        dblTaxTotal = dblTaxTotal + dblTax;                       
                        #endregion
                    }
                    else if (CachedCompanySetting.Default.IsVATEnabled)
                    {
                        #region "VAT Compute Section"
                        LIDataCollection liList = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0, 0, 0);
                        DocDBOperation.InitAutoVATTax(liList, iItemCode, lngPartyLedgerID, eDocLedgerPositionType, myDBH, "SaleTaxMaster");
                        dblCommonTaxValue = Math.Round(dblItemMRPRate * xActualQty, 2);
                        DocDBOperation.UpdateLITaxData(liList, dblProductValue, dblTaxableValue, dblCommonTaxValue, dblCommonTaxValue, _bolInclusiveTaxDocument);
                        dgvBillGenData[colTaxBillGenerate.Index, i].Tag = liList;
                        dblTax = Math.Round(liList.TotalAmount, 2);
                        dblTaxTotal = dblTaxTotal + dblTax;
                        #endregion
                    }
                    dgvBillGenData[colTaxBillGenerate.Index, i].Value = dblTax.ToString("0.00");
                    #endregion
                    // With inclusive tax, the taxable value already holds the tax. For example,
                    // 118.00 with 18.00 tax shows taxable 100.00 and net 118.00. Otherwise tax is
                    // added on top, so 100.00 plus 18.00 gives net 118.00.
                    if (_bolInclusiveTaxDocument)
                    {
                        dgvBillGenData[colTaxableBillGenerate.Index, i].Value = (dblTaxableValue - dblTax).ToString("0.00");
                        dgvBillGenData[colNetAmountBillGenerate.Index, i].Value = dblTaxableValue.ToString("0.00");
                    }
                    else
                    {
                        dgvBillGenData[colTaxableBillGenerate.Index, i].Value = dblTaxableValue.ToString("0.00");
                        dgvBillGenData[colNetAmountBillGenerate.Index, i].Value = (dblTaxableValue + dblTax).ToString("0.00");
                    }
                }
                #region 'Transaction Totals'
                // The labels show running sums of the per-row rounded values.
                lblProdValueTotal.Text = dblProductValueTotal.ToString("0.00");
                lblDiscountTotalAmount.Text = dblDiscountTotal.ToString("0.00");
                lblTaxTotalAmount.Text = dblTaxTotal.ToString("0.00");
                #endregion

                // The service charge is added as a term row only for a non-zero charge. It also
                // needs exactly one matching service place row, one that joins to a ledger.
                if (dblServiceCharge != 0)
                {
                    strBuilder.Length = 0;
                    strBuilder.AppendLine("SELECT GL.iLedgerID,");
                    strBuilder.AppendLine(" GL.vLedgerName,");
                    strBuilder.AppendLine(" SP.vPlace");
                    strBuilder.AppendLine("FROM ServicePlace AS SP");
                    strBuilder.AppendLine("INNER JOIN GLedger AS GL ON SP.iLedgerID = GL.iLedgerID");
                    // @iServicePlaceID is still bound from the KOT queries, because the parameters
                    // were not cleared after them.
                    strBuilder.AppendLine("WHERE SP.iID = @iServicePlaceID");
                    strSQL = strBuilder.ToString();
                    sqlCmd.CommandText = strSQL;
                    DataTable dtbServPlace = myDBH.GetInitedDataTableObject(sqlCmd, true);
                    if (dtbServPlace.Rows.Count == 1)
                    {
                        dgvTermDetails.Rows.Add(1);
                        // The term row is given SL 2 and the first entry of the Sign combo's
                        // items.
                        dgvTermDetails[_TDC.SL, 0].Value = 2;
                        dgvTermDetails[_TDC.Sign, 0].Value = ((DataGridViewComboBoxCell)dgvTermDetails[_TDC.Sign, 0]).Items[0];

                        dgvTermDetails[_TDC.Percent, 0].Value = dblServiceCharge;
                        // dblTermTotal holds the term amount from here on. For example, 10% of
                        // 1234.50 = 123.45.
                        dblTermTotal = Math.Round(dblServiceCharge * dblProductValueTotal / 100, 2);
                        // The charge is taken on the product value total before discount and tax.
                        dgvTermDetails[_TDC.Amount, 0].Value = dblTermTotal.ToString("0.00");


                        MyItem myiData = new MyItem(dtbServPlace.Rows[0]["vLedgerName"].ToString(),
                                                    Convert.ToInt64(dtbServPlace.Rows[0]["iLedgerID"]));
                        dgvTermDetails[_TDC.Ledger, 0].Value = myiData;
                        dgvTermDetails[_TDC.Description, 0].Value = "Service at " + dtbServPlace.Rows[0]["vPlace"].ToString();
                    }
                }
                //Add Round Off for DGV net amount total
                Double dblNetAmountTotal = DGVUtil.GetDGVColumnSum(dgvBillGenData, colNetAmountBillGenerate.Index);
                // The net total is the sum of the net column plus the service-charge term. It is 0
                // when no term row was added.
                dblNetAmountTotal = dblNetAmountTotal + dblTermTotal; //Term amount
                dblNetAmountTotal = Math.Round(dblNetAmountTotal, 2);

                Double dblRoundOffAmount = 0;
                // Rounds the net total to a whole number and records the difference. For example,
                // 1357.95 becomes 1358 with a round-off of 0.05. Math.Round with no mode rounds
                // halves to even, so 1356.50 becomes 1356 with a round-off of -0.50.
                if (_bolRoundOffControlEnabled)
                {                   
                    dblRoundOffAmount = dblNetAmountTotal;
                    dblNetAmountTotal = Math.Round(dblNetAmountTotal, 0);
                    dblRoundOffAmount = Math.Round(dblNetAmountTotal - dblRoundOffAmount, 2);
                    numRoundOffAmount.Text = dblRoundOffAmount.ToString("0.00");
                }
                // The round-off is folded into the term total. In the example, 123.45 + 0.05 shows
                // 123.50, and the net label shows 1358.00.
                dblTermTotal = Math.Round(dblTermTotal + dblRoundOffAmount, 2);
                lblTermTotalAmount.Text = dblTermTotal.ToString("0.00");
                
                lblNetTotalAmount.Text = dblNetAmountTotal.ToString("0.00");

            }
            catch (Exception ex)
            {
                // The message goes to the user and to the log. The log entry adds the inner
                // exception's message on its own line when there is one.
                Msg.ShowWarning(ex.Message);
                StringBuilder strWidthStack = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strWidthStack.AppendLine();
                    strWidthStack.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(strWidthStack.ToString(), REventType.iTError,
                                    MethodBase.GetCurrentMethod().Name,
                                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                if (myDBH != null) myDBH.CloseConnection();
                Cursor.Current = Cursors.Default;
                // Runs on every path, including the early returns inside the try.
                dgvBillGenData.ClearSelection();
            }
        }

        /// <summary>
        /// Keeps numAmount at quantity times rate with 2 decimals. For example, 2 × 12.5 gives
        /// 25.00. An empty quantity or rate box, or text that cannot be converted to a number,
        /// gives 0.00 instead.
        /// </summary>
        private void UpdateItemTotalAmount()
        {
            if (numQty.Text.Length == 0 || numRate.Text.Length == 0)
            {
                numAmount.Text = "0.00";
                return;
            }
            try
            {
                Double sumQtyRate = (Convert.ToDouble(numQty.Text) * Convert.ToDouble(numRate.Text));
                numAmount.Text = string.Format("{0:0.00}", sumQtyRate);
            }
            catch
            {
                numAmount.Text = "0.00";
            }
        }

        /// <summary>
        /// Adds the entered product to dgvSelectedKBOTItems. A row with the same product id, unit
        /// text and rate text has its quantity and amount added to, and otherwise a new row is
        /// appended. The new or updated row is scrolled into view and selected.
        /// </summary>
        private void AddItemToGrid()
        {
            Int32 i;
            // Complementary entries are matched and stored at rate "0.00", so they merge only with
            // other zero-rate rows.
            string sRate = chkComplementaryKBOT.Checked ? "0.00" : numRate.Text;
            for (i = 0; i < dgvSelectedKBOTItems.Rows.Count; i++)
            {
                // The match compares text. The rate cell holds a "0.00" formatted string, so
                // numRate.Text must have the same format to match.
                if ((dgvSelectedKBOTItems[colKBOTPID.Index, i].Value.ToString().Equals(rcmbProducts.Text3)) &&
                     (dgvSelectedKBOTItems[colKBOTUnit.Index, i].Value.ToString().Equals(cmbUnit.Text)) &&
                    (dgvSelectedKBOTItems[colKBOTRate.Index, i].Value.ToString().Equals(sRate)))
                {

                    Double dbltemp = Convert.ToDouble(dgvSelectedKBOTItems[colKBOTQty.Index, i].Value);
                    Double dblEnteredVal = Convert.ToDouble(numQty.Text);
                    // A negative entry takes away from the existing row. For example, an existing
                    // 3 plus an entry of -1 leaves 2.
                    dbltemp += dblEnteredVal;
                    //If entered qty is Negative and if it is matching with the grid qty ,
                    //then remove the corresponding row.
                    if (dbltemp == 0)
                    {
                        dgvSelectedKBOTItems.Rows.Remove(dgvSelectedKBOTItems.Rows[i]);
                        // Removing the row can leave another row selected. That selection is
                        // cleared so no row looks picked after the delete.
                        if (dgvSelectedKBOTItems.SelectedRows.Count > 0)
                            dgvSelectedKBOTItems.SelectedRows[0].Selected = false;
                        return;
                    }
                    dgvSelectedKBOTItems[colKBOTQty.Index, i].Value = dbltemp;
                    if (chkComplementaryKBOT.Checked)
                    {
                        dgvSelectedKBOTItems[colKBOTAmount.Index, i].Value = "0.00";
                    }
                    else
                    {
                        // The amount is added the same way as the quantity. For example, 60.00
                        // plus an entered 20.00 gives 80.00.
                        dbltemp = Convert.ToDouble(dgvSelectedKBOTItems[colKBOTAmount.Index, i].Value);
                        dblEnteredVal = Convert.ToDouble(numAmount.Text);
                        dbltemp += dblEnteredVal;
                        dgvSelectedKBOTItems[colKBOTAmount.Index, i].Value = dbltemp.ToString("0.00");
                    }
                    dgvSelectedKBOTItems.FirstDisplayedScrollingRowIndex = i;
                    dgvSelectedKBOTItems.Rows[i].Cells[0].Selected = true;
                    return;
                }
            }
            Int32 iSL = Convert.ToInt32(txtSL.Text);
            string sItemName = rcmbProducts.Text2;
            Int64 iProductID = Convert.ToInt64(rcmbProducts.Text3);
            // The product combo's Tag, TagInt1 and TagInt2 carry the stockable flag, the
            // formula-enabled flag and the formula type for the chosen product.
            bool bolStockable = Convert.ToBoolean(rcmbProducts.Tag);
            bool bolFormulaEnabled = Convert.ToBoolean(rcmbProducts.TagInt1);
            int iFormulaType = rcmbProducts.TagInt2;
            Double dblQty = Convert.ToDouble(numQty.Text);
            MyItem myiSelectedUnit = (MyItem)cmbUnit.SelectedItem;

            Double dblRate = 0;
            Double dblAmount = 0;
            // Rate and amount stay 0 for a complementary KOT, whatever the rate and amount boxes
            // hold.
            if (!chkComplementaryKBOT.Checked)//If KOT is complementary riskee we cant enter any values in Rate and Qty column.So make them 0.00
            {
                dblRate = Convert.ToDouble(numRate.Text);
                dblAmount = Convert.ToDouble(numAmount.Text);
            }
            
            // Returns the index of the appended row, which is then scrolled into view and
            // selected.
            i = AddNewKBOTItemRow(iSL, sItemName, iProductID, iFormulaType, bolFormulaEnabled, dblQty, myiSelectedUnit, dblRate, dblAmount, bolStockable);

            dgvSelectedKBOTItems.FirstDisplayedScrollingRowIndex = i;
            dgvSelectedKBOTItems.Rows[i].Cells[0].Selected = true;

        }

        /// <summary>
        /// Appends one row to dgvSelectedKBOTItems and returns its index. Besides the visible
        /// values, cell Tags hold the formula type (SL cell), the formula-enabled flag (product id
        /// cell) and the stockable flag (quantity cell). Rate and amount are stored as "0.00"
        /// strings, which AddItemToGrid's text match depends on.
        /// </summary>
        private Int32 AddNewKBOTItemRow(Int32 iSL, string sItemName, Int64 iProductID, Int32 iFormulaType, Boolean bolFormulaEnabled, Double dQty, MyItem myiSelectedUnit, Double dRate, Double dAmount, Boolean bolStockable)
        {
            Int32 rowIndex;
            
            //Now add this row to the grid.
            rowIndex = dgvSelectedKBOTItems.Rows.Add();
            dgvSelectedKBOTItems[colKBOTSL.Index, rowIndex].Value = iSL;
            dgvSelectedKBOTItems[colKBOTSL.Index, rowIndex].Tag = iFormulaType;
            dgvSelectedKBOTItems[colKBOTPID.Index, rowIndex].Value = iProductID;
            dgvSelectedKBOTItems[colKBOTPID.Index, rowIndex].Tag = bolFormulaEnabled;
            dgvSelectedKBOTItems[colKBOTProduct.Index, rowIndex].Value = sItemName;
            dgvSelectedKBOTItems[colKBOTQty.Index, rowIndex].Value = dQty;
            dgvSelectedKBOTItems[colKBOTQty.Index, rowIndex].Tag = bolStockable;

            dgvSelectedKBOTItems[colKBOTUnit.Index, rowIndex].Value = myiSelectedUnit;
            
            // Rate is stored as text, so AddItemToGrid's later merge check compares strings, not
            // numbers.
            dgvSelectedKBOTItems[colKBOTRate.Index, rowIndex].Value = dRate.ToString("0.00");
            dgvSelectedKBOTItems[colKBOTAmount.Index, rowIndex].Value = dAmount.ToString("0.00");
            return rowIndex;
        }

        /// <summary>
        /// Prints or shows the slip for one KOT or BOT id. Ids below 1 are ignored. The slip type
        /// follows the form's mode unless PromptSlipSelection asks the user to choose.
        /// </summary>
        private void PrintOrDisplayKBOT(Int64 iKBOTID)
        {
            if (iKBOTID < 1) return;
            string sKBOTRptPath;
            Int32 iCopy;

            //Prompt for print Slip Selectec Or Not
            RestobarMode eRestobarMode = _restobarMode;
            if (RestobarSetting.Default.PromptSlipSelection)
            {
                List<string> list = new List<string>(2);
                // The slip that fits the current mode is listed first in the choice dialog.
                if (_restobarMode == RestobarMode.Bar)
                {
                    list.Add("BOT Slip");
                    list.Add("KOT Slip");
                }
                else
                {
                    list.Add("KOT Slip");
                    list.Add("BOT Slip");
                }
                OptionSelectionDialog dlg = new OptionSelectionDialog("Please select the Slip type to Print", list);
                // Cancelling the dialog prints nothing.
                if (dlg.ShowDialog() != DialogResult.OK) return;
                if (dlg.RetultOption == "BOT Slip") eRestobarMode = RestobarMode.Bar;
                else if (dlg.RetultOption == "KOT Slip") eRestobarMode = RestobarMode.Restaurant;
            }

            // Bar mode uses the BOT template and copy count. Every other mode uses the KOT ones.
            if (eRestobarMode == RestobarMode.Bar)
            {
                sKBOTRptPath = RestobarSetting.Default.BOTTemplateFile;
                iCopy = RestobarSetting.Default.BOTPrintCopy;
            }
            else
            {
                sKBOTRptPath = RestobarSetting.Default.KOTTemplateFile;
                iCopy = RestobarSetting.Default.KOTPrintCopy;
            }
            
            // Holding Ctrl and Shift together, and no other modifier, selects direct printing in
            // both the draft and the report paths.
            Boolean bolDirectPrint = Control.ModifierKeys == (Keys.Control | Keys.Shift);
            if (RestobarSetting.Default.KOTPrintModeDraft)//Draft Mode CSV FORMAT
            {
                String sDraftTemplateFile;
                if (eRestobarMode == RestobarMode.Restaurant)
                {
                    // Draft templates are looked up by file name in a DraftKOTBOTFormat folder
                    // under the application's startup path.
                    sDraftTemplateFile = string.Format(@"{0}\DraftKOTBOTFormat\{1}", Application.StartupPath,
                                                       RestobarSetting.Default.KOTDraftTemplateFile);
                }
                else
                {
                    sDraftTemplateFile = string.Format(@"{0}\DraftKOTBOTFormat\{1}", Application.StartupPath,
                                                       RestobarSetting.Default.BOTDraftTemplateFile);
                }
                // In draft mode, direct printing uses ExecuteKOTBOTFile and a normal print uses
                // PrintKOTBOT. Both calls run on the calling thread.
                if (bolDirectPrint)
                {
                    DataPrinting.ExecuteKOTBOTFile(eRestobarMode, iKBOTID, DBH.GetSettingConnectionString(), iCopy, sDraftTemplateFile);
                }
                else
                {
                    DataPrinting.PrintKOTBOT(eRestobarMode, iKBOTID, DBH.GetSettingConnectionString(), iCopy, sDraftTemplateFile);
                }
            }
            else
            {
                if (bolDirectPrint)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Direct printing runs on the calling thread under a wait cursor, with the
                    // product name and assembly version passed as a title string.
                    DataPrinting.PrintDisplayCrystalKBOT(iKBOTID, eRestobarMode, sKBOTRptPath, true, iCopy,
                                                                                Application.ProductName + " v" + _verAssemblyVersion);
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // The non-direct report call runs on a new named thread, so the form does not
                    // wait for it. The lambda captures the mode, path and copy count values fixed
                    // above.
                    Thread wsrThr = new Thread(delegate()
                                                     {
                                                         DataPrinting.
                                                         PrintDisplayCrystalKBOT(iKBOTID, eRestobarMode,
                                                                                 sKBOTRptPath,
                                                                                 false, iCopy, Application.ProductName + " v" +
                                                                                             _verAssemblyVersion);
                                                     }) { Name = "PrintCrystalKBOT ID " + iKBOTID.ToString() };
                    wsrThr.Start();
                }
            }
        }

        /// <summary>
        /// Prints or shows the estimate slip for a table at a service place, using the estimate
        /// template and copy count from RestobarSetting. As with KOT slips, Ctrl and Shift held
        /// together print directly on the calling thread, and otherwise the report call runs on a
        /// new thread.
        /// </summary>
        private void PrintOrDisplayEstimateSlip(Int64 iServicePlaceID, String sTableRef)
        {
            string sEstimateRptPath = RestobarSetting.Default.EstimateTemplateFile;
            Int32 iCopy = RestobarSetting.Default.EstimatePrintCopy;
            
            Boolean bolDirectPrint = Control.ModifierKeys == (Keys.Control | Keys.Shift);
            if (bolDirectPrint)
            {
                Cursor.Current = Cursors.WaitCursor;
                DataPrinting.PrintDisplayCrystalRestobarEstimateSlip(_restobarMode, iServicePlaceID, sTableRef, sEstimateRptPath, true, iCopy,
                                                                                Application.ProductName + " v" + _verAssemblyVersion);
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // The background thread reads _restobarMode when it runs, not when it is started,
                // and passes false as the direct-print flag.
                Thread wsrThr = new Thread(delegate()
                {
                    DataPrinting.PrintDisplayCrystalRestobarEstimateSlip(_restobarMode, iServicePlaceID, sTableRef, sEstimateRptPath, false, iCopy, 
                                                                            Application.ProductName + " v" + _verAssemblyVersion);
                }) { Name = "PrintCrystalRestobarEstimate" };
                wsrThr.Start();
            }
        }
    }
}
