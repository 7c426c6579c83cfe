/*
 * Validates the sale document form before saving and gathers its controls into one TranDocData
 * object. When anything is rejected it shows a warning or error and returns null. The checks run
 * in a fixed order: form mode and number, locked period and due date, ledgers, location, agent,
 * job order and party fields, then the product and exchange grids, the discount/tax grid, terms,
 * totals, the liquor and row limits, negative stock, additional fields, the party credit limit and
 * GST fields. Derived grid values and totals are recomputed through DocumentMethods before they
 * are read, so the row loops and the total labels agree. Exchange rows are negated and appended
 * after the sale rows in one list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Current form data validation executed before saving. Returns null if data invalid
        /// </summary>
        private WELMERIO.Core.DocTran.TranDocData ValidateFormData(WELMERIO.Data.Structure.FormMode fmFormMode, WELMERIO.Data.Structure.DocumentType docType, bool bolPrintRequested, bool bolDocAllowZeroOrNegativeValues)
        {
            // Declared outside the try block so the finally block can dispose it on every exit
            // path, including early returns and exceptions.
            WELMERIO.Shared.SQLClient.DBH dbh = null;
            try
            {
                // This connection serves only RefreshDiscountTaxGrid and the credit-limit query.
                // The returned TranDocData gets a separate new DBH, because this one is disposed
                // in finally.
                dbh = new WELMERIO.Shared.SQLClient.DBH(true);

                long lMasterID, lDocNo;
                // Starts at -1 so the row loops, which test lLedgerID <= 0, can adopt the first
                // row ledger as the document ledger when no document-level ledger is used.
                long lLedgerID = -1;
                long lCurLedgerID;
                // Null means the value is not decided yet. The row loops set dbLocID from the
                // first row with a location only while it is still null. DBNull.Value means the
                // value is decided as none.
                object dbLocID = null;
                // Same three-state rule as dbLocID: null is undecided, DBNull.Value is none, and a
                // long is a chosen agent ID.
                object dbAgentID = null;
                object oName, oPhone, oAddress, oDocJobOrderID;
                double dTotalValue, dDiscountTotalAmount, dTaxTotalAmount, dTermTotalAmount, dNetBalance;
                bool bolNetBalanceChanged;
                // Reused scratch string. It holds the liquor-limit prompt, then the party ledger
                // nature from Text2, then the SQL text of the credit-limit query.
                string SaleDocInsertUpdate;
                WELMERIO.Core.RUtil.MyItem mi;
                // Scratch value for each numeric cell read in turn. It only means something
                // directly after it is assigned.
                double d;

                //------------------------------
                // Basic Essential: Form Mode, Master ID, Doc No, Guard for Transaction Lockdown
                //------------------------------
                if (fmFormMode == WELMERIO.Data.Structure.FormMode.AddRecord)
                {
                    // A new record has no master ID yet. The value 0 also goes to
                    // CheckBalanceNegativeOnSave and into the result, marking the record as
                    // unsaved.
                    lMasterID = 0;
                    // The add path reads the number through GetLong. The update path uses
                    // Convert.ToInt64, which throws on non-numeric text, so that case lands in the
                    // catch block.
                    lDocNo = WELMERIO.Core.RUtil.MyCore.GetLong(txtDocNo.Text);
                }
                else if (fmFormMode == WELMERIO.Data.Structure.FormMode.UpdateRecord)
                {
                    // In update mode the saved master ID is kept in the Tag of the document number
                    // box. A null Tag converts to 0 through Convert.ToInt64.
                    lMasterID = Convert.ToInt64(txtDocNo.Tag);
                    lDocNo = Convert.ToInt64(txtDocNo.Text);
                }
                else
                {
                    // Any mode other than add or update stops validation before any other control
                    // is read.
                    WELMERIO.Core.Util.Msg.ShowError("Current form mode is not valid");
                    return null;
                }

                // The lock check applies only when period locking is enabled for the company and
                // the document date falls inside the locked range.
                if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    WELMERIO.Core.Util.Msg.ShowWarning("Transaction date in Locked Period\r\n\r\n" + "Document cannot be saved without a valid date");
                    // Focus moves to the offending control so the user can correct it at once.
                    // Every rejection below follows the same pattern.
                    dtpDocDate.Select();
                    return null;
                }
                // TimeSpan.Days truncates toward zero, so a due date a few hours earlier on the
                // same day gives 0 and passes. A due date a full day earlier gives -1 and is
                // rejected.
                if (dtpDueDate.Value.Subtract(dtpDocDate.Value).Days < 0)
                {
                    WELMERIO.Core.Util.Msg.ShowWarning("Due date cannot be a date before document date");
                    dtpDueDate.Select();
                    return null;
                }


                //------------------------------
                // Document Level Ledger
                //------------------------------
                if (_bolDocLevelLedgerEnabled)
                {
                    // Text3 of the ledger combo carries the ledger ID as text. Non-numeric text
                    // and IDs of 0 or below both count as nothing selected.
                    if (!long.TryParse(rcmbDocumentLedger.Text3, out lLedgerID) || lLedgerID <= 0)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Document Ledger must be selected");
                        rcmbDocumentLedger.Select();
                        return null;
                    }
                }

                // The party ledger is required in every mode. Its ID is reused for the
                // credit-limit query and stored as the current ledger in the result.
                lCurLedgerID = GetCurrentPartyLedgerID();
                if (lCurLedgerID <= 0)
                {
                    WELMERIO.Core.Util.Msg.ShowWarning("Party Ledger must be selected");
                    rcmbPartyLedger.Select();
                    return null;
                }

                //------------------------------
                // Document Level Location & Agent
                //------------------------------
                if (_bolDocLevelLocation)
                {
                    // When location is set at document level, this header value replaces each
                    // row's location in the loops below.
                    mi = (WELMERIO.Core.RUtil.MyItem)cmbLocation.SelectedItem;
                    if (mi == null)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Document level location must be selected");
                        cmbLocation.Select();
                        return null;
                    }
                    else
                    {
                        // An item with MyLong of 0 or below is saved as DBNull at document level.
                        // Rows still receive the raw MyLong as their iLocationID.
                        if (mi.MyLong > 0)
                            dbLocID = mi.MyLong;
                        else
                            dbLocID = DBNull.Value;
                    }
                }

                // Document-level agent follows the location rule: positive IDs are stored and
                // other values become DBNull.
                if (_bolDocLevelAgent)
                {
                    // The header agent item is read the same way again for each row when the agent
                    // is set at document level.
                    mi = ((WELMERIO.Core.RUtil.MyItem)cmbAgent.SelectedItem);
                    if (mi.MyLong > 0)
                        dbAgentID = mi.MyLong;
                    else
                        dbAgentID = DBNull.Value;
                }

                //------------------------------
                // Document Job Order
                //------------------------------
                long lDocJobOrderID;
                // The job order ends as either a positive ID or DBNull, never null. A disabled
                // feature, an unparsable reference and a non-positive ID all give DBNull.
                if (!_bolJobOrderEnabled)
                {
                    oDocJobOrderID = DBNull.Value;
                }
                else if (long.TryParse(rcmbOrderRef.Text3.Substring(1), out lDocJobOrderID) && lDocJobOrderID > 0)
                {
                    // Substring(1) drops the first character of Text3 before parsing. For a Text3
                    // of X42 the parsed ID is 42.
                    oDocJobOrderID = lDocJobOrderID;
                }
                else
                {
                    oDocJobOrderID = DBNull.Value;
                }

                // When enabled, the trimmed text is passed even if it is an empty string. When
                // disabled, all three fields are DBNull.
                if (_bolAdditionalPartyDataEnabled)
                {
                    oName = txtName.Text.Trim();
                    oPhone = txtPhone.Text.Trim();
                    oAddress = txtAddress.Text.Trim();
                }
                else
                {
                    oName = DBNull.Value;
                    oPhone = DBNull.Value;
                    oAddress = DBNull.Value;
                }


                //------------------------------
                // Checking Non-Blank Rows in Grids
                //------------------------------
                int iProdRowCount = dgvProducts.RowCount - 1;
                // Both grid counts subtract one, dropping the grid's bottom row, which this code
                // treats as the blank new-entry row.
                int iProdExRowCount = dgvProductsEx.RowCount - 1;
                if (iProdExRowCount > 0)
                {
                    // Only the last counted exchange row is tested. If it has no product and zero
                    // quantity, value, discount, tax and net, it is excluded, so one trailing
                    // empty row does not trigger the row errors below.
                    int rowIndex = iProdExRowCount - 1;
                    if (dgvProductsEx[PDC.Product, rowIndex].Value == null &&
                        Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, rowIndex].FormattedValue) == 0 &&
                        Convert.ToDouble(dgvProductsEx[PDC.ProductValue, rowIndex].FormattedValue) == 0 &&
                        Convert.ToDouble(dgvProductsEx[PDC.Discount, rowIndex].FormattedValue) == 0 &&
                        Convert.ToDouble(dgvProductsEx[PDC.Tax, rowIndex].FormattedValue) == 0 &&
                        Convert.ToDouble(dgvProductsEx[PDC.Net, rowIndex].FormattedValue) == 0)
                    {
                        iProdExRowCount--;
                    }
                }

                // A sale needs at least one product row. When only exchange rows exist, the
                // message points the user to a return document instead.
                if (iProdRowCount == 0)
                {
                    if (iProdExRowCount > 0)
                        WELMERIO.Core.Util.Msg.ShowWarning("No Product entry found for sale\r\n\r\nYou may use Sale Return document to perform only return");
                    else
                        WELMERIO.Core.Util.Msg.ShowWarning("No Product entry found for sale");

                    // The product tab is selected before focusing the grid so the user sees the
                    // cause. The exchange checks later select the exchange tab instead.
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    return null;
                }

                // Last row checking
                int rIndex = iProdRowCount - 1;
                // Same blank-row test as for exchanges. Only the final row is trimmed, so blank
                // rows earlier in the grid still go through full validation. Trimming can bring
                // the count to zero, which gives the same no-product warning.
                if (dgvProducts[PDC.Product, rIndex].Value == null &&
                    Convert.ToDouble(dgvProducts[PDC.QuantityValue, rIndex].FormattedValue) == 0 &&
                    Convert.ToDouble(dgvProducts[PDC.ProductValue, rIndex].FormattedValue) == 0 &&
                    Convert.ToDouble(dgvProducts[PDC.Discount, rIndex].FormattedValue) == 0 &&
                    Convert.ToDouble(dgvProducts[PDC.Tax, rIndex].FormattedValue) == 0 &&
                    Convert.ToDouble(dgvProducts[PDC.Net, rIndex].FormattedValue) == 0)
                {
                    iProdRowCount--;
                    if (iProdRowCount == 0)
                    {
                        if (iProdExRowCount > 0)
                            WELMERIO.Core.Util.Msg.ShowWarning("No Product entry found for sale\r\n\r\nYou may use Sale Return document to perform only return");
                        else
                            WELMERIO.Core.Util.Msg.ShowWarning("No Product entry found for sale");

                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        return null;
                    }
                }


                //------------------------------
                // Updating Derived Values for Product Grid
                //------------------------------
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                // These calls write the value and discount totals into lblProdValueTotal and
                // lblDiscountTotalAmount. The totals section reads those labels back, so these
                // calls must run first.
                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);

                // Tax Total has to be calculated after the finalization of Taxable amount
                // while at the same time individual row taxable and total can be set now
                int i;
                // Row taxable, tax and net are refreshed only for counted rows, so an excluded
                // blank last row is left untouched. The inclusive-tax flag is passed through
                // unchanged.
                for (i = 0; i < iProdRowCount; i++)
                {
                    DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, i, _bolInclusiveTaxDocument, PDC);
                }

                for (i = 0; i < iProdExRowCount; i++)
                {
                    DocumentMethods.UpdateRowTaxTaxableNet(dgvProductsEx, i, _bolInclusiveTaxDocument, PDC);
                }

                // Runs after every row in both grids has been refreshed. It fills
                // lblTaxTotalAmount, which is read later as the tax total.
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);


                //------------------------------
                // Extracting Grid Data for Products
                //------------------------------
                List<WELMERIO.Core.DocTran.ProductGridRowData> lpgrd = new List<WELMERIO.Core.DocTran.ProductGridRowData>(iProdRowCount + iProdExRowCount);
                WELMERIO.Core.DocTran.ProductGridRowData pgrd;
                // Each counted product row becomes one ProductGridRowData with serial numbers
                // starting at 1. The first missing or invalid required cell aborts the whole
                // validation, with that cell selected.
                for (i = 0; i < iProdRowCount; i++)
                {
                    pgrd = new WELMERIO.Core.DocTran.ProductGridRowData();
                    pgrd.iSL = i + 1;

                    // Location
                    if (_bolDocLevelLocation)
                    {
                        // The header location overrides the row cell here. The header selection
                        // was already checked for null above.
                        pgrd.iLocationID = ((WELMERIO.Core.RUtil.MyItem)cmbLocation.SelectedItem).MyLong;
                    }
                    else
                    {
                        // The cell Value must be a MyItem. Any other value reads as null through
                        // the as cast and is treated as empty.
                        DataGridViewComboBoxCell dc = (DataGridViewComboBoxCell)dgvProducts.Rows[i].Cells[PDC.Location];
                        mi = dc.Value as WELMERIO.Core.RUtil.MyItem;
                        if (mi != null)
                        {
                            pgrd.iLocationID = mi.MyLong;
                            // The first row with a location fixes the document location when none
                            // was chosen at header level. Later rows leave it unchanged.
                            if (dbLocID == null)
                            {
                                if (mi.MyLong > 0)
                                    dbLocID = mi.MyLong;
                                else
                                    dbLocID = DBNull.Value;
                            }
                        }
                        else
                        {
                            // The column is made visible before its cell is selected, so the
                            // highlighted cell can be seen even when the column was hidden.
                            colLocation.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            dc.Selected = true;
                            WELMERIO.Core.Util.Msg.ShowWarning("Product level location cannot be empty");
                            return null;
                        }
                    }

                    // Product
                    mi = dgvProducts.Rows[i].Cells[PDC.Product].Value as WELMERIO.Core.RUtil.MyItem;
                    if (mi != null)
                    {
                        pgrd.iProductID = mi.MyLong;
                        // Batchable and Stockable flags are copied from the product item's
                        // dictionary so later processing can handle the row without another
                        // lookup.
                        pgrd.bolBatchableProduct = mi.GetDicBoolValue("Batchable");
                        pgrd.bolStockableProduct = mi.GetDicBoolValue("Stockable");
                    }
                    else
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Please select a Product for the row");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.Product].Selected = true;
                        return null;
                    }

                    // MRP
                    pgrd.dMRP = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.MRP].FormattedValue), 2);

                    // MainUnit
                    DataGridViewComboBoxCell dcCMU = (DataGridViewComboBoxCell)dgvProducts.Rows[i].Cells[PDC.MainUnit];
                    mi = dcCMU.Value as WELMERIO.Core.RUtil.MyItem;
                    if (mi != null)
                    {
                        pgrd.iMainUnitID = mi.MyLong;
                        // dMainUnitConvFactor belongs to the unit the user picked.
                        // dItemUnitConvFactor below comes from a fixed list position and falls
                        // back to 1, meaning no conversion, when the list has a single entry.
                        pgrd.dMainUnitConvFactor = mi.GetDicDoubleValue("ConvF");

                        if (dcCMU.Items.Count > 1) // Assuming second item from the dropdown is always the main unit in list
                            pgrd.dItemUnitConvFactor = ((WELMERIO.Core.RUtil.MyItem)dcCMU.Items[1]).GetDicDoubleValue("ConvF");
                        else
                            pgrd.dItemUnitConvFactor = 1;
                    }
                    else
                    {
                        // Same recovery pattern as location: show the column, select the tab,
                        // focus the grid and select the cell, then warn.
                        colUnitQty.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dcCMU.Selected = true;
                        WELMERIO.Core.Util.Msg.ShowWarning("Please select a valid unit for main quantity");
                        return null;
                    }

                    // A negative quantity is always refused on a sale row. The allow flag only
                    // relaxes the zero case, so with the flag on a quantity of 0 passes but -1
                    // does not.
                    d = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.QuantityValue].FormattedValue);
                    if (d < 0)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Product quantity cannot be negative\r\n\r\nYou may use the Exchange tab to return Product inward");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                        return null;
                    }
                    else if (!bolDocAllowZeroOrNegativeValues && d == 0)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Product quantity cannot be zero");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                        return null;
                    }
                    // pbt is whatever ProductBatchTransaction sits in the quantity cell's Tag. It
                    // is null when nothing of that type was attached.
                    pgrd.dMainQuantityValue = d;
                    pgrd.pbt = dgvProducts.Rows[i].Cells[PDC.QuantityValue].Tag as WELMERIO.Core.DocTran.ProductBatchTransaction;

                    // AdjustmentQuantity
                    d = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.AdjustmentValue].FormattedValue);
                    // The adjustment quantity is stored as entered, with no sign or zero check,
                    // unlike the main quantity.
                    pgrd.dAdjustmentValue = d;

                    // AdjustmentUnit
                    DataGridViewComboBoxCell dcAU = (DataGridViewComboBoxCell)dgvProducts.Rows[i].Cells[PDC.AdjustmentUnit];
                    mi = dcAU.Value as WELMERIO.Core.RUtil.MyItem;
                    if (mi != null)
                    {
                        pgrd.iAdjustmentUnitID = mi.MyLong;
                        // The adjustment unit needs its own conversion factor because it can
                        // differ from the main unit.
                        pgrd.dAdjustmentUnitConvFactor = mi.GetDicDoubleValue("ConvF");
                    }
                    else
                    {
                        colUnitAdj.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dcAU.Selected = true;
                        WELMERIO.Core.Util.Msg.ShowWarning("Please select a valid unit for adjustment quantity");
                        return null;
                    }

                    // Rate
                    d = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Rate].FormattedValue);
                    // With the allow flag off, the rate must be strictly positive. It is then
                    // rounded to two decimals, so 10.456 is stored as 10.46.
                    if (!bolDocAllowZeroOrNegativeValues && d <= 0)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Product rate cannot be zero or negative");
                        colRate.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.Rate].Selected = true;
                        return null;
                    }
                    pgrd.dRate = Math.Round(d, 2);

                    // Product Value
                    d = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.ProductValue].FormattedValue);
                    // The product value is read from its own cell and checked on its own, not
                    // recomputed here from quantity and rate.
                    if (!bolDocAllowZeroOrNegativeValues && d <= 0)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Product value cannot be zero or negative\r\n\r\nYou may varify rate for proper value");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                        return null;
                    }
                    pgrd.dProductValue = Math.Round(d, 2);

                    // Discount
                    pgrd.dDiscount = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Discount].FormattedValue), 2);
                    // The discount breakdown travels with the row as the LIDataCollection in the
                    // cell's Tag, or as null when the Tag holds none.
                    pgrd.lidcDicount = dgvProducts.Rows[i].Cells[PDC.Discount].Tag as WELMERIO.Data.Structure.LIDataCollection;

                    // Taxable Value
                    pgrd.dTaxable = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Taxable].FormattedValue), 2);

                    // Tax
                    pgrd.dTax = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Tax].FormattedValue), 2);
                    // The tax breakdown is taken from the tax cell's Tag in the same way as the
                    // discount breakdown.
                    pgrd.lidcTax = dgvProducts.Rows[i].Cells[PDC.Tax].Tag as WELMERIO.Data.Structure.LIDataCollection;

                    // Net
                    pgrd.dNet = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Net].FormattedValue), 2);

                    // Description
                    pgrd.sDescription = dgvProducts.Rows[i].Cells[PDC.Description].FormattedValue.ToString();

                    // Agent
                    if (_bolDocLevelAgent)
                    {
                        // A document-level agent overrides the row agent cell, just as location
                        // does.
                        pgrd.iAgentID = ((WELMERIO.Core.RUtil.MyItem)cmbAgent.SelectedItem).MyLong;
                    }
                    else
                    {
                        DataGridViewComboBoxCell dc = (DataGridViewComboBoxCell)dgvProducts.Rows[i].Cells[PDC.Agent];
                        mi = dc.Value as WELMERIO.Core.RUtil.MyItem;
                        if (mi != null)
                        {
                            pgrd.iAgentID = mi.MyLong;
                            // The first row agent fixes the document agent only when no header
                            // agent was chosen. A non-positive ID becomes DBNull.
                            if (dbAgentID == null)
                            {
                                if (mi.MyLong > 0)
                                    dbAgentID = mi.MyLong;
                                else
                                    dbAgentID = DBNull.Value;
                            }
                        }
                        else
                        {
                            colAgent.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            dc.Selected = true;
                            WELMERIO.Core.Util.Msg.ShowWarning("Product level agent cannot be empty");
                            return null;
                        }
                    }

                    // Ledger
                    if (_bolDocLevelLedgerEnabled)
                    {
                        // With a document-level ledger, every row shares the header ledger ID
                        // validated earlier.
                        pgrd.iLedgerID = lLedgerID;
                    }
                    else
                    {
                        DataGridViewComboBoxCell dc = (DataGridViewComboBoxCell)dgvProducts.Rows[i].Cells[PDC.Ledger];
                        mi = dc.Value as WELMERIO.Core.RUtil.MyItem;
                        if (mi != null)
                        {
                            pgrd.iLedgerID = mi.MyLong;
                            // Without a document-level ledger, lLedgerID is still -1 here, so the
                            // first product row's ledger becomes the document ledger and later
                            // rows leave it unchanged.
                            if (lLedgerID <= 0)
                                lLedgerID = mi.MyLong;
                        }
                        else
                        {
                            colDocLedger.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            dc.Selected = true;
                            WELMERIO.Core.Util.Msg.ShowWarning("Product level transaction ledger cannot be empty");
                            return null;
                        }
                    }

                    lpgrd.Add(pgrd);
                }

                // Exchange rows are validated like product rows and marked by the true constructor
                // argument. They are numbered after the product rows, so with 3 product rows the
                // first exchange row gets SL 4. Their quantities and amounts are stored negated.
                for (i = 0; i < iProdExRowCount; i++)
                {
                    pgrd = new WELMERIO.Core.DocTran.ProductGridRowData(true);
                    pgrd.iSL = iProdRowCount + i + 1;

                    // Location
                    if (_bolDocLevelLocation)
                    {
                        // Exchange rows share the header location under the same document-level
                        // rule as product rows.
                        pgrd.iLocationID = ((WELMERIO.Core.RUtil.MyItem)cmbLocation.SelectedItem).MyLong;
                    }
                    else
                    {
                        DataGridViewComboBoxCell dc = (DataGridViewComboBoxCell)dgvProductsEx.Rows[i].Cells[PDC.Location];
                        mi = dc.Value as WELMERIO.Core.RUtil.MyItem;
                        if (mi != null)
                        {
                            pgrd.iLocationID = mi.MyLong;
                            if (dbLocID == null)
                            {
                                if (mi.MyLong > 0)
                                    dbLocID = mi.MyLong;
                                else
                                    dbLocID = DBNull.Value;
                            }
                        }
                        else
                        {
                            // Exchange errors reveal the exchange-grid column and switch to the
                            // exchange tab rather than the product tab.
                            colLocationEx.Visible = true;
                            tabControl.SelectTab(tbpExchange);
                            dgvProductsEx.Focus();
                            dc.Selected = true;
                            WELMERIO.Core.Util.Msg.ShowWarning("Product level location for Exchange cannot be empty");
                            return null;
                        }
                    }

                    // Product
                    mi = dgvProductsEx.Rows[i].Cells[PDC.Product].Value as WELMERIO.Core.RUtil.MyItem;
                    if (mi != null)
                    {
                        pgrd.iProductID = mi.MyLong;
                        // The product flags are read from the exchange row's product item exactly
                        // as for sale rows.
                        pgrd.bolBatchableProduct = mi.GetDicBoolValue("Batchable");
                        pgrd.bolStockableProduct = mi.GetDicBoolValue("Stockable");
                    }
                    else
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Please select a Product for the exchange row");
                        tabControl.SelectTab(tbpExchange);
                        dgvProductsEx.Focus();
                        dgvProductsEx.Rows[i].Cells[PDC.Product].Selected = true;
                        return null;
                    }

                    // MRP
                    pgrd.dMRP = Math.Round(Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.MRP].FormattedValue), 2);

                    // Main Unit
                    DataGridViewComboBoxCell dcCMU = (DataGridViewComboBoxCell)dgvProductsEx.Rows[i].Cells[PDC.MainUnit];
                    mi = dcCMU.Value as WELMERIO.Core.RUtil.MyItem;
                    if (mi != null)
                    {
                        pgrd.iMainUnitID = mi.MyLong;
                        // The unit conversion factors follow the same rule as sale rows, including
                        // the fallback to 1 when the list has a single entry.
                        pgrd.dMainUnitConvFactor = mi.GetDicDoubleValue("ConvF");

                        if (dcCMU.Items.Count > 1) // Assuming second item from the dropdown is always the main unit in list
                            pgrd.dItemUnitConvFactor = ((WELMERIO.Core.RUtil.MyItem)dcCMU.Items[1]).GetDicDoubleValue("ConvF");
                        else
                            pgrd.dItemUnitConvFactor = 1;
                    }
                    else
                    {
                        colUnitQtyEx.Visible = true;
                        tabControl.SelectTab(tbpExchange);
                        dgvProductsEx.Focus();
                        dcCMU.Selected = true;
                        WELMERIO.Core.Util.Msg.ShowWarning("Please select a valid unit for main exchange quantity");
                        return null;
                    }

                    d = Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.QuantityValue].FormattedValue);
                    // The exchange quantity must be positive as entered, and the allow flag does
                    // not relax this. It is then negated, so a return of 2 units is stored as -2.
                    if (d <= 0)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Product exchange quantity cannot be negative or zero");
                        tabControl.SelectTab(tbpExchange);
                        dgvProductsEx.Focus();
                        dgvProductsEx.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                        return null;
                    }
                    pgrd.dMainQuantityValue = d * -1;
                    // The batch object is taken from the exchange quantity cell's Tag, the same
                    // way as for sale rows.
                    pgrd.pbt = dgvProductsEx.Rows[i].Cells[PDC.QuantityValue].Tag as WELMERIO.Core.DocTran.ProductBatchTransaction;
                    // When a batch breakdown exists, the row rate and MRP are copied into every
                    // batch row, unless the company keeps rate or MRP at batch level. The rate is
                    // rounded to two decimals before it is copied.
                    if (pgrd.pbt != null && pgrd.pbt.BatchRows.Count > 0)
                    {
                        var lbr = pgrd.pbt.BatchRows; int brCount = lbr.Count;
                        if (!_bolBatchLevelRate)
                        {
                            d = Math.Round(Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.Rate].FormattedValue), 2);
                            for (int j = 0; j < brCount; j++) lbr[j].SaleRate = d;
                        }
                        if (!_bolBatchLevelMRP)
                        {
                            // Uses the row MRP, which was already rounded to two decimals above.
                            d = pgrd.dMRP;
                            for (int j = 0; j < brCount; j++) lbr[j].MRP = d;
                        }
                    }

                    // Adjustment Quantity
                    d = Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.AdjustmentValue].FormattedValue);
                    // The adjustment is negated like the main quantity but is not checked for sign
                    // or zero, so an entered -1 is stored as 1.
                    pgrd.dAdjustmentValue = d * -1;

                    // Adjustment Unit
                    DataGridViewComboBoxCell dcAU = (DataGridViewComboBoxCell)dgvProductsEx.Rows[i].Cells[PDC.AdjustmentUnit];
                    mi = dcAU.Value as WELMERIO.Core.RUtil.MyItem;
                    if (mi != null)
                    {
                        pgrd.iAdjustmentUnitID = mi.MyLong;
                        pgrd.dAdjustmentUnitConvFactor = mi.GetDicDoubleValue("ConvF");
                    }
                    else
                    {
                        colUnitAdjEx.Visible = true;
                        tabControl.SelectTab(tbpExchange);
                        dgvProductsEx.Focus();
                        dcAU.Selected = true;
                        WELMERIO.Core.Util.Msg.ShowWarning("Please select a valid unit for adjustment exchange quantity");
                        return null;
                    }

                    // Rate
                    d = Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.Rate].FormattedValue);
                    // The exchange rate is checked before negation and is stored positive. Only
                    // quantities and amounts are given the return sign.
                    if (!bolDocAllowZeroOrNegativeValues && d <= 0)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Product exchange rate cannot be zero or negative");
                        colRateEx.Visible = true;
                        tabControl.SelectTab(tbpExchange);
                        dgvProductsEx.Focus();
                        dgvProductsEx.Rows[i].Cells[PDC.Rate].Selected = true;
                        return null;
                    }
                    pgrd.dRate = Math.Round(d, 2);

                    // Product Value
                    d = Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.ProductValue].FormattedValue);
                    if (!bolDocAllowZeroOrNegativeValues && d <= 0)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Product value cannot be zero or negative\r\n\r\nYou may varify rate for proper value");
                        tabControl.SelectTab(tbpExchange);
                        dgvProductsEx.Focus();
                        dgvProductsEx.Rows[i].Cells[PDC.QuantityValue].Selected = true;
                        return null;
                    }
                    // Rounding happens before the sign flip, so an entered value of 150.456 is
                    // stored as -150.46.
                    pgrd.dProductValue = Math.Round(d, 2) * -1;

                    // Discount
                    pgrd.dDiscount = Math.Round(Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.Discount].FormattedValue), 2) * -1;
                    // The discount breakdown is stored as found in the Tag. Only the scalar
                    // amounts are negated.
                    pgrd.lidcDicount = dgvProductsEx.Rows[i].Cells[PDC.Discount].Tag as WELMERIO.Data.Structure.LIDataCollection;

                    // Taxable Value
                    pgrd.dTaxable = Math.Round(Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.Taxable].FormattedValue), 2) * -1;

                    // Tax
                    pgrd.dTax = Math.Round(Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.Tax].FormattedValue), 2) * -1;
                    pgrd.lidcTax = dgvProductsEx.Rows[i].Cells[PDC.Tax].Tag as WELMERIO.Data.Structure.LIDataCollection;

                    // Net
                    pgrd.dNet = Math.Round(Convert.ToDouble(dgvProductsEx.Rows[i].Cells[PDC.Net].FormattedValue), 2) * -1;

                    // Description
                    pgrd.sDescription = dgvProductsEx.Rows[i].Cells[PDC.Description].FormattedValue.ToString();

                    // Agent
                    if (_bolDocLevelAgent)
                    {
                        // The document-level agent overrides the exchange row agent cell as well.
                        pgrd.iAgentID = ((WELMERIO.Core.RUtil.MyItem)cmbAgent.SelectedItem).MyLong;
                    }
                    else
                    {
                        DataGridViewComboBoxCell dc = (DataGridViewComboBoxCell)dgvProductsEx.Rows[i].Cells[PDC.Agent];
                        mi = dc.Value as WELMERIO.Core.RUtil.MyItem;
                        if (mi != null)
                        {
                            pgrd.iAgentID = mi.MyLong;
                            // An exchange row can set the document agent only if neither the
                            // header nor any product row already set it.
                            if (dbAgentID == null)
                            {
                                if (mi.MyLong > 0)
                                    dbAgentID = mi.MyLong;
                                else
                                    dbAgentID = DBNull.Value;
                            }
                        }
                        else
                        {
                            colAgentEx.Visible = true;
                            tabControl.SelectTab(tbpExchange);
                            dgvProductsEx.Focus();
                            dc.Selected = true;
                            WELMERIO.Core.Util.Msg.ShowWarning("Product exchange level agent cannot be empty");
                            return null;
                        }
                    }

                    // Ledger
                    if (_bolDocLevelLedgerEnabled)
                    {
                        // With a document-level ledger, exchange rows get the same header ledger
                        // ID as the product rows.
                        pgrd.iLedgerID = lLedgerID;
                    }
                    else
                    {
                        DataGridViewComboBoxCell dc = (DataGridViewComboBoxCell)dgvProductsEx.Rows[i].Cells[PDC.Ledger];
                        mi = dc.Value as WELMERIO.Core.RUtil.MyItem;
                        if (mi != null)
                        {
                            pgrd.iLedgerID = mi.MyLong;
                            // Takes effect only when lLedgerID is still 0 or below, that is, when
                            // the product rows left it unset or supplied a non-positive ID.
                            if (lLedgerID <= 0)
                                lLedgerID = mi.MyLong;
                        }
                        else
                        {
                            colDocLedgerEx.Visible = true;
                            tabControl.SelectTab(tbpExchange);
                            dgvProductsEx.Focus();
                            dc.Selected = true;
                            WELMERIO.Core.Util.Msg.ShowWarning("Product exchange level transaction ledger cannot be empty");
                            return null;
                        }
                    }

                    lpgrd.Add(pgrd);
                }


                //------------------------------
                // Checking and refreshing Discount/Tax Grid
                //------------------------------
                if (!DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvProductsEx, dgvDiscountTax, PDC, DTC, dbh))
                {
                    // RefreshDiscountTaxGrid rebuilds dgvDiscountTax from both product grids using
                    // the open connection. This method shows nothing further when it returns
                    // false.
                    return null;
                }

                //------------------------------
                // Extracting Grid Data for Discount/Tax
                //------------------------------
                int iDiscTaxRowCount = dgvDiscountTax.RowCount;
                List<WELMERIO.Core.DocTran.DiscTaxGridData> ltaxgrd;
                // Unlike the product and term grids, no row is subtracted from this grid's
                // RowCount, so every row is read.
                if (iDiscTaxRowCount == 0)
                {
                    ltaxgrd = new List<WELMERIO.Core.DocTran.DiscTaxGridData>();
                }
                else
                {
                    ltaxgrd = new List<WELMERIO.Core.DocTran.DiscTaxGridData>(iDiscTaxRowCount);

                    for (i = 0; i < iDiscTaxRowCount; i++)
                    {
                        WELMERIO.Core.DocTran.DiscTaxGridData Dandgrd = new WELMERIO.Core.DocTran.DiscTaxGridData();

                        // Discount/tax serial numbers start at 1 and are independent of the
                        // product and term numbering.
                        Dandgrd.SL = i + 1;
                        Dandgrd.Percent = Convert.ToDouble(dgvDiscountTax.Rows[i].Cells[DTC.Percent].FormattedValue);
                        // Convert.ToChar on the cell's text requires exactly one character. Any
                        // other length throws and ends in the catch block.
                        Dandgrd.PlusMinus = Convert.ToChar(dgvDiscountTax.Rows[i].Cells[DTC.PlusMinus].FormattedValue);
                        Dandgrd.Amount = Math.Round(Convert.ToDouble(dgvDiscountTax.Rows[i].Cells[DTC.Amount].FormattedValue), 2);
                        WELMERIO.Core.RUtil.MyItem miLedger = dgvDiscountTax.Rows[i].Cells[DTC.Ledger].Value as WELMERIO.Core.RUtil.MyItem;
                        // The ledger ID comes from the MyItem held in the ledger cell's Value.
                        Dandgrd.LedgerID = miLedger.MyLong;
                        Dandgrd.Description = dgvDiscountTax.Rows[i].Cells[DTC.Description].FormattedValue.ToString();

                        ltaxgrd.Add(Dandgrd);
                    }
                }


                //------------------------------
                // Extracting Grid Data for Terms
                //------------------------------
                int iTermRowCount = dgvTermDetails.RowCount - 1;
                // Shared counter for the round-off line and grid terms, so serial numbers run
                // across both. It is 1 after a round-off line is built and 0 otherwise.
                int iTermDetailsRowCountIncludingRoundOff = 0;
                WELMERIO.Core.DocTran.TermGridData tgrd = null;
                double dRoundOffAmount = numRoundOffAmount.Value;
                // A round-off line is built only when a round-off ledger is configured and the
                // amount is non-zero. For example 0.40 becomes an Auto Round Off line with SL 1,
                // and grid terms then start at SL 2.
                if (_iRoundOffLedgerID > 0 && dRoundOffAmount != 0)
                {
                    tgrd = new WELMERIO.Core.DocTran.TermGridData();
                    tgrd.SL = iTermDetailsRowCountIncludingRoundOff = iTermDetailsRowCountIncludingRoundOff + 1;
                    tgrd.Percent = 0;
                    tgrd.Amount = Math.Round(dRoundOffAmount, 2);
                    tgrd.LedgerID = _iRoundOffLedgerID;
                    tgrd.Description = "Auto Round Off";
                }

                List<WELMERIO.Core.DocTran.TermGridData> ltermgrd;
                // With no grid terms, the list holds just the round-off line, or stays empty when
                // none was built.
                if (iTermRowCount <= 0)
                {
                    if (iTermDetailsRowCountIncludingRoundOff == 1)
                    {
                        ltermgrd = new List<WELMERIO.Core.DocTran.TermGridData>(1);
                        ltermgrd.Add(tgrd);
                    }
                    else
                        ltermgrd = new List<WELMERIO.Core.DocTran.TermGridData>();
                }
                else
                {
                    ltermgrd = new List<WELMERIO.Core.DocTran.TermGridData>(iTermRowCount + iTermDetailsRowCountIncludingRoundOff);
                    // The round-off line is added first so it keeps SL 1 ahead of the grid terms.
                    if (iTermDetailsRowCountIncludingRoundOff == 1)
                    {
                        ltermgrd.Add(tgrd);
                    }
                    for (i = 0; i < iTermRowCount; i++)
                    {
                        tgrd = new WELMERIO.Core.DocTran.TermGridData();

                        // The chained assignment increments the shared counter and assigns the new
                        // value as this row's serial number in one step.
                        tgrd.SL = iTermDetailsRowCountIncludingRoundOff = iTermDetailsRowCountIncludingRoundOff + 1;

                        // Percent and amount are checked as numeric before conversion, so bad text
                        // gets a targeted warning instead of a Convert exception.
                        if (!WELMERIO.Core.RUtil.MyCore.IsDouble(dgvTermDetails.Rows[i].Cells[TDC.Percent].FormattedValue))
                        {
                            WELMERIO.Core.Util.Msg.ShowWarning("Term percentage is invalid");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[i].Cells[TDC.Percent].Selected = true;
                            return null;
                        }

                        if (!WELMERIO.Core.RUtil.MyCore.IsDouble(dgvTermDetails.Rows[i].Cells[TDC.Amount].FormattedValue))
                        {
                            WELMERIO.Core.Util.Msg.ShowWarning("Term amount is invalid");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Selected = true;
                            return null;
                        }

                        d = Convert.ToDouble(dgvTermDetails.Rows[i].Cells[TDC.Amount].FormattedValue);

                        // A zero amount is refused unless the document allows zero values.
                        // Negative entries pass here and may be flipped again by the sign column.
                        if (d == 0 && !bolDocAllowZeroOrNegativeValues)
                        {
                            WELMERIO.Core.Util.Msg.ShowWarning("Term value cannot be zero");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[i].Cells[TDC.Amount].Selected = true;
                            return null;
                        }

                        // Reverse Sign correction
                        if (dgvTermDetails.Rows[i].Cells[TDC.Sign].FormattedValue.ToString().StartsWith("-"))
                        {
                            // A sign cell starting with a minus negates both the amount and the
                            // percent. Amount 50 and percent 5 with a minus sign are stored as -50
                            // and -5.
                            d = d * -1;
                            tgrd.Amount = Math.Round(d, 2);
                            tgrd.Percent = Convert.ToDouble(dgvTermDetails.Rows[i].Cells[TDC.Percent].FormattedValue) * -1;
                        }
                        else
                        {
                            tgrd.Amount = Math.Round(d, 2);
                            tgrd.Percent = Convert.ToDouble(dgvTermDetails.Rows[i].Cells[TDC.Percent].FormattedValue);
                        }

                        WELMERIO.Core.RUtil.MyItem miLedger = dgvTermDetails.Rows[i].Cells[TDC.Ledger].Value as WELMERIO.Core.RUtil.MyItem;
                        // Every term row must name a ledger. There is no fallback, unlike the
                        // product rows.
                        if (miLedger != null)
                            tgrd.LedgerID = miLedger.MyLong;
                        else
                        {
                            WELMERIO.Core.Util.Msg.ShowWarning("Please select a suitable term ledger for the row");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[i].Cells[TDC.Ledger].Selected = true;
                            return null;
                        }

                        // The description is copied as displayed text, so an empty cell gives its
                        // formatted value rather than null.
                        tgrd.Description = dgvTermDetails.Rows[i].Cells[TDC.Description].FormattedValue.ToString();

                        ltermgrd.Add(tgrd);
                    }
                }

                // Called before the total labels are read, so the values below are taken after
                // this refresh.
                UpdateTermTotalWithNetTotal();

                //------------------------------
                // Extracting Totals
                //------------------------------
                dTotalValue = Convert.ToDouble(lblProdValueTotal.Text);
                dDiscountTotalAmount = Convert.ToDouble(lblDiscountTotalAmount.Text);
                dTaxTotalAmount = Convert.ToDouble(lblTaxTotalAmount.Text);
                dTermTotalAmount = Convert.ToDouble(lblTermTotalAmount.Text);
                dNetBalance = Convert.ToDouble(lblNetBalanceAmount.Text);

                // The label's Tag holds the balance the form compares against, and a null Tag
                // converts to 0. For example, a Tag of 1000 with a label showing 1012.50 marks the
                // balance as changed for the caller.
                bolNetBalanceChanged = !(dNetBalance == Convert.ToDouble(lblNetBalanceAmount.Tag));

                // For example, a sale of 500 against an exchange of -500 nets 0 and skips every
                // check in the else branch.
                if (dNetBalance == 0 && iProdExRowCount > 0)
                {
                    // Do nothing. Net Balance can be zero for return only sale bill
                }
                else
                {
                    // Without the allow flag, a zero or negative total is refused. With the flag,
                    // the user is asked to confirm only when the confirmation box is ticked;
                    // otherwise such totals pass silently.
                    if (dNetBalance <= 0 && !bolDocAllowZeroOrNegativeValues)
                    {
                        WELMERIO.Core.Util.Msg.ShowWarning("Document value cannot be zero or negative");
                        return null;
                    }
                    else if (dNetBalance < 0 && chkConfirmation.Checked)
                    {
                        // Any answer other than Yes, including closing the dialog, aborts the
                        // save.
                        if (System.Windows.Forms.DialogResult.Yes != WELMERIO.Core.Util.Msg.AskQuestion("The net total amount for the document become negative\n\nAre you sure to proceed?"))
                        {
                            return null;
                        }
                    }
                    else if (dNetBalance == 0 && chkConfirmation.Checked)
                    {
                        if (System.Windows.Forms.DialogResult.Yes != WELMERIO.Core.Util.Msg.AskQuestion("The net total amount for the document become zero\n\nAre you sure to proceed?"))
                        {
                            return null;
                        }
                    }
                }

                //------------------------------
                // Doc Liquor Limit
                //------------------------------
                if (_dLiquorLimitLitter > 0)
                {
                    // Liquor volume counts product rows up to NewRowIndex and ignores exchange
                    // rows. Each row adds quantity times its unit's LitterFactor, so 4 units at a
                    // factor of 0.75 add 3.000.
                    double totalDocLiquor = 0D;
                    double dq;
                    for (i = 0; i < dgvProducts.NewRowIndex; i++)
                    {
                        dq = Convert.ToDouble(dgvProducts[PDC.QuantityValue, i].FormattedValue);
                        mi = dgvProducts[PDC.MainUnit, i].Value as WELMERIO.Core.RUtil.MyItem;
                        // A row without a unit item adds nothing instead of failing. Unit presence
                        // was already enforced for counted rows.
                        if (mi != null)
                        {
                            totalDocLiquor += mi.GetDicDoubleValue("LitterFactor") * dq;
                        }
                    }

                    // The meter label is updated as a side effect even if validation stops later.
                    lblLiquorMeterAmount.Text = totalDocLiquor.ToString("0.000");

                    // Above the limit, only Yes continues, with No as the default button. Within
                    // the limit, a meter left red by an earlier over-limit check is reset to the
                    // normal colour.
                    if (totalDocLiquor > _dLiquorLimitLitter)
                    {
                        lblLiquorMeterAmount.ForeColor = System.Drawing.Color.Red;
                        SaleDocInsertUpdate = "Sale limit of " + _dLiquorLimitLitter.ToString("0.000") + " litters exceeded by " +
                                        (totalDocLiquor - _dLiquorLimitLitter).ToString("0.000") + " litters" +
                                        "\r\n\r\nAre you sure to save the document anyway?";
                        if (WELMERIO.Core.Util.Msg.AskQuestion(SaleDocInsertUpdate, System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                                    System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                            return null;
                    }
                    else if (lblLiquorMeterAmount.ForeColor == System.Drawing.Color.Red)
                    {
                        lblLiquorMeterAmount.ForeColor = System.Drawing.Color.GreenYellow;
                    }
                }

                //------------------------------
                // Product Row limit exceed guard
                //------------------------------
                if ((dgvProducts.Rows.Count > WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.SaleDocProductRowLimit)
                        &&
                        (WELMERIO.Core.Util.Msg.AskQuestion(
                                    "Limit reached for number of Product rows in a sale document" +
                                    "\r\n\r\n" + "Are you sure to save the document anyway?",
                                    System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                                    System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes
                        )
                    )
                    return null;
                //------------------------------
                // Getting Negative Balance before Saving
                //------------------------------
                if (!CheckBalanceNegativeOnSave(lpgrd, lMasterID))
                    return null;

                //------------------------------
                // Additional Data
                //------------------------------
                List<WELMERIO.Core.RUtil.MyItem> lAdditionalData = new List<WELMERIO.Core.RUtil.MyItem>();
                // Additional fields are sent only when the grid reports a change, otherwise the
                // list stays empty. Column 1 holds each value and the Tag of column 0 holds its
                // field ID.
                if (dgvfiAdditionalData.IsGridValueChanged)
                    if (dgvfiAdditionalData.RowCount > 0)
                    {
                        for (i = 0; i < dgvfiAdditionalData.RowCount; i++)
                        {
                            lAdditionalData.Add(new WELMERIO.Core.RUtil.MyItem(
                                dgvfiAdditionalData[1, i].FormattedValue.ToString(),
                                Convert.ToInt64(dgvfiAdditionalData[0, i].Tag)));
                        }
                        // In four-column mode the grid shows fields in two column pairs, and the
                        // second pair (columns 2 and 3) supplies the remaining fields.
                        if (dgvfiAdditionalData.CurrentFormInputMode == WELMERIO.Controls.Extended.DataGridViewFormInput.FormInputMode.FourColumn)
                        {
                            // The second pair supplies DataFieldCount minus RowCount fields. For
                            // example, 7 fields on 4 rows gives 4 from the first pair and 3 from
                            // the second.
                            for (i = 0; i < (dgvfiAdditionalData.DataFieldCount - dgvfiAdditionalData.RowCount); i++)
                            {
                                lAdditionalData.Add(new WELMERIO.Core.RUtil.MyItem(
                                    dgvfiAdditionalData[3, i].FormattedValue.ToString(),
                                    Convert.ToInt64(dgvfiAdditionalData[2, i].Tag)));
                            }
                        }
                    }


                //------------------------------
                // Checking Ledger Nature --> Credit Limit
                //------------------------------
                SaleDocInsertUpdate = rcmbPartyLedger.Text2; // Represents vLedgerNature of the ledger
                // Parties whose Text2 nature is Cash or Bank skip the credit-limit query, so their
                // PartyEmailID stays empty.
                bool bolIsSaleDocInCashBank = SaleDocInsertUpdate == "Cash" || SaleDocInsertUpdate == "Bank";
                string sPartyEmailID = string.Empty;

                if (!bolIsSaleDocInCashBank)
                {
                    // The query joins the party ledger to its ledger type to fetch nature, credit
                    // limit, e-mail and current balance. The ledger ID goes in as a BigInt
                    // parameter rather than as text in the SQL.
                    StringBuilder sqlSaleDocInsertUpdate = new StringBuilder();
                    sqlSaleDocInsertUpdate.AppendLine("SELECT T.vLedgerNature,");
                    sqlSaleDocInsertUpdate.AppendLine("       ISNULL(P.dCreditLimitAmount, 0) AS dCreditLimit, "); // Returns 0 if null
                    sqlSaleDocInsertUpdate.AppendLine("       P.vEmail,");
                    sqlSaleDocInsertUpdate.AppendLine("       P.dBalance");
                    sqlSaleDocInsertUpdate.AppendLine("FROM GLedger AS P");
                    sqlSaleDocInsertUpdate.AppendLine("INNER JOIN LedgerType AS T ");
                    sqlSaleDocInsertUpdate.AppendLine("ON P.iLedgerTypeID = T.iLedgerTypeID");
                    sqlSaleDocInsertUpdate.AppendLine("WHERE P.iLedgerID = @iLedgerID;");

                    SaleDocInsertUpdate = sqlSaleDocInsertUpdate.ToString();
                    System.Data.SqlClient.SqlCommand cmdqlSaleDocInsertUpdate = new System.Data.SqlClient.SqlCommand(SaleDocInsertUpdate);
                    cmdqlSaleDocInsertUpdate.Parameters.Add("@iLedgerID", System.Data.SqlDbType.BigInt).Value = lCurLedgerID;

                    // Runs on the connection opened at the start of this method.
                    System.Data.DataTable dtSaleDocInsertUpdate = dbh.GetInitedDataTableObject(cmdqlSaleDocInsertUpdate, true);
                    // If no ledger row is found, the credit check is skipped without a message.
                    if (dtSaleDocInsertUpdate.Rows.Count > 0)
                    {
                        string sLedgerNature = dtSaleDocInsertUpdate.Rows[0]["vLedgerNature"].ToString();
                        double dCreditLimitAmount = Convert.ToDouble(dtSaleDocInsertUpdate.Rows[0]["dCreditLimit"]);
                        double dBalance = Convert.ToDouble(dtSaleDocInsertUpdate.Rows[0]["dBalance"]);
                        sPartyEmailID = dtSaleDocInsertUpdate.Rows[0]["vEmail"].ToString();

                        // A limit of 0 turns the check off. A NULL limit also becomes 0 through
                        // ISNULL.
                        if (dCreditLimitAmount > 0)
                        {
                            double dExceededCreditAmount = 0.0;
                            if (sLedgerNature == "Sundry Debtors")
                            {
                                // For debtors the existing balance adds to the bill. A balance of
                                // 8000, a bill of 3000 and a limit of 10000 exceed by 1000, which
                                // triggers the prompt.
                                dExceededCreditAmount = dBalance + dNetBalance - dCreditLimitAmount;
                            }
                            else if (sLedgerNature == "Sundry Creditors")
                            {
                                // For creditors the balance sign is reversed first. A balance of
                                // -2000 with a bill of 9000 against a limit of 10000 exceeds by
                                // 1000.
                                dExceededCreditAmount = -dBalance + dNetBalance - dCreditLimitAmount;
                            }

                            // Other ledger natures leave the excess at 0 and are never prompted.
                            // Any answer but Yes aborts the save.
                            if (dExceededCreditAmount > 0)
                                if (WELMERIO.Core.Util.Msg.AskQuestion("Credit limit for the party is exceeding by " + dExceededCreditAmount.ToString("0.00") +
                                            "\r\n\r\n" + "Are you sure to save the bill anyway?",
                                            System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                                            System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                                    return null;
                        }
                    }
                }

                //------------------------------
                // GST Data
                //------------------------------
                string sInvoiceType = string.Empty;
                string sPointOfSupply = string.Empty;
                bool bolUpdatePartyGstinNumber = false;
                if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsGSTEnabled)
                {
                    // Invoice type and point of supply are copied from labels and stay empty
                    // strings when GST is off.
                    sInvoiceType = lblInvoiceType.Text;
                    sPointOfSupply = lblPointOfSupply.Text;
                    // When TagInt1 is 1 and the supply is not an export, the GSTIN update flag is
                    // set exactly when the update-GSTIN label is hidden.
                    if (rcmbPartyLedger.TagInt1 == 1 && sPointOfSupply != "Export")
                        bolUpdatePartyGstinNumber = !lblUpdatePartyGSTIN.Visible;
                    else
                        bolUpdatePartyGstinNumber = false;
                }

                // The result carries its own new DBH because dbh is disposed in finally. The party
                // tag becomes DBNull when tagging is off or Text3 is "0". The other null arguments
                // are passed as given.
                return new WELMERIO.Core.DocTran.TranDocData(
                    new WELMERIO.Shared.SQLClient.DBH(),
                    lMasterID, lDocNo, lLedgerID, lCurLedgerID,
                    docType, fmFormMode,
                    dtpDocDate.Value, dtpDueDate.Value, txtTaxFormType.Text.Trim(), txtRemarks.Text.Trim(), txtRefNo.Text.Trim(), null,
                    WELMERIO.Core.RUtil.MyCore.GetObjectIf(!_bolPartyTagEnabled || rcmbPartyTag.Text3 == "0", DBNull.Value, rcmbPartyTag.Text3),
                    dbLocID, dbAgentID, null,
                    oDocJobOrderID, oName, oPhone, oAddress,
                    dTotalValue, dDiscountTotalAmount, dTaxTotalAmount, dTermTotalAmount, dNetBalance,
                    _bolInclusiveTaxDocument,
                    _bolDocumentBatchEnabled,
                    _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount,
                    bolNetBalanceChanged, bolPrintRequested,
                    lpgrd, ltaxgrd, ltermgrd, lAdditionalData,
                    Program.CurrentUser.UserID,
                    sInvoiceType, sPointOfSupply, bolUpdatePartyGstinNumber, false)
                {
                    IsSaleDocInCashBank = bolIsSaleDocInCashBank,
                    PartyEmailID = sPartyEmailID
                };


            }
            catch (Exception ex)
            {
                // Any exception, including Convert failures on malformed cell text, is shown to
                // the user and then logged. Null is returned like any other rejection.
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                // Only one level of inner exception message is appended to the logged text.
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                                            System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return null;
            }
            finally
            {
                // Runs on every exit path, including the successful return, so dbh is closed
                // before the caller uses the result.
                if (dbh != null)
                    dbh.Dispose();
            }
        }
    }
}
