/*
 * Validates and saves the sale return form, then prints it and moves between records.
 * ValidateFormData reads the header controls, the product grid, the discount/tax grid, the term
 * grid and the additional-field grid, and checks each in that order. It recalculates row and total
 * values on the way and packs everything into a TranDocData. At the first failed check it shows a
 * warning, brings the offending tab, column or cell into view and returns null. SaveDocument runs
 * that validation and starts the add or update background worker only when data comes back.
 * PrintOrDisplayVoucher works out the copy count before handing off to DocumentMethods, and the
 * navigation handlers forward to NavigateRecord.
 */
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc : FormExtended
    {
        #region Validate Form Data

        /// <summary>
        /// Returns null whenever the document is rejected or an exception is thrown, so callers
        /// only need a null check. Besides reading values, it rewrites the grids: it recomputes row
        /// tax, taxable and net values, refreshes the discount/tax grid and updates the total
        /// labels. bolDocAllowZeroOrNegativeValues relaxes the checks on quantity, rate, product
        /// value, term amount and document total. It does not relax the checks for a missing
        /// product, unit, location, agent or ledger.
        /// </summary>
        private TranDocData ValidateFormData(FormMode fmFormMode, DocumentType docType,
            bool bolPrintRequested, bool bolDocAllowZeroOrNegativeValues)
        {
            try
            {
                long iDocID;
                long iDocNo;

                // A new document goes out with ID and number 0. An update takes the ID from
                // txtDocNo.Tag and the number from its text. Any other form mode cannot be saved.
                if (fmFormMode == FormMode.AddRecord)
                {
                    iDocID = 0;
                    iDocNo = 0;
                }
                else if (fmFormMode == FormMode.UpdateRecord)
                {
                    iDocID = Convert.ToInt64(txtDocNo.Tag);
                    iDocNo = Convert.ToInt64(txtDocNo.Text);
                }
                else
                {
                    Msg.ShowError("Current form mode is not valid");
                    return null;
                }

                // The lock-period test runs before any grid is read, so a locked date stops the
                // save without touching the grids.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                    CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
                {
                    Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                    dtpDocDate.Select();
                    return null;
                }

                object oRefDocObject;
                long iRefDocNo;
                // Only a reference number that parses and is above zero is kept. Empty text, "0"
                // or non-numeric text becomes DBNull.Value, so the reference is stored as null.
                if (long.TryParse(vcmbRefDoc.LabelText, out iRefDocNo) && iRefDocNo > 0)
                {
                    oRefDocObject = iRefDocNo;
                }
                else
                {
                    oRefDocObject = DBNull.Value;
                }

                // Starts at -1. When document-level ledgers are on, it must parse to a positive
                // ID. Otherwise it stays -1 until the product loop fills it from the first row's
                // ledger.
                long iDocumentLedgerID = -1;
                if (_bolDocLevelLedgerEnabled)
                {
                    if (!long.TryParse(rcmbDocumentLedger.Text3, out iDocumentLedgerID) || iDocumentLedgerID <= 0)
                    {
                        Msg.ShowWarning("Document Ledger must be selected");
                        rcmbDocumentLedger.Select();
                        return null;
                    }
                }

                long iPartyLedgerID = GetCurrentPartyLedgerID();
                if (iPartyLedgerID <= 0)
                {
                    Msg.ShowWarning("Party Ledger must be selected");
                    rcmbPartyLedger.Select();
                    return null;
                }

                object oJobProcessIDObject;
                // The job process ID in the checkbox Tag is passed only while the checkbox is
                // shown and unticked. In every other case DBNull.Value is stored.
                if (chkJobProcessBilled.Visible && !chkJobProcessBilled.Checked)
                {
                    oJobProcessIDObject = chkJobProcessBilled.Tag;
                }
                else
                {
                    oJobProcessIDObject = DBNull.Value;
                }

                // null here means "not decided yet" and is different from DBNull.Value, which
                // means "decided: no location". The product loop relies on this to take the
                // document location from the first row when location is kept per row.
                object oDocLocationObject = null;
                if (_bolDocLevelLocation)
                {
                    MyItem mi = (MyItem)cmbLocation.SelectedItem;
                    // A selected entry with MyLong of 0 or less is stored as DBNull.Value, not as
                    // the number.
                    if (mi.MyLong > 0)
                        oDocLocationObject = mi.MyLong;
                    else
                        oDocLocationObject = DBNull.Value;
                }

                // Follows the same null/DBNull rule as the location: null lets the product loop
                // fill the agent from the first row.
                object oDocAgentObject = null;
                if (_bolDocLevelAgent)
                {
                    MyItem mi = (MyItem)cmbAgent.SelectedItem;
                    if (mi.MyLong > 0)
                        oDocAgentObject = mi.MyLong;
                    else
                        oDocAgentObject = DBNull.Value;
                }

                // The grid's last row is left out of the count. If that leaves nothing, the
                // document has no products.
                int iRowCount = dgvProducts.RowCount - 1;
                if (iRowCount == 0)
                {
                    Msg.ShowWarning("No valid Product entry found");
                    tabControl.SelectTab(tbpProductDetails);
                    dgvProducts.Focus();
                    return null;
                }

                // The last counted row is also dropped when it has no product and zero quantity,
                // value, discount, tax and net. For example, 4 grid rows give 3 counted rows; if
                // row index 2 is blank, only rows 0 and 1 are saved. The second empty check covers
                // a grid whose only counted row is blank.
                int iRowIndex = iRowCount - 1;
                if (dgvProducts[PDC.Product, iRowIndex].Value == null &&
                    Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRowIndex].FormattedValue) == 0 &&
                    Convert.ToDouble(dgvProducts[PDC.ProductValue, iRowIndex].FormattedValue) == 0 &&
                    Convert.ToDouble(dgvProducts[PDC.Discount, iRowIndex].FormattedValue) == 0 &&
                    Convert.ToDouble(dgvProducts[PDC.Tax, iRowIndex].FormattedValue) == 0 &&
                    Convert.ToDouble(dgvProducts[PDC.Net, iRowIndex].FormattedValue) == 0)
                {
                    iRowCount--;
                    if (iRowCount == 0)
                    {
                        Msg.ShowWarning("No valid Product entry found");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        return null;
                    }
                }

                // The order matters. Product value and discount totals are set first, then every
                // row's tax, taxable and net are recomputed for inclusive or exclusive tax. Only
                // after that is the tax total set, so it sums the recomputed rows.
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);

                for (iRowIndex = 0; iRowIndex < iRowCount; iRowIndex++)
                {
                    DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, iRowIndex, _bolInclusiveTaxDocument, PDC);
                }

                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);

                #region Product Grid Data

                // Builds one ProductGridRowData per counted row, numbered from 1. The first
                // invalid cell stops the whole save.
                List<ProductGridRowData> listProducts = new List<ProductGridRowData>(iRowCount);

                for (iRowIndex = 0; iRowIndex < iRowCount; iRowIndex++)
                {
                    ProductGridRowData prd = new ProductGridRowData();

                    prd.iSL = iRowIndex + 1;

                    // With document-level location, every row gets the header combo's location.
                    // Otherwise each row must have its own location, and the first row's choice
                    // also becomes the document location.
                    if (_bolDocLevelLocation)
                    {
                        prd.iLocationID = (cmbLocation.SelectedItem as MyItem).MyLong;
                    }
                    else
                    {
                        DataGridViewComboBoxCell cbox =
                            (DataGridViewComboBoxCell)dgvProducts.Rows[iRowIndex].Cells[PDC.Location];

                        MyItem mi = cbox.Value as MyItem;
                        if (mi != null)
                        {
                            prd.iLocationID = mi.MyLong;
                            if (oDocLocationObject == null)
                            {
                                if (mi.MyLong > 0)
                                    oDocLocationObject = mi.MyLong;
                                else
                                    oDocLocationObject = DBNull.Value;
                            }
                        }
                        else
                        {
                            // Shows the location column in case it was hidden, so the selected
                            // empty cell can be seen.
                            colLocation.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            cbox.Selected = true;
                            Msg.ShowWarning("Product level location cannot be empty");
                            return null;
                        }
                    }

                    MyItem productItem = dgvProducts.Rows[iRowIndex].Cells[PDC.Product].Value as MyItem;
                    if (productItem != null)
                    {
                        prd.iProductID = productItem.MyLong;
                        // The batchable and stockable flags come from the product item's
                        // dictionary, not from the grid cells.
                        prd.bolBatchableProduct = productItem.GetDicBoolValue("Batchable");
                        prd.bolStockableProduct = productItem.GetDicBoolValue("Stockable");
                    }
                    else
                    {
                        Msg.ShowWarning("Please select a Product for the row");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[iRowIndex].Cells[PDC.Product].Selected = true;
                        return null;
                    }

                    // MRP and the money values below are rounded to 2 decimals before being
                    // stored.
                    prd.dMRP = Math.Round(Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.MRP].FormattedValue), 2);

                    DataGridViewComboBoxCell cboxUnit =
                        (DataGridViewComboBoxCell)dgvProducts.Rows[iRowIndex].Cells[PDC.MainUnit];
                    MyItem mainUnitItem = cboxUnit.Value as MyItem;
                    if (mainUnitItem != null)
                    {
                        prd.iMainUnitID = mainUnitItem.MyLong;
                        prd.dMainUnitConvFactor = mainUnitItem.GetDicDoubleValue("ConvF");
                        // The item unit conversion factor is read from the second entry of the
                        // unit combo's item list when there is more than one entry. With a single
                        // entry it defaults to 1.
                        if (cboxUnit.Items.Count > 1)
                        {
                            prd.dItemUnitConvFactor =
                                ((MyItem)cboxUnit.Items[1]).GetDicDoubleValue("ConvF");
                        }
                        else
                        {
                            prd.dItemUnitConvFactor = 1;
                        }
                    }
                    else
                    {
                        colUnitQty.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        cboxUnit.Selected = true;
                        Msg.ShowWarning("Please select a valid unit for main quantity");
                        return null;
                    }

                    // Zero or negative quantity is rejected unless the document allows it.
                    double dMainQuantityValue = Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].FormattedValue);
                    if (!bolDocAllowZeroOrNegativeValues && dMainQuantityValue <= 0)
                    {
                        Msg.ShowWarning("Product quantity cannot be zero or negative");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Selected = true;
                        return null;
                    }

                    prd.dMainQuantityValue = dMainQuantityValue;
                    // The batch transaction is carried in the quantity cell's Tag. The `as` cast
                    // leaves it null when no batch data is attached.
                    prd.pbt = dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Tag as ProductBatchTransaction;

                    // The adjustment quantity is stored as read, with no sign or zero check.
                    double dAdjustmentQuantityValue = Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.AdjustmentValue].FormattedValue);

                    prd.dAdjustmentValue = dAdjustmentQuantityValue;

                    // Reuses the same locals for the adjustment unit, which must also be selected.
                    cboxUnit = (DataGridViewComboBoxCell)dgvProducts.Rows[iRowIndex].Cells[PDC.AdjustmentUnit];
                    mainUnitItem = cboxUnit.Value as MyItem;

                    if (mainUnitItem != null)
                    {
                        prd.iAdjustmentUnitID = mainUnitItem.MyLong;
                        prd.dAdjustmentUnitConvFactor = mainUnitItem.GetDicDoubleValue("ConvF");
                    }
                    else
                    {
                        colUnitAdj.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        cboxUnit.Selected = true;
                        Msg.ShowWarning("Please select a valid unit for adjustment quantity");
                        return null;
                    }

                    double dRate = Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.Rate].FormattedValue);
                    if (!bolDocAllowZeroOrNegativeValues && dRate <= 0)
                    {
                        Msg.ShowWarning("Product rate cannot be zero or negative");
                        // The rate column is made visible before its cell is selected, because it
                        // may be hidden.
                        colRate.Visible = true;
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[iRowIndex].Cells[PDC.Rate].Selected = true;
                        return null;
                    }

                    prd.dRate = Math.Round(dRate, 2);

                    // On failure the quantity cell is selected, not the value cell, in line with
                    // the message asking the user to check quantity and rate.
                    double dProductValue = Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue].FormattedValue);
                    if (!bolDocAllowZeroOrNegativeValues && dProductValue <= 0)
                    {
                        Msg.ShowWarning("Product value cannot be zero or negative\r\n\r\nYou may varify quanity and rate for proper value");
                        tabControl.SelectTab(tbpProductDetails);
                        dgvProducts.Focus();
                        dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Selected = true;
                        return null;
                    }

                    prd.dProductValue = Math.Round(dProductValue, 2);

                    prd.dDiscount = Math.Round(Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.Discount].FormattedValue), 2);
                    // The discount and tax detail collections travel in the cells' Tags. Anything
                    // that is not an LIDataCollection becomes null.
                    prd.lidcDicount = dgvProducts.Rows[iRowIndex].Cells[PDC.Discount].Tag as LIDataCollection;

                    prd.dTaxable = Math.Round(Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.Taxable].FormattedValue), 2);
                    prd.dTax = Math.Round(Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.Tax].FormattedValue), 2);
                    prd.lidcTax = dgvProducts.Rows[iRowIndex].Cells[PDC.Tax].Tag as LIDataCollection;

                    prd.dNet = Math.Round(Convert.ToDouble(dgvProducts.Rows[iRowIndex].Cells[PDC.Net].FormattedValue), 2);
                    prd.sDescription = dgvProducts.Rows[iRowIndex].Cells[PDC.Description].FormattedValue.ToString();

                    // Agent follows the location pattern: the header value, or a required per-row
                    // value where the first row also fills the document agent.
                    if (_bolDocLevelAgent)
                    {
                        prd.iAgentID = (cmbAgent.SelectedItem as MyItem).MyLong;
                    }
                    else
                    {
                        DataGridViewComboBoxCell cbox =
                            (DataGridViewComboBoxCell)dgvProducts.Rows[iRowIndex].Cells[PDC.Agent];

                        MyItem mi = cbox.Value as MyItem;
                        if (mi != null)
                        {
                            prd.iAgentID = mi.MyLong;
                            if (oDocAgentObject == null)
                            {
                                if (mi.MyLong > 0)
                                    oDocAgentObject = mi.MyLong;
                                else
                                    oDocAgentObject = DBNull.Value;
                            }
                        }
                        else
                        {
                            colAgent.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            cbox.Selected = true;
                            Msg.ShowWarning("Product level agent cannot be empty");
                            return null;
                        }
                    }

                    // With document-level ledgers, every row uses the header ledger. Otherwise
                    // each row needs its own ledger, and the first row's ledger replaces the
                    // initial -1 as the document ledger.
                    if (_bolDocLevelLedgerEnabled)
                    {
                        prd.iLedgerID = iDocumentLedgerID;
                    }
                    else
                    {
                        DataGridViewComboBoxCell cbox =
                            (DataGridViewComboBoxCell)dgvProducts.Rows[iRowIndex].Cells[PDC.Ledger];

                        MyItem mi = cbox.Value as MyItem;
                        if (mi != null)
                        {
                            prd.iLedgerID = mi.MyLong;
                            if (iDocumentLedgerID <= 0)
                            {
                                iDocumentLedgerID = mi.MyLong;
                            }
                        }
                        else
                        {
                            colDocLedger.Visible = true;
                            tabControl.SelectTab(tbpProductDetails);
                            dgvProducts.Focus();
                            cbox.Selected = true;
                            Msg.ShowWarning("Product level transaction ledger cannot be empty");
                            return null;
                        }
                    }
                    listProducts.Add(prd);
                }

                #endregion Product Grid Data

                #region Discount and Tax Grid Data

                // The discount/tax grid is rebuilt from the product rows using a short-lived DBH
                // before it is read. If the rebuild reports failure, the save stops here with no
                // message of its own.
                using (DBH dbhCheck = new DBH(true))
                {
                    if (!DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvDiscountTax, PDC, DTC, dbhCheck))
                    {
                        return null;
                    }
                }

                // Unlike the product and term grids, every row of this grid is read; none is left
                // out.
                iRowCount = dgvDiscountTax.RowCount;
                List<DiscTaxGridData> listDiscTax;
                if (iRowCount == 0)
                {
                    listDiscTax = new List<DiscTaxGridData>();
                }
                else
                {
                    listDiscTax = new List<DiscTaxGridData>(iRowCount);
                    for (iRowIndex = 0; iRowIndex < iRowCount; iRowIndex++)
                    {
                        DiscTaxGridData dtx = new DiscTaxGridData();
                        dtx.SL = iRowIndex + 1;
                        dtx.Percent = Convert.ToDouble(dgvDiscountTax.Rows[iRowIndex].Cells[DTC.Percent].FormattedValue);
                        // The plus/minus column holds a single sign character, taken with
                        // Convert.ToChar.
                        dtx.PlusMinus = Convert.ToChar(dgvDiscountTax.Rows[iRowIndex].Cells[DTC.PlusMinus].FormattedValue);
                        dtx.Amount = Math.Round(Convert.ToDouble(dgvDiscountTax.Rows[iRowIndex].Cells[DTC.Amount].FormattedValue), 2);
                        MyItem mi = dgvDiscountTax.Rows[iRowIndex].Cells[DTC.Ledger].Value as MyItem;
                        dtx.LedgerID = mi.MyLong;
                        dtx.Description = dgvDiscountTax.Rows[iRowIndex].Cells[DTC.Description].FormattedValue.ToString();

                        listDiscTax.Add(dtx);
                    }
                }

                #endregion Discount and Tax Grid Data

                #region Term Grid Data

                // An automatic round-off term is added only when a round-off ledger is configured
                // and the amount is not zero. It always takes SL 1, and user terms are numbered
                // after it. For example, round-off 0.4 with 2 user rows gives SL 1, 2 and 3.
                iRowCount = dgvTermDetails.RowCount - 1;
                int iTermAutoSL = 0;
                TermGridData tgd = null;
                double dRoundOffAmount = numRoundOffAmount.Value;
                if (_iRoundOffLedgerID > 0 && dRoundOffAmount != 0)
                {
                    tgd = new TermGridData();
                    tgd.SL = ++iTermAutoSL;
                    tgd.Percent = 0;
                    tgd.Amount = Math.Round(dRoundOffAmount, 2);
                    tgd.LedgerID = _iRoundOffLedgerID;
                    tgd.Description = "Auto Round Off";
                }

                List<TermGridData> listTerms;
                // iTermAutoSL equal to 1 means the round-off term was created. With no user rows,
                // the list holds either just that term or nothing.
                if (iRowCount <= 0)
                {
                    if (iTermAutoSL == 1)
                    {
                        listTerms = new List<TermGridData>(1);
                        listTerms.Add(tgd);
                    }
                    else
                    {
                        listTerms = new List<TermGridData>();
                    }
                }
                else
                {
                    listTerms = new List<TermGridData>(iRowCount + iTermAutoSL);
                    if (iTermAutoSL == 1)
                    {
                        listTerms.Add(tgd);
                    }

                    for (iRowIndex = 0; iRowIndex < iRowCount; iRowIndex++)
                    {
                        tgd = new TermGridData();
                        tgd.SL = ++iTermAutoSL;

                        // Percent and amount must both parse as numbers before they are used.
                        if (!MyCore.IsDouble(dgvTermDetails.Rows[iRowIndex].Cells[TDC.Percent].FormattedValue))
                        {
                            Msg.ShowWarning("Term percentage is invalid");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Percent].Selected = true;
                            return null;
                        }

                        if (!MyCore.IsDouble(dgvTermDetails.Rows[iRowIndex].Cells[TDC.Amount].FormattedValue))
                        {
                            Msg.ShowWarning("Term amount is invalid");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Amount].Selected = true;
                            return null;
                        }

                        double dAmount = Convert.ToDouble(dgvTermDetails.Rows[iRowIndex].Cells[TDC.Amount].FormattedValue);
                        // A zero amount is rejected unless the document allows it. Negative input
                        // is not checked here, because the sign comes from the separate sign
                        // column.
                        if (dAmount == 0 && !bolDocAllowZeroOrNegativeValues)
                        {
                            Msg.ShowWarning("Term value cannot be zero");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Amount].Selected = true;
                            return null;
                        }

                        // A sign starting with "-" negates both amount and percent. For example,
                        // amount 50 and percent 5 with sign "-" are stored as -50 and -5.
                        if (dgvTermDetails.Rows[iRowIndex].Cells[TDC.Sign].FormattedValue.ToString().StartsWith("-"))
                        {
                            dAmount *= -1;
                            tgd.Amount = Math.Round(dAmount, 2);
                            tgd.Percent = Convert.ToDouble(dgvTermDetails.Rows[iRowIndex].Cells[TDC.Percent].FormattedValue) * -1;
                        }
                        else
                        {
                            tgd.Amount = Math.Round(dAmount, 2);
                            tgd.Percent = Convert.ToDouble(dgvTermDetails.Rows[iRowIndex].Cells[TDC.Percent].FormattedValue);
                        }

                        MyItem mi = dgvTermDetails.Rows[iRowIndex].Cells[TDC.Ledger].Value as MyItem;
                        if (mi != null)
                        {
                            tgd.LedgerID = mi.MyLong;
                        }
                        else
                        {
                            Msg.ShowWarning("Please select a suitable term ledger for the row");
                            tabControl.SelectTab(tbpTermDetails);
                            dgvTermDetails.Focus();
                            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Ledger].Selected = true;
                            return null;
                        }
                        tgd.Description = dgvTermDetails.Rows[iRowIndex].Cells[TDC.Description].FormattedValue.ToString();

                        listTerms.Add(tgd);
                    }
                }

                #endregion Term Grid Data

                // Called after the term list is built and before the totals are read back from the
                // total labels.
                UpdateTermTotalWithNetTotal();

                double dProductValueTotal = Convert.ToDouble(lblProdValueTotal.Text);
                double dDiscountAmount = Convert.ToDouble(lblDiscountTotalAmount.Text);
                double dTaxAmount = Convert.ToDouble(lblTaxTotalAmount.Text);
                double dTermAmount = Convert.ToDouble(lblTermTotalAmount.Text);
                double dDocAmount = Convert.ToDouble(lblNetBalanceAmount.Text);
                // Set when the net amount differs from the value kept in the net balance label's
                // Tag.
                bool bolVoidStatusChange = (dDocAmount != Convert.ToDouble(lblNetBalanceAmount.Tag));

                // The check on a document total of zero or below runs first. When such totals are
                // allowed and confirmation is ticked, the user must answer Yes to continue.
                if (dDocAmount <= 0 && !bolDocAllowZeroOrNegativeValues)
                {
                    Msg.ShowWarning("Document value cannot be zero or negative");
                    return null;
                }

                if (dDocAmount < 0 && chkConfirmation.Checked)
                {
                    if (DialogResult.Yes != Msg.AskQuestion("The net total amount for the document become negative\n\nAre you sure to proceed?"))
                    {
                        return null;
                    }
                }
                else if (dDocAmount == 0 && chkConfirmation.Checked)
                {
                    if (DialogResult.Yes != Msg.AskQuestion("The net total amount for the document become zero\n\nAre you sure to proceed?"))
                    {
                        return null;
                    }
                }

                #region Additional Field Data

                // Additional fields are collected only when the grid reports a change and has
                // rows; otherwise the list stays empty. Each row gives an item with the text from
                // column 1 and the ID from column 0's Tag.
                List<MyItem> listfiAdditionalData = new List<MyItem>();
                if (dgvfiAdditionalData.IsGridValueChanged &&
                    dgvfiAdditionalData.RowCount > 0)
                {
                    for (int iCounter = 0; iCounter < dgvfiAdditionalData.RowCount; iCounter++)
                    {
                        listfiAdditionalData.Add(new MyItem(
                            dgvfiAdditionalData[1, iCounter].FormattedValue.ToString(),
                            Convert.ToInt64(dgvfiAdditionalData[0, iCounter].Tag)));
                    }

                    // In four-column mode the right-hand pair, columns 3 and 2, is read for the
                    // first DataFieldCount - RowCount rows. For example, 7 fields on 4 rows add 3
                    // items from rows 0 to 2, for 7 in total.
                    if (dgvfiAdditionalData.CurrentFormInputMode == DataGridViewFormInput.FormInputMode.FourColumn)
                    {
                        for (int iCounter = 0; iCounter < dgvfiAdditionalData.DataFieldCount - dgvfiAdditionalData.RowCount; iCounter++)
                        {
                            listfiAdditionalData.Add(new MyItem(
                                dgvfiAdditionalData[3, iCounter].FormattedValue.ToString(),
                                Convert.ToInt64(dgvfiAdditionalData[2, iCounter].Tag)));
                        }
                    }
                }

                #endregion Additional Field Data

                string sInvoiceType = String.Empty;
                string sPointOfSupply = String.Empty;
                bool isUpdatePartyGSTIN = false;

                // Without GST these stay empty and false. With GST, the party GSTIN update flag is
                // set only when the party's TagInt1 is 1, the point of supply is not "Export", and
                // lblUpdatePartyGSTIN is hidden.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    sInvoiceType = lblInvoiceType.Text;
                    sPointOfSupply = lblPointOfSupply.Text;

                    if (rcmbPartyLedger.TagInt1 == 1 && sPointOfSupply != "Export")
                    {
                        isUpdatePartyGSTIN = !lblUpdatePartyGSTIN.Visible;
                    }
                    else
                    {
                        isUpdatePartyGSTIN = false;
                    }
                }

                // The document date is passed twice. The party tag becomes DBNull.Value when tags
                // are disabled or its Text3 is "0". The data gets its own new DBH.
                return new TranDocData(new DBH(),
                    iDocID, iDocNo, iDocumentLedgerID,
                    iPartyLedgerID, docType, fmFormMode,
                    dtpDocDate.Value, dtpDocDate.Value, txtTaxFormType.Text.Trim(),
                    txtRemarks.Text.Trim(), txtRefNo.Text, null,
                    MyCore.GetObjectIf(!_bolPartyTagEnabled || rcmbPartyTag.Text3 == "0", DBNull.Value, rcmbPartyTag.Text3), oDocLocationObject, oDocAgentObject,
                    oRefDocObject, oJobProcessIDObject, null,
                    null, null, dProductValueTotal, dDiscountAmount, dTaxAmount,
                    dTermAmount, dDocAmount, _bolInclusiveTaxDocument,
                    _bolDocumentBatchEnabled, _iMasterTxtCount, _iMasterNumCount,
                    _iTranTxtCount, _iTranNumCount, bolVoidStatusChange,
                    bolPrintRequested, listProducts, listDiscTax,
                    listTerms, listfiAdditionalData, Program.CurrentUser.UserID,
                    sInvoiceType, sPointOfSupply, isUpdatePartyGSTIN, false);
            }
            catch (Exception ex)
            {
                // The error is shown to the user and logged with any inner exception message, the
                // method name and the class name. Returning null stops SaveDocument from starting
                // a worker.
                Msg.ShowError(ex.Message);

                StringBuilder sbErrorLine = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrorLine.AppendLine();
                    sbErrorLine.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrorLine.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return null;
            }
        }

        #endregion Validate Form Data

        /// <summary>
        /// Only the worker that matches the current form mode is used. If that worker is already
        /// busy, or the mode is neither add nor update, the call does nothing. After a failed
        /// validation the status message is set back to "Ready" and no worker starts.
        /// </summary>
        private void SaveDocument(bool bolPrint)
        {
            if (_fmCurrentFormMode == FormMode.AddRecord &&
                !bgwSaveNewDoc.IsBusy)
            {
                Program.MDI.SetProgressMsg("Validating document...", true);
                TranDocData tranData = ValidateFormData(_fmCurrentFormMode, DocumentType.SaleReturn, bolPrint,
                    CachedCompanySetting.Default.SaleReturnBillAllowZeroOrNegativeValues);

                if (tranData == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }

                RunBackgroundWorker("Saving new document...", true, true, bgwSaveNewDoc, tranData);
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord &&
                !bgwUpdateDoc.IsBusy)
            {
                Program.MDI.SetProgressMsg("Validating document...", true);
                TranDocData tranData = ValidateFormData(_fmCurrentFormMode, DocumentType.SaleReturn, bolPrint,
                    CachedCompanySetting.Default.SaleReturnBillAllowZeroOrNegativeValues);

                if (tranData == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }

                RunBackgroundWorker("Updating document changes...", true, true, bgwUpdateDoc, tranData);
            }
        }

        /// <summary>
        /// When the setting asks for a copy count, one NumberSelectionDialog is created and kept
        /// for later calls, preset each time with the configured copy count. Cancelling it returns
        /// without printing or displaying anything. Otherwise the configured count is used
        /// directly.
        /// </summary>
        private void PrintOrDisplayVoucher(long iDocNo, bool bolPreviewOnly = false)
        {
            int iPrintCopy;
            if (CachedCompanySetting.Default.SaleReturnMemoPromptPrintCopy)
            {
                if (_frmPrintCopy == null)
                {
                    _frmPrintCopy = new NumberSelectionDialog();
                }

                _frmPrintCopy.ResultValue = CachedCompanySetting.Default.SaleReturnMemoPrintCopy;

                if (_frmPrintCopy.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    iPrintCopy = Convert.ToInt32(_frmPrintCopy.ResultValue);
                }
            }
            else
            {
                iPrintCopy = CachedCompanySetting.Default.SaleReturnMemoPrintCopy;
            }

            // Preview passes an extra false argument to DocumentMethods.PrintOrDisplayVoucher. The
            // normal path uses the call without it.
            if (bolPreviewOnly)
            {
                DocumentMethods.PrintOrDisplayVoucher(iDocNo, iPrintCopy,
                    CachedCompanySetting.Default.SaleReturnMemoTemplateFile,
                    DocumentType.SaleReturn, false);
            }
            else
            {
                DocumentMethods.PrintOrDisplayVoucher(iDocNo, iPrintCopy,
                    CachedCompanySetting.Default.SaleReturnMemoTemplateFile,
                    DocumentType.SaleReturn);
            }
        }

        /// <summary>
        /// Each navigation button passes its direction and the confirmation checkbox state to
        /// NavigateRecord.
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
    }
}
