/*
 * Turns the purchase return form's header fields, product grid, discount-tax grid and term grid
 * into one TranDocData bundle, then hands that bundle to a background worker to insert or update
 * the document. SaveDocument picks the worker that matches the current form mode and calls
 * ValidateFormData on the UI thread. ValidateFormData stops at the first invalid value: it shows a
 * warning, focuses or selects the control at fault, and returns null. Its checks depend on
 * form-level flags that decide whether location, agent and ledger come from the header or from
 * each row. The steps run in a fixed order: totals are recomputed and the discount-tax grid is
 * refreshed before their values are read back. The remaining handlers move between records or open
 * a search dialog that loads a chosen document.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseReturnDoc : FormExtended
    {
        /// <summary>
        /// Checks run in this order: header, product rows, discount-tax rows, term rows, totals,
        /// additional fields, then GST fields. bolDocAllowZeroOrNegativeValues relaxes the
        /// quantity, rate, value, term amount and net total checks. Any exception is logged and
        /// also returns null, so a null result always means the document must not be saved.
        /// </summary>
        TranDocData ValidateFormData(FormMode fmFormMode, DocumentType docType, bool bolPrintRequested, bool bolDocAllowZeroOrNegativeValues)
        {
            try
            {
                // iDocLedgerID starts at -1 so that, when ledgers are set per row, the row loop
                // can fill it from the first row that carries a positive ledger id.
                long iDocLedgerID = -1, curDocID2edit;
                long iTaxTxtCountValue;
                // Add mode saves with id 0 and number 0. Update mode reads the stored id from the
                // number box's Tag and the number from its text. Non-numeric text throws here, and
                // the catch block turns that into a null result.
                switch (fmFormMode)
                {
                    case FormMode.AddRecord:
                        {
                            curDocID2edit = 0;
                            iTaxTxtCountValue = 0;
                        } break;
                    case FormMode.UpdateRecord:
                        {
                            curDocID2edit = Convert.ToInt64(txtDocNo.Tag);
                            iTaxTxtCountValue = Convert.ToInt64(txtDocNo.Text);
                        } break;
                    default:
                        {
                            Msg.ShowError("Current form mode is not valid");
                            return null;
                        }
                }

                //check if doc date is in restricted date range
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    // This is reached only when period locking is on and the picked date falls
                    // inside the lock. Focus returns to the date picker so the user can change the
                    // date before saving again.
                    Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                    dtpDocDate.Select();
                    return null;
                }



                //doc level reference document info
                object objRefDocNoInfo;
                {
                    long iRefDocID;
                    // The reference id is read from the label text. Text that does not parse, or a
                    // value of zero or less, is stored as DBNull, so the reference is written as
                    // empty rather than as 0.
                    if (long.TryParse(vcmbRefDoc.LabelText, out iRefDocID) && iRefDocID > 0) objRefDocNoInfo = iRefDocID; else objRefDocNoInfo = DBNull.Value;
                }

                //doc level ledger
                if (_bolDocLevelLedgerEnabled)
                {
                    // With document-level ledger on, the ledger id comes from Text3. Empty text,
                    // "0" or a negative value all block the save.
                    if (!long.TryParse(rcmbDocumentLedger.Text3, out iDocLedgerID) || iDocLedgerID <= 0)
                    {
                        Msg.ShowWarning("Document Ledger must be selected");
                        rcmbDocumentLedger.Select();
                        return null;
                    }
                }

                //party ledger
                long iPartyLedgerID = GetCurrentPartyLedgerID();
                // A party ledger is always required, whatever the other settings are.
                if (iPartyLedgerID <= 0)
                {
                    Msg.ShowWarning("Party Ledger must be selected");
                    rcmbPartyLedger.Select();
                    return null;
                }

                //location
                object objLocationID = null;
                // objLocationID stays null, not DBNull, when location is set per row; the row loop
                // treats that null as "not yet taken" and fills it from the first row. The cast
                // expects the selected combo entry to be a MyItem.
                if (_bolDocLevelLocation)
                {
                    MyItem location = (MyItem)cmbLocation.SelectedItem;
                    if (location.MyLong > 0) objLocationID = location.MyLong; else objLocationID = DBNull.Value;
                }


                //agent
                object objAgentID = null;
                // Agent follows the same rule as location: null here means the row loop supplies
                // the header value.
                if (_bolDocLevelAgent)
                {
                    MyItem agent = (MyItem)cmbAgent.SelectedItem;
                    if (agent.MyLong > 0) objAgentID = agent.MyLong; else objAgentID = DBNull.Value;
                }


                //Product gird data       
                int iProductGridRowCount = dgvProducts.RowCount - 1;

                // The count leaves out the grid's final row, so zero here means the grid holds at
                // most that one row.
                if (iProductGridRowCount == 0)
                {
                    Msg.ShowWarning("No valid Product entry found");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus(); return null;
                }

                // The last counted row is dropped when it has no product and zero quantity, value,
                // discount, tax and net. Example: RowCount 3 gives a count of 2 and checks row 1;
                // if row 1 is blank, only row 0 is saved. If that leaves nothing, the same warning
                // is shown.
                int i = iProductGridRowCount - 1;
                if (dgvProducts[PDC.Product, i].Value == null && Convert.ToDouble(dgvProducts[PDC.QuantityValue, i].FormattedValue) == 0 && Convert.ToDouble(dgvProducts[PDC.ProductValue, i].FormattedValue) == 0 && Convert.ToDouble(dgvProducts[PDC.Discount, i].FormattedValue) == 0 && Convert.ToDouble(dgvProducts[PDC.Tax, i].FormattedValue) == 0 && Convert.ToDouble(dgvProducts[PDC.Net, i].FormattedValue) == 0)
                {
                    iProductGridRowCount--;
                    if (iProductGridRowCount == 0)
                    {
                        Msg.ShowWarning("No valid Product entry found");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus(); return null;
                    }
                }




                // Value and discount totals are set before the row loop. Each row's tax, taxable
                // amount and net are then updated using the inclusive-tax flag, and the tax total
                // is set afterwards because it depends on those updated rows. These labels are
                // read back as totals further down.
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
                for (i = 0; i < iProductGridRowCount; i++) //for setting some values for the grid and re-calcultion according to the tax
                {
                    DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, i, _bolInclusiveTaxDocument, PDC);
                }
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);


                // The capacity matches the number of rows that will be added, since every row
                // either adds one entry or aborts the whole method.
                List<ProductGridRowData> productGridRowTable = new List<ProductGridRowData>(iProductGridRowCount);

                for (i = 0; i < iProductGridRowCount; i++)
                {
                    ProductGridRowData rowData = new ProductGridRowData();

                    // The serial number is one-based, so grid row 0 is saved as serial 1.
                    rowData.iSL = i + 1;

                    //location
                    if (_bolDocLevelLocation)
                    {
                        // With document-level location, every row gets the header location.
                        rowData.iLocationID = ((MyItem)cmbLocation.SelectedItem).MyLong;
                    }
                    else
                    {
                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)(dgvProducts.Rows[i].Cells[PDC.Location]);
                        // A MyItem in the cell supplies the row's location. The first such row
                        // also becomes the header location: its id if positive, otherwise DBNull.
                        if (cell.Value is MyItem locationItem)
                        {
                            rowData.iLocationID = locationItem.MyLong;
                            if (objLocationID == null) { if (locationItem.MyLong > 0) objLocationID = locationItem.MyLong; else objLocationID = DBNull.Value; }
                        }
                        else
                        {
                            // The column may be hidden, so it is shown before the cell is selected
                            // and the warning appears, letting the user see which cell is empty.
                            colLocation.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            cell.Selected = true;
                            Msg.ShowWarning("Product level location cannot be empty");
                            return null;
                        }
                    }

                    //product
                    if (dgvProducts.Rows[i].Cells[PDC.Product].Value is MyItem productItem)
                    {
                        // The product item also carries Batchable and Stockable flags in its
                        // dictionary, copied for use by the save.
                        rowData.iProductID = productItem.MyLong;

                        rowData.bolBatchableProduct = productItem.GetDicBoolValue("Batchable");
                        rowData.bolStockableProduct = productItem.GetDicBoolValue("Stockable");
                    }
                    else
                    {
                        Msg.ShowWarning("Please select a Product for the row");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.Product].Selected = true;
                        return null;
                    }
                    // MRP and the amounts below are rounded to two decimals. For example, 12.346
                    // is stored as 12.35.
                    rowData.dMRP = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.MRP].FormattedValue), 2);


                    //main unit & quantity
                    {
                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)(dgvProducts.Rows[i].Cells[PDC.MainUnit]);
                        if (cell.Value is MyItem pUnitItem)
                        {
                            rowData.iMainUnitID = pUnitItem.MyLong;
                            // The chosen unit's ConvF is kept as the main conversion factor.
                            rowData.dMainUnitConvFactor = pUnitItem.GetDicDoubleValue("ConvF");

                            // The second entry of the unit combo list supplies the item conversion
                            // factor. A list with one entry, or none, falls back to 1.
                            if (cell.Items.Count > 1) rowData.dItemUnitConvFactor = ((MyItem)cell.Items[1]).GetDicDoubleValue("ConvF");
                            else rowData.dItemUnitConvFactor = 1;
                        }
                        else
                        {
                            colUnitQty.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            cell.Selected = true;
                            Msg.ShowWarning("Please select a valid unit for main quantity");
                            return null;
                        }

                        double qt = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.QuantityValue].FormattedValue);
                        // Zero or negative quantities are rejected only when the company setting
                        // does not allow them.
                        if (!bolDocAllowZeroOrNegativeValues && qt <= 0)
                        {
                            Msg.ShowWarning("Product quantity cannot be zero or negative");
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            dgvProducts.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                            return null;
                        }
                        rowData.dMainQuantityValue = qt;
                        // The batch data kept in the quantity cell's Tag is passed on. The as-cast
                        // yields null when the Tag is empty or holds another type.
                        rowData.pbt = dgvProducts.Rows[i].Cells[PDC.QuantityValue].Tag as ProductBatchTransaction;
                    }


                    //adjustment and adjustment unit
                    {
                        // The adjustment amount has no range check, unlike quantity; only its unit
                        // is required.
                        double qtAdj = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.AdjustmentValue].FormattedValue);
                        rowData.dAdjustmentValue = qtAdj;

                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)(dgvProducts.Rows[i].Cells[PDC.AdjustmentUnit]);
                        if (cell.Value is MyItem aUnitItem)
                        {
                            rowData.iAdjustmentUnitID = aUnitItem.MyLong;
                            // The adjustment unit's own ConvF is kept separately from the main
                            // unit's factor.
                            rowData.dAdjustmentUnitConvFactor = aUnitItem.GetDicDoubleValue("ConvF");
                        }
                        else
                        {
                            colUnitAdj.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            cell.Selected = true;
                            Msg.ShowWarning("Please select a valid unit for adjustment quantity");
                            return null;
                        }
                    }

                    //rate
                    double qtr = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Rate].FormattedValue);
                    // Rate follows the same zero-or-negative rule as quantity. The rate column is
                    // made visible first because it may be hidden.
                    if (!bolDocAllowZeroOrNegativeValues && qtr <= 0)
                    {
                        Msg.ShowWarning("Product rate cannot be zero or negative");
                        colRate.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.Rate].Selected = true;
                        return null;
                    }
                    rowData.dRate = Math.Round(qtr, 2);

                    //value
                    double qtv = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.ProductValue].FormattedValue);
                    // For a bad value, the quantity cell is selected rather than the value cell,
                    // in line with the message asking the user to check quantity and rate.
                    if (!bolDocAllowZeroOrNegativeValues && qtv <= 0)
                    {
                        Msg.ShowWarning("Product value cannot be zero or negative\r\n\r\nYou may varify quanity and rate for proper value");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                        return null;
                    }
                    rowData.dProductValue = Math.Round(qtv, 2);

                    //discount
                    rowData.dDiscount = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Discount].FormattedValue), 2);
                    // The discount breakdown stored in the cell's Tag goes with the row, or null
                    // if none is stored.
                    rowData.lidcDicount = dgvProducts.Rows[i].Cells[PDC.Discount].Tag as LIDataCollection;

                    //tax and taxable amount
                    rowData.dTaxable = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Taxable].FormattedValue), 2);
                    // Tax and its breakdown are taken from the values set by the per-row tax
                    // update above.
                    rowData.dTax = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Tax].FormattedValue), 2);
                    rowData.lidcTax = dgvProducts.Rows[i].Cells[PDC.Tax].Tag as LIDataCollection;

                    //net 
                    rowData.dNet = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Net].FormattedValue), 2);
                    // The description is taken from the formatted text, so an empty cell gives its
                    // formatted form and not a null value.
                    rowData.sDescription = dgvProducts.Rows[i].Cells[PDC.Description].FormattedValue.ToString();

                    //agent
                    if (_bolDocLevelAgent)
                    {
                        // With document-level agent, every row gets the header agent.
                        rowData.iAgentID = ((MyItem)cmbAgent.SelectedItem).MyLong;
                    }
                    else
                    {
                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)(dgvProducts.Rows[i].Cells[PDC.Agent]);
                        if (cell.Value is MyItem agentItem)
                        {
                            rowData.iAgentID = agentItem.MyLong;
                            // The first row's agent becomes the header agent when agents are set
                            // per row: positive id, or DBNull otherwise.
                            if (objAgentID == null) { if (agentItem.MyLong > 0) objAgentID = agentItem.MyLong; else objAgentID = DBNull.Value; }
                        }
                        else
                        {
                            colAgent.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            cell.Selected = true;
                            Msg.ShowWarning("Product level agent cannot be empty");
                            return null;
                        }
                    }

                    //doc ledger
                    if (_bolDocLevelLedgerEnabled)
                    {
                        // With document-level ledger, each row reuses the ledger already checked
                        // for the header.
                        rowData.iLedgerID = iDocLedgerID;
                    }
                    else
                    {
                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)(dgvProducts.Rows[i].Cells[PDC.Ledger]);
                        if (cell.Value is MyItem ledgerItem)
                        {
                            rowData.iLedgerID = ledgerItem.MyLong;
                            // The header ledger takes the first positive row ledger. Example: row
                            // ledgers 0, 15, 22 change it from -1 to 0 to 15, and it then stays
                            // 15.
                            if (iDocLedgerID <= 0) iDocLedgerID = ledgerItem.MyLong;
                        }
                        else
                        {
                            colDocLedger.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            cell.Selected = true;
                            Msg.ShowWarning("Product level transaction ledger cannot be empty");
                            return null;
                        }
                    }


                    //add
                    productGridRowTable.Add(rowData);
                }


                //discount and tax table
                using (DBH cnn = new DBH(true))
                {
                    // The discount-tax grid is rebuilt from the product rows before it is read. A
                    // false result aborts the save. The using block disposes the connection right
                    // after the rebuild.
                    if (!DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvDiscountTax, PDC, DTC, cnn)) return null;
                }

                // The counter is reused here without subtracting one, so every discount-tax row is
                // read.
                iProductGridRowCount = dgvDiscountTax.RowCount;

                List<DiscTaxGridData> productDiscTaxTable;

                if (iProductGridRowCount == 0)
                {
                    productDiscTaxTable = new List<DiscTaxGridData>();
                }
                else
                {
                    productDiscTaxTable = new List<DiscTaxGridData>(iProductGridRowCount);

                    for (i = 0; i < iProductGridRowCount; i++)
                    {
                        DiscTaxGridData rowData = new DiscTaxGridData();

                        rowData.SL = i + 1;

                        rowData.Percent = Convert.ToDouble(dgvDiscountTax.Rows[i].Cells[DTC.Percent].FormattedValue);
                        // The sign is taken as a single character; formatted text that is not
                        // exactly one character throws, which the catch block reports.
                        rowData.PlusMinus = Convert.ToChar(dgvDiscountTax.Rows[i].Cells[DTC.PlusMinus].FormattedValue);
                        rowData.Amount = Math.Round(Convert.ToDouble(dgvDiscountTax.Rows[i].Cells[DTC.Amount].FormattedValue), 2);

                        MyItem ledgerItem = dgvDiscountTax.Rows[i].Cells[DTC.Ledger].Value as MyItem;
                        rowData.LedgerID = ledgerItem.MyLong;

                        rowData.Description = dgvDiscountTax.Rows[i].Cells[DTC.Description].FormattedValue.ToString();

                        productDiscTaxTable.Add(rowData);
                    }
                }



                //term data
                int iTermGridRowCount = 0;
                // iTermGridRowCount numbers the automatic rows and the grid rows in one sequence.
                List<TermGridData> termTable = new List<TermGridData>();



                // add default field
                double value = numRoundOffAmount.Value;
                // A round-off row is added first, only when a round-off ledger is set and the
                // amount is not zero. Example: round-off -0.40 and a ticked RCM of 18.00 give
                // serials 1 and 2, and grid terms start at serial 3.
                if (_iRoundOffLedgerID > 0 && value != 0)
                {
                    TermGridData rowData = new TermGridData();

                    rowData.SL = ++iTermGridRowCount;
                    rowData.Percent = 0;
                    rowData.Amount = Math.Round(value, 2);
                    rowData.LedgerID = _iRoundOffLedgerID;
                    rowData.Description = "Auto Round Off";

                    termTable.Add(rowData);
                }



                value = numRCMAmount.Value;
                // An RCM row also needs the RCM checkbox ticked, besides a ledger and a nonzero
                // amount.
                if (_iRCMPayableLedgerID > 0 && value != 0 && chkRCMApplicable.Checked)
                {
                    TermGridData rowData = new TermGridData();

                    rowData.SL = ++iTermGridRowCount;
                    rowData.Percent = 0;
                    rowData.Amount = Math.Round(value, 2);
                    rowData.LedgerID = _iRCMPayableLedgerID;
                    rowData.Description = "Auto RCM";

                    termTable.Add(rowData);
                }




                // As with the product grid, the final term grid row is left out of the count.
                iProductGridRowCount = dgvTermDetails.RowCount - 1;
                if (iProductGridRowCount > 0)
                {
                    for (i = 0; i < iProductGridRowCount; i++)
                    {
                        TermGridData rowData = new TermGridData();

                        rowData.SL = ++iTermGridRowCount;

                        // Percent and amount are checked as numbers before conversion, so bad
                        // input gives a warning instead of an exception.
                        if (!MyCore.IsDouble(dgvTermDetails.Rows[i].Cells[TDC.Percent].FormattedValue))
                        {
                            Msg.ShowWarning("Term percentage is invalid");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[i].Cells[TDC.Percent].Selected = true;
                            return null;
                        }

                        if (!MyCore.IsDouble(dgvTermDetails.Rows[i].Cells[TDC.Amount].FormattedValue))
                        {
                            Msg.ShowWarning("Term amount is invalid");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Selected = true;
                            return null;
                        }

                        double trvalue = Convert.ToDouble(dgvTermDetails.Rows[i].Cells[TDC.Amount].FormattedValue);

                        // Only a zero amount is rejected, and only when the setting forbids it; a
                        // negative typed amount passes through.
                        if (trvalue == 0 && !bolDocAllowZeroOrNegativeValues)
                        {
                            Msg.ShowWarning("Term value cannot be zero");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Selected = true;
                            return null;
                        }
                        else if (dgvTermDetails.Rows[i].Cells[TDC.Sign].FormattedValue.ToString().StartsWith("-"))
                        {
                            // A sign that starts with "-" negates both amount and percent.
                            // Example: amount 50, percent 5 and sign "-" are saved as -50 and -5.
                            trvalue *= -1;

                            rowData.Amount = Math.Round(trvalue, 2);
                            rowData.Percent = Convert.ToDouble(dgvTermDetails.Rows[i].Cells[TDC.Percent].FormattedValue) * -1;
                        }
                        else
                        {
                            rowData.Amount = Math.Round(trvalue, 2);
                            rowData.Percent = Convert.ToDouble(dgvTermDetails.Rows[i].Cells[TDC.Percent].FormattedValue);
                        }

                        //ledger
                        MyItem ledgerItem = dgvTermDetails.Rows[i].Cells[TDC.Ledger].Value as MyItem;
                        // Every term row must name a ledger.
                        if (ledgerItem != null)
                        {
                            rowData.LedgerID = ledgerItem.MyLong;
                        }
                        else
                        {
                            Msg.ShowWarning("Please select a suitable term ledger for the row");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[i].Cells[TDC.Ledger].Selected = true;
                            return null;
                        }

                        rowData.Description = dgvTermDetails.Rows[i].Cells[TDC.Description].FormattedValue.ToString();

                        termTable.Add(rowData);
                    }
                }


                //total calculation
                UpdateTermTotalWithNetTotal();

                // These totals are read from label text after the term total is refreshed, so they
                // reflect the recalculation above. Parsing uses the current culture.
                double dblProductGridTotalNetAmount = Convert.ToDouble(lblProdValueTotal.Text);
                double dblProductGridTotalDiscount = Convert.ToDouble(lblDiscountTotalAmount.Text);
                double dblProductGridTotalTax = Convert.ToDouble(lblTaxTotalAmount.Text);
                double dblTermGridTotalNetAmount = Convert.ToDouble(lblTermTotalAmount.Text);
                // The modified flag compares the shown net balance with the value held in the
                // label's Tag; any difference marks the amount as changed.
                double dblNetBalanceTotalAmount = Convert.ToDouble(lblNetBalanceAmount.Text);
                //bool for amount modification
                bool bolNetBalanceAmountModified = !(dblNetBalanceTotalAmount == Convert.ToDouble(lblNetBalanceAmount.Tag));
                //bool for non zero doc error(if not chked on setting)
                if (dblNetBalanceTotalAmount <= 0 && !bolDocAllowZeroOrNegativeValues)
                {
                    // When zero or negative totals are not allowed, they are refused outright.
                    // When they are allowed and confirmation is ticked, a negative or zero total
                    // asks first. Example: net -10 with confirmation ticked and the answer No
                    // returns null. Without confirmation, no question is asked.
                    Msg.ShowWarning("Document value cannot be zero or negative");
                    return null;
                }
                else if (dblNetBalanceTotalAmount < 0 && chkConfirmation.Checked)
                {
                    if (DialogResult.Yes != Msg.AskQuestion("The net total amount for the document become negative\n\nAre you sure to proceed?"))
                        return null;
                }
                else if (dblNetBalanceTotalAmount == 0 && chkConfirmation.Checked)
                {
                    if (DialogResult.Yes != Msg.AskQuestion("The net total amount for the document become zero\n\nAre you sure to proceed?"))
                        return null;
                }

                // additional field data
                List<MyItem> additionalFields = new List<MyItem>();
                // Additional fields are sent only when that grid has changed and has rows. Each
                // field is taken as column 1's text with the id from column 0's Tag.
                if (dgvfiAdditionalData.IsGridValueChanged && dgvfiAdditionalData.RowCount > 0)
                {
                    for (int x = 0; x < dgvfiAdditionalData.RowCount; x++)
                        additionalFields.Add(new MyItem(dgvfiAdditionalData[1, x].FormattedValue.ToString(), Convert.ToInt64(dgvfiAdditionalData[0, x].Tag)));

                    // In four-column mode, the right-hand pair holds the remaining fields.
                    // Example: 7 fields in 4 rows reads 3 more from columns 3 and 2 of rows 0 to
                    // 2.
                    if (dgvfiAdditionalData.CurrentFormInputMode == DataGridViewFormInput.FormInputMode.FourColumn)
                    {
                        for (int x = 0; x < dgvfiAdditionalData.DataFieldCount - dgvfiAdditionalData.RowCount; x++)
                            additionalFields.Add(new MyItem(dgvfiAdditionalData[3, x].FormattedValue.ToString(), Convert.ToInt64(dgvfiAdditionalData[2, x].Tag)));
                    }
                }



                string sInvoiceType = string.Empty;
                string sPointOfSupply = string.Empty;
                bool bolPartyGSTINRequired = false;
                // GST values stay empty or false unless GST is enabled. A party GSTIN is requested
                // only when the party's TagInt1 is 1, the point of supply is not "Export", and the
                // update label is hidden.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    sInvoiceType = lblInvoiceType.Text;
                    sPointOfSupply = lblPointOfSupply.Text;

                    //gst in number update request
                    if (rcmbPartyLedger.TagInt1 == 1 && sPointOfSupply != "Export")
                        bolPartyGSTINRequired = lblUpdatePartyGSTIN.Visible ? false : true;
                    else
                        bolPartyGSTINRequired = false;
                }


                // Both date arguments receive the same picked date. The party tag becomes DBNull
                // when tags are disabled or Text3 is "0". The composite flag is set after
                // construction from the visibility of its label.
                return new TranDocData(
                            new DBH(),
                            curDocID2edit, iTaxTxtCountValue, iDocLedgerID,
                            iPartyLedgerID, docType, fmFormMode,
                            dtpDocDate.Value, dtpDocDate.Value, txtTaxFormType.Text.Trim(),
                            txtRemarks.Text.Trim(), txtRefNo.Text, null,
                            !_bolPartyTagEnabled || rcmbPartyTag.Text3 == "0" ? DBNull.Value : (object)rcmbPartyTag.Text3,
                            objLocationID, objAgentID,
                            objRefDocNoInfo, null, null, null, null,
                            dblProductGridTotalNetAmount, dblProductGridTotalDiscount,
                            dblProductGridTotalTax, dblTermGridTotalNetAmount,
                            dblNetBalanceTotalAmount, _bolInclusiveTaxDocument, _bolDocumentBatchEnabled,
                            _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount,
                            bolNetBalanceAmountModified, bolPrintRequested,
                            productGridRowTable, productDiscTaxTable, termTable, additionalFields, Program.CurrentUser.UserID, sInvoiceType, sPointOfSupply, bolPartyGSTINRequired, chkRCMApplicable.Checked)
                {
                    GSTCompositeParty = lblTaxSchemeComposite.Visible
                };
            }
            catch (Exception ex)
            {
                // The error is shown, then logged with any inner message and the method and class
                // names. Returning null makes the caller treat it like a failed check.
                Msg.ShowError(ex.Message);
                StringBuilder strb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strb.AppendLine();
                    strb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return null;
            }
        }

        /// <summary>
        /// Add mode uses the new-document worker and update mode uses the update worker. If that
        /// worker is still busy, or the mode is neither, the call does nothing, which prevents a
        /// second concurrent save. Validation reads controls, so it runs here on the UI thread, and
        /// only the finished bundle goes to the worker.
        /// </summary>
        void SaveDocument(bool bolPrint)
        {
            if (_fmCurrentFormMode == FormMode.AddRecord && !bgwSaveNewDoc.IsBusy)
            {
                Program.MDI.SetProgressMsg("Validating document...", true);

                TranDocData doc = ValidateFormData(_fmCurrentFormMode, DocumentType.PurchaseReturn, bolPrint, CachedCompanySetting.Default.PurchaseReturnBillAllowZeroOrNegativeValues);

                if (doc != null)
                {
                    RunBackgroundWorker("Saving new document...", true, true, bgwSaveNewDoc, doc);
                }
                else
                {
                    // On a failed check, the progress bar message is reset here; on success, the
                    // worker call receives its own message.
                    Program.MDI.SetProgressMsg("Ready", false);
                }
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord && !bgwUpdateDoc.IsBusy)
            {
                Program.MDI.SetProgressMsg("Validating document...", true);

                TranDocData doc = ValidateFormData(_fmCurrentFormMode, DocumentType.PurchaseReturn, bolPrint, CachedCompanySetting.Default.PurchaseReturnBillAllowZeroOrNegativeValues);

                if (doc != null)
                {
                    RunBackgroundWorker("Updating document changes...", true, true, bgwUpdateDoc, doc);
                }
                else
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                }
            }
        }

        /// <summary>
        /// RCM is ticked only when it is requested and the company is not on the composite tax
        /// scheme.
        /// </summary>
        void SetRCMApplicable(bool bolRCMApplicable)
        {
            chkRCMApplicable.Checked = bolRCMApplicable && (!CachedCompanySetting.Default.IsTaxSchemeComposite);
        }

        #region "Event Handlers"

        /// <summary>
        /// Each navigation button passes the confirmation checkbox state along with its direction.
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
        /// The search dialog is created once and reused. Its event handler is attached only at
        /// creation, so repeated clicks do not attach it again.
        /// </summary>
        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                if (_frmDocSearch == null)
                {
                    _frmDocSearch = new DocumentSearch("ID", _theme, _docSearchFilterDocNo, _docSearchFilterDocDate, _docSearchFilterDocParty, _docSearchFilterDocRefDocNo, _docSearchFilterDocAmountAboveOrEqual);
                    _frmDocSearch.DocSearchEventHandler += DocSearch_DocSearchEventHandler;
                }

                // Converting point (0,0) gives the button's top-left corner on screen; adding the
                // button's height places the dialog just below it.
                Point pt = new Point();
                pt = cmdFindTran.PointToScreen(pt);
                pt.Y += cmdFindTran.Size.Height;
                _frmDocSearch.Location = pt;

                // A document is loaded only when the dialog returns OK with a positive id.
                if (_frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long lngID = _frmDocSearch.SelectedDocID;
                    if (lngID > 0)
                        LoadDocumentByDocumentID(lngID, true);
                }
            }
            catch (Exception ex)
            {
                // Failures are shown and logged in the same way as in validation.
                Msg.ShowError(ex.Message);
                StringBuilder strb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strb.AppendLine();
                    strb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion
    }
}
