/*
 * Puts the purchase document form into its read-only browsing state and moves between saved
 * purchase bills. PrepareRecordReadingMode clears and locks the header inputs, empties the grids,
 * resets the totals, and shows the navigation and print buttons along with privilege-gated add,
 * edit and delete. NavigateRecord builds a one-row SELECT for the requested direction, relative to
 * the show ID in txtDocNo. GetDocNevigationDataSQL wraps that SELECT in a WITH clause that defines
 * DOC_DATA from the bill and ledger tables. The fetched row goes to SetReadModeData, and its
 * position and the total count are written to lblNavigation.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using WELMERIO.Data.Structure;

using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;

using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc
    {
        /// <summary>
        /// Resets every visible field to an empty, locked state. Any exception is logged and
        /// swallowed rather than rethrown, and the finally block restores the cursor even on
        /// failure.
        /// </summary>
        private void PrepareRecordReadingMode()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Enable disable command buttons
                tbpJournal.Tag = -1;
                lblNavigation.Visible = true;
                FormUtil.SetEnableVisible(true,
                    cmdGoFirst, cmdGoPrev, cmdGoNext, cmdGoLast, cmdFindTran, cmdExportAsExcelDoc, cmdReprintVoucher,
                    cmdVoucherPrintPreview);
                cmdImportRecord.Enabled = false;
                lblTopInfo.Text = "Purchase Doc - Read";
                // Add, edit and delete follow the privilege flags, so a user without the right
                // never sees the button. Cancel is hidden because no edit is in progress.
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable,
                    cmdAdd, cmdAddOption);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable,
                    cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable,
                    cmdDelete);
                FormUtil.SetEnableVisible(false,
                    cmdCancel);
                lblUpdatePartyGSTIN.Visible = false;
                lblTaxSchemeComposite.Visible = false;
                // Clear docu no reference info
                DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, string.Empty);
                DocumentMethods.SetGSTPoSText(lblPointOfSupply, string.Empty);

                txtDocNo.Text = "";
                lblDocIDDisplay.Text = "";

                // Set datetime picker value, minvalue and maxvalue
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                // The date range is widened to the picker's full limits before Value is set, so
                // limits left over from earlier use cannot reject the new date.
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;

                // The reference date starts equal to the document date, which has just been set to
                // a valid date in the current financial year.
                dtpRefDate.Value = dtpDocDate.Value;
                dtpRefDate.ReadOnly = true;

                dtpDueDate.ReadOnly = true;

                txtTaxFormType.Text = "";
                txtTaxFormType.ReadOnly = true;

                // Location and agent are cleared only when they are kept at document level;
                // SelectedIndex -1 leaves no item selected.
                if (this._bolDocLevelLocation == true)
                {
                    cmbLocation.SelectedIndex = -1;
                    cmbLocation.Enabled = false;
                }

                if (this._bolDocLevelAgent == true)
                {
                    cmbAgent.SelectedIndex = -1;
                    cmbAgent.Enabled = false;
                }

                txtRefNo.Text = "";
                txtRefNo.ReadOnly = true;

                // Ledger pickers are reset to placeholder text with "0" as the third value, then
                // locked.
                if (this._bolDocLevelLedgerEnabled == true)
                {
                    this.rcmbDocumentLedger.Text1 = "A/C";
                    this.rcmbDocumentLedger.Text2 = "0.00";
                    this.rcmbDocumentLedger.Text3 = "0";
                    this.rcmbDocumentLedger.ReadOnlyMode = true;
                }

                if (this._bolPartyTagEnabled == true)
                {
                    this.rcmbPartyTag.Text1 = "*Not Applicable";
                    this.rcmbPartyTag.Text2 = "N/A";
                    this.rcmbPartyTag.Text3 = "0";
                    this.rcmbPartyTag.ReadOnlyMode = true;
                }

                // The party ledger is always reset, unlike the document ledger and party tag,
                // which depend on their flags. Both integer tags are zeroed as well.
                this.rcmbPartyLedger.Text1 = "A/C";
                this.rcmbPartyLedger.Text2 = "0.00";
                this.rcmbPartyLedger.Text3 = "0";
                this.rcmbPartyLedger.TagInt1 = 0;
                this.rcmbPartyLedger.TagInt2 = 0;
                this.rcmbPartyLedger.ReadOnlyMode = true;

                txtRemarks.Text = "";
                txtRemarks.ReadOnly = true;

                // The RCM flag is cleared through SetRCMApplicable before the checkbox is
                // disabled, so the form does not show a stale RCM state.
                this.SetRCMApplicable(false);

                chkRCMApplicable.Enabled = false;

                // Both grids are emptied, made read-only and painted with the theme's read-only
                // row colour.
                dgvProducts.Rows.Clear();
                dgvProducts.ReadOnly = true;
                dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                dgvfiAdditionalData.ReadOnly = true;

                dgvTermDetails.Rows.Clear();
                dgvTermDetails.ReadOnly = true;
                dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

                gbRCMProvision.Visible = false;
                this.numRCMAmount.Text = "0.00";

                gbRoundOff.Visible = false;
                this.numRoundOffAmount.Text = "0.00";

                // Show-Hide control according to docu no selection
                dgvProducts.RowHeadersVisible = false;
                dgvTermDetails.RowHeadersVisible = false;

                // The product info panel returns to "-" values, and the location, group, category
                // and batch details are hidden.
                lblInfoProdNameVal.Text = "-";
                lblInfoStoreLevel.Text = "Location b/d";
                lblInfoStoreLevel.Visible = false;
                lblInfoStoreVal.Text = "-";
                lblInfoStoreVal.Visible = false;
                lblInfoGroupNameLabel.Visible = false;
                lblInfoGroupVal.Visible = false;
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryNameLabel.Visible = false;
                lblInfoCategoryVal.Text = "-";
                lblInfoCategoryVal.Visible = false;
                dgvBatchInfo.Visible = false;

                lblDocUID.Text = "";

                lblQtyTotal.Text = "0.000";
                lblProdValueTotal.Text = "0.00";
                lblDiscountTotalAmount.Text = "0.00";
                lblTermTotalAmount.Text = "0.00";
                // The term total field is zeroed together with its label so the two stay in step.
                _dGridTermTotal = 0;
                lblNetBalanceAmount.Text = "0.00";

                dgvJournalView.Rows.Clear();
                // The columns of the additional-data grid are removed, not just its rows.
                dgvfiAdditionalData.Columns.Clear();
                tbpAdditional.Tag = 0;

                lblNetBalanceAmount.Tag = 0;

                // Save is disabled because nothing is being edited. Form-mode colouring is applied
                // last, after all the controls have been set.
                FormUtil.SetEnableVisible(false,
                    cmdSave, cmdSavePrint);
                SetControlColorByFormMode(FormMode.ReadRecord);
            }
            catch (Exception ex)
            {
                // The log text is the exception message, plus the inner exception's message on a
                // new line when present. Method and class names come from reflection. No message
                // box is shown here.
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrMsg.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the bill in the given direction from the current one. bolShowMessageBox decides
        /// whether warnings and errors reach the user. TryParse leaves 0 when txtDocNo is empty or
        /// not numeric, so MoveNext from an empty form returns the first bill with iShowID &gt; 0.
        /// </summary>
        private void NavigateRecord(RecordNavigation Rec, bool bolShowMessageBox)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                long lSelectedShowID = 0;
                long.TryParse(txtDocNo.Text, out lSelectedShowID);

                string sQuery;
                // Marks queries that do not need a current record to find a row (first,
                // next-or-last, last). Only when one of these returns nothing are there no bills
                // at all, so only then is the form's number cleared and edit/delete disabled.
                bool bolStraightSelect = false;

                if (Rec == RecordNavigation.MoveFirst)
                {
                    // The first row by iShowID is position 1, so SL is fixed at 1. TOTAL counts
                    // every DOC_DATA row.
                    sQuery = "SELECT TOP 1 *, 1 AS SL, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM DOC_DATA ORDER BY iShowID";
                    bolStraightSelect = true;
                }
                else if (Rec == RecordNavigation.MoveNext)
                {
                    // ROW_NUMBER is computed in the inner query before the WHERE filter, so SL
                    // stays the absolute position. For show IDs 5, 8 and 12 with 8 current, this
                    // returns 12 as "3 of 3".
                    sQuery = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                                 " FROM ( " +
                                            "SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA" +
                                        ") TT " +
                             "WHERE iShowID > " + lSelectedShowID.ToString() + " ORDER BY iShowID";
                }
                else if (Rec == RecordNavigation.MovePrevious)
                {
                    // Mirror of MoveNext in descending order, giving the nearest smaller ID. For
                    // 5, 8 and 12 with 8 current, it returns 5 with SL 1.
                    sQuery = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                                 " FROM ( " +
                                            "SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA" +
                                        ") TT " +
                             "WHERE iShowID < " + lSelectedShowID.ToString() + " ORDER BY iShowID DESC";
                }
                else if (Rec == RecordNavigation.MoveNextOrLast)
                {
                    // Unions the next bill after the current one with the last bill, and the outer
                    // ascending TOP 1 takes the next bill when one exists. With 5 current it
                    // returns 8. With 12 current, only 12 comes back, and the equality check below
                    // skips the reload. UNION also merges the duplicate when next and last are the
                    // same row.
                    sQuery = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                                 " FROM ( " +
                                            "SELECT * FROM ( SELECT TOP 1 * " +
                                            "FROM ( " +
                                                      "SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA" +
                                                  ") NX " +
                                            "WHERE iShowID > " + lSelectedShowID.ToString() + " ORDER BY iShowID ) NX1 " +
                                            "UNION " +
                                             "SELECT * FROM ( SELECT TOP 1 *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA ORDER BY iShowID DESC ) LS" +
                                        " ) TT ORDER BY iShowID";
                    bolStraightSelect = true;
                }
                else
                {
                    // Last record: the highest iShowID, whose ROW_NUMBER equals the total count.
                    sQuery = "SELECT TOP 1 *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " +
                                 " FROM ( " +
                                            "SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA" +
                                        ") TT ORDER BY iShowID DESC";
                    bolStraightSelect = true;
                }

                // The direction query refers to DOC_DATA, which exists only once the WITH clause
                // is prefixed.
                sQuery = this.GetDocNevigationDataSQL(sQuery);

                DataTable dt = null;
                // The connection is disposed once the table is loaded; the DataTable is used after
                // the using block.
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sQuery, true);
                }
                if (dt == null || dt.Rows.Count == 0)
                {
                    if (bolStraightSelect == true)
                    {
                        lblNavigation.Text = "No Record Found";
                        txtDocNo.Text = "";
                        txtDocNo.Tag = null;
                        lblDocIDDisplay.Text = "";
                        FormUtil.SetEnableVisible(false,
                            cmdEdit, cmdDelete);
                    }
                    // A current show ID above 0 means a bill is displayed, so the warning says the
                    // end has been reached in this direction rather than that nothing exists.
                    if (bolShowMessageBox == true)
                    {
                        if (lSelectedShowID > 0)
                        {
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        }
                        else
                        {
                            Msg.ShowWarning("No record found to navigate");
                        }
                    }
                    return;
                }

                long lTempTT = Convert.ToInt64(dt.Rows[0]["iShowID"]);
                // The query returned the bill already shown, for example MoveNextOrLast on the
                // last bill, so nothing is reloaded.
                if (lSelectedShowID == lTempTT)
                {
                    if (bolShowMessageBox == true)
                    {
                        if (lSelectedShowID > 0)
                        {
                            Msg.ShowWarning("No more record found to navigate in the current direction");
                        }
                        else
                        {
                            Msg.ShowWarning("No record found to navigate");
                        }
                    }
                    return;
                }
                this.SetReadModeData(dt);
                // Shows position and count, e.g. "3 of 3", from the SL and TOTAL columns of the
                // single row.
                lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                // Errors are shown only when messages are allowed, but they are always logged.
                if (bolShowMessageBox == true)
                {
                    Msg.ShowError(ex.Message);
                }
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrMsg.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

        }

        /// <summary>
        /// Returns the given SELECT preceded by a WITH clause naming DOC_DATA, one row per purchase
        /// bill with its ledger names. The passed text must be a single statement that reads
        /// DOC_DATA, since it is appended right after the closing parenthesis.
        /// </summary>
        private string GetDocNevigationDataSQL(string sSelectQuery)
        {
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("WITH DOC_DATA AS ");
            sbQuery.AppendLine("(");
            sbQuery.AppendLine("SELECT PB.iDocNo,");
            sbQuery.AppendLine("       PB.iShowID,");
            sbQuery.AppendLine("       PB.dteDocDate,");
            sbQuery.AppendLine("       PB.vRefNo,");
            sbQuery.AppendLine("       PB.dteRefDate,");
            sbQuery.AppendLine("       PB.iDRLedgerID,");
            sbQuery.AppendLine("       GLPurDR.vLedgerName AS vPurDRLedger,");
            sbQuery.AppendLine("       PB.iPartyID,");
            sbQuery.AppendLine("       GLParty.vContactName AS vPartyFullName,");
            sbQuery.AppendLine("       PB.iCRLedgerID,");
            sbQuery.AppendLine("       GLPurCR.vLedgerName AS vPurCRLedger,");
            sbQuery.AppendLine("       PLT.vTypeName AS vPartyLedgerType,");
            sbQuery.AppendLine("       PB.dteDueDate,");
            sbQuery.AppendLine("       PB.vFormType,");
            sbQuery.AppendLine("       PB.vRemarks,");
            sbQuery.AppendLine("       PB.iLocationID,");
            sbQuery.AppendLine("       PB.iAgentID,");
            sbQuery.AppendLine("       PB.dTotalProductValue,");
            sbQuery.AppendLine("       PB.dDiscountTotal,");
            sbQuery.AppendLine("       PB.dTaxTotal,");
            sbQuery.AppendLine("       PB.dTermTotal,");
            sbQuery.AppendLine("       PB.dNetBalance,");
            sbQuery.AppendLine("       PB.bolInclusiveTax,");
            sbQuery.AppendLine("       PB.vGSTInvoiceType,");
            sbQuery.AppendLine("       PB.vGSTPoS,");
            sbQuery.AppendLine("       PB.bolRegisteredParty,");
            sbQuery.AppendLine("       PB.vFilingStatus,");
            // The reserved tag columns are aliased so readers of the row see them as the RCM and
            // composite-bill flags.
            sbQuery.AppendLine("       PB.bolResvTag1 AS bolRCMApplicable,");
            sbQuery.AppendLine("       PB.bolResvTag2 AS bolCompositeBill,");
            // A bill with no stored user ID is reported as N'Administrator'.
            sbQuery.AppendLine("       ISNULL(PB.vUserID, N'Administrator') AS vUserID");
            sbQuery.AppendLine("FROM GLedger AS GLPurCR");
            // The inner joins on the credit ledger and its ledger type drop any bill whose credit
            // ledger or type row is missing. Such a bill is left out of both navigation and TOTAL.
            // The party and debit ledgers use left joins, so a missing one only yields NULL names.
            sbQuery.AppendLine("     INNER JOIN PurchaseBill AS PB ON GLPurCR.iLedgerID = PB.iCRLedgerID");
            sbQuery.AppendLine("     INNER JOIN LedgerType AS PLT ON GLPurCR.iLedgerTypeID = PLT.iLedgerTypeID");
            sbQuery.AppendLine("     LEFT OUTER JOIN GLedger AS GLParty ON PB.iPartyID = GLParty.iLedgerID");
            sbQuery.AppendLine("     LEFT OUTER JOIN GLedger AS GLPurDR ON PB.iDRLedgerID = GLPurDR.iLedgerID");
            sbQuery.AppendLine(")");
            sbQuery.AppendLine(sSelectQuery);
            return sbQuery.ToString();
        }
    }
}
