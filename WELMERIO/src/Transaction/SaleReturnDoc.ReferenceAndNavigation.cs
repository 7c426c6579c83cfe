/*
 * Fills the sale return form from an existing sale, and moves between documents of the form's own
 * list. SetReferenceDocData takes the first header row found for a document number and fills the
 * header controls from it. It then reads the sold items, the per-item discounts and taxes, the
 * document-level discount/tax rows and the terms, and fills the four grids from them. While it
 * runs, the form mode is switched to ReadRecord and restored afterwards. NavigateRecord builds a
 * TOP 1 query relative to the iShowID in txtDocNo, hands the row it finds to SetReadModeData and
 * shows the row's position. Both methods open their own DBH handle, and they show and log errors
 * through Msg and Program.LogEvent without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region Private Methods


        #region SetReferenceDocData

        /// <summary>
        /// Retrieves data for the specified reference document number and sets it to the respective boxes or grid view.
        /// </summary>
        private void SetReferenceDocData(Int64 iDocNo)
        {
            String strCurSQL;
            String strUnitName;
            Shared.SQLClient.DBH dbh;
            DataTable dt;
            DataGridViewRow oDGVRow;
            DataView dvDetails;
            DataGridViewComboBoxCell oDGVCombo;
            DataGridViewComboBoxCell oDGVComboMainUnit, oDGVComboAdjUnit;
            List<LIDataRow> llidrs;
            LIDataCollection lidcDisc;
            LIDataCollection lidcTax;
            FormMode fmCurrent;
            MyItem miLedger;
            MyItem oMyItem;
            Int64 iMyLong;
            double dMRP, dAvgMRP;
            Boolean bolMainUnitIsPrimary;
            bool batchable;
            ProductBatchTransaction prbt;

            // The current mode is saved and ReadRecord is set for the whole load. The outer
            // finally puts the saved mode back, also on the early return for a missing document
            // and after an exception.
            fmCurrent = _fmCurrentFormMode;
            _fmCurrentFormMode = FormMode.ReadRecord;

            try
            {
                // This one handle serves every query below and the GetProductBatchTransaction
                // call. The inner finally disposes it before the outer finally restores the mode.
                dbh = new Shared.SQLClient.DBH(true);
                try
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    // The header query numbers all DOC_DATA rows by iShowID and counts them before
                    // filtering on iDocNo, so SL and TOTAL give the document's position in the
                    // whole list. The text is then passed through GetRefDocNevigationDataSQL, and
                    // its result is what runs.
                    sb.AppendLine("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( ");
                    sb.AppendLine("SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ");
                    sb.AppendFormat("WHERE iDocNo = {0}", iDocNo);

                    strCurSQL = sb.ToString();

                    strCurSQL = GetRefDocNevigationDataSQL(strCurSQL);

                    DataTable dtUser = dbh.GetInitedDataTableObject(strCurSQL, true);

                    // A null or empty result ends the load after a warning. The grids and boxes
                    // keep whatever they showed before, and both finally blocks still run.
                    if (dtUser == null || dtUser.Rows.Count == 0)
                    {
                        Msg.ShowWarning("The requested document could not be found");
                        return;
                    }

                    //Job Process
                    strCurSQL = dtUser.Rows[0]["iJPDocNo"].ToString().Trim();
                    // A non-empty iJPDocNo shows the job process billing. Tag keeps the number,
                    // and both numbers are zero-padded to five digits: iJPDocNo 42 with iJODocNo 7
                    // gives "P00042/J00007 is billed". iJODocNo is converted directly, so it must
                    // hold a number whenever iJPDocNo does, or the catch below ends the load.
                    if (strCurSQL.Length > 0)
                    {
                        iMyLong = Convert.ToInt64(strCurSQL);
                        chkJobProcessBilled.Tag = iMyLong;
                        strCurSQL = "P" + iMyLong.ToString("00000");

                        iMyLong = Convert.ToInt64(dtUser.Rows[0]["iJODocNo"].ToString().Trim());
                        strCurSQL = strCurSQL + "/J" + iMyLong.ToString("00000") + " is billed";
                        chkJobProcessBilled.Text = strCurSQL;
                        chkJobProcessBilled.Checked = true;
                        chkJobProcessBilled.Visible = true;
                        lblOrder.Visible = true;
                    }
                    else
                    {
                        // Only visibility changes here; the check box's Tag, Text and Checked are
                        // left as they were.
                        chkJobProcessBilled.Visible = false;
                        lblOrder.Visible = false;
                    }

                    //DFM and DDL Ledgers
                    if (_bolDocLevelLedgerEnabled)
                    {
                        // From here strCurSQL is a scratch string for column values, not only SQL.
                        // Each ledger box gets the ID in Text3 and the name in Text1 with Text2
                        // cleared; the party tag and party ledger below follow the same pattern.
                        strCurSQL = dtUser.Rows[0]["iCRLedgerID"].ToString().Trim();
                        rcmbDocumentLedger.Text3 = strCurSQL;
                        strCurSQL = dtUser.Rows[0]["vSaleCRLedger"].ToString().Trim();
                        rcmbDocumentLedger.Text1 = strCurSQL;
                        rcmbDocumentLedger.Text2 = "";
                    }

                    //Party Tag
                    if (_bolPartyTagEnabled)
                    {
                        strCurSQL = dtUser.Rows[0]["vPartyFullName"].ToString().Trim();
                        if (strCurSQL.Length == 0)
                        {
                            // An empty party name shows as "*Not Applicable", and an empty
                            // iPartyID is stored as "0", so Text3 never holds an empty ID.
                            strCurSQL = "*Not Applicable";
                        }
                        rcmbPartyTag.Text1 = strCurSQL;
                        rcmbPartyTag.Text2 = "";

                        strCurSQL = dtUser.Rows[0]["iPartyID"].ToString().Trim();
                        if (strCurSQL.Length == 0)
                        {
                            rcmbPartyTag.Text3 = "0";
                        }
                        else
                        {
                            rcmbPartyTag.Text3 = strCurSQL;
                        }
                    }

                    //Party Ledger
                    strCurSQL = dtUser.Rows[0]["iDRLedgerID"].ToString().Trim();
                    // Unlike the tag and the document ledger, the party ledger is filled whatever
                    // the settings. ReadOnlyMode then locks it to the referenced sale's ledger.
                    rcmbPartyLedger.Text3 = strCurSQL;
                    strCurSQL = dtUser.Rows[0]["vSaleDRLedger"].ToString().Trim();
                    rcmbPartyLedger.Text1 = strCurSQL;
                    rcmbPartyLedger.Text2 = "";

                    rcmbPartyLedger.ReadOnlyMode = true;

                    strCurSQL = dtUser.Rows[0]["vPartyLedgerType"].ToString().Trim();
                    // TagInt1 becomes 1 only for the trimmed types "Debtor" and "Creditor",
                    // compared exactly and case-sensitively; "Cash" or an empty type gives 0.
                    rcmbPartyLedger.TagInt1 = (strCurSQL == "Debtor" || strCurSQL == "Creditor") ? 1 : 0;

                    lblUpdatePartyGSTIN.Visible = false;

                    //Document Taxation Type
                    DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtUser.Rows[0]["vGSTInvoiceType"].ToString());
                    // Invoice type and place of supply are passed untrimmed to the DocumentMethods
                    // helpers along with their labels. The form type and remarks are copied as
                    // stored.
                    DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtUser.Rows[0]["vGSTPoS"].ToString());
                    txtTaxFormType.Text = dtUser.Rows[0]["vFormType"].ToString();

                    txtRemarks.Text = dtUser.Rows[0]["vRemarks"].ToString();

                    // iLocationID is read even when the setting is off, but it is only applied
                    // when document-level location is on. An empty value is looked up as ID 0, so
                    // Convert.ToInt64 never sees an empty string.
                    strCurSQL = dtUser.Rows[0]["iLocationID"].ToString().Trim();
                    if (_bolDocLevelLocation)
                    {
                        if (strCurSQL.Length == 0)
                        {
                            cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, Convert.ToInt64(0));
                        }
                        else
                        {
                            cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, Convert.ToInt64(strCurSQL));
                        }
                    }

                    // The agent follows the same rule as location: an empty iAgentID selects the
                    // entry for ID 0, and only with document-level agents on.
                    strCurSQL = dtUser.Rows[0]["iAgentID"].ToString().Trim();
                    if (_bolDocLevelAgent)
                    {
                        if (strCurSQL.Length == 0)
                        {
                            cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, Convert.ToInt64(0));
                        }
                        else
                        {
                            cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, Convert.ToInt64(strCurSQL));
                        }
                    }

                    // The stored flag is turned into display text first. _bolInclusiveTaxDocument
                    // is true only when that text is exactly "Tax Inclusive", so the label and the
                    // flag always agree.
                    strCurSQL = dtUser.Rows[0]["bolInclusiveTax"].ToString();
                    strCurSQL = DocDBOperation.GetTaxInclusiveExclusiveIndicatorString(strCurSQL);
                    lblTaxInclusiveExclusiveIndicator.Text = strCurSQL;

                    _bolInclusiveTaxDocument = (strCurSQL == "Tax Inclusive");

                    //total data
                    lblProdValueTotal.Text = String.Format("{0:0.00}", dtUser.Rows[0]["dTotalProductValue"]);
                    // These totals, like the product value above, come from the stored header and
                    // are not recomputed from the grid. They are shown with two decimals, so
                    // 1234.5 shows "1234.50".
                    lblDiscountTotalAmount.Text = String.Format("{0:0.00}", dtUser.Rows[0]["dDiscountTotal"]);
                    lblTaxTotalAmount.Text = String.Format("{0:0.00}", dtUser.Rows[0]["dTaxTotal"]);
                    lblTermTotalAmount.Text = String.Format("{0:0.00}", dtUser.Rows[0]["dTermTotal"]);
                    lblNetBalanceAmount.Text = String.Format("{0:0.00}", dtUser.Rows[0]["dNetBalance"]);

                    //grid data
                    //products
                    dgvProducts.Rows.Clear();
                    // The grids and the additional-data columns are emptied before refilling, so
                    // no row of a previously shown document stays, and tbpAdditional.Tag goes back
                    // to 0.
                    dgvDiscountTax.Rows.Clear();
                    dgvTermDetails.Rows.Clear();
                    dgvJournalView.Rows.Clear();
                    dgvfiAdditionalData.Columns.Clear();
                    tbpAdditional.Tag = 0;

                    // Setting Length to 0 lets the builder be reused for the item query. Items
                    // come ordered by iSL, so grid row i follows the item serial order.
                    sb.Length = 0;
                    sb.AppendLine("SELECT * ");
                    sb.AppendLine("FROM VW_SaleItems");
                    sb.AppendLine("WHERE iDocNo = @iDocNo");
                    sb.AppendLine("ORDER BY iSL");

                    strCurSQL = sb.ToString();
                    SqlCommand sqlCom = new SqlCommand(strCurSQL);
                    // The document number is passed to the item view as a BigInt parameter.
                    sqlCom.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                    dt = dbh.GetInitedDataTableObject(sqlCom, true);

                    // With no items, dgvProducts keeps only its new row, and
                    // SetDGVProductDefaultCellValue is not called.
                    if (dt.Rows.Count > 0)
                    {
                        // Adding all rows in one call makes grid row i line up with data row i;
                        // the grid's new row follows them at NewRowIndex.
                        dgvProducts.Rows.Add(dt.Rows.Count);
                        string strMainUnitName, strSecUnitName;

                        //products
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Both unit names are reset for each item, so the unit matching below
                            // cannot pick up the previous item's secondary unit name.
                            strMainUnitName = "";
                            strSecUnitName = "";

                            dgvProducts.Rows[i].Cells[PDC.SL].Value = dt.Rows[i]["iSL"];
                            dgvProducts.Rows[i].Cells[PDC.BarcodeSearch].Value = dt.Rows[i]["vBarcode"];

                            // An empty iLocationID becomes 0. The first combo entry whose MyLong
                            // matches is selected; with no match the cell value is left unset,
                            // which the batch branch below reads as null.
                            strCurSQL = dt.Rows[i]["iLocationID"].ToString();
                            if (strCurSQL.Length == 0)
                            {
                                strCurSQL = "0";
                            }

                            iMyLong = Convert.ToInt64(strCurSQL);
                            oDGVCombo = (DataGridViewComboBoxCell)dgvProducts[PDC.Location, i];
                            foreach (MyItem myI in oDGVCombo.Items)
                            {
                                if (myI.MyLong == iMyLong)
                                {
                                    oDGVCombo.Value = myI;
                                    break;
                                }
                            }

                            //Product with Batch Info
                            iMyLong = Convert.ToInt64(dt.Rows[i]["iItemCode"]);

                            strCurSQL = dt.Rows[i]["vItemFullName"].ToString();

                            // The product cell gets a MyItem holding name and item code, with the
                            // Stockable and Batchable flags in its dictionary. It is built before
                            // the batch branch because that branch passes its code and name on.
                            oMyItem = new MyItem(strCurSQL, iMyLong);
                            oMyItem.SetDictionaryValue("Stockable", dt.Rows[i]["bolStockable"]);
                            oMyItem.SetDictionaryValue("Batchable", dt.Rows[i]["bolBatchEnabled"]);


                            // With document batches on, Batchable is stored again as a converted
                            // bool, replacing the raw column value set above.
                            if (_bolDocumentBatchEnabled)
                            {
                                batchable = Convert.ToBoolean(dt.Rows[i]["bolBatchEnabled"]);
                                oMyItem.SetDictionaryValue("Batchable", batchable);

                                // For a batch-enabled item the batch rows are loaded, and the
                                // location, quantity, main unit and adjustment cells become
                                // read-only in the theme's read-only colour.
                                if (batchable)
                                {
                                    DataGridViewCell dgvCLocation = dgvProducts.Rows[i].Cells[PDC.Location];
                                    DataGridViewCell dgvCQuantityMain = dgvProducts.Rows[i].Cells[PDC.QuantityValue];
                                    DataGridViewCell dgvCMainUnit = dgvProducts.Rows[i].Cells[PDC.MainUnit];
                                    DataGridViewCell dgvCQuantityAdj = dgvProducts.Rows[i].Cells[PDC.AdjustmentValue];
                                    DataGridViewCell dgvCRate = dgvProducts.Rows[i].Cells[PDC.Rate];
                                    DataGridViewCell dgvCProductValue = dgvProducts.Rows[i].Cells[PDC.ProductValue];

                                    // The location cell holds null when the sale's location is no
                                    // longer in the list (deleted); the batches are then read with
                                    // location 0, no location.
                                    miLedger = dgvCLocation.Value as MyItem; //null value also can be received
                                    // The sale is taken as entered in the primary unit when the
                                    // two unit names match. Primary "Box" with main "Box" gives
                                    // true; main "Piece" gives false.
                                    bolMainUnitIsPrimary = dt.Rows[i]["vPUnitName"].ToString() == dt.Rows[i]["vMUnitName"].ToString();
                                    // The batch rows read are the referenced sale's own.
                                    prbt = DocumentMethods.GetProductBatchTransaction(dbh, iDocNo, DocumentType.Sale, oMyItem.MyLong, oMyItem.MyString, miLedger == null ? 0 : miLedger.MyLong, _bolBatchLevelRate, _bolBatchLevelMRP, i + 1, dgvCQuantityMain, Convert.ToDouble(dt.Rows[i]["dMainQty"]), Convert.ToDouble(dt.Rows[i]["dAdjQty"]), Convert.ToDouble(dt.Rows[i]["dProductValue"]), Convert.ToDouble(dt.Rows[i]["dRate"]), bolMainUnitIsPrimary, -1, _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount);

                                    // Each loaded batch row's TranID is set to 0, so the rows
                                    // carry no link to the sale's transaction IDs.
                                    foreach (BatchRow br in prbt.BatchRows)
                                    {
                                        br.TranID = 0;
                                    }

                                    // The batch set is kept on the Tag of the quantity cell, the
                                    // same cell passed to GetProductBatchTransaction.
                                    dgvCQuantityMain.Tag = prbt;

                                    dgvCLocation.Style.BackColor = _theme.GridCellColorReadOnly;
                                    dgvCLocation.ReadOnly = true;
                                    dgvCQuantityMain.Style.BackColor = _theme.GridCellColorReadOnly;
                                    dgvCQuantityMain.ReadOnly = true;
                                    dgvCMainUnit.Style.BackColor = _theme.GridCellColorReadOnly;
                                    dgvCMainUnit.ReadOnly = true;
                                    dgvCQuantityAdj.Style.BackColor = _theme.GridCellColorReadOnly;
                                    dgvCQuantityAdj.ReadOnly = true;

                                    // Rate and product value are locked only when batches carry
                                    // their own rate; otherwise they stay editable.
                                    if (_bolBatchLevelRate)
                                    {
                                        dgvCRate.Style.BackColor = _theme.GridCellColorReadOnly;
                                        dgvCRate.ReadOnly = true;
                                        dgvCProductValue.Style.BackColor = _theme.GridCellColorReadOnly;
                                        dgvCProductValue.ReadOnly = true;
                                    }
                                }
                            }

                            // The product cell is set here, before oMyItem is reused below for the
                            // unit entries.
                            dgvProducts.Rows[i].Cells[PDC.Product].Value = oMyItem;
                            dgvProducts.Rows[i].Cells[PDC.MRP].Value = dt.Rows[i]["dMRP"];
                            dgvProducts.Rows[i].Cells[PDC.QuantityValue].Value = dt.Rows[i]["dMainQty"];

                            // Each row's unit combos are filled from that item's own units. The
                            // primary unit goes first with ConvF 1, so Items[0] is always the
                            // primary unit.
                            oDGVComboMainUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, i];
                            oDGVComboAdjUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.AdjustmentUnit, i];

                            strMainUnitName = dt.Rows[i]["vPUnitName"].ToString();
                            iMyLong = Convert.ToInt64(dt.Rows[i]["iItemPUnitCode"]);
                            oMyItem = new MyItem(strMainUnitName, iMyLong);
                            oMyItem.SetDictionaryValue("ConvF", 1);
                            oDGVComboMainUnit.Items.Add(oMyItem);
                            oDGVComboAdjUnit.Items.Add(oMyItem);

                            iMyLong = Convert.ToInt64(dt.Rows[i]["iItemSUnitCode"]);
                            // A secondary unit is added only when its code differs from the
                            // primary. Primary code 5 and secondary code 9 with factor 12 give two
                            // entries, the second with ConvF 12; equal codes give one entry, and
                            // Items[1] does not exist.
                            if (oMyItem.MyLong != iMyLong)
                            {
                                strSecUnitName = dt.Rows[i]["vSUnitName"].ToString();
                                oMyItem = new MyItem(strSecUnitName, iMyLong);
                                oMyItem.SetDictionaryValue("ConvF", Convert.ToDouble(dt.Rows[i]["dUnitConvFactor"]));

                                oDGVComboMainUnit.Items.Add(oMyItem);
                                oDGVComboAdjUnit.Items.Add(oMyItem);
                            }

                            // The saved main unit is matched by name against the two entries. If
                            // it matches neither, the combo stays without a value and only a
                            // warning is logged.
                            strUnitName = dt.Rows[i]["vMUnitName"].ToString();
                            if (strUnitName.Equals(strMainUnitName))    //documents are most but not always, generated with primary unit as main unit
                            {
                                oDGVComboMainUnit.Value = oDGVComboMainUnit.Items[0];
                            }
                            else if (strUnitName.Equals(strSecUnitName))
                            {
                                oDGVComboMainUnit.Value = oDGVComboMainUnit.Items[1];
                            }
                            else
                            {
                                Program.LogEvent("Could not found the user selected main unit for the sold items\r\n\r\n" +
                                    "If this warning occurs then the program should be updated to not to store unit codes for sold items " +
                                    "rather it could store whether primary or secondary unit is selected, although this could also cause " +
                                    "problem if primary and secondary unit is changed to same type.", REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                            }

                            // The adjustment unit is matched by name the same way, and an
                            // unmatched name likewise leaves that combo without a value.
                            strUnitName = dt.Rows[i]["vAdjUnitName"].ToString();
                            if (strUnitName.Equals(strMainUnitName))    //documents are most but not always, generated with primary unit as main unit
                            {
                                oDGVComboAdjUnit.Value = oDGVComboAdjUnit.Items[0];
                            }
                            else if (strUnitName.Equals(strSecUnitName))
                            {
                                oDGVComboAdjUnit.Value = oDGVComboAdjUnit.Items[1];
                            }
                            else
                            {
                                Program.LogEvent("Could not found the user selected adjustment unit for the sold items\r\n\r\n" +
                                    "If this warning occurs then the program should be updated to not to store unit codes for sold items " +
                                    "rather it could store whether primary or secondary unit is selected, although this could also cause " +
                                    "problem if primary and secondary unit is changed to same type.", REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                            }

                            // Quantities, rate, values, discounts, taxable value, tax and net are
                            // copied as stored, without recalculation.
                            dgvProducts.Rows[i].Cells[PDC.AdjustmentValue].Value = dt.Rows[i]["dAdjQty"];
                            dgvProducts.Rows[i].Cells[PDC.Rate].Value = dt.Rows[i]["dRate"];
                            dgvProducts.Rows[i].Cells[PDC.ProductValue].Value = dt.Rows[i]["dProductValue"];

                            dgvProducts.Rows[i].Cells[PDC.CashDiscPercent].Value = dt.Rows[i]["dCashDiscPercent"];
                            dgvProducts.Rows[i].Cells[PDC.CashDiscAmount].Value = dt.Rows[i]["dCashDiscAmount"];

                            dgvProducts.Rows[i].Cells[PDC.Discount].Value = dt.Rows[i]["dDiscountTotal"];

                            dgvProducts.Rows[i].Cells[PDC.Taxable].Value = dt.Rows[i]["dTaxableValue"];
                            dgvProducts.Rows[i].Cells[PDC.Tax].Value = dt.Rows[i]["dTaxTotal"];
                            dgvProducts.Rows[i].Cells[PDC.Net].Value = dt.Rows[i]["dNetTotal"];

                            dgvProducts.Rows[i].Cells[PDC.Description].Value = dt.Rows[i]["vDescription"];

                            // The agent and the sale credit ledger combos use the same lookup as
                            // location: an empty ID becomes 0, and the first MyItem with that
                            // MyLong is selected.
                            strCurSQL = dt.Rows[i]["iAgentID"].ToString();
                            if (strCurSQL.Length == 0)
                            {
                                strCurSQL = "0";
                            }

                            iMyLong = Convert.ToInt64(strCurSQL);
                            oDGVCombo = (DataGridViewComboBoxCell)dgvProducts[PDC.Agent, i];
                            foreach (MyItem myI in oDGVCombo.Items)
                            {
                                if (myI.MyLong == iMyLong)
                                {
                                    oDGVCombo.Value = myI;
                                    break;
                                }
                            }

                            strCurSQL = dt.Rows[i]["iSaleCRLedgerID"].ToString();
                            if (strCurSQL.Length == 0)
                            {
                                strCurSQL = "0";
                            }
                            iMyLong = Convert.ToInt64(strCurSQL);
                            oDGVCombo = (DataGridViewComboBoxCell)dgvProducts[PDC.Ledger, i];
                            foreach (MyItem myI in oDGVCombo.Items)
                            {
                                if (myI.MyLong == iMyLong)
                                {
                                    oDGVCombo.Value = myI;
                                    break;
                                }
                            }
                        }

                        // Once all data rows are in place, SetDGVProductDefaultCellValue is
                        // applied to the grid's empty new row.
                        SetDGVProductDefaultCellValue(dgvProducts.NewRowIndex);
                    }

                    //discount and taxation
                    DataTable dtDisc = dbh.GetInitedDataTableObject(String.Format(
                        "SELECT * FROM SaleDiscounts WHERE iDocNo={0};", iDocNo), true);
                    // All discount and tax detail rows of the document are read once here. The
                    // loop below filters them per item in memory by iItemSL.
                    DataTable dtTax = dbh.GetInitedDataTableObject(String.Format(
                        "SELECT * FROM SaleTaxes WHERE iDocNo={0};", iDocNo), true);

                    // The taxable base is product value minus total discount, taken from the
                    // displayed cells, e.g. 1000 - 50 = 950. It is not read from the stored
                    // Taxable column.
                    double dProd, dQty, dDisc, dTax, dTaxable;
                    // The loop stops at NewRowIndex, so the grid's new row gets no discount or tax
                    // collection.
                    for (int i = 0; i < dgvProducts.NewRowIndex; i++)
                    {
                        oDGVRow = dgvProducts.Rows[i];

                        dProd = Convert.ToDouble(oDGVRow.Cells[PDC.ProductValue].FormattedValue);
                        dQty = Convert.ToDouble(oDGVRow.Cells[PDC.QuantityValue].FormattedValue);
                        dDisc = Convert.ToDouble(oDGVRow.Cells[PDC.Discount].FormattedValue);
                        dTax = Convert.ToDouble(oDGVRow.Cells[PDC.Tax].FormattedValue);

                        dTaxable = dProd - dDisc;
                        dMRP = Convert.ToDouble(oDGVRow.Cells[PDC.MRP].FormattedValue);
                        // The average MRP is set equal to the row's MRP, and both go into the tax
                        // collection.
                        dAvgMRP = dMRP;

                        // The view keeps the discount rows whose iItemSL equals this grid row's
                        // SL, sorted by iSL, so each LIDataRow list is in serial order.
                        dvDetails = new DataView(dtDisc, "iItemSL=" +
                            oDGVRow.Cells[PDC.SL].FormattedValue, "iSL", DataViewRowState.CurrentRows);
                        llidrs = new List<LIDataRow>();
                        for (int j = 0; j < dvDetails.Count; j++)
                        {
                            // A discount row with an empty iLedgerID is taken as ledger 0.
                            llidrs.Add(new LIDataRow(
                                Convert.ToInt32(dvDetails[j]["iSL"]),   //Serial
                                Convert.ToDouble(dvDetails[j]["dPercent"]), //Percent
                                Convert.ToDouble(dvDetails[j]["dAmount"]),
                                Convert.ToInt64(dvDetails[j]["iLedgerID"].ToString().Length == 0 ? "0" : dvDetails[j]["iLedgerID"].ToString()),
                                dvDetails[j]["vBasedOn"].ToString()));
                        }
                        // The discount rows, together with the row's total discount, product value
                        // and quantity, form the collection kept on the Discount cell's Tag.
                        lidcDisc = new LIDataCollection(llidrs, dDisc, dProd, dQty);

                        oDGVRow.Cells[PDC.Discount].Tag = lidcDisc;

                        dvDetails = new DataView(dtTax, "iItemSL=" +
                            oDGVRow.Cells[PDC.SL].FormattedValue, "iSL", DataViewRowState.CurrentRows);
                        llidrs = new List<LIDataRow>();
                        for (int j = 0; j < dvDetails.Count; j++)
                        {
                            // Empty tax type and ledger IDs become 0. strCurSQL and strUnitName
                            // are only scratch strings here.
                            strCurSQL = dvDetails[j]["iTaxTypeID"].ToString();
                            if (String.IsNullOrEmpty(strCurSQL)) { strCurSQL = "0"; }

                            strUnitName = dvDetails[j]["iLedgerID"].ToString();
                            if (String.IsNullOrEmpty(strUnitName)) { strUnitName = "0"; }

                            llidrs.Add(new LIDataRow(
                                Convert.ToInt32(dvDetails[j]["iSL"]),   //Serial
                                Convert.ToDouble(dvDetails[j]["dPercent"]), //Percent
                                Convert.ToDouble(dvDetails[j]["dAmount"]),
                                Convert.ToInt64(strCurSQL), //tax type id
                                Convert.ToInt64(strUnitName), //Ledger ID
                                dvDetails[j]["vBasedOn"].ToString()));
                        }
                        // The tax collection holds the rows plus total tax, product value, taxable
                        // base and both MRP figures, and is kept on the Tax cell's Tag.
                        lidcTax = new LIDataCollection(llidrs, dTax, dProd, dTaxable, dMRP, dAvgMRP);
                        oDGVRow.Cells[PDC.Tax].Tag = lidcTax;
                    }

                    //discount and taxation
                    strCurSQL = "SELECT * FROM VW_SaleDiscountTax WHERE iDocNo = " + iDocNo.ToString() +
                        " ORDER BY iSL ASC;";
                    // Document-level discount and tax rows, in iSL order, fill dgvDiscountTax one
                    // to one.
                    dt = dbh.GetInitedDataTableObject(strCurSQL, true);
                    if (dt.Rows.Count > 0)
                    {
                        dgvDiscountTax.Rows.Add(dt.Rows.Count);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dgvDiscountTax.Rows[i].Cells[DTC.SL].Value = dt.Rows[i]["iSL"];
                            dgvDiscountTax.Rows[i].Cells[DTC.Percent].Value = dt.Rows[i]["dPercent"];
                            dgvDiscountTax.Rows[i].Cells[DTC.PlusMinus].Value = dt.Rows[i]["cPlusMinus"];
                            dgvDiscountTax.Rows[i].Cells[DTC.Amount].Value = dt.Rows[i]["dAmount"];
                            // A row without iLedgerID shows as "Cash Discount" with ID 0; any
                            // other row uses its own ledger ID and name.
                            if (dt.Rows[i]["iLedgerID"].ToString().Length == 0)
                            {
                                oMyItem = new MyItem("Cash Discount", 0);
                            }
                            else
                            {
                                iMyLong = Convert.ToInt64(dt.Rows[i]["iLedgerID"]);
                                strCurSQL = dt.Rows[i]["vLedgerName"].ToString();
                                oMyItem = new MyItem(strCurSQL, iMyLong);
                            }

                            dgvDiscountTax.Rows[i].Cells[DTC.Ledger].Value = oMyItem;
                            dgvDiscountTax.Rows[i].Cells[DTC.Description].Value = dt.Rows[i]["vDescription"];

                            // A row with "+" uses the default row colour and any other sign the
                            // alternate colour, so the two kinds of rows look different.
                            if (dt.Rows[i]["cPlusMinus"].ToString() == "+")
                            {
                                dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                            }
                            else
                            {
                                dgvDiscountTax.Rows[i].DefaultCellStyle.BackColor = _theme.GridAltRowColor;
                            }
                        }
                    }

                    //terms
                    strCurSQL = "SELECT * FROM VW_SaleTerms WHERE iDocNo = " + iDocNo.ToString() +
                        " ORDER BY iSL ASC;";
                    // Terms fill dgvTermDetails in iSL order. Every term row is expected to carry
                    // an iLedgerID, since it is converted directly.
                    dt = dbh.GetInitedDataTableObject(strCurSQL, true);
                    if (dt.Rows.Count > 0)
                    {
                        dgvTermDetails.Rows.Add(dt.Rows.Count);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dgvTermDetails.Rows[i].Cells[TDC.SL].Value = dt.Rows[i]["iSL"];
                            dgvTermDetails.Rows[i].Cells[TDC.Percent].Value = dt.Rows[i]["dPercent"];
                            // The amount is stored as text with two decimals, e.g. 12.5 becomes
                            // "12.50".
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Value = Convert.ToDouble(dt.Rows[i]["dAmount"]).ToString("0.00");
                            iMyLong = Convert.ToInt64(dt.Rows[i]["iLedgerID"]);
                            strCurSQL = dt.Rows[i]["vLedgerName"].ToString();
                            oMyItem = new MyItem(strCurSQL, iMyLong);
                            dgvTermDetails.Rows[i].Cells[TDC.Ledger].Value = oMyItem;
                            dgvTermDetails.Rows[i].Cells[TDC.Description].Value = dt.Rows[i]["vDescription"];
                        }
                    }

                    // Round Off Bottom Left
                    numRoundOffAmount.Text = "0.00";

                    // The round-off box starts at 0.00. With a round-off ledger configured,
                    // ShiftAutoRoundOffLedgerFromGridToNumberBox is called with the filled terms
                    // grid, the box and that ledger ID, so it must stay after the terms fill.
                    if (_iRoundOffLedgerID > 0)
                    {
                        gbRoundOff.Visible = true;
                        DocumentMethods.ShiftAutoRoundOffLedgerFromGridToNumberBox(dgvTermDetails, TDC, numRoundOffAmount, _iRoundOffLedgerID);
                    }
                    else
                    {
                        gbRoundOff.Visible = false;
                    }
                }
                finally
                {
                    // The handle is disposed here whether the load finished, returned early or
                    // threw, before the outer catch runs.
                    if (dbh != null) { dbh.Dispose(); }
                }
                return;
            }
            catch (Exception ex)
            {
                // The message is shown and logged, with the inner exception's message on a second
                // line of the log. Grids filled before the failure keep their partial content.
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                _fmCurrentFormMode = fmCurrent;
            }
        }

        #endregion SetReferenceDocData


        #region NavigateRecord

        /// <summary>
        /// Navigates data using specified direction.
        /// </summary>
        /// <param name="Rec">Specifies the direction.</param>
        private void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox)
        {
            try
            {
                // The wait cursor stays on for the query and the fill; the finally restores the
                // default cursor.
                Cursor.Current = Cursors.WaitCursor;
                long iPrVNo;
                // TryParse leaves iPrVNo at 0 when txtDocNo is empty or not a number. Next then
                // searches above iShowID 0, and Previous only finds iShowID values below 0.
                Int64.TryParse(txtDocNo.Text, out iPrVNo);

                String strQry;
                bool bolFirstORLastRecord = false;
                // MoveFirst needs no numbering: the lowest iShowID is always position 1, so SL is
                // set to 1 directly.
                if (Rec == RecordNavigation.MoveFirst)
                {
                    strQry = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM DOC_DATA ORDER BY iShowID";
                    bolFirstORLastRecord = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    // Next takes the rows after the current iShowID. The outer select is ordered
                    // by iShowID, so the TOP 1 row it returns is the immediate next one.
                    strQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  " +
                        "FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT " +
                        "WHERE iShowID > " + iPrVNo.ToString() + " ORDER BY iShowID";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    // Previous sorts descending so that TOP 1 is the nearest lower iShowID. SL is
                    // still numbered ascending over the whole table, so it gives the row's real
                    // position.
                    strQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                        " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT " +
                        "WHERE iShowID < " + iPrVNo.ToString() + " ORDER BY iShowID DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // The next row after the current iShowID is unioned with the overall last row,
                    // and the lower of the two is taken. Current 7 with rows 5, 8 and 12 gives 8;
                    // current 12 gives 12, which the equality check below treats as no movement.
                    strQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM " +
                    "( SELECT * FROM ( SELECT TOP 1 *" +
                    " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) NX " +
                    "WHERE iShowID > " + iPrVNo.ToString() + " ORDER BY iShowID ) NA UNION SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA ORDER BY iShowID DESC ) LA ) TT ORDER BY iShowID";

                    bolFirstORLastRecord = true;
                }
                else
                {
                    // Any other direction means move to the last row. With ascending numbering,
                    // its SL equals TOTAL.
                    strQry = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM " +
                    "( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ORDER BY iShowID DESC";
                    bolFirstORLastRecord = true;
                }

                // Every query text passes through GetDocNevigationDataSQL, and its result is what
                // runs.
                strQry = GetDocNevigationDataSQL(strQry);

                DataTable dt;
                // The handle is only needed for this one query, and the using block disposes it
                // before the form is filled.
                using (Shared.SQLClient.DBH dbh = new Shared.SQLClient.DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(strQry, true);
                }

                if (dt == null || dt.Rows.Count == 0)
                {
                    // Only first, last and next-or-last clear the display and hide Edit and Delete
                    // when nothing is found. An empty Next or Previous keeps the current document
                    // shown.
                    if (bolFirstORLastRecord)
                    {
                        lblNavigation.Text = "No Record Found";
                        txtDocNo.Text = "";
                        txtDocNo.Tag = null;
                        lblDocIDDisplay.Text = "";

                        FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
                    }

                    if (bolShowMessageBox)
                    {
                        // A positive iPrVNo means a document was shown, so the message says the
                        // end was reached in that direction.
                        if (iPrVNo > 0)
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

                Int64 iVoucherNo = Convert.ToInt64(dt.Rows[0]["iShowID"]);

                // Landing on the document already shown counts as no movement, e.g. MoveFirst
                // while on the first row. Nothing is reloaded and the position label is unchanged.
                if (iPrVNo == iVoucherNo)
                {
                    if (bolShowMessageBox)
                    {
                        if (iPrVNo > 0)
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

                // SetReadModeData gets the whole result table. The position label, such as "3 of
                // 10", is set only after it returns without throwing.
                SetReadModeData(dt);

                //calculate serial number
                lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                // Errors are always logged, but they appear in a dialog only when
                // bolShowMessageBox is set.
                if (bolShowMessageBox)
                {
                    Msg.ShowError(ex.Message);
                }

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion NavigateRecord


        #endregion Private Methods
    }
}
