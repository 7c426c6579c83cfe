/*
 * Sets up the tax reconciliation checks for the report viewer. On construction it loads the menu
 * and the four check screens from embedded GuiXml resources into GuiDefinations.
 * GetSelectionHoster builds the screen for a check and attaches list logic to any tax ledger or
 * tax type checkbox that screen holds. GetReportWorkerObj wires one TaxReconciliationHandler to a
 * worker that uses the single reconciliation layout.
 */
using System.IO;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.Reconciliation.Classes;

namespace WELMERIO.Report.Reconciliation.Service
{
    /// <summary>
    /// Registers the embedded screen layouts and builds the selection screen and report worker for
    /// each tax reconciliation check.
    /// </summary>
    class ReportService : IReportService
    {
        public ReportService()
        {
            Initialize();
        }

        public void Initialize()
        {
            // The four names after TaxReconciliationMenu are exactly the screens looked up below,
            // one per check type. Each must exist as an embedded resource named with .xml
            // appended.
            foreach (string name in new[] { "TaxReconciliationMenu", "TaxLedgerPercentage", "TaxTypePercentage", "TaxLedgerTaxType", "TaxPercentageZero" })
            {
                GuiDefinations.Default.AddXMLString(name, GetResourceTextFile(name + ".xml"));
            }
        }

        #region IReportService Members
        /// <summary>
        /// An unmatched sub report type returns a hoster with no controls built.
        /// </summary>
        public SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType)
        {
            // A new hoster is made on each call, so no two screens share controls or picked rows.
            SelectionHoster hoster = new SelectionHoster();

            switch (eSubReportType)
            {
                case eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXLEDGERTAXPEERSENTVSDOCUMENTLEDGERANDPERSENT:
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("TaxLedgerPercentage"));
                    break;
                case eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXTYPEPERCENTAGESENTVSDOCUMENTTYPEANDPERSENT:
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("TaxTypePercentage"));
                    break;
                case eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXLEDGERANDTAXTYPESENTVSDOCUMENTTYPEANDLEDGER:
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("TaxLedgerTaxType"));
                    break;
                case eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXPERCENTAGEZERO:
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("TaxPercentageZero"));
                    break;
            }
            // List logic is attached by control name after the switch rather than in each case, so
            // every screen with a taxLedger or taxType checkbox gets it. On a screen without such
            // a checkbox, or on the empty hoster of an unmatched type, the as-cast yields null and
            // the step is skipped.
            ExCheckBox taxLedger = hoster.GetUserCtrlFromName("taxLedger") as ExCheckBox;
            if (taxLedger != null)
            {
                taxLedger.SelectionLogic = new TaxLedgerSelection();
            }
            ExCheckBox taxType = hoster.GetUserCtrlFromName("taxType") as ExCheckBox;
            if (taxType != null)
            {
                taxType.SelectionLogic = new TaxTypeSelection();
            }
            return hoster;
        }

        public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster)
        {
            // Every check runs the one handler; the report type tells it what to compare. The handler gets
            // its worker back, which it marks when a check's selection is missing.
            var handler = new TaxReconciliationHandler(mainReportType, reportType, settings, dbh);
            // The worker takes the handler as its parameter setter in its constructor. So the
            // handler must exist first, and it can only be given its worker afterwards.
            var worker = new ReportCtrls.Classes.ReportWorkerBase(settings, new CrystalReportCreator(), handler);
            handler.ReportWorker = worker;
            return worker;
        }
        #endregion

        #region Builder Methods
        /// <summary>
        /// Reads a screen layout embedded as WELMERIO.Report.Reconciliation.GuiXml.&lt;file&gt;.
        /// </summary>
        private string GetResourceTextFile(string filename)
        {
            // Example: WELMERIO.Report.Reconciliation.Service is cut at its last dot, so
            // TaxPercentageZero.xml becomes
            // WELMERIO.Report.Reconciliation.GuiXml.TaxPercentageZero.xml.
            string reportnameSpace = typeof(ReportService).Namespace;
            reportnameSpace = reportnameSpace.Substring(0, reportnameSpace.LastIndexOf('.')) + @".GuiXml." + filename;

            // An unknown resource name gives a null stream, and the StreamReader constructor
            // throws on it. A missing screen therefore makes the ReportService constructor fail.
            using (Stream stream = this.GetType().Assembly.GetManifestResourceStream(reportnameSpace))
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    return sr.ReadToEnd();
                }
            }
        }
        #endregion
    }
}
