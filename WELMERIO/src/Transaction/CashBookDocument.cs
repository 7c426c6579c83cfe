/*
 * Builds the lookup lists of the cash book entry form, styles the form from the user's font and
 * theme preferences, edits rows of its transaction grid, and saves a new cash book document. Each
 * Init method runs one query into a DataTable field and then runs the matching Set method on the
 * UI thread to bind that table to a popup grid or grid column. SaveNewDocument checks the form,
 * takes the next show number under a lock and inserts the header, the row data, the ledger values
 * and an optional party adjustment on one command inside one SQL transaction, committing only when
 * every step succeeds. The party row's ledger cell, kept in _dgvcDebtorCreditorLedger, links grid
 * editing to saving. _lbdmCBLedgerBalance must be set before the ledger lists are loaded, and
 * _theme must be set before control colors are applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using WELMERIO.Windows.Native;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.DocTran;
using WELMERIO.CReports.FinalAccount;


namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Cash Book Document
    /// </summary>
    public partial class CashBookDocument : WELMERIO.Core.Util.Forms.FormExtended
    {
        // Fields the other parts of this form use; declared as in the other document forms.
        private AutoCompleteStringCollection _acscRemarks;
        private bool _bolAddPrivilegeAvailable;
        private bool _bolDateChangePrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolSingleDocMode;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocRemarks;
        private DocSearchFilter _docSearchFilterShowDocNo;
        private FormMode _fmCurrentFormMode;
        private WELMERIO.Core.Util.Forms.NumberSelectionDialog _frmBillCopy = null;
        private DocumentSearch _frmDocSearch;
        private PartyAdjustmentDialog _frmPartyAdj;
        private long _iSingleModeDocID;
        private IDocumentTheme _theme;
        /// <summary>
        /// Ledger cell of the grid row chosen as the debtor or creditor party; SaveNewDocument
        /// reads its row's amount and flow from it, and DeleteSelectedRowEntry clears it when that
        /// row's ledger is removed.
        /// </summary>
        private DataGridViewCell _dgvcDebtorCreditorLedger;
        /// <summary>
        /// Query results kept for binding: the three tables stay bound as popup grid data sources,
        /// while the tax type table is disposed and set to null once SetTaxType has copied it into
        /// items.
        /// </summary>
        private DataTable _dtCashBookLedgerCache;
        private DataTable _dtRowLedgerCache;
        private DataTable _dtCostCenterCache;
        private DataTable _dtTaxTypeCache;
        /// <summary>
        /// Chooses whether the ledger queries return real balances, NULL for every ledger, or NULL
        /// only for cash and bank ledgers in the row ledger list.
        /// </summary>
        private LedgerBalanceDisplayMode _lbdmCBLedgerBalance;
        private DocumentMode _docMode;
        private DocSearchFilter _docSearchFilterDocReceiveAmountAboveOrEqual;
        private DocSearchFilter _docSearchFilterDocPaymentAmountAboveOrEqual;

        /// <summary>
        /// Loads the cash book ledger list from the VW_CashBookLedger view and binds it to the cash
        /// book ledger popup grid; returns true on success, or shows and logs the error and returns
        /// false, so callers can stop loading the form.
        /// </summary>
        private bool InitCashBookLedger()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                string strCBLedger;
                // With NoDisplay the Balance column is still returned as NULL, so the popup grid
                // gets the same four columns (Ledger, Type, Balance, ID) in either mode.
                if (_lbdmCBLedgerBalance == WELMERIO.Data.Structure.LedgerBalanceDisplayMode.NoDisplay)
                {
                    strCBLedger = "SELECT Ledger, Type, NULL AS Balance, ID FROM VW_CashBookLedger ORDER BY Ledger";
                }
                else
                {
                    strCBLedger = "SELECT Ledger, Type, Balance, ID FROM VW_CashBookLedger ORDER BY Ledger";
                }
                using (DBH dbh = new DBH(true))
                {
                    _dtCashBookLedgerCache = dbh.GetInitedDataTableObject(strCBLedger, true);
                }
                // The table is filled on the calling thread, but binding touches controls, so it
                // is marshalled onto the thread that owns the combo when needed.
                if (rcmbCashBookLedger.InvokeRequired)
                {
                    this.Invoke(new SetGridDataCallback(SetCachBookLedger));
                }
                else
                {
                    SetCachBookLedger();
                }
                return true;
            }
            catch (Exception exc)
            {
                // The user sees only the outer message, while the log also gets the inner
                // exception's message on a second line.
                WELMERIO.Core.Util.Msg.ShowError(exc.Message);
                StringBuilder errMsg = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor set at the start is always
                // put back.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Binds the cached cash book ledger table to the combo's popup grid; column 0 (Ledger)
        /// fills the spare width and never shrinks below 60 pixels.
        /// </summary>
        private void SetCachBookLedger()
        {
            DataGridView dgv = rcmbCashBookLedger.DataGridsObject;
            dgv.DataSource = this._dtCashBookLedgerCache;
            DGVUtil.AlignFormatNumericColumn(dgv);
            dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns[0].MinimumWidth = 60;
        }

        /// <summary>
        /// Loads the ledger list used by the grid's ledger column, with extra columns for cost
        /// center use, GSTIN, province and country, and binds it on the UI thread; returns false
        /// after showing and logging any error.
        /// </summary>
        private bool InitRowLedger()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                StringBuilder sbLedgerQuery = new StringBuilder();
                // A fixed marker row with ID 0 and empty tax fields is added to the real ledgers;
                // its columns must keep the same count and compatible types as the second SELECT
                // for the UNION to work.
                sbLedgerQuery.AppendLine("SELECT ' -- EOF --' AS Ledger,");
                sbLedgerQuery.AppendLine("       ' -- EOF --' AS [Type],");
                sbLedgerQuery.AppendLine("       0 AS Balance, ");
                sbLedgerQuery.AppendLine("       CONVERT(BIT, 0) AS [Cost-Center], ");
                sbLedgerQuery.AppendLine("       N'' AS GSTIN, ");
                sbLedgerQuery.AppendLine("       0 AS [Province-ID],");
                sbLedgerQuery.AppendLine("       0 AS [Country-ID],");
                sbLedgerQuery.AppendLine("       0 AS ID");

                // UNION, unlike UNION ALL, also drops any duplicate rows from the combined result.
                sbLedgerQuery.AppendLine("UNION ");
                sbLedgerQuery.AppendLine("SELECT GL.vLedgerName AS Ledger,");
                sbLedgerQuery.AppendLine("       LT.vTypeName AS [Type],");
                // The Balance column is always present; only its content changes with the display
                // mode.
                if (this._lbdmCBLedgerBalance == WELMERIO.Data.Structure.LedgerBalanceDisplayMode.NoDisplay)
                {
                    sbLedgerQuery.AppendLine("       NULL AS Balance,");
                }
                else if (this._lbdmCBLedgerBalance == WELMERIO.Data.Structure.LedgerBalanceDisplayMode.ExceptCashBank)
                {
                    // In ExceptCashBank mode ledgers whose nature is Cash in Hand or Cash at Bank
                    // show NULL, and all others show GL.dBalance.
                    sbLedgerQuery.AppendLine("		CASE WHEN ");
                    sbLedgerQuery.AppendLine("		LT.vLedgerNature = N'Cash in Hand' OR ");
                    sbLedgerQuery.AppendLine("		LT.vLedgerNature = N'Cash at Bank' ");
                    sbLedgerQuery.AppendLine("		THEN NULL ELSE GL.dBalance END AS Balance, ");
                }
                else
                {
                    sbLedgerQuery.AppendLine("       GL.dBalance AS Balance,");
                }
                sbLedgerQuery.AppendLine("       GL.bolCostCenterEnabled AS [Cost-Center], ");
                sbLedgerQuery.AppendLine("       GL.vGSTNo AS GSTIN, ");
                sbLedgerQuery.AppendLine("       GL.iProvinceID AS [Province-ID],");
                sbLedgerQuery.AppendLine("       PV.iCountryID AS [Country-ID],");
                sbLedgerQuery.AppendLine("       GL.iLedgerID AS ID");
                sbLedgerQuery.AppendLine("FROM GLedger AS GL");
                sbLedgerQuery.AppendLine("INNER JOIN LedgerType AS LT ");
                sbLedgerQuery.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                // An outer join keeps ledgers that have no province; for them Country-ID comes
                // back NULL.
                sbLedgerQuery.AppendLine("LEFT OUTER JOIN Province AS PV ");
                sbLedgerQuery.AppendLine("ON GL.iProvinceID = PV.iProvinceID");
                // Purchases and Sales ledgers are left out of this list.
                sbLedgerQuery.AppendLine("WHERE  (NOT (LT.vLedgerNature IN (N'Purchases', N'Sales')))");
                sbLedgerQuery.AppendLine("ORDER BY Ledger;");
                string strRowLedgerQuery = sbLedgerQuery.ToString();

                using (DBH dbh = new DBH(true))
                {
                    _dtRowLedgerCache = dbh.GetInitedDataTableObject(strRowLedgerQuery, true);
                }

                // The form's own handle is asked: the grid's ledger combo is hidden and has no handle
                // yet, so it answers false on the worker thread, which would then fill its list.
                if (this.InvokeRequired)
                {
                    base.Invoke(new SetGridDataCallback(this.SetRowLedger));
                }
                else
                {
                    this.SetRowLedger();
                }
                return true;
            }
            catch (Exception exc)
            {
                WELMERIO.Core.Util.Msg.ShowError(exc.Message);
                StringBuilder errMsg = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Binds the cached row ledger table to the grid ledger combo's popup grid, with the same
        /// column sizing as the cash book ledger list.
        /// </summary>
        private void SetRowLedger()
        {
            DataGridView dgv = rcmbLedger.DataGridsObject;
            dgv.DataSource = this._dtRowLedgerCache;
            DGVUtil.AlignFormatNumericColumn(dgv);
            dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns[0].MinimumWidth = 60;
        }

        /// <summary>
        /// Builds the tax type list for the grid's tax type column: a Not Applicable entry with ID
        /// 0 plus either GST tax types or the tax types of the company's province, chosen by the
        /// company GST setting.
        /// </summary>
        private bool InitTaxTypeList()
        {

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                StringBuilder sbTaxTypeQuery = new StringBuilder();
                // The leading space in ' Not Applicable' is part of the value that ORDER BY
                // [Tax-Type] sorts on; SetTaxType trims it for display.
                sbTaxTypeQuery.AppendLine("SELECT N' Not Applicable' AS [Tax-Type],");
                sbTaxTypeQuery.AppendLine("       0 AS ID");
                sbTaxTypeQuery.AppendLine("UNION");
                // GST on: every tax type tagged N'GST' is listed, whatever the province.
                if (CachedCompanySetting.Default.IsGSTEnabled == true)
                {
                    sbTaxTypeQuery.AppendLine("SELECT vTaxType AS [Tax-Type],");
                    sbTaxTypeQuery.AppendLine("       iTaxTypeID AS ID");
                    sbTaxTypeQuery.AppendLine("FROM TaxTypes");
                    sbTaxTypeQuery.AppendLine("WHERE (vTag1 = N'GST')");
                }
                else
                {
                    // GST off: only tax types linked to the company province through
                    // ProvinceTaxType are listed.
                    sbTaxTypeQuery.AppendLine("SELECT TT.vTaxType AS [Tax-Type],");
                    sbTaxTypeQuery.AppendLine("       TT.iTaxTypeID AS ID");
                    sbTaxTypeQuery.AppendLine("FROM ProvinceTaxType AS PT");
                    sbTaxTypeQuery.AppendLine("     INNER JOIN TaxTypes AS TT ");
                    sbTaxTypeQuery.AppendLine("     ON PT.iTaxTypeID = TT.iTaxTypeID");
                    // The cached province ID is written straight into the SQL text, followed by CR
                    // LF so that ORDER BY starts on its own line.
                    sbTaxTypeQuery.AppendFormat("WHERE PT.iProvinceID = {0} \r\n", CachedCompanySetting.Default.CompanyProvinceID);
                }
                sbTaxTypeQuery.AppendLine("ORDER BY [Tax-Type];");
                string strTaxTypeQuery = sbTaxTypeQuery.ToString();
                using (DBH dbh = new DBH(true))
                {
                    _dtTaxTypeCache = dbh.GetInitedDataTableObject(strTaxTypeQuery, true);
                }
                // Binding changes the grid's column, so the check uses the transaction grid's
                // thread.
                if (dgvTransaction.InvokeRequired)
                {
                    this.Invoke(new SetGridDataCallback(SetTaxType));
                }
                else
                {
                    SetTaxType();
                }

                return true;

            }
            catch (Exception exc)
            {
                WELMERIO.Core.Util.Msg.ShowError(exc.Message);
                StringBuilder errMsg = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Turns each tax type row into a MyItem of trimmed name and ID and binds the list to the
        /// grid's tax type column; it frees the cache afterwards, so it needs a fresh
        /// InitTaxTypeList before each call.
        /// </summary>
        private void SetTaxType()
        {
            int rowsCount = _dtTaxTypeCache.Rows.Count;
            var items = new List<WELMERIO.Core.RUtil.MyItem>(rowsCount);
            for (int i = 0; i < rowsCount; i++)
            {
                // Column 0 is the name and column 1 the ID; for example the row (' Not
                // Applicable', 0) becomes an item with text 'Not Applicable' and value 0.
                items.Add(new WELMERIO.Core.RUtil.MyItem(this._dtTaxTypeCache.Rows[i][0].ToString().Trim(), Convert.ToInt64(this._dtTaxTypeCache.Rows[i][1])));
            }
            colTaxType.DataSource = items;
            colTaxType.DisplayMember = "MyString";
            colTaxType.ValueMember = "This";
            // The items now hold copies of the text and IDs, so the table is not needed; a second
            // call without reloading would fail on the null field.
            _dtTaxTypeCache.Dispose();
            _dtTaxTypeCache = null;
        }

        /// <summary>
        /// Loads cost centers plus a Not Applicable entry with ID 0 and binds them to the cost
        /// center popup grid; returns false after showing and logging any error.
        /// </summary>
        private bool InitCostCenterList()
        {

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                StringBuilder sbCC = new StringBuilder();
                sbCC.AppendLine("SELECT N' Not Applicable' AS [Cost-Center], 0 AS ID ");
                sbCC.AppendLine("UNION");
                sbCC.AppendLine("SELECT vCostCenterName AS [Cost-Center], iCostCenterID AS ID ");
                // ORDER BY 1 sorts on the first column, Cost-Center, across both parts of the
                // UNION.
                sbCC.AppendLine("FROM CostCenters ORDER BY 1");
                string strInitCostCenterList = sbCC.ToString();
                using (DBH dbh = new DBH(true))
                {
                    _dtCostCenterCache = dbh.GetInitedDataTableObject(strInitCostCenterList, true);
                }
                // The form's own handle, as for the row ledger list: the cost center combo is hidden.
                if (InvokeRequired)
                {
                    this.Invoke(new SetGridDataCallback(SetCostCenter));
                }
                else
                {
                    SetCostCenter();
                }

                return true;
            }
            catch (Exception exc)
            {
                WELMERIO.Core.Util.Msg.ShowError(exc.Message);
                StringBuilder errMsg = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Binds the cached cost center table to the cost center combo's popup grid, with column 0
        /// filling the width and at least 60 pixels wide.
        /// </summary>
        private void SetCostCenter()
        {
            DataGridView dgv = rcmbCostCenter.DataGridsObject;
            dgv.DataSource = this._dtCostCenterCache;
            DGVUtil.AlignFormatNumericColumn(dgv);
            dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns[0].MinimumWidth = 60;
        }

        /// <summary>
        /// Applies the preferred font and the cash book document theme to the form's panels,
        /// buttons, labels and grid, then recolors input controls for the current form mode and
        /// sets the popup colors of the three ledger and cost center combos.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font docFont = PreferenceSetting.Default.DefaultFont;
            this.Font = docFont;
            // Navigation and print buttons get the family of the previous button's current font at
            // the preferred size plus 3 points; for a 9 point preference they show at 12 points.
            Font docFontLarger = new Font(cmdGoPrev.Font.FontFamily, docFont.Size + 3);
            cmdGoFirst.Font = docFontLarger;
            cmdGoPrev.Font = docFontLarger;
            cmdGoNext.Font = docFontLarger;
            cmdGoLast.Font = docFontLarger;
            cmdFindTran.Font = docFontLarger;
            cmdReprintVoucher.Font = docFontLarger;

            cmdVoucherPrintPreview.Font = docFontLarger;

            // The document number and the amount column use a bold form of the preferred font so
            // totals and numbers stand out.
            Font docFontBold = new Font(docFont, FontStyle.Bold);
            txtDocNo.Font = docFontBold;
            colAmount.DefaultCellStyle.Font = docFontBold;

            // GST and balance labels use the preferred family, 3 points larger and bold.
            Font docSubControlsFont = new Font(docFont.FontFamily, docFont.Size + 3, FontStyle.Bold);
            lblUpdatePartyGSTIN.Font = docSubControlsFont;
            this.lblInvoiceType.Font = docSubControlsFont;
            this.lblPointOfSupply.Font = docSubControlsFont;
            this.lblTopInfo.Font = docSubControlsFont;

            lblNetReceiveBalance.Font = docSubControlsFont;
            lblNetPaymentBalance.Font = docSubControlsFont;

            // The theme is looked up by the name saved in preferences and read through
            // IDocumentTheme; every color below comes from that one object.
            ThemeClassInfo tci = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.CashBookDocThemeName);
            _theme = null;
            _theme = tci.GetIDocumentThemeInterface();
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
            //Top Level
            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;
            this.BackColor = _theme.GridBack;
            //Grid
            tlpMiddle.BackColor = _theme.GridBack;
            this.tbpTranDetails.BackColor = _theme.GridBack;
            dgvTransaction.BackgroundColor = _theme.GridBack;
            this.dgvTransaction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            this.dgvTransaction.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            this.dgvTransaction.GridColor = _theme.GridLineColor;
            this.dgvTransaction.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            this.dgvTransaction.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            colAmount.DefaultCellStyle.ForeColor = _theme.GridNetColForeColor;
            //Bottom
            tlpNetBal.BackColor = _theme.SavePanBack;
            //CheckBox
            this.chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            //Display
            this.lblDocUID.ForeColor = _theme.SavePanUserFore;
            this.lblNetReceive.ForeColor = _theme.SavePanNetBalFore;
            this.lblNetReceiveBalance.ForeColor = _theme.SavePanNetBalFore;
            this.lblNetPayment.ForeColor = _theme.SavePanNetBalFore;
            this.lblNetPaymentBalance.ForeColor = _theme.SavePanNetBalFore;

            //Command
            this.cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;
            //Progress
            this.ldrProgress.ForeColor = _theme.LoadingFore;
            this.ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            //Style
            SetControlColorByFormMode(this._fmCurrentFormMode);

            //Themes
            ControlPreference.SetRComboBoxPopupColor(_theme, this.rcmbCashBookLedger, this.rcmbLedger, this.rcmbCostCenter);
        }

        /// <summary>
        /// Sets background colors of the top input controls and grid columns from the theme,
        /// depending on form mode and on each control's or column's read-only state; _theme must
        /// already be set.
        /// </summary>
        private void SetControlColorByFormMode(WELMERIO.Data.Structure.FormMode fmMode)
        {
            // In AddRecord mode every text box, date picker and combo in the top panel and every
            // grid column get the read-only colors, whatever their own read-only flags say.
            if (fmMode == WELMERIO.Data.Structure.FormMode.AddRecord)
            {
                foreach (Control c in tlpTopInputs.Controls)
                {
                    if ((c is TextBox) || (c is DateTimeWriterPicker) || (c is RComboBox) || (c is ComboBox))
                    {
                        c.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }
                foreach (DataGridViewColumn dgvc in this.dgvTransaction.Columns)
                {
                    dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
            }
            else
            {
                // In other modes each control gets the read-only or editable color from its own
                // flag; RComboBox uses ReadOnlyMode rather than ReadOnly.
                foreach (Control c in tlpTopInputs.Controls)
                {
                    if (c is TextBox)
                    {
                        if (((TextBox)c).ReadOnly == true)
                        {
                            c.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            c.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (c is DateTimeWriterPicker)
                    {
                        if (((DateTimeWriterPicker)c).ReadOnly == true)
                        {
                            c.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            c.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (c is RComboBox)
                    {
                        if (((RComboBox)c).ReadOnlyMode == true)
                        {
                            c.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            c.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (c is ComboBox && c.Enabled == true)
                    {
                        // A plain ComboBox is colored only when enabled; a disabled one keeps its
                        // current color.
                        c.BackColor = _theme.DocTopLevelControlBack;
                    }
                }
                // Grid column colors follow each column's ReadOnly flag.
                foreach (DataGridViewColumn dgvc in this.dgvTransaction.Columns)
                {
                    if (dgvc.ReadOnly == true)
                    {
                        dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    }
                    else
                    {
                        dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the current grid row after an optional prompt, clears the party reference if
        /// that row held it, and renumbers the serial column.
        /// </summary>
        private void DeleteSelectedRowEntry()
        {
            if (chkConfirmation.Checked == true)
            {
                // Cancel and No both stop the delete, and No is the default button, so pressing
                // Enter does not delete.
                DialogResult dlgResult = WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2);
                if (dlgResult != DialogResult.Yes)
                {
                    return;
                }

            }
            // The ledger value is cleared before removal, so the cell is emptied even for the new
            // row, which stays in the grid.
            DataGridViewTextBoxCell temp = dgvTransaction.CurrentRow.Cells[colLedger.Index] as DataGridViewTextBoxCell;
            temp.Value = null;
            //removing reference as debtor creditor ledger
            if (temp == this._dgvcDebtorCreditorLedger)
            {
                // Without this, saving would still read the amount and flow of a row that no
                // longer exists.
                this._dgvcDebtorCreditorLedger = null;
            }
            // The grid's uncommitted new row cannot be removed, so for it only the ledger value is
            // cleared.
            if (dgvTransaction.CurrentRow.IsNewRow == false)
            {
                dgvTransaction.Rows.Remove(dgvTransaction.CurrentRow);
            }
            // Serial numbers are rewritten after every removal so they stay consecutive.
            DGVUtil.ResetSLNoColumeValue(this.dgvTransaction, colSL.Index);
        }

        /// <summary>
        /// Inserts one blank row above the current row, asking first only when confirmation is on.
        /// </summary>
        private void InsertRowBeforeCurrent()
        {

            // With confirmation off the question is never asked, because the check short-circuits.
            if ((!chkConfirmation.Checked) || WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to insert a row before current row?") == DialogResult.Yes)
            {
                // Inserting at the current index pushes the current row down by one; the serial
                // column is then renumbered.
                dgvTransaction.Rows.Insert(dgvTransaction.CurrentRow.Index, 1);
                DGVUtil.ResetSLNoColumeValue(this.dgvTransaction, colSL.Index);
            }
        }

        /// <summary>
        /// Saves the form as a new cash book document and returns its show number, or -1 when
        /// validation or any database step fails; the out parameters give the inserted row's
        /// identity, the party adjustment ID (0 when there is no party row) and the type reported
        /// by ValidateFormData.
        /// </summary>
        private long SaveNewDocument
        (
            out long iPartyAdjTranID,
            out long iActualDocNo,
            out char cRPOType
        )
        {
            iPartyAdjTranID = 0;
            iActualDocNo = -1;
            // Validation runs before any connection is opened, so a rejected form touches no data
            // and leaves iActualDocNo at -1.
            if (!ValidateFormData(out cRPOType))
            {
                return -1;
            }
            DBH dbh = null;
            System.Data.SqlClient.SqlTransaction sqlTransaction = null;
            StringBuilder sbCommonString = new StringBuilder();
            try
            {
                //Create Database Connection
                dbh = new DBH(true);
                System.Data.SqlClient.SqlConnection dbCon = dbh.GetConnection();
                System.Data.SqlClient.SqlCommand sqlCmd = dbCon.CreateCommand();
                // All later commands run on sqlCmd inside this transaction, including the row and
                // ledger inserts and the party adjustment, so they succeed or roll back together.
                sqlTransaction = dbCon.BeginTransaction();
                sqlCmd.Connection = dbCon;
                sqlCmd.Transaction = sqlTransaction;

                // UPDLOCK and HOLDLOCK keep the read lock until the transaction ends, so two saves
                // at once cannot both take the same next number; an empty table gives 0 + 1 = 1.
                string queryGetNextMRNo = "SELECT ISNULL(MAX(iShowID), 0)+1 AS iNextPossibleID FROM CashBookDoc WITH (UPDLOCK, HOLDLOCK);";
                sqlCmd.CommandText = queryGetNextMRNo;
                long iNextPossibleDocNoIndex = WELMERIO.Core.RUtil.MyCore.GetLong(sqlCmd.ExecuteScalar());
                // A result below 1 is treated as a failure, and the catch below rolls the
                // transaction back.
                if (iNextPossibleDocNoIndex < 1)
                {
                    throw new Exception("Could not generate next Document number");
                }
                string vDocSeries = string.Empty;
                long iSeriesSL = iNextPossibleDocNoIndex;
                // The series is empty, so the document number is just the show number padded to
                // six digits: 42 becomes "000042", while 1234567 keeps all seven digits.
                string vDocNo = string.Format("{0}{1:000000}", vDocSeries, iSeriesSL);


                // Gather Cash Book info
                sbCommonString.Length = 0;
                sbCommonString.AppendLine("INSERT INTO CashBookDoc (");
                sbCommonString.AppendLine(" vDocSeries,");
                sbCommonString.AppendLine(" iSeriesSL,");
                sbCommonString.AppendLine(" vDocNo,");
                sbCommonString.AppendLine(" vRefNo,");
                sbCommonString.AppendLine(" iShowID,");
                sbCommonString.AppendLine(" dteDocDate,");
                sbCommonString.AppendLine(" iAgentID,");
                sbCommonString.AppendLine(" iCashBookLedger,");
                sbCommonString.AppendLine(" vRemarks,");
                sbCommonString.AppendLine(" dReceiveTotal,");
                sbCommonString.AppendLine(" dPaymentTotal,");
                sbCommonString.AppendLine(" dAdjustableAmount,");
                sbCommonString.AppendLine(" vGSTInvoiceType,");
                sbCommonString.AppendLine(" vGSTPoS,");
                sbCommonString.AppendLine(" bolRegisteredParty,");
                sbCommonString.AppendLine(" vUserID");
                sbCommonString.AppendLine(" )");
                sbCommonString.AppendLine("VALUES (");
                sbCommonString.AppendLine(" @vDocSeries,");
                sbCommonString.AppendLine(" @iSeriesSL,");
                sbCommonString.AppendLine(" @vDocNo,");
                sbCommonString.AppendLine(" @vRefNo,");
                sbCommonString.AppendLine(" @iShowID,");
                sbCommonString.AppendLine(" @dteDocDate,");
                sbCommonString.AppendLine(" @iAgentID,");
                sbCommonString.AppendLine(" @iCashBookLedger,");
                sbCommonString.AppendLine(" @vRemarks,");
                sbCommonString.AppendLine(" @dReceiveTotal,");
                sbCommonString.AppendLine(" @dPaymentTotal,");
                sbCommonString.AppendLine(" @dAdjustableAmount,");
                sbCommonString.AppendLine(" @vGSTInvoiceType,");
                sbCommonString.AppendLine(" @vGSTPoS,");
                sbCommonString.AppendLine(" @bolRegisteredParty,");
                sbCommonString.AppendLine(" @vUserID");
                sbCommonString.AppendLine(" );");
                // SCOPE_IDENTITY returns the identity created by the INSERT in this batch, so
                // ExecuteScalar yields the new header's ID.
                sbCommonString.AppendLine(" SELECT SCOPE_IDENTITY()");
                string queryinsertBillInfo = sbCommonString.ToString();
                sqlCmd.CommandText = queryinsertBillInfo;

                //Value Process for Insert Bill Information
                sqlCmd.Parameters.Clear();
                // Parameters are cleared first because the same command was just used for the
                // number query and is used again below.
                sqlCmd.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = vDocSeries;
                sqlCmd.Parameters.Add("@iSeriesSL", SqlDbType.BigInt).Value = iSeriesSL;
                sqlCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = vDocNo;
                sqlCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = string.Empty;
                sqlCmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = iNextPossibleDocNoIndex;
                sqlCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = WELMERIO.Core.RUtil.RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlCmd.Parameters.Add("@iCashBookLedger", SqlDbType.BigInt).Value = rcmbCashBookLedger.Text3;
                // The agent is stored as NULL unless a MyItem with an ID above zero is selected.
                Object iAgentID = DBNull.Value;
                WELMERIO.Core.RUtil.MyItem mi = cmbAgent.SelectedItem as WELMERIO.Core.RUtil.MyItem;
                if (mi != null)
                {
                    if (mi.MyLong > 0)
                    {
                        iAgentID = mi.MyLong;
                    }
                }
                sqlCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = iAgentID;
                sqlCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                // Totals are passed as the display text of the balance labels and are converted to
                // Float when the command runs.
                sqlCmd.Parameters.Add("@dReceiveTotal", SqlDbType.Float).Value = lblNetReceiveBalance.Text;
                sqlCmd.Parameters.Add("@dPaymentTotal", SqlDbType.Float).Value = lblNetPaymentBalance.Text;
                // Only the party row's amount is stored as adjustable, rounded to two places; for
                // example 250.456 is saved as 250.46, and with no party row it is 0.
                double dAdjustableAmount = 0;
                if (this._dgvcDebtorCreditorLedger != null)
                {
                    dAdjustableAmount = Math.Round(Convert.ToDouble(this._dgvcDebtorCreditorLedger.OwningRow.Cells[this.colAmount.Index].FormattedValue), 2);
                }
                sqlCmd.Parameters.Add("@dAdjustableAmount", SqlDbType.Float).Value = dAdjustableAmount;

                string strInvoiceType = string.Empty;
                string vInvoicePlace = string.Empty;
                bool bRegistredParty = false;
                // GST details are stored only when GST is on and the party cell holds a ledger
                // item with an ID above zero; otherwise they stay empty and go in as NULL.
                if (CachedCompanySetting.Default.IsGSTEnabled == true)
                {
                    //Add Party Ledger Info
                    if (this._dgvcDebtorCreditorLedger != null)
                    {
                        WELMERIO.Core.RUtil.MyItem mi1 = this._dgvcDebtorCreditorLedger.Value as WELMERIO.Core.RUtil.MyItem;
                        if (mi1 != null)
                        {
                            if (mi1.MyLong > 0)
                            {
                                strInvoiceType = this.lblInvoiceType.Text;
                                vInvoicePlace = this.lblPointOfSupply.Text;
                                // The party counts as registered unless supply is Export or the
                                // GSTIN update label is showing.
                                bRegistredParty = vInvoicePlace != "Export" && !lblUpdatePartyGSTIN.Visible;
                            }
                        }
                    }
                }

                // Empty strings are sent as DBNull, so the columns hold NULL rather than an empty
                // string.
                sqlCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = (string.IsNullOrEmpty(strInvoiceType))
                    ? DBNull.Value
                    : (Object)strInvoiceType;

                sqlCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = (string.IsNullOrEmpty(vInvoicePlace))
                ? DBNull.Value
                    : (Object)vInvoicePlace;
                sqlCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = bRegistredParty;
                // The Administrator user is saved as NULL; any other user ID is saved as it is.
                sqlCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = (Program.CurrentUser.UserID == "Administrator") ? DBNull.Value : (Object)Program.CurrentUser.UserID;

                //Execute Insert Bill Information command and get the last inserted Rec. Number
                long iLastInsertedBillIndex = 0;
                // A DBNull result leaves the ID at 0, which the next check turns into an exception
                // and a rollback.
                object ooutput = sqlCmd.ExecuteScalar();
                if (ooutput != DBNull.Value)
                {
                    iLastInsertedBillIndex = Convert.ToInt64(ooutput);
                }
                if (iLastInsertedBillIndex < 1)
                {
                    throw new Exception("Could not find last inserted Document number");
                }

                // The row details and the ledger entries are written with the new header ID and
                // the document number, on the command that is still in the transaction.
                this.InsertRowLevelData(sqlCmd, iLastInsertedBillIndex);
                this.InsertLedgerAccountValues(sqlCmd, iLastInsertedBillIndex, iNextPossibleDocNoIndex, vDocNo, string.Empty);

                //Insert Debitor Creditor Information
                if (this._dgvcDebtorCreditorLedger != null)
                {
                    // Reached only when a party row exists; its cell value is cast directly to
                    // MyItem to get the party ledger ID.
                    WELMERIO.Core.RUtil.MyItem miParty = (WELMERIO.Core.RUtil.MyItem)this._dgvcDebtorCreditorLedger.Value;
                    sqlCmd.Parameters.Clear();
                    // The party adjustment uses the document date for both date arguments, the
                    // show number as reference, and the rounded amount; a Receive flow becomes
                    // "Cr" and any other flow "Dr".
                    iPartyAdjTranID = WELMERIO.Core.DocTran.PartyAdjustment.InsertPartyAdjustableRecord(
                          sqlCmd
                        , miParty.MyLong
                        , WELMERIO.Data.Structure.DocumentType.CashBook
                        , iLastInsertedBillIndex
                        , dtpDocDate.Value
                        , dtpDocDate.Value
                        , iNextPossibleDocNoIndex
                        , string.Empty
                        , this._dgvcDebtorCreditorLedger.OwningRow.Cells[this.colFlow.Index].FormattedValue.ToString() == "Receive" ? "Cr" : "Dr"
                        , dAdjustableAmount
                        );
                }
                // Commit comes after every insert, so a failure in any step leaves no partial
                // document.
                sqlTransaction.Commit();
                // Clearing the reference keeps the catch blocks from trying to roll back a
                // committed transaction.
                sqlTransaction = null;

                iActualDocNo = iLastInsertedBillIndex;
                // The caller gets the visible show number as the result and the database identity
                // through iActualDocNo.
                return iNextPossibleDocNoIndex;
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                // Rollback errors are swallowed so the original SQL error is still reported and
                // logged.
                try
                {
                    if ((sqlTransaction != null))
                    {
                        sqlTransaction.Rollback();
                    }
                }
                catch
                {
                }
                finally
                {
                    sqlTransaction = null;
                }
                // SQL errors are logged with their error number, and the user sees a friendly
                // message from DBH.GetUserFriendlySQLError instead of the raw text.
                Program.LogEvent(sqlex.Message, REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, sqlex.Number);
                bool bIsForeignKeyConstraint;
                WELMERIO.Core.Util.Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlex, out bIsForeignKeyConstraint));
                return -1;
            }
            catch (Exception exc)
            {
                try
                {
                    if ((sqlTransaction != null))
                    {
                        sqlTransaction.Rollback();
                    }
                }
                catch
                {
                }
                finally
                {
                    sqlTransaction = null;
                }
                // Other failures, such as the numbering or identity checks, show the raw message
                // and log the exception type.
                WELMERIO.Core.Util.Msg.ShowError("Could not perform the requested operation due to following error\n\n" + exc.Message);
                Program.LogEvent("An exception of type " + exc.GetType() + " was encountered while inserting the data.\r\n" + exc.Message, REventType.iTInfo, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return -1;
            }
            finally
            {
                // The connection helper is disposed on every path, after commit or rollback.
                if (dbh != null)
                    dbh.Dispose();
            }
        }
    }
}
