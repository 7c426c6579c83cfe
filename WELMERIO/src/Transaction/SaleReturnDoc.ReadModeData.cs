/*
 * Shows a saved sale-return document in read mode. SetReadModeData takes the first row of a header
 * table, writes it into the header controls, totals labels and the lock and privilege state of the
 * Edit and Delete buttons. It then clears the grids and runs three queries for the document's item
 * lines, discount and tax lines, and terms, which fill dgvProducts, dgvDiscountTax and
 * dgvTermDetails. One DBH handler and one SqlCommand carrying the @iDocNo parameter serve all the
 * queries. The journal or additional-data tab is loaded only when it is the selected tab, and each
 * tab's Tag records which document it holds. The handler is disposed in a finally block, and any
 * exception reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc : Core.Util.Forms.FormExtended
    {
        #region Member Variables

        #region table grid external results column index variables

        /// <summary>
        /// Gives the column indexes for dgvProducts cells (SL, Product, units, quantities, Agent,
        /// Location, Ledger and others), so every product cell written below depends on it.
        /// </summary>
        private ProductDetailsGridColIndex PDC;
        /// <summary>
        /// Gives the column indexes used when filling dgvDiscountTax rows.
        /// </summary>
        private DiscTaxGridColIndex DTC;
        /// <summary>
        /// Gives the column indexes used when filling dgvTermDetails rows.
        /// </summary>
        private TermGridColIndex TDC;
        /// <summary>
        /// Passed unchanged to DocumentMethods.SetReadModeJournalViewData when the journal tab is
        /// loaded.
        /// </summary>
        private JournalGridColIndex JDC;

        #endregion

        #region form global member variables

        #region structual variables

        /// <summary>
        /// Set on every read: true only when the indicator string built from the header's
        /// bolInclusiveTax value equals "Tax Inclusive" exactly.
        /// </summary>
        private bool _bolInclusiveTaxDocument;
        /// <summary>
        /// These flags decide which optional header sections are filled. When a flag is false, its
        /// control is not written here and keeps whatever it already showed.
        /// </summary>
        private bool _bolDocLevelLedgerEnabled;
        private bool _bolPartyTagEnabled;
        private bool _bolDocLevelLocation;
        private bool _bolDocLevelAgent;
        private bool _bolShowQtyTotal;

        /// <summary>
        /// Outside a transaction lock period, these two flags set Edit and Delete separately, each
        /// button by its own flag.
        /// </summary>
        private bool _bolEditPrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;

        #endregion

        /// <summary>
        /// Passed to DocumentMethods.InitDynamicFieldForExisting to build the additional-data
        /// fields for an existing document.
        /// </summary>
        private long _iAdditionalDataTemplateID;

        /// <summary>
        /// Supplies the two row back colours of the discount/tax grid: rows with sign "+" get
        /// GridDefaultRowColor and all other rows get GridAltRowColor.
        /// </summary>
        private IDocumentTheme _theme;

        #endregion

        #region controls

        private Label lblTermTotalAmount;
        private Label lblDiscountTotalAmount;
        private Label lblProdValueTotal;
        private Label lblNetBalanceAmount;
        private ButtonExtended cmdDelete;
        private ButtonExtended cmdEdit;
        private TextBoxExtended txtDocNo;
        private TextBoxExtended txtRemarks;
        private TabControl tabControl;
        private RDataGridView dgvTermDetails;
        private Label lblTaxTotalAmount;
        private ComboBoxExtended cmbLocation;
        private DateTimeWriterPicker dtpDocDate;
        private RComboBox rcmbDocumentLedger;
        private RComboBox rcmbPartyLedger;
        private ComboBoxExtended cmbAgent;
        private RDataGridView dgvProducts;
        private RDataGridView dgvDiscountTax;
        private RComboBox rcmbPartyTag;
        private Label lblDocUID;
        private TabPage tbpJournal;
        private RDataGridView dgvJournalView;
        private Label lblTaxInclusiveExclusiveIndicator;
        private Label lblQtyTotal;
        private TextBoxExtended txtTaxFormType;
        private TabPage tbpAdditional;
        private DataGridViewFormInput dgvfiAdditionalData;
        private Label lblDocIDDisplay;
        private Label lblTranPeriodLockMsg;
        private Label lblInvoiceType;
        private Label lblPointOfSupply;
        /// <summary>
        /// Holds the referenced sale document: LabelText gets its internal number (iSDocNo) and
        /// Text gets its display number, zero-padded.
        /// </summary>
        private VComboBox vcmbRefDoc;
        /// <summary>
        /// When its DataSource is a List&lt;MyItem&gt;, ledgers missing from a product row's ledger
        /// cell are appended to that list, so the cell can accept them as its value.
        /// </summary>
        private DataGridViewComboBoxColumn colDocLedger;
        private TextBoxExtended txtRefNo;

        #endregion

        #endregion

        #region Member Functions

        #region Read Mode

        /// <summary>
        /// Reads only Rows[0] of dtDocLevelNavigationData, so the table must hold at least one row,
        /// or the first access throws. Header columns such as iShowID and iDocNo must not be
        /// DBNull, because they are converted straight to numbers.
        /// </summary>
        private void SetReadModeData(DataTable dtDocLevelNavigationData)
        {
            string strRes;
            DataGridViewComboBoxCell cmb;
            MyItem objItem;
            long iItemID;
            double dRes;

            StringBuilder bld = new StringBuilder();
            // One handler serves the three queries and the tab loaders, and the finally block
            // disposes it even when a query or conversion throws.
            DBH dbHandler = new DBH(true);
            try
            {
                // iDocNo is the internal key. It feeds the @iDocNo parameter and the tab Tags, and
                // is kept in txtDocNo.Tag, while the number shown in txtDocNo comes from iShowID.
                long iDocNo = MyCore.GetLong(dtDocLevelNavigationData.Rows[0]["iDocNo"]);
                txtDocNo.Tag = iDocNo;
                lblDocIDDisplay.Text = "ID: " + iDocNo;

                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtDocLevelNavigationData.Rows[0]["vGSTInvoiceType"].ToString());
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtDocLevelNavigationData.Rows[0]["vGSTPoS"].ToString());
                // The display number is padded to six digits; for example, an iShowID of 42 shows
                // as "000042", and one of 1234567 shows in full.
                txtDocNo.Text = string.Format("{0:000000}", Convert.ToInt64(dtDocLevelNavigationData.Rows[0]["iShowID"]));
                // The date must be set before the lock check below, because that check reads
                // dtpDocDate.Value instead of the raw column.
                dtpDocDate.Value = dtDocLevelNavigationData.Rows[0]["dteDocDate"].ToString().GetValidDate();
                txtRefNo.Text = dtDocLevelNavigationData.Rows[0]["vRefNo"].ToString();
                txtTaxFormType.Text = dtDocLevelNavigationData.Rows[0]["vFormType"].ToString();

                //remarks
                txtRemarks.Text = dtDocLevelNavigationData.Rows[0]["vRemarks"].ToString();

                //Lock if in lock period
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    //disable delete & edit buttons
                    lblTranPeriodLockMsg.Visible = true;
                    // A document dated inside an enabled lock period gets both buttons disabled
                    // and hidden, whatever the user's privileges.
                    FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                }
                else
                {
                    //enable edit & delete buttons as per privileges
                    lblTranPeriodLockMsg.Visible = false;
                    // Outside the lock period the buttons follow privileges. Edit and Delete are
                    // both shown or hidden.
                    FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                    // Delete follows only _bolDeletePrivilegeAvailable, so a user can have Edit
                    // without Delete, or Delete without Edit.
                    FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
                }


                //doc ledger
                if (_bolDocLevelLedgerEnabled)
                {
                    // On the RComboBox, Text3 takes the ledger id and Text1 the ledger name, and
                    // Text2 is cleared; the party ledger and party tag below use the same layout.
                    strRes = dtDocLevelNavigationData.Rows[0]["iDRLedgerID"].ToString().Trim();
                    rcmbDocumentLedger.Text3 = strRes;
                    strRes = dtDocLevelNavigationData.Rows[0]["vSaleDRLedger"].ToString().Trim();
                    rcmbDocumentLedger.Text1 = strRes;
                    rcmbDocumentLedger.Text2 = "";
                }

                //sale doc against
                {
                    // The reference block always runs, so a document with no referenced sale
                    // leaves empty text in both parts of vcmbRefDoc.
                    strRes = dtDocLevelNavigationData.Rows[0]["iSDocNo"].ToString().Trim();
                    vcmbRefDoc.LabelText = strRes;
                    strRes = dtDocLevelNavigationData.Rows[0]["iSShowDocNo"].ToString().Trim();
                    // Padding is applied only to a non-empty number, because Convert.ToInt64 would
                    // throw on the empty string of a document with no reference.
                    if (strRes.Length > 0)
                    {
                        strRes = string.Format("{0:000000}", Convert.ToInt64(strRes));
                    }
                    vcmbRefDoc.Text = strRes;
                }

                //party tag
                if (_bolPartyTagEnabled)
                {
                    // A missing party name shows as "*Not Applicable", and a missing party id is
                    // stored as "0" instead of an empty string.
                    strRes = dtDocLevelNavigationData.Rows[0]["vPartyFullName"].ToString().Trim();
                    if (strRes.Length == 0)
                    {
                        strRes = "*Not Applicable";
                    }
                    rcmbPartyTag.Text1 = strRes;
                    rcmbPartyTag.Text2 = "";
                    strRes = dtDocLevelNavigationData.Rows[0]["iPartyID"].ToString().Trim();
                    if (strRes.Length == 0)
                    {
                        rcmbPartyTag.Text3 = "0";
                    }
                    else
                    {
                        rcmbPartyTag.Text3 = strRes;
                    }
                }

                //party ledger and type
                strRes = dtDocLevelNavigationData.Rows[0]["iCRLedgerID"].ToString().Trim();
                rcmbPartyLedger.Text3 = strRes;
                strRes = dtDocLevelNavigationData.Rows[0]["vSaleCRLedger"].ToString().Trim();
                rcmbPartyLedger.Text1 = strRes;
                rcmbPartyLedger.Text2 = "";
                strRes = dtDocLevelNavigationData.Rows[0]["vPartyLedgerType"].ToString().Trim();
                // TagInt1 is 1 only when the ledger type is exactly "Debtor" or "Creditor"
                // (case-sensitive), and 0 for any other type or an empty one.
                rcmbPartyLedger.TagInt1 = (strRes == "Debtor" || strRes == "Creditor") ? 1 : 0;

                //show doc level location
                strRes = dtDocLevelNavigationData.Rows[0]["iLocationID"].ToString().Trim();
                // An empty iLocationID selects the combo entry with id 0, and any other value is
                // converted to long and looked up by id.
                if (_bolDocLevelLocation)
                {
                    if (strRes.Length == 0)
                    {
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, 0);
                    }
                    else
                    {
                        cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, Convert.ToInt64(strRes));
                    }
                }

                //show doc level agent
                strRes = dtDocLevelNavigationData.Rows[0]["iAgentID"].ToString().Trim();
                // Uses the same rule as location: an empty iAgentID selects the entry with id 0.
                if (_bolDocLevelAgent)
                {
                    if (strRes.Length == 0)
                    {
                        cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, 0);
                    }
                    else
                    {
                        cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, Convert.ToInt64(strRes));
                    }
                }

                //prod, main totalvalue
                lblProdValueTotal.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dTotalProductValue"]);

                //discount totalValue
                lblDiscountTotalAmount.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dDiscountTotal"]);

                //Tax Total
                lblTaxTotalAmount.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dTaxTotal"]);

                //Term TotalValue
                lblTermTotalAmount.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dTermTotal"]);

                //Net Balance
                lblNetBalanceAmount.Text = string.Format("{0:0.00}", dtDocLevelNavigationData.Rows[0]["dNetBalance"]);

                //user id
                strRes = dtDocLevelNavigationData.Rows[0]["vUserID"].ToString().Trim();
                // Shows the user id stored with the document, trimmed.
                lblDocUID.Text = strRes;

                //inclusive tax indicator
                strRes = dtDocLevelNavigationData.Rows[0]["bolInclusiveTax"].ToString();
                // The raw boolean text is turned into the label string first, and the inclusive
                // flag is derived from that label, not from the raw column.
                strRes = DocDBOperation.GetTaxInclusiveExclusiveIndicatorString(strRes);
                lblTaxInclusiveExclusiveIndicator.Text = strRes;
                _bolInclusiveTaxDocument = strRes == "Tax Inclusive";

                //products
                dgvProducts.Rows.Clear();
                // All four grids are emptied and the additional-data columns removed first, so
                // nothing from a previously shown document is left on screen.
                dgvDiscountTax.Rows.Clear();
                dgvTermDetails.Rows.Clear();
                dgvJournalView.Rows.Clear();
                dgvfiAdditionalData.Columns.Clear();
                // This command is reused for all three queries: only CommandText changes, and the
                // @iDocNo parameter added here stays for each of them.
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                //Product table
                bld.Length = 0;
                bld.AppendLine("SELECT DocItem.iDocNo,");
                bld.AppendLine("       DocItem.iSL,");
                bld.AppendLine("       DocItem.iItemCode,");
                bld.AppendLine("       I.vBarcode,");
                bld.AppendLine("       I.vItemFullName,");
                bld.AppendLine("	      I.vHSNCode,");
                bld.AppendLine("       DocItem.dMRP,");
                bld.AppendLine("       I.iPUnitCode AS iItemPUnitCode,");
                bld.AppendLine("       PUnit.vUnitName AS vPUnitName,");
                bld.AppendLine("       I.iSUnitCode AS iItemSUnitCode,");
                bld.AppendLine("       SUnit.vUnitName AS vSUnitName,");
                bld.AppendLine("       I.dUnitConvFactor,");
                bld.AppendLine("       DocItem.dMainQty,");
                bld.AppendLine("       MainUnit.vUnitName AS vMUnitName,");
                bld.AppendLine("       DocItem.dAdjQty,");
                bld.AppendLine("       AdjUnit.vUnitName AS vAdjUnitName,");
                bld.AppendLine("       DocItem.dDutyPerQty,");
                bld.AppendLine("       DocItem.dDutyTotal,");
                bld.AppendLine("       DocItem.dRate,");
                bld.AppendLine("       DocItem.dProductValue,");
                // Each line's cash-discount percent and amount come from the SaleReturnDiscounts
                // row with iSL 1, no ledger and the same item line number. ISNULL turns a missing
                // row into 0, and the scalar subquery requires at most one such row.
                bld.AppendLine("       ISNULL(");
                bld.AppendLine("             (");
                bld.AppendLine("                 SELECT dPercent AS dCashDiscPercent");
                bld.AppendLine("                 FROM SaleReturnDiscounts");
                bld.AppendLine("                 WHERE(iDocNo = DocItem.iDocNo)");
                bld.AppendLine("                      AND (iSL = 1)");
                bld.AppendLine("                      AND (iLedgerID IS NULL)");
                bld.AppendLine("                      AND (iItemSL = DocItem.iSL)");
                bld.AppendLine("             ), 0) AS dCashDiscPercent,");
                bld.AppendLine("       ISNULL(");
                bld.AppendLine("             (");
                bld.AppendLine("                 SELECT dAmount AS dCashDiscAmount");
                bld.AppendLine("                 FROM SaleReturnDiscounts AS SaleReturnDiscounts_1");
                bld.AppendLine("                 WHERE(iDocNo = DocItem.iDocNo)");
                bld.AppendLine("                      AND (iSL = 1)");
                bld.AppendLine("                      AND (iLedgerID IS NULL)");
                bld.AppendLine("                      AND (iItemSL = DocItem.iSL)");
                bld.AppendLine("             ), 0) AS dCashDiscAmount,");
                bld.AppendLine("       DocItem.dDiscountTotal,");
                bld.AppendLine("       DocItem.dTaxableValue,");
                bld.AppendLine("       DocItem.dTaxTotal,");
                bld.AppendLine("       DocItem.dNetTotal,");
                bld.AppendLine("       DocItem.vDescription,");
                bld.AppendLine("       DocItem.iAgentID,");
                bld.AppendLine("       DocItem.iLocationID,");
                bld.AppendLine("       DocItem.iSaleReturnDRLedgerID,");
                bld.AppendLine("       DocLedger.vLedgerName,");
                bld.AppendLine("       I.bolStockable,");
                bld.AppendLine("       I.bolBatchEnabled");
                // The joins are inner joins, so an item line whose item, any of its four units or
                // its ledger has no matching row is left out of the result.
                bld.AppendLine("FROM SaleReturnItems AS DocItem");
                bld.AppendLine("     INNER JOIN Items AS I ON DocItem.iItemCode = I.iItemCode");
                bld.AppendLine("     INNER JOIN Units AS PUnit ON I.iPUnitCode = PUnit.iUnitCode");
                bld.AppendLine("     INNER JOIN Units AS SUnit ON I.iSUnitCode = SUnit.iUnitCode");
                bld.AppendLine("     INNER JOIN Units AS MainUnit ON DocItem.iUnitCode = MainUnit.iUnitCode");
                bld.AppendLine("     INNER JOIN Units AS AdjUnit ON DocItem.iUnitCodeAdj = AdjUnit.iUnitCode");
                bld.AppendLine("     INNER JOIN GLedger AS DocLedger ON DocItem.iSaleReturnDRLedgerID = DocLedger.iLedgerID");
                bld.AppendLine("WHERE(DocItem.iDocNo = @iDocNo)");
                // Ordering by iSL keeps the grid rows in line-number order, because grid row i is
                // filled from result row i.
                bld.AppendLine("ORDER BY DocItem.iSL;");
                strRes = bld.ToString();
                cmd.CommandText = strRes;
                // The returned table drives the row count of dgvProducts and, later, the quantity
                // total.
                DataTable dtItem = dbHandler.GetInitedDataTableObject(cmd, true);
                if (dtItem.Rows.Count > 0)
                {
                    // All rows are created in one call and then filled by index, so grid row i
                    // always corresponds to dtItem row i.
                    dgvProducts.Rows.Add(dtItem.Rows.Count);
                    {
                        int i;

                        string mainUnit;
                        string secondaryUnit;

                        for (i = 0; i < dtItem.Rows.Count; i++)
                        {
                            mainUnit = "";
                            secondaryUnit = "";
                            //row index
                            dgvProducts.Rows[i].Cells[PDC.SL].Value = dtItem.Rows[i]["iSL"];
                            //product barcode 
                            dgvProducts.Rows[i].Cells[PDC.BarcodeSearch].Value = dtItem.Rows[i]["vBarcode"];
                            //product
                            iItemID = Convert.ToInt64(dtItem.Rows[i]["iItemCode"]);
                            strRes = dtItem.Rows[i]["vItemFullName"].ToString();
                            // The product cell holds a MyItem with the item name and code, plus
                            // its Stockable and Batchable flags in the item's dictionary.
                            objItem = new MyItem(strRes, iItemID);
                            objItem.SetDictionaryValue("Stockable", dtItem.Rows[i]["bolStockable"]);
                            objItem.SetDictionaryValue("Batchable", dtItem.Rows[i]["bolBatchEnabled"]);
                            dgvProducts.Rows[i].Cells[PDC.Product].Value = objItem;
                            //hsn code
                            dgvProducts.Rows[i].Cells[PDC.HSN].Value = dtItem.Rows[i]["vHSNCode"];
                            //MRP
                            dgvProducts.Rows[i].Cells[PDC.MRP].Value = dtItem.Rows[i]["dMRP"];
                            //main qty
                            dgvProducts.Rows[i].Cells[PDC.QuantityValue].Value = dtItem.Rows[i]["dMainQty"];
                            //main unit
                            DataGridViewComboBoxCell dgvMainCombo;
                            DataGridViewComboBoxCell dgvAJCombo;
                            // Each row builds its own unit lists, because the primary and
                            // secondary units differ per item.
                            dgvMainCombo = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, i];
                            dgvAJCombo = (DataGridViewComboBoxCell)dgvProducts[PDC.AdjustmentUnit, i];
                            //main and main
                            mainUnit = dtItem.Rows[i]["vPUnitName"].ToString();
                            iItemID = Convert.ToInt64(dtItem.Rows[i]["iItemPUnitCode"]);
                            // The item's primary unit always goes to index 0 of both combos, with
                            // a conversion factor of 1.
                            objItem = new MyItem(mainUnit, iItemID);
                            objItem.SetDictionaryValue("ConvF", 1);
                            dgvMainCombo.Items.Add(objItem);
                            dgvAJCombo.Items.Add(objItem);
                            //main and adj
                            iItemID = Convert.ToInt64(dtItem.Rows[i]["iItemSUnitCode"]);
                            // The secondary unit is added as index 1 only when its code differs
                            // from the primary's. For example, with primary and secondary unit
                            // codes both 5, each combo holds one entry and secondaryUnit stays "".
                            if (objItem.MyLong != iItemID)
                            {
                                secondaryUnit = dtItem.Rows[i]["vSUnitName"].ToString();
                                objItem = new MyItem(secondaryUnit, iItemID);
                                objItem.SetDictionaryValue("ConvF", Convert.ToDouble(dtItem.Rows[i]["dUnitConvFactor"]));
                                dgvMainCombo.Items.Add(objItem);
                                dgvAJCombo.Items.Add(objItem);
                            }
                            strRes = dtItem.Rows[i]["vMUnitName"].ToString();
                            // The stored unit is matched by name, not code: a name equal to the
                            // primary unit picks index 0, and a name equal to the secondary unit
                            // picks index 1. Any other name leaves the cell without a value and
                            // logs a warning.
                            if (strRes.Equals(mainUnit))
                            {
                                dgvMainCombo.Value = dgvMainCombo.Items[0];
                            }
                            else if (strRes.Equals(secondaryUnit))
                            {
                                dgvMainCombo.Value = dgvMainCombo.Items[1];
                            }
                            else
                            {
                                Program.LogEvent(
                                    "Could not found the user selected main unit for the sold items" +
                                    "\r\n\r\n" +
                                    "If this warning occurs then the program should be updated to not to store unit codes for sold items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type.",
                                    REventType.iTWarning,
                                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                            }
                            // The adjustment unit is matched against the same two names, with the
                            // same warning when neither matches.
                            strRes = dtItem.Rows[i]["vAdjUnitName"].ToString();
                            if (strRes.Equals(mainUnit))
                            {
                                dgvAJCombo.Value = dgvAJCombo.Items[0];
                            }
                            else if (strRes.Equals(secondaryUnit))
                            {
                                dgvAJCombo.Value = dgvAJCombo.Items[1];
                            }
                            else
                            {
                                Program.LogEvent(
                                    "Could not found the user selected adjustment unit for the sold items" +
                                    "\r\n\r\n" +
                                    "If this warning occurs then the program should be updated to not to store unit codes for sold items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type.",
                                    REventType.iTWarning,
                                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                            }
                            //adjustment qty 
                            dgvProducts.Rows[i].Cells[PDC.AdjustmentValue].Value = dtItem.Rows[i]["dAdjQty"];
                            //rate
                            dgvProducts.Rows[i].Cells[PDC.Rate].Value = dtItem.Rows[i]["dRate"];
                            //productvalue
                            dgvProducts.Rows[i].Cells[PDC.ProductValue].Value = dtItem.Rows[i]["dProductValue"];
                            //cashDisc%
                            dgvProducts.Rows[i].Cells[PDC.CashDiscPercent].Value = dtItem.Rows[i]["dCashDiscPercent"];
                            //cashDisc_Amount
                            dgvProducts.Rows[i].Cells[PDC.CashDiscAmount].Value = dtItem.Rows[i]["dCashDiscAmount"];
                            //discount
                            dgvProducts.Rows[i].Cells[PDC.Discount].Value = dtItem.Rows[i]["dDiscountTotal"];
                            //taxable
                            dgvProducts.Rows[i].Cells[PDC.Taxable].Value = dtItem.Rows[i]["dTaxableValue"];
                            //tax
                            dgvProducts.Rows[i].Cells[PDC.Tax].Value = dtItem.Rows[i]["dTaxTotal"];
                            //net
                            dgvProducts.Rows[i].Cells[PDC.Net].Value = dtItem.Rows[i]["dNetTotal"];
                            //text desc
                            dgvProducts.Rows[i].Cells[PDC.Description].Value = dtItem.Rows[i]["vDescription"];
                            //agentisl
                            {
                                // An empty agent id becomes 0. The cell takes the first combo
                                // entry whose MyLong equals that id, and an id with no entry
                                // leaves the cell unset.
                                strRes = dtItem.Rows[i]["iAgentID"].ToString();
                                if (strRes.Length == 0)
                                {
                                    strRes = "0";
                                }
                                iItemID = Convert.ToInt64(strRes);
                                cmb = (DataGridViewComboBoxCell)dgvProducts[PDC.Agent, i];
                                foreach (MyItem objAgent in cmb.Items)
                                {
                                    if (objAgent.MyLong == iItemID)
                                    {
                                        cmb.Value = objAgent;
                                        break;
                                    }
                                }
                            }
                            //locisl
                            {
                                // Location uses the same lookup as agent: empty becomes 0, and the
                                // first combo entry whose MyLong matches is selected.
                                strRes = dtItem.Rows[i]["iLocationID"].ToString();
                                if (strRes.Length == 0)
                                {
                                    strRes = "0";
                                }
                                iItemID = Convert.ToInt64(strRes);
                                cmb = (DataGridViewComboBoxCell)dgvProducts[PDC.Location, i];
                                foreach (MyItem objLocation in cmb.Items)
                                {
                                    if (objLocation.MyLong == iItemID)
                                    {
                                        cmb.Value = objLocation;
                                        break;
                                    }
                                }
                            }
                            //ledger
                            {
                                // Ledger uses the same lookup, but a ledger missing from the
                                // cell's items is not left blank when it can be added, as the next
                                // block shows.
                                strRes = dtItem.Rows[i]["iSaleReturnDRLedgerID"].ToString();
                                if (strRes.Length == 0)
                                {
                                    strRes = "0";
                                }
                                iItemID = Convert.ToInt64(strRes);
                                cmb = (DataGridViewComboBoxCell)dgvProducts[PDC.Ledger, i];
                                bool bolFound = false;
                                foreach (MyItem objLedger in cmb.Items)
                                {
                                    if (objLedger.MyLong == iItemID)
                                    {
                                        cmb.Value = objLedger;
                                        bolFound = true;
                                        break;
                                    }
                                }

                                if (!bolFound)
                                {
                                    // A ledger that is not in the cell's list is built from its
                                    // stored id and name. It is appended to the column's shared
                                    // list, so the combo cell accepts it as its value.
                                    MyItem objEval = DocumentMethods.GetRowLevelLedgerDataElement(iItemID, dtItem.Rows[i]["vLedgerName"].ToString());

                                    var objLedgers = colDocLedger.DataSource as List<MyItem>;

                                    // When the column's DataSource is not a List<MyItem>, nothing
                                    // is appended and the ledger cell stays unset.
                                    if (objLedgers != null)
                                    {
                                        objLedgers.Add(objEval);
                                        cmb.Value = objEval;
                                    }
                                }
                            }
                        }
                    }
                    //define default cell values
                    SetDGVProductDefaultCellValue(dgvProducts.NewRowIndex);
                }
                //if show qty total calculate
                if (_bolShowQtyTotal)
                {
                    // Sums dMainQty across the loaded item lines. With no rows, Compute returns
                    // DBNull and the label shows 0. For example, 2.5 + 1.25 shows as 3.75, and the
                    // result is rounded to three decimals.
                    object objQtySum = dtItem.Compute("SUM(dMainQty)", "");
                    dRes = objQtySum == DBNull.Value ? 0 : Math.Round(Convert.ToDouble(objQtySum), 3);
                    lblQtyTotal.Text = dRes.ToString();
                }

                //DiscountsTax
                bld.Length = 0;
                // A left outer join keeps discount and tax lines that have no ledger; their
                // iLedgerID arrives empty and is handled below.
                bld.AppendLine("SELECT SRDT.iSL, ");
                bld.AppendLine("       SRDT.dPercent, ");
                bld.AppendLine("       SRDT.cPlusMinus, ");
                bld.AppendLine("       SRDT.dAmount, ");
                bld.AppendLine("       SRDT.iLedgerID, ");
                bld.AppendLine("       GL.vLedgerName, ");
                bld.AppendLine("       SRDT.vDescription ");
                bld.AppendLine("FROM   SaleReturnDiscountTax AS SRDT LEFT OUTER JOIN ");
                bld.AppendLine("       GLedger AS GL ON SRDT.iLedgerID = GL.iLedgerID ");
                bld.AppendLine("WHERE  iDocNo = @iDocNo ORDER BY iSL");
                strRes = bld.ToString();
                cmd.CommandText = strRes;
                dtItem = null;
                // The previous item table is replaced; the same command runs with the new text and
                // the unchanged @iDocNo.
                dtItem = dbHandler.GetInitedDataTableObject(cmd, true);
                if (dtItem.Rows.Count > 0)
                {
                    // As with products, rows are pre-created and filled by index in iSL order.
                    dgvDiscountTax.Rows.Add(dtItem.Rows.Count);
                    for (int i = 0; i < dtItem.Rows.Count; i++)
                    {
                        //sl
                        dgvDiscountTax.Rows[i].Cells[DTC.SL].Value = dtItem.Rows[i]["iSL"];
                        //percent
                        dgvDiscountTax.Rows[i].Cells[DTC.Percent].Value = dtItem.Rows[i]["dPercent"];
                        //sign
                        dgvDiscountTax.Rows[i].Cells[DTC.PlusMinus].Value = dtItem.Rows[i]["cPlusMinus"];
                        //amount
                        dgvDiscountTax.Rows[i].Cells[DTC.Amount].Value = dtItem.Rows[i]["dAmount"];
                        //ledger
                        if (dtItem.Rows[i]["iLedgerID"].ToString().Length == 0)
                        {
                            // A line with no ledger shows "Cash Discount" when its sign is "-" and
                            // "Not Applicable" otherwise, both with id 0.
                            if (dtItem.Rows[i]["cPlusMinus"].ToString() == "-")
                            {
                                objItem = new MyItem("Cash Discount", 0);
                            }
                            else
                            {
                                objItem = new MyItem("Not Applicable", 0);
                            }
                        }
                        else
                        {
                            iItemID = Convert.ToInt64(dtItem.Rows[i]["iLedgerID"]);
                            strRes = dtItem.Rows[i]["vLedgerName"].ToString();
                            objItem = new MyItem(strRes, iItemID);
                        }
                        dgvDiscountTax.Rows[i].Cells[DTC.Ledger].Value = objItem;
                        //description
                        dgvDiscountTax.Rows[i].Cells[DTC.Description].Value = dtItem.Rows[i]["vDescription"];

                        // Only a sign of exactly "+" gets the default colour. "-" and any other
                        // value get the alternate colour.
                        if (dtItem.Rows[i]["cPlusMinus"].ToString() == "+")
                        {
                            dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                        }
                        else
                        {
                            dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = _theme.GridAltRowColor;
                        }
                    }
                }

                //Terms
                bld.Length = 0;
                // An inner join here means a term line whose ledger has no GLedger row is not
                // shown.
                bld.AppendLine("SELECT SRTR.iSL, ");
                bld.AppendLine("       SRTR.dPercent, ");
                bld.AppendLine("       SRTR.dAmount, ");
                bld.AppendLine("       SRTR.iLedgerID, ");
                bld.AppendLine("       GL.vLedgerName, ");
                bld.AppendLine("       SRTR.vDescription ");
                bld.AppendLine("FROM   SaleReturnTerms SRTR INNER JOIN GLedger GL ");
                bld.AppendLine("       ON (SRTR.iLedgerID = GL.iLedgerID) ");
                bld.AppendLine("WHERE iDocNo = @iDocNo ORDER BY iSL");

                strRes = bld.ToString();
                cmd.CommandText = strRes;
                dtItem = null;
                dtItem = dbHandler.GetInitedDataTableObject(cmd, true);

                if (dtItem.Rows.Count > 0)
                {
                    dgvTermDetails.Rows.Add(dtItem.Rows.Count);
                    for (int i = 0; i < dtItem.Rows.Count; i++)
                    {
                        //sl
                        dgvTermDetails.Rows[i].Cells[TDC.SL].Value = dtItem.Rows[i]["iSL"];
                        //plus minus && percent && absolute amount
                        dRes = Convert.ToDouble(dtItem.Rows[i]["dAmount"]);
                        // The sign column comes from the stored amount's sign. For example, an
                        // amount of -12.5 with a percent of -2 shows as MinusCr with percent 2 and
                        // amount "12.50", while an amount of 0 counts as PlusDr.
                        if (dRes >= 0)
                        {
                            dgvTermDetails.Rows[i].Cells[TDC.Sign].Value = TermSign.PlusDr;
                            dgvTermDetails.Rows[i].Cells[TDC.Percent].Value = dtItem.Rows[i]["dPercent"];
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Value = dRes.ToString("0.00");
                        }
                        else
                        {
                            // Negative lines are shown as absolute values beside the MinusCr sign,
                            // so the grid never shows negative figures for terms.
                            dRes = Math.Abs(dRes);
                            dgvTermDetails.Rows[i].Cells[TDC.Sign].Value = TermSign.MinusCr;
                            dgvTermDetails.Rows[i].Cells[TDC.Percent].Value = Math.Abs(Convert.ToDouble(dtItem.Rows[i]["dPercent"]));
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Value = dRes.ToString("0.00");
                        }
                        //ledger
                        iItemID = Convert.ToInt64(dtItem.Rows[i]["iLedgerID"]);
                        // Each term's ledger cell gets a MyItem built from the stored id and name;
                        // no lookup against the combo's items is made.
                        strRes = dtItem.Rows[i]["vLedgerName"].ToString();
                        objItem = new MyItem(strRes, iItemID);
                        dgvTermDetails.Rows[i].Cells[TDC.Ledger].Value = objItem;
                        //description
                        dgvTermDetails.Rows[i].Cells[TDC.Description].Value = dtItem.Rows[i]["vDescription"];
                    }
                }

                //define default cell values
                SetDGVTermDefaultCellValue(dgvTermDetails.NewRowIndex);

                // Releases the last query table before the tab loaders run.
                dtItem = null;

                // The additional and journal tabs' Tags mark which document each holds. They are
                // reset to 0 here so that opening either tab later loads this document.
                tbpAdditional.Tag = 0;
                // After these two lines, both tabs count as not yet loaded for this document, so a
                // later tab switch can tell it must load.
                tbpJournal.Tag = 0;
                // Only the currently visible tab is loaded now, and the other tab keeps Tag 0
                // until it is opened.
                if (tabControl.SelectedTab == tbpJournal)
                {
                    DocumentMethods.SetReadModeJournalViewData(dgvJournalView, JDC, dbHandler, iDocNo, DocumentType.SaleReturn, true);
                    // The Tag is set only after a load that did not throw, so a failed load leaves
                    // the tab marked as unloaded.
                    tbpJournal.Tag = iDocNo;
                }
                else if (tabControl.SelectedTab == tbpAdditional)
                {
                    // Rebuilds the additional-data columns, cleared above, for this document from
                    // the stored template id.
                    DocumentMethods.InitDynamicFieldForExisting(
                        dgvfiAdditionalData,
                        dbHandler,
                        _iAdditionalDataTemplateID,
                        iDocNo,
                        DocumentType.SaleReturn,
                        true);
                    tbpAdditional.Tag = iDocNo;
                }
            }
            finally
            {
                // Any exception from the reads or conversions above is not caught here; it is
                // passed to the caller after the handler is disposed.
                if (dbHandler != null)
                {
                    dbHandler.Dispose();
                }
            }
        }

        #endregion

        #endregion
    }
}
