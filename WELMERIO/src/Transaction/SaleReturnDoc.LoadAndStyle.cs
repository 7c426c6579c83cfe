/*
 * Builds the SQL for loading sale return documents and the sale bills they can refer to, loads one
 * return into the form in read mode, and handles deleting rows from the product and term grids. It
 * also applies preference fonts and the selected document theme. Both SQL builders wrap a
 * caller-supplied outer query around a common table expression named DOC_DATA, and
 * LoadDocumentByDocumentID is one such caller. Row deletion recomputes totals into the balance
 * labels. UpdateTermTotalWithNetTotal then reads those labels back as numbers, so the labels must
 * be refreshed before it runs. SetPreferenceStyle must assign _theme before
 * SetControlColorByFormMode runs, because that method reads its colors from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc : FormExtended
    {
        #region Methods

        /// <summary>
        /// Only text is returned and nothing is executed. sSelectQuery is appended after the
        /// closing parenthesis, so it must be the single statement that reads DOC_DATA. The inner
        /// joins on the credit ledger and its LedgerType drop any return bill whose iCRLedgerID has
        /// no GLedger row or whose ledger has no type. The left joins keep returns with a missing
        /// debit ledger, party or source sale bill, leaving those name columns NULL.
        /// </summary>
        private string GetDocNevigationDataSQL(string sSelectQuery)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendLine("WITH DOC_DATA AS ");
            sbSQL.AppendLine("(");

            sbSQL.AppendLine("SELECT SRB.iDocNo,");
            sbSQL.AppendLine("       SRB.iShowID,");
            sbSQL.AppendLine("       SRB.dteDocDate,");
            sbSQL.AppendLine("       SRB.vRefNo,");
            sbSQL.AppendLine("       SRB.iSDocNo,");
            // The display number of the sale bill this return was raised against; it is NULL when
            // iSDocNo matches no SaleBill row.
            sbSQL.AppendLine("       SB.iShowID AS iSShowDocNo,");
            sbSQL.AppendLine("       SRB.iDRLedgerID,");
            sbSQL.AppendLine("       GLSaleDR.vLedgerName AS vSaleDRLedger,");
            sbSQL.AppendLine("       SRB.iPartyID,");
            sbSQL.AppendLine("       GLParty.vContactName AS vPartyFullName,");
            sbSQL.AppendLine("       SRB.iCRLedgerID,");
            sbSQL.AppendLine("       GLSaleCR.vLedgerName AS vSaleCRLedger,");
            sbSQL.AppendLine("       PLT.vTypeName AS vPartyLedgerType,");
            sbSQL.AppendLine("       SRB.vFormType,");
            sbSQL.AppendLine("       SRB.vRemarks,");
            sbSQL.AppendLine("       SRB.iLocationID,");
            sbSQL.AppendLine("       SRB.iAgentID,");
            sbSQL.AppendLine("       SRB.iJPDocNo,");
            sbSQL.AppendLine("       SRB.dTotalProductValue,");
            sbSQL.AppendLine("       SRB.dDiscountTotal,");
            sbSQL.AppendLine("       SRB.dTaxTotal,");
            sbSQL.AppendLine("       SRB.dTermTotal,");
            sbSQL.AppendLine("       SRB.dNetBalance,");
            sbSQL.AppendLine("       SRB.bolInclusiveTax,");
            sbSQL.AppendLine("       SRB.vGSTInvoiceType,");
            sbSQL.AppendLine("       SRB.vGSTPoS,");
            sbSQL.AppendLine("       SRB.bolRegisteredParty,");
            sbSQL.AppendLine("       SRB.vFilingStatus,");
            // Rows with no stored user are reported as Administrator rather than NULL.
            sbSQL.AppendLine("       ISNULL(SRB.vUserID, N'Administrator') AS vUserID");
            // Here PLT is the type of the credit ledger, because LedgerType is joined through
            // GLSaleCR.
            sbSQL.AppendLine("FROM GLedger AS GLSaleCR");
            sbSQL.AppendLine("     INNER JOIN SaleReturnBill AS SRB ON GLSaleCR.iLedgerID = SRB.iCRLedgerID");
            sbSQL.AppendLine("     INNER JOIN LedgerType AS PLT ON GLSaleCR.iLedgerTypeID = PLT.iLedgerTypeID");
            sbSQL.AppendLine("     LEFT OUTER JOIN GLedger AS GLSaleDR ON SRB.iDRLedgerID = GLSaleDR.iLedgerID");
            sbSQL.AppendLine("     LEFT OUTER JOIN GLedger AS GLParty ON SRB.iPartyID = GLParty.iLedgerID");
            sbSQL.AppendLine("     LEFT OUTER JOIN SaleBill AS SB ON SRB.iSDocNo = SB.iDocNo");
            sbSQL.AppendLine(")");
            sbSQL.AppendLine(sSelectQuery);
            return sbSQL.ToString();
        }

        /// <summary>
        /// Same CTE-plus-outer-query pattern as GetDocNevigationDataSQL, but each row is a
        /// SaleBill, with its ledger names, customer contact fields and linked job order.
        /// </summary>
        private string GetRefDocNevigationDataSQL(string sSelectQuery)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendLine("WITH DOC_DATA AS ");
            sbSQL.AppendLine("(");

            sbSQL.AppendLine("    SELECT SB.iDocNo,");
            sbSQL.AppendLine("	 SB.iShowID,");
            sbSQL.AppendLine("	 SB.dteDocDate,");
            sbSQL.AppendLine("	 SB.vRefNo,");
            sbSQL.AppendLine("	 SB.iCRLedgerID,");
            sbSQL.AppendLine("	 GLSaleCR.vLedgerName AS vSaleCRLedger,");
            sbSQL.AppendLine("	 SB.iPartyID,");
            sbSQL.AppendLine("	 GLParty.vContactName AS vPartyFullName,");
            sbSQL.AppendLine("	 SB.iJPDocNo,");
            sbSQL.AppendLine("	 JobOrder.iDocNo AS iJODocNo,");
            sbSQL.AppendLine("	 JobOrder.dteDocDate AS dteJODate,");
            sbSQL.AppendLine("	 SB.iDRLedgerID,");
            sbSQL.AppendLine("	 GLSaleDR.vLedgerName AS vSaleDRLedger,");
            sbSQL.AppendLine("	 PLT.vTypeName AS vPartyLedgerType,");
            sbSQL.AppendLine("	 SB.dteDueDate,");
            sbSQL.AppendLine("	 SB.vFormType,");
            sbSQL.AppendLine("	 SB.vRemarks,");
            sbSQL.AppendLine("	 SB.iLocationID,");
            sbSQL.AppendLine("	 SB.iAgentID,");
            sbSQL.AppendLine("	 SB.dTotalProductValue,");
            sbSQL.AppendLine("	 SB.dDiscountTotal,");
            sbSQL.AppendLine("	 SB.dTaxTotal,");
            sbSQL.AppendLine("	 SB.dTermTotal,");
            sbSQL.AppendLine("	 SB.dNetBalance,");
            sbSQL.AppendLine("	 SB.bolInclusiveTax,");
            sbSQL.AppendLine("	 SB.vName,");
            sbSQL.AppendLine("	 SB.vPhone,");
            sbSQL.AppendLine("	 SB.vAddress,");
            sbSQL.AppendLine("	 SB.vGSTInvoiceType,");
            sbSQL.AppendLine("	 SB.vGSTPoS,");
            sbSQL.AppendLine("	 SB.bolRegisteredParty,");
            sbSQL.AppendLine("	 SB.vFilingStatus,");
            sbSQL.AppendLine("	 ISNULL(SB.vUserID, N'Administrator') AS vUserID");
            // The joins are nested, and the ON clauses further down close them from the inside
            // out: GLSaleCR first, then GLSaleDR against SB, then GLParty against SB. The two
            // right outer joins keep every SaleBill row even when its party or debit ledger is
            // missing.
            sbSQL.AppendLine("    FROM GLedger AS GLParty");
            sbSQL.AppendLine("	RIGHT OUTER JOIN GLedger AS GLSaleDR");
            // Unlike the return query, PLT here is the type of the debit ledger GLSaleDR.
            sbSQL.AppendLine("	INNER JOIN LedgerType AS PLT ");
            sbSQL.AppendLine("	ON GLSaleDR.iLedgerTypeID = PLT.iLedgerTypeID");
            sbSQL.AppendLine("	RIGHT OUTER JOIN SaleBill AS SB");
            sbSQL.AppendLine("	LEFT OUTER JOIN GLedger AS GLSaleCR ");
            sbSQL.AppendLine("	ON SB.iCRLedgerID = GLSaleCR.iLedgerID ");
            sbSQL.AppendLine("	ON GLSaleDR.iLedgerID = SB.iDRLedgerID ");
            sbSQL.AppendLine("	ON GLParty.iLedgerID = SB.iPartyID");
            // A sale bill appears once for each JobOrder row sharing its iJPDocNo, and once with
            // NULL job order columns when there is none.
            sbSQL.AppendLine("	LEFT OUTER JOIN JobOrder ");
            sbSQL.AppendLine("	ON SB.iJPDocNo = JobOrder.iJPDocNo");
            sbSQL.AppendLine(")");
            sbSQL.AppendLine(sSelectQuery);
            return sbSQL.ToString();
        }

        /// <summary>
        /// The outer query numbers every DOC_DATA row by iShowID and counts them before the WHERE
        /// picks the requested iDocNo. SL is therefore the document's position among all returns,
        /// and TOTAL is their overall count. For example, with 40 returns where the requested one
        /// has the 7th smallest iShowID, the label reads "7 of 40". Moving the filter into the
        /// inner query would make SL and TOTAL both 1.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL  FROM ( ");
                sbSQL.AppendLine("SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ");
                sbSQL.AppendFormat("WHERE iDocNo = {0}", iActualDocID);
                string sSQLString = sbSQL.ToString();
                // The outer select is built first and then passed in, so it ends up after the CTE
                // definition.
                sSQLString = GetDocNevigationDataSQL(sSQLString);
                DataTable dtDataSource;
                // The helper is disposed as soon as the table is filled, before any form controls
                // are touched.
                using (DBH dbh = new DBH(true))
                {
                    dtDataSource = dbh.GetInitedDataTableObject(sSQLString, true);
                }
                // A missing document leaves the form's fields as they were but disables the whole
                // top button panel.
                if (dtDataSource == null || dtDataSource.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                    return;
                }
                // The table holds a single row because iDocNo is matched exactly; SetReadModeData
                // receives the full table, including the SL and TOTAL columns.
                SetReadModeData(dtDataSource);
                // Callers that pass false keep whatever position text lblNavigation already shows.
                if (bolSetNavigationLocation)
                {
                    lblNavigation.Text = dtDataSource.Rows[0]["SL"].ToString() + " of " + dtDataSource.Rows[0]["TOTAL"].ToString();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged but not rethrown, so callers cannot tell a failed
                // load from a successful one. The log text has the inner exception's message on
                // its own line when there is one.
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on success, on a not-found return and after an error, so the wait cursor
                // never stays on.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for confirmation only when chkConfirmation is ticked. Choosing No or Cancel both
        /// leave the row in place.
        /// </summary>
        private void DeleteCurrentProductRow()
        {
            if (chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }
            // The grid's uncommitted new row cannot be removed, so its product, MRP and both unit
            // lists are cleared instead.
            if (dgvProducts.CurrentRow.IsNewRow)
            {
                // The flag is true only while the new row's cells are being cleared.
                _bolDisableRefreshDGVProduct = true;
                dgvProducts.CurrentRow.Cells[PDC.Product].Value = null;
                dgvProducts.CurrentRow.Cells[PDC.MRP].Value = "0.00";
                ((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.MainUnit]).Items.Clear();
                ((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.AdjustmentUnit]).Items.Clear();
                _bolDisableRefreshDGVProduct = false;
                return;
            }
            // After removal the serial column is renumbered so SL stays 1..n with no gaps.
            dgvProducts.Rows.Remove(dgvProducts.CurrentRow);
            DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
            // The quantity total is kept to three decimals and is recomputed only when the
            // quantity total is shown.
            if (_bolShowQtyTotal)
            {
                lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
            }
            // Product value, discount and tax totals are recomputed from the remaining rows and
            // written into their labels. UpdateTermTotalWithNetTotal later parses these labels.
            DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
            DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
            DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
        }

        /// <summary>
        /// Mirrors DeleteCurrentProductRow for the term grid, including the optional confirmation
        /// where any answer but Yes aborts.
        /// </summary>
        private void DeleteSelectedTermDetailsEntry()
        {
            if (chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }
            // For the new row only the ledger cell is cleared; nothing else is recalculated.
            if (dgvTermDetails.CurrentRow.IsNewRow)
            {
                dgvTermDetails.CurrentRow.Cells[TDC.Ledger].Value = null;
                return;
            }
            dgvTermDetails.Rows.Remove(dgvTermDetails.CurrentRow);
            DGVUtil.ResetSLNoColumeValue(dgvTermDetails, TDC.SL);
            // The field must be refreshed before UpdateTermTotalWithNetTotal, which reads it
            // rather than the grid.
            _dGridTermTotal = DocumentMethods.GetGridTermTotal(dgvTermDetails, TDC);
            UpdateTermTotalWithNetTotal();
        }

        /// <summary>
        /// Derives the net balance from the product value, discount and tax totals as displayed in
        /// their labels, plus the stored grid term total. Text that fails to parse counts as 0,
        /// because TryParse sets its out value to 0 on failure.
        /// </summary>
        private void UpdateTermTotalWithNetTotal()
        {
            // A local copy is used because the round-off below is added to the displayed term
            // total only. Leaving _dGridTermTotal unchanged means repeated calls do not pile up
            // round-off amounts.
            double dGridTermTotal = _dGridTermTotal;
            double dNetProdValueTotal = 0.00;
            double dNetDiscTotal = 0.00;
            double dNetTaxTotal = 0.00;
            double dNetTotalWithTerms = 0.00;

            double.TryParse(lblProdValueTotal.Text, out dNetProdValueTotal);
            double.TryParse(lblDiscountTotalAmount.Text, out dNetDiscTotal);
            double.TryParse(lblTaxTotalAmount.Text, out dNetTaxTotal);

            // For a tax-inclusive document, tax is already inside the product value, so only the
            // exclusive branch adds it again.
            if (_bolInclusiveTaxDocument)
            {
                dNetTotalWithTerms = dNetProdValueTotal - dNetDiscTotal + dGridTermTotal;
            }
            else
            {
                // Example: product value 1000, discount 50, tax 95 and terms 10.40 give 1055.40.
                dNetTotalWithTerms = dNetProdValueTotal - dNetDiscTotal + dNetTaxTotal + dGridTermTotal;
            }
            // Round Off Impliment
            if (_iRoundOffLedgerID > 0)
            {
                // Only when a round-off ledger is configured is the net total rounded to a whole
                // number, with halves going away from zero: 1055.40 becomes 1055 and 1055.50
                // becomes 1056.
                double dRoundOffedNetTotal = Math.Round(dNetTotalWithTerms, 0, MidpointRounding.AwayFromZero);
                // The difference, e.g. 1055 - 1055.40 = -0.40, is rounded to two decimals to drop
                // floating-point noise. It is then folded into the term total, so terms of 10.40
                // display as 10.00 and the net balance as 1055.00.
                double dRoundOffAmount = Math.Round(dRoundOffedNetTotal - dNetTotalWithTerms, 2, MidpointRounding.AwayFromZero);
                dGridTermTotal += dRoundOffAmount;
                numRoundOffAmount.Text = string.Format("{0:0.00}", dRoundOffAmount);
                lblTermTotalAmount.Text = string.Format("{0:0.00}", dGridTermTotal);
                lblNetBalanceAmount.Text = string.Format("{0:0.00}", dRoundOffedNetTotal);
            }
            else
            {
                // Without a round-off ledger the round-off box is left untouched, and both values
                // are only formatted to two decimals.
                lblTermTotalAmount.Text = string.Format("{0:0.00}", dGridTermTotal);
                lblNetBalanceAmount.Text = string.Format("{0:0.00}", dNetTotalWithTerms);
            }
        }

        /// <summary>
        /// Applies the preference font to the form, both dialogs and specific controls, then loads
        /// the named theme into _theme. It applies theme colors panel by panel and finally the
        /// mode-dependent colors.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font prefDefaultFont = PreferenceSetting.Default.DefaultFont;
            this.Font = prefDefaultFont;
            _frmDiscDialog.Font = prefDefaultFont;
            _frmTaxDialog.Font = prefDefaultFont;
            // Navigation buttons and balance captions use the default size plus 3 points. The
            // navigation buttons keep cmdGoPrev's own font family, while the captions use the
            // preference family.
            Font navigationButtonFont = new Font(cmdGoPrev.Font.FontFamily, prefDefaultFont.Size + 3);
            cmdGoFirst.Font = navigationButtonFont;
            cmdGoPrev.Font = navigationButtonFont;
            cmdGoNext.Font = navigationButtonFont;
            cmdGoLast.Font = navigationButtonFont;
            cmdFindTran.Font = navigationButtonFont;
            cmdReprintVoucher.Font = navigationButtonFont;
            cmdVoucherPrintPreview.Font = navigationButtonFont;
            Font boldFont = new Font(prefDefaultFont, FontStyle.Bold);
            txtDocNo.Font = boldFont;
            this.colQty.DefaultCellStyle.Font = boldFont;
            this.colRate.DefaultCellStyle.Font = boldFont;
            this.colTax.DefaultCellStyle.Font = boldFont;
            this.lblInfoStoreVal.Font = boldFont;
            Font balancePrefFont = new Font(prefDefaultFont.FontFamily, prefDefaultFont.Size + 3);
            lblQtyTotalCaption.Font = balancePrefFont;
            lblProdValueTotalCaption.Font = balancePrefFont;
            lblDiscountTotal.Font = balancePrefFont;
            lblTaxTotal.Font = balancePrefFont;
            lblTermTotal.Font = balancePrefFont;
            Font balanceBoldPrefFont = new Font(prefDefaultFont.FontFamily, prefDefaultFont.Size + 3, FontStyle.Bold);
            lblUpdatePartyGSTIN.Font = balanceBoldPrefFont;
            lblInvoiceType.Font = balanceBoldPrefFont;
            lblPointOfSupply.Font = balanceBoldPrefFont;
            lblTopInfo.Font = balanceBoldPrefFont;
            lblQtyTotal.Font = balanceBoldPrefFont;
            lblProdValueTotal.Font = balanceBoldPrefFont;
            lblDiscountTotalAmount.Font = balanceBoldPrefFont;
            lblTaxTotalAmount.Font = balanceBoldPrefFont;
            lblTermTotalAmount.Font = balanceBoldPrefFont;
            lblNetBalanceAmount.Font = balanceBoldPrefFont;
            // The theme is chosen by the name stored in preferences for this document type, and
            // every color below comes from it.
            ThemeClassInfo themeDetails = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.SaleReturnDocThemeName);
            _theme = null;
            _theme = themeDetails.GetIDocumentThemeInterface();
            tlpTopButtons.BackColor = _theme.NavPanBack;

            cmdGoFirst.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoPrev.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoNext.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoLast.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdFindTran.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdReprintVoucher.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdVoucherPrintPreview.ForeColor = _theme.NavPanNavigationButtonFore;
            lblNavigation.ForeColor = _theme.NavPanPositionTextFore;

            lblTopInfo.ForeColor = _theme.NavPanDocTitleFore;

            cmdAdd.ForeColor = _theme.NavPanCommandButtonFore;
            cmdEdit.ForeColor = _theme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = _theme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = _theme.NavPanCommandButtonFore;

            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;
            this.BackColor = _theme.GridBack;
            rcmbProducts.BackColor = _theme.GridBack;
            rcmbTDLedger.BackColor = _theme.GridBack;

            tlpMiddle.BackColor = _theme.GridBack;
            tbpProductDetails.BackColor = _theme.GridBack;
            tbpDiscTax.BackColor = _theme.GridBack;
            tbpTermDetails.BackColor = _theme.GridBack;
            tbpJournal.BackColor = _theme.GridBack;

            dgvProducts.BackgroundColor = _theme.GridBack;
            dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvProducts.GridColor = _theme.GridLineColor;
            dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProducts.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            colQtyAdj.DefaultCellStyle.ForeColor = _theme.GridAdjQtyColForeColor;
            colRate.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;
            colProductValue.DefaultCellStyle.ForeColor = _theme.GridProdValColForeColor;
            colDiscountAmount.DefaultCellStyle.ForeColor = _theme.GridDiscountColForeColor;
            colTax.DefaultCellStyle.ForeColor = _theme.GridTaxColForeColor;
            colNetAmt.DefaultCellStyle.ForeColor = _theme.GridNetColForeColor;

            dgvBatchInfo.BackgroundColor = _theme.GridBack;
            dgvBatchInfo.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvBatchInfo.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvBatchInfo.GridColor = _theme.GridLineColor;
            dgvBatchInfo.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvBatchInfo.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            dgvDiscountTax.BackgroundColor = _theme.GridBack;
            dgvDiscountTax.GridColor = _theme.GridLineColor;
            dgvDiscountTax.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvDiscountTax.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            dgvTermDetails.BackgroundColor = _theme.GridBack;
            dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvTermDetails.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvTermDetails.GridColor = _theme.GridLineColor;
            dgvTermDetails.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvTermDetails.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            dgvJournalView.BackgroundColor = _theme.GridBack;
            dgvJournalView.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvJournalView.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvJournalView.GridColor = _theme.GridLineColor;
            dgvJournalView.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvJournalView.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            dgvfiAdditionalData.BackgroundColor = _theme.GridBack;
            // The grid line color equals the background, so this grid shows no visible lines.
            dgvfiAdditionalData.GridColor = _theme.GridBack;

            gbRoundOff.BackColor = _theme.AutoRoundOffBack;
            gbRoundOff.ForeColor = _theme.AutoRoundOffFore;

            numRoundOffAmount.BackColor = _theme.DocTopLevelControlBack;
            tlpInfoPan.BackColor = _theme.SideInfoPanBack;
            tlpInfoPan.ForeColor = _theme.SideInfoPanFore;
            tlpInfoBalance.BackColor = _theme.BalanceInfoPanBack;

            lblTaxInclusiveExclusiveIndicator.ForeColor = _theme.BalanceInfoTaxTypeFore;

            lblQtyTotalCaption.ForeColor = _theme.BalanceInfoQtyTotalFore;
            lblQtyTotal.ForeColor = _theme.BalanceInfoQtyTotalFore;

            lblProdValueTotalCaption.ForeColor = _theme.BalanceInfoProdValFore;
            lblProdValueTotal.ForeColor = _theme.BalanceInfoProdValFore;

            lblDiscountTotal.ForeColor = _theme.BalanceInfoDiscFore;
            lblDiscountTotalAmount.ForeColor = _theme.BalanceInfoDiscFore;

            lblTaxTotal.ForeColor = _theme.BalanceInfoTaxFore;
            lblTaxTotalAmount.ForeColor = _theme.BalanceInfoTaxFore;

            lblTermTotal.ForeColor = _theme.BalanceInfoTermFore;
            lblTermTotalAmount.ForeColor = _theme.BalanceInfoTermFore;
            tlpNetBal.BackColor = _theme.SavePanBack;

            chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            lblDocUID.ForeColor = _theme.SavePanUserFore;

            lblNetBalance.ForeColor = _theme.SavePanNetBalFore;
            lblNetBalanceAmount.ForeColor = _theme.SavePanNetBalFore;

            cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            ldrProgress.ForeColor = _theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            _frmDiscDialog.DiscountLedgerInput.ControlButtomPanel.BackColor = _theme.DiscPopFooterBack;
            _frmDiscDialog.DiscountLedgerInput.ControlButtomPanel.ForeColor = _theme.DiscPopFooterFore;
            // The discount dialog's inner grid gets the same colors as the main grids. Its first
            // column, whatever it holds, is colored as read-only.
            RDataGridView rdgvDiscountDialoag = _frmDiscDialog.DiscountLedgerInput.ControlRDGV;
            rdgvDiscountDialoag.BackgroundColor = _theme.GridBack;
            rdgvDiscountDialoag.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            rdgvDiscountDialoag.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            rdgvDiscountDialoag.GridColor = _theme.GridLineColor;
            rdgvDiscountDialoag.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            rdgvDiscountDialoag.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            rdgvDiscountDialoag.Columns[0].DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

            _frmTaxDialog.TaxLedgerInput.ControlButtomPanel.BackColor = _theme.TaxPopFooterBack;
            _frmTaxDialog.TaxLedgerInput.ControlButtomPanel.ForeColor = _theme.TaxPopFooterFore;
            // Same styling for the tax dialog's grid, again with column 0 in the read-only color.
            RDataGridView rdgvTaxDialog = _frmTaxDialog.TaxLedgerInput.ControlRDGV;
            rdgvTaxDialog.BackgroundColor = _theme.GridBack;
            rdgvTaxDialog.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            rdgvTaxDialog.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            rdgvTaxDialog.GridColor = _theme.GridLineColor;
            rdgvTaxDialog.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            rdgvTaxDialog.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            rdgvTaxDialog.Columns[0].DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

            // Runs after the general theme colors so its per-column and per-control colors take
            // effect. It depends on _theme having been assigned above.
            SetControlColorByFormMode(_fmCurrentFormMode);
            // The party tag combo is included in the popup coloring only when party tags are
            // enabled.
            if (_bolPartyTagEnabled)
            {
                ControlPreference.SetRComboBoxPopupColor(_theme,
                    rcmbDocumentLedger,
                    rcmbPartyLedger,
                    rcmbPartyTag,
                    rcmbProducts,
                    rcmbTDLedger);
            }
            else
            {
                ControlPreference.SetRComboBoxPopupColor(_theme,
                    rcmbDocumentLedger,
                    rcmbPartyLedger,
                    rcmbProducts,
                    rcmbTDLedger);
            }
        }

        /// <summary>
        /// In ReadRecord mode every editor in the top panel and every product column gets the
        /// read-only color. In other modes each control or column is colored by its own read-only
        /// state. Only direct children of tlpTopInputs are visited, so editors nested in another
        /// container are skipped.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control ctrl in tlpTopInputs.Controls)
                {
                    // In this branch plain ComboBoxes are forced to the read-only color whatever
                    // their Enabled state.
                    if (ctrl is TextBox
                        || ctrl is DateTimeWriterPicker
                        || ctrl is RComboBox
                        || ctrl is ComboBox
                        || ctrl is VComboBox
                        )
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }
                foreach (DataGridViewColumn dgvc in dgvProducts.Columns)
                {
                    dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
                // The term grid's serial column is read-only colored in every mode.
                colTDSL.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                return;
            }
            // The else-if chain tests RComboBox and VComboBox before ComboBox, so a control
            // matching one of them never reaches the ComboBox branch.
            foreach (Control ctrl in tlpTopInputs.Controls)
            {
                if (ctrl is TextBox)
                {
                    if (((TextBox)ctrl).ReadOnly)
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                    else
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBack;
                    }
                }
                else if (ctrl is DateTimeWriterPicker)
                {
                    if (((DateTimeWriterPicker)ctrl).ReadOnly)
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                    else
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBack;
                    }
                }
                else if (ctrl is RComboBox)
                {
                    if (((RComboBox)ctrl).ReadOnlyMode)
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                    else
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBack;
                    }
                }
                else if (ctrl is VComboBox)
                {
                    if (((VComboBox)ctrl).ReadOnlyMode)
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                    else
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBack;
                    }
                }
                else if (ctrl is ComboBox)
                {
                    // A plain ComboBox has no read-only flag here. An enabled one gets the normal
                    // color, and a disabled one keeps whatever color it already had.
                    if (ctrl.Enabled)
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBack;
                    }
                }
            }
            // Product columns follow their own ReadOnly setting, so editable columns such as
            // quantity or rate stand out from computed ones.
            foreach (DataGridViewColumn dgvc in dgvProducts.Columns)
            {
                if (dgvc.ReadOnly)
                {
                    dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
                else
                {
                    dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                }
            }
            colTDSL.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
        }

        #endregion Methods
    }
}
