/*
 * Fills the purchase return form's read-mode view of one saved document. SetReadModeData reads the
 * header values from row 0 of the table it is given and writes them into labels, text boxes and
 * combo boxes. It then shows or hides the edit and delete buttons based on the transaction-period
 * lock and the user's privileges. Next it clears the grids and runs three queries for product
 * rows, discount and tax rows, and term rows, reusing one parameterised SqlCommand and one
 * StringBuilder. The journal or additional-data tab is filled only when that tab is the selected
 * one. The database helper is disposed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using System.Data.SqlClient;
using WELMERIO.Report.Crystal.Restobar;
using DTCol = WELMERIO.Core.Util.StructProvider.DiscTaxGridColIndex;
using TDCol = WELMERIO.Core.Util.StructProvider.TermGridColIndex;
using PDCol = WELMERIO.Core.Util.StructProvider.ProductDetailsGridColIndex;
using JDCol = WELMERIO.Core.Util.StructProvider.JournalGridColIndex;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseReturnDoc : FormExtended
    {
        /// <summary>
        /// Expects dtDocLevelNavigationData to hold at least one row, because only Rows[0] is read
        /// and an empty table fails at the first access. The header is written first, then each
        /// grid is cleared and reloaded, and the selected tab is loaded last, all through the same
        /// dbh instance. Any exception leaves the form partly filled, because nothing is rolled
        /// back before the finally block disposes dbh.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            // Scratch variables shared by every section below; each one is overwritten before it
            // is read, so no value carries over between sections.
            string getStr;
            DataGridViewComboBoxCell dgvCmbCell;
            MyItem myItem;
            long getLong;
            double getDbl;

            // The builder is emptied with Length = 0 before each query is written, so the three
            // query texts never run together.
            StringBuilder sb = new StringBuilder();
            // This one helper runs all three grid queries and is also passed to the journal or
            // additional-data loader at the end; it is disposed only in the finally block.
            DBH dbh = new DBH(true);
            try
            {
                // The internal document number, not the displayed one, is the key: it becomes
                // @iDocNo for every query below and is kept in txtDocNo.Tag.
                long docNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
                txtDocNo.Tag = docNo;
                lblDocIDDisplay.Text = "ID: " + docNo;
                // The GST helpers receive the raw column text, and the composite label is shown
                // only when bolCompositeBill is true.
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtDocLevelNavigationData.Rows[0]["vGSTInvoiceType"].ToString());
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtDocLevelNavigationData.Rows[0]["vGSTPoS"].ToString());
                lblTaxSchemeComposite.Visible = MyCore.GetBool(dtDocLevelNavigationData.Rows[0]["bolCompositeBill"]);

                // The displayed number is iShowID padded to six digits, so 42 appears as "000042".
                // Convert.ToInt64 throws if the column is DBNull.
                txtDocNo.Text = String.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));
                dtpDocDate.Value = RUtility.GetValidDate(dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString());
                txtRefNo.Text = dtDocLevelNavigationData.Rows[0]["vRefNo"].ToString();
                txtTaxFormType.Text = dtDocLevelNavigationData.Rows[0]["vFormType"].ToString();
                txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();                
                SetRCMApplicable(MyCore.GetBool(dtDocLevelNavigationData.Rows[0]["bolRCMApplicable"]));

                // A document dated inside a locked period cannot be edited or deleted, whatever
                // the user's privileges. Because of short-circuiting, the date check runs only
                // when the lock is enabled.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    lblTranPeriodLockMsg.Visible = true;
                    // Both buttons are disabled and hidden together, and the lock message label
                    // tells the user why.
                    FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                }
                else
                {
                    lblTranPeriodLockMsg.Visible = false;
                    // Outside a locked period the buttons follow the user's privileges. Each is
                    // hidden as well as disabled when its privilege is missing.
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                }

                #region "Document Level Data Setting"


                // The document-level ledger combo is written only when that feature is on.
                // Otherwise it keeps whatever it already showed.
                if (_bolDocLevelLedgerEnabled)
                {
                    // Text3 receives the ledger ID column and Text1 the ledger name, while Text2
                    // is cleared. The party combos below follow the same pattern.
                    getStr = dtDocLevelNavigationData.Rows[0]["iCRLedger"].ToString().Trim();
                    rcmbDocumentLedger.Text3 = getStr;

                    getStr = dtDocLevelNavigationData.Rows[0]["vPurCRLedger"].ToString().Trim();
                    rcmbDocumentLedger.Text1 = getStr;
                    rcmbDocumentLedger.Text2 = "";
                }

                // The referenced document's internal number goes into LabelText, and its padded
                // display number goes into Text.
                getStr = dtDocLevelNavigationData.Rows[0]["iPDocNo"].ToString().Trim();
                vcmbRefDoc.LabelText = getStr;

                getStr = dtDocLevelNavigationData.Rows[0]["iPShowDocNo"].ToString().Trim();
                // The length check guards the conversion, because a document with no reference
                // yields an empty string, and Convert.ToInt64("") would throw. A value of "7"
                // becomes "000007".
                if (getStr.Length > 0)
                {
                    getStr = String.Format("{0:000000}", Convert.ToInt64(getStr));
                }
                vcmbRefDoc.Text = getStr;

                if (_bolPartyTagEnabled)
                {
                    getStr = dtDocLevelNavigationData.Rows[0]["vPartyFullName"].ToString().Trim();
                    // An empty party name is shown as "*Not Applicable", and a missing party ID is
                    // stored as "0", so Text3 is never left empty.
                    if (getStr.Length == 0)
                    {
                        getStr = "*Not Applicable";
                    }
                    rcmbPartyTag.Text1 = getStr;
                    rcmbPartyTag.Text2 = "";

                    getStr = dtDocLevelNavigationData.Rows[0]["iPartyID"].ToString().Trim();
                    if (getStr.Length == 0)
                    {
                        rcmbPartyTag.Text3 = "0";
                    }
                    else
                    {
                        rcmbPartyTag.Text3 = getStr;
                    }
                }

                // The party ledger is filled whatever the feature flags say, unlike the document
                // ledger and the party tag above.
                getStr = dtDocLevelNavigationData.Rows[0]["iDRLedgerID"].ToString().Trim();
                rcmbPartyLedger.Text3 = getStr;

                getStr = dtDocLevelNavigationData.Rows[0]["vPurDRLedger"].ToString().Trim();
                rcmbPartyLedger.Text1 = getStr;
                rcmbPartyLedger.Text2 = "";

                getStr = dtDocLevelNavigationData.Rows[0]["vPartyLedgerType"].ToString().Trim();
                // TagInt1 becomes 1 only when the trimmed type is exactly "Debtor" or "Creditor"
                // (case-sensitive). Any other value, including an empty one, gives 0.
                rcmbPartyLedger.TagInt1 = getStr == "Debtor" || getStr == "Creditor" ? 1 : 0;

                // The location ID is read before the flag is checked but is used only for a
                // document-level location. A missing ID is looked up as 0.
                getStr = dtDocLevelNavigationData.Rows[0]["iLocationID"].ToString().Trim();
                if (_bolDocLevelLocation)
                {
                    if (getStr.Length == 0)
                    {
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, 0);
                    }
                    else
                    {
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, Convert.ToInt64(getStr));
                    }                    
                }

                // Same as for location: an empty agent ID is looked up as 0 in cmbAgent.
                getStr = dtDocLevelNavigationData.Rows[0]["iAgentID"].ToString().Trim();
                if (_bolDocLevelAgent)
                {
                    if (getStr.Length == 0)
                    {
                        cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, 0);
                    }
                    else
                    {
                        cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, Convert.ToInt64(getStr));
                    }
                }

                // Each total is formatted to two decimals, so 1234.5 is shown as "1234.50"; the
                // stored values are shown as-is and not recomputed.
                lblProdValueTotal.Text = String.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dTotalProductValue"]);
                lblDiscountTotalAmount.Text = String.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dDiscountTotal"]);
                lblTaxTotalAmount.Text = String.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dTaxTotal"]);
                lblTermTotalAmount.Text = String.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dTermTotal"]);
                lblNetBalanceAmount.Text = String.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dNetBalance"]);

                getStr = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
                lblDocUID.Text = getStr;

                // The inclusive flag is taken from the indicator text by comparing it with "Tax
                // Inclusive". If the helper's wording changes, _bolInclusiveTaxDocument changes
                // with it.
                getStr = dtDocLevelNavigationData.Rows[0]["bolInclusiveTax"].ToString();
                getStr = DocDBOperation.GetTaxInclusiveExclusiveIndicatorString(getStr);
                lblTaxInclusiveExclusiveIndicator.Text = getStr;
                _bolInclusiveTaxDocument = getStr == "Tax Inclusive";

                #endregion

                #region "Row Level Data Setting"

                // The grids are emptied so that rows from a previously shown document cannot
                // remain. The additional-data grid loses its columns as well as its rows.
                dgvProducts.Rows.Clear();
                dgvDiscountTax.Rows.Clear();
                dgvTermDetails.Rows.Clear();
                dgvJournalView.Rows.Clear();
                dgvfiAdditionalData.Columns.Clear();

                // A single command carries @iDocNo for all three queries; only CommandText is
                // replaced between them.
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = docNo;

                #region "Get Data"
                sb.Length = 0;
                // The product query returns one row per return item, together with the item's
                // primary and secondary units, the units chosen on the document, and the row's
                // ledger name.
                sb.AppendLine("SELECT DocItem.iDocNo,");
                sb.AppendLine("       DocItem.iSL,");
                sb.AppendLine("       DocItem.iItemCode,");
                sb.AppendLine("       I.vBarcode,");
                sb.AppendLine("       I.vItemFullName,");
                sb.AppendLine("	      I.vHSNCode,");
                sb.AppendLine("       DocItem.dMRP,");
                sb.AppendLine("       I.iPUnitCode AS iItemPUnitCode,");
                sb.AppendLine("       PUnit.vUnitName AS vPUnitName,");
                sb.AppendLine("       I.iSUnitCode AS iItemSUnitCode,");
                sb.AppendLine("       SUnit.vUnitName AS vSUnitName,");
                sb.AppendLine("       I.dUnitConvFactor,");
                sb.AppendLine("       DocItem.dMainQty,");
                sb.AppendLine("       MainUnit.vUnitName AS vMUnitName,");
                sb.AppendLine("       DocItem.dAdjQty,");
                sb.AppendLine("       AdjUnit.vUnitName AS vAdjUnitName,");
                sb.AppendLine("       DocItem.dDutyPerQty,");
                sb.AppendLine("       DocItem.dDutyTotal,");
                sb.AppendLine("       DocItem.dRate,");
                sb.AppendLine("       DocItem.dProductValue,");
                // The cash discount percent and amount come from the discount row with iSL 1 and
                // no ledger for the same item serial, and ISNULL turns a missing row into 0. If
                // more than one row matches, the query fails, because a scalar subquery must
                // return at most one value.
                sb.AppendLine("       ISNULL(");
                sb.AppendLine("             (");
                sb.AppendLine("                 SELECT dPercent AS dCashDiscPercent");
                sb.AppendLine("                 FROM PurchaseReturnDiscounts");
                sb.AppendLine("                 WHERE(iDocNo = DocItem.iDocNo)");
                sb.AppendLine("                      AND (iSL = 1)");
                sb.AppendLine("                      AND (iLedgerID IS NULL)");
                sb.AppendLine("                      AND (iItemSL = DocItem.iSL)");
                sb.AppendLine("             ), 0) AS dCashDiscPercent,");
                sb.AppendLine("       ISNULL(");
                sb.AppendLine("             (");
                sb.AppendLine("                 SELECT dAmount");
                sb.AppendLine("                 FROM PurchaseReturnDiscounts AS dCashDiscAmount");
                sb.AppendLine("                 WHERE(iDocNo = DocItem.iDocNo)");
                sb.AppendLine("                      AND (iSL = 1)");
                sb.AppendLine("                      AND (iLedgerID IS NULL)");
                sb.AppendLine("                      AND (iItemSL = DocItem.iSL)");
                sb.AppendLine("             ), 0) AS dCashDiscAmount,");
                sb.AppendLine("       DocItem.dDiscountTotal,");
                sb.AppendLine("       DocItem.dTaxableValue,");
                sb.AppendLine("       DocItem.dTaxTotal,");
                sb.AppendLine("       DocItem.dNetTotal,");
                sb.AppendLine("       DocItem.vDescription,");
                sb.AppendLine("       DocItem.iAgentID,");
                sb.AppendLine("       DocItem.iLocationID,");
                sb.AppendLine("       DocItem.iPurchaseCRLedgerID,");
                sb.AppendLine("       DocLedger.vLedgerName,");
                sb.AppendLine("       I.bolStockable,");
                sb.AppendLine("       I.bolBatchEnabled");
                // Because all the joins are INNER, an item row is returned only when its item, all
                // four unit references and its ledger exist. ORDER BY iSL keeps the grid in serial
                // order.
                sb.AppendLine("FROM PurchaseReturnItems AS DocItem");
                sb.AppendLine("     INNER JOIN Items AS I ON DocItem.iItemCode = I.iItemCode");
                sb.AppendLine("     INNER JOIN Units AS PUnit ON I.iPUnitCode = PUnit.iUnitCode");
                sb.AppendLine("     INNER JOIN Units AS SUnit ON I.iSUnitCode = SUnit.iUnitCode");
                sb.AppendLine("     INNER JOIN Units AS MainUnit ON DocItem.iUnitCode = MainUnit.iUnitCode");
                sb.AppendLine("     INNER JOIN Units AS AdjUnit ON DocItem.iUnitCodeAdj = AdjUnit.iUnitCode");
                sb.AppendLine("     INNER JOIN GLedger AS DocLedger ON DocItem.iPurchaseCRLedgerID = DocLedger.iLedgerID");
                sb.AppendLine("WHERE(DocItem.iDocNo = @iDocNo)");
                sb.AppendLine("ORDER BY DocItem.iSL;");
                getStr = sb.ToString();
                cmd.CommandText = getStr;

                DataTable dt = dbh.GetInitedDataTableObject(cmd, true);
                #endregion
                {
                    #region "Products Data"
                    if (dt.Rows.Count > 0)
                    {
                        // All grid rows are added at once and then filled by index, so grid row
                        // rowPos always matches data row rowPos.
                        dgvProducts.Rows.Add(dt.Rows.Count);

                        string mainUnit, adjustmentUnit;

                        for (int rowPos = 0; rowPos < dt.Rows.Count; rowPos++)
                        {
                            // Both unit names are reset for each row so that a unit name from the
                            // previous item cannot produce a false match below.
                            mainUnit = "";
                            adjustmentUnit = "";

                            dgvProducts.Rows[rowPos].Cells[PDC.SL].Value = dt.Rows[rowPos]["iSL"];
                            dgvProducts.Rows[rowPos].Cells[PDC.BarcodeSearch].Value = dt.Rows[rowPos]["vBarcode"];

                            getLong = Convert.ToInt64(dt.Rows[rowPos]["iItemCode"]);
                            getStr = dt.Rows[rowPos]["vItemFullName"].ToString();
                            // The product cell holds the item name and code, plus its Stockable
                            // and Batchable flags read from the Items table.
                            myItem = new MyItem(getStr, getLong);
                            myItem.SetDictionaryValue("Stockable", dt.Rows[rowPos]["bolStockable"]);
                            myItem.SetDictionaryValue("Batchable", dt.Rows[rowPos]["bolBatchEnabled"]);
                            dgvProducts.Rows[rowPos].Cells[PDC.Product].Value = myItem;

                            dgvProducts.Rows[rowPos].Cells[PDC.HSN].Value = dt.Rows[rowPos]["vHSNCode"];
                            dgvProducts.Rows[rowPos].Cells[PDC.MRP].Value = dt.Rows[rowPos]["dMRP"];
                            dgvProducts.Rows[rowPos].Cells[PDC.QuantityValue].Value = dt.Rows[rowPos]["dMainQty"];

                            // Each row's two unit combo cells get their own item lists, built from
                            // that item's primary and, if different, secondary unit.
                            DataGridViewComboBoxCell mainUnitC = ((DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, rowPos]);
                            DataGridViewComboBoxCell adjUnitC = ((DataGridViewComboBoxCell)dgvProducts[PDC.AdjustmentUnit, rowPos]);

                            mainUnit = dt.Rows[rowPos]["vPUnitName"].ToString();
                            getLong = Convert.ToInt64(dt.Rows[rowPos]["iItemPUnitCode"]);
                            myItem = new MyItem(mainUnit, getLong);
                            // The primary unit has a conversion factor of 1, and the same MyItem
                            // instance is added to both cells.
                            myItem.SetDictionaryValue("ConvF", 1);
                            mainUnitC.Items.Add(myItem);
                            adjUnitC.Items.Add(myItem);

                            getLong = Convert.ToInt64(dt.Rows[rowPos]["iItemSUnitCode"]);
                            // A secondary unit is added only when its code differs from the
                            // primary one. When the codes are equal, each cell has one entry and
                            // adjustmentUnit stays "".
                            if (myItem.MyLong != getLong)
                            {
                                adjustmentUnit = dt.Rows[rowPos]["vSUnitName"].ToString();
                                myItem = new MyItem(adjustmentUnit, getLong);
                                // The secondary unit carries dUnitConvFactor as its factor.
                                myItem.SetDictionaryValue("ConvF", Convert.ToDouble(dt.Rows[rowPos]["dUnitConvFactor"]));
                                mainUnitC.Items.Add(myItem);
                                adjUnitC.Items.Add(myItem);
                            }

                            // The stored main unit is matched by name, not by code. A match on the
                            // primary name selects Items[0], and a match on the secondary name
                            // selects Items[1]. When neither matches, the cell stays empty and an
                            // info event is logged.
                            getStr = dt.Rows[rowPos]["vMUnitName"].ToString();
                            if (getStr.Equals(mainUnit))
                            {
                                mainUnitC.Value = mainUnitC.Items[0];
                            }
                            else if (getStr.Equals(adjustmentUnit))
                            {
                                mainUnitC.Value = mainUnitC.Items[1];
                            }
                            else
                            {
                                Program.LogEvent(("Could not found the user selected main unit for the purchased items"
                                   + "\r\n\r\n" + "If this warning occurs then the program should be updated to not to store unit codes for purchased items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type."),
                                   REventType.iTInfo, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                            }

                            // The adjustment unit is matched the same way. If the primary and
                            // secondary names are equal, the first branch always wins.
                            getStr = dt.Rows[rowPos]["vAdjUnitName"].ToString();
                            if (getStr.Equals(mainUnit))
                            {
                                adjUnitC.Value = adjUnitC.Items[0];
                            }
                            else if (getStr.Equals(adjustmentUnit))
                            {
                                adjUnitC.Value = adjUnitC.Items[1];
                            }
                            else
                            {
                                Program.LogEvent(("Could not found the user selected adjustment unit for the purchased items"
                                    + "\r\n\r\n" + "If this warning occurs then the program should be updated to not to store unit codes for purchased items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type."),
                                    REventType.iTInfo, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                            }

                            // The remaining quantities, amounts, discounts, tax and net values are
                            // copied exactly as stored, without recalculation.
                            dgvProducts.Rows[rowPos].Cells[PDC.AdjustmentValue].Value = dt.Rows[rowPos]["dAdjQty"];
                            dgvProducts.Rows[rowPos].Cells[PDC.Rate].Value = dt.Rows[rowPos]["dRate"];
                            dgvProducts.Rows[rowPos].Cells[PDC.ProductValue].Value = dt.Rows[rowPos]["dProductValue"];
                            dgvProducts.Rows[rowPos].Cells[PDC.CashDiscPercent].Value = dt.Rows[rowPos]["dCashDiscPercent"];
                            dgvProducts.Rows[rowPos].Cells[PDC.CashDiscAmount].Value = dt.Rows[rowPos]["dCashDiscAmount"];
                            dgvProducts.Rows[rowPos].Cells[PDC.Discount].Value = dt.Rows[rowPos]["dDiscountTotal"];
                            dgvProducts.Rows[rowPos].Cells[PDC.Taxable].Value = dt.Rows[rowPos]["dTaxableValue"];
                            dgvProducts.Rows[rowPos].Cells[PDC.Tax].Value = dt.Rows[rowPos]["dTaxTotal"];
                            dgvProducts.Rows[rowPos].Cells[PDC.Net].Value = dt.Rows[rowPos]["dNetTotal"];
                            dgvProducts.Rows[rowPos].Cells[PDC.Description].Value = dt.Rows[rowPos]["vDescription"];

                            // An empty agent ID becomes 0. The cell's existing items are then
                            // searched for the first one whose MyLong matches; if none matches,
                            // the cell stays empty.
                            getStr = dt.Rows[rowPos]["iAgentID"].ToString();
                            if (getStr.Length == 0)
                            {
                                getStr = "0";
                            }
                            getLong = Convert.ToInt64(getStr);
                            dgvCmbCell = (DataGridViewComboBoxCell)dgvProducts[PDC.Agent, rowPos];
                            foreach (MyItem price in dgvCmbCell.Items)
                            {
                                if (price.MyLong == getLong)
                                {
                                    dgvCmbCell.Value = price;
                                    break;
                                }
                            }

                            // Location uses the same null-to-0 rule and first-match search as
                            // agent.
                            getStr = dt.Rows[rowPos]["iLocationID"].ToString();
                            if (getStr.Length == 0)
                            {
                                getStr = "0";
                            }
                            getLong = Convert.ToInt64(getStr);
                            dgvCmbCell = (DataGridViewComboBoxCell)dgvProducts[PDC.Location, rowPos];
                            foreach (MyItem price in dgvCmbCell.Items)
                            {
                                if (price.MyLong == getLong)
                                {
                                    dgvCmbCell.Value = price;
                                    break;
                                }
                            }

                            // The ledger lookup differs from agent and location: when no existing
                            // item matches, it falls through to the block below instead of leaving
                            // the cell empty.
                            getStr = dt.Rows[rowPos]["iPurchaseCRLedgerID"].ToString();
                            if (getStr.Length == 0)
                            {
                                getStr = "0";
                            }
                            getLong = Convert.ToInt64(getStr);
                            dgvCmbCell = (DataGridViewComboBoxCell)dgvProducts[PDC.Ledger, rowPos];
                            bool existsFlag = false;
                            foreach (MyItem item in dgvCmbCell.Items)
                            {
                                if (item.MyLong == getLong)
                                {
                                    dgvCmbCell.Value = item;
                                    existsFlag = true;
                                    break;
                                }
                            }

                            if (!existsFlag)
                            {
                                // For an unmatched ledger, a new element is built from the ID and
                                // name and appended to the List<MyItem> behind colDocLedger, then
                                // selected, so the cell's value has an entry in that list.
                                MyItem retItem = DocumentMethods.GetRowLevelLedgerDataElement(getLong, dt.Rows[rowPos]["vLedgerName"].ToString());
                                List<MyItem> dataSource = colDocLedger.DataSource as List<MyItem>;
                                // The as-cast gives null when the column's DataSource is not a
                                // List<MyItem>; in that case the ledger cell stays empty.
                                if (dataSource != null)
                                {
                                    dataSource.Add(retItem);
                                    dgvCmbCell.Value = retItem;
                                }
                            }
                        }
                    }
                    #endregion

                    #region "Qty Total"
                    // At this point dt still holds the product rows. Compute returns DBNull when
                    // there are none, which becomes 0; otherwise the sum is rounded to three
                    // places, so 2.5 + 1.3333 gives 3.833.
                    if (_bolShowQtyTotal)
                    {
                        object qtySum = dt.Compute("SUM(dMainQty)", "");
                        getDbl = qtySum == DBNull.Value ? 0 : Math.Round(Convert.ToDouble(qtySum), 3);
                        lblQtyTotal.Text = getDbl.ToString();
                    }
                    #endregion


                    #region "Discount Tax Details"

                    #region "Get Data"
                    // The LEFT OUTER JOIN keeps discount and tax rows that have no ledger,
                    // returning a null vLedgerName for them; those rows are handled separately
                    // below.
                    sb.Length = 0;
                    sb.AppendLine("SELECT PRDT.iSL, ");
                    sb.AppendLine("       PRDT.dPercent, ");
                    sb.AppendLine("       PRDT.cPlusMinus, ");
                    sb.AppendLine("       PRDT.dAmount, ");
                    sb.AppendLine("       PRDT.iLedgerID, ");
                    sb.AppendLine("       GL.vLedgerName, ");
                    sb.AppendLine("       PRDT.vDescription ");
                    sb.AppendLine("FROM   PurchaseReturnDiscountTax AS PRDT LEFT OUTER JOIN ");
                    sb.AppendLine("       GLedger AS GL ON PRDT.iLedgerID = GL.iLedgerID ");
                    sb.AppendLine("WHERE  PRDT.iDocNo = @iDocNo ORDER BY iSL");
                    getStr = sb.ToString();
                    cmd.CommandText = getStr;


                    dt = null;
                    // dt is replaced here, so the product data is no longer reachable after this
                    // point.
                    dt = dbh.GetInitedDataTableObject(cmd, true);
                    #endregion
                    {
                        if (dt.Rows.Count > 0)
                        {
                            dgvDiscountTax.Rows.Add(dt.Rows.Count);

                            for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                            {
                                dgvDiscountTax.Rows[iRow].Cells[DTC.SL].Value = dt.Rows[iRow]["iSL"];
                                dgvDiscountTax.Rows[iRow].Cells[DTC.Percent].Value = dt.Rows[iRow]["dPercent"];
                                dgvDiscountTax.Rows[iRow].Cells[DTC.PlusMinus].Value = dt.Rows[iRow]["cPlusMinus"];
                                dgvDiscountTax.Rows[iRow].Cells[DTC.Amount].Value = dt.Rows[iRow]["dAmount"];

                                // A row without a ledger is labelled "Cash Discount" when its sign
                                // is "-" and "Not Applicable" otherwise. Both labels use value 0.
                                if (dt.Rows[iRow]["iLedgerID"].ToString().Length == 0)
                                {
                                    if (dt.Rows[iRow]["cPlusMinus"].ToString() == "-")
                                    {
                                        myItem = new MyItem("Cash Discount", 0);
                                    }
                                    else
                                    {
                                        myItem = new MyItem("Not Applicable", 0);
                                    }
                                }
                                else
                                {
                                    getLong = Convert.ToInt64(dt.Rows[iRow]["iLedgerID"]);
                                    getStr = dt.Rows[iRow]["vLedgerName"].ToString();
                                    myItem = new MyItem(getStr, getLong);
                                }
                                dgvDiscountTax.Rows[iRow].Cells[DTC.Ledger].Value = myItem;

                                dgvDiscountTax.Rows[iRow].Cells[DTC.Description].Value = dt.Rows[iRow]["vDescription"];

                                // Only rows signed "+" get the default row colour; any other sign,
                                // including empty, gets the alternate colour.
                                if (dt.Rows[iRow]["cPlusMinus"].ToString() == "+")
                                {
                                    dgvDiscountTax.Rows[iRow].DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                                }
                                else
                                {
                                    dgvDiscountTax.Rows[iRow].DefaultCellStyle.BackColor = _theme.GridAltRowColor;
                                }
                            }
                        }
                    }

                    #endregion


                    #region "Term Data"

                    #region "Get Data"
                    // The term query uses an INNER JOIN, so a term whose ledger is missing from
                    // GLedger is not shown.
                    sb.Length = 0;
                    sb.AppendLine("SELECT PRT.iSL, ");
                    sb.AppendLine("       PRT.dPercent, ");
                    sb.AppendLine("       PRT.dAmount, ");
                    sb.AppendLine("       PRT.iLedgerID, ");
                    sb.AppendLine("       GL.vLedgerName, ");
                    sb.AppendLine("       PRT.vDescription ");

                    sb.AppendLine(" FROM  PurchaseReturnTerms PRT ");
                    sb.AppendLine("       INNER JOIN GLedger GL ON (PRT.iLedgerID = GL.iLedgerID) ");
                    sb.AppendLine("WHERE iDocNo = @iDocNo ORDER BY iSL");
                    getStr = sb.ToString();
                    cmd.CommandText = getStr;

                    dt = null;
                    dt = dbh.GetInitedDataTableObject(cmd, true);
                    #endregion

                    {
                        #region "Load Grid"

                        if (dt.Rows.Count > 0)
                        {
                            dgvTermDetails.Rows.Add(dt.Rows.Count);

                            for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                            {
                                dgvTermDetails.Rows[iRow].Cells[TDC.SL].Value = dt.Rows[iRow]["iSL"];

                                // The sign is stored in the amount itself. A non-negative amount
                                // shows PlusCr with the stored percent. A negative one shows
                                // MinusDr with absolute values, so -25.5 appears as MinusDr and
                                // "25.50".
                                getDbl = Convert.ToDouble(dt.Rows[iRow]["dAmount"]);
                                if (getDbl >= 0)
                                {
                                    dgvTermDetails.Rows[iRow].Cells[TDC.Sign].Value = TermSign.PlusCr;

                                    dgvTermDetails.Rows[iRow].Cells[TDC.Percent].Value = dt.Rows[iRow]["dPercent"];
                                    dgvTermDetails.Rows[iRow].Cells[TDC.Amount].Value = getDbl.ToString("0.00");
                                }
                                else
                                {
                                    getDbl = Math.Abs(getDbl);
                                    dgvTermDetails.Rows[iRow].Cells[TDC.Sign].Value = TermSign.MinusDr;

                                    dgvTermDetails.Rows[iRow].Cells[TDC.Percent].Value = Math.Abs(Convert.ToDouble(dt.Rows[iRow]["dPercent"]));
                                    dgvTermDetails.Rows[iRow].Cells[TDC.Amount].Value = getDbl.ToString("0.00");
                                }

                                // Every term row has a ledger here because of the INNER JOIN, so
                                // iLedgerID can be converted without an empty check.
                                getLong = Convert.ToInt64(dt.Rows[iRow]["iLedgerID"]);
                                getStr = dt.Rows[iRow]["vLedgerName"].ToString();
                                myItem = new MyItem(getStr, getLong);
                                dgvTermDetails.Rows[iRow].Cells[TDC.Ledger].Value = myItem;

                                dgvTermDetails.Rows[iRow].Cells[TDC.Description].Value = dt.Rows[iRow]["vDescription"];
                            }
                        }

                        // Defaults are applied to the grid's new-row position after loading. This
                        // runs even when the document has no terms.
                        SetDGVTermDefaultCellValue(dgvTermDetails.NewRowIndex);
                        #endregion
                    }

                    #endregion

                    // Drops the reference to the term rows, which are not needed below.
                    dt = null;

                    // The additional and journal tabs' Tags are reset to 0 so that each is filled
                    // later if it is not loaded now. A tab's Tag holds the document number it was loaded for.
                    tbpAdditional.Tag = 0;
                    tbpJournal.Tag = 0;

                    // Only the tab on screen is filled now, using the same dbh before it is
                    // disposed. Setting the Tag to docNo records which document that tab now
                    // shows.
                    if (tabControl.SelectedTab == tbpJournal)
                    {
                        DocumentMethods.SetReadModeJournalViewData(dgvJournalView, JDC, dbh, docNo, DocumentType.PurchaseReturn, true);
                        tbpJournal.Tag = docNo;
                    }

                    else if (tabControl.SelectedTab == tbpAdditional)
                    {
                        // The additional-data grid is rebuilt for this document from
                        // _iAdditionalDataTemplateID; its columns were removed above.
                        DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, dbh, _iAdditionalDataTemplateID, docNo, DocumentType.PurchaseReturn, true);
                        tbpAdditional.Tag = docNo;
                    }
                }
                #endregion
            }
            finally
            {
                // The finally block runs whether loading finishes or throws partway, so the helper
                // is disposed on every path.
                if (dbh != null)
                    dbh.Dispose();
            }
        }
    }
}
