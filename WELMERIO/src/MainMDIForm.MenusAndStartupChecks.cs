/*
 * Handles the main MDI window's menu clicks and the checks it runs when a company is opened. Most
 * menu handlers record the clicked item with UpdateRecentMenuList and then open a child form
 * through ShowChild. A few first ask for an option or a date range, or launch an external
 * executable with arguments built by OSUtil.GetFormattedArgument. Startup helpers pick background
 * colors, build the window title, start a background worker for running-balance updates and prompt
 * when a backup is overdue. The license section uses the edition, the license setting, a registry
 * key and the host topology to decide which company menus stay enabled and visible, and it can put
 * the program into its invalid-license state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;

using WELMERIO.Shared.Encryption;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Shared.Assets;

using WELMERIO.Core.Util;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.License;
using WELMERIO.CReports.FinalAccount;

using WELMERIO.Module.POS;
using WELMERIO.Module.FrontDesk;
using WELMERIO.Module.Restobar;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Forms
{
	public partial class MainMDIForm : FormExtended
	{
        /// <summary>
        /// Maps the text chosen in OptionSelectionDialog back to a DocumentType and opens
        /// ReserialDocNumberDialog modally for it. Each comparison must match its list entry
        /// exactly, so an entry renamed without its branch opens nothing. Cancelling the selection
        /// also opens nothing.
        /// </summary>
        private void mnuReserialDocShowID_Click(object sender, EventArgs e)
        {
            List<string> lstDocTypes = new List<string>(2);
            lstDocTypes.Add("Purchase Document");
            lstDocTypes.Add("Purchase Return Document");
            lstDocTypes.Add("Sale Document");
            lstDocTypes.Add("Sale Return Document");
            lstDocTypes.Add("Cash Book Document");
            OptionSelectionDialog dlg = new OptionSelectionDialog("Please select document type to reserial", lstDocTypes);
            // RetultOption holds the chosen entry's text, which is why the branches below compare
            // strings rather than indexes.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.RetultOption == "Purchase Document")
                {
                    ReserialDocNumberDialog frmReserial = new ReserialDocNumberDialog(DocumentType.Purchase);
                    frmReserial.ShowDialog(this);
                }
                else if (dlg.RetultOption == "Purchase Return Document")
                {
                    ReserialDocNumberDialog frmReserial = new ReserialDocNumberDialog(DocumentType.PurchaseReturn);
                    frmReserial.ShowDialog(this);
                }
                else if (dlg.RetultOption == "Sale Document")
                {
                    ReserialDocNumberDialog frmReserial = new ReserialDocNumberDialog(DocumentType.Sale);
                    frmReserial.ShowDialog(this);
                }
                else if (dlg.RetultOption == "Sale Return Document")
                {
                    ReserialDocNumberDialog frmReserial = new ReserialDocNumberDialog(DocumentType.SaleReturn);
                    frmReserial.ShowDialog(this);
                }
                else if (dlg.RetultOption == "Cash Book Document")
                {
                    ReserialDocNumberDialog frmReserial = new ReserialDocNumberDialog(DocumentType.CashBook);
                    frmReserial.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Opens the removal dialog modally, owned by the main form, and is not added to the
        /// recent-menu list.
        /// </summary>
        private void mnuRemoveOrphanProducts_Click(object sender, EventArgs e)
        {
            OrphanProductRemovalDialog frmRemoval = new OrphanProductRemovalDialog();
            frmRemoval.ShowDialog(this);
        }

		private void mnuDebugLogWindow_Click(object sender, EventArgs e)
		{
            Program.ShowDebugLogWindow();
		}

		private void mnuOptions_Click(object sender, EventArgs e)
		{
			AppOptionsDialog dlgOptions = new AppOptionsDialog();
			dlgOptions.ShowDialog(this);
		}

        /// <summary>
        /// Launches an add-on tool whose path is stored in the menu item's Tag. A Tag ending in
        /// "#Modal" marks a modal tool: the six-character suffix is cut off, so "Tool.exe#Modal"
        /// becomes "Tool.exe", and the main form is reactivated in finally once ExecuteFile
        /// returns. Both kinds receive a tick-count value, the settings database name, the current
        /// user ID and the connection settings file path.
        /// </summary>
        private void mnuAddOnToolItems_Click(object sender, EventArgs e)
        {
            bool ModalActivationRequired = false;
            try
            {
                // A null Tag or a sender that is not a ToolStripMenuItem throws here, and the
                // catch below reports the message.
                string sFilePath = ((ToolStripMenuItem)sender).Tag.ToString();
                ModalActivationRequired = sFilePath.EndsWith("#Modal");
                if (ModalActivationRequired)
                {
                    sFilePath = sFilePath.Substring(0, sFilePath.Length - 6);
                    string sArgument = OSUtil.GetFormattedArgument(Environment.TickCount.ToString(), DBH.OverwrittenSettingDBName, Program.CurrentUser.UserID, Program.ConnectionSettingXMLFilePath);
                    OSUtil.ExecuteFile(sFilePath, sArgument, true, Program.Path, true);
                }
                else
                {
                    string sArgument = OSUtil.GetFormattedArgument(Environment.TickCount.ToString(), DBH.OverwrittenSettingDBName, Program.CurrentUser.UserID, Program.ConnectionSettingXMLFilePath);
                    // Non-modal tools get the same arguments plus an explicit Normal window style,
                    // and the main form is not reactivated for them afterwards.
                    OSUtil.ExecuteFile(sFilePath, sArgument, true, Program.Path, true, ProcessWindowStyle.Normal);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                // ModalActivationRequired is set before the launch, so the form is still
                // reactivated when a modal launch throws.
                if (ModalActivationRequired)
                {
                    Activate();
                }
            }
        }
        /// <summary>
        /// With product batches enabled, the user picks between by-product and by-batch entry.
        /// Otherwise the by-product form opens directly. Cancelling the choice opens nothing, but
        /// the menu item is already in the recent list by then.
        /// </summary>
        private void mnuProductOpeningBalance_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuProductOpeningBalance);
            if (CachedCompanySetting.Default.ProductBatchEnabled)
            {
                List<string> lstOptions = new List<string>(2);
                lstOptions.Add("Product Opening Balance by Product");
                lstOptions.Add("Product Opening Balance by Batch");
                OptionSelectionDialog osd = new OptionSelectionDialog("Please select the opening balance type", lstOptions);
                if (osd.ShowDialog() == DialogResult.OK)
                {
                    if(osd.RetultOption=="Product Opening Balance by Product")
                    {
                        Form frmByProduct = new ProductOpeningByProduct();
                        ShowChild(frmByProduct);
                    }
                    else if (osd.RetultOption == "Product Opening Balance by Batch")
                    {
                        Form frmByBatch = new ProductOpeningByBatch();
                        ShowChild(frmByBatch);
                    }
                }
                
            }
            else
            {
                Form frmByProduct = new ProductOpeningByProduct();
                ShowChild(frmByProduct);
            }
        }

        private void mnuBalanceRefreshFromPreviousYear_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuBalanceRefreshFromPreviousYear);
            Form frm = new OpeningRefreshFromPreviousYearDialog();
            ShowChild(frm);
        }
        private void mnuChangeProductsGroup_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuChangeProductsGroup);
            Form frm = new ProductGroupBulkChange();
            ShowChild(frm);
        }
        private void mnuChangeProductsCategory_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuChangeProductsCategory);
            Form frm = new ProductCategoryBulkChange();
            ShowChild(frm);
        }

        private void mnuPurchaseReturn_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuPurchaseReturn);
			Form frm = new WELMERIO.Forms.Transaction.PurchaseReturnDoc();
			ShowChild(frm);
		}
		private void mnuLedgerQuery_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuLedgerQuery);
			Form frm = new LedgerQuery();
			ShowChild(frm);
		}
		private void mnuDebtorLedgers_Click(object sender, EventArgs e)
		{
            UpdateRecentMenuList(mnuDebtorLedgers);
            // The DrillFor value selects debtor ledgers and also forms the caption, so
            // DrillFor.Debtor gives "Query for Debtor Ledgers".
            PartyQuery.DrillFor drilling = PartyQuery.DrillFor.Debtor;
            Form frm = new PartyQuery(drilling);
            ShowChild(frm, "Query for " + drilling.ToString() + " Ledgers");
		}
		private void mnuCreditorLedgers_Click(object sender, EventArgs e)
		{
            UpdateRecentMenuList(mnuCreditorLedgers);
            // Same as the debtor handler with DrillFor.Creditor, giving the caption "Query for
            // Creditor Ledgers".
            PartyQuery.DrillFor drilling = PartyQuery.DrillFor.Creditor;
            Form frm = new PartyQuery(drilling);
            ShowChild(frm,"Query for " + drilling.ToString() + " Ledgers");
		}
		private void mnuStockQueryMultiViewDrillableFullVirtualized_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuStockQueryMultiViewDrillableFullVirtualized);
			Form frm = new StockQueryVirtualization();
			ShowChild(frm);
		}
		private void mnuStockQueryMultiViewDrillableVirtualizedByLocation_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuStockQueryMultiViewDrillableVirtualizedByLocation);
			Form frm = new StockQueryWithLocationVirtualized();
			ShowChild(frm);
		}
        private void mnuStockQuerySizeByCategoryGroupMRP_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuStockQuerySizeByCategoryGroupMRP);
            Form frm = new StockQuerySizeByCategoryGroupMRP();
            ShowChild(frm);
        }
		private void mnuProductHistory_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuProductHistory);
			Form frm = new ProductHistory();
			ShowChild(frm);
		}
		private void mnuTrialBalance_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuTrialBalance);
			Form frm = new TrialBalance();
			ShowChild(frm);
		}

		/// <summary>
		/// The BETA menu opens the virtualized trial balance, while mnuTrialBalance opens the plain
		/// TrialBalance form.
		/// </summary>
		private void mnuTrialBalanceBETA_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuTrialBalanceBETA);
			Form frm = new TrialBalanceVirtualized();
			ShowChild(frm);
		}

        /// <summary>
        /// The range defaults to the first and last dates of the current financial year, and the
        /// user may change both.
        /// </summary>
        private void mnuTrialBalanceWithDateRange_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuTrialBalanceWithDateRange);
            DateTime fromDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            DateTime toDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
            using (DateRangeDialogBox drbDlg = new DateRangeDialogBox("Enter Trial Date Range", "Start Date", "End Date",fromDate,toDate))
            {
                // Cancelling returns before any form is created, after the menu item has already
                // been recorded as recent.
                if (drbDlg.ShowDialog() != DialogResult.OK)
                    return;
                // The chosen dates are copied out before the using block disposes the dialog.
                fromDate = drbDlg.SelectedDate1;
                toDate = drbDlg.SelectedDate2;
            }
            Form frm = new TrialBalanceWithDateRange(fromDate,toDate);
            ShowChild(frm);
        }
		private void mnuBalanceSheet_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuBalanceSheet);
			Form frm = new BalanceSheet();
			ShowChild(frm);
		}
        private void mnuGSTR1_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuGSTR1);
            Form frm = new GSTR1Query();
            ShowChild(frm);
        }
        private void mnuGSTR2_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuGSTR2);
            Form frm = new GSTR2Query();
            ShowChild(frm);
        }
        private void mnuGSTR4_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuGSTR4);
            Form frm = new GSTR4Query();
            ShowChild(frm);
        }
        private void mnuAuditQuery_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuAuditQuery);
			Form frm = new AuditTrailQuery();
			ShowChild(frm);
		}
		private void mnuTradingAccount_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuTradingAccount);
			Form frm = new TradingAccount();
			ShowChild(frm);
		}
		/// <summary>
		/// The final account menu opens TradingProfitLossAccount, the combined trading and profit
		/// and loss form.
		/// </summary>
		private void mnuFinalAccount_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuFinalAccount);
			Form frm = new TradingProfitLossAccount();
			ShowChild(frm);
		}
		private void mnuSaleReturnDoc_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuSaleReturnDoc);
			Form frm = new WELMERIO.Forms.Transaction.SaleReturnDoc();
			ShowChild(frm);
		}
		private void mnuJournalVoucher_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuJournalVoucher);
			Form frm = new WELMERIO.Forms.Transaction.JournalVoucher();
			ShowChild(frm);
		}
		private void mnuDebitNote_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuDebitNote);
			Form frm = new WELMERIO.Forms.Transaction.DebitNoteVoucher();
			ShowChild(frm);
		}
		private void mnuCreditNote_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuCreditNote);
			Form frm = new WELMERIO.Forms.Transaction.CreditNoteVoucher();
			ShowChild(frm);
		}
		private void mnuIssueVoucher_Click(object sender, EventArgs e)
		{
			UpdateRecentMenuList(mnuIssueVoucher);
			Form frm = new WELMERIO.Forms.Transaction.StockIssueVoucher();
			ShowChild(frm);
		}
        /// <summary>
        /// Each Window menu layout item passes its matching MdiLayout to LayoutMdi.
        /// </summary>
        private void mnuWinCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void mnuWinTileVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void mnuWinTileHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        /// ArrangeIcons only repositions minimized MDI children and leaves open ones where they
        /// are.
        /// </summary>
        private void mnuWinArrangeIcons_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

		private void mnuWinCloseAll_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array, so closing children during the loop does not disturb
            // the iteration. A child that cancels its own FormClosing stays open.
            foreach (Form child in MdiChildren)
            {
                child.Close();
            }
        }
		/// <summary>
		/// Recent-menu entries keep the source menu item in their Tag, so clicking an entry replays
		/// that item's click. Any exception, including one from a missing or wrong-typed Tag, is
		/// ignored here.
		/// </summary>
		private void mnuRecentMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				((ToolStripMenuItem)(((ToolStripMenuItem)sender).Tag)).PerformClick();
			}
			catch { }
		}

		private void mnuCtxToolbarCustomize_Click(object sender, EventArgs e)
		{
			CustomizeToolsDialog frmCustomize = new CustomizeToolsDialog();
			// The command panel tools are rebuilt only when the customize dialog returns OK.
			if (frmCustomize.ShowDialog(this) == DialogResult.OK)
			{
				InitCommandPanelTools();
			}
		}
        private void mnuCtxToolbarHide_Click(object sender, EventArgs e)
		{
			// Hides the panel by clicking mnuShowHideCommandPanel, so whatever that item's handler
			// does also runs here.
			mnuShowHideCommandPanel.PerformClick();
		}
		private void mnuCtxToolbarDockLocation_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any text other than the three named entries docks the toolbar to the right.
			switch (mnuCtxToolbarDockLocation.Text)
			{
				case "Dock Top":
					tsToolbar.Dock = DockStyle.Top;
					break;
				case "Dock Bottom":
					tsToolbar.Dock = DockStyle.Bottom;
					break;
				case "Dock Left":
					tsToolbar.Dock = DockStyle.Left;
					break;
				default:
					tsToolbar.Dock = DockStyle.Right;
					break;
			}
			// The displayed text is saved, not the DockStyle, so a stored value must match one of
			// these strings to restore the same dock side.
			PreferenceSetting.Default.ToolbarDockLocation = mnuCtxToolbarDockLocation.Text;
		}
		private void mnuCtxToolbarIconStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateToolbarIconStyle();
		}

		/// <summary>
		/// Shows the label's tooltip near the mouse. The screen position is converted to
		/// statusStrip client coordinates and shifted 10 pixels left and 50 pixels up, then the tip
		/// is displayed for 5000 ms.
		/// </summary>
		private void StatusLabelMouseHover(object sender, EventArgs e)
		{
			ToolStripStatusLabel tsl = sender as ToolStripStatusLabel;
			Point p = new Point(Control.MousePosition.X, Control.MousePosition.Y);
			p = statusStrip.PointToClient(p);
			p.X -= 10; p.Y -= 50;
			tltipMain.Show(tsl.ToolTipText, statusStrip, p, 5000);
		}

        /// <summary>
        /// Builds a per-host registry section for the company MRU list. Backslashes and slashes in
        /// the host become '@' and the result is upper-cased, so host "srv\sqlexpress" gives Name +
        /// "\CompanyMRU\SRV@SQLEXPRESS" and the host cannot add extra key levels.
        /// </summary>
        string GetRecentCompanyMRURegSectionName()
        {
            string strHost = Program.DBHost.Replace('\\', '@').Replace('/', '@').ToUpper();
            return this.Name + "\\CompanyMRU\\" + strHost;
        }

        void InitBackgroudModeWithPaintColors()
        {
            // Before user settings are loaded, fixed colors are used with the gradient mode.
            if (Core.SettingProvider.UserSetting.IsSettingInitialized()){
                _primaryScreenBackgroundMode = PreferenceSetting.Default.PrimaryScreenBackgroundMode;
                _colrBackground1 = PreferenceSetting.Default.PrimaryScreenBackgroundColor;
                _colrBackground2 = PreferenceSetting.Default.PrimaryScreenBackgroundSecondColor;
                // The bottom paint uses the second color only in gradient mode. In any other mode
                // it repeats the primary color.
                _colrBottomPaint = (PreferenceSetting.Default.PrimaryScreenBackgroundMode == BackgroundMode.GradientColor ?
                    PreferenceSetting.Default.PrimaryScreenBackgroundSecondColor : PreferenceSetting.Default.PrimaryScreenBackgroundColor);
            } else {
                _primaryScreenBackgroundMode = BackgroundMode.GradientColor;
                _colrBackground1 = Color.DodgerBlue;
                _colrBackground2 = Color.White;
                // In the fallback the bottom paint matches the first gradient color, DodgerBlue.
                _colrBottomPaint = _colrBackground1;
            }
        }
        /// <summary>
        /// Produces "T ~ A [N] [Y]" for program title T, company alias A, company name N and
        /// financial year Y. It reads CachedCompanySetting, so it reflects whichever company that
        /// setting currently holds.
        /// </summary>
        string GetMDITitleAfterCompanyInit()
        {
            return string.Format("{0} ~ {1} [{2}] [{3}]", Program.Title,
                    CachedCompanySetting.Default.CompanyAlias,
                    CachedCompanySetting.Default.CompanyName,
                    CachedCompanySetting.Default.CurrentFinancialYear);
        }

        void ShowRunningBalanceUpdateNotification()
        {
            // Returning while the worker is busy keeps RunWorkerAsync from being called a second
            // time, which BackgroundWorker rejects while it is running.
            if (bgwRunningBalanceUpdateStatus.IsBusy)
            {
                return;
            }

            if (DBOperation.RunningBalanceUpdateCount > 0)
            {
                // The top-only loading dialog is shown here and passed to the worker as its
                // argument, so the worker's handlers can reach it.
                LoadingDialog lpdlg = new LoadingDialog(LoadingDialog.LoadingAction.OnlyDisplayTop, "Updating Running Balance...");
                lpdlg.Show();
                bgwRunningBalanceUpdateStatus.RunWorkerAsync(lpdlg);
            }
        }

        /// <summary>
        /// Prompts when the last backup is older than the notification frequency or when
        /// iBackupOldDay is negative. With a frequency of 7, an age of 8 prompts and an age of 7
        /// does not. A frequency of 1 words the message as "today". The whole check is skipped when
        /// a debugger is attached.
        /// </summary>
        void CheckAskDoIfBackupRequired(string sSelectedDBName,
            int iBackupOldDay, int iBackupNotificationFrequencyDay)
        {
            if (Debugger.IsAttached)
            {
                return;
            }
            if (iBackupOldDay < 0 || iBackupOldDay > iBackupNotificationFrequencyDay)
            {
                bool performBackup = false;
                string sMessagePart = iBackupNotificationFrequencyDay == 1 ? "today" : "in last " + iBackupNotificationFrequencyDay + " days";
                // Only a local host offers to run DBBackup.exe. A remote host only gets a warning
                // to ask the server administrator.
                if (Program.DBHostTopology == Topology.Local)
                {
                    DialogResult dlgResult = Msg.AskQuestion("The selected company database has not been backed up "
                        + sMessagePart + "\r\n\r\nWould you like to backup it now?",
                        MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2);
                    // Yes is the only answer that starts a backup. No, Cancel and the default
                    // second button all skip it.
                    if (dlgResult == DialogResult.Yes)
                    {
                        performBackup = true;
                    }
                }
                else
                {
                    Msg.ShowWarning("The selected company database has not been backed up " + sMessagePart
                        + "\r\n\r\nPlease ask your database server administrator to backup it now");
                }

                if (performBackup)
                {
                    try
                    {
                        // DBBackup.exe receives the database name, "0", an empty quoted string and
                        // the connection settings path. The form is reactivated afterwards even if
                        // the launch throws.
                        string sArgument = OSUtil.GetFormattedArgument(sSelectedDBName, "0", "\"\"", Program.ConnectionSettingXMLFilePath);
                        OSUtil.ExecuteFile(Path.Combine(Program.Path, "DBBackup.exe"), sArgument, true, Program.Path, true);
                    }
                    catch (Exception ex)
                    {
                        Msg.ShowError(ex.Message);
                    }
                    finally
                    {
                        Activate();
                    }
                }
            }
        }


        #region License Implementation

        /// <summary>
        /// Warns only for a valid, time-limited license, since a DayLimit of 0 skips the date
        /// checks here and in PerformLicenseCheck.
        /// </summary>
        void ShowTrialIntimationIfApplicable()
        {
            if (!Program.IsLicenseValid || LicenseSetting.Default.DayLimit==0)
            {
                return;
            }

            // Remaining days run from today to KeyDate plus DayLimit. With KeyDate on day 1 and
            // DayLimit 30 the end is day 31, so day 24 gives 7 days, day 30 gives the "tomorrow"
            // message and day 31 gives the "today" message. Negative values and values above 7
            // show nothing.
            int iRemainingDays = (LicenseSetting.Default.KeyDate.AddDays(LicenseSetting.Default.DayLimit) - DateTime.Today).Days;

            if (iRemainingDays == 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Your trial license will expire at 11:59 PM today");
                sb.AppendLine("");
                sb.AppendLine("You may use the About WELMERIO option under Help menu to upgrade your license");
                Msg.ShowWarning(sb.ToString());
            }
            else if (iRemainingDays == 1)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Your trial license is expiring tomorrow");
                sb.AppendLine("");
                sb.AppendLine("You may use the About WELMERIO option under Help menu to upgrade your license");
                Msg.ShowWarning(sb.ToString());
            }
            else if (iRemainingDays > 1 && iRemainingDays <= 7)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Your trial license is expiring in {0} days", iRemainingDays);
                // AppendFormat adds no newline, so this AppendLine("\r\n") ends the first line and
                // adds the blank line in one call.
                sb.AppendLine("\r\n");
                sb.AppendLine("You may use the About WELMERIO option under Help menu to upgrade your license");
                Msg.ShowWarning(sb.ToString());
            }
        }

        /// <summary>
        /// Decides what the program may do under the current license, starting from edition
        /// defaults. Create and backup/restore are allowed for every edition except FrontDesk,
        /// delete only for Standard and All, and company selection always. The finally block
        /// applies these flags to the company menus on every exit, including early returns and
        /// exceptions, so each branch only has to set the flags before leaving.
        /// </summary>
        void PerformLicenseCheck()
        {
            Edition appEdition = LicenseSetting.Default.AppEdition;
            bool create = !(appEdition == Edition.FrontDesk);
            bool delete = (appEdition == Edition.Standard || appEdition == Edition.All);
            bool backupRestore = !(appEdition == Edition.FrontDesk);
            bool selectCompany = true;
            try
            {
                // Clears the invalid state first so a repeated check starts clean. Each failing
                // branch below sets it again.
                Program.SetProgramInvalidLicenseState(false);
                // True means the stored license needs activation. That happens with an empty
                // activation code or product ID, a code that fails RLicense validation, an
                // unparsed key, or, for a time-limited key, a date before KeyDate or after KeyDate
                // plus DayLimit. With KeyDate on day 1 and DayLimit 30, day 31 still passes and
                // day 32 fails.
                bool bLicenseValidation =
                    (LicenseSetting.Default.ActivationCode.Length == 0
                    || LicenseSetting.Default.ProductID.Length == 0
                    || !RLicense.ValidateActivationCode(LicenseSetting.Default.ProductID, LicenseSetting.Default.ActivationCode)
                    || !LicenseSetting.Default.LicenseKeyParseSuccessful
                    || (LicenseSetting.Default.DayLimit > 0 && (DateTime.Today < LicenseSetting.Default.KeyDate)
                        || ((LicenseSetting.Default.DayLimit > 0) && (LicenseSetting.Default.KeyDate.AddDays(LicenseSetting.Default.DayLimit) < DateTime.Today))));

                // The activation dialog appears only when validation failed. If it is cancelled or
                // still yields no usable key, the program runs in the invalid-license state, and
                // finally still applies the edition defaults.
                if (bLicenseValidation && !ShowActivationDialog())
                {
                    Program.SetProgramInvalidLicenseState(true);
                    Msg.ShowWarning("Activation process is incomplete\r\n\r\nThe program will continue in Read Only Transaction Mode unless\r\nyou acquire a license key for your company");
                    return;
                }

                if (LicenseSetting.Default.MultiUser)
                {
                    // A multi-user license on a local host passes if the server registry key
                    // matches the activation code or activation then succeeds. After that the
                    // activation menu and online info are hidden and the Basic edition check runs.
                    if (Program.DBHostTopology == Topology.Local)
                    {
                        if (!ValidateServerLicense())
                        {
                            if (!ShowActivationDialog())
                            {
                                Program.SetProgramInvalidLicenseState(true);
                                Msg.ShowWarning("Activation process is incomplete\r\n\r\nThe program will continue in Read Only Transaction Mode unless\r\nyou acquire a demo license key for your company");
                                return;
                            }
                        }
                        mnuActivateLicense.Visible = false;
                        tssOnlineInfo.Visible = false;

                        create = !(appEdition == Edition.FrontDesk);
                        delete = (appEdition == Edition.Standard || appEdition == Edition.All);
                        backupRestore = !(appEdition == Edition.FrontDesk);
                        selectCompany = true;
                        RegisterBasicCompanyWarning();
                        return;
                    }
                    else
                    {
                        // On a remote node, a multi-user license also needs a valid node
                        // privilege.
                        mnuActivateLicense.Visible = false;
                        tssOnlineInfo.Visible = false;

                        // Without the node privilege every company action is disabled, and the
                        // user may launch Activator.exe to request a node license.
                        if (!Program.IsNodePrivilegeValid)
                        {
                            Program.SetProgramInvalidLicenseState(true);
                            mnuSelectCompany.Enabled = false;

                            create = false; delete = false; selectCompany = false; backupRestore = false;

                            if (Msg.AskQuestion("The application cannot continue without a valid node license\r\n\r\nWould you like to request for a node license?",
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                // Activator.exe receives the connection settings path and a
                                // request keyword, and the form is reactivated once ExecuteFile
                                // returns.
                                OSUtil.ExecuteFile(Path.Combine(Program.Path, "Activator.exe"), OSUtil.GetFormattedArgument(Program.ConnectionSettingXMLFilePath, "NODELICENSEREQUEST"), true, Program.Path, true);
                                Activate();
                            }
                        }
                        else
                        {
                            create = !(appEdition == Edition.FrontDesk);
                            delete = (appEdition == Edition.Standard || appEdition == Edition.All);
                            backupRestore = !(appEdition == Edition.FrontDesk);
                            selectCompany = true;
                            RegisterBasicCompanyWarning();
                            return;
                        }
                    }
                }
                else
                {
                    // A single-user license on a local host goes through the same server-key and
                    // activation path as the multi-user local case.
                    if (Program.DBHostTopology == Topology.Local)
                    {
                        if (!ValidateServerLicense())
                        {
                            if (!ShowActivationDialog())
                            {
                                Program.SetProgramInvalidLicenseState(true);
                                Msg.ShowWarning("Activation process is incomplete\r\n\r\nThe program will continue in Read Only Transaction Mode unless\r\nyou acquire a demo license key for your company");
                                return;
                            }
                        }
                        mnuActivateLicense.Visible = false;
                        tssOnlineInfo.Visible = false;

                        create = !(appEdition == Edition.FrontDesk);
                        delete = (appEdition == Edition.Standard || appEdition == Edition.All);
                        backupRestore = !(appEdition == Edition.FrontDesk);
                        selectCompany = true;
                        RegisterBasicCompanyWarning();
                        return;
                    }
                    else
                    {
                        // A single-user license on a remote host always ends in the invalid state
                        // with every company action disabled, even when the key itself is valid.
                        mnuActivateLicense.Visible = false;
                        tssOnlineInfo.Visible = false;

                        Program.SetProgramInvalidLicenseState(true);
                        create = false; delete = false; selectCompany = false; backupRestore = false;

                        Msg.ShowWarning("Application cannot continue from remote node with single user license\r\n\r\nYou may require to upgrade the application with multi user license");
                    }
                }
            }
            finally
            {
                mnuCreateCompany.Enabled = create; mnuCreateCompany.Visible = create;
                mnuDeleteCompany.Enabled = delete; mnuDeleteCompany.Visible = delete;

                mnuRecentCompanies.Enabled = selectCompany;

                mnuCompanyBackupRestore.Enabled = backupRestore; mnuCompanyBackupRestore.Visible = backupRestore;
                ttsBackupRestore.Visible = backupRestore;
            }
        }

        /// <summary>
        /// The Basic edition binds to one company. While none is registered, the warning dialog
        /// repeats until the user either creates and loads a new company (Yes) or registers and
        /// loads an existing database (No). Any other result ends the loop without registering.
        /// </summary>
        void RegisterBasicCompanyWarning()
        {
            if (LicenseSetting.Default.AppEdition != Edition.Basic)
            {
                return;
            }

            if (LicenseSetting.Default.BasicEditionCompanyName.Length>0)
            {
                return;
            }

            using (BasicEditionWarning hDlg = new BasicEditionWarning())
            {
                bool bContinue = false;
                while (!bContinue)
                {
                    DialogResult resp = hDlg.ShowDialog();
                    if (resp == DialogResult.Yes)
                    {
                        bContinue = CreateLoadNewComapany();
                    }
                    else if (resp == DialogResult.No)
                    {
                        // An empty name means no database was picked, so the dialog shows again.
                        string sSelectedDBName = PrivateUtility.GetSelectedCompanyDatabaseName("Please select the company to Register");
                        if (sSelectedDBName.Length > 0)
                        {
                            bContinue = this.RegisterBasicCompanyFromExistingDatabase(sSelectedDBName);
                            if (bContinue)
                            {
                                // The current company is closed before the registered one is
                                // loaded. If loading fails, the company is closed again and the
                                // loop continues.
                                CloseCompany();
                                bContinue = LoadCompany(sSelectedDBName);
                                if (!bContinue)
                                {
                                    CloseCompany();
                                }
                            }
                        }
                    }
                    else
                    {
                        bContinue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads COMPANY_NAME and COMPANY_ID from the selected database's Settings table and
        /// registers them as the Basic edition company only when both are non-empty. A missing row
        /// leaves oValue null and the value empty. Errors are shown and logged and return false,
        /// and the DBH is disposed on every path.
        /// </summary>
        bool RegisterBasicCompanyFromExistingDatabase(string sSelectedDBName)
        {
            DBH hDBH = null;
            try
            {
                hDBH = new DBH(true, sSelectedDBName);
                string sCompanyName = String.Empty;
                string sCompanyID = String.Empty;
                object oValue = null;
                SqlCommand cmdSelect = new SqlCommand();
                cmdSelect.CommandText = "SELECT vValue FROM Settings WHERE vKey = 'COMPANY_NAME';";
                hDBH.ExecuteScalar(cmdSelect, true, out oValue);
                if (oValue != null)
                {
                    sCompanyName = oValue.ToString();
                }
                cmdSelect.CommandText = "SELECT vValue FROM Settings WHERE vKey = 'COMPANY_ID';";
                // The same command object is reused, and oValue is assigned again by this call, so
                // a null here means only that the COMPANY_ID row was not found.
                hDBH.ExecuteScalar(cmdSelect, true, out oValue);
                if (oValue != null)
                {
                    sCompanyID = oValue.ToString();
                }

                if (string.IsNullOrEmpty(sCompanyName))
                {
                    Msg.ShowError("Company name is invalid");
                }
                else if (string.IsNullOrEmpty(sCompanyID))
                {
                    Msg.ShowError("Company ID is invalid");
                }
                else
                {
                    LicenseSetting.Default.RegisterBasicEdition(sCompanyID, sCompanyName);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogException(ex);
                return false;
            }
            finally
            {
                if (hDBH != null)
                {
                    hDBH.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns true only when the dialog returns OK and, after the license setting is unloaded
        /// and reinitialized, an activation code exists and the key parses. Reloading makes these
        /// checks read the setting afresh instead of the earlier loaded values.
        /// </summary>
        bool ShowActivationDialog()
        {
            LicenseWarningDialog lwd = new LicenseWarningDialog();
            if (lwd.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }
            LicenseSetting.UnloadSetting();
            LicenseSetting.Default.InitSetting();
            if (LicenseSetting.Default.ActivationCode.Length == 0 || !LicenseSetting.Default.LicenseKeyParseSuccessful)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads VALIDATION_KEY from LocalMachine under the application company's WELMERIO\License
        /// path. It decrypts the key with REncDec2011.DecryptStringAES, using the trimmed,
        /// upper-cased machine name, and compares the result with the activation code. A missing
        /// key or any error returns false, and errors are also shown.
        /// </summary>
        bool ValidateServerLicense()
        {
            try
            {
                string reg_path = @"Software\" + System.Windows.Forms.Application.CompanyName + "\\WELMERIO\\License";
                int access = 0;
                string sKey = RegHandler.GetAppSetting(reg_path, false, "VALIDATION_KEY",
                    string.Empty, Microsoft.Win32.RegistryHive.LocalMachine, ref access).ToString();
                if (string.IsNullOrEmpty(sKey))
                {
                    return false;
                }
                // Because the machine name is part of decryption, a key read on a different
                // machine does not decrypt to the same value.
                string sCompDesignator = Environment.MachineName.Trim().ToUpper();
                sKey = REncDec2011.DecryptStringAES(sKey, sCompDesignator);
                return ((LicenseSetting.Default.ActivationCode == sKey));
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                return false;
            }
        }

        #endregion License Implementation
    }
}
