/*
 * Code for a journal voucher entry form. Three loaders fill the ledger and cost-center picker
 * grids and the tax-type grid column from SQL queries, and each puts a zero-ID placeholder row
 * ahead of the real records. SetPreferenceStyle applies fonts and the chosen theme, then calls
 * SetControlColorByFormMode to shade inputs by whether they are editable. Grid-row helpers delete
 * or insert rows and renumber the serial column. SaveNewDocument then writes the document in one
 * SQL transaction on a single shared command: it takes the next display number under lock, inserts
 * the header and reads back its identity, adds rows, ledger postings and an optional party
 * adjustment, and commits or rolls back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    public partial class JournalVoucher : WELMERIO.Core.Util.Forms.FormExtended
    {
        // Fields the other parts of this form use; declared as in the other document forms.
        private AutoCompleteStringCollection _acscRemarks;
        private bool _bolAddPrivilegeAvailable;
        private bool _bolDateChangePrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolSingleDocMode;
        private DocSearchFilter _docSearchFilterDocAmountAboveOrEqual;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocRemarks;
        private DocSearchFilter _docSearchFilterShowDocNo;
        /// <summary>
        /// Passed to SetControlColorByFormMode whenever SetPreferenceStyle applies styles, so
        /// inputs are shaded for the current mode.
        /// </summary>
        private FormMode _fmCurrentFormMode;
        private DocumentSearch _frmDocSearch;
        private long _iSingleModeDocID;
        /// <summary>
        /// Chooses whether InitLedgerList loads each ledger's stored balance or NULL into the
        /// picker's Balance column.
        /// </summary>
        private LedgerBalanceDisplayMode _lbdmLedgerBalance;
        /// <summary>
        /// Assigned in SetPreferenceStyle and read by SetControlColorByFormMode, so it must be set
        /// before any recoloring runs.
        /// </summary>
        private IDocumentTheme _theme;
        /// <summary>
        /// Ledger cell of the grid row holding the party ledger. SaveNewDocument reads it for the
        /// GST fields and the party adjustment record, and DeleteSelectedRowEntry clears it when
        /// that row's ledger is removed.
        /// </summary>
        private DataGridViewCell _dgvcDebtorCreditorLedger;

        //Part-B: Control-Specific Metodss




        private bool InitLedgerList()
        {
            // The wait cursor is put back to the default in the finally block on both the success
            // and the error path.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder sbSql = new StringBuilder();

                // A fixed row with ID 0, zero balance and no GSTIN is unioned with the real
                // ledgers. UNION needs both SELECTs to have the same column count and compatible
                // types, so each literal here matches the column below it.
                sbSql.AppendLine("SELECT ' -- EOF --' AS Ledger,");
                sbSql.AppendLine("       ' -- EOF --' AS [Type],");
                sbSql.AppendLine("       0 AS Balance, ");
                // Cast to BIT so the unioned Cost-Center column stays a bit column and the
                // ledger's cost-center flag can share it.
                sbSql.AppendLine("       CONVERT(BIT, 0) AS [Cost-Center],");
                sbSql.AppendLine("       N'' AS GSTIN, ");
                sbSql.AppendLine("       0 AS [Province-ID],");
                sbSql.AppendLine("       0 AS [Country-ID],");
                sbSql.AppendLine("       0 AS ID");
                sbSql.AppendLine("UNION ");

                sbSql.AppendLine("SELECT GL.vLedgerName AS Ledger, ");
                sbSql.AppendLine("       LT.vTypeName AS [Type], ");
                // In NoDisplay mode every real ledger gets a NULL balance, while the fixed first
                // row still shows 0.
                if (_lbdmLedgerBalance == LedgerBalanceDisplayMode.NoDisplay)
                { sbSql.AppendLine("       NULL AS Balance, "); }
                else
                { sbSql.AppendLine("       GL.dBalance AS Balance, "); }
                sbSql.AppendLine("       GL.bolCostCenterEnabled AS [Cost-Center], ");
                sbSql.AppendLine("       GL.vGSTNo AS GSTIN, ");
                sbSql.AppendLine("       GL.iProvinceID AS [Province-ID],");
                sbSql.AppendLine("       PV.iCountryID AS [Country-ID],");
                sbSql.AppendLine("       GL.iLedgerID AS ID");
                sbSql.AppendLine("FROM GLedger AS GL");
                sbSql.AppendLine("INNER JOIN LedgerType AS LT ");
                sbSql.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                // Outer join, so ledgers with no matching province are still listed, with a NULL
                // Country-ID.
                sbSql.AppendLine("LEFT OUTER JOIN Province AS PV ");
                sbSql.AppendLine("ON GL.iProvinceID = PV.iProvinceID");
                
                // Leaves out ledgers whose type nature is one of the four listed. A NULL
                // vLedgerNature makes NOT IN unknown rather than true, so such ledgers are dropped
                // as well.
                sbSql.AppendLine("WHERE  (NOT (LT.vLedgerNature IN (N'Cash in Hand', N'Cash at Bank', N'Purchases', N'Sales')))");
                
                // ORDER BY applies to the whole union, sorting by the Ledger alias.
                sbSql.AppendLine("ORDER BY Ledger;");


                string strSql = sbSql.ToString();
                DataGridView dgv = rcmbLedger.DataGridsObject;

                // The handler is disposed as soon as the table is fetched. The table itself stays
                // bound as the grid's data source.
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(strSql, true);
                }

                // The first column (Ledger) fills the spare width but never shrinks below 60
                // pixels.
                DGVUtil.AlignFormatNumericColumn(dgv);
                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns[0].MinimumWidth = 60;
                return true;
            }
            catch (Exception ex)
            {
                // On failure the user sees the message, the log gets it with any inner exception
                // message on a second line, and the caller receives false.
                Msg.ShowError(ex.Message);
                StringBuilder errorLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                { errorLog.AppendLine(); errorLog.AppendLine(ex.InnerException.Message); }
                Program.LogEvent(errorLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private bool InitTaxTypeList()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder sbSql = new StringBuilder();

                // Placeholder with ID 0. InsertRowLevelData stores NULL for any tax type whose ID
                // is 0 or less, so picking this row saves no tax type.
                sbSql.AppendLine("SELECT N' Not Applicable' AS [Tax-Type],");
                sbSql.AppendLine("       0 AS ID");
                sbSql.AppendLine("UNION");

                // With GST enabled, only tax types tagged GST are offered. Otherwise the list is
                // the tax types linked to the company's province.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    sbSql.AppendLine("SELECT vTaxType AS [Tax-Type],");
                    sbSql.AppendLine("       iTaxTypeID AS ID");
                    sbSql.AppendLine("FROM TaxTypes");
                    sbSql.AppendLine("WHERE (vTag1 = N'GST')");
                }
                else
                {
                    sbSql.AppendLine("SELECT TT.vTaxType AS [Tax-Type],");
                    sbSql.AppendLine("       TT.iTaxTypeID AS ID");
                    sbSql.AppendLine("FROM ProvinceTaxType AS PT");
                    sbSql.AppendLine("     INNER JOIN TaxTypes AS TT ");
                    sbSql.AppendLine("     ON PT.iTaxTypeID = TT.iTaxTypeID");
                    // The province ID is written straight into the SQL text, and the explicit CRLF
                    // ends the line as AppendLine would.
                    sbSql.AppendFormat("WHERE PT.iProvinceID = {0} \r\n", CachedCompanySetting.Default.CompanyProvinceID);
                }
                // The alias is allowed in ORDER BY after a UNION and sorts the combined list.
                sbSql.AppendLine("ORDER BY [Tax-Type];");

                string strSql = sbSql.ToString();

                DataTable dtbl = null;

                using (DBH dbh = new DBH(true))
                {
                    dtbl = dbh.GetInitedDataTableObject(strSql, true);
                }

                int totalRecords = dtbl.Rows.Count;
                List<MyItem> listMyItems = new List<MyItem>(totalRecords);

                for (int n = 0; n < totalRecords; n++)
                {
                    // Each row becomes a MyItem holding the trimmed name and the ID as long.
                    // Convert.ToInt64 throws on a DBNull ID, which lands in the catch and returns
                    // false.
                    listMyItems.Add(new MyItem(dtbl.Rows[n][0].ToString().Trim(), Convert.ToInt64(dtbl.Rows[n][1])));
                }

                colTaxType.DataSource = listMyItems;
                colTaxType.DisplayMember = "MyString";
                // With ValueMember "This", each grid cell holds the MyItem itself.
                // InsertRowLevelData relies on this when it reads the cell Value as MyItem.
                colTaxType.ValueMember = "This";

                // The items were copied into the list above, so the table is no longer needed once
                // they are bound.
                dtbl.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder errorLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                { errorLog.AppendLine(); errorLog.AppendLine(ex.InnerException.Message); }
                Program.LogEvent(errorLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private bool InitCostCenterList()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder sbSql = new StringBuilder();

                // Placeholder with ID 0. InsertRowLevelData saves a NULL cost center for it.
                sbSql.AppendLine("SELECT N' Not Applicable' AS [Cost-Center], 0 AS ID ");
                sbSql.AppendLine("UNION");
                sbSql.AppendLine("SELECT vCostCenterName AS [Cost-Center], iCostCenterID AS ID ");
                // ORDER BY 1 sorts the whole union by its first column, the cost-center name.
                sbSql.AppendLine("FROM CostCenters ORDER BY 1");

                string strSql = sbSql.ToString();
                DataGridView dgv = rcmbCostCenter.DataGridsObject;

                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(strSql, true);
                }

                DGVUtil.AlignFormatNumericColumn(dgv);
                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns[0].MinimumWidth = 60;
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder errorLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                { errorLog.AppendLine(); errorLog.AppendLine(ex.InnerException.Message); }
                Program.LogEvent(errorLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void SetPreferenceStyle()
        {
            Font fontNormal = PreferenceSetting.Default.DefaultFont;
            this.Font = fontNormal;

            // Navigation and print buttons use the same family at the preference size plus 3
            // points. For example, a 9-point preference gives 12-point buttons.
            Font fontHigher = new Font(cmdGoPrev.Font.FontFamily, fontNormal.Size + 3f);
            cmdGoFirst.Font = fontHigher;
            cmdGoPrev.Font = fontHigher;
            cmdGoNext.Font = fontHigher;
            cmdGoLast.Font = fontHigher;
            cmdFindTran.Font = fontHigher;
            cmdReprintVoucher.Font = fontHigher;
            cmdVoucherPrintPreview.Font = fontHigher;

            Font fontBold = new Font(fontNormal, FontStyle.Bold);
            txtDocNo.Font = fontBold;
            colAmount.DefaultCellStyle.Font = fontBold;


            // Labels on the navigation panel are bold and also 3 points larger than the preference
            // font.
            Font fontNavPanTextboxContents = new Font(fontNormal.FontFamily, fontNormal.Size + 3f, FontStyle.Bold);
            lblUpdatePartyGSTIN.Font = fontNavPanTextboxContents;
            lblInvoiceType.Font = fontNavPanTextboxContents;
            lblPointOfSupply.Font = fontNavPanTextboxContents;
            lblTopInfo.Font = fontNavPanTextboxContents;

            lblDebitTotalBalance.Font = fontNavPanTextboxContents;
            lblCreditTotalBalance.Font = fontNavPanTextboxContents;

            // The theme is looked up by the name stored in preferences. Every color assignment
            // below and SetControlColorByFormMode read the resulting _theme.
            ThemeClassInfo tciSelectedTheme = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.JournalDocThemeName);
            _theme = null;
            _theme = tciSelectedTheme.GetIDocumentThemeInterface();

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
            cmdAddOption.ForeColor = _theme.NavPanCommandButtonFore;
            cmdEdit.ForeColor = _theme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = _theme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = _theme.NavPanCommandButtonFore;


            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

            this.BackColor = _theme.GridBack;
            tlpMiddle.BackColor = _theme.GridBack;

            tbpTranDetails.BackColor = _theme.GridBack;
            dgvTransaction.BackgroundColor = _theme.GridBack;
            dgvTransaction.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvTransaction.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvTransaction.GridColor = _theme.GridLineColor;
            dgvTransaction.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvTransaction.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;


            tlpNetBal.BackColor = _theme.SavePanBack;
            chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            lblDocUID.ForeColor = _theme.SavePanUserFore;
            cmdSave.ForeColor = _theme.SavePanCommandButtonFore; ;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            //Loading Panel Style
            ldrProgress.ForeColor = _theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            // Must run after _theme is assigned above, since it reads the read-only and editable
            // colors from it.
            SetControlColorByFormMode(_fmCurrentFormMode);

            // The drop-down grids of both pickers get the same theme colors as the rest of the
            // form.
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbLedger, rcmbCostCenter);
        }

        private void SetControlColorByFormMode(FormMode fmMode)
        {
            // In ReadRecord mode every text box, date picker and combo in the top panel, and every
            // grid column, gets the read-only color, whatever each control's own read-only flag
            // says.
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control c in tlpTopInputs.Controls)
                {
                    if (c is TextBox || c is DateTimeWriterPicker || c is RComboBox || c is ComboBox)
                    {
                        c.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }

                foreach (DataGridViewColumn dgvCol in dgvTransaction.Columns)
                {
                    dgvCol.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
            }
            else
            {
                // In the other modes each control's own read-only flag picks its color, so
                // editable and locked fields stay visually distinct.
                foreach (Control c in tlpTopInputs.Controls)
                {
                    if (c is TextBox)
                    {
                        if (((TextBox)c).ReadOnly)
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
                        if (((DateTimeWriterPicker)c).ReadOnly)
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
                        if (((RComboBox)c).ReadOnlyMode)
                        {
                            c.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            c.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (c is ComboBox && c.Enabled)
                    {
                        c.BackColor = _theme.DocTopLevelControlBack;
                    }
                }

                // Grid column colors follow each column's ReadOnly flag. Only DefaultCellStyle is
                // changed, so any per-cell style overrides are left as they are.
                foreach (DataGridViewColumn dgvCol in dgvTransaction.Columns)
                {
                    if (dgvCol.ReadOnly)
                    {
                        dgvCol.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    }
                    else
                    {
                        dgvCol.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                    }
                }
            }
        }

        private void DeleteSelectedRowEntry()
        {
            // The question is asked only when confirmation is switched on. The default button is
            // No, and any answer other than Yes, including Cancel, leaves the row unchanged.
            if ((chkConfirmation.Checked)
                && (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes))
            {
                return;//Confirmation to delete
            }

            DataGridViewTextBoxCell dgvcLedger = dgvTransaction.CurrentRow.Cells[colLedger.Index] as DataGridViewTextBoxCell;
            dgvcLedger.Value = null; //Required to recalc DrTotal or CrTotal

            // If the deleted row held the party ledger, the reference is dropped so that
            // SaveNewDocument writes no party adjustment or GST details for it.
            if (dgvcLedger == _dgvcDebtorCreditorLedger)
            {
                _dgvcDebtorCreditorLedger = null;
            }

            // The grid's uncommitted new row can't be removed, so for that row only the cleared
            // ledger value takes effect.
            if (!dgvTransaction.CurrentRow.IsNewRow)
            {
                dgvTransaction.Rows.Remove(dgvTransaction.CurrentRow);
            }

            // Serial numbers are rewritten after the removal so that saved iSL values stay
            // consecutive.
            DGVUtil.ResetSLNoColumeValue(dgvTransaction, colSL.Index);
        }

        private void InsertRowBeforeCurrentStockEntry()
        {
            if ((chkConfirmation.Checked) && (Msg.AskQuestion("Are you sure to insert a row before current row?") != System.Windows.Forms.DialogResult.Yes))
            {
                return;//Confirmation to Insert
            }
            // One blank row goes in at the current index and pushes the current row down, and the
            // serial column is renumbered afterwards.
            dgvTransaction.Rows.Insert(dgvTransaction.CurrentRow.Index, 1);
            DGVUtil.ResetSLNoColumeValue(dgvTransaction, colSL.Index);
        }
        //End-PartOfPart-B

        private long SaveNewDocument(out long iPartyAdjTranID, out long iActualDocNo)
        {
            // Out values start at "none" (0 and -1) so that callers see them on every failure
            // path. The method returns the new display number, or -1 on failure.
            iPartyAdjTranID = 0L;
            iActualDocNo = -1L;
            // Validation runs before any connection or transaction is opened. A failure returns -1
            // with nothing written.
            if (!ValidateFormData())
            {
                return -1L;
            }


            DBH dbh = null;
            SqlConnection sqlCon;
            SqlCommand sqlCmd;
            SqlTransaction sqlTran = null;
            StringBuilder sbSql = new StringBuilder();
            // Every statement below runs on sqlCmd inside sqlTran. Helper methods receive the same
            // command, so all the inserts commit or roll back together.
            try
            {
                dbh = new DBH(true);
                sqlCon = dbh.GetConnection();
                sqlCmd = sqlCon.CreateCommand();
                sqlTran = sqlCon.BeginTransaction();

                sqlCmd.Connection = sqlCon;
                sqlCmd.Transaction = sqlTran;

                string strSql;
                long iShowID, iActualDocNoFromRecord;//ShowID is actually the serial number itself
                string strSeries, strDocNo;
                long iSeriesSL;

                string strInvoiceTypeIfGST = string.Empty;
                string strPosIfGST = string.Empty;
                bool boolRegisteredPartyIfGST = false;
                //Part-A
                if (CachedCompanySetting.Default.IsGSTEnabled && (_dgvcDebtorCreditorLedger != null))
                {
                    MyItem miDebtorCreditorLedger = _dgvcDebtorCreditorLedger.Value as MyItem;
                    if (miDebtorCreditorLedger != null && miDebtorCreditorLedger.MyLong > 0)
                    {
                        strInvoiceTypeIfGST = lblInvoiceType.Text;
                        strPosIfGST = lblPointOfSupply.Text;
                        boolRegisteredPartyIfGST = (strPosIfGST != "Export") && (!lblUpdatePartyGSTIN.Visible);
                    }
                }
                //End of If GST Enabled

                //Part-B: Insert into Header Table
                //Part-B-1: Generate New Serial No
                strSql = "SELECT ISNULL(MAX(iShowID), 0)+1 AS iNextPossibleID FROM JournalVoucherDoc WITH (UPDLOCK, HOLDLOCK);";
                // UPDLOCK with HOLDLOCK keeps the range locked until commit, so two concurrent
                // saves can't read the same maximum. With a maximum of 41 the result is 42, and an
                // empty table gives ISNULL(NULL, 0) + 1 = 1.
                sqlCmd.CommandText = strSql;
                iShowID = MyCore.GetLong(sqlCmd.ExecuteScalar());
                if (iShowID < 1)
                {
                    throw new Exception("Could not generate next Document number");
                }

                //Part-B-2: Prepare & Insert Header Data
                strSeries = string.Empty;
                iSeriesSL = iShowID; //Series not available, using ShowID in place of SeriesSL
                // The number is zero-padded to six digits after an empty series, so 42 becomes
                // "000042". Values above 999999 just use more digits.
                strDocNo = String.Format("{0}{1:000000}", strSeries, iSeriesSL);

                sbSql.Length = 0;;
                sbSql.AppendLine("INSERT INTO JournalVoucherDoc ");
                sbSql.AppendLine("(   ");
                sbSql.AppendLine(" vDocSeries,");
                sbSql.AppendLine(" iSeriesSL,");
                sbSql.AppendLine(" vDocNo,");
                sbSql.AppendLine(" vRefNo,");
                sbSql.AppendLine(" iShowID, ");
                sbSql.AppendLine(" dteDocDate, ");
                sbSql.AppendLine(" vRemarks, ");
                sbSql.AppendLine(" dDocTotal, ");//dDocTotal refers to total amount of debtors, while others refers to total inclusive of tax
                sbSql.AppendLine(" vGSTInvoiceType,");
                sbSql.AppendLine(" vGSTPoS,");
                sbSql.AppendLine(" bolRegisteredParty,");
                sbSql.AppendLine(" vUserID ");
                sbSql.AppendLine(")    ");
                sbSql.AppendLine("VALUES ");
                sbSql.AppendLine("(   ");
                sbSql.AppendLine(" @vDocSeries,");
                sbSql.AppendLine(" @iSeriesSL,");
                sbSql.AppendLine(" @vDocNo,");
                sbSql.AppendLine(" @vRefNo,");
                sbSql.AppendLine(" @iShowID, ");
                sbSql.AppendLine(" @dteDocDate, ");
                sbSql.AppendLine(" @vRemarks, ");
                sbSql.AppendLine(" @dDocTotal, ");//dDocTotal refers to total amount of debtors, while others refers to total inclusive of tax
                sbSql.AppendLine(" @vGSTInvoiceType,");
                sbSql.AppendLine(" @vGSTPoS,");
                sbSql.AppendLine(" @bolRegisteredParty,");
                sbSql.AppendLine(" @vUserID");
                // SCOPE_IDENTITY in the same batch returns the identity of this header insert.
                // That internal document number, not iShowID, is the key for the rows, ledger
                // postings and party adjustment.
                sbSql.AppendLine(");SELECT SCOPE_IDENTITY();");
                strSql = sbSql.ToString();
                sqlCmd.CommandText = strSql;
                // The command is reused from the serial query, so parameters are cleared before
                // this statement's set is added.
                sqlCmd.Parameters.Clear();

                sqlCmd.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = strSeries;
                sqlCmd.Parameters.Add("@iSeriesSL", SqlDbType.BigInt).Value = iSeriesSL;
                sqlCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = strDocNo;
                sqlCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = string.Empty;
                sqlCmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = iShowID;
                // A SmallDateTime parameter stores the date only to minute precision.
                sqlCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                sqlCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                // The document total is taken from the debit total label's text.
                sqlCmd.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = lblDebitTotalBalance.Text;
                sqlCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(strInvoiceTypeIfGST), DBNull.Value, strInvoiceTypeIfGST);
                sqlCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(strPosIfGST), DBNull.Value, strPosIfGST);
                sqlCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = boolRegisteredPartyIfGST;
                sqlCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);

                // A result below 1 means no identity came back. The exception rolls the
                // transaction back in the catch below.
                iActualDocNoFromRecord = MyCore.GetLong(sqlCmd.ExecuteScalar());
                if (iActualDocNoFromRecord < 1)
                {
                    throw new Exception("Could not find last inserted Document number");
                }

                //Part-C: Insert RowLevelData
                InsertRowLevelData(sqlCmd, iActualDocNoFromRecord);

                //Part-D: Insert LedgerAccounts or Money Receipt Bills
                InsertLedgerAccountValues(sqlCmd, iActualDocNoFromRecord, iShowID, strDocNo, string.Empty);

                //Part-E: InsertPartyAdjustment
                if (_dgvcDebtorCreditorLedger != null)
                {
                    MyItem miDebitorCreditorLedger = (MyItem)_dgvcDebtorCreditorLedger.Value;
                    sqlCmd.Parameters.Clear();
                    iPartyAdjTranID = PartyAdjustment.InsertPartyAdjustableRecord(sqlCmd,
                                                                miDebitorCreditorLedger.MyLong,
                                                                DocumentType.JournalVoucher,
                                                                iActualDocNoFromRecord,
                                                                dtpDocDate.Value, dtpDocDate.Value,
                                                                iShowID, string.Empty,
                                                                _dgvcDebtorCreditorLedger.OwningRow.Cells[colDrCr.Index].FormattedValue.ToString(),
                                                                MyCore.GetDouble(_dgvcDebtorCreditorLedger.OwningRow.Cells[colAmount.Index].FormattedValue));
                }

                //Part-F
                sqlTran.Commit();
                sqlTran = null;
                iActualDocNo = iActualDocNoFromRecord;
                return iShowID;
            }
            catch (SqlException sqlex)
            {
                // Rollback is wrapped in its own try so that a failed rollback can't replace the
                // original error. The SQL error number is logged, and the user sees the message
                // produced by DBH.GetUserFriendlySQLError.
                try { if (sqlTran != null) { sqlTran.Rollback(); } }
                catch { }
                sqlTran = null;

                Program.LogEvent(sqlex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name, sqlex.Number);
                bool boolIsOnSystemKeyTable;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlex, out boolIsOnSystemKeyTable));
                return -1;
            }
            catch (Exception ex)
            {
                // Any other failure, including the exceptions thrown above for missing numbers,
                // rolls back in the same way and returns -1.
                try { if (sqlTran != null) { sqlTran.Rollback(); } }
                catch { }
                sqlTran = null;

                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + ex.Message);
                Program.LogEvent("An exception of type " + ex.GetType() + " was encountered while inserting the data.\r\n" + ex.Message,
                    REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return -1;
            }
            finally
            {
                // The handler is disposed whether the save committed or failed.
                if (dbh != null)
                {
                    dbh.Dispose();
                }
            }
        }

        ///Remember : Never open any connection in this method or inside a method called from it. You will not be able to do so.
        private void InsertRowLevelData(SqlCommand sqlTranEnabledCmd, long iDocNo)
        {
            // Called only from SaveNewDocument with its transaction-bound command. Each grid row
            // becomes one JournalVoucherRows record keyed to the header identity.
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendLine("INSERT INTO JournalVoucherRows ");
            sbSql.AppendLine("(   ");
            sbSql.AppendLine("   iDocNo, ");
            sbSql.AppendLine("   iSL, ");
            sbSql.AppendLine("   vDrCr, ");
            sbSql.AppendLine("   iLedgerID, ");
            sbSql.AppendLine("   iTaxTypeID,");
            sbSql.AppendLine("   dAmount, ");
            sbSql.AppendLine("   vDescription, ");
            sbSql.AppendLine("   iCostCenterID ");
            sbSql.AppendLine(")    ");
            sbSql.AppendLine("VALUES ");
            sbSql.AppendLine("(   ");
            sbSql.AppendLine("   @iDocNo, ");
            sbSql.AppendLine("   @iSL, ");
            sbSql.AppendLine("   @vDrCr, ");
            sbSql.AppendLine("   @iLedgerID, ");
            sbSql.AppendLine("   @iTaxTypeID,");
            sbSql.AppendLine("   @dAmount, ");
            sbSql.AppendLine("   @vDescription, ");
            sbSql.AppendLine("   @iCostCenterID ");
            sbSql.AppendLine(")");

            string strSql = sbSql.ToString();

            // Parameters are declared once and only their values change per row, so one command
            // serves every insert.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = strSql;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 10);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iTaxTypeID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@iCostCenterID", SqlDbType.BigInt);

            MyItem miOne;
            MyItem miTwo;

            // NewRowIndex excludes the grid's uncommitted blank row. If the grid has no new row,
            // NewRowIndex is -1 and no rows are inserted.
            for (int n = 0; n < dgvTransaction.NewRowIndex; n++)
            {
                sqlTranEnabledCmd.Parameters["@iSL"].Value = dgvTransaction.Rows[n].Cells[colSL.Index].Value;
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = dgvTransaction.Rows[n].Cells[colDrCr.Index].Value;
                // The cast throws if a row has no MyItem ledger. The exception reaches
                // SaveNewDocument, which rolls back the whole document.
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = ((MyItem)dgvTransaction.Rows[n].Cells[colLedger.Index].Value).MyLong;
                // The amount is rounded to two decimals before saving, so 1234.567 is stored as
                // 1234.57.
                sqlTranEnabledCmd.Parameters["@dAmount"].Value = Math.Round(Convert.ToDouble(dgvTransaction.Rows[n].Cells[colAmount.Index].FormattedValue), 2);

                sqlTranEnabledCmd.Parameters["@vDescription"].Value = (dgvTransaction.Rows[n].Cells[colDescription.Index].FormattedValue).ToString();

                miOne = dgvTransaction.Rows[n].Cells[colTaxType.Index].Value as MyItem;
                // A missing tax type, or one with an ID of 0 or less (such as the "Not Applicable"
                // entry), is saved as NULL.
                if (miOne == null || miOne.MyLong <= 0)
                {
                    sqlTranEnabledCmd.Parameters["@iTaxTypeID"].Value = DBNull.Value;
                }
                else
                {
                    sqlTranEnabledCmd.Parameters["@iTaxTypeID"].Value = miOne.MyLong;
                }

                miTwo = dgvTransaction.Rows[n].Cells[colCostCenter.Index].Value as MyItem;
                // Cost center follows the same rule: missing or ID 0 or less is saved as NULL.
                if (miTwo == null || miTwo.MyLong <= 0)
                {
                    sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = DBNull.Value;
                }
                else
                {
                    sqlTranEnabledCmd.Parameters["@iCostCenterID"].Value = miTwo.MyLong;
                }

                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }
    }
}
