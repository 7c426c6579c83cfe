/*
 * Builds the SQL used to browse purchase return documents and the purchase bills they refer to. It
 * loads one return document by id into the form, together with its position among all returns. It
 * keeps grid numbering and running totals in step when a product or term entry is removed, and it
 * applies fonts and theme colours to the form and its discount and tax dialogs. Both SQL builders
 * place the caller's SELECT after a DOC_DATA common table expression, so that text must read from
 * DOC_DATA. Removing a term entry recomputes _dGridTermTotal before UpdateTermTotalWithNetTotal,
 * which works from the totals already shown in the labels. SetControlColorByFormMode colours
 * controls from the _theme that SetPreferenceStyle assigns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended; //Provide Extended Controls...
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;
using WELMERIO.Shared.Encryption;
using System.Runtime.InteropServices;
using WELMERIO.Shared.Assets;


namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseReturnDoc : FormExtended
    {

        /// <summary>
        /// Returns a DOC_DATA common table expression with one row per purchase return bill,
        /// followed by the caller's query. The inner joins on GLedger (alias GLPurCR, matched on
        /// iDRLedgerID) and on LedgerType drop any return whose iDRLedgerID has no ledger or ledger
        /// type. The outer joins keep rows whose credit ledger, party or linked purchase bill is
        /// missing, and leave those name columns null.
        /// </summary>
        private string GetDocNevigationDataSQL(string sSelectQuery)
        {
            StringBuilder sbDocNevigationDataSQL = new StringBuilder();

            sbDocNevigationDataSQL.AppendLine("WITH DOC_DATA AS ");
            sbDocNevigationDataSQL.AppendLine("(");

            sbDocNevigationDataSQL.AppendLine("SELECT PRB.iDocNo,");
            sbDocNevigationDataSQL.AppendLine("       PRB.iShowID,");
            sbDocNevigationDataSQL.AppendLine("       PRB.dteDocDate,");
            sbDocNevigationDataSQL.AppendLine("       PRB.vRefNo,");
            sbDocNevigationDataSQL.AppendLine("       PRB.iPDocNo,");

            // Gives the display number of the purchase bill this return was raised against,
            // through the left join on iPDocNo. It is null when there is no linked bill.
            sbDocNevigationDataSQL.AppendLine("       PB.iShowID AS iPShowDocNo,");

            sbDocNevigationDataSQL.AppendLine("       PRB.iCRLedger,");
            sbDocNevigationDataSQL.AppendLine("       GLPurDR.vLedgerName AS vPurCRLedger,");

            sbDocNevigationDataSQL.AppendLine("       PRB.iPartyID,");
            sbDocNevigationDataSQL.AppendLine("       GLParty.vContactName AS vPartyFullName,");

            sbDocNevigationDataSQL.AppendLine("       PRB.iDRLedgerID,");
            sbDocNevigationDataSQL.AppendLine("       GLPurCR.vLedgerName AS vPurDRLedger,");
            sbDocNevigationDataSQL.AppendLine("       PLT.vTypeName AS vPartyLedgerType,");

            sbDocNevigationDataSQL.AppendLine("       PRB.vFormType,");

            sbDocNevigationDataSQL.AppendLine("       PRB.vRemarks,");
            sbDocNevigationDataSQL.AppendLine("       PRB.iLocationID,");
            sbDocNevigationDataSQL.AppendLine("       PRB.iAgentID,");

            sbDocNevigationDataSQL.AppendLine("       PRB.dTotalProductValue,");
            sbDocNevigationDataSQL.AppendLine("       PRB.dDiscountTotal,");
            sbDocNevigationDataSQL.AppendLine("       PRB.dTaxTotal,");
            sbDocNevigationDataSQL.AppendLine("       PRB.dTermTotal,");
            sbDocNevigationDataSQL.AppendLine("       PRB.dNetBalance,");

            sbDocNevigationDataSQL.AppendLine("       PRB.vGSTInvoiceType,");
            sbDocNevigationDataSQL.AppendLine("       PRB.vGSTPoS,");
            sbDocNevigationDataSQL.AppendLine("       PRB.bolRegisteredParty,");
            sbDocNevigationDataSQL.AppendLine("       PRB.vFilingStatus,");
            // The two reserved tag columns are exposed under the names the form reads,
            // bolRCMApplicable and bolCompositeBill.
            sbDocNevigationDataSQL.AppendLine("       PRB.bolResvTag1 AS bolRCMApplicable,");
            sbDocNevigationDataSQL.AppendLine("       PRB.bolResvTag2 AS bolCompositeBill,");

            // Documents saved without a user id are reported as Administrator, so vUserID is never
            // null in the result.
            sbDocNevigationDataSQL.AppendLine("       ISNULL(PRB.vUserID, N'Administrator') AS vUserID,");
            sbDocNevigationDataSQL.AppendLine("       PRB.bolInclusiveTax");

            sbDocNevigationDataSQL.AppendLine("FROM GLedger AS GLPurCR");
            sbDocNevigationDataSQL.AppendLine("     INNER JOIN PurchaseReturnBill AS PRB ON GLPurCR.iLedgerID = PRB.iDRLedgerID");
            sbDocNevigationDataSQL.AppendLine("     INNER JOIN LedgerType AS PLT ON GLPurCR.iLedgerTypeID = PLT.iLedgerTypeID");
            sbDocNevigationDataSQL.AppendLine("     LEFT OUTER JOIN GLedger AS GLPurDR ON PRB.iCRLedger = GLPurDR.iLedgerID");
            sbDocNevigationDataSQL.AppendLine("     LEFT OUTER JOIN GLedger AS GLParty ON PRB.iPartyID = GLParty.iLedgerID");
            // A return whose iPDocNo matches no PurchaseBill row still appears here, because this
            // is a left join.
            sbDocNevigationDataSQL.AppendLine("     LEFT OUTER JOIN PurchaseBill AS PB ON PRB.iPDocNo = PB.iDocNo");

            sbDocNevigationDataSQL.AppendLine(")");

            // The caller's text is appended verbatim after the closing bracket of the CTE, so it
            // must be a statement that selects from DOC_DATA.
            sbDocNevigationDataSQL.AppendLine(sSelectQuery);

            return sbDocNevigationDataSQL.ToString();
        }
        /// <summary>
        /// Same shape as GetDocNevigationDataSQL, but over PurchaseBill rows, which are the
        /// documents a return can refer to. It adds the reference and due dates. The inner joins
        /// match the bill's iCRLedgerID to a ledger with a ledger type, and bills without one are
        /// left out.
        /// </summary>
        private string GetRefDocNevigationDataSQL(string sSelectQuery)
        {
            StringBuilder sbDocNevigationDataSQL = new StringBuilder();

            sbDocNevigationDataSQL.AppendLine("WITH DOC_DATA AS ");
            sbDocNevigationDataSQL.AppendLine("(");

            sbDocNevigationDataSQL.AppendLine("SELECT PB.iDocNo,");
            sbDocNevigationDataSQL.AppendLine("       PB.iShowID,");
            sbDocNevigationDataSQL.AppendLine("       PB.dteDocDate,");

            sbDocNevigationDataSQL.AppendLine("       PB.vRefNo,");
            sbDocNevigationDataSQL.AppendLine("       PB.dteRefDate,");

            sbDocNevigationDataSQL.AppendLine("       PB.iDRLedgerID,");
            sbDocNevigationDataSQL.AppendLine("       GLPurDR.vLedgerName AS vPurDRLedger,");

            sbDocNevigationDataSQL.AppendLine("       PB.iPartyID,");
            sbDocNevigationDataSQL.AppendLine("       GLParty.vContactName AS vPartyFullName,");

            sbDocNevigationDataSQL.AppendLine("       PB.iCRLedgerID,");
            sbDocNevigationDataSQL.AppendLine("       GLPurCR.vLedgerName AS vPurCRLedger,");
            sbDocNevigationDataSQL.AppendLine("       PLT.vTypeName AS vPartyLedgerType,");

            sbDocNevigationDataSQL.AppendLine("       PB.dteDueDate,");
            sbDocNevigationDataSQL.AppendLine("       PB.vFormType,");

            sbDocNevigationDataSQL.AppendLine("       PB.vRemarks,");
            sbDocNevigationDataSQL.AppendLine("       PB.iLocationID,");
            sbDocNevigationDataSQL.AppendLine("       PB.iAgentID,");

            sbDocNevigationDataSQL.AppendLine("       PB.dTotalProductValue,");
            sbDocNevigationDataSQL.AppendLine("       PB.dDiscountTotal,");
            sbDocNevigationDataSQL.AppendLine("       PB.dTaxTotal,");
            sbDocNevigationDataSQL.AppendLine("       PB.dTermTotal,");
            sbDocNevigationDataSQL.AppendLine("       PB.dNetBalance,");
            sbDocNevigationDataSQL.AppendLine("       PB.bolInclusiveTax,");

            sbDocNevigationDataSQL.AppendLine("       PB.vGSTInvoiceType,");
            sbDocNevigationDataSQL.AppendLine("       PB.vGSTPoS,");
            sbDocNevigationDataSQL.AppendLine("       PB.bolRegisteredParty,");
            sbDocNevigationDataSQL.AppendLine("       PB.vFilingStatus,");
            sbDocNevigationDataSQL.AppendLine("       PB.bolResvTag1 AS bolRCMApplicable,");
            sbDocNevigationDataSQL.AppendLine("       PB.bolResvTag2 AS bolCompositeBill,");

            // This is the last column of the select list, so it carries no trailing comma before
            // FROM.
            sbDocNevigationDataSQL.AppendLine("       ISNULL(PB.vUserID, N'Administrator') AS vUserID");

            sbDocNevigationDataSQL.AppendLine("FROM GLedger AS GLPurCR");
            sbDocNevigationDataSQL.AppendLine("     INNER JOIN PurchaseBill AS PB ON GLPurCR.iLedgerID = PB.iCRLedgerID");
            sbDocNevigationDataSQL.AppendLine("     INNER JOIN LedgerType AS PLT ON GLPurCR.iLedgerTypeID = PLT.iLedgerTypeID");
            sbDocNevigationDataSQL.AppendLine("     LEFT OUTER JOIN GLedger AS GLParty ON PB.iPartyID = GLParty.iLedgerID");
            sbDocNevigationDataSQL.AppendLine("     LEFT OUTER JOIN GLedger AS GLPurDR ON PB.iDRLedgerID = GLPurDR.iLedgerID");

            sbDocNevigationDataSQL.AppendLine(")");

            sbDocNevigationDataSQL.AppendLine(sSelectQuery);

            return sbDocNevigationDataSQL.ToString();
        }

        /// <summary>
        /// Looks up one purchase return by its internal iDocNo and fills the form through
        /// SetReadModeData. When bolSetNavigationLocation is true it also shows the document's
        /// position, as "n of total", in lblNavigation. Errors are shown to the user and logged,
        /// not rethrown.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                StringBuilder sbDocNevigationDataSQLFilter = new StringBuilder();
                // ROW_NUMBER and COUNT are computed over the whole of DOC_DATA, and the iDocNo
                // filter is applied outside them. SL is therefore the document's rank by iShowID
                // among all returns. Example: with show ids 1, 2 and 5, asking for the one with
                // show id 5 gives SL 3 and TOTAL 3, which displays as "3 of 3".
                sbDocNevigationDataSQLFilter.AppendLine("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( ");
                sbDocNevigationDataSQLFilter.AppendLine("SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ");
                // The id is a long, so formatting it into the text yields only digits.
                sbDocNevigationDataSQLFilter.AppendFormat("WHERE iDocNo = {0}", iActualDocID);
                string sDocNevigationDataSQLFilter = sbDocNevigationDataSQLFilter.ToString();

                sDocNevigationDataSQLFilter = GetDocNevigationDataSQL(sDocNevigationDataSQLFilter);

                DataTable dtDocInfo;
                // The DBH instance is disposed as soon as the table has been fetched, before the
                // form is filled.
                using (DBH objDBH = new DBH(true))
                {
                    dtDocInfo = objDBH.GetInitedDataTableObject(sDocNevigationDataSQLFilter, true);
                }

                // When no row comes back, the form's fields are left as they were and the top
                // button panel is disabled, so navigation commands cannot act on a missing
                // document.
                if (dtDocInfo == null || dtDocInfo.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                    return;
                }

                // Form fields are filled from the first row of the result.
                SetReadModeData(dtDocInfo);


                if (bolSetNavigationLocation)
                {
                    // SL and TOTAL come from the wrapping query built above.
                    lblNavigation.Text = dtDocInfo.Rows[0]["SL"].ToString() + " of " + dtDocInfo.Rows[0]["TOTAL"].ToString();
                }
            }
            catch (Exception exc)
            {
                // The exception is not rethrown. The message, plus the inner exception's message
                // when there is one, is written to the event log under this method's and class's
                // names.
                Msg.ShowError(exc.Message);

                StringBuilder sbException = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    sbException.AppendLine();
                    sbException.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(sbException.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally 
            {
                // Runs on every exit, including the early return for a missing document, so the
                // wait cursor is always reset.
                Cursor.Current = Cursors.Default;
            }
          
        }
        /// <summary>
        /// Removes the current product row, or blanks it when it is the grid's new-row placeholder.
        /// It then renumbers the rows and recalculates the quantity, product value, discount and
        /// tax totals. dgvProducts.CurrentRow is used without a null check.
        /// </summary>
        private void DeleteCurrentProductRow()
        {
            // The question is asked only when confirmation is switched on. Any answer other than
            // Yes, including No, Cancel or closing the box, leaves the row untouched.
            if (chkConfirmation.Checked && Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // The new-row placeholder cannot be removed from the grid, so its product, MRP and
            // unit choices are cleared instead. No totals are recalculated for it.
            if (dgvProducts.CurrentRow.IsNewRow)
            {
                // Held true only while the placeholder's cells are being cleared, and reset before
                // returning.
                _bolDisableRefreshDGVProduct = true;

                dgvProducts.CurrentRow.Cells[PDC.Product].Value = null;
                // MRP is reset to the text "0.00" rather than to null.
                dgvProducts.CurrentRow.Cells[PDC.MRP].Value = "0.00";

                DataGridViewComboBoxCell cellMU = ((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.MainUnit]);
                // Both unit combo cells lose their item lists, which belonged to the product that
                // has just been cleared.
                cellMU.Items.Clear();

                DataGridViewComboBoxCell cellAU = ((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.AdjustmentUnit]);
                cellAU.Items.Clear();

                _bolDisableRefreshDGVProduct = false;

                return;
            }

            dgvProducts.Rows.Remove(dgvProducts.CurrentRow);
            // Serial numbers in the SL column are rewritten after the removal so that they stay
            // consecutive.
            DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);

            if (_bolShowQtyTotal)
            {
                // The quantity total is shown only when the preference is on, and is rounded to 3
                // decimals.
                lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
            }

            // The product value, discount and tax labels are recalculated from the rows that
            // remain.
            DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
            DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
            DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
        }

        /// <summary>
        /// Removes the current term row, or clears its ledger cell when it is the new-row
        /// placeholder. After a real removal it renumbers the rows, recomputes the stored grid term
        /// total and refreshes the term and net balance labels.
        /// </summary>
        private void DeleteSelectedTermDetailsEntry()
        {
            // As with product rows, any answer except Yes cancels the deletion when confirmation
            // is switched on.
            if (chkConfirmation.Checked && Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // The placeholder row cannot be removed, so only its ledger is cleared, and the totals
            // stay as they were.
            if (dgvTermDetails.CurrentRow.IsNewRow)
            {
                dgvTermDetails.CurrentRow.Cells[TDC.Ledger].Value = null;
                return;
            }

            dgvTermDetails.Rows.Remove(dgvTermDetails.CurrentRow);
            DGVUtil.ResetSLNoColumeValue(dgvTermDetails, TDC.SL);

            // _dGridTermTotal must be refreshed before the next call, because
            // UpdateTermTotalWithNetTotal starts from it.
            _dGridTermTotal = DocumentMethods.GetGridTermTotal(dgvTermDetails, TDC);
            UpdateTermTotalWithNetTotal();
        }

        /// <summary>
        /// Recomputes the term total and the net balance from _dGridTermTotal and the product,
        /// discount and tax totals shown in the labels. The term total is the grid terms plus any
        /// reverse charge and any round-off. The net balance is product minus discount, plus tax
        /// unless the document is tax-inclusive, plus the term total before round-off.
        /// </summary>
        private void UpdateTermTotalWithNetTotal()
        {

            // dtemp starts as the grid term total and then gathers the reverse charge adjustment
            // and the round-off, which end up together in lblTermTotalAmount.
            double dtemp = _dGridTermTotal;

            if (chkRCMApplicable.Checked)
            {
                // Under reverse charge the tax total is negated, so it cancels the tax in the net
                // balance. Example: tax 180 and grid terms 50 give an RCM amount of -180.00 and
                // dtemp of -130.
                double dRCMAmt = -MyCore.GetDouble(lblTaxTotalAmount.Text);
                dtemp += dRCMAmt;

                numRCMAmount.Text = dRCMAmt.ToString("0.00");
            }

            double dprodTotal = 0;
            double ddiscTotal = 0;
            double dTaxTotal = 0;
            double dNetBal = 0;
            // A label text that does not parse leaves its value at 0.
            double.TryParse(lblProdValueTotal.Text, out dprodTotal);
            double.TryParse(lblDiscountTotalAmount.Text, out ddiscTotal);
            double.TryParse(lblTaxTotalAmount.Text, out dTaxTotal);

            // For inclusive-tax documents the tax is already part of the product value, so it is
            // not added again.
            if (_bolInclusiveTaxDocument)
            {
                dNetBal = dprodTotal - ddiscTotal + dtemp;
            }
            else
            {
                // Example, exclusive tax without reverse charge: product 1000, discount 100, tax
                // 180 and terms 50 give 1000 - 100 + 180 + 50 = 1130. With reverse charge, dtemp
                // is -130 and the net balance is 950.
                dNetBal = dprodTotal - ddiscTotal + dTaxTotal + dtemp;
            }

            // The round-off applies only when a round-off ledger is configured. The net balance is
            // rounded to a whole amount, with halves rounded away from zero, and the difference is
            // added to the term total so the shown figures still add up. Example: 1130.46 becomes
            // 1130, round-off -0.46, and terms 50 become 49.54. 1130.50 becomes 1131, with
            // round-off 0.50.
            if (_iRoundOffLedgerID > 0)
            {
                double dRound_Net_Bal = Math.Round(dNetBal, 0, MidpointRounding.AwayFromZero);
                double dr = Math.Round(dRound_Net_Bal - dNetBal, 2, MidpointRounding.AwayFromZero);
                dtemp += dr;
                numRoundOffAmount.Text = string.Format("{0:0.00}", dr);
                this.lblTermTotalAmount.Text = string.Format("{0:0.00}", dtemp);
                this.lblNetBalanceAmount.Text = string.Format("{0:0.00}", dRound_Net_Bal);
            }
            else
            {
                // Without a round-off ledger, the term total and the net balance are shown
                // unrounded, to two decimals.
                this.lblTermTotalAmount.Text = string.Format("{0:0.00}", dtemp);
                this.lblNetBalanceAmount.Text = string.Format("{0:0.00}", dNetBal);
            }
        }

        /// <summary>
        /// Applies the preferred default font and its larger and bold variants to the form and both
        /// dialogs. It then loads the purchase return theme named in the preferences into _theme
        /// and colours every panel, grid, dialog grid and combo popup from it. The mode-based
        /// colours are applied last.
        /// </summary>
        private void SetPreferenceStyle()
        {

            // The default font is also given to the discount and tax dialogs, so they match the
            // form.
            Font fDefaultFont = PreferenceSetting.Default.DefaultFont;

            this.Font = fDefaultFont;
            _frmDiscDialog.Font = fDefaultFont;
            _frmTaxDialog.Font = fDefaultFont;


            // The navigation and print buttons use the family of cmdGoPrev's current font at the
            // default size plus 3 points.
            Font fTopButtons = new System.Drawing.Font(cmdGoPrev.Font.FontFamily, fDefaultFont.Size + 3);
            cmdGoFirst.Font = fTopButtons;
            cmdGoPrev.Font = fTopButtons;
            cmdGoNext.Font = fTopButtons;
            cmdGoLast.Font = fTopButtons;

            cmdFindTran.Font = fTopButtons;
            cmdReprintVoucher.Font = fTopButtons;
            cmdVoucherPrintPreview.Font = fTopButtons;

            // f6High is the default font in bold, used for the document number, the quantity, rate
            // and tax columns, and the store value label.
            Font f6High = new System.Drawing.Font(fDefaultFont, System.Drawing.FontStyle.Bold);
            txtDocNo.Font = f6High;
            colQty.DefaultCellStyle.Font = f6High;
            colRate.DefaultCellStyle.Font = f6High;
            colTax.DefaultCellStyle.Font = f6High;

            lblInfoStoreVal.Font = f6High;

            // f4High is the default family at 3 points larger, used for the regular-weight total
            // captions.
            Font f4High = new System.Drawing.Font(fDefaultFont.FontFamily, fDefaultFont.Size + 3);
            lblQtyTotalCaption.Font = f4High;
            lblProdValueTotalCaption.Font = f4High;
            lblDiscountTotal.Font = f4High;
            lblTaxTotal.Font = f4High;
            lblTermTotal.Font = f4High;

            // f26High is the same larger size in bold, used for the GST labels, the title and the
            // total amounts.
            Font f26High = new System.Drawing.Font(fDefaultFont.FontFamily, fDefaultFont.Size + 3, FontStyle.Bold);

            lblUpdatePartyGSTIN.Font = f26High;

            lblInvoiceType.Font = f26High;
            lblPointOfSupply.Font = f26High;
            lblTaxSchemeComposite.Font = f26High;

            lblTopInfo.Font = f26High;

            lblQtyTotal.Font = f26High;
            lblProdValueTotal.Font = f26High;
            lblDiscountTotalAmount.Font = f26High;
            lblTaxTotalAmount.Font = f26High;
            lblTermTotalAmount.Font = f26High;
            lblNetBalanceAmount.Font = f26High;

            // The theme is resolved by the name held in the preferences, and its implementation
            // supplies every colour used below.
            ThemeClassInfo objThemeClass = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.PurchaseReturnDocThemeName);

            _theme = null;
            _theme = (IDocumentTheme)objThemeClass.GetIDocumentThemeInterface();

            //Top Panel==========================================================

            tlpTopButtons.BackColor = (Color)_theme.NavPanBack;
            // All navigation and print buttons share one fore colour, while the add, edit, delete
            // and cancel commands use a separate one.
            cmdGoFirst.ForeColor = (Color)_theme.NavPanNavigationButtonFore;
            cmdGoPrev.ForeColor = (Color)_theme.NavPanNavigationButtonFore;
            cmdGoNext.ForeColor = (Color)_theme.NavPanNavigationButtonFore;
            cmdGoLast.ForeColor = (Color)_theme.NavPanNavigationButtonFore;
            cmdFindTran.ForeColor = (Color)_theme.NavPanNavigationButtonFore;
            cmdReprintVoucher.ForeColor = (Color)_theme.NavPanNavigationButtonFore;
            cmdVoucherPrintPreview.ForeColor = (Color)_theme.NavPanNavigationButtonFore;
            lblNavigation.ForeColor = (Color)_theme.NavPanPositionTextFore;
            lblTopInfo.ForeColor = (Color)_theme.NavPanDocTitleFore;
            cmdAdd.ForeColor = (Color)_theme.NavPanCommandButtonFore;
            cmdEdit.ForeColor = (Color)_theme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = (Color)_theme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = (Color)_theme.NavPanCommandButtonFore;

            //Main Form Body=======================================================

            tlpTopInputs.BackColor = (Color)_theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = (Color)_theme.DocTopLevelFore;


            // The form, the product combo and the term ledger combo share the grid background.
            this.BackColor = (Color)_theme.GridBack;
            rcmbProducts.BackColor = (Color)_theme.GridBack;
            rcmbTDLedger.BackColor = (Color)_theme.GridBack;


            //Middle======================================
            tlpMiddle.BackColor = (Color)_theme.GridBack;
            tbpProductDetails.BackColor = (Color)_theme.GridBack;
            tbpDiscTax.BackColor = (Color)_theme.GridBack;
            tbpTermDetails.BackColor = (Color)_theme.GridBack;
            tbpJournal.BackColor = (Color)_theme.GridBack;

            //Product Details=======================

            dgvProducts.BackgroundColor = (Color)_theme.GridBack;
            // Row colours are set on the grid, but SetControlColorByFormMode later sets back
            // colours on each product column. Those column styles override the grid's default
            // style, while the alternating-row style still applies on alternate rows.
            dgvProducts.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColor;
            dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = (Color)_theme.GridAltRowColor;
            dgvProducts.GridColor = (Color)_theme.GridLineColor;
            dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;
            dgvProducts.RowHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;

            // Each value column gets its own text colour from the theme, for quantity, adjusted
            // quantity, rate, product value, discount, tax and net amount.
            colQty.DefaultCellStyle.ForeColor = (Color)_theme.GridQtyColForeColor;
            colQtyAdj.DefaultCellStyle.ForeColor = (Color)_theme.GridAdjQtyColForeColor;
            colRate.DefaultCellStyle.ForeColor = (Color)_theme.GridRateColForeColor;
            colProductValue.DefaultCellStyle.ForeColor = (Color)_theme.GridProdValColForeColor;
            colDiscountAmount.DefaultCellStyle.ForeColor = (Color)_theme.GridDiscountColForeColor;
            colTax.DefaultCellStyle.ForeColor = (Color)_theme.GridTaxColForeColor;
            colNetAmt.DefaultCellStyle.ForeColor = (Color)_theme.GridNetColForeColor;

            //Batch Info (In Product Details, Not in Discount Explorer)

            dgvBatchInfo.BackgroundColor = (Color)_theme.GridBack;
            // The batch grid is styled the same way as the product grid.
            dgvBatchInfo.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColor;
            dgvBatchInfo.AlternatingRowsDefaultCellStyle.BackColor = (Color)_theme.GridAltRowColor;
            dgvBatchInfo.GridColor = (Color)_theme.GridLineColor;
            dgvBatchInfo.ColumnHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;
            dgvBatchInfo.RowHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;

            //Discount Tax======================================
            dgvDiscountTax.BackgroundColor = (Color)_theme.GridBack;
            // The discount and tax grid gets no row colours here, only its background, lines and
            // headers.
            dgvDiscountTax.GridColor = (Color)_theme.GridLineColor;
            dgvDiscountTax.ColumnHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;
            dgvDiscountTax.RowHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;

            //Term Details==============================
            dgvTermDetails.BackgroundColor = (Color)_theme.GridBack;
            dgvTermDetails.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColor;
            dgvTermDetails.AlternatingRowsDefaultCellStyle.BackColor = (Color)_theme.GridAltRowColor;
            dgvTermDetails.GridColor = (Color)_theme.GridLineColor;
            dgvTermDetails.ColumnHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;
            dgvTermDetails.RowHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;

            /*Journal Details================================*/
            dgvJournalView.BackgroundColor = (Color)_theme.GridBack;
            dgvJournalView.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColor;
            dgvJournalView.AlternatingRowsDefaultCellStyle.BackColor = (Color)_theme.GridAltRowColor;
            dgvJournalView.GridColor = (Color)_theme.GridLineColor;
            dgvJournalView.ColumnHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;
            dgvJournalView.RowHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;

            /*GST=============================================*/
            dgvfiAdditionalData.BackgroundColor = (Color)_theme.GridBack;
            // Grid lines take the background colour, so they do not show against it.
            dgvfiAdditionalData.GridColor = (Color)_theme.GridBack;

            /*RCM==========================*/
            gbRCMProvision.BackColor = (Color)_theme.AutoRoundOffBack;
            gbRCMProvision.ForeColor = (Color)_theme.AutoRoundOffFore;
            numRCMAmount.BackColor = (Color)_theme.DocTopLevelControlBack;

            //Side Info Panel=====================================================

            tlpInfoPan.BackColor = (Color)_theme.SideInfoPanBack;
            tlpInfoPan.ForeColor = (Color)_theme.SideInfoPanFore;

            // The round-off amount box uses the editable input colour of the top panel.
            gbRoundOff.BackColor = (Color)_theme.AutoRoundOffBack;
            gbRoundOff.ForeColor = (Color)_theme.AutoRoundOffFore;
            numRoundOffAmount.BackColor = (Color)_theme.DocTopLevelControlBack;

            tlpInfoBalance.BackColor = (Color)_theme.BalanceInfoPanBack;
            // Each caption in the balance panel shares its colour with its amount.
            lblTaxInclusiveExclusiveIndicator.ForeColor = (Color)_theme.BalanceInfoTaxTypeFore;
            lblQtyTotalCaption.ForeColor = (Color)_theme.BalanceInfoQtyTotalFore;
            lblQtyTotal.ForeColor = (Color)_theme.BalanceInfoQtyTotalFore;
            lblProdValueTotalCaption.ForeColor = (Color)_theme.BalanceInfoProdValFore;
            lblProdValueTotal.ForeColor = (Color)_theme.BalanceInfoProdValFore;
            lblDiscountTotal.ForeColor = (Color)_theme.BalanceInfoDiscFore;
            lblDiscountTotalAmount.ForeColor = (Color)_theme.BalanceInfoDiscFore;
            lblTaxTotal.ForeColor = (Color)_theme.BalanceInfoTaxFore;
            lblTaxTotalAmount.ForeColor = (Color)_theme.BalanceInfoTaxFore;
            lblTermTotal.ForeColor = (Color)_theme.BalanceInfoTermFore;
            lblTermTotalAmount.ForeColor = (Color)_theme.BalanceInfoTermFore;

            //Bottom Panel===============================================

            tlpNetBal.BackColor = (Color)_theme.SavePanBack;

            chkConfirmation.ForeColor = (Color)_theme.SavePanAlertFore;
            lblDocUID.ForeColor = (Color)_theme.SavePanUserFore;

            lblNetBalance.ForeColor = (Color)_theme.SavePanNetBalFore;
            lblNetBalanceAmount.ForeColor = (Color)_theme.SavePanNetBalFore;

            cmdSave.ForeColor = (Color)_theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = (Color)_theme.SavePanCommandButtonFore;

            //Loading Screen=========================================

            ldrProgress.ForeColor = (Color)_theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = (Color)_theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = (Color)_theme.LoadingBody;

            //Dialog===================================================

            /*Discount Explorer Theme================================*/

            _frmDiscDialog.DiscountLedgerInput.ControlButtomPanel.BackColor = (Color)_theme.DiscPopFooterBack;
            _frmDiscDialog.DiscountLedgerInput.ControlButtomPanel.ForeColor = (Color)_theme.DiscPopFooterFore;

            // The discount dialog's inner grid is styled like the form's grids. Its first column
            // always gets the read-only colour, and at least one column must exist.
            RDataGridView dgvDiscountPopInner = _frmDiscDialog.DiscountLedgerInput.ControlRDGV;
            dgvDiscountPopInner.BackgroundColor = (Color)_theme.GridBack;
            dgvDiscountPopInner.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColor;
            dgvDiscountPopInner.AlternatingRowsDefaultCellStyle.BackColor = (Color)_theme.GridAltRowColor;
            dgvDiscountPopInner.GridColor = (Color)_theme.GridLineColor;
            dgvDiscountPopInner.ColumnHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;
            dgvDiscountPopInner.RowHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;
            dgvDiscountPopInner.Columns[0].DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColorReadOnly;

            /*Tax Explorer Theme=================================*/

            _frmTaxDialog.TaxLedgerInput.ControlButtomPanel.BackColor = (Color)_theme.TaxPopFooterBack;
            _frmTaxDialog.TaxLedgerInput.ControlButtomPanel.ForeColor = (Color)_theme.TaxPopFooterFore;


            // The tax dialog's inner grid follows the same rules as the discount dialog's grid.
            RDataGridView dgvTaxPopInner = _frmTaxDialog.TaxLedgerInput.ControlRDGV;
            dgvTaxPopInner.BackgroundColor = (Color)_theme.GridBack;
            dgvTaxPopInner.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColor;
            dgvTaxPopInner.AlternatingRowsDefaultCellStyle.BackColor = (Color)_theme.GridAltRowColor;
            dgvTaxPopInner.GridColor = (Color)_theme.GridLineColor;
            dgvTaxPopInner.ColumnHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;
            dgvTaxPopInner.RowHeadersDefaultCellStyle.BackColor = (Color)_theme.GridHeaderColor;
            dgvTaxPopInner.Columns[0].DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColorReadOnly;


            // Mode colours are applied after the general theme so that read-only states are not
            // overwritten.
            SetControlColorByFormMode(_fmCurrentFormMode);

            // The party tag combo's popup is coloured only when party tags are enabled.
            if (_bolPartyTagEnabled)
            {
                ControlPreference.SetRComboBoxPopupColor(_theme, rcmbDocumentLedger, rcmbPartyLedger, rcmbPartyTag, rcmbProducts, rcmbTDLedger);
            }
            else
            {
                ControlPreference.SetRComboBoxPopupColor(_theme, rcmbDocumentLedger, rcmbPartyLedger, rcmbProducts, rcmbTDLedger);
            }
        }

        /// <summary>
        /// In ReadRecord mode every input control directly inside tlpTopInputs, and every product
        /// column, gets the read-only colour whatever its own flag says. In other modes each
        /// control and column is coloured by its own read-only setting. Only direct children of
        /// tlpTopInputs are visited.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control c in tlpTopInputs.Controls)
                {
                    // In read mode a plain ComboBox is coloured read-only even if it is enabled.
                    if (c is TextBox || c is DateTimeWriterPicker || c is RComboBox || c is ComboBox || c is VComboBox)
                    {
                        c.BackColor = (Color)_theme.DocTopLevelControlBackReadOnly;
                    }
                }

                // Every product column is shaded read-only, since no cell can be edited in this
                // mode.
                foreach (DataGridViewColumn col in dgvProducts.Columns)
                {
                    col.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColorReadOnly;
                }

                // The term grid's serial column is read-only in both modes.
                colTDSL.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColorReadOnly;
            }
            else
            {
                foreach (Control c in tlpTopInputs.Controls)
                {
                    // In edit modes each control keeps the editable colour unless its own
                    // read-only flag is set.
                    if (c is TextBox)
                    {
                        if (((TextBox)c).ReadOnly)
                        {
                            c.BackColor = (Color)_theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            c.BackColor = (Color)_theme.DocTopLevelControlBack;
                        }
                    }
                    else if (c is DateTimeWriterPicker)
                    {
                        if (((DateTimeWriterPicker)c).ReadOnly)
                        {
                            c.BackColor = (Color)_theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            c.BackColor = (Color)_theme.DocTopLevelControlBack;
                        }
                    }
                    else if (c is RComboBox)
                    {
                        // RComboBox and VComboBox are tested before plain ComboBox, so their
                        // ReadOnlyMode flag decides their colour.
                        if (((RComboBox)c).ReadOnlyMode)
                        {
                            c.BackColor = (Color)_theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            c.BackColor = (Color)_theme.DocTopLevelControlBack;
                        }
                    }
                    else if (c is VComboBox)
                    {
                        if (((VComboBox)c).ReadOnlyMode)
                        {
                            c.BackColor = (Color)_theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            c.BackColor = (Color)_theme.DocTopLevelControlBack;
                        }
                    }
                    else if (c is ComboBox && c.Enabled)
                    {
                        // A plain ComboBox is recoloured only when enabled. A disabled one keeps
                        // whatever colour it already had, including the read-only colour from an
                        // earlier read mode.
                        c.BackColor = (Color)_theme.DocTopLevelControlBack;
                    }
                }

                foreach (DataGridViewColumn col in dgvProducts.Columns)
                {
                    // Editable columns get the normal row colour and read-only ones the read-only
                    // colour, so editable cells stand out.
                    if (col.ReadOnly)
                        col.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColorReadOnly;
                    else
                        col.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColor;
                }

                colTDSL.DefaultCellStyle.BackColor = (Color)_theme.GridDefaultRowColorReadOnly;
            }
        }
    }
}
