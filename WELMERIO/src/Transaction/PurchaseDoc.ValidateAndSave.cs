/*
 * Validates the purchase form and packs its header fields, product rows, discount and tax rows,
 * term rows, extra field values and GST details into one TranDocData, then passes it to a
 * background worker that saves it. SaveDocument picks the worker for the current add or update
 * mode and calls ValidateFormData first. When a check fails, ValidateFormData shows a warning,
 * moves focus to the control at fault and returns null. SaveDocument then resets the progress
 * message and stops. Before reading the totals, the method recomputes the grid and label totals,
 * so the saved totals match the rows on screen.
 */
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace WELMERIO.Forms.Transaction;

public partial class PurchaseDoc : WELMERIO.Core.Util.Forms.FormExtended
{
    /// <summary>
    /// Runs the checks in a fixed order: header, then product rows, then discount and tax, then
    /// terms, then totals. It stops at the first failure, so a user fixes one problem per save
    /// attempt. When bolDocAllowZeroOrNegativeValues is false, zero or negative quantity, rate,
    /// value, term amount and net total are all refused. When it is true, those checks are skipped,
    /// and a zero or negative net total only asks for confirmation if chkConfirmation is checked.
    /// </summary>
    private TranDocData ValidateFormData(FormMode fmFormMode, DocumentType docType, bool bolPrintRequested, bool bolDocAllowZeroOrNegativeValues)
    {
        TranDocData docData;
        try
        {
            long docID;
            long docNo;
            if (fmFormMode == FormMode.AddRecord)
            {
                // A new document starts with ID and number 0; the saving code gets the real values
                // later.
                docID = 0L;
                docNo = 0L;
            }
            else
            {
                // Any mode other than add or update is refused here, before any other check runs.
                if (fmFormMode != FormMode.UpdateRecord)
                {
                    docData = null;
                    Msg.ShowError("Current form mode is not valid");
                    return docData;
                }
                // In update mode the document's ID is read from the number box's Tag and its
                // number from the box's text. A non-numeric text throws, and the catch block
                // reports it.
                docID = Convert.ToInt64(txtDocNo.Tag);
                docNo = Convert.ToInt64(txtDocNo.Text);
            }

            // The period lock is checked only when the company setting turns it on.
            if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                dtpDocDate.Select();
                docData = null;
                return docData;
            }

            // TimeSpan.Days truncates toward zero. A due date 12 hours before the document date
            // gives Days 0 and passes, while a full day earlier gives -1 and is refused.
            if ((dtpDueDate.Value - dtpDocDate.Value).Days < 0)
            {
                Msg.ShowWarning("Due date cannot be a date before document date");
                dtpDueDate.Select();
                docData = null;
                return docData;
            }

            // -1 means no document ledger yet. In row-ledger mode, the first row's ledger fills it
            // later.
            long documentLedgerID = -1L;
            if (_bolDocLevelLedgerEnabled)
            {
                // Text3 holds the ledger ID as text; a value that does not parse, or is not
                // positive, counts as not selected.
                if (!long.TryParse(rcmbDocumentLedger.Text3, out documentLedgerID) || documentLedgerID <= 0L)
                {
                    Msg.ShowWarning("Document Ledger must be selected");
                    rcmbDocumentLedger.Select();
                    docData = null;
                    return docData;
                }
            }

            // The party ledger is required in every mode, and any value of 0 or less is treated as
            // missing.
            long currentPartyLedgerID = GetCurrentPartyLedgerID();
            if (currentPartyLedgerID <= 0)
            {
                Msg.ShowWarning("Party Ledger must be selected");
                rcmbPartyLedger.Select();
                docData = null;
                return docData;
            }

            // locationID and agentID stay null until set. Null tells the row loop it may take the
            // value from the first row; DBNull.Value means none was chosen.
            object locationID = null;
            object agentID = null;
            if (_bolDocLevelLocation)
            {
                MyItem item = (MyItem)cmbLocation.SelectedItem;
                if (item == null)
                {
                    Msg.ShowWarning("Document level location must be selected");
                    cmbLocation.Select();
                    docData = null;
                    return docData;
                }

                // An item ID of 0 or less stands for no location and is stored as DBNull.Value.
                if (item.MyLong > 0L)
                {
                    locationID = item.MyLong;
                }
                else
                {
                    locationID = DBNull.Value;
                }
            }

            if (_bolDocLevelAgent)
            {
                MyItem item = (MyItem)cmbAgent.SelectedItem;
                if (item.MyLong > 0L)
                {
                    agentID = item.MyLong;
                }
                else
                {
                    agentID = DBNull.Value;
                }
            }

            // The grid's final row is left out of the count. A grid with a single row therefore
            // gives 0, meaning there are no entries.
            int rowCount = dgvProducts.RowCount - 1;
            if (rowCount == 0)
            {
                Msg.ShowWarning("No valid Product entry found");
                tabControl.SelectTab(tbpProductDetails);
                dgvProducts.Focus();
                docData = null;
                return docData;
            }

            int lastRowIndex = rowCount - 1;
            // Drops the last counted row when it is blank: no product and zero quantity, value,
            // discount, tax and net. For example, RowCount 3 gives rowCount 2 and checks row 1. If
            // that row is blank, only row 0 is saved. Dropping a row can leave no rows at all, so
            // the count is checked again.
            if (dgvProducts[PDC.Product, lastRowIndex].Value == null && Convert.ToDouble(dgvProducts[PDC.QuantityValue, lastRowIndex].FormattedValue) == 0.0 && Convert.ToDouble(dgvProducts[PDC.ProductValue, lastRowIndex].FormattedValue) == 0.0 && Convert.ToDouble(dgvProducts[PDC.Discount, lastRowIndex].FormattedValue) == 0.0 && Convert.ToDouble(dgvProducts[PDC.Tax, lastRowIndex].FormattedValue) == 0.0 && Convert.ToDouble(dgvProducts[PDC.Net, lastRowIndex].FormattedValue) == 0.0)
            {
                rowCount--;
                if (rowCount == 0)
                {
                    Msg.ShowWarning("No valid Product entry found");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    docData = null;
                    return docData;
                }
            }

            // Product value and discount totals, then each row's taxable, tax and net values, then
            // the tax total are recomputed in this order. The row cells and the total labels read
            // below then agree with the current grid.
            DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
            DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
            for (int taxRowIndex = 0; taxRowIndex < rowCount; taxRowIndex++)
            {
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, taxRowIndex, _bolInclusiveTaxDocument, PDC);
            }

            DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            List<ProductGridRowData> productRows = new List<ProductGridRowData>(rowCount);
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                ProductGridRowData rowData = new ProductGridRowData();
                // Serial numbers are 1-based and follow the grid order.
                rowData.iSL = rowIndex + 1;
                if (_bolDocLevelLocation)
                {
                    // At document level, every row takes the location chosen in the combo box.
                    rowData.iLocationID = ((MyItem)cmbLocation.SelectedItem).MyLong;
                }
                else
                {
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgvProducts.Rows[rowIndex].Cells[PDC.Location];
                    MyItem item = comboCell.Value as MyItem;
                    if (item != null)
                    {
                        rowData.iLocationID = item.MyLong;
                        // In row-level mode, the first row that has a location sets the document's
                        // location. A non-positive ID becomes DBNull.Value.
                        if (locationID == null)
                        {
                            locationID = item.MyLong > 0L ? item.MyLong : DBNull.Value;
                        }
                    }
                    else
                    {
                        // The column is shown before the cell is selected, in case the user had
                        // hidden it.
                        colLocation.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        comboCell.Selected = true;
                        Msg.ShowWarning("Product level location cannot be empty");
                        docData = null;
                        return docData;
                    }
                }

                MyItem productItem = dgvProducts.Rows[rowIndex].Cells[PDC.Product].Value as MyItem;
                if (productItem != null)
                {
                    rowData.iProductID = productItem.MyLong;
                    // The Batchable and Stockable flags come from the product item's dictionary.
                    // They are copied so the saving code does not need to look up the product
                    // again.
                    rowData.bolBatchableProduct = productItem.GetDicBoolValue("Batchable");
                    rowData.bolStockableProduct = productItem.GetDicBoolValue("Stockable");
                }
                else
                {
                    Msg.ShowWarning("Please select a Product for the row");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    dgvProducts.Rows[rowIndex].Cells[PDC.Product].Selected = true;
                    docData = null;
                    return docData;
                }

                rowData.dMRP = Math.Round(Convert.ToDouble(dgvProducts.Rows[rowIndex].Cells[PDC.MRP].FormattedValue), 2);
                DataGridViewComboBoxCell unitCell = (DataGridViewComboBoxCell)dgvProducts.Rows[rowIndex].Cells[PDC.MainUnit];
                MyItem unitItem = unitCell.Value as MyItem;
                if (unitItem != null)
                {
                    rowData.iMainUnitID = unitItem.MyLong;
                    rowData.dMainUnitConvFactor = unitItem.GetDicDoubleValue("ConvF");
                    // The item unit factor comes from the second entry in the unit combo's list.
                    // With only one entry, the factor is 1.0.
                    if (unitCell.Items.Count > 1)
                    {
                        rowData.dItemUnitConvFactor = ((MyItem)unitCell.Items[1]).GetDicDoubleValue("ConvF");
                    }
                    else
                    {
                        rowData.dItemUnitConvFactor = 1.0;
                    }
                }
                else
                {
                    colUnitQty.Visible = true;
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    unitCell.Selected = true;
                    Msg.ShowWarning("Please select a valid unit for main quantity");
                    docData = null;
                    return docData;
                }

                double cellValue = Convert.ToDouble(dgvProducts.Rows[rowIndex].Cells[PDC.QuantityValue].FormattedValue);
                // Zero or negative quantities are allowed only when the caller's flag says so.
                if (!bolDocAllowZeroOrNegativeValues && cellValue <= 0.0)
                {
                    Msg.ShowWarning("Product quantity cannot be zero or negative");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    dgvProducts.Rows[rowIndex].Cells[PDC.QuantityValue].Selected = true;
                    docData = null;
                    return docData;
                }

                rowData.dMainQuantityValue = cellValue;
                // Batch details ride in the quantity cell's Tag; any Tag that is not a
                // ProductBatchTransaction gives null.
                rowData.pbt = (dgvProducts.Rows[rowIndex].Cells[PDC.QuantityValue].Tag as ProductBatchTransaction);
                cellValue = Convert.ToDouble(dgvProducts.Rows[rowIndex].Cells[PDC.AdjustmentValue].FormattedValue);
                rowData.dAdjustmentValue = cellValue;
                unitCell = (DataGridViewComboBoxCell)dgvProducts.Rows[rowIndex].Cells[PDC.AdjustmentUnit];
                unitItem = (unitCell.Value as MyItem);
                if (unitItem != null)
                {
                    rowData.iAdjustmentUnitID = unitItem.MyLong;
                    rowData.dAdjustmentUnitConvFactor = unitItem.GetDicDoubleValue("ConvF");
                }
                else
                {
                    colUnitAdj.Visible = true;
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    unitCell.Selected = true;
                    Msg.ShowWarning("Please select a valid unit for adjustment quantity");
                    docData = null;
                    return docData;
                }

                decimal barcodeQuantity = Convert.ToDecimal(dgvProducts.Rows[rowIndex].Cells[PDC.BarcodeQuantity].FormattedValue);
                // Barcode quantity is capped at 1000. Below the cap, Convert.ToInt32 rounds to the
                // nearest whole number and sends ties to the even one: 2500 becomes 1000, 3.5
                // becomes 4 and 2.5 becomes 2.
                rowData.iBarcodeQuantity = ((barcodeQuantity > 1000m) ? 1000 : Convert.ToInt32(barcodeQuantity));
                cellValue = Convert.ToDouble(dgvProducts.Rows[rowIndex].Cells[PDC.Rate].FormattedValue);
                if (!bolDocAllowZeroOrNegativeValues && cellValue <= 0.0)
                {
                    Msg.ShowWarning("Product rate cannot be zero or negative");
                    colRate.Visible = true;
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    dgvProducts.Rows[rowIndex].Cells[PDC.Rate].Selected = true;
                    docData = null;
                    return docData;
                }

                // Rate, value, discount, taxable, tax and net are rounded to two decimals before
                // they are stored.
                rowData.dRate = Math.Round(cellValue, 2);
                cellValue = Convert.ToDouble(dgvProducts.Rows[rowIndex].Cells[PDC.ProductValue].FormattedValue);
                if (!bolDocAllowZeroOrNegativeValues && cellValue <= 0.0)
                {
                    // The quantity cell is selected, not the value cell, because the message asks
                    // the user to check quantity and rate.
                    Msg.ShowWarning("Product value cannot be zero or negative\r\n\r\nYou may varify quanity and rate for proper value");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    dgvProducts.Rows[rowIndex].Cells[PDC.QuantityValue].Selected = true;
                    docData = null;
                    return docData;
                }

                rowData.dProductValue = Math.Round(cellValue, 2);
                rowData.dDiscount = Math.Round(Convert.ToDouble(dgvProducts.Rows[rowIndex].Cells[PDC.Discount].FormattedValue), 2);
                // Discount and tax breakdowns come from the cells' Tag; a Tag of any other type
                // gives null.
                rowData.lidcDicount = (dgvProducts.Rows[rowIndex].Cells[PDC.Discount].Tag as LIDataCollection);
                rowData.dTaxable = Math.Round(Convert.ToDouble(dgvProducts.Rows[rowIndex].Cells[PDC.Taxable].FormattedValue), 2);
                rowData.dTax = Math.Round(Convert.ToDouble(dgvProducts.Rows[rowIndex].Cells[PDC.Tax].FormattedValue), 2);
                rowData.lidcTax = (dgvProducts.Rows[rowIndex].Cells[PDC.Tax].Tag as LIDataCollection);
                rowData.dNet = Math.Round(Convert.ToDouble(dgvProducts.Rows[rowIndex].Cells[PDC.Net].FormattedValue), 2);
                rowData.sDescription = dgvProducts.Rows[rowIndex].Cells[PDC.Description].FormattedValue.ToString();
                if (_bolDocLevelAgent)
                {
                    // At document level, every row takes the agent chosen in the combo box.
                    rowData.iAgentID = ((MyItem)cmbAgent.SelectedItem).MyLong;
                }
                else
                {
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgvProducts.Rows[rowIndex].Cells[PDC.Agent];
                    MyItem item = (comboCell.Value as MyItem);
                    if (item != null)
                    {
                        rowData.iAgentID = item.MyLong;
                        // In row-level mode, the first row that has an agent sets the document's
                        // agent, the same way location is set above.
                        if (agentID == null)
                        {
                            agentID = item.MyLong > 0L ? item.MyLong : DBNull.Value;
                        }
                    }
                    else
                    {
                        colAgent.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        comboCell.Selected = true;
                        Msg.ShowWarning("Product level agent cannot be empty");
                        docData = null;
                        return docData;
                    }
                }

                if (_bolDocLevelLedgerEnabled)
                {
                    rowData.iLedgerID = documentLedgerID;
                }
                else
                {
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgvProducts.Rows[rowIndex].Cells[PDC.Ledger];
                    MyItem item = (comboCell.Value as MyItem);
                    if (item != null)
                    {
                        rowData.iLedgerID = item.MyLong;
                        // In row-ledger mode, documentLedgerID is still -1 here, so the first
                        // row's ledger becomes the document ledger.
                        if (documentLedgerID <= 0L)
                        {
                            documentLedgerID = item.MyLong;
                        }
                    }
                    else
                    {
                        colDocLedger.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        comboCell.Selected = true;
                        Msg.ShowWarning("Product level transaction ledger cannot be empty");
                        docData = null;
                        return docData;
                    }
                }

                productRows.Add(rowData);
            }

            // The DBH made here is used only to rebuild the discount and tax grid from the product
            // rows and is released after that. A false result ends validation without a message
            // from this method.
            using (DBH dbh = new DBH(true))
            {
                if (!DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvDiscountTax, PDC, DTC, dbh))
                {
                    docData = null;
                    return docData;
                }
            }

            // Unlike the product and term grids, every row of this grid is read, with no final row
            // left out.
            int count = dgvDiscountTax.RowCount;
            List<DiscTaxGridData> discTaxRows;
            if (count == 0)
            {
                discTaxRows = new List<DiscTaxGridData>();
            }
            else
            {
                discTaxRows = new List<DiscTaxGridData>(count);
                for (int discTaxIndex = 0; discTaxIndex < count; discTaxIndex++)
                {
                    DiscTaxGridData disTax = new DiscTaxGridData();
                    disTax.SL = discTaxIndex + 1;
                    disTax.Percent = Convert.ToDouble(dgvDiscountTax.Rows[discTaxIndex].Cells[DTC.Percent].FormattedValue);
                    // Convert.ToChar on the cell's text needs exactly one character. Any other
                    // length throws, and the catch block reports it.
                    disTax.PlusMinus = Convert.ToChar(dgvDiscountTax.Rows[discTaxIndex].Cells[DTC.PlusMinus].FormattedValue);
                    disTax.Amount = Math.Round(Convert.ToDouble(dgvDiscountTax.Rows[discTaxIndex].Cells[DTC.Amount].FormattedValue), 2);
                    MyItem item = dgvDiscountTax.Rows[discTaxIndex].Cells[DTC.Ledger].Value as MyItem;
                    disTax.LedgerID = item.MyLong;
                    disTax.Description = dgvDiscountTax.Rows[discTaxIndex].Cells[DTC.Description].FormattedValue.ToString();
                    discTaxRows.Add(disTax);
                }
            }

            // One serial counter covers all term rows. The round-off term comes first, then the
            // RCM term, then the user's rows. With both automatic terms and two user rows, the
            // serials are 1, 2, 3 and 4.
            int termSL = 0;
            List<TermGridData> termRows = new List<TermGridData>();
            double autoTermAmount = numRoundOffAmount.Value;
            // A round-off term is added only when a round-off ledger is set and the amount is not
            // zero.
            if (_iRoundOffLedgerID > 0L && autoTermAmount != 0.0)
            {
                TermGridData roundOffTerm = new TermGridData
                {
                    SL = ++termSL,
                    Percent = 0.0,
                    Amount = Math.Round(autoTermAmount, 2),
                    LedgerID = _iRoundOffLedgerID,
                    Description = "Auto Round Off"
                };
                termRows.Add(roundOffTerm);
            }

            autoTermAmount = numRCMAmount.Value;
            // The RCM term also requires the RCM check box to be ticked.
            if (_iRCMPayableLedgerID > 0L && autoTermAmount != 0.0 && chkRCMApplicable.Checked)
            {
                TermGridData rcmTerm = new TermGridData
                {
                    SL = ++termSL,
                    Percent = 0.0,
                    Amount = Math.Round(autoTermAmount, 2),
                    LedgerID = _iRCMPayableLedgerID,
                    Description = "Auto RCM"
                };
                termRows.Add(rcmTerm);
            }

            // rowCount is reused for the term grid and again leaves out the final row.
            rowCount = dgvTermDetails.RowCount - 1;
            if (rowCount > 0)
            {
                for (int termIndex = 0; termIndex < rowCount; termIndex++)
                {
                    TermGridData termRow = new TermGridData();
                    termRow.SL = ++termSL;
                    // Percent and amount are checked as numbers before any conversion, so bad text
                    // gives a clear warning instead of an exception.
                    if (!MyCore.IsDouble(dgvTermDetails.Rows[termIndex].Cells[TDC.Percent].FormattedValue))
                    {
                        Msg.ShowWarning("Term percentage is invalid");
                        tabControl.SelectTab(tbpTermDetails);
                        dgvTermDetails.Focus();
                        dgvTermDetails.Rows[termIndex].Cells[TDC.Percent].Selected = true;
                        docData = null;
                        return docData;
                    }

                    if (!MyCore.IsDouble(dgvTermDetails.Rows[termIndex].Cells[TDC.Amount].FormattedValue))
                    {
                        Msg.ShowWarning("Term amount is invalid");
                        tabControl.SelectTab(tbpTermDetails);
                        dgvTermDetails.Focus();
                        dgvTermDetails.Rows[termIndex].Cells[TDC.Amount].Selected = true;
                        docData = null;
                        return docData;
                    }

                    double termAmount = Convert.ToDouble(dgvTermDetails.Rows[termIndex].Cells[TDC.Amount].FormattedValue);
                    // The zero check runs before the sign is applied. A "-" sign does not change
                    // whether an amount counts as zero.
                    if (termAmount == 0.0 && !bolDocAllowZeroOrNegativeValues)
                    {
                        Msg.ShowWarning("Term value cannot be zero");
                        tabControl.SelectTab(tbpTermDetails);
                        dgvTermDetails.Focus();
                        dgvTermDetails.Rows[termIndex].Cells[TDC.Amount].Selected = true;
                        docData = null;
                        return docData;
                    }

                    // A sign beginning with "-" negates both amount and percent. For example,
                    // amount 50 with percent 5 is stored as -50 and -5.
                    if (dgvTermDetails.Rows[termIndex].Cells[TDC.Sign].FormattedValue.ToString().StartsWith("-"))
                    {
                        termAmount *= -1.0;
                        termRow.Amount = Math.Round(termAmount, 2);
                        termRow.Percent = Convert.ToDouble(dgvTermDetails.Rows[termIndex].Cells[TDC.Percent].FormattedValue) * -1.0;
                    }
                    else
                    {
                        termRow.Amount = Math.Round(termAmount, 2);
                        termRow.Percent = Convert.ToDouble(dgvTermDetails.Rows[termIndex].Cells[TDC.Percent].FormattedValue);
                    }

                    MyItem item = dgvTermDetails.Rows[termIndex].Cells[TDC.Ledger].Value as MyItem;
                    if (item != null)
                    {
                        termRow.LedgerID = item.MyLong;
                    }
                    else
                    {
                        Msg.ShowWarning("Please select a suitable term ledger for the row");
                        tabControl.SelectTab(tbpTermDetails);
                        dgvTermDetails.Focus();
                        dgvTermDetails.Rows[termIndex].Cells[TDC.Ledger].Selected = true;
                        docData = null;
                        return docData;
                    }

                    termRow.Description = dgvTermDetails.Rows[termIndex].Cells[TDC.Description].FormattedValue.ToString();
                    termRows.Add(termRow);
                }
            }

            // Term and net total labels are refreshed first, and all five totals are then read
            // back from the labels' text. This is why the recomputation earlier in the method
            // matters.
            UpdateTermTotalWithNetTotal();
            double welmerioTotal = Convert.ToDouble(lblProdValueTotal.Text);
            double discountTotal = Convert.ToDouble(lblDiscountTotalAmount.Text);
            double taxTotal = Convert.ToDouble(lblTaxTotalAmount.Text);
            double termTotal = Convert.ToDouble(lblTermTotalAmount.Text);
            double netTotal = Convert.ToDouble(lblNetBalanceAmount.Text);
            bool bolTotalsChanged = netTotal != Convert.ToDouble(lblNetBalanceAmount.Tag);
            if (netTotal <= 0.0 && !bolDocAllowZeroOrNegativeValues)
            {
                Msg.ShowWarning("Document value cannot be zero or negative");
                docData = null;
                return docData;
            }

            // Reached only when zero or negative totals are allowed, or when the total is
            // positive. The user is asked about a negative total, or else about a zero total, only
            // if chkConfirmation is checked.
            if (netTotal < 0.0 && chkConfirmation.Checked)
            {
                if (DialogResult.Yes != Msg.AskQuestion("The net total amount for the document become negative\n\nAre you sure to proceed?"))
                {
                    docData = null;
                    return docData;
                }
            }
            else if (netTotal == 0.0 && chkConfirmation.Checked && DialogResult.Yes != Msg.AskQuestion("The net total amount for the document become zero\n\nAre you sure to proceed?"))
            {
                docData = null;
                return docData;
            }

            // Extra field values are collected only when the grid was edited; otherwise an empty
            // list is passed on. Each item pairs the text in column 1 with the field ID in column
            // 0's Tag.
            List<MyItem> additionalData = new List<MyItem>();
            if (dgvfiAdditionalData.IsGridValueChanged && dgvfiAdditionalData.RowCount > 0)
            {
                for (int fieldIndex = 0; fieldIndex < dgvfiAdditionalData.RowCount; fieldIndex++)
                {
                    additionalData.Add(new MyItem(dgvfiAdditionalData[1, fieldIndex].FormattedValue.ToString(), Convert.ToInt64(dgvfiAdditionalData[0, fieldIndex].Tag)));
                }

                // In four-column mode, fields beyond the row count are read from columns 3 and 2 of
                // the leading rows. This assumes the grid is laid out as two pairs of columns.
                if (dgvfiAdditionalData.CurrentFormInputMode == DataGridViewFormInput.FormInputMode.FourColumn)
                {
                    // For example, DataFieldCount 7 with RowCount 4 reads 3 more fields, from rows
                    // 0 to 2.
                    for (int fieldIndex = 0; fieldIndex < dgvfiAdditionalData.DataFieldCount - dgvfiAdditionalData.RowCount; fieldIndex++)
                    {
                        additionalData.Add(new MyItem(dgvfiAdditionalData[3, fieldIndex].FormattedValue.ToString(), Convert.ToInt64(dgvfiAdditionalData[2, fieldIndex].Tag)));
                    }
                }
            }

            // Without GST, the invoice type and point of supply stay empty and the party is never
            // marked as new.
            string gstInvoiceType = string.Empty;
            string gstPointOfSupply = string.Empty;
            bool isGSTPartyNew = false;
            if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsGSTEnabled)
            {
                gstInvoiceType = lblInvoiceType.Text;
                gstPointOfSupply = lblPointOfSupply.Text;
                // A party counts as new for GST only when TagInt1 is 1, supply is not "Export",
                // and the GSTIN update label is hidden.
                if (rcmbPartyLedger.TagInt1 == 1 && gstPointOfSupply != "Export")
                {
                    isGSTPartyNew = !lblUpdatePartyGSTIN.Visible;
                }
                else
                {
                    isGSTPartyNew = false;
                }
            }

            // The party tag is DBNull.Value when tagging is off or Text3 is "0"; otherwise it is
            // Text3. The DBH created here is handed to the TranDocData along with the rows, lists,
            // totals and the current user's ID.
            docData = new TranDocData(new DBH(), docID, docNo, documentLedgerID, currentPartyLedgerID, docType, fmFormMode, dtpDocDate.Value, dtpDueDate.Value, txtTaxFormType.Text.Trim(), txtRemarks.Text.Trim(), txtRefNo.Text.Trim(), dtpRefDate.Value, MyCore.GetObjectIf(!_bolPartyTagEnabled || rcmbPartyTag.Text3 == "0", DBNull.Value, rcmbPartyTag.Text3), locationID, agentID, null, null, null, null, null, welmerioTotal, discountTotal, taxTotal, termTotal, netTotal, _bolInclusiveTaxDocument, _bolDocumentBatchEnabled, _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount, bolTotalsChanged, bolPrintRequested, productRows, discTaxRows, termRows, additionalData, Program.CurrentUser.UserID, gstInvoiceType, gstPointOfSupply, isGSTPartyNew, chkRCMApplicable.Checked)
            {
                GSTCompositeParty = lblTaxSchemeComposite.Visible
            };
            return docData;
        }
        catch (Exception ex)
        {
            // Any exception shows its message and is logged with its inner exception's message,
            // the method name and the class name. Null is then returned, just as for a failed
            // check.
            Msg.ShowError(ex.Message);
            StringBuilder sbLog = new StringBuilder(ex.Message);
            if (ex.InnerException != null)
            {
                sbLog.AppendLine();
                sbLog.AppendLine(ex.InnerException.Message);
            }

            Program.LogEvent(sbLog.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            docData = null;
            return docData;
        }
    }

    /// <summary>
    /// Acts only in add or update mode, and only while the matching worker is idle. A second save
    /// request during a running save does nothing. Validation runs on the UI thread, and only a
    /// non-null result reaches the worker.
    /// </summary>
    private void SaveDocument(bool bolPrint)
    {
        if (_fmCurrentFormMode == FormMode.AddRecord && !bgwSaveNewDoc.IsBusy)
        {
            Program.MDI.SetProgressMsg("Validating document...", true);
            // The company setting for purchase bills decides whether zero or negative values are
            // accepted.
            TranDocData tdd = ValidateFormData(_fmCurrentFormMode, DocumentType.Purchase, bolPrint, WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.PurchaseBillAllowZeroOrNegativeValues);
            if (tdd == null)
            {
                // A failed validation resets the status bar, since the warning has already been
                // shown.
                Program.MDI.SetProgressMsg("Ready", false);
                return;
            }

            RunBackgroundWorker("Saving new document...", true, true, bgwSaveNewDoc, tdd);
        }
        else if (_fmCurrentFormMode == FormMode.UpdateRecord && !bgwUpdateDoc.IsBusy)
        {
            Program.MDI.SetProgressMsg("Validating document...", true);
            TranDocData tdd = ValidateFormData(_fmCurrentFormMode, DocumentType.Purchase, bolPrint, WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.PurchaseBillAllowZeroOrNegativeValues);
            if (tdd == null)
            {
                Program.MDI.SetProgressMsg("Ready", false);
                return;
            }

            // The same flow as for a new document, but the data goes to the update worker.
            RunBackgroundWorker("Updating document changes...", true, true, bgwUpdateDoc, tdd);
        }
    }
}
