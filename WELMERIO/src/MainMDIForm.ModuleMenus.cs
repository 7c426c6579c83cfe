/*
 * Menu click handlers for the main MDI window: they open report viewers, master and transaction
 * forms, settings dialogs and the front desk, restaurant, bar and POS modules. Most handlers first
 * record the clicked menu in the recent-menu list. They then build a form and either hand it to
 * ShowChild, show it modally, or show it as a separate window. The front desk, restaurant and bar
 * handlers reuse a window that is already open, and they wire the module's events back to handlers
 * in this class. Through those events a module can bring the main window forward, open another
 * module through its menu item, open a sale document or ask for a party ledger to be created.
 * Report handlers catch any failure, tell the user, and log the outer and inner exception messages
 * with the handler and class names.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util.PrintSupport;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Forms.Transaction;
using WELMERIO.Module.FrontDesk;
using WELMERIO.Module.Restobar;
using WELMERIO.Module.POS;
using WELMERIO.Report.Crystal.FrontDesk;
using WELMERIO.Report.GSTReports;
using WELMERIO.Report.GSTReports.Services;
using WELMERIO.Report.Reconciliation.Service;
using WELMERIO.Report.TaxRegister.Services;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Main form to be loaded as MDI container of <see cref="FormExtended"/> child forms.
    /// </summary>
    public partial class MainMDIForm : FormExtended
    {
        /// <summary>
        /// Opens the HSN tax setup report on a new DBH. The connection lives only inside the using
        /// block, so it is disposed as soon as ShowReport returns or throws.
        /// </summary>
        private void mnuHSNTaxSetup_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            try
            {
                using (var DBH = new DBH())
                    (new GSTHSNReport()).ShowReport(DBH, this, "HSN Tax Setup Report");
            }
            catch (Exception ex)
            {
                // Any exception from creating the connection or the report lands here. The user
                // sees one generic warning, while the log keeps the details.
                Msg.ShowWarning("Report initialization failed!");
                // The log text starts with the outer message. When there is an inner exception,
                // its message follows on a new line, so a failure that wraps a connection error
                // logs both messages. Exceptions nested deeper than one level are not included.
                StringBuilder message = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    message.AppendLine();
                    message.AppendLine(ex.InnerException.Message);
                }
                // GetCurrentMethod is evaluated inside this handler, so the log records this
                // handler's name and the name of its declaring class.
                Program.LogEvent(message.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Follows the same pattern as the HSN setup report, showing GSTPurchaseSaleReport under
        /// the purchase/sale comparison title on its own short-lived DBH.
        /// </summary>
        private void mnuHSNPurcSaleCompare_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            try
            {
                using (var DBH = new DBH())
                    (new GSTPurchaseSaleReport()).ShowReport(DBH, this, "Purc / Sale Comparison Report");
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder message = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    message.AppendLine();
                    message.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(message.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Shows RenbeVoSaleTaxReconciliationReports under the sale reconciliation title. The
        /// connection lifetime and error handling match the GST report handlers above.
        /// </summary>
        private void mnuReportsSaleTaxReconciliation_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            try
            {
                using (var DBH = new DBH())
                    (new RenbeVoSaleTaxReconciliationReports()).ShowReport(DBH, this, "Sale Reconciliation Report");
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder message = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    message.AppendLine();
                    message.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(message.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Shows RenbeVoSaleTaxRegister under the title "Sale Tax Register". The connection is
        /// disposed after ShowReport, and failures are handled as in the other report handlers.
        /// </summary>
        private void mnuReportsPurchaseTaxReconciliation_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            try
            {
                using (var DBH = new DBH())
                    (new RenbeVoSaleTaxRegister()).ShowReport(DBH, this, "Sale Tax Register");
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder message = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    message.AppendLine();
                    message.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(message.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Starts the separate AdminReports executable from the "Admin Reports" folder under
        /// Program.Path and passes it the connection setting file and the current database name. It
        /// does not touch the recent-menu list, and it shows no message when it returns early.
        /// </summary>
        private void mnuOtherReports_Click(object sender, EventArgs e)
        {
            // Returns silently when no database name is set, or when the upper-cased name equals
            // Program.CatalogDatabaseName. The external tool is therefore started only against a
            // database other than the catalog.
            string databaseName = DBH.OverwrittenSettingDBName;
            if (String.IsNullOrEmpty(databaseName) || databaseName.ToUpper() == Program.CatalogDatabaseName)
                return;
            var adminReportsExe = new FileInfo(Path.Combine(Program.Path, "Admin Reports\\AdminReports.exe"));
            // If the executable is not on disk, the click does nothing.
            if (!adminReportsExe.Exists)
                return;
            string connectionSettingXmlFile;
            // When Program.ConnectionSettingXMLFilePath is empty, the handler falls back to
            // DBLibSettings.xml beside the program. Otherwise it passes the path currently held in
            // that property.
            if (String.IsNullOrEmpty(Program.ConnectionSettingXMLFilePath))
                connectionSettingXmlFile = Path.Combine(Program.Path, "DBLibSettings.xml");
            else
                connectionSettingXmlFile = Program.ConnectionSettingXMLFilePath;
            // as connection setting can be changed from user preference [either by select new setting or updating the existing setting]
            OSUtil.ExecuteFile(adminReportsExe.FullName, OSUtil.GetFormattedArgument(connectionSettingXmlFile, databaseName), true, adminReportsExe.FullName, true);
            // Brings the main window back to the front after the external process is started.
            Activate();
        }

        private void mnuAddOnReports_Click(object sender, EventArgs e)
        {
            // This call passes only sender, while the report handlers above pass an extra true.
            // The add-on report picker then opens as an MDI child through ShowChild.
            UpdateRecentMenuList(sender);
            var addOnReportSelection = new AddOnReportSelection();
            ShowChild(addOnReportSelection);
        }
        #region Sale Job Menu Handler
        /// <summary>
        /// Opens a new job receive document as a child form. Each click creates another instance,
        /// and no search is made for an open one.
        /// </summary>
        private void mnuJobReceiveDocument_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender);
            Form frm = new WELMERIO.Forms.Transaction.JobReceiveDoc();
            ShowChild(frm);
        }
        /// <summary>
        /// Opens a new job process document as a child form, in the same way as the job receive
        /// document.
        /// </summary>
        private void mnuJobProcessDocument_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender);
            Form frm = new WELMERIO.Forms.Transaction.JobProcessDoc();
            ShowChild(frm);
        } 
        #endregion
        /// <summary>
        /// Shows the party adjustment process modally, owned by this window. The recent-menu list
        /// is left unchanged.
        /// </summary>
        private void mnuPartyAdjustment_Click(object sender, EventArgs e)
        {
            Form frm = new PartyAdjustmentProcess();
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Starts the POS module for the current user. Its static events let POS bring this window
        /// forward and ask for a party ledger through Module_PartyLedgerCreateRequest.
        /// </summary>
        private void mnuPOS_Click(object sender, EventArgs e)
        {
            try
            {
                // Any earlier subscription is removed before adding, so the static events hold
                // one subscription each however many times POS is launched.
                GROSSPOS.POS_ActivateWELMERIOMainWindow -= new EventHandler(ModuleRequest_ActivateWELMERIOMainWindow);
                GROSSPOS.POS_PartyLedgerCreateRequest -= new PartyLedgerCreateRequest(Module_PartyLedgerCreateRequest);
                GROSSPOS.POS_ActivateWELMERIOMainWindow += new EventHandler(ModuleRequest_ActivateWELMERIOMainWindow);
                GROSSPOS.POS_PartyLedgerCreateRequest += new PartyLedgerCreateRequest(Module_PartyLedgerCreateRequest);
                // If subscribing or Execute throws, the exception message is shown as an error and
                // logged with a line naming the POS module.
                GROSSPOS.Execute(Program.CurrentUser);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message + "\r\nModule: WELMERIO POS", REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #region Front Desk
        /// <summary>
        /// Opens the front desk window, or brings forward the one the search finds, so repeated
        /// clicks do not stack up duplicate windows.
        /// </summary>
        private void mnuFrontDeskTran_Click(object sender, EventArgs e)
        {
            // The menu item itself is recorded instead of sender, so clicks forwarded by another
            // module through PerformClick record the same entry.
            UpdateRecentMenuList(mnuFrontDeskTran);

            try
            {
                // The status bar shows a loading text. The finally block resets it to Ready on
                // every path, including failures and the reuse of an open window.
                SetStatusBarMsg("Loading Front Desk...");

                bool childFound = false;
                // Application.OpenForms holds every open form in the process, not only MDI
                // children. The search therefore also finds a front desk window shown below with
                // Show.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form openForm = Application.OpenForms[i];
                    // The match is on the exact runtime type, so an instance of a type derived
                    // from FrontDeskTransaction would not be matched.
                    if (openForm.GetType() == typeof(FrontDeskTransaction))
                    {
                        // A minimised window is restored before Activate so that it actually
                        // becomes visible.
                        if (openForm.WindowState == FormWindowState.Minimized)
                            openForm.WindowState = FormWindowState.Normal;
                        openForm.Activate();
                        childFound = true;
                        break;
                    }
                }

                if (!childFound)
                {
                    // Restaurant access from the front desk needs three conditions: the company
                    // has the restobar module enabled, restaurant mode is on in the restobar
                    // settings, and the user holds RestaurantRegister. For example, with both
                    // settings on but the privilege missing, the flag is false.
                    bool restaurantModuleRuntimeAccessAllowed = CachedCompanySetting.Default.IsRestobarModuleEnabled && RestobarSetting.Default.ModeEnabledRestaurant && Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.RestaurantRegister);
                    // The bar flag follows the same rule with bar mode and the BarRegister
                    // privilege, so the two flags are decided independently of each other.
                    bool barModuleRuntimeAccessAllowed = CachedCompanySetting.Default.IsRestobarModuleEnabled && RestobarSetting.Default.ModeEnabledBar && Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.BarRegister);
                    FrontDeskTransaction form = new FrontDeskTransaction(Program.Logger, Program.CurrentUser, Program.IsProgramReadOnly, restaurantModuleRuntimeAccessAllowed, barModuleRuntimeAccessAllowed);
                    // These subscriptions tie the new window back to this form. Activation
                    // requests bring the main window forward, and load requests are routed through
                    // the restaurant and bar menu items.
                    form.FrontDesk_ActivateWELMERIOMainWindow += new EventHandler(ModuleRequest_ActivateWELMERIOMainWindow);                        
                    form.FrontDesk_LoadRestaurantModule += new EventHandler(ModuleRequest_LoadRestaurantModule);                        
                    form.FrontDesk_LoadBarModule += new EventHandler(ModuleRequest_LoadBarModule);
                    // The window is opened with Show rather than ShowChild.
                    form.Show();
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged; no message box is shown to the user.
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                SetStatusBarMsg("Ready");
            }
        }

        /// <summary>
        /// Answers a front desk request by clicking the bar menu item. The bar window is found or
        /// created exactly as if the user had chosen the menu.
        /// </summary>
        private void ModuleRequest_LoadBarModule(object sender, EventArgs e)
        {
            mnuBarTran.PerformClick();
        }

        /// <summary>
        /// Answers a front desk request for the restaurant the same way, through the restaurant
        /// menu item, which reuses an open restaurant window if the search finds one.
        /// </summary>
        private void ModuleRequest_LoadRestaurantModule(object sender, EventArgs e)
        {
            mnuRestaurantTran.PerformClick();
        }

        /// <summary>
        /// Shared by the POS, front desk and restobar windows to bring the main window to the front
        /// on request.
        /// </summary>
        private void ModuleRequest_ActivateWELMERIOMainWindow(object sender, EventArgs e)
        {
            Activate();
        }

        /// <summary>
        /// The front desk master forms receive the program logger and the current user, and open as
        /// MDI children. Each click creates a new instance.
        /// </summary>
        private void mnuFrontDeskRoomCategoryMaster_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuFrontDeskRoomCategoryMaster);
            var form = new FrontDeskRoomCategoryMaster(Program.Logger, Program.CurrentUser);
            ShowChild(form);
        }

        /// <summary>
        /// Room master, opened the same way as the room category master.
        /// </summary>
        private void mnuFrontDeskRoomMaster_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuFrontDeskRoomMaster);
            var form = new FrontDeskRoomMaster(Program.Logger, Program.CurrentUser);
            ShowChild(form);
        }

        /// <summary>
        /// Room rent master, opened as a child form with the logger and current user.
        /// </summary>
        private void mnuFrontDeskRoomRentMaster_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuFrontDeskRoomRentMaster);
            var form = new FrontDeskRoomRentMaster(Program.Logger, Program.CurrentUser);
            ShowChild(form);
        }

        /// <summary>
        /// Marketing agent master, opened as a child form in the same way.
        /// </summary>
        private void mnuFrontDeskMarketingAgent_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuFrontDeskMarketingAgent);
            var form = new FrontDeskMarketingAgentMaster(Program.Logger, Program.CurrentUser);
            ShowChild(form);
        }

        /// <summary>
        /// Asks for a date range, then fills the ReservationSummary Crystal report with the company
        /// name, two titles and both dates as parameters, and shows it in a viewer window.
        /// </summary>
        private void mnuFDRptReservationSummary_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuFDRptReservationSummary);

            try
            {
                var dateRangeDialog = new DateRangeDialogBox("Reservation Summary", "Enter first date", "Enter second date", DateTime.Today, DateTime.Today);
                // Cancelling the dialog returns before the cursor changes or any report object is
                // built.
                if (dateRangeDialog.ShowDialog() != DialogResult.OK)
                    return;

                var fromDate = dateRangeDialog.SelectedDate1;
                var toDate = dateRangeDialog.SelectedDate2;
                // create the report
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                var reservationSummaryReport = new ReservationSummary();
                reservationSummaryReport.SetParameterValue(reservationSummaryReport.Parameter_CompanyName.ParameterFieldName, CachedCompanySetting.Default.CompanyName); ;
                reservationSummaryReport.SetParameterValue(reservationSummaryReport.Parameter_ReportTitle1.ParameterFieldName, "Reservation Summary");
                // The second title writes each date as two-digit day, two-digit month and
                // four-digit year. In a .NET custom format the slash is the culture's date
                // separator, so the rendered separator follows the current culture.
                reservationSummaryReport.SetParameterValue(reservationSummaryReport.Parameter_ReportTitle2.ParameterFieldName, "For the date between " + fromDate.ToString("dd/MM/yyyy") + " and " + toDate.ToString("dd/MM/yyyy"));
                reservationSummaryReport.SetParameterValue(reservationSummaryReport.Parameter_FromDate.ParameterFieldName, fromDate);
                reservationSummaryReport.SetParameterValue(reservationSummaryReport.Parameter_UptoDate.ParameterFieldName, toDate);

                // The database login is applied for the front desk database named in the company
                // settings before the viewer is given the report.
                WELMERIO.Core.Util.PrintSupport.ReportCaller.CrystalReportDBLoginSetting(CachedCompanySetting.Default.FrontDeskDatabaseName, reservationSummaryReport);

                var crf = new WELMERIO.Core.Util.Forms.CrystalReportViewerForm();
                crf.CrptViewer.ReportSource = reservationSummaryReport;
                crf.CrptViewer.ShowGroupTreeButton = false;
                // The viewer opens with its group tree button hidden, as a window of its own
                // without an owner, and the handler returns right away.
                crf.Show();
            }
            catch (Exception ex)
            {
                // After a failure the default cursor is set on this form, then the error is shown
                // and logged with any inner message, as in the report handlers above.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                Msg.ShowError("Report initialization failed!");
                StringBuilder message = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    message.AppendLine();
                    message.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(message.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Follows the same flow as the reservation summary, using the CancelledReservationSummary
        /// report with its own dialog caption and first title.
        /// </summary>
        private void mnuFDRptCancelledReservationSummary_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuFDRptCancelledReservationSummary);

            try
            {
                var dateRangeDialog = new DateRangeDialogBox("Cancelled Reservation Summary", "Enter first date", "Enter second date", DateTime.Today, DateTime.Today);
                if (dateRangeDialog.ShowDialog() != DialogResult.OK)
                    return;

                var fromDate = dateRangeDialog.SelectedDate1;
                var toDate = dateRangeDialog.SelectedDate2;
                // create the report
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                var cancelledReservationSummaryReport = new CancelledReservationSummary();
                cancelledReservationSummaryReport.SetParameterValue(cancelledReservationSummaryReport.Parameter_CompanyName.ParameterFieldName, CachedCompanySetting.Default.CompanyName); ;
                cancelledReservationSummaryReport.SetParameterValue(cancelledReservationSummaryReport.Parameter_ReportTitle1.ParameterFieldName, "Cancelled Reservation Summary");
                cancelledReservationSummaryReport.SetParameterValue(cancelledReservationSummaryReport.Parameter_ReportTitle2.ParameterFieldName, "For the date between " + fromDate.ToString("dd/MM/yyyy") + " and " + toDate.ToString("dd/MM/yyyy"));
                cancelledReservationSummaryReport.SetParameterValue(cancelledReservationSummaryReport.Parameter_FromDate.ParameterFieldName, fromDate);
                cancelledReservationSummaryReport.SetParameterValue(cancelledReservationSummaryReport.Parameter_UptoDate.ParameterFieldName, toDate);

                // As in the reservation summary, the login targets the front desk database before
                // the report is shown.
                WELMERIO.Core.Util.PrintSupport.ReportCaller.CrystalReportDBLoginSetting(CachedCompanySetting.Default.FrontDeskDatabaseName, cancelledReservationSummaryReport);

                var crf = new WELMERIO.Core.Util.Forms.CrystalReportViewerForm();
                crf.CrptViewer.ReportSource = cancelledReservationSummaryReport;
                crf.CrptViewer.ShowGroupTreeButton = false;
                crf.Show();
            }
            catch (Exception ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                Msg.ShowError("Report initialization failed!");
                StringBuilder message = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    message.AppendLine();
                    message.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(message.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Shows the front desk configuration dialog modally with the program logger. Its result is
        /// not checked, and the recent-menu list is not updated.
        /// </summary>
        private void mnuFrontDeskSettings_Click(object sender, EventArgs e)
        {
            var settingForm = new FrontDeskConfigurationDialog(Program.Logger);
            settingForm.ShowDialog(this);
        }
        #endregion
        #region Restaurant, Bar
        /// <summary>
        /// Opens or reuses the restaurant window, which is a RestobarTransaction in restaurant
        /// mode, following the same find-or-create steps as the front desk handler.
        /// </summary>
        private void mnuRestaurantTran_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuRestaurantTran);

            try
            {
                SetStatusBarMsg("Loading Restaurant...");

                bool childFound = false;
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form openForm = Application.OpenForms[i];
                    // Restaurant and bar windows share the RestobarTransaction type, so the title
                    // set below tells them apart. The search matches only while the window keeps
                    // exactly that title.
                    if (openForm.GetType() == typeof(RestobarTransaction)
                        && openForm.Text == "Restaurant Transaction")
                    {
                        if (openForm.WindowState == FormWindowState.Minimized)
                            openForm.WindowState = FormWindowState.Normal;
                        openForm.Activate();
                        childFound = true;
                        break;
                    }
                }

                if (!childFound)
                {
                    // Room service is offered only when the company has the front desk module
                    // enabled and the user holds the FrontDeskTransaction privilege. If either is
                    // missing, the flag is false.
                    bool isAdditionalRoomServiceEnabled = CachedCompanySetting.Default.IsFrontDeskModuleEnabled && Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FrontDeskTransaction);

                    var form = new RestobarTransaction(RestobarMode.Restaurant, Program.Logger, Program.CurrentUser, Program.IsProgramReadOnly, isAdditionalRoomServiceEnabled);
                    form.Text = "Restaurant Transaction";
                    // Sale document loads and party ledger requests go to the handlers in this
                    // form, and a front desk request goes through the front desk menu item.
                    form.Restobar_DocumentLoadRequested += new DocumentLoadRequested(Module_DocumentLoadRequested);
                    form.Restobar_PartyLedgerCreateRequest += new PartyLedgerCreateRequest(Module_PartyLedgerCreateRequest);
                    form.Restobar_ActivateWELMERIOMainWindow += new EventHandler(ModuleRequest_ActivateWELMERIOMainWindow);
                    form.Restobar_LoadFrontDeskModule += new EventHandler(ModuleRequest_LoadFrontDeskModule);
                    form.Show();
                }
            }
            catch (Exception ex)
            {
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                SetStatusBarMsg("Ready");
            }
        }

        /// <summary>
        /// Answers a restobar request by clicking the front desk menu item, which reuses an open
        /// front desk window when there is one.
        /// </summary>
        private void ModuleRequest_LoadFrontDeskModule(object sender, EventArgs e)
        {
            mnuFrontDeskTran.PerformClick();
        }

        /// <summary>
        /// Counterpart to the restaurant handler, differing only in RestobarMode.Bar and the title
        /// "Bar Transaction". That title keeps the two windows apart in the search.
        /// </summary>
        private void mnuBarTran_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuBarTran);

            try
            {
                SetStatusBarMsg("Loading Bar...");

                bool childFound = false;
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Form openForm = Application.OpenForms[i];
                    if (openForm.GetType() == typeof(RestobarTransaction)
                        && openForm.Text == "Bar Transaction")
                    {
                        if (openForm.WindowState == FormWindowState.Minimized)
                            openForm.WindowState = FormWindowState.Normal;
                        openForm.Activate();
                        childFound = true;
                        break;
                    }
                }

                if (!childFound)
                {
                    // The room service flag uses the same two conditions as in the restaurant
                    // window.
                    bool isAdditionalRoomServiceEnabled = CachedCompanySetting.Default.IsFrontDeskModuleEnabled && Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FrontDeskTransaction);

                    var form = new RestobarTransaction(RestobarMode.Bar, Program.Logger, Program.CurrentUser, Program.IsProgramReadOnly, isAdditionalRoomServiceEnabled);
                    form.Text = "Bar Transaction";
                    form.Restobar_DocumentLoadRequested += new DocumentLoadRequested(Module_DocumentLoadRequested);
                    form.Restobar_PartyLedgerCreateRequest += new PartyLedgerCreateRequest(Module_PartyLedgerCreateRequest);
                    form.Restobar_ActivateWELMERIOMainWindow += new EventHandler(ModuleRequest_ActivateWELMERIOMainWindow);
                    form.Restobar_LoadFrontDeskModule += new EventHandler(ModuleRequest_LoadFrontDeskModule);
                    form.Show();
                }
            }
            catch (Exception ex)
            {
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                SetStatusBarMsg("Ready");
            }
        }

        /// <summary>
        /// Event handler to load a sale voucher, invoked when a module requests a document
        /// </summary>
        private void Module_DocumentLoadRequested(object sender, DocumentLoadRequestedEventArgs e)
        {
            // Only sale documents are handled. Any other document type returns without touching
            // the event arguments.
            UserPrivilege currentUser = Program.CurrentUser;

            if (e.DocType == DocumentType.Sale)
            {
                // Without the SaleDoc privilege the request is ignored, and DocMayEdited keeps
                // whatever value the caller set.
                if (!currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc))
                    return;

                var form = new SaleDoc(e.DocID);
                // The sale document opens modally for the requested ID. DocMayEdited is true only
                // when the dialog closes with OK.
                e.DocMayEdited = form.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Opens the party master so a module can create a ledger, starting from a name the user
        /// already typed.
        /// </summary>
        private void Module_PartyLedgerCreateRequest(object sender, PartyLedgerCreateRequestedEventArgs e)
        {
            UserPrivilege currentUser = Program.CurrentUser;

            // Without the PartyMaster privilege the handler returns, and SavedPartyID is not set.
            if (!currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMaster))
                return;

            PartyMasterForm frm;
            // IsDebtorElseCreator picks the ledger type ordering for the form: true uses
            // descending ledger nature, false uses ascending.
            if (e.IsDebtorElseCreator)
                frm = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vLedgerNature_DESC);
            else
                frm = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vLedgerNature_ASC);

            frm.PartyName = e.InitialPartyName;
            // The requesting module gets LastSavedID back only when the form closes with OK; on
            // cancel SavedPartyID is left unset.
            if (frm.ShowDialog() == DialogResult.OK)
                e.SavedPartyID = frm.LastSavedID;
        }

        /// <summary>
        /// Service place master, opened as a child form with the logger and current user.
        /// </summary>
        private void mnuServicePlace_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuServicePlace);
            var form = new ServicePlaceMaster(Program.Logger, Program.CurrentUser);
            ShowChild(form);
        }

        /// <summary>
        /// Restobar table master, opened as a child form in the same way.
        /// </summary>
        private void mnuRestobarTableMaster_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuRestobarTableMaster);
            var form = new RestobarTableMaster(Program.Logger, Program.CurrentUser);
            ShowChild(form);
        }

        /// <summary>
        /// The KOT and BOT registers share KBOTRegisterWithQueryDialog. The mode picks restaurant
        /// or bar, and the second argument to ShowChild gives the window title.
        /// </summary>
        private void mnuKOTRegister_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuKOTRegister);
            Form frm = new KBOTRegisterWithQueryDialog(RestobarMode.Restaurant, Program.Logger, Program.CurrentUser);
            ShowChild(frm, "KOT Register");
        }

        private void mnuBOTRegister_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuBOTRegister);
            Form frm = new KBOTRegisterWithQueryDialog(RestobarMode.Bar, Program.Logger, Program.CurrentUser);
            ShowChild(frm, "BOT Register");
        }

        #region Restaurant Menu Registers
        private void mnuRestobarRegisterInventoryConsumptionSummary_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuRestobarRegisterInventoryConsumptionSummary);
            // Every restobar register in these regions opens RestobarRegisterModeMultiDialog, and
            // the ReportMode value selects which summary it produces.
            Form frm = new RestobarRegisterModeMultiDialog(RestobarRegisterModeMultiDialog.ReportMode.InventoryConsumptionSummary, Program.Logger, Program.CurrentUser);
            ShowChild(frm);
        }

        private void mnuRestobarRegisterTableWiseItemReturnSummary_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuRestobarRegisterTableWiseItemReturnSummary);
            Form frm = new RestobarRegisterModeMultiDialog(RestobarRegisterModeMultiDialog.ReportMode.TableWiseItemReturnSummary, Program.Logger, Program.CurrentUser);
            ShowChild(frm);
        }
        #endregion

        #region Restaurant + bar Menu Registers
        private void mnuRestobarRegisterCategoryWiseSalesSummary_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuRestobarRegisterCategoryWiseSalesSummary);
            Form frm = new RestobarRegisterModeMultiDialog(RestobarRegisterModeMultiDialog.ReportMode.CategoryWiseSalesSummary, Program.Logger, Program.CurrentUser);
            ShowChild(frm);
        }

        private void mnuRestobarRegisterSalesTypeWiseSummary_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuRestobarRegisterSalesTypeWiseSummary);
            Form frm = new RestobarRegisterModeMultiDialog(RestobarRegisterModeMultiDialog.ReportMode.SaleTypeWiseSummary, Program.Logger, Program.CurrentUser);
            ShowChild(frm);
        }

        private void mnuRestobarRegisterSaleBillWiseSummary_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuRestobarRegisterSaleBillWiseSummary);
            Form frm = new RestobarRegisterModeMultiDialog(RestobarRegisterModeMultiDialog.ReportMode.SaleBillWiseSummary, Program.Logger, Program.CurrentUser);
            ShowChild(frm);
        }

        /// <summary>
        /// Bill-wise details uses its own dialog class instead of the multi-mode dialog.
        /// </summary>
        private void mnuRestobarRegisterBillWiseDetails_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuRestobarRegisterBillWiseDetails);
            Form frm = new RestobarRegisterBillWiseDetailsDialog(Program.Logger, Program.CurrentUser);
            ShowChild(frm);
        }

        /// <summary>
        /// InitRestobarMenuSetting runs only after the dialog returns OK, so the menus are
        /// refreshed from the saved settings. Cancelling leaves the menus as they were.
        /// </summary>
        private void mnuRestobarSettings_Click(object sender, EventArgs e)
        {
            var settingForm = new RestobarConfigurationDialog(Program.Logger);
            if (settingForm.ShowDialog(this) != DialogResult.OK)
                return;

            InitRestobarMenuSetting();
        }
        #endregion

        /// <summary>
        /// Production formula, opened as a new child form on each click.
        /// </summary>
        private void mnuProductionFormula_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuProductionFormula);
            Form frm = new ProductionFormula();
            ShowChild(frm);
        }

        /// <summary>
        /// Template field master and template name master both open as child forms.
        /// </summary>
        private void mnuTemplateField_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuTemplateField);
            Form frm = new TemplateFieldMasterForm();
            ShowChild(frm);
        }

        private void mnuTemplateMaster_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuTemplateMaster);
            Form frm = new TemplateNameMasterForm();
            ShowChild(frm);
        }
        #endregion

        /// <summary>
        /// License activation is delegated entirely to PerformLicenseCheck.
        /// </summary>
        private void mnuActivateLicense_Click(object sender, EventArgs e)
        {
            PerformLicenseCheck();
        }

        /// <summary>
        /// Opens the product support address with query parameters for the product, program
        /// version, database version and process bitness. IntPtr.Size is 8 in a 64-bit process,
        /// giving Bit=64, and 4 in a 32-bit one, giving Bit=32.
        /// </summary>
        private void mnuProductSupport_Click(object sender, EventArgs e)
        {
            // call product support URL - passing PID / Version / Bit / DBVersion as param 
            OSUtil.ExecuteFile(Program.ProductSupportURL
                + "PID=WELMERIO"
                + "&Version=" + Program.Version
                + "&DBVer=" + CachedCompanySetting.Default.DBVersion
                + "&Bit=" + (IntPtr.Size * 8).ToString(),
                "", true, "", false, ProcessWindowStyle.Normal);
        }

        /// <summary>
        /// The wait cursor is set while the preference dialog is built. After OK, the background
        /// image and colour are applied again so a changed preference shows at once.
        /// </summary>
        private void mnuUserPreference_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            var userPreferenceDialog = new UserPreferenceDialog();
            if (userPreferenceDialog.ShowDialog(this) == DialogResult.OK)
                SetBackgroundImageNColor();
        }

        /// <summary>
        /// Shows the restobar setting profile dialog modally for the current user. Its result is
        /// ignored, and no menu refresh follows.
        /// </summary>
        private void mnuRestobarProfileSetting_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            RestobarSettingProfileDialog settingProfileDialog = new RestobarSettingProfileDialog(Program.Logger, Program.CurrentUser);
            settingProfileDialog.ShowDialog(this);
        }

        /// <summary>
        /// The printer setting dialog opens modally, owned by this window, and its result is not
        /// used.
        /// </summary>
        private void mnuPrinterSetting_Click(object sender, EventArgs e)
        {
            Form frmPrinterSetting = new PrinterSettingDialog();
            frmPrinterSetting.ShowDialog(this);
        }
    }
}
