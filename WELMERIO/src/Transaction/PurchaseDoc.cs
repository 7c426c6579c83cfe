/*
 * Loads a saved purchase document into the form in read mode and keeps the barcode count of an
 * item row in step with its quantities. LoadDocumentByDocumentID builds a navigation query for one
 * document id and passes it through GetDocNevigationDataSQL. It hands the resulting row to
 * SetReadModeData and shows the document's "n of total" position. SetReadModeData fills the header
 * controls from that row, then reuses one parameterised command to query item rows, discount/tax
 * rows and term rows into three grids. Only the currently selected journal or additional-data tab
 * is filled, and each tab's Tag records which document number it holds. UpdateBarcodeQty converts
 * main and adjustment quantities through each unit's ConvF value and writes the rounded sum into
 * the barcode cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc : FormExtended
    {
        #region Set Read Mode Data-----------------------------------------

        /// <summary>
        /// Fills every read-mode control from the first row of the navigation table, then loads the
        /// item, discount/tax and term grids. All three detail queries filter on that row's iDocNo.
        /// One DBH instance serves every query and is disposed in the finally block, even when a
        /// step throws.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            string s;
            DataGridViewComboBoxCell cboItem;
            MyItem mitem;
            long l;
            double total;

            // Opened once here and reused for the item, discount/tax, terms, journal and
            // additional-data loads below.
            DBH dbh = new DBH(true);
            try
            {
                // iDocNo is the internal key used by every later query and kept in txtDocNo.Tag,
                // while iShowID is only the display number.
                long docNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]); //actual doc no
                // Other code can read the real key from this Tag, because the text box itself
                // shows the formatted display number.
                txtDocNo.Tag = docNo;
                lblDocIDDisplay.Text = "ID: " + docNo;
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtDocLevelNavigationData.Rows[0]["vGSTInvoiceType"].ToString());
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtDocLevelNavigationData.Rows[0]["vGSTPoS"].ToString());
                // The composite-bill label appears only when the stored flag reads as true.
                lblTaxSchemeComposite.Visible = (MyCore.GetBool(dtDocLevelNavigationData.Rows[0]["bolCompositeBill"]));

                //Doc No
                txtDocNo.Text = string.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));

                //Doc Date
                dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());

                //Due Date
                dtpDueDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDueDate"].ToString());

                //Form Type
                txtTaxFormType.Text = dtDocLevelNavigationData.Rows[0]["vFormType"].ToString();

                //remarks
                txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();

                //rcm
                SetRCMApplicable(MyCore.GetBool(dtDocLevelNavigationData.Rows[0]["bolRCMApplicable"]));

                //Lock Check
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    // A document dated inside the locked transaction period hides Edit and Delete,
                    // whatever privileges the user has.
                    lblTranPeriodLockMsg.Visible = true;

                    FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                }
                else
                {
                    lblTranPeriodLockMsg.Visible = false;

                    // Outside the lock period, each button follows its own privilege flag
                    // independently, so a user may have Edit without Delete.
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                }

                //Ref No
                txtRefNo.Text = dtDocLevelNavigationData.Rows[0]["vRefNo"].ToString();

                //Ref Date
                s = dtDocLevelNavigationData.Rows[0]["dteRefDate"].ToString().Trim();
                // A blank stored reference date falls back to the document date, so the picker
                // never receives an empty value.
                if (s.Length == 0)
                {
                    dtpRefDate.Value = dtpDocDate.Value;
                }
                else
                {
                    dtpRefDate.Value = RUtility.GetValidDate(s);
                }

                //Doc Ledger
                if (_bolDocLevelLedgerEnabled)
                {
                    // The document ledger combo keeps the ledger id in Text3 and the display name
                    // in Text1, and Text2 is cleared. The same pattern is used for the party tag
                    // and party ledger below.
                    s = dtDocLevelNavigationData.Rows[0]["iDRLedgerID"].ToString().Trim();
                    rcmbDocumentLedger.Text3 = s;

                    s = dtDocLevelNavigationData.Rows[0]["vPurDRLedger"].ToString().Trim();
                    rcmbDocumentLedger.Text1 = s;
                    rcmbDocumentLedger.Text2 = "";
                }

                //Party Tag
                if (_bolPartyTagEnabled)
                {
                    s = dtDocLevelNavigationData.Rows[0]["vPartyFullName"].ToString().Trim();
                    // A missing party name is shown as "*Not Applicable". A missing party id
                    // becomes "0", so Text3 always holds a number string.
                    if (s.Length == 0)
                    {
                        s = "*Not Applicable";
                    }
                    rcmbPartyTag.Text1 = s;
                    rcmbPartyTag.Text2 = "";

                    s = dtDocLevelNavigationData.Rows[0]["iPartyID"].ToString().Trim();
                    if (s.Length == 0)
                    {
                        rcmbPartyTag.Text3 = "0";
                    }
                    else
                    {
                        rcmbPartyTag.Text3 = s;
                    }
                }

                //Party Ledger
                s = dtDocLevelNavigationData.Rows[0]["iCRLedgerID"].ToString().Trim();
                // The party ledger is filled unconditionally, unlike the document ledger and party
                // tag, which depend on their feature flags.
                rcmbPartyLedger.Text3 = s;

                s = dtDocLevelNavigationData.Rows[0]["vPurCRLedger"].ToString().Trim();
                rcmbPartyLedger.Text1 = s;
                rcmbPartyLedger.Text2 = "";

                s = dtDocLevelNavigationData.Rows[0]["vPartyLedgerType"].ToString().Trim();
                // TagInt1 becomes 1 only for ledger types "Debtor" or "Creditor" and 0 for every
                // other value, including an empty one.
                rcmbPartyLedger.TagInt1 = (s == "Debtor" || s == "Creditor") ? 1 : 0;

                //Location
                s = dtDocLevelNavigationData.Rows[0]["iLocationID"].ToString().Trim();
                // The location id is read even when document-level location is off, but it is
                // applied only when the flag is set. An empty id selects the entry whose code is
                // 0.
                if (_bolDocLevelLocation)
                {
                    if (s.Length == 0)
                    {
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, 0);
                    }
                    else
                    {
                        // Convert.ToInt64 on the trimmed id, then the combo index of the matching
                        // item is selected.
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, Convert.ToInt64(s));
                    }
                }

                //Agent
                s = dtDocLevelNavigationData.Rows[0]["iAgentID"].ToString().Trim();
                // Same rule as location: applied only with document-level agents enabled, and an
                // empty id maps to the entry with code 0.
                if (_bolDocLevelAgent)
                {
                    if (s.Length == 0)
                    {
                        cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, 0);
                    }
                    else
                    {
                        cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, Convert.ToInt64(s));
                    }
                }

                //Total
                lblProdValueTotal.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dTotalProductValue"]);
                // Each total is shown with two decimals, for example 1234.5 becomes "1234.50".
                lblDiscountTotalAmount.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dDiscountTotal"]);
                lblTaxTotalAmount.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dTaxTotal"]);
                lblTermTotalAmount.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dTermTotal"]);
                lblNetBalanceAmount.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dNetBalance"]);

                //UserID
                s = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
                // Shows the user id stored on the document.
                lblDocUID.Text = s;

                //TaxInclusive Indicator
                s = dtDocLevelNavigationData.Rows[0]["bolInclusiveTax"].ToString();
                // The raw bolInclusiveTax value is turned into display text by the helper.
                s = DocDBOperation.GetTaxInclusiveExclusiveIndicatorString(s);

                lblTaxInclusiveExclusiveIndicator.Text = s;
                // The inclusive-tax flag depends on an exact match with "Tax Inclusive", so any
                // other text from the helper marks the document as tax exclusive.
                _bolInclusiveTaxDocument = (s == "Tax Inclusive");

                //load products
                dgvProducts.Rows.Clear();
                // All four grids are emptied first so rows from a previously shown document cannot
                // remain, including the journal grid, which is refilled only if its tab is
                // selected.
                dgvDiscountTax.Rows.Clear();
                dgvTermDetails.Rows.Clear();
                dgvJournalView.Rows.Clear();


                // One command carries @iDocNo for all three detail queries below; only CommandText
                // changes between them.
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = docNo;

                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT DocItem.iDocNo, ");
                sbQuery.AppendLine("       DocItem.iSL, ");
                sbQuery.AppendLine("       I.vBarcode, ");
                sbQuery.AppendLine("       DocItem.iItemCode, ");
                sbQuery.AppendLine("       I.vItemFullName, ");
                sbQuery.AppendLine("	   I.vHSNCode, ");
                sbQuery.AppendLine("       DocItem.dMRP, ");
                sbQuery.AppendLine("       I.iPUnitCode AS iItemPUnitCode, ");
                sbQuery.AppendLine("       PUnit.vUnitName AS vPUnitName, ");
                sbQuery.AppendLine("       I.iSUnitCode AS iItemSUnitCode, ");
                sbQuery.AppendLine("       SUnit.vUnitName AS vSUnitName, ");
                sbQuery.AppendLine("       I.dUnitConvFactor, ");
                sbQuery.AppendLine("       DocItem.dMainQty, ");
                sbQuery.AppendLine("       MainUnit.vUnitName AS vMUnitName, ");
                sbQuery.AppendLine("       DocItem.dAdjQty, ");
                sbQuery.AppendLine("       AdjUnit.vUnitName AS vAdjUnitName, ");
                sbQuery.AppendLine("       ISNULL(DocItem.iBarcodeQty, 0) AS iBarcodeQty, ");
                sbQuery.AppendLine("       DocItem.dDutyPerQty, ");
                sbQuery.AppendLine("       DocItem.dDutyTotal, ");
                sbQuery.AppendLine("       DocItem.dRate, ");
                sbQuery.AppendLine("       DocItem.dProductValue, ");
                // Each correlated subquery picks the discount row with serial 1, no ledger and the
                // same item serial, and ISNULL turns a missing row into 0. This gives every item
                // its cash discount percent and amount without a join that could duplicate rows.
                sbQuery.AppendLine("       ISNULL(");
                sbQuery.AppendLine("             (");
                sbQuery.AppendLine("                 SELECT dPercent AS dCashDiscPercent");
                sbQuery.AppendLine("                 FROM PurchaseDiscounts");
                sbQuery.AppendLine("                 WHERE(iDocNo = DocItem.iDocNo)");
                sbQuery.AppendLine("                      AND (iSL = 1)");
                sbQuery.AppendLine("                      AND (iLedgerID IS NULL)");
                sbQuery.AppendLine("                      AND (iItemSL = DocItem.iSL)");
                sbQuery.AppendLine("             ), 0) AS dCashDiscPercent, ");
                sbQuery.AppendLine("       ISNULL(");
                sbQuery.AppendLine("             (");
                sbQuery.AppendLine("                 SELECT dAmount");
                sbQuery.AppendLine("                 FROM PurchaseDiscounts AS dCashDiscAmount");
                sbQuery.AppendLine("                 WHERE(iDocNo = DocItem.iDocNo)");
                sbQuery.AppendLine("                      AND (iSL = 1)");
                sbQuery.AppendLine("                      AND (iLedgerID IS NULL)");
                sbQuery.AppendLine("                      AND (iItemSL = DocItem.iSL)");
                sbQuery.AppendLine("             ), 0) AS dCashDiscAmount, ");
                sbQuery.AppendLine("       DocItem.dDiscountTotal, ");
                sbQuery.AppendLine("       DocItem.dTaxableValue, ");
                sbQuery.AppendLine("       DocItem.dTaxTotal, ");
                sbQuery.AppendLine("       DocItem.dNetTotal, ");
                sbQuery.AppendLine("       DocItem.vDescription, ");
                sbQuery.AppendLine("       DocItem.iAgentID, ");
                sbQuery.AppendLine("       DocItem.iLocationID, ");
                sbQuery.AppendLine("       DocItem.iPurchaseDRLedgerID, ");
                sbQuery.AppendLine("       DocLedger.vLedgerName, ");
                sbQuery.AppendLine("       I.bolStockable, ");
                sbQuery.AppendLine("       I.bolBatchEnabled ");
                // Every join is INNER, so an item row whose item, any of its four unit codes or
                // its debit ledger has no match is left out of the result.
                sbQuery.AppendLine("FROM PurchaseItems AS DocItem ");
                sbQuery.AppendLine("     INNER JOIN Items AS I ON DocItem.iItemCode = I.iItemCode ");
                sbQuery.AppendLine("     INNER JOIN Units AS PUnit ON I.iPUnitCode = PUnit.iUnitCode ");
                sbQuery.AppendLine("     INNER JOIN Units AS SUnit ON I.iSUnitCode = SUnit.iUnitCode ");
                sbQuery.AppendLine("     INNER JOIN Units AS MainUnit ON DocItem.iUnitCode = MainUnit.iUnitCode ");
                sbQuery.AppendLine("     INNER JOIN Units AS AdjUnit ON DocItem.iUnitCodeAdj = AdjUnit.iUnitCode ");
                sbQuery.AppendLine("     INNER JOIN GLedger AS DocLedger ON DocItem.iPurchaseDRLedgerID = DocLedger.iLedgerID ");
                sbQuery.AppendLine("WHERE DocItem.iDocNo = @iDocNo ");
                // Rows come back in iSL order, so grid row i corresponds to result row i.
                sbQuery.AppendLine("ORDER BY iSL;");

                s = sbQuery.ToString();
                cmd.CommandText = s;
                DataTable dtblItems = dbh.GetInitedDataTableObject(cmd, true);
                if (dtblItems.Rows.Count > 0)
                {
                    // Adding all rows at once lets the loop below address grid rows by the same
                    // index as the data rows.
                    dgvProducts.Rows.Add(dtblItems.Rows.Count);

                    #region loop items

                    string strUnitMain, strUnitSecondary;
                    int i = 0;
                    for (; i < dtblItems.Rows.Count; i++)
                    {
                        // Reset for each row so the unit-name matching below never compares
                        // against the previous item's unit names.
                        strUnitMain = "";
                        strUnitSecondary = "";

                        dgvProducts.Rows[i].Cells[PDC.SL].Value = dtblItems.Rows[i]["iSL"];

                        //location
                        s = dtblItems.Rows[i]["iLocationID"].ToString();
                        if (s.Length == 0)
                        {
                            s = "0";
                        }
                        l = Convert.ToInt64(s);
                        cboItem = (DataGridViewComboBoxCell)dgvProducts[PDC.Location, i];
                        // Selects the combo item whose MyLong equals the stored location id. An
                        // empty id is searched as 0, and if nothing matches, the cell is left
                        // without a value.
                        foreach (MyItem item in cboItem.Items)
                        {
                            if (item.MyLong == l)
                            {
                                cboItem.Value = item;
                                break;
                            }
                        }

                        //barcode
                        dgvProducts.Rows[i].Cells[PDC.BarcodeSearch].Value = dtblItems.Rows[i]["vBarcode"];

                        //product
                        l = Convert.ToInt64(dtblItems.Rows[i]["iItemCode"]);
                        s = dtblItems.Rows[i]["vItemFullName"].ToString();
                        // The product cell holds a MyItem of name and item code, with the item's
                        // stockable and batch-enabled flags stored in its dictionary.
                        mitem = new MyItem(s, l);
                        mitem.SetDictionaryValue("Stockable", dtblItems.Rows[i]["bolStockable"]);
                        mitem.SetDictionaryValue("Batchable", dtblItems.Rows[i]["bolBatchEnabled"]);
                        dgvProducts.Rows[i].Cells[PDC.Product].Value = mitem;

                        //hsn
                        dgvProducts.Rows[i].Cells[PDC.HSN].Value = dtblItems.Rows[i]["vHSNCode"];
                        //mrp
                        dgvProducts.Rows[i].Cells[PDC.MRP].Value = dtblItems.Rows[i]["dMRP"];

                        //quantity
                        dgvProducts.Rows[i].Cells[PDC.QuantityValue].Value = dtblItems.Rows[i]["dMainQty"];

                        //unit
                        DataGridViewComboBoxCell cboMain = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, i];
                        DataGridViewComboBoxCell cboAdj = (DataGridViewComboBoxCell)dgvProducts[PDC.AdjustmentUnit, i];

                        //primary unit
                        strUnitMain = dtblItems.Rows[i]["vPUnitName"].ToString();
                        // Each row builds its own unit list. The primary unit always comes first
                        // with ConvF 1, so Items[0] is always the primary unit.
                        l = Convert.ToInt64(dtblItems.Rows[i]["iItemPUnitCode"]);
                        mitem = new MyItem(strUnitMain, l);
                        mitem.SetDictionaryValue("ConvF", 1);
                        cboMain.Items.Add(mitem);
                        cboAdj.Items.Add(mitem);

                        //secondary unit
                        l = Convert.ToInt64(dtblItems.Rows[i]["iItemSUnitCode"]);
                        // The secondary unit is added only when its code differs from the primary
                        // code; it then becomes Items[1] with the item's conversion factor. For
                        // example, a primary unit "Box" and a secondary unit "Pcs" with factor 12
                        // give a two-entry list, while equal codes give a one-entry list.
                        if (mitem.MyLong != l) //if secondary unit available add it too
                        {
                            strUnitSecondary = dtblItems.Rows[i]["vSUnitName"].ToString();
                            mitem = new MyItem(strUnitSecondary, l);
                            mitem.SetDictionaryValue("ConvF", Convert.ToDouble(dtblItems.Rows[i]["dUnitConvFactor"]));
                            cboMain.Items.Add(mitem);
                            cboAdj.Items.Add(mitem);
                        }


                        //apply the relevant unit
                        s = dtblItems.Rows[i]["vMUnitName"].ToString();
                        if (s.Equals(strUnitMain))
                        {
                            cboMain.Value = cboMain.Items[0];
                        }
                        else if (s.Equals(strUnitSecondary))
                        {
                            cboMain.Value = cboMain.Items[1];
                        }
                        else
                        {
                            Program.LogEvent("Could not found the user selected main unit for the purchased items" + Environment.NewLine +
                                Environment.NewLine + "If this warning occurs then the program should be updated to not to store unit codes for purchased items " +
                                "rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type.",
                                REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                        }

                        // The adjustment unit is resolved by the same name comparison against the
                        // same two entries.
                        s = dtblItems.Rows[i]["vAdjUnitName"].ToString();
                        if (s.Equals(strUnitMain))
                        {
                            cboAdj.Value = cboAdj.Items[0];
                        }
                        else if (s.Equals(strUnitSecondary))
                        {
                            cboAdj.Value = cboAdj.Items[1];
                        }
                        else
                        {
                            Program.LogEvent("Could not found the user selected adjustment unit for the purchased items" + Environment.NewLine +
                                Environment.NewLine + "If this warning occurs then the program should be updated to not to store unit codes for purchased items " +
                                "rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type.",
                                REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                        }

                        //Details
                        //adj qty
                        dgvProducts.Rows[i].Cells[PDC.AdjustmentValue].Value = dtblItems.Rows[i]["dAdjQty"];

                        //barcode quantity
                        dgvProducts.Rows[i].Cells[PDC.BarcodeQuantity].Value = dtblItems.Rows[i]["iBarcodeQty"];

                        //rate
                        dgvProducts.Rows[i].Cells[PDC.Rate].Value = dtblItems.Rows[i]["dRate"];

                        //product value
                        dgvProducts.Rows[i].Cells[PDC.ProductValue].Value = dtblItems.Rows[i]["dProductValue"];

                        //cash discount
                        dgvProducts.Rows[i].Cells[PDC.CashDiscPercent].Value = dtblItems.Rows[i]["dCashDiscPercent"];
                        // These two values come from the correlated subqueries and are 0 when the
                        // item has no cash discount row.
                        dgvProducts.Rows[i].Cells[PDC.CashDiscAmount].Value = dtblItems.Rows[i]["dCashDiscAmount"];

                        dgvProducts.Rows[i].Cells[PDC.Discount].Value = dtblItems.Rows[i]["dDiscountTotal"];
                        dgvProducts.Rows[i].Cells[PDC.Taxable].Value = dtblItems.Rows[i]["dTaxableValue"];
                        dgvProducts.Rows[i].Cells[PDC.Tax].Value = dtblItems.Rows[i]["dTaxTotal"];
                        dgvProducts.Rows[i].Cells[PDC.Net].Value = dtblItems.Rows[i]["dNetTotal"];
                        dgvProducts.Rows[i].Cells[PDC.Description].Value = dtblItems.Rows[i]["vDescription"];

                        //agent cell fill
                        s = dtblItems.Rows[i]["iAgentID"].ToString();
                        if (s.Length == 0)
                        {
                            s = "0";
                        }
                        l = Convert.ToInt64(s);
                        cboItem = (DataGridViewComboBoxCell)dgvProducts[PDC.Agent, i];
                        foreach (MyItem item in cboItem.Items)
                        {
                            if (item.MyLong == l)
                            {
                                cboItem.Value = item;
                                break;
                            }
                        }

                        //ledger
                        s = dtblItems.Rows[i]["iPurchaseDRLedgerID"].ToString();
                        if (s.Length == 0)
                        {
                            s = "0";
                        }
                        l = Convert.ToInt64(s);
                        cboItem = (DataGridViewComboBoxCell)dgvProducts[PDC.Ledger, i];
                        // Tracks whether the stored ledger id was found among the cell's items, so
                        // the fallback below runs only on a miss.
                        bool bolLedgerFound = false;
                        foreach (MyItem item in cboItem.Items)
                        {
                            if (item.MyLong == l)
                            {
                                cboItem.Value = item;
                                bolLedgerFound = true;
                                break;
                            }
                        }

                        // When the stored ledger is not in the cell's items, an entry is built
                        // from its id and name and appended to the list backing the ledger column,
                        // then selected. If that column has no List<MyItem> source, the cell stays
                        // unset.
                        if (!bolLedgerFound)
                        {
                            MyItem temp = DocumentMethods.GetRowLevelLedgerDataElement(l, dtblItems.Rows[i]["vLedgerName"].ToString());
                            List<MyItem> dsRowLedger = colDocLedger.DataSource as List<MyItem>;
                            if (dsRowLedger != null)
                            {
                                dsRowLedger.Add(temp);
                                cboItem.Value = temp;
                            }
                        }
                    }

                    #endregion
                }

                //SHOW TOTAL
                if (_bolShowQtyTotal)
                {
                    // Compute returns DBNull when the table has no rows, which is shown as 0.
                    // Otherwise the sum is rounded to three decimals, for example 12.34567 becomes
                    // 12.346.
                    object qtySum = dtblItems.Compute("SUM(dMainQty)", "");
                    total = Math.Round(qtySum == DBNull.Value ? 0d : Convert.ToDouble(qtySum), 3);
                    lblQtyTotal.Text = total.ToString();
                }

                // The discount/tax view for the same document replaces the item table in the same
                // variable.
                s = "SELECT * FROM VW_PurchaseDiscountTax WHERE iDocNo = @iDocNo ORDER BY iSL";
                cmd.CommandText = s;
                dtblItems = dbh.GetInitedDataTableObject(cmd, true);
                if (dtblItems.Rows.Count > 0)
                {
                    dgvDiscountTax.Rows.Add(dtblItems.Rows.Count);

                    for (int i = 0; i < dtblItems.Rows.Count; i++)
                    {
                        dgvDiscountTax.Rows[i].Cells[DTC.SL].Value = dtblItems.Rows[i]["iSL"];
                        dgvDiscountTax.Rows[i].Cells[DTC.Percent].Value = dtblItems.Rows[i]["dPercent"];
                        dgvDiscountTax.Rows[i].Cells[DTC.PlusMinus].Value = dtblItems.Rows[i]["cPlusMinus"];
                        dgvDiscountTax.Rows[i].Cells[DTC.Amount].Value = dtblItems.Rows[i]["dAmount"];

                        // A discount/tax row without a ledger gets a placeholder MyItem with id 0.
                        // It is labelled "Cash Discount" when its sign is "-" and "Not Applicable"
                        // otherwise.
                        if (dtblItems.Rows[i]["iLedgerID"].ToString().Length == 0)
                        {
                            //null ledger, indicates this is a general discount as it does not have underlying ledger for transaction
                            if (dtblItems.Rows[i]["cPlusMinus"].ToString() == "-")
                            {
                                mitem = new MyItem("Cash Discount", 0);
                            }
                            else
                            {
                                mitem = new MyItem("Not Applicable", 0);
                            }
                        }
                        else
                        {
                            // Rows with a ledger show that ledger's id and name.
                            l = Convert.ToInt64(dtblItems.Rows[i]["iLedgerID"]);
                            s = dtblItems.Rows[i]["vLedgerName"].ToString();
                            mitem = new MyItem(s, l);
                        }
                        dgvDiscountTax.Rows[i].Cells[DTC.Ledger].Value = mitem;

                        dgvDiscountTax.Rows[i].Cells[DTC.Description].Value = dtblItems.Rows[i]["vDescription"];

                        //set row color for plus indicator - default, alt for minus indicator
                        if (dtblItems.Rows[i]["cPlusMinus"].ToString() == "+")
                        {
                            // Rows with a "+" sign use the default theme color, and every other
                            // sign uses the alternate color.
                            dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                        }
                        else
                        {
                            dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = _theme.GridAltRowColor;
                        }
                    }
                }


                //Terms
                s = "SELECT * FROM VW_PurchaseTerms WHERE iDocNo = @iDocNo ORDER BY iSL";
                cmd.CommandText = s;
                dtblItems = dbh.GetInitedDataTableObject(cmd, true);
                if (dtblItems.Rows.Count > 0)
                {
                    // Term amounts are stored signed, and the grid shows a sign column plus
                    // positive values.
                    dgvTermDetails.Rows.Add(dtblItems.Rows.Count);

                    for (int i = 0; i < dtblItems.Rows.Count; i++)
                    {
                        dgvTermDetails.Rows[i].Cells[TDC.SL].Value = dtblItems.Rows[i]["iSL"];
                        total = Convert.ToDouble(dtblItems.Rows[i]["dAmount"]);
                        // Zero or positive amounts are shown as PlusDr with the stored percent. A
                        // negative amount is shown as MinusCr with the absolute amount and
                        // percent, for example -50.5 becomes MinusCr and "50.50".
                        if (total >= 0d)
                        {
                            dgvTermDetails.Rows[i].Cells[TDC.Sign].Value = TermSign.PlusDr;
                            dgvTermDetails.Rows[i].Cells[TDC.Percent].Value = dtblItems.Rows[i]["dPercent"];
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Value = total.ToString("0.00");
                        }
                        else
                        {
                            total = Math.Abs(total);
                            dgvTermDetails.Rows[i].Cells[TDC.Sign].Value = TermSign.MinusCr;
                            dgvTermDetails.Rows[i].Cells[TDC.Percent].Value = Math.Abs(Convert.ToDouble(dtblItems.Rows[i]["dPercent"]));
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Value = total.ToString("0.00");
                        }

                        // Unlike discount/tax rows, term rows are read as always having a ledger
                        // id; Convert.ToInt64 is applied directly.
                        l = Convert.ToInt64(dtblItems.Rows[i]["iLedgerID"]);
                        s = dtblItems.Rows[i]["vLedgerName"].ToString();
                        mitem = new MyItem(s, l);
                        dgvTermDetails.Rows[i].Cells[TDC.Ledger].Value = mitem;

                        dgvTermDetails.Rows[i].Cells[TDC.Description].Value = dtblItems.Rows[i]["vDescription"];
                    }
                }

                //to display the plus, sign selection at the end when no rows were there previously.
                SetDGVTermDefaultCellValue(dgvTermDetails.NewRowIndex);

                dtblItems = null;


                //resetting the allready loaded DOCs Tags to zero
                tbpAdditional.Tag = 0;
                tbpJournal.Tag = 0;
                

                if (tabControl.SelectedTab == tbpJournal)
                {
                    // Loads the journal grid for this purchase and records the document number in
                    // the tab's Tag.
                    DocumentMethods.SetReadModeJournalViewData(dgvJournalView, JDC, dbh, docNo, DocumentType.Purchase, true);
                    tbpJournal.Tag = docNo;
                }
                else if (tabControl.SelectedTab == tbpAdditional)
                {
                    // Loads the dynamic additional-data fields for this purchase from the current
                    // template and records the document number in the tab's Tag.
                    DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, dbh, _iAdditionalDataTemplateID, docNo, DocumentType.Purchase, true);
                    tbpAdditional.Tag = docNo;
                }
            }
            finally
            {
                if (dbh != null)
                {
                    // Disposal runs whether the loading above completed or threw.
                    dbh.Dispose();
                }
            }
        }

        /// <summary>
        /// Looks up one document by its internal id and shows it in read mode. When
        /// bolSetNavigationLocation is true, it also shows the document's position among all
        /// documents. Failures are reported to the user and logged instead of being thrown.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                StringBuilder sBuild = new StringBuilder();
                // The inner ROW_NUMBER, ordered by iShowID, gives each document its position SL,
                // and the COUNT gives TOTAL. The outer filter then keeps only the requested id.
                // For example, the fifth of twenty documents by display number yields SL 5 and
                // TOTAL 20.
                sBuild.AppendLine("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( ");
                sBuild.AppendLine("SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ");
                sBuild.AppendFormat("WHERE iDocNo = {0}", iActualDocID);

                string SQLScript = sBuild.ToString();

                // The query text refers to DOC_DATA and is passed through GetDocNevigationDataSQL
                // before it is run.
                SQLScript = GetDocNevigationDataSQL(SQLScript);

                DataTable dtblDocNavigationData = null;
                // This connection is used only for the lookup and disposed before SetReadModeData
                // opens its own.
                using (DBH dbh = new DBH(true))
                {
                    dtblDocNavigationData = dbh.GetInitedDataTableObject(SQLScript, true);
                }

                // A missing document shows a warning and disables the whole top button panel.
                if (dtblDocNavigationData == null || dtblDocNavigationData.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");

                    tlpTopButtons.Enabled = false;
                }
                else
                {
                    // Only row 0 is used, and the id filter returns at most the rows that share
                    // this iDocNo.
                    SetReadModeData(dtblDocNavigationData);

                    // Produces text such as "5 of 20" from the row's SL and TOTAL columns.
                    if (bolSetNavigationLocation)
                        lblNavigation.Text = dtblDocNavigationData.Rows[0]["SL"].ToString() + " of " + dtblDocNavigationData.Rows[0]["TOTAL"].ToString();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from SetReadModeData, is shown to the user with the
                // exception message only.
                Msg.ShowError(ex.Message);

                // The log entry adds the inner exception's message on its own line when there is
                // one.
                StringBuilder sBuild = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sBuild.AppendLine();
                    sBuild.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sBuild.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The wait cursor is cleared on every path, including after an error.
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Barcode Stuff

        /// <summary>
        /// Recomputes the barcode quantity for one item row. Each quantity is converted by its
        /// unit's ConvF dictionary value, and the sum is rounded to a whole number. For example, 2
        /// units with ConvF 12 plus 5 units with ConvF 1 give 29.
        /// </summary>
        private void UpdateBarcodeQty(DataGridViewCell dgvcBarcodeCell)
        {
            // Both parts stay 0 when their unit cell has no MyItem, so a row with no units
            // selected yields a barcode count of 0.
            double mainQty = 0, adjQty = 0, total = 0, convF = 0;
            MyItem mitem = dgvProducts[PDC.MainUnit, dgvcBarcodeCell.RowIndex].Value as MyItem;
            //first add the mainqty to the total if it is not empty
            if (mitem != null)
            {
                // The primary unit carries ConvF 1 and the secondary unit carries the item's
                // conversion factor, so mainQty is expressed in base units.
                convF = mitem.GetDicDoubleValue("ConvF"); //more than one unit is selected
                // Uses the cell's formatted value, which is the quantity as displayed in the grid.
                mainQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, dgvcBarcodeCell.RowIndex].FormattedValue) * convF;
            }

            //if the value of adjQty is not less than 0 then the adj unit is selected as well so we can use its convF also
            mitem = dgvProducts[PDC.AdjustmentUnit, dgvcBarcodeCell.RowIndex].Value as MyItem;
            // The adjustment quantity is converted with the adjustment unit's own factor, which
            // may differ from the main unit's factor.
            if (mitem != null)
            {
                convF = mitem.GetDicDoubleValue("ConvF"); //have both unit selected
                adjQty = Convert.ToDouble(dgvProducts[PDC.AdjustmentValue, dgvcBarcodeCell.RowIndex].FormattedValue) * convF;
            }

            // Math.Round with no mode rounds halves to the even number, so 28.5 becomes 28 and
            // 29.5 becomes 30.
            total = Math.Round(mainQty + adjQty);
            // Values above int.MaxValue are capped there so that Convert.ToInt32 does not
            // overflow.
            if (total > int.MaxValue)
            {
                total = int.MaxValue;
            }
            dgvcBarcodeCell.Value = Convert.ToInt32(total);
        }

        #endregion
    }
}
