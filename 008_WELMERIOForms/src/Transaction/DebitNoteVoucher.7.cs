using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.DocTran;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    public partial class DebitNoteVoucher : FormExtended
    {
        /// <summary>
        /// Points the original invoice lookup at the chosen party's bills of the chosen type.
        /// </summary>
        private void InvoiceRefControlQuery()
        {
            DocumentMethods.InitInvoiceRefQuery(vcmbOriginalInvoiceRef, cmbInvoiceRefType.SelectedIndex,
                MyCore.GetLong(rcmbPartyLedger.Text3));
        }

        /// <summary>
        /// Applies the font sizes and the colour theme chosen in preferences, then the control
        /// colours for the current form mode.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fontNormal = PreferenceSetting.Default.DefaultFont;
            this.Font = fontNormal;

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
            colNet.DefaultCellStyle.Font = fontBold;

            Font fontNavPanTextboxContents = new Font(fontNormal.FontFamily, fontNormal.Size + 3f, FontStyle.Bold);
            lblUpdatePartyGSTIN.Font = fontNavPanTextboxContents;
            lblInvoiceType.Font = fontNavPanTextboxContents;
            lblPointOfSupply.Font = fontNavPanTextboxContents;
            lblTopInfo.Font = fontNavPanTextboxContents;

            lblTaxTotalAmount.Font = fontNavPanTextboxContents;
            lblNetTotalAmount.Font = fontNavPanTextboxContents;

            ThemeClassInfo tciSelectedTheme = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.DebitNoteDocThemeName);
            // The theme has to be loaded before any colours are applied, and
            // SetControlColorByFormMode below relies on it.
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
            cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            //Loading Panel Style
            ldrProgress.ForeColor = _theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            SetControlColorByFormMode(_fmCurrentFormMode);

            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbLedger, rcmbPartyLedger);
        }

        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control c in tlpTopInputs.Controls)
                {
                    if (c is TextBox || c is DateTimeWriterPicker || c is RComboBox || c is VComboBox || c is ComboBox)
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
                foreach (Control c in tlpTopInputs.Controls)
                {
                    if (c is TextBox)
                        c.BackColor = ((TextBox)c).ReadOnly ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (c is DateTimeWriterPicker)
                        c.BackColor = ((DateTimeWriterPicker)c).ReadOnly ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (c is RComboBox)
                        c.BackColor = ((RComboBox)c).ReadOnlyMode ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (c is VComboBox)
                        c.BackColor = ((VComboBox)c).ReadOnlyMode ? _theme.DocTopLevelControlBackReadOnly : _theme.DocTopLevelControlBack;
                    else if (c is ComboBox && c.Enabled)
                        c.BackColor = _theme.DocTopLevelControlBack;
                }

                foreach (DataGridViewColumn dgvCol in dgvTransaction.Columns)
                {
                    if (dgvCol.ReadOnly)
                        dgvCol.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    else
                        dgvCol.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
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
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlCmd = new SqlCommand(GetDocNevigationDataSQL("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT WHERE iDocNo = @iDocNo"));
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iActualDocID;
                DataTable dt;
                using (DBH dbOps = new DBH(true))
                    dt = dbOps.GetInitedDataTableObject(sqlCmd, true);
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                    return;
                }
                SetReadModeData(dt);
                if (bolSetNavigationLocation)
                    lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A new note shows "AUTO" as its number until saved; other modes need no data from the
        /// database.
        /// </summary>
        private bool InitComponetFromDBIfRequired(FormMode fmFormMode)
        {
            if (fmFormMode == FormMode.AddRecord)
            {
                txtDocNo.Text = "AUTO";
                lblDocIDDisplay.Text = "";
            }
            return true;
        }

        private void SaveDocument(bool bolPrint)
        {
            long iShowDocNo;
            long iPartyAdjTranID;
            long iDocNo;

            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                iShowDocNo = SaveNewDocument(out iPartyAdjTranID, out iDocNo);
                // A number below 1 means the new document was not saved.
                if (iShowDocNo < 1)
                {
                    return;
                }

                OnSuccessfulSave(iDocNo, iPartyAdjTranID, bolPrint);

                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                    InitLedgerList();

                PrepareComponentsCurrentMode();
                InitComponetFromDBIfRequired(FormMode.AddRecord);

                tabControl.SelectTab(tbpTranDetails);
                if (_bolDateChangePrivilegeAvailable)
                    dtpDocDate.Select();
                else
                    rcmbPartyLedger.TextBox1.Select();
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                // The Tag holds the internal document number, the text the zero-padded display number.
                iDocNo = Convert.ToInt64(txtDocNo.Tag);
                iShowDocNo = Convert.ToInt64(txtDocNo.Text);

                if (!SaveExistingDocument(iDocNo, iShowDocNo, out iPartyAdjTranID))
                {
                    return;
                }

                OnSuccessfulSave(iDocNo, iPartyAdjTranID, bolPrint);

                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                    InitLedgerList();

                //go back to read mode
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareComponentsCurrentMode();
                LoadDocumentByDocumentID(iDocNo, true);
                tabControl.SelectTab(tbpTranDetails);
                cmdAdd.Focus();
            }
        }

        /// <summary>
        /// After a save: offers the party adjustment when the company setting allows it and there is
        /// something to adjust, prints when asked, and reports the save.
        /// </summary>
        private void OnSuccessfulSave(long iDocNo, long iPartyAdjTranID, bool bolPrint)
        {
            StringBuilder sbMsg = new StringBuilder("The Debit Note Voucher is saved");

            if (iPartyAdjTranID > 0 && CachedCompanySetting.Default.DebitNoteEnablePartyAdjustment)
            {
                bool bolProceed = true;

                using (DBH dbh = new DBH())
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = dbh.GetConnection();

                    if (PartyAdjustment.GetUnadjustedAmount(cmd, iPartyAdjTranID) == 0)
                    {
                        bolProceed = false;
                    }
                    else if (PartyAdjustment.GetAdjustableDocumentCount(iPartyAdjTranID, cmd) < 1)
                    {
                        bolProceed = false;
                    }
                }

                if (bolProceed)
                {
                    if (_frmPartyAdj == null)
                    {
                        _frmPartyAdj = new PartyAdjustmentDialog();
                    }

                    _frmPartyAdj.SetPartyAdjustmentData(iPartyAdjTranID, dtpDocDate.Value, chkConfirmation.Checked);
                    if (_frmPartyAdj.ShowDialog(this) == DialogResult.OK)
                    {
                        if (_frmPartyAdj.TotalAdjustedAmount > 0)
                        {
                            sbMsg.AppendFormat(" and \r\n{0} document adjusted with total value {1:0.00}",
                                                _frmPartyAdj.TotalDocAdjusted,
                                                _frmPartyAdj.TotalAdjustedAmount);
                        }
                    }
                }
            }

            if (bolPrint)
            {
                PrintOrDisplayVoucher(iDocNo);
            }

            if (chkConfirmation.Checked)
            {
                Msg.ShowInfo(sbMsg.ToString());
            }
        }

        /// <summary>
        /// Fills the row-level ledger list (Ledger, Type, Balance, ID; see DGVLedger). The first
        /// row is the ' -- EOF --' entry with ID 0, which ends the grid entry.
        /// </summary>
        private bool InitLedgerList()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("SELECT ' -- EOF --' AS Ledger,");
                sbSql.AppendLine("       ' -- EOF --' AS [Type],");
                sbSql.AppendLine("       0 AS Balance, ");
                sbSql.AppendLine("       0 AS ID");
                sbSql.AppendLine("UNION ");
                sbSql.AppendLine("SELECT GL.vLedgerName AS Ledger, ");
                sbSql.AppendLine("       LT.vTypeName AS [Type], ");
                if (_lbdmLedgerBalance == LedgerBalanceDisplayMode.NoDisplay)
                { sbSql.AppendLine("       NULL AS Balance, "); }
                else
                { sbSql.AppendLine("       GL.dBalance AS Balance, "); }
                sbSql.AppendLine("       GL.iLedgerID AS ID");
                sbSql.AppendLine("FROM GLedger AS GL");
                sbSql.AppendLine("INNER JOIN LedgerType AS LT ");
                sbSql.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sbSql.AppendLine("WHERE  (NOT (LT.vLedgerNature IN (N'Cash in Hand', N'Cash at Bank')))");
                sbSql.AppendLine("ORDER BY Ledger;");

                DataGridView dgv = rcmbLedger.DataGridsObject;
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(sbSql.ToString(), true);
                }

                DGVUtil.AlignFormatNumericColumn(dgv);
                dgv.Columns[DGVLedger.Ledger].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns[DGVLedger.Ledger].MinimumWidth = 60;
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

        private void DeleteSelectedRowEntry()
        {
            if ((chkConfirmation.Checked)
                && (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes))
            {
                return;//Confirmation to delete
            }

            // The ledger value is cleared before the row is removed so the totals are recalculated;
            // this also covers the new row, which cannot be removed from the grid.
            dgvTransaction.CurrentRow.Cells[colLedger.Index].Value = null;

            if (!dgvTransaction.CurrentRow.IsNewRow)
            {
                dgvTransaction.Rows.Remove(dgvTransaction.CurrentRow);
            }

            DGVUtil.ResetSLNoColumeValue(dgvTransaction, colSL.Index);
        }

        private void InsertRowBeforeCurrentStockEntry()
        {
            if ((chkConfirmation.Checked) && (Msg.AskQuestion("Are you sure to insert a row before current row?") != DialogResult.Yes))
            {
                return;//Confirmation to Insert
            }
            dgvTransaction.Rows.Insert(dgvTransaction.CurrentRow.Index, 1);
            DGVUtil.ResetSLNoColumeValue(dgvTransaction, colSL.Index);
        }

        /// <summary>
        /// Column indexes of the party ledger list, as CreditNoteVoucher reads them.
        /// </summary>
        private enum DGVPartyLedger
        {
            Party = 0,
            Code = 4,
            GSTIN = 6,
            State = 7,
            DispatchState = 8
        }

        /// <summary>
        /// Column indexes of the original invoice reference list.
        /// </summary>
        private enum DGVOriginalInvoice
        {
            SupplierInvNo = 0,
            OurInvNo = 1,
            InvoiceDate = 2
        }

        /// <summary>
        /// Column indexes of the agent list loaded at start-up.
        /// </summary>
        private enum DGVAgent
        {
            ID = 0,
            Name = 1
        }
    }
}
