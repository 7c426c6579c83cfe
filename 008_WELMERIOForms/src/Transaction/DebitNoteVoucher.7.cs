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
    }
}
