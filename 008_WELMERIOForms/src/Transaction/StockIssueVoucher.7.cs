using System;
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
            this.Font = PreferenceSetting.Default.DefaultFont;

            Font fontX5 = new Font(cmdGoPrev.Font.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3);
            cmdGoFirst.Font = fontX5;
            cmdGoPrev.Font = fontX5;
            cmdGoNext.Font = fontX5;
            cmdGoLast.Font = fontX5;
            cmdFindTran.Font = fontX5;
            cmdReprintVoucher.Font = fontX5;
            cmdVoucherPrintPreview.Font = fontX5;

            Font fontBold = new Font(PreferenceSetting.Default.DefaultFont, FontStyle.Bold);
            txtDocNo.Font = fontBold;
            colQty.DefaultCellStyle.Font = fontBold;

            Font fontX3 = new Font(PreferenceSetting.Default.DefaultFont.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3);
            lblCapQtyTotal.Font = fontX3;
            lblCapAmountTotal.Font = fontX3;

            Font fontX3Bold = new Font(PreferenceSetting.Default.DefaultFont.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3, FontStyle.Bold);
            lblTopInfo.Font = fontX3Bold;
            lblQtyTotal.Font = fontX3Bold;
            lblAmountTotal.Font = fontX3Bold;

            //theme setting
            ThemeClassInfo theme = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.IssueVoucherDocThemeName);
            _theme = null; //remove old theme
            _theme = theme.GetIDocumentThemeInterface();
            //------------------------- top navigation panel ---------------------------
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

            //------------------------ top input panel --------------------------
            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

            //------------------------- data grid panel --------------------------
            this.BackColor = _theme.GridBack;
            tlpMiddle.BackColor = _theme.GridBack;
            tbpTranDetails.BackColor = _theme.GridBack;

            dgvProducts.BackgroundColor = _theme.GridBack;
            dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvProducts.GridColor = _theme.GridLineColor;
            dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProducts.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;

            //-------------------------- Save Panel --------------------------------
            tlpNetBal.BackColor = _theme.SavePanBack;

            chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            lblDocUID.ForeColor = _theme.SavePanUserFore;

            cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            //------------------------- loading panel ---------------------------
            ldrProgress.ForeColor = _theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            // Must come after _theme is set, since the per-mode colours are read from it.
            SetControlColorByFormMode(_fmCurrentFormMode);

            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbProducts);
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbLedger);
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbCostCenter);
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbDocumentLedger);
        }

        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control cCurrentCtrl in tlpTopInputs.Controls)
                {
                    if (cCurrentCtrl is TextBox || cCurrentCtrl is DateTimeWriterPicker || cCurrentCtrl is RComboBox || cCurrentCtrl is ComboBox)
                    {
                        cCurrentCtrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }

                foreach (DataGridViewColumn dgvColumn in dgvProducts.Columns)
                {
                    dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
            }
            else
            {
                foreach (Control cCurrentCtrl in tlpTopInputs.Controls)
                {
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
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlCmd = new SqlCommand("SELECT *, (SELECT COUNT(*) FROM VW_IssueVoucher) AS TOTAL FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM VW_IssueVoucher) TT WHERE iDocNo = @iDocNo");
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iActualDocID;
                DataTable dt;
                dt = _dbh.GetInitedDataTableObject(sqlCmd, true);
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
}
}
