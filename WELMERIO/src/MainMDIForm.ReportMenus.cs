/*
 * Menu click handlers that each open one report. Every handler passes its sender to
 * UpdateRecentMenuList, then opens a DBH in a using block, constructs one concrete
 * ReportingServiceBase subclass and calls ShowReport with that DBH, the main form and a fixed
 * caption. The handlers use no fields of the form, and each creates and disposes its own DBH, so
 * they can run in any order. Any exception raised after the recent-menu update lands in an
 * identical catch block. That block shows one generic warning and logs the outer and first inner
 * exception messages, tagged with the handler's name and declaring type.
 */
using System;
using System.Windows.Forms;
using System.Text;
using WELMERIO.Report.SalePurchaseRegisters;
using WELMERIO.Report.SalePurchaseBatchRegisters;
using WELMERIO.Report.CaskBankRegisters;
using WELMERIO.Report.MiscellaneousRegisters;
using WELMERIO.Report.GSTReports;
using WELMERIO.Report.TaxReports;
using WELMERIO.Report.TaxRegister;
using WELMERIO.Report.LedgerReports;
using WELMERIO.Report.StockReports;
using WELMERIO.Report.MasterReports;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Extended;
using WELMERIO.JsEvaluator;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Forms;
using WELMERIO.Shared.SQLClient;
using System.Reflection;
using WELMERIO.Core.License;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Main Non MDI Form
    /// </summary>
    public partial class MainMDIForm : FormExtended
    {
        #region Stock Transfer Register
        /// <summary>
        /// Handles the Report for Stock Transfer
        /// </summary>
        private void mnuReportsStockTransfer_Click(object sender, EventArgs e)
        {
            // The recent-menu update runs before the try block. It therefore happens whether or
            // not the report later opens, and an exception it throws is not caught here but leaves
            // the handler.
            UpdateRecentMenuList(sender, true);
            // The try block covers creating the DBH, constructing the report class and calling
            // ShowReport, so a failure in any of those three steps ends in the same warning and
            // log entry below.
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // The variable is typed as the base class ReportingServiceBase. The handlers
                    // below differ only in the concrete class they construct at this point and the
                    // caption they pass to ShowReport.
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new Report.MiscellaneousRegisters.Services.RenbeVoInterStockTransferRegister();
                    // ShowReport receives the open DBH, the main form as this, and the caption.
                    // The using block disposes objDBH as soon as ShowReport returns or throws, so
                    // any use of that handle has to finish within the call.
                    _services.ShowReport(objDBH, this, "Inter-stock Transfer Register");
                }
            }
            catch (Exception ex)
            {
                // The user sees the same fixed text for every report, whatever went wrong; the
                // exception details go only to the log written next.
                Msg.ShowWarning("Report initialization failed!");
                // The log text starts with the outer exception's message. For example, an outer
                // message "Timeout" with an inner message "Network error" logs "Timeout", a line
                // break, "Network error" and a final line break.
                StringBuilder _logString = new StringBuilder(ex.Message);
                // Only the immediate InnerException is added. An exception nested inside that one
                // is not walked, so its message does not reach the log.
                if (ex.InnerException != null)
                {
                    // This first AppendLine ends the outer message's line so that the inner
                    // message starts on a line of its own.
                    _logString.AppendLine();
                    // AppendLine also puts a line break after the inner message, so logged text
                    // with an inner exception ends in a newline and text without one does not.
                    _logString.AppendLine(ex.InnerException.Message);                    
                }
                // GetCurrentMethod is evaluated inside this handler, so Name gives
                // "mnuReportsStockTransfer_Click" and DeclaringType.Name gives "MainMDIForm".
                // Because the warning text never varies, these two values are what tell a log
                // reader which report failed.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region StorsIssue Register
        /// <summary>
        /// Handles the report for stor issue register.
        /// </summary>
        private void mnuReportsStoreIssue_Click(object sender, EventArgs e)
        {
            // The event's sender is passed on unchanged, and the second argument is true in every
            // handler shown here.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // RenbeVoStoreIssueRegister comes from MiscellaneousRegisters.Services, the
                    // same namespace as the stock transfer and production registers next to it.
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new Report.MiscellaneousRegisters.Services.RenbeVoStoreIssueRegister();
                    // The caption is a string literal, so renaming the menu item does not change
                    // the title text ShowReport receives.
                    _services.ShowReport(objDBH, this, "Store Issue Register");
                }
            }
            catch (Exception ex)
            {
                // If ShowWarning itself throws, the logging steps below never run, and that
                // exception leaves the handler uncaught.
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // Nothing wraps the catch block, so an exception thrown by LogEvent escapes the
                // click handler.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region Production Register
        /// <summary>
        /// Handles the report for Production Register.
        /// </summary>
        private void mnuReportsProduction_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            // catch (Exception) below takes every exception type, so no failure from the three
            // report steps reaches the menu's click dispatch.
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // The constructor runs inside the try, so an exception thrown while building
                    // RenbeVoProductionRegister is reported the same way as one thrown from
                    // ShowReport.
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new Report.MiscellaneousRegisters.Services.RenbeVoProductionRegister();
                    _services.ShowReport(objDBH, this, "Production Register");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // The event type passed is REventType.iTError, the same value every handler here
                // uses, so log entries from these menus cannot be told apart by type, only by
                // method name.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region Consumption Register
        /// <summary>
        /// Handles the report for Consumption Register.
        /// </summary>
        private void mnuReportsConsumption_Click(object sender, EventArgs e)
        {
            // The recent list is updated even when the report that follows fails to open.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // This menu opens RenbeVoProductionConsumptionRegister. The caption passed
                    // below is "Consumption Register".
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new Report.MiscellaneousRegisters.Services.RenbeVoProductionConsumptionRegister();
                    // ShowReport is reached only after the constructor above succeeds. If the
                    // constructor throws instead, objDBH is still disposed by the using block on
                    // the way to the catch.
                    _services.ShowReport(objDBH, this, "Consumption Register");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // The logged method name here is "mnuReportsConsumption_Click", which matches the
                // menu rather than the class RenbeVoProductionConsumptionRegister it opens.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region Order Register
        /// <summary>
        /// Handles the report for Job Register.
        /// </summary>
        private void mnuReportsJobReports_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            // If new DBH() throws, objDBH is never assigned and the using block has nothing to
            // dispose; control goes straight to the catch.
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // The menu is named for jobs, but the class comes from the order registers
                    // namespace: RenbeVoOrderProcessRegister. The caption passed is "Job
                    // Register".
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new Report.OrderRegisters.Services.RenbeVoOrderProcessRegister();
                    _services.ShowReport(objDBH, this, "Job Register");
                }
            }
            catch (Exception ex)
            {
                // A failure in this handler shows the same message as every other report menu; the
                // logged handler name "mnuReportsJobReports_Click" is what ties it to the order
                // process register.
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // Name and DeclaringType come from the same GetCurrentMethod result taken twice,
                // once for each argument.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region Sales Taxation Report
        /// <summary>
        /// "Sale/Return Tax Register" event handler
        /// </summary>
        private void mnuReportsSaleTaxRegister_Click(object sender, EventArgs e)
        {
            // The doc comment mentions sale and return, but the only class constructed is
            // RenbeVoSaleTaxRegister, and the caption is "Sale Tax Register".
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.TaxRegister.Services.RenbeVoSaleTaxRegister();
                    // This class is taken from TaxRegister.Services, while the tax computation
                    // handler further down uses TaxReports.Services; the code spells out both full
                    // names.
                    _services.ShowReport(objDBH, this, "Sale Tax Register");
                }
            }
            catch (Exception ex)
            {
                // The warning is shown before the log entry is built, so the user's dialog comes
                // first and the log text is written afterwards.
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        // <summary>
        /// "Purchase/Purchase Return Tax Register" event handler
        /// </summary>
        private void mnuReportsPurcTaxRegister_Click(object sender, EventArgs e)
        {
            // Same call order as the sale tax handler above: the recent list first, then the DBH,
            // the report object and ShowReport.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.TaxRegister.Services.RenbeVoPurchaseTaxRegister();
                    // RenbeVoPurchaseTaxRegister pairs with the sale tax register above: both are
                    // in TaxRegister.Services, and each gets its own DBH.
                    _services.ShowReport(objDBH, this, "Purchase Tax Register");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // The logged name is "mnuReportsPurcTaxRegister_Click", which is the string to
                // search for in the log after a purchase tax failure.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        // <summary>
        /// "Tax Computation Report" event handler
        /// </summary>
        private void mnuReportsTaxComputation_Click(object sender, EventArgs e)
        {
            // The sender recorded here is whichever item raised the click for the tax computation
            // report.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
            Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.TaxReports.Services.RenbeVoTaxReport();
                    // The caption "Tax Computation Report" differs from the class name
                    // RenbeVoTaxReport, so a search by caption and a search by class lead to
                    // different places.
                    _services.ShowReport(objDBH, this, "Tax Computation Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // This log entry carries the handler name, not the name of the report class that
                // failed.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region GST Reports
        /// <summary>
        /// "Report GST Sale Register" event handler
        /// </summary>
        private void mnuGSTSaleRegister_Click(object sender, EventArgs e)
        {
            // The GST handlers that follow use the same shape as the tax registers; only the class
            // and the caption change.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.GSTReports.GSTSaleRegister();
                    // Unlike the registers above, the GST classes sit directly in
                    // Report.GSTReports, with no Services sub-namespace and no RenbeVo prefix.
                    _services.ShowReport(objDBH, this, "GST Sale Register");
                }
            }
            catch (Exception ex)
            {
                // Any GST report that fails to start gives the user the same generic warning;
                // which one failed is known only from the log.
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// "Report GST Sale Return Register" event handler
        /// </summary>
        private void mnuGSTSaleReturnRegister_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.GSTReports.GSTSaleReturnRegister();
                    // GSTSaleReturnRegister is a separate class from GSTSaleRegister and opens
                    // with its own caption and its own DBH.
                    _services.ShowReport(objDBH, this, "GST Sale Return Register");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // When the exception has no inner exception, the logged text is just ex.Message,
                // with no line break added.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// "Report GST Sale (Exchange) Register" event handler
        /// </summary>
        private void mnuGSTSaleExchangeRegister_Click(object sender, EventArgs e)
        {
            // The recent list is updated for the exchange register before any database work
            // begins.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.GSTReports.GSTSaleExchangeRegister();
                    // The caption puts "Exchange" in parentheses, while the class name is
                    // GSTSaleExchangeRegister.
                    _services.ShowReport(objDBH, this, "GST Sale (Exchange) Register");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// "Report GST Purchase Register" event handler
        /// </summary>
        private void mnuGSTPurchaseRegister_Click(object sender, EventArgs e)
        {
            // This handler starts the purchase side of the GST reports, following the same order
            // of steps as the sale side.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new Report.GSTReports.GSTPurchaseRegister();
                    // The class is reached through the relative name Report.GSTReports rather than
                    // WELMERIO.Report.GSTReports. Both resolve inside namespace WELMERIO.
                    _services.ShowReport(objDBH, this, "GST Purchase Register");
                }
            }
            catch (Exception ex)
            {
                // A failure in the GST purchase register reaches this catch whether it came from
                // the DBH, the constructor or ShowReport.
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// "Report GST Purchase Return Register" event handler
        /// </summary>
        private void mnuGSTPurchaseReturnRegister_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.GSTReports.GSTPurchaseReturnRegister();
                    // The purchase return register is a separate class and caption, and like the
                    // others it holds its DBH only for the span of this call.
                    _services.ShowReport(objDBH, this, "GST Purchase Return Register");
                }
            }
            catch (Exception ex)
            {
                // The warning text gives no report name; the handler name logged below identifies
                // the GST purchase return register.
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// "Report GST Sale Computation" event handler
        /// </summary>
        private void mnuGSTSaleComputation_Click(object sender, EventArgs e)
        {
            // The sale and purchase computations have separate handlers, each updating the recent
            // list on its own.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
            Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.GSTReports.GSTSaleComputation();
                    // GSTSaleComputation is constructed fresh on every click; no report object is
                    // kept between clicks.
                    _services.ShowReport(objDBH, this, "GST Sale Computation");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // Only the message text of the exceptions is logged, along with the method and
                // type names.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// "Report GST Purchase Computation" event handler
        /// </summary>
        private void mnuGSTPurchaseComputation_Click(object sender, EventArgs e)
        {
            // The recent-list update for the purchase computation comes before the try, as it does
            // in every handler here.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.GSTReports.GSTPurchaseComputation();
                    // GSTPurchaseComputation receives the same three kinds of argument as every
                    // other report: the DBH, the main form and a caption.
                    _services.ShowReport(objDBH, this, "GST Purchase Computation");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region Ledger Reports
        /// <summary>
        /// Handles the Report for GeneralLedger.
        /// </summary>
        private void mnuReportsGeneralLedger_Click(object sender, EventArgs e)
        {
            // The ledger group starts here, and each of its handlers opens a class from
            // LedgerReports.Services.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.LedgerReports.Services.RenbeVoLedgerReport();
                    // The menu item is named for the general ledger, but the class is
                    // RenbeVoLedgerReport and the caption is "Ledger Report".
                    _services.ShowReport(objDBH, this, "Ledger Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // The logged name "mnuReportsGeneralLedger_Click" is the one to look for when the
                // "Ledger Report" fails to open.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Handels the cost Center Ledger 
        /// </summary>
        private void mnuReportsCostCenter_Click(object sender, EventArgs e)
        {
            // The sender is forwarded as given; the handler does not check its type before the
            // recent-list call.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.LedgerReports.Services.RenbeVoCostCenterLedgerReport();
                    // The class is RenbeVoCostCenterLedgerReport, while the caption drops "Ledger"
                    // and reads "Cost Center Report".
                    _services.ShowReport(objDBH, this, "Cost Center Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Handels the Debtor Creditor Ledger
        /// </summary>
        private void mnuReportsDebtorsCreditorsLedger_Click(object sender, EventArgs e)
        {
            // The debtors/creditors ledger and outstanding reports use separate classes and
            // separate handlers, with no shared state.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.LedgerReports.Services.RenbeVoDebtorCreditorLedgerReport();
                    // RenbeVoDebtorCreditorLedgerReport is opened with a caption that puts a
                    // spaced slash between Debtors and Creditors.
                    _services.ShowReport(objDBH, this, "Debtors / Creditors Ledger Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // A failure here is logged under "mnuReportsDebtorsCreditorsLedger_Click", apart
                // from the outstanding report below.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Handels the Debtor Creditor Outstanding
        /// </summary>
        private void mnuReportsDebtorsCreditorsOutstanding_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.LedgerReports.Services.RenbeVoDebtorCreditorOutstandingReport();
                    // The outstanding report has its own class,
                    // RenbeVoDebtorCreditorOutstandingReport, even though its caption shares the
                    // "Debtors / Creditors" prefix with the ledger report.
                    _services.ShowReport(objDBH, this, "Debtors / Creditors Outstanding Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // As in the other handlers, the log gets the outer message and at most one inner
                // message.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region Stock Reports
        /// <summary>
        /// Handles the Report for StockLedger.
        /// </summary>
        private void mnuReportsStockLedger_Click(object sender, EventArgs e)
        {
            // The stock group starts here, and each of its handlers opens a class from
            // StockReports.Services.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.StockReports.Services.RenbeVoStockLedgerReport();
                    // RenbeVoStockLedgerReport is constructed inside the using block, so the DBH
                    // is already open when the report object is built.
                    _services.ShowReport(objDBH, this, "Stock Ledger Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Handels the Stock Valuation
        /// </summary>
        private void mnuReportsStockValuation_Click(object sender, EventArgs e)
        {
            // The valuation report is independent of the stock ledger above; each click makes its
            // own DBH and report object.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.StockReports.Services.RenbeVoStockValuationReport();
                    // The caption matches the class name RenbeVoStockValuationReport with spaces
                    // added and the prefix dropped.
                    _services.ShowReport(objDBH, this, "Stock Valuation Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Handels the Stock Average Rate
        /// </summary>
        private void mnuReportsStockAverageRate_Click(object sender, EventArgs e)
        {
            // The recent list is updated before the average rate calculation starts, even if that
            // calculation then fails.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.StockReports.Services.RenbeVoStockAvgRateCalculation();
                    // The class is RenbeVoStockAvgRateCalculation. The caption spells it out
                    // as "Stock Average Rate Calculation Report".
                    _services.ShowReport(objDBH, this, "Stock Average Rate Calculation Report");
                }
            }
            catch (Exception ex)
            {
                // A failure in the average rate class ends here with the same generic warning as
                // every other report.
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Handels the > Item wise Profit Report
        /// </summary>
        private void mnuReportsItemWiseProfit_Click(object sender, EventArgs e)
        {
            // The menu is named for item-wise profit, and the doc comment also describes it that
            // way.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.StockReports.Services.RenbeVoItemWiseProfitReport();
                    // The class is RenbeVoItemWiseProfitReport, but the caption shown is
                    // "Profitability Report".
                    _services.ShowReport(objDBH, this, "Profitability Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Handels the > Stock Level Status
        /// </summary>
        private void mnuReportsStockLevelStatus_Click(object sender, EventArgs e)
        {
            // The recent list is updated for the stock level status menu first, before the DBH is
            // opened.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.StockReports.Services.RenbeVoStockLevelStatusReport();
                    // Unlike most captions here, "Stock Level Status" has no trailing "Report".
                    _services.ShowReport(objDBH, this, "Stock Level Status");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Handel the Negative Stock Analysis Report
        /// </summary>
        private void mnuReportsNegativeAnalysis_Click(object sender, EventArgs e)
        {
            // The negative stock analysis follows the same steps; only the class and the caption
            // differ.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.StockReports.Services.RenbeVoNegativeStockAnalysisReport();
                    // RenbeVoNegativeStockAnalysisReport gets a caption that spells out the class
                    // name with the prefix removed.
                    _services.ShowReport(objDBH, this, "Negative Stock Analysis Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Handels the > Batch Inventory
        /// </summary>
        private void mnuReportsBatchInventory_Click(object sender, EventArgs e)
        {
            // The menu is named for batch inventory, and the report it opens is described next.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.StockReports.Services.RenbeVoStockBatchReport();
                    // Batch inventory maps to RenbeVoStockBatchReport, with the caption "Stock
                    // Batch Report".
                    _services.ShowReport(objDBH, this, "Stock Batch Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Handels the > Batch Valuation
        /// </summary>
        private void mnuBatchValuation_Click(object sender, EventArgs e)
        {
            // The batch valuation handler is named mnuBatchValuation_Click, without the Reports
            // segment the other stock menus use, but its body follows the same steps.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.StockReports.Services.RenbeVoStockBatchValuationReport();
                    // RenbeVoStockBatchValuationReport is a separate class from the batch report
                    // above, and each is opened independently.
                    _services.ShowReport(objDBH, this, "Stock Batch Valuation Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Opens the stock batch expiry report through the same recent-list, DBH, construct and
        /// ShowReport sequence as the other stock reports.
        /// </summary>
        private void mnuBatchExpiry_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new WELMERIO.Report.StockReports.Services.StockBatchExpiryReport();
                    // StockBatchExpiryReport has no RenbeVo prefix, but it is used through the
                    // same ReportingServiceBase variable as the rest.
                    _services.ShowReport(objDBH, this, "Stock Batch Expiry Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // The logged method name for this report is "mnuBatchExpiry_Click".
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region Masters Reports Menu
        /// <summary>
        /// Handles the Master Report
        /// </summary>
        private void mnuReportsMasters_Click(object sender, EventArgs e)
        {
            // The master report is the last menu handled here and is treated the same way as the
            // others.
            UpdateRecentMenuList(sender, true);
            try
            {
                //Report Intialization/Format/Display Logic
                using (DBH objDBH = new DBH())
                {
                    // Report Instantiation
                    Report.ReportCtrls.Classes.ReportingServiceBase _services = new Report.MasterReports.Service.RenbeVoMasterReport();
                    // This class lives in a namespace segment called Service, in the singular,
                    // unlike the Services namespaces used above.
                    _services.ShowReport(objDBH, this, "Master Report");
                }
            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Report initialization failed!");
                StringBuilder _logString = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    _logString.AppendLine();
                    _logString.AppendLine(ex.InnerException.Message);
                }
                // As in every handler here, the log call records the handler and the class it is
                // declared in, not the report class constructed.
                Program.LogEvent(_logString.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion
    }
}
