/*
 * Loads a saved sale document into the form for read-only viewing, and moves between saved
 * documents in order of their shown number. NavigateRecord builds a SELECT for the chosen
 * direction over a DOC_DATA common table expression that GetDocNevigationDataSQL puts in front of
 * it. It runs that query and passes the single header row to SetReadModeData. SetReadModeData
 * fills the header controls from that row, then reuses one parameterized command to load item,
 * discount/tax and term rows into their grids, and last fills whichever of the journal or
 * additional tabs is selected. Edit and Delete are shown or hidden per document, from the user's
 * privileges and the transaction lock period.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.CReports.FinalAccount;
using WELMERIO.CReports.Stock;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Report.Crystal.FrontDesk;
using WELMERIO.Report.Crystal.Restobar;
using WELMERIO.Report.MasterReports;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        /// <summary>
        /// Expects a table with at least one row whose columns match the DOC_DATA projection in
        /// GetDocNevigationDataSQL; only row 0 is read. iDocNo is the internal key used by the
        /// child queries, while iShowID is the number the user sees and the one navigation compares
        /// against.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            // One connection helper serves all three child queries and the tab loaders. The
            // finally block disposes it whether or not a step throws, and any exception still
            // reaches the caller.
            var dbMaster = new DBH(true);

            try
            {
                long iDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
                // The internal document number is kept in the Tag, while the Text below shows the
                // zero-padded iShowID, so later code can tell the two apart.
                txtDocNo.Tag = iDocNo;

                lblDocIDDisplay.Text = "ID: " + iDocNo;

                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtDocLevelNavigationData.Rows[0]["vGSTInvoiceType"].ToString());
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtDocLevelNavigationData.Rows[0]["vGSTPoS"].ToString());

                // Pads the shown ID to six digits, e.g. 42 becomes "000042". NavigateRecord parses
                // this text back to a number when moving to the next or previous document.
                txtDocNo.Text = string.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));
                dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());
                dtpDueDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDueDate"].ToString());

                txtTaxFormType.Text = dtDocLevelNavigationData.Rows[0]["vFormType"].ToString();
                txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();

                /* button show/hide settings for DocLocak done in SaleDoc */
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    // When the document date falls in a locked transaction period, Edit and Delete
                    // are both hidden whatever the privileges. Otherwise each follows its own
                    // privilege flag.
                    lblTranPeriodLockMsg.Visible = true;
                    FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                }
                else
                {
                    lblTranPeriodLockMsg.Visible = false;
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                    FormUtil.SetEnableVisible((_bolDeletePrivilegeAvailable), cmdDelete);
                }

                txtRefNo.Text = dtDocLevelNavigationData.Rows[0]["vRefNo"].ToString();

                string sVal;
                double dVal;
                MyItem oItem;

                // The document-level ledger keeps its ID in Text3 and its display name in Text1.
                // Text2 is cleared so no name from a previously shown document remains.
                if (_bolDocLevelLedgerEnabled)
                {
                    sVal = dtDocLevelNavigationData.Rows[0]["iCRLedgerID"].ToString().Trim();
                    //Main ledger code even it is hidden
                    rcmbDocumentLedger.Text3 = sVal;

                    //Main ledger display with code 
                    sVal = dtDocLevelNavigationData.Rows[0]["vSaleCRLedger"].ToString().Trim();
                    rcmbDocumentLedger.Text1 = sVal;

                    //Main ledger display without code is not necessary as of now but want may be option tomorrow in settings
                    rcmbDocumentLedger.Text2 = "";
                }

                if (_bolPartyTagEnabled)
                {
                    sVal = dtDocLevelNavigationData.Rows[0]["vPartyFullName"].ToString().Trim();
                    // vPartyFullName comes from an outer join in DOC_DATA, so a bill with no party
                    // yields an empty string; it is shown as "*Not Applicable" with ID "0".
                    if (sVal.Length == 0) sVal = "*Not Applicable";
                    rcmbPartyTag.Text1 = sVal;
                    rcmbPartyTag.Text2 = "";

                    sVal = dtDocLevelNavigationData.Rows[0]["iPartyID"].ToString().Trim();
                    if (sVal.Length == 0)
                        rcmbPartyTag.Text3 = "0";
                    else
                        rcmbPartyTag.Text3 = sVal;
                }

                if (_bolJobOrderEnabled)
                {
                    // An empty iJPDocNo (NULL in the database) marks a sale made without a job
                    // order. The else branch then fills fixed placeholder values with Tag 0.
                    sVal = dtDocLevelNavigationData.Rows[0]["iJPDocNo"].ToString();
                    if (sVal.Length != 0)
                    {
                        long iJOPDocNo = Convert.ToInt64(sVal);
                        // The custom format emits a literal P followed by five padded digits, e.g.
                        // 42 becomes "P00042". The J prefix below works the same way.
                        rcmbOrderRef.Text3 = string.Format("{0:'P'00000}", iJOPDocNo);

                        long iJODocNo = Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iJODocNo"]);
                        rcmbOrderRef.Tag = iJODocNo;
                        rcmbOrderRef.Text1 = string.Format("{0:'J'00000}", iJODocNo);

                        rcmbOrderRef.Text2 = dtDocLevelNavigationData.Rows[0]["dteJODate"].ToString();
                    }
                    else
                    {
                        rcmbOrderRef.Text1 = "J00000";
                        rcmbOrderRef.Text2 = "Direct Sale Document";
                        rcmbOrderRef.Text3 = "P00000";
                        rcmbOrderRef.Tag = 0;
                    }
                }

                // The party ledger stores its ID in Tag rather than Text3, unlike the document
                // ledger above.
                sVal = dtDocLevelNavigationData.Rows[0]["iDRLedgerID"].ToString().Trim();
                rcmbPartyLedger.Tag = sVal;

                sVal = dtDocLevelNavigationData.Rows[0]["vSaleDRLedger"].ToString().Trim();
                rcmbPartyLedger.Text1 = sVal;

                sVal = dtDocLevelNavigationData.Rows[0]["vPartyLedgerType"].ToString().Trim();
                rcmbPartyLedger.Text2 = sVal;

                rcmbPartyLedger.Text3 = "";
                // TagInt1 is 1 only for ledgers whose type name is exactly "Debtor" or "Creditor".
                // Any other type, including an empty name, gives 0.
                rcmbPartyLedger.TagInt1 = (sVal == "Debtor" || sVal == "Creditor") ? 1 : 0;

                // Location and agent IDs are read even when those features are off, but applied
                // only when enabled. An empty ID selects the list entry whose value is 0.
                sVal = dtDocLevelNavigationData.Rows[0]["iLocationID"].ToString().Trim();
                if (_bolDocLevelLocation == true)
                {
                    if (sVal.Length == 0)
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, 0);
                    else
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, Convert.ToInt64(sVal));
                }

                sVal = dtDocLevelNavigationData.Rows[0]["iAgentID"].ToString().Trim();
                if (_bolDocLevelAgent == true)
                {
                    if (sVal.Length == 0)
                        cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, 0);
                    else
                        cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, Convert.ToInt64(sVal));
                }


                if (_bolAdditionalPartyDataEnabled == true)
                {
                    txtName.Text = dtDocLevelNavigationData.Rows[0]["vName"].ToString();
                    txtPhone.Text = dtDocLevelNavigationData.Rows[0]["vPhone"].ToString();
                    txtAddress.Text = dtDocLevelNavigationData.Rows[0]["vAddress"].ToString();
                }


                // Header totals are shown with two decimals from the stored values, not recomputed
                // from the grids loaded below.
                lblProdValueTotal.Text = $"{dtDocLevelNavigationData.Rows[0]["dTotalProductValue"]:0.00}";
                lblDiscountTotalAmount.Text = $"{dtDocLevelNavigationData.Rows[0]["dDiscountTotal"]:0.00}";
                lblTaxTotalAmount.Text = $"{dtDocLevelNavigationData.Rows[0]["dTaxTotal"]:0.00}";
                lblTermTotalAmount.Text = $"{dtDocLevelNavigationData.Rows[0]["dTermTotal"]:0.00}";
                lblNetBalanceAmount.Text = $"{dtDocLevelNavigationData.Rows[0]["dNetBalance"]:0.00}";

                sVal = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
                lblDocUID.Text = sVal;

                // The stored flag is turned into an indicator string. The form's inclusive-tax
                // flag is set only when that string is exactly "Tax Inclusive".
                sVal = dtDocLevelNavigationData.Rows[0]["bolInclusiveTax"].ToString();
                sVal = DocDBOperation.GetTaxInclusiveExclusiveIndicatorString(sVal);
                lblTaxInclusiveExclusiveIndicator.Text = sVal;

                if (sVal == "Tax Inclusive")
                    _bolInclusiveTaxDocument = true;
                else
                    _bolInclusiveTaxDocument = false;

                // All five grids are emptied before loading, so rows from the previously shown
                // document never mix with this one. The journal grid is refilled below only if its
                // tab is selected.
                dgvProducts.Rows.Clear();
                dgvProductsEx.Rows.Clear();
                dgvDiscountTax.Rows.Clear();
                dgvTermDetails.Rows.Clear();
                dgvJournalView.Rows.Clear();

                // This single command, with @iDocNo bound once, is reused for the item,
                // discount/tax and term queries by changing only CommandText.
                var sqlCmdDocData = new SqlCommand();

                sqlCmdDocData.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;

                var sbSQL = new StringBuilder();

                // Each line is joined to its item, the item's primary and secondary units, the
                // line's main and adjustment units, and the line's sales ledger. All are inner
                // joins, so a line whose lookup rows are absent is not returned.
                sbSQL.AppendLine("SELECT DocItem.iDocNo,");
                sbSQL.AppendLine("       DocItem.iSL,");
                sbSQL.AppendLine("       DocItem.iItemCode,");
                sbSQL.AppendLine("       I.vBarcode,");
                sbSQL.AppendLine("       I.vItemFullName,");
                sbSQL.AppendLine("       I.vHSNCode,");
                sbSQL.AppendLine("       DocItem.dMRP,");
                sbSQL.AppendLine("       I.iPUnitCode AS iItemPUnitCode,");
                sbSQL.AppendLine("       PUnit.vUnitName AS vPUnitName,");
                sbSQL.AppendLine("       I.iSUnitCode AS iItemSUnitCode,");
                sbSQL.AppendLine("       SUnit.vUnitName AS vSUnitName,");
                sbSQL.AppendLine("       I.dUnitConvFactor,");
                sbSQL.AppendLine("       DocItem.dMainQty,");
                sbSQL.AppendLine("       MainUnit.vUnitName AS vMUnitName,");
                sbSQL.AppendLine("       DocItem.dAdjQty,");
                sbSQL.AppendLine("       AdjUnit.vUnitName AS vAdjUnitName,");
                sbSQL.AppendLine("       DocItem.dDutyPerQty,");
                sbSQL.AppendLine("       DocItem.dDutyTotal,");
                sbSQL.AppendLine("       DocItem.dRate,");
                sbSQL.AppendLine("       DocItem.dProductValue,");
                // Each subquery fetches the line's cash discount: the SaleDiscounts row with iSL
                // 1, no ledger, and iItemSL equal to this line's iSL. ISNULL turns a missing row
                // into 0 for both percent and amount.
                sbSQL.AppendLine("       ISNULL(");
                sbSQL.AppendLine("             (");
                sbSQL.AppendLine("                 SELECT dPercent AS dCashDiscPercent");
                sbSQL.AppendLine("                 FROM SaleDiscounts");
                sbSQL.AppendLine("                 WHERE(iDocNo = DocItem.iDocNo)");
                sbSQL.AppendLine("                      AND (iSL = 1)");
                sbSQL.AppendLine("                      AND (iLedgerID IS NULL)");
                sbSQL.AppendLine("                      AND (iItemSL = DocItem.iSL)");
                sbSQL.AppendLine("             ), 0) AS dCashDiscPercent,");
                sbSQL.AppendLine("       ISNULL(");
                sbSQL.AppendLine("             (");
                sbSQL.AppendLine("                 SELECT dAmount");
                sbSQL.AppendLine("                 FROM SaleDiscounts AS dCashDiscAmount");
                sbSQL.AppendLine("                 WHERE(iDocNo = DocItem.iDocNo)");
                sbSQL.AppendLine("                      AND (iSL = 1)");
                sbSQL.AppendLine("                      AND (iLedgerID IS NULL)");
                sbSQL.AppendLine("                      AND (iItemSL = DocItem.iSL)");
                sbSQL.AppendLine("             ), 0) AS dCashDiscAmount,");
                sbSQL.AppendLine("       DocItem.dDiscountTotal,");
                sbSQL.AppendLine("       DocItem.dTaxableValue,");
                sbSQL.AppendLine("       DocItem.dTaxTotal,");
                sbSQL.AppendLine("       DocItem.dNetTotal,");
                sbSQL.AppendLine("       DocItem.vDescription,");
                sbSQL.AppendLine("       DocItem.iAgentID,");
                sbSQL.AppendLine("       DocItem.iLocationID,");
                sbSQL.AppendLine("       DocItem.iSaleCRLedgerID,");
                sbSQL.AppendLine("       DocLedger.vLedgerName,");
                sbSQL.AppendLine("       I.bolStockable,");
                sbSQL.AppendLine("       I.bolBatchEnabled,");
                sbSQL.AppendLine("       I.vItemSize");
                sbSQL.AppendLine("FROM SaleItems AS DocItem");
                sbSQL.AppendLine("     INNER JOIN Items AS I ON DocItem.iItemCode = I.iItemCode");
                sbSQL.AppendLine("     INNER JOIN Units AS PUnit ON I.iPUnitCode = PUnit.iUnitCode");
                sbSQL.AppendLine("     INNER JOIN Units AS SUnit ON I.iSUnitCode = SUnit.iUnitCode");
                sbSQL.AppendLine("     INNER JOIN Units AS MainUnit ON DocItem.iUnitCode = MainUnit.iUnitCode");
                sbSQL.AppendLine("     INNER JOIN Units AS AdjUnit ON DocItem.iUnitCodeAdj = AdjUnit.iUnitCode");
                sbSQL.AppendLine("     INNER JOIN GLedger AS DocLedger ON DocItem.iSaleCRLedgerID = DocLedger.iLedgerID");
                sbSQL.AppendLine("WHERE(DocItem.iDocNo = @iDocNo)");
                sbSQL.AppendLine("ORDER BY DocItem.iSL;");

                sVal = sbSQL.ToString();
                sqlCmdDocData.CommandText = sVal;
                DataTable dtDocItemData = dbMaster.GetInitedDataTableObject(sqlCmdDocData, true);

                //Split Rows by > and <
                var dra = dtDocItemData.Select("dMainQty>=0", "iSL");
                // Rows with zero or positive main quantity go to the main product grid. Clone
                // gives an empty table with the same columns, so an empty selection still yields a
                // usable table; CopyToDataTable throws on an empty row array, hence the length
                // check.
                var dtPlusDocItemData = dtDocItemData.Clone();
                if (dra.Length > 0)
                {
                    dtPlusDocItemData = dra.CopyToDataTable();
                }

                // Negative-quantity lines are shown in the second grid with positive values. Each
                // quantity and money column is negated, e.g. dMainQty -2 and dNetTotal -150 become
                // 2 and 150, while dRate, dMRP, dDutyPerQty and dCashDiscPercent keep their stored
                // signs. The rows edited belong to dtDocItemData, and CopyToDataTable then copies
                // the changed values.
                dra = dtDocItemData.Select("dMainQty<0", "iSL");
                var dtMinusDocItemData = dtDocItemData.Clone();
                if (dra.Length > 0)
                {
                    foreach (var row in dra)
                    {
                        row["dMainQty"] = Convert.ToDouble(row["dMainQty"]) * -1;
                        row["dAdjQty"] = Convert.ToDouble(row["dAdjQty"]) * -1;
                        row["dDutyTotal"] = Convert.ToDouble(row["dDutyTotal"]) * -1;
                        row["dProductValue"] = Convert.ToDouble(row["dProductValue"]) * -1;
                        row["dDiscountTotal"] = Convert.ToDouble(row["dDiscountTotal"]) * -1;
                        row["dTaxableValue"] = Convert.ToDouble(row["dTaxableValue"]) * -1;
                        row["dTaxTotal"] = Convert.ToDouble(row["dTaxTotal"]) * -1;
                        row["dNetTotal"] = Convert.ToDouble(row["dNetTotal"]) * -1;
                        row["dCashDiscAmount"] = Convert.ToDouble(row["dCashDiscAmount"]) * -1;
                    }
                    dtMinusDocItemData = dra.CopyToDataTable();
                }

                // The quantity total counts only the non-negative rows, rounded to three places,
                // e.g. 2.5 and 1.1234 give 3.623. With no such rows it shows 0.
                if (_bolShowQtyTotal == true)
                {
                    if (dtPlusDocItemData.Rows.Count > 0)
                        dVal = Math.Round(Convert.ToDouble(dtPlusDocItemData.Compute("SUM(dMainQty)", "")), 3);
                    else
                        dVal = 0;
                    lblQtyTotal.Text = dVal.ToString();
                }

                // Both grids get the same false argument; the split tables alone decide which
                // lines go to which grid.
                SetDGVProductRows(dgvProducts, dtPlusDocItemData, false);
                SetDGVProductRows(dgvProductsEx, dtMinusDocItemData, false);

                for (int i = 0; i < dgvProductsEx.NewRowIndex; i++)
                {
                    dgvProductsEx[PDC.SL, i].Tag = dgvProductsEx[PDC.SL, i].Value;
                    dgvProductsEx[PDC.SL, i].Value = i + 1;
                }

                dtDocItemData = null;
                dtPlusDocItemData = null;
                dtMinusDocItemData = null;

                // Discount and tax rows come from a view, ordered by line number. Rows.Add with a
                // count creates every grid row first, and the loop fills them by index.
                sVal = "SELECT * FROM VW_SaleDiscountTax WHERE iDocNo = @iDocNo ORDER BY iSL ASC;";

                sqlCmdDocData.CommandText = sVal;
                dtDocItemData = dbMaster.GetInitedDataTableObject(sqlCmdDocData, true);

                if (dtDocItemData.Rows.Count > 0)
                {
                    dgvDiscountTax.Rows.Add(dtDocItemData.Rows.Count);

                    for (int i = 0; i < dtDocItemData.Rows.Count; i++)
                    {
                        dgvDiscountTax.Rows[i].Cells[DTC.SL].Value = dtDocItemData.Rows[i]["iSL"];
                        dgvDiscountTax.Rows[i].Cells[DTC.Percent].Value = dtDocItemData.Rows[i]["dPercent"];
                        dgvDiscountTax.Rows[i].Cells[DTC.PlusMinus].Value = dtDocItemData.Rows[i]["cPlusMinus"];
                        dgvDiscountTax.Rows[i].Cells[DTC.Amount].Value = dtDocItemData.Rows[i]["dAmount"];

                        // A row without a ledger gets an item with value 0: a minus sign shows
                        // "Cash Discount", and any other sign shows "Not Applicable".
                        if (dtDocItemData.Rows[i]["iLedgerID"].ToString().Length == 0)
                        {
                            if (dtDocItemData.Rows[i]["cPlusMinus"].ToString() == "-")
                                oItem = new MyItem("Cash Discount", 0L);
                            else
                                oItem = new MyItem("Not Applicable", 0L);
                        }
                        else
                        {
                            long iLedgerID = Convert.ToInt64(dtDocItemData.Rows[i]["iLedgerID"]);
                            sVal = dtDocItemData.Rows[i]["vLedgerName"].ToString();
                            oItem = new MyItem(sVal, iLedgerID);
                        }
                        dgvDiscountTax.Rows[i].Cells[DTC.Ledger].Value = oItem;

                        dgvDiscountTax.Rows[i].Cells[DTC.Description].Value = dtDocItemData.Rows[i]["vDescription"];

                        // Rows marked "+" use the default row colour and all others the alternate
                        // colour, so additions and deductions stand apart.
                        if (dtDocItemData.Rows[i]["cPlusMinus"].ToString() == "+")
                            dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                        else
                            dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = _theme.GridAltRowColor;
                    }
                }

                sVal = "SELECT * FROM VW_SaleTerms WHERE iDocNo = @iDocNo ORDER BY iSL";
                sqlCmdDocData.CommandText = sVal;
                dtDocItemData = null;
                dtDocItemData = dbMaster.GetInitedDataTableObject(sqlCmdDocData, true);
                if (dtDocItemData.Rows.Count > 0)
                {
                    dgvTermDetails.Rows.Add(dtDocItemData.Rows.Count);

                    for (int i = 0; i < dtDocItemData.Rows.Count; i++)
                    {
                        dgvTermDetails.Rows[i].Cells[TDC.SL].Value = dtDocItemData.Rows[i]["iSL"];

                        // The sign of the stored amount decides the term sign. Zero or positive
                        // shows PlusCr with the values as stored; a negative amount shows MinusDr
                        // with both percent and amount made positive, e.g. -50 shows as MinusDr
                        // "50.00".
                        dVal = Convert.ToDouble(dtDocItemData.Rows[i]["dAmount"]);

                        if (dVal >= 0.0)
                        {
                            dgvTermDetails.Rows[i].Cells[TDC.Sign].Value = TermSign.PlusCr;
                            dgvTermDetails.Rows[i].Cells[TDC.Percent].Value = dtDocItemData.Rows[i]["dPercent"];
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Value = $"{dVal:0.00}";
                        }
                        else
                        {
                            dVal = Math.Abs(dVal);
                            dgvTermDetails.Rows[i].Cells[TDC.Sign].Value = TermSign.MinusDr;
                            dgvTermDetails.Rows[i].Cells[TDC.Percent].Value = Math.Abs(Convert.ToDouble(dtDocItemData.Rows[i]["dPercent"]));
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Value = $"{dVal:0.00}";
                        }

                        // Unlike the discount/tax rows, term rows have no no-ledger path; the
                        // ledger ID and name go straight into the grid item.
                        long iLedgerID = Convert.ToInt64(dtDocItemData.Rows[i]["iLedgerID"]);
                        sVal = dtDocItemData.Rows[i]["vLedgerName"].ToString();
                        oItem = new MyItem(sVal, iLedgerID);

                        dgvTermDetails.Rows[i].Cells[TDC.Ledger].Value = oItem;
                        dgvTermDetails.Rows[i].Cells[TDC.Description].Value = dtDocItemData.Rows[i]["vDescription"];
                    }
                }
                SetDGVTermDefaultCellValue(dgvTermDetails.NewRowIndex); //'Put 0.00 at all cell for Amount Col


                dtDocItemData = null;

                // The tab Tags record which document each tab's data belongs to. Only the tab that
                // is currently selected is filled here. Resetting the additional and journal tabs'
                // Tags to 0 marks their data as not loaded for this document.
                tbpAdditional.Tag = 0;
                tbpJournal.Tag = 0;

                if (tabControl.SelectedTab == tbpJournal)
                {
                    // The tab's Tag is set only after its loader returns. If loading throws, the
                    // Tag stays 0 and the exception passes out through the finally block.
                    DocumentMethods.SetReadModeJournalViewData(dgvJournalView, JDC, dbMaster, iDocNo, DocumentType.Sale, true);
                    tbpJournal.Tag = iDocNo;
                }
                else if (tabControl.SelectedTab == tbpAdditional)
                {
                    DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, dbMaster, _iAdditionalDataTemplateID, iDocNo, DocumentType.Sale, true);
                    tbpAdditional.Tag = iDocNo;
                }
            }
            finally
            {
                if (dbMaster != null) dbMaster.Dispose();
            }
        }

        /// <summary>
        /// Rec picks the direction, and bolShowMessageBox decides whether the user is told about an
        /// empty move or an error. Errors are always logged and never rethrown.
        /// </summary>
        private void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                long iDocNo;
                // txtDocNo holds the padded iShowID, so parsing it gives the shown ID that the
                // queries compare with. Empty or non-numeric text leaves 0, so MoveNext returns
                // the lowest shown ID above 0.
                long.TryParse(txtDocNo.Text, out iDocNo);

                string sQry;
                // In every branch except First, SL comes from ROW_NUMBER computed over all of
                // DOC_DATA before the WHERE filter, so it is the position in the full list. With
                // shown IDs 3, 7 and 9 and current 7, MoveNext returns 9 with SL 3 and TOTAL 3.
                // Next and Previous leave bolDefault false, so an empty result keeps the current
                // document on screen.
                bool bolDefault = false;
                // First loads the lowest iShowID and reports it as position 1 of the total
                // count.
                if (Rec == RecordNavigation.MoveFirst)
                {
                    sQry = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM DOC_DATA ORDER BY iShowID";
                    bolDefault = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                    sQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                           " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT" +
                           " WHERE iShowID > " + iDocNo.ToString() + " ORDER BY iShowID";
                else if (Rec == RecordNavigation.MovePrevious)
                    sQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                           " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT" +
                           " WHERE iShowID < " + iDocNo.ToString() + " ORDER BY iShowID DESC";
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // Next-or-last, like First and the final branch, sets bolDefault, so an empty
                    // result clears the form and disables Edit and Delete.
                    sQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                           " FROM ( SELECT * FROM ( SELECT TOP 1 * FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) NX " +
                                    "WHERE iShowID > " + iDocNo.ToString() + " ORDER BY iShowID ) NX1" +
                                    " UNION SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA ORDER BY iShowID DESC ) LS ) TT ORDER BY iShowID";
                    // The union holds the next document, if any, and the last document. Ordering
                    // by iShowID and taking TOP 1 picks the next one when it exists, else the
                    // last. From the last document the result equals the current ID, and the
                    // method returns below without reloading.
                    bolDefault = true;
                }
                else
                {
                    // Any other value loads the highest iShowID, that is, the last document.
                    sQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                           " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ORDER BY iShowID DESC";
                    bolDefault = true;
                }

                // The direction query is appended after the DOC_DATA definition so it can select
                // from it.
                sQry = GetDocNevigationDataSQL(sQry);

                DataTable dt;
                // This connection is disposed as soon as the header row is read; SetReadModeData
                // opens its own for the child rows.
                using (var db = new DBH(true))
                {
                    dt = db.GetInitedDataTableObject(sQry, true);
                }
                if (dt == null || dt.Rows.Count == 0)
                {
                    // Only First, Last and Next-or-Last clear the form, since an empty result
                    // there means no documents exist at all.
                    if (bolDefault)
                    {
                        lblNavigation.Text = "No Record Found";
                        txtDocNo.Text = "";
                        txtDocNo.Tag = null;
                        lblDocIDDisplay.Text = "";

                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }

                    if (bolShowMessageBox)
                    {
                        // A positive current ID means a document is shown and the move ran out of
                        // documents; otherwise nothing was loaded to begin with.
                        if (iDocNo > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }
                    return;
                }

                long iVal = Convert.ToInt64(dt.Rows[0]["iShowID"]);

                // A result equal to the current shown ID would reload the same document. It is
                // reported like an empty result, but the form is left unchanged.
                if (iDocNo == iVal)
                {
                    if (bolShowMessageBox)
                    {
                        if (iDocNo > 0)
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        else
                            Msg.ShowWarning("No record found to navigate");
                    }
                    return;
                }


                // SetReadModeData runs before the position label is updated. If it throws, the
                // label keeps its earlier text and the catch below handles the error.
                SetReadModeData(dt);

                lblNavigation.Text = dt.Rows[0]["SL"] + " of " + dt.Rows[0]["TOTAL"];
            }
            catch (Exception ex)
            {

                if (bolShowMessageBox)
                {
                    Msg.ShowError(ex.Message);
                }

                // The log text holds the exception message, plus the inner exception's message on
                // a new line when present. Only one level of inner exception is included.
                var sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The wait cursor is restored in finally, so early returns and errors also reset
                // it.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Wraps the given SELECT in a statement that first defines DOC_DATA: one row per sale bill
        /// with its header fields and the names of its linked ledgers, party, ledger type and job
        /// order.
        /// </summary>
        private string GetDocNevigationDataSQL(string sSelectQuery)
        {
            var sbSQL = new StringBuilder();


            // The argument must be a single SELECT that reads from DOC_DATA, since the common
            // table expression is visible only to the statement that follows it.
            sbSQL.AppendLine("WITH DOC_DATA AS ");
            sbSQL.AppendLine("(");
            sbSQL.AppendLine("  SELECT SB.iDocNo,");
            sbSQL.AppendLine("\t SB.iShowID,");
            sbSQL.AppendLine("\t SB.dteDocDate,");
            sbSQL.AppendLine("\t SB.vRefNo,");
            sbSQL.AppendLine("\t SB.iCRLedgerID,");
            sbSQL.AppendLine("\t GLSaleCR.vLedgerName AS vSaleCRLedger,");
            sbSQL.AppendLine("\t SB.iPartyID,");
            sbSQL.AppendLine("\t GLParty.vContactName AS vPartyFullName,");
            sbSQL.AppendLine("\t SB.iJPDocNo,");
            sbSQL.AppendLine("\t JobOrder.iDocNo AS iJODocNo,");
            sbSQL.AppendLine("\t JobOrder.dteDocDate AS dteJODate,");
            sbSQL.AppendLine("\t SB.iDRLedgerID,");
            sbSQL.AppendLine("\t GLSaleDR.vLedgerName AS vSaleDRLedger,");
            sbSQL.AppendLine("\t PLT.vTypeName AS vPartyLedgerType,");
            sbSQL.AppendLine("\t SB.dteDueDate,");
            sbSQL.AppendLine("\t SB.vFormType,");
            sbSQL.AppendLine("\t SB.vRemarks,");
            sbSQL.AppendLine("\t SB.iLocationID,");
            sbSQL.AppendLine("\t SB.iAgentID,");
            sbSQL.AppendLine("\t SB.dTotalProductValue,");
            sbSQL.AppendLine("\t SB.dDiscountTotal,");
            sbSQL.AppendLine("\t SB.dTaxTotal,");
            sbSQL.AppendLine("\t SB.dTermTotal,");
            sbSQL.AppendLine("\t SB.dNetBalance,");
            sbSQL.AppendLine("\t SB.bolInclusiveTax,");
            sbSQL.AppendLine("\t SB.vName,");
            sbSQL.AppendLine("\t SB.vPhone,");
            sbSQL.AppendLine("\t SB.vAddress,");
            sbSQL.AppendLine("\t SB.vGSTInvoiceType,");
            sbSQL.AppendLine("\t SB.vGSTPoS,");
            sbSQL.AppendLine("\t SB.bolRegisteredParty,");
            sbSQL.AppendLine("\t SB.vFilingStatus,");
            // A bill with no stored user is reported as Administrator.
            sbSQL.AppendLine("\t ISNULL(SB.vUserID, N'Administrator') AS vUserID");
            // The nested joins keep SaleBill as the preserved side. The debit ledger with its
            // type, the credit ledger and the party are attached by outer joins, so a bill missing
            // any of them still appears, with NULL in those columns. SetReadModeData reads those
            // NULLs as empty strings.
            sbSQL.AppendLine("  FROM GLedger AS GLParty");
            sbSQL.AppendLine("\t RIGHT OUTER JOIN GLedger AS GLSaleDR");
            sbSQL.AppendLine("\t INNER JOIN LedgerType AS PLT ");
            sbSQL.AppendLine("\t ON GLSaleDR.iLedgerTypeID = PLT.iLedgerTypeID");
            sbSQL.AppendLine("\t RIGHT OUTER JOIN SaleBill AS SB");
            sbSQL.AppendLine("\t LEFT OUTER JOIN GLedger AS GLSaleCR ");
            sbSQL.AppendLine("\t ON SB.iCRLedgerID = GLSaleCR.iLedgerID ");
            sbSQL.AppendLine("\t ON GLSaleDR.iLedgerID = SB.iDRLedgerID ");
            sbSQL.AppendLine("\t ON GLParty.iLedgerID = SB.iPartyID");
            // The job order is matched on iJPDocNo; without a match, iJODocNo and dteJODate are
            // NULL.
            sbSQL.AppendLine("\t LEFT OUTER JOIN JobOrder ");
            sbSQL.AppendLine("\t ON SB.iJPDocNo = JobOrder.iJPDocNo");
            sbSQL.AppendLine(")");

            sbSQL.AppendLine(sSelectQuery);

            return sbSQL.ToString();
        }
    }
}
