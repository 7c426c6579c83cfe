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
            DocumentMethods.SetNoteControlColorByFormMode(_theme, tlpTopInputs, dgvTransaction, fmMode);
        }

        /// <summary>
        /// Loads one document by its internal number (iDocNo) in read mode; the navigation label
        /// shows its position when asked for.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            DocumentMethods.LoadNoteByDocumentID(GetDocNevigationDataSQL("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT WHERE iDocNo = @iDocNo"),
                iActualDocID, SetReadModeData, tlpTopButtons, bolSetNavigationLocation ? lblNavigation : null);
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
                DocumentMethods.OfferNotePartyAdjustment(this, ref _frmPartyAdj, iPartyAdjTranID, dtpDocDate.Value, chkConfirmation.Checked, sbMsg);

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
            return DocumentMethods.InitNoteLedgerList(rcmbLedger, _lbdmLedgerBalance, DGVLedger.Ledger);
        }

        private void DeleteSelectedRowEntry()
        {
            DocumentMethods.DeleteNoteRowEntry(dgvTransaction, colLedger.Index, colSL.Index, chkConfirmation.Checked);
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
