/*
 * Loads a stored purchase document into the return form and moves the form between saved
 * documents. SetReferenceDocData reads one document's header by iDocNo, then its items, per-item
 * discount and tax rows, the discount/tax summary and the terms. It fills the form's labels,
 * combos and grids from these, and keeps per-item discount, tax and batch details as objects in
 * cell Tag properties. NavigateRecord builds a query that picks one row by iShowID in the
 * requested direction and hands it to SetReadModeData. Both pass their header SQL through a form
 * helper before running it. Both catch exceptions, show and log them, and do not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Text;

using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.License;

namespace WELMERIO.Forms.Transaction
{
  public partial class PurchaseReturnDoc : FormExtended
  {
    /// <summary>
    /// Fills every header control and the product, discount/tax and term grids from document
    /// iDocNo, running each query on one DBH opened for the whole load. The form mode is switched
    /// to ReadRecord for the duration and restored in finally, also when the document is missing or
    /// a query throws. Errors are shown and logged here, so callers never see an exception.
    /// </summary>
    private void SetReferenceDocData(long iDocNo)
    {
      string vValue;
      DataGridViewComboBoxCell cmbBox;
      MyItem itm, myAccount;

      long iID;
      bool bolSameUnit;

      LIDataCollection liVals;

      // The mode is saved before the switch so the finally block can put back whatever mode the
      // caller had, not a fixed one.
      FormMode CurrentMode = _fmCurrentFormMode;
      _fmCurrentFormMode = FormMode.ReadRecord;

      try
      {
        using (DBH dbh = new DBH(true))
        {
          StringBuilder sb = new StringBuilder();
          // The header query numbers all rows by iShowID and counts them before the iDocNo filter
          // is applied, so SL and TOTAL describe the document's place among all rows, not just the
          // one returned.
          sb.AppendLine("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( ");
          sb.AppendLine("SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ");
          sb.AppendFormat("WHERE iDocNo = {0}", iDocNo);

          String strSQL = sb.ToString();
          // The built text is handed to GetRefDocNevigationDataSQL, and only its return value is
          // executed.
          strSQL = GetRefDocNevigationDataSQL(strSQL);
          DataTable dtMain = dbh.GetInitedDataTableObject(strSQL, true);

          // Nothing below runs when the header is missing; the return still passes through
          // finally, so the form mode is restored.
          if (dtMain == null || dtMain.Rows.Count == 0)
          {
            Msg.ShowWarning("The requested document could not be found");
            return;
          }

          #region fill data in screen controls

          // Document-level ledger fields are filled only when that feature is on; Text3 takes the
          // ledger ID and Text1 the name.
          if (_bolDocLevelLedgerEnabled)
          {
            vValue = dtMain.Rows[0]["iDRLedgerID"].ToString().Trim();
            rcmbDocumentLedger.Text3 = vValue;

            vValue = dtMain.Rows[0]["vPurDRLedger"].ToString().Trim();
            rcmbDocumentLedger.Text1 = vValue;

            rcmbDocumentLedger.Text2 = "";
          }

          // An empty party name is shown as "*Not Applicable", and an empty party ID becomes "0",
          // so Text3 always holds a number.
          if (_bolPartyTagEnabled)
          {
            vValue = dtMain.Rows[0]["vPartyFullName"].ToString().Trim();
            if (vValue.Length == 0)
            {
              vValue = "*Not Applicable";
            }
            rcmbPartyTag.Text1 = vValue;
            rcmbPartyTag.Text2 = "";

            vValue = dtMain.Rows[0]["iPartyID"].ToString().Trim();
            if (vValue.Length == 0)
            {
              rcmbPartyTag.Text3 = "0";
            }
            else
            {
              rcmbPartyTag.Text3 = vValue;
            }
          }

          vValue = dtMain.Rows[0]["iCRLedgerID"].ToString().Trim();
          rcmbPartyLedger.Text3 = vValue;

          vValue = dtMain.Rows[0]["vPurCRLedger"].ToString().Trim();
          rcmbPartyLedger.Text1 = vValue;

          rcmbPartyLedger.Text2 = "";
          rcmbPartyLedger.ReadOnlyMode = true;

          vValue = dtMain.Rows[0]["vPartyLedgerType"].ToString().Trim();

          // TagInt1 flags whether the party ledger is of type Debtor or Creditor: "Creditor" gives
          // 1, any other type or an empty value gives 0.
          rcmbPartyLedger.TagInt1 = (
                          vValue == "Debtor"
                          || vValue == "Creditor")
                          ? 1 : 0;

          lblUpdatePartyGSTIN.Visible = false;

          DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, dtMain.Rows[0]["vGSTInvoiceType"].ToString());
          DocumentMethods.SetGSTPoSText(lblPointOfSupply, dtMain.Rows[0]["vGSTPoS"].ToString());

          txtTaxFormType.Text = dtMain.Rows[0]["vFormType"].ToString();

          SetRCMApplicable(MyCore.GetBool(dtMain.Rows[0]["bolRCMApplicable"]));

          txtRemarks.Text = dtMain.Rows[0]["vRemarks"].ToString();

          //Set selected location
          vValue = dtMain.Rows[0]["iLocationID"].ToString().Trim();

          if (_bolDocLevelLocation)
          {
            if (vValue.Length == 0)
            {
              //Set to default location
              cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, 0);
            }
            else
            {
              cmbLocation.SelectedIndex = MyItem.GetIndexOf(cmbLocation, Convert.ToInt64(vValue));
            }
          }

          //Set selected agent
          vValue = dtMain.Rows[0]["iAgentID"].ToString().Trim();

          if (_bolDocLevelAgent)
          {
            if (vValue.Length == 0)
            {
              //Set to default agent
              cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, 0);
            }
            else
            {
              cmbAgent.SelectedIndex = MyItem.GetIndexOf(cmbAgent, Convert.ToInt64(vValue));
            }
          }

          // The stored flag is turned into display text by DocDBOperation; the inclusive state is
          // then taken from that text, so the flag is true only when the text is exactly "Tax
          // Inclusive".
          vValue = dtMain.Rows[0]["bolInclusiveTax"].ToString();
          vValue = DocDBOperation.GetTaxInclusiveExclusiveIndicatorString(vValue);
          lblTaxInclusiveExclusiveIndicator.Text = vValue;
          _bolInclusiveTaxDocument = (vValue == "Tax Inclusive");

          // Totals are shown with two decimals, for example a stored 1250.5 appears as "1250.50".
          lblProdValueTotal.Text = String.Format("{0:0.00}", dtMain.Rows[0]["dTotalProductValue"]);
          lblDiscountTotalAmount.Text = String.Format("{0:0.00}", dtMain.Rows[0]["dDiscountTotal"]);
          lblTaxTotalAmount.Text = String.Format("{0:0.00}", dtMain.Rows[0]["dTaxTotal"]);
          lblTermTotalAmount.Text = String.Format("{0:0.00}", dtMain.Rows[0]["dTermTotal"]);
          lblNetBalanceAmount.Text = String.Format("{0:0.00}", dtMain.Rows[0]["dNetBalance"]);

          #endregion

          #region products

          // All four grids are emptied before refilling so rows from a previously shown document
          // cannot remain.
          dgvProducts.Rows.Clear();
          dgvDiscountTax.Rows.Clear();
          dgvTermDetails.Rows.Clear();
          dgvJournalView.Rows.Clear();

          // The additional-data grid loses its columns and the tab's Tag is reset to 0.
          dgvfiAdditionalData.Columns.Clear();
          tbpAdditional.Tag = 0;

          numRoundOffAmount.Text = "0.00";

          sb.Length = 0;
          sb.AppendLine("SELECT * FROM VW_PurchaseItems");
          sb.AppendLine("WHERE iDocNo = @iDocNo");
          sb.AppendLine("ORDER BY iSL");
          vValue = sb.ToString();

          // The item query is parameterised on @iDocNo; rows come back ordered by iSL so grid row
          // r matches item r.
          SqlCommand sqlCmd = new SqlCommand(vValue);
          sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
          DataTable dt = dbh.GetInitedDataTableObject(sqlCmd, true);

          if (dt.Rows.Count > 0)
          {
            // All rows are added in one call and then filled by index, so row r of the grid always
            // corresponds to row r of the data table.
            dgvProducts.Rows.Add(dt.Rows.Count);
            String vUnitUsed = "";
            String vPrmUnit = "";

            for (int r = 0; r < dt.Rows.Count; r++)
            {
              vUnitUsed = "";
              vPrmUnit = "";

              dgvProducts.Rows[r].Cells[PDC.SL].Value = dt.Rows[r]["iSL"];

              dgvProducts.Rows[r].Cells[PDC.BarcodeSearch].Value = dt.Rows[r]["vBarcode"];

              // Location

              vValue = dt.Rows[r]["iLocationID"].ToString();
              // An empty location ID is treated as 0, and the combo items are scanned for a
              // matching MyLong. If none matches, the cell keeps its previous value.
              if (vValue.Length == 0)
              {
                vValue = "0";
              }
              iID = Convert.ToInt64(vValue);

              cmbBox = (DataGridViewComboBoxCell)dgvProducts[PDC.Location, r];

              foreach (MyItem itmX in cmbBox.Items)
              {
                if (itmX.MyLong == iID)
                {
                  cmbBox.Value = itmX;
                  break;
                }
              }

              // The product item carries its stockable flag, and its batch flag when batches are
              // on, in its dictionary alongside the code and full name.
              iID = Convert.ToInt64(dt.Rows[r]["iItemCode"]);
              vValue = dt.Rows[r]["vItemFullName"].ToString();
              itm = new MyItem(vValue, iID);
              itm.SetDictionaryValue("Stockable", dt.Rows[r]["bolStockable"]);
              
              // Batch details are read only when the document has batches enabled and this item is
              // batch-applicable.
              if (_bolDocumentBatchEnabled)
              {
                Boolean bolBatchApplicable = Convert.ToBoolean(dt.Rows[r]["bolBatchEnabled"]);
                itm.SetDictionaryValue("Batchable", bolBatchApplicable);

                if (bolBatchApplicable)
                {
                  DataGridViewCell location = dgvProducts.Rows[r].Cells[PDC.Location];
                  DataGridViewCell qty = dgvProducts.Rows[r].Cells[PDC.QuantityValue];
                  DataGridViewCell mainUnit = dgvProducts.Rows[r].Cells[PDC.MainUnit];
                  DataGridViewCell adjQty = dgvProducts.Rows[r].Cells[PDC.AdjustmentValue];
                  DataGridViewCell rate = dgvProducts.Rows[r].Cells[PDC.Rate];
                  DataGridViewCell val = dgvProducts.Rows[r].Cells[PDC.ProductValue];

                  // This reads the location cell that was set just above, so that lookup must stay
                  // before this line. If no location item matched (the location was deleted),
                  // myAccount is null and the batches are read with location 0, no location.
                  myAccount = location.Value as MyItem;

                  // Same-unit is decided by comparing the primary unit name with the chosen main
                  // unit name, not the unit codes.
                  bolSameUnit = (
                    (dt.Rows[r]["vPUnitName"].ToString() == dt.Rows[r]["vMUnitName"].ToString()) ? true : false);

                  // Batches are read as those of purchase document iDocNo for this item and
                  // location, with the 1-based row number r + 1 and the stored quantities, rate
                  // and value.
                  ProductBatchTransaction batchGridData = DocumentMethods.GetProductBatchTransaction(
                    dbh, iDocNo, DocumentType.Purchase, itm.MyLong, itm.MyString, myAccount == null ? 0 : myAccount.MyLong, _bolBatchLevelRate,
                    _bolBatchLevelMRP, (r + 1), qty, Convert.ToDouble(dt.Rows[r]["dMainQty"]), Convert.ToDouble(dt.Rows[r]["dAdjQty"]),
                    Convert.ToDouble(dt.Rows[r]["dProductValue"]), Convert.ToDouble(dt.Rows[r]["dRate"]), bolSameUnit, 1,
                    _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount);

                  // Each batch row's TranID is cleared to 0, so the loaded rows keep no link to
                  // the transaction IDs stored with the source document.
                  foreach (BatchRow br in batchGridData.BatchRows)
                  {
                    br.TranID = 0;
                  }
                  // The batch detail is kept on the quantity cell's Tag.
                  qty.Tag = batchGridData;

                  // Location

                  location.Style.BackColor = _theme.GridCellColorReadOnly;
                  // For batch items, location, quantity, main unit and adjustment quantity are
                  // made read-only and drawn in the theme's read-only colour.
                  location.ReadOnly = true;

                  // Qty

                  qty.Style.BackColor = _theme.GridCellColorReadOnly;
                  qty.ReadOnly = true;

                  // Main Unit

                  mainUnit.Style.BackColor = _theme.GridCellColorReadOnly;
                  mainUnit.ReadOnly = true;

                  // Adj Qty

                  adjQty.Style.BackColor = _theme.GridCellColorReadOnly;
                  adjQty.ReadOnly = true;


                  // Rate and value are locked too only when rates are kept per batch.
                  if (_bolBatchLevelRate)
                  {
                    // Rate

                    rate.Style.BackColor = _theme.GridCellColorReadOnly;
                    rate.ReadOnly = true;

                    // Value

                    val.Style.BackColor = _theme.GridCellColorReadOnly;
                    val.ReadOnly = true;
                  }
                }
              }

              // The product cell is set after the batch block, so the item already holds its
              // Stockable and Batchable values when it is assigned.
              dgvProducts.Rows[r].Cells[PDC.Product].Value = itm;

              // MRP

              dgvProducts.Rows[r].Cells[PDC.MRP].Value = dt.Rows[r]["dMRP"];

              // Qty

              dgvProducts.Rows[r].Cells[PDC.QuantityValue].Value = dt.Rows[r]["dMainQty"];

              // Main Unit

              DataGridViewComboBoxCell mainUnitCmbBox =
                                  (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, r];

              // Adj Unit

              DataGridViewComboBoxCell adjUnitCmbBox =
                                  (DataGridViewComboBoxCell)dgvProducts[PDC.AdjustmentUnit, r];

              // Each row gets its own unit lists: the primary unit always comes first with
              // conversion factor 1.
              vPrmUnit = dt.Rows[r]["vPUnitName"].ToString();
              iID = Convert.ToInt64(dt.Rows[r]["iItemPUnitCode"]);

              MyItem myUnitPrm = new MyItem(vPrmUnit, iID);
              myUnitPrm.SetDictionaryValue("ConvF", 1);

              mainUnitCmbBox.Items.Add(myUnitPrm);
              adjUnitCmbBox.Items.Add(myUnitPrm);

              iID = Convert.ToInt64(dt.Rows[r]["iItemSUnitCode"]);

              // The secondary unit is added only when its code differs from the primary code, so
              // the lists hold one or two entries and vUnitUsed stays empty for single-unit items.
              if (myUnitPrm.MyLong != iID)
              {
                vUnitUsed = dt.Rows[r]["vSUnitName"].ToString();

                MyItem myUnit = new MyItem(vUnitUsed, iID);
                myUnit.SetDictionaryValue("ConvF", Convert.ToDouble(dt.Rows[r]["dUnitConvFactor"]));

                mainUnitCmbBox.Items.Add(myUnit);
                adjUnitCmbBox.Items.Add(myUnit);
              }

              vValue = dt.Rows[r]["vMUnitName"].ToString();
              // The stored main unit is matched by name: the primary unit name selects index 0 and
              // the secondary name selects index 1. Any other name logs a warning and leaves the
              // cell without a value.
              if (vValue.Equals(vPrmUnit))
              {
                mainUnitCmbBox.Value = mainUnitCmbBox.Items[0];
              }
              else if (vValue.Equals(vUnitUsed))
              {
                mainUnitCmbBox.Value = mainUnitCmbBox.Items[1];
              }
              else
              {
                Program.LogEvent(
                  "Could not found the user selected main unit for the purchased items" +
                  "\r\n\r\nIf this warning occurs then the program should be updated to not to store unit codes for purchased items " +
                  "rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and " +
                  "secondary unit is changed to same type.", REventType.iTWarning,
                  MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
              }

              // The adjustment unit is chosen the same way as the main unit, from the same
              // two-entry list.
              vValue = dt.Rows[r]["vAdjUnitName"].ToString();
              if (vValue.Equals(vPrmUnit))
              {
                adjUnitCmbBox.Value = adjUnitCmbBox.Items[0];
              }
              else if (vValue.Equals(vUnitUsed))
              {
                adjUnitCmbBox.Value = adjUnitCmbBox.Items[1];
              }
              else
              {
                Program.LogEvent(
                  "Could not found the user selected adjustment unit for the purchased items" +
                  "\r\n\r\nIf this warning occurs then the program should be updated to not to store unit codes for purchased items " +
                  "rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and " +
                  "secondary unit is changed to same type.", REventType.iTWarning,
                  MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
              }

              // Adj Qty

              dgvProducts.Rows[r].Cells[PDC.AdjustmentValue].Value = dt.Rows[r]["dAdjQty"];

              // Qty Rate

              dgvProducts.Rows[r].Cells[PDC.Rate].Value = dt.Rows[r]["dRate"];

              // Qty Value

              dgvProducts.Rows[r].Cells[PDC.ProductValue].Value = dt.Rows[r]["dProductValue"];

              // Cash Discount Percent

              dgvProducts.Rows[r].Cells[PDC.CashDiscPercent].Value = dt.Rows[r]["dCashDiscPercent"];

              // Cash Discount Amount

              dgvProducts.Rows[r].Cells[PDC.CashDiscAmount].Value = dt.Rows[r]["dCashDiscAmount"];

              // Discount

              dgvProducts.Rows[r].Cells[PDC.Discount].Value = dt.Rows[r]["dDiscountTotal"];

              // Taxable Value


              dgvProducts.Rows[r].Cells[PDC.Taxable].Value = dt.Rows[r]["dTaxableValue"];

              // Tax

              dgvProducts.Rows[r].Cells[PDC.Tax].Value = dt.Rows[r]["dTaxTotal"];

              // Net Value

              dgvProducts.Rows[r].Cells[PDC.Net].Value = dt.Rows[r]["dNetTotal"];


              // Description

              dgvProducts.Rows[r].Cells[PDC.Description].Value = dt.Rows[r]["vDescription"];

              // Agent and ledger cells use the same lookup as location: an empty ID becomes 0, and
              // an ID with no matching item leaves the cell unchanged.
              vValue = dt.Rows[r]["iAgentID"].ToString();
              if (vValue.Length == 0)
              {
                vValue = "0";
              }
              iID = Convert.ToInt64(vValue);

              cmbBox = (DataGridViewComboBoxCell)dgvProducts[PDC.Agent, r];

              foreach (MyItem itmX in cmbBox.Items)
              {
                if (itmX.MyLong == iID)
                {
                  cmbBox.Value = itmX;
                  break;
                }
              }

              // Ledger
              vValue = dt.Rows[r]["iPurchaseDRLedgerID"].ToString();
              if (vValue.Length == 0)
              {
                vValue = "0";
              }
              iID = Convert.ToInt64(vValue);

              cmbBox = (DataGridViewComboBoxCell)dgvProducts[PDC.Ledger, r];

              foreach (MyItem itmX in cmbBox.Items)
              {
                if (itmX.MyLong == iID)
                {
                  cmbBox.Value = itmX;
                  break;
                }
              }
            }

            // Default values are applied to the grid's new row only when at least one item was
            // loaded.
            SetDGVProductDefaultCellValue(dgvProducts.NewRowIndex);
          }

          #endregion

          #region discount and tax

          // Discount and tax rows for all items are fetched once and split per item below with
          // DataView filters.
          DataTable dtDiscounts = dbh.GetInitedDataTableObject(String.Format(
            "SELECT * FROM PurchaseDiscounts WHERE iDocNo={0};", iDocNo), true);
          DataTable dtTaxes = dbh.GetInitedDataTableObject(String.Format(
            "SELECT * FROM PurchaseTaxes WHERE iDocNo={0};", iDocNo), true);

          DataGridViewRow dgvRow;
          double dblPV, dblQty, dblNetMRP, dblDisc, dblTax, dblDiscountable, dblMRP;
          String vTaxTypeID, vTaxLedgerID;

          // Only filled rows are visited; the loop stops before the new row.
          for (int r = 0; r < dgvProducts.NewRowIndex; r++)
          {
            dgvRow = dgvProducts.Rows[r];

            // Values are read back from the cells' formatted text, so they reflect what the grid
            // displays rather than the raw table values.
            dblPV = Convert.ToDouble(dgvRow.Cells[PDC.ProductValue].FormattedValue);
            dblQty = Convert.ToDouble(dgvRow.Cells[PDC.QuantityValue].FormattedValue);
            dblDisc = Convert.ToDouble(dgvRow.Cells[PDC.Discount].FormattedValue);
            dblTax = Convert.ToDouble(dgvRow.Cells[PDC.Tax].FormattedValue);
            // The base for tax is value minus discount: a product value of 1000 with a discount of
            // 50 gives 950.
            dblDiscountable = dblPV - dblDisc;
            dblNetMRP = Convert.ToDouble(dgvRow.Cells[PDC.MRP].FormattedValue);
            dblMRP = dblNetMRP;

            // Setting Discount Collection

            DataView dvDisc = new DataView(dtDiscounts, "iItemSL=" + dgvRow.Cells[PDC.SL].FormattedValue, "iSL",
                                              DataViewRowState.CurrentRows);
            List<LIDataRow> liDisc = new List<LIDataRow>();

            // The DataView filter matches iItemSL to this row's SL and sorts by iSL, so only this
            // item's discount lines are collected, in their stored order. A missing ledger ID
            // becomes 0.
            for (int d = 0; d < dvDisc.Count; d++)
            {
              liDisc.Add(new LIDataRow(
                Convert.ToInt32(dvDisc[d]["iSL"]),
                Convert.ToDouble(dvDisc[d]["dPercent"]),
                Convert.ToDouble(dvDisc[d]["dAmount"]),
                Convert.ToInt64((dvDisc[d]["iLedgerID"].ToString().Length == 0) ? "0" : dvDisc[d]["iLedgerID"].ToString()),
                dvDisc[d]["vBasedOn"].ToString()
                ));
            }

            // The discount collection holds the lines plus the row's discount total, value and
            // quantity, and is stored on the Discount cell's Tag.
            liVals = new LIDataCollection(liDisc, dblDisc, dblPV, dblQty);
            dgvRow.Cells[PDC.Discount].Tag = liVals;

            // Setting Tax Collection

            DataView dvTax = new DataView(dtTaxes, "iItemSL=" + dgvRow.Cells[PDC.SL].FormattedValue, "iSL",
                                              DataViewRowState.CurrentRows);
            List<LIDataRow> liTax = new List<LIDataRow>();

            for (int t = 0; t < dvTax.Count; t++)
            {
              // Empty tax type and ledger IDs are replaced by "0" before conversion.
              vTaxTypeID = dvTax[t]["iTaxTypeID"].ToString();
              if (String.IsNullOrEmpty(vTaxTypeID)) { vTaxTypeID = "0"; };
              vTaxLedgerID = dvTax[t]["iLedgerID"].ToString();
              if (String.IsNullOrEmpty(vTaxLedgerID)) { vTaxLedgerID = "0"; };
              liTax.Add(new LIDataRow(
                Convert.ToInt32(dvTax[t]["iSL"]),
                Convert.ToDouble(dvTax[t]["dPercent"]),
                Convert.ToDouble(dvTax[t]["dAmount"]),
                Convert.ToInt64(vTaxTypeID),
                Convert.ToInt64(vTaxLedgerID),
                dvTax[t]["vBasedOn"].ToString()
                ));
            }

            // The tax collection gets the MRP twice, as both net MRP and MRP, plus the discounted
            // base; it is stored on the Tax cell's Tag.
            liVals = new LIDataCollection(liTax, dblTax, dblPV, dblDiscountable, dblNetMRP, dblMRP);

            dgvRow.Cells[PDC.Tax].Tag = liVals;
          }

          #endregion

          #region discount tax description

          // The summary of discounts and taxes fills dgvDiscountTax in iSL order.
          vValue = "SELECT * FROM VW_PurchaseDiscountTax WHERE iDocNo = " + iDocNo.ToString() + " ORDER BY iSL ASC;";
          dt = dbh.GetInitedDataTableObject(vValue, true);

          if (dt.Rows.Count > 0)
          {
            dgvDiscountTax.Rows.Add(dt.Rows.Count);

            for (int r = 0; r < dt.Rows.Count; r++)
            {
              dgvDiscountTax.Rows[r].Cells[DTC.SL].Value = dt.Rows[r]["iSL"];
              dgvDiscountTax.Rows[r].Cells[DTC.Percent].Value = dt.Rows[r]["dPercent"];
              dgvDiscountTax.Rows[r].Cells[DTC.PlusMinus].Value = dt.Rows[r]["cPlusMinus"];
              dgvDiscountTax.Rows[r].Cells[DTC.Amount].Value = dt.Rows[r]["dAmount"];

              // A line with no ledger ID is shown as "Cash Discount" with ID 0.
              if (dt.Rows[r]["iLedgerID"].ToString().Length == 0)
              {
                itm = new MyItem("Cash Discount", 0);
              }
              else
              {
                iID = Convert.ToInt64(dt.Rows[r]["iLedgerID"]);
                vValue = dt.Rows[r]["vLedgerName"].ToString();
                itm = new MyItem(vValue, iID);
              }

              dgvDiscountTax.Rows[r].Cells[DTC.Ledger].Value = itm;
              dgvDiscountTax.Rows[r].Cells[DTC.Description].Value = dt.Rows[r]["vDescription"];

              // Lines marked "+" use the default row colour; every other sign uses the alternate
              // colour.
              if (dt.Rows[r]["cPlusMinus"].ToString() == "+")
              {
                dgvDiscountTax.Rows[r].DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
              }
              else
              {
                dgvDiscountTax.Rows[r].DefaultCellStyle.BackColor = _theme.GridAltRowColor;
              }
            }
          }

          #endregion

          #region terms
          vValue = "SELECT * FROM VW_PurchaseTerms WHERE iDocNo = " + iDocNo.ToString() + " ORDER BY iSL ASC;";
          dt = dbh.GetInitedDataTableObject(vValue, true);

          if (dt.Rows.Count > 0)
          {
            dgvTermDetails.Rows.Add(dt.Rows.Count);
            for (int r = 0; r < dt.Rows.Count; r++)
            {
              dgvTermDetails.Rows[r].Cells[TDC.SL].Value = dt.Rows[r]["iSL"];
              dgvTermDetails.Rows[r].Cells[TDC.Percent].Value = dt.Rows[r]["dPercent"];
              // Term amounts are stored in the cell as text with two decimals, for example 15
              // becomes "15.00".
              dgvTermDetails.Rows[r].Cells[TDC.Amount].Value = Convert.ToDouble(dt.Rows[r]["dAmount"]).ToString("0.00");

              iID = Convert.ToInt64(dt.Rows[r]["iLedgerID"]);
              vValue = dt.Rows[r]["vLedgerName"].ToString();
              itm = new MyItem(vValue, iID);

              dgvTermDetails.Rows[r].Cells[TDC.Ledger].Value = itm;
              dgvTermDetails.Rows[r].Cells[TDC.Description].Value = dt.Rows[r]["vDescription"];
            }
          }

          // The term grid's new row gets its defaults even when no terms were loaded.
          SetDGVTermDefaultCellValue(dgvTermDetails.NewRowIndex);

          // With RCM on and a payable ledger configured, the first RCM provision ledger line is
          // taken out of the term grid. Instead, the provision is shown as the negated tax total,
          // for example a tax total of "180.00" gives "-180.00".
          if (chkRCMApplicable.Checked && _iRCMPayableLedgerID > 0)
          {
            RemoveFirstRCMProvisionLedgerFromTermGrid();

            gbRCMProvision.Visible = true;
            numRCMAmount.Text = (-MyCore.GetDouble(lblTaxTotalAmount.Text)).ToString("0.00");

            // Removing a term line leaves a gap in the serial numbers, so the SL column is
            // renumbered.
            DGVUtil.ResetSLNoColumeValue(dgvTermDetails, TDC.SL);
          }

          // The round-off box is reset again because the RCM branch above runs between the first
          // reset and this point.
          numRoundOffAmount.Text = "0.00";

          // With a round-off ledger configured, its line is moved out of the term grid into
          // numRoundOffAmount; without one, the round-off group is hidden.
          if (_iRoundOffLedgerID > 0)
          {
            gbRoundOff.Visible = true;
            DocumentMethods.ShiftAutoRoundOffLedgerFromGridToNumberBox(dgvTermDetails, TDC, numRoundOffAmount, _iRoundOffLedgerID);
          }
          else
          {
            gbRoundOff.Visible = false;
          }

          #endregion

        }
      }
      catch (Exception ex)
      {
        Msg.ShowError(ex.Message);
        // The log text holds the exception message and, when present, the inner exception's
        // message on a following line.
        StringBuilder sb = new StringBuilder(ex.Message);
        if (ex.InnerException != null)
        {
          sb.AppendLine();
          sb.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(
          sb.ToString(), REventType.iTError,
          MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
      }
      finally
      {
        _fmCurrentFormMode = CurrentMode;
      }
    }

    /// <summary>
    /// Picks one document in the direction Rec relative to the current one and shows it through
    /// SetReadModeData, then updates the "SL of TOTAL" label. The current position is the number in
    /// txtDocNo, compared against iShowID. When bolShowMessageBox is false, both the warnings and
    /// the error box are suppressed, though errors are still logged.
    /// </summary>
    private void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox)
    {
      try
      {
        // The wait cursor is restored in finally on every exit path, including the early returns.
        Cursor.Current = Cursors.WaitCursor;
        long docNo, iShowIDAtHand;
        String strSQL;
        // A blank or non-numeric txtDocNo leaves docNo at 0, so Next then starts from the lowest
        // iShowID and Previous finds nothing.
        long.TryParse(txtDocNo.Text, out docNo);
        Boolean isFirstLoad = false;

        if (Rec == RecordNavigation.MoveFirst)
        {
          // First needs no row numbering because the first row in iShowID order is always number
          // 1.
          strSQL =
             "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM DOC_DATA ORDER BY iShowID";

          isFirstLoad = true;
        }
        else if (Rec == RecordNavigation.MoveNext)
        {
          // Next takes the lowest iShowID above the current one.
          strSQL =
            "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
            " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT " +
            "WHERE iShowID > " + docNo.ToString() + " ORDER BY iShowID";
        }
        else if (Rec == RecordNavigation.MovePrevious)
        {
          // Previous takes the highest iShowID below the current one by sorting descending.
          strSQL =
            "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
            " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT " +
            "WHERE iShowID < " + docNo.ToString() + " ORDER BY iShowID DESC";
        }
        else if (Rec == RecordNavigation.MoveNextOrLast)
        {
          // The next row and the last row are joined with UNION and the lower iShowID wins. With
          // IDs 3, 5 and 9: from 5 the result is 9, from 9 it is 9 again (caught below as already
          // shown), and from 0 it is 3.
          strSQL =
            "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
            " FROM ( SELECT * FROM ( SELECT TOP 1 * FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) NX WHERE iShowID > " + docNo.ToString() + " ORDER BY iShowID ) NX1 " +
            "UNION " +
            "SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA ORDER BY iShowID DESC ) LS " +
            ") TT ORDER BY iShowID";

          isFirstLoad = true;

        }
        else
        {
          // Any other direction loads the row with the highest iShowID.
          strSQL =
             "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
             " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ORDER BY iShowID DESC";
          isFirstLoad = true;
        }

        // The navigation text is passed through GetDocNevigationDataSQL, and its result is what
        // runs.
        strSQL = GetDocNevigationDataSQL(strSQL);
        DataTable dt;
        // The connection is released before the form is filled, so SetReadModeData works on the
        // data table alone.
        using (DBH dbh = new DBH(true))
        {
          dt = dbh.GetInitedDataTableObject(strSQL, true);
        }

        // For First, Last and NextOrLast an empty result means there are no documents at all. In
        // that case the display is cleared and Edit and Delete are turned off. For Next and
        // Previous the current document stays on screen.
        if (dt == null || dt.Rows.Count == 0)
        {
          if (isFirstLoad)
          {
            lblNavigation.Text = "No Record Found";
            txtDocNo.Text = "";
            txtDocNo.Tag = null;
            lblDocIDDisplay.Text = "";

            FormUtil.SetEnableVisible(false, cmdEdit, cmdDelete);
          }

          // The warning wording depends on whether a document was being shown: docNo greater than
          // 0 means there was one.
          if (bolShowMessageBox)
          {
            if (docNo > 0)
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

        // When the query returns the row already displayed, as NextOrLast does at the end, nothing
        // is reloaded and only the warning is shown.
        iShowIDAtHand = Convert.ToInt64(dt.Rows[0]["iShowID"]);
        if (docNo == iShowIDAtHand) // this record is already shown
        {
          if (bolShowMessageBox)
          {
            if (docNo > 0)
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

        // The label uses SL and TOTAL from the same row, for example "3 of 10".
        SetReadModeData(dt);
        lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
        return;
      }
      catch (Exception ex)
      {
        // The error box honours bolShowMessageBox, but the error is always written to the event
        // log.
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
        Program.LogEvent(
          sb.ToString(), REventType.iTError,
          MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }
  }
}
