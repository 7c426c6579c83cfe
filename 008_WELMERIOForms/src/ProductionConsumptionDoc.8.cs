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

namespace WELMERIO.Forms
{
    public partial class ProductionConsumptionDoc : FormExtended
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
            colProductionQty.DefaultCellStyle.Font = fontBold;
            colConsumptionQty.DefaultCellStyle.Font = fontBold;
            lblInfoStoreVal.Font = fontBold;

            Font fontX3Bold = new Font(PreferenceSetting.Default.DefaultFont.FontFamily, PreferenceSetting.Default.DefaultFont.Size + 3, FontStyle.Bold);
            lblTopInfo.Font = fontX3Bold;
            lblProductionTitle.Font = fontX3Bold;
            lblConsumptionTitle.Font = fontX3Bold;

            //theme setting
            ThemeClassInfo theme = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.ProdConsumtionDocThemeName);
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

            foreach (DataGridView dgv in new DataGridView[] { dgvProduction, dgvConsumption, dgvBatchInfo })
            {
                dgv.BackgroundColor = _theme.GridBack;
                dgv.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                dgv.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
                dgv.GridColor = _theme.GridLineColor;
                dgv.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
                dgv.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            }
            colProductionQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            colConsumptionQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;

            //---------------------- side info panel -------------------------------
            tlpInfoPan.BackColor = _theme.SideInfoPanBack;
            tlpInfoPan.ForeColor = _theme.SideInfoPanFore;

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

                foreach (DataGridView dgv in new DataGridView[] { dgvProduction, dgvConsumption })
                    foreach (DataGridViewColumn dgvColumn in dgv.Columns)
                        dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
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

                foreach (DataGridView dgv in new DataGridView[] { dgvProduction, dgvConsumption })
                    foreach (DataGridViewColumn dgvColumn in dgv.Columns)
                        dgvColumn.DefaultCellStyle.BackColor = dgvColumn.ReadOnly ? _theme.GridDefaultRowColorReadOnly : _theme.GridDefaultRowColor;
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
                SqlCommand sqlCmd = new SqlCommand("SELECT *, (SELECT COUNT(*) FROM StockAdjustmentDoc) AS TOTAL FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM StockAdjustmentDoc) TT WHERE iDocNo = @iDocNo");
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
