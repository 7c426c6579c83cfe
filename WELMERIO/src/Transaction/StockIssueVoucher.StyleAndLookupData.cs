/*
 * Styles the stock issue voucher form and supplies its data helpers. SetPreferenceStyle applies
 * preference fonts, loads the chosen theme into _theme, and then calls SetControlColorByFormMode,
 * which reads its colours from _theme. Other methods load one document by number together with its
 * list position, and remove or insert product grid rows while keeping the SL column numbered. They
 * also build the lookup queries and bind their tables to the combo boxes. The negative stock
 * checks and the product loading run on background workers or in DocumentMethods, gated by the
 * form's flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using WELMERIO.Core.RUtil;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockIssueVoucher : FormExtended
    {
        /// <summary>
        /// Applies the font sizes and the colour theme chosen in preferences, then the control
        /// colours for the current form mode.
        /// </summary>
        private void SetPreferenceStyle()
        {
            // Child controls with no font of their own take the form's font, so this sets the base
            // before the enlarged and bold fonts are given to specific controls.
            this.Font = PreferenceSetting.Default.DefaultFont;

            // The family comes from cmdGoPrev's current font, but the size is the preference size
            // plus three points; for example, a 9pt default gives 12pt navigation buttons.
            Font fontX5 = new Font(cmdGoPrev.Font.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3);
            cmdGoFirst.Font = fontX5;
            cmdGoPrev.Font = fontX5;
            cmdGoNext.Font = fontX5;
            cmdGoLast.Font = fontX5;
            cmdFindTran.Font = fontX5;
            cmdReprintVoucher.Font = fontX5;
            cmdVoucherPrintPreview.Font = fontX5;

            // Same family and size as the preference font, only bold.
            Font fontBold = new Font(PreferenceSetting.Default.DefaultFont, FontStyle.Bold);
            txtDocNo.Font = fontBold;
            colQty.DefaultCellStyle.Font = fontBold;

            // Also three points above the default size, like fontX5, but it always uses the
            // preference font family.
            Font fontX3 = new Font(PreferenceSetting.Default.DefaultFont.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3);
            lblCapQtyTotal.Font = fontX3;
            lblCapAmountTotal.Font = fontX3;

            // Bold at the same enlarged size, used for the title and the two total values, while
            // their captions use fontX3.
            Font fontX3Bold = new Font(PreferenceSetting.Default.DefaultFont.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3, FontStyle.Bold);
            lblTopInfo.Font = fontX3Bold;
            lblQtyTotal.Font = fontX3Bold;
            lblAmountTotal.Font = fontX3Bold;

            //theme setting
            ThemeClassInfo theme = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.IssueVoucherDocThemeName);
            _theme = null; //remove old theme
            // Every colour assignment below and in SetControlColorByFormMode reads this interface,
            // so it must be set before them.
            _theme = theme.GetIDocumentThemeInterface();
            //------------------------- top navigation panel ---------------------------
            tlpTopButtons.BackColor = _theme.NavPanBack;

            // All seven navigation-row buttons share one fore colour, while the position label and
            // document title each get their own.
            cmdGoFirst.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoPrev.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoNext.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoLast.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdFindTran.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdReprintVoucher.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdVoucherPrintPreview.ForeColor = _theme.NavPanNavigationButtonFore;
            lblNavigation.ForeColor = _theme.NavPanPositionTextFore;
            lblTopInfo.ForeColor = _theme.NavPanDocTitleFore;

            // The record command buttons take a separate colour from the navigation buttons.
            cmdAdd.ForeColor = _theme.NavPanCommandButtonFore;
            cmdEdit.ForeColor = _theme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = _theme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = _theme.NavPanCommandButtonFore;

            //------------------------ top input panel --------------------------
            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            // Only the panel's own colours are set here; the backgrounds of the input controls
            // inside it depend on the form mode and are set in SetControlColorByFormMode.
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

            //------------------------- data grid panel --------------------------
            this.BackColor = _theme.GridBack;
            // The form, the middle layout and the details tab all use the grid background colour.
            tlpMiddle.BackColor = _theme.GridBack;
            tbpTranDetails.BackColor = _theme.GridBack;

            dgvProducts.BackgroundColor = _theme.GridBack;
            // Column back colours set later by SetControlColorByFormMode take precedence over this
            // grid-wide default, while the alternating-row colour takes precedence over the column
            // colours.
            dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvProducts.GridColor = _theme.GridLineColor;
            dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProducts.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            // The quantity column gets its own fore colour on top of the bold font set above.
            colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;

            //-------------------------- Save Panel --------------------------------
            tlpNetBal.BackColor = _theme.SavePanBack;

            // The confirmation check box uses the alert colour and the document user label uses
            // its own colour.
            chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            lblDocUID.ForeColor = _theme.SavePanUserFore;

            cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            //------------------------- loading panel ---------------------------
            ldrProgress.ForeColor = _theme.LoadingFore;
            // The loading indicator's border and body colours come from the theme.
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            // Must come after _theme is set, since the per-mode colours are read from it.
            SetControlColorByFormMode(_fmCurrentFormMode);

            // Only the four RComboBox popups are themed here; cmbLocation is a plain ComboBox and
            // is not included.
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbProducts);
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbLedger);
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbCostCenter);
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbDocumentLedger);
        }

        /// <summary>
        /// Reads _theme, so it cannot run before SetPreferenceStyle has assigned it. In read mode
        /// each input gets the read-only colour whatever its own flags say, while in the other
        /// modes each control's own read-only flag decides.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control cCurrentCtrl in tlpTopInputs.Controls)
                {
                    // Only these four control kinds are recoloured; labels and anything else in
                    // the panel keep the panel colours.
                    if (cCurrentCtrl is TextBox || cCurrentCtrl is DateTimeWriterPicker || cCurrentCtrl is RComboBox || cCurrentCtrl is ComboBox)
                    {
                        cCurrentCtrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }

                // In read mode every grid column shows the read-only row colour, even columns that
                // are editable in other modes.
                foreach (DataGridViewColumn dgvColumn in dgvProducts.Columns)
                {
                    dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
            }
            else
            {
                // A disabled ComboBox is skipped and keeps whatever back colour it had, for
                // example the read-only colour left from an earlier read mode.
                foreach (Control cCurrentCtrl in tlpTopInputs.Controls)
                {
                    // Each kind exposes its read-only state differently: ReadOnly on TextBox and
                    // DateTimeWriterPicker, and ReadOnlyMode on RComboBox.
                    if (cCurrentCtrl is TextBox)
                        cCurrentCtrl.BackColor = ((TextBox)cCurrentCtrl).ReadOnly ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (cCurrentCtrl is DateTimeWriterPicker)
                        cCurrentCtrl.BackColor = ((DateTimeWriterPicker)cCurrentCtrl).ReadOnly ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (cCurrentCtrl is RComboBox)
                        cCurrentCtrl.BackColor = ((RComboBox)cCurrentCtrl).ReadOnlyMode ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (cCurrentCtrl is ComboBox && cCurrentCtrl.Enabled)
                        cCurrentCtrl.BackColor = _theme.DocTopLevelControlBack;
                }

                foreach (DataGridViewColumn dgvColumn in dgvProducts.Columns)
                {
                    // Outside read mode, each column's own ReadOnly flag picks between the two row
                    // colours.
                    if (dgvColumn.ReadOnly)
                        dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    else
                        dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                }
            }
        }

        /// <summary>
        /// Loads one document by its internal number (iDocNo) in read mode; the navigation label
        /// shows its position when asked for.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            try
            {
                // The wait cursor is reset in finally, so it is restored after an early return or
                // an exception as well.
                Cursor.Current = Cursors.WaitCursor;
                // ROW_NUMBER is computed in the inner query before the WHERE filters, so SL is the
                // document's position among all documents ordered by iShowID. For example, the 5th
                // of 20 documents shows as "5 of 20".
                SqlCommand sqlCmd = new SqlCommand("SELECT *, (SELECT COUNT(*) FROM VW_IssueVoucher) AS TOTAL FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM VW_IssueVoucher) TT WHERE iDocNo = @iDocNo");
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iActualDocID;
                DataTable dt;
                dt = _dbh.GetInitedDataTableObject(sqlCmd, true);
                // When nothing is found, SetReadModeData is not called, so the controls keep what
                // they showed before, and the top button panel is disabled.
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                    return;
                }
                // The whole table goes to SetReadModeData, while only the first row's SL and TOTAL
                // feed the navigation label.
                SetReadModeData(dt);
                if (bolSetNavigationLocation)
                    lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                // The user sees only the outer message; the log also gets the inner exception's
                // message on its own line.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                // The method and class names are taken by reflection and logged with the error.
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Works on dgvProducts.CurrentRow, so a current row must exist. When asked to warn, only
        /// Yes proceeds; No and Cancel both return, and No is the default button.
        /// </summary>
        private void DeleteCurrentProductRow(bool bolShowWarning)
        {
            if (bolShowWarning)
            {
                if (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }

            // The trailing new row cannot be removed from the grid, so its product is cleared and
            // its unit choices are emptied instead.
            if (dgvProducts.CurrentRow.IsNewRow)
            {
                // Clearing the product leaves the new row in place, and the totals are not
                // recomputed in this branch.
                dgvProducts.CurrentRow.Cells[PDC.Product].Value = null;
                ((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.Unit]).Items.Clear();
            }
            else
            {
                // After removal the SL column is renumbered and the totals are recomputed; for
                // example, deleting row 2 of rows 1, 2, 3 leaves rows numbered 1 and 2.
                dgvProducts.Rows.Remove(dgvProducts.CurrentRow);
                DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
                UpdateDocTotals();
            }
        }

        private void InsertRowBeforeCurrentStockEntry()
        {
            // The question is asked only when the confirmation check box is ticked; otherwise the
            // row is inserted at once.
            if (chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to insert a row before current row?") != DialogResult.Yes)
                    return;
            }

            // The inserted row takes the current index and pushes the current row down one place.
            dgvProducts.Rows.Insert(dgvProducts.CurrentRow.Index, 1);
            // Renumbering makes the new row take the old number and shifts the later rows up by
            // one; for example, inserting at row 2 of 3 gives 1, 2, 3, 4. Totals are not
            // recomputed here.
            DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
        }

        #region Control data (read on the worker, bound on the UI thread)

        /// <summary>
        /// Ledger list query: Ledger, Type, Balance, [Cost-Center,] ID. The row ledger list has the
        /// Cost-Center column (DGVLedger), the document ledger list has its ID in column 3. The
        /// balance column holds NULL when balances are not displayed.
        /// </summary>
        private DataTable GetLedgerDataTable(string sWhereClause, bool bolCostCenterColumn)
        {
            // sWhereClause is inserted as is between the join and the ORDER BY, so it must be
            // empty or a complete WHERE clause.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("SELECT GL.vLedgerName AS Ledger, ");
            sbSql.AppendLine("       LT.vTypeName AS [Type], ");
            // Keeping Balance as a NULL column preserves the column positions, so the DGVLedger
            // indexes hold in both display modes.
            if (_lbdmLedgerBalance == LedgerBalanceDisplayMode.NoDisplay)
                sbSql.AppendLine("       NULL AS Balance, ");
            else
                sbSql.AppendLine("       GL.dBalance AS Balance, ");
            // Without this column ID moves to index 3, which is what the document ledger list
            // relies on.
            if (bolCostCenterColumn)
                sbSql.AppendLine("       GL.bolCostCenterEnabled AS [Cost-Center], ");
            sbSql.AppendLine("       GL.iLedgerID AS ID");
            sbSql.AppendLine("FROM GLedger AS GL");
            sbSql.AppendLine("INNER JOIN LedgerType AS LT ");
            sbSql.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbSql.AppendLine(sWhereClause);
            sbSql.AppendLine("ORDER BY Ledger;");
            return _dbh.GetInitedDataTableObject(sbSql.ToString(), true);
        }

        /// <summary>
        /// The document ledger is the purchase ledger the issued stock is taken from.
        /// </summary>
        private DataTable GetDocLevelLedgerDataTable()
        {
            // Ledgers are matched by the literal text of their nature.
            return GetLedgerDataTable("WHERE LT.vLedgerNature = N'Purchases'", false);
        }

        /// <summary>
        /// Row ledgers are the ledgers the issued stock is charged to: every ledger but cash, bank,
        /// purchase and sales ledgers.
        /// </summary>
        private DataTable GetRowLevelLedgerDataTable()
        {
            // Passing true adds the Cost-Center column, so this list's columns follow DGVLedger.
            return GetLedgerDataTable("WHERE (NOT (LT.vLedgerNature IN (N'Cash in Hand', N'Cash at Bank', N'Purchases', N'Sales')))", true);
        }

        private DataTable GetCostCenterDataTable()
        {
            StringBuilder sbSql = new StringBuilder();
            // The leading space in ' Not Applicable' sorts it ahead of names that start with a
            // letter or digit under ORDER BY 1, so ID 0 appears first; UNION also drops duplicate
            // rows.
            sbSql.AppendLine("SELECT N' Not Applicable' AS [Cost-Center], 0 AS ID ");
            sbSql.AppendLine("UNION");
            sbSql.AppendLine("SELECT vCostCenterName AS [Cost-Center], iCostCenterID AS ID ");
            sbSql.AppendLine("FROM CostCenters ORDER BY 1");
            return _dbh.GetInitedDataTableObject(sbSql.ToString(), true);
        }

        private DataTable GetLocationDataTable()
        {
            // The location list is ordered by name; SetLocationList reads its columns by name.
            return _dbh.GetInitedDataTableObject("SELECT l.iLocationID, l.vLocationName FROM Location l ORDER BY l.vLocationName ASC;", true);
        }

        private void SetLedgerList(RComboBox rcmb, DataTable dtLedger)
        {
            // The table is bound to the grid inside the RComboBox; numeric columns are aligned,
            // and the first column, Ledger, fills the spare width with a 60 pixel minimum.
            DataGridView dgv = rcmb.DataGridsObject;
            dgv.DataSource = dtLedger;
            DGVUtil.AlignFormatNumericColumn(dgv);
            dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns[0].MinimumWidth = 60;
        }

        private void SetDocumentLevelLedger(DataTable dtLedger)
        {
            // Both ledger setters share SetLedgerList and differ only in the target combo box.
            SetLedgerList(rcmbDocumentLedger, dtLedger);
        }

        private void SetRowLevelLedger(DataTable dtLedger)
        {
            SetLedgerList(rcmbLedger, dtLedger);
        }

        private void SetCostCenterData(DataTable dtCostCenter)
        {
            DataGridView dgv = rcmbCostCenter.DataGridsObject;
            dgv.DataSource = dtCostCenter;
            // Column 0 is the Cost-Center name column in GetCostCenterDataTable's query.
            dgv.Columns[DGVCostCenter.Name].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns[DGVCostCenter.Name].MinimumWidth = 60;
        }

        /// <summary>
        /// The default store is always the first entry and has ID 0; the save methods store ID 0 as
        /// a NULL location.
        /// </summary>
        private void SetLocationList(DataTable dtLocation)
        {
            // Clearing first keeps repeated calls from duplicating entries.
            cmbLocation.Items.Clear();
            cmbLocation.Items.Add(new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0));
            for (int i = 0; i < dtLocation.Rows.Count; i++)
            {
                // Each location is stored as a MyItem holding its name and its ID converted to a
                // long.
                cmbLocation.Items.Add(new MyItem(Convert.ToString(dtLocation.Rows[i]["vLocationName"]), Convert.ToInt64(dtLocation.Rows[i]["iLocationID"])));
            }
        }
        #endregion

        /// <summary>
        /// Starts the row-level negative stock check of one row on bgwNegativeStockCheck; its
        /// completion warns when the document's usage of the product exceeds the balance at the
        /// location.
        /// </summary>
        private void CheckRowBalanceNegative(int iRowIndex)
        {
            // A request that arrives while a check is running is dropped, not queued.
            if (!_bolCheckRowBalanceNegative || bgwNegativeStockCheck.IsBusy)
                return;
            // The document number is read from txtDocNo.Tag, and the row index tells the check
            // which grid row to test.
            DocumentMethods.StartRowLevelStockCheck(bgwNegativeStockCheck, dgvProducts, PDC.Product, PDC.Unit, cmbLocation, MyCore.GetLong(txtDocNo.Tag), iRowIndex);
        }

        /// <summary>
        /// Document-level negative stock check run before saving: the quantities of each product
        /// (in primary units) are taken from its balance at the location, not counting this
        /// document. Rows of products that would go negative are coloured, and the user decides
        /// whether to save anyway.
        /// </summary>
        private bool CheckBalanceNegativeOnSave(long iDocNo)
        {
            // Returns true without calling DocumentMethods when the save-time check is turned off;
            // otherwise the result of ConfirmDocumentBalanceNegative decides.
            return !_bolCheckBalanceNegativeOnSave
                || DocumentMethods.ConfirmDocumentBalanceNegative(dgvProducts, PDC.Product, PDC.QuantityValue, PDC.Unit, cmbLocation, DocumentType.IssueVoucher, iDocNo);
        }

        /// <summary>
        /// Loads the details of the product chosen in a grid row on bgwLoadSelectedProduct; its
        /// completion fills the row.
        /// </summary>
        private void LoadProductRowDataByWorker(long iProductID, int iRowIndex, int iColIndex)
        {
            // A request made while the worker is busy is ignored; the wait cursor set next is not
            // reset in this method.
            if (bgwLoadSelectedProduct.IsBusy) return;
            Cursor.Current = Cursors.WaitCursor;
            // The product ID and the cell position travel together to the worker, so its
            // completion knows which row to fill.
            bgwLoadSelectedProduct.RunWorkerAsync(new SelectedProductDetails(iProductID, iRowIndex, iColIndex));
        }
}
}
