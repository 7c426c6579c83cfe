/*
 * Sets up the miscellaneous registers for the report viewer: stock transfer, store issue,
 * production and consumption, collection, journal voucher and order process. On construction it
 * loads each embedded GuiXml resource into the shared GuiDefinations store, so the definitions are
 * registered as soon as a viewer service creates its ReportService. GetSelectionHoster builds the
 * selection screen for a sub report type from one of those layouts and attaches list logic to its
 * checkboxes. GetReportWorkerObj pairs a CrystalReportCreator with the parameter setter for the
 * same type inside a ReportWorkerBase.
 */
using System.IO;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.MiscellaneousRegisters.Classes;

namespace WELMERIO.Report.MiscellaneousRegisters.Services
{
    /// <summary>
    /// Registers the embedded screen layouts and builds the selection screen and report worker for
    /// each miscellaneous register.
    /// </summary>
    class ReportService : IReportService
    {
        /// <summary>
        /// The viewer services create this object as the argument to their base constructor, so the
        /// registration below runs before the base class receives the service.
        /// </summary>
        public ReportService()
        {
            Initialize();
        }

        public void Initialize()
        {
            // The names ending in Menu include the two menu names that the viewer services pass to
            // their button handler. The other six are exactly the layouts that GetSelectionHoster
            // looks up. Each name must match an embedded resource named with .xml appended.
            // Registering a name again replaces its text, so a second ReportService just reloads
            // the same definitions.
            foreach (string name in new[] { "InterStockTransferMenu", "StoreIssueMenu", "ProductionRegisterMenu", "ConsumptionRegisterMenu",
                "CollectionRegisterMenu", "JournalRegisterMenu", "OrderProcessRegisterMenu", "InterStockTransfer", "StoreIssue", "ProductionProduct", "ProductionBatch",
                "CollectionRegister", "JournalRegister" })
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
                // Each control name looked up below must exist in the loaded layout as an
                // ExCheckBox. If the lookup gives null or another control type, the as-cast yields
                // null and setting SelectionLogic throws.
                case eReportType.InterStockTransferRegister:
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("InterStockTransfer"));
                    (hoster.GetUserCtrlFromName("sourceLocChk") as ExCheckBox).SelectionLogic = new LocationSelection();
                    (hoster.GetUserCtrlFromName("desLocChk") as ExCheckBox).SelectionLogic = new LocationSelection();
                    (hoster.GetUserCtrlFromName("productChk") as ExCheckBox).SelectionLogic = new ProductSelection();
                    break;
                case eReportType.IssueRegister:
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("StoreIssue"));
                    (hoster.GetUserCtrlFromName("ledgerChk") as ExCheckBox).SelectionLogic = new AllLedgerSelectionExceptParty();
                    (hoster.GetUserCtrlFromName("productChk") as ExCheckBox).SelectionLogic = new ProductSelection();
                    (hoster.GetUserCtrlFromName("groupChk") as ExCheckBox).SelectionLogic = new ProductGroupSelection();
                    (hoster.GetUserCtrlFromName("categoryChk") as ExCheckBox).SelectionLogic = new ProductCategorySelection();
                    (hoster.GetUserCtrlFromName("costCenterChk") as ExCheckBox).SelectionLogic = new CostCenterSelection();
                    break;
                case eReportType.ProductionConsumptionDateWiseForm:
                case eReportType.ProductionConsumptionDateWise:
                case eReportType.ProductConsumtionProductWiseForm:
                case eReportType.ProductConsumtionProductWise:
                // The order process register uses the same product-and-location screen as the
                // date-wise and product-wise registers, but it has its own layout and its own
                // parameter setter.
                case eReportType.OrderProcessRegister:
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("ProductionProduct"));
                    (hoster.GetUserCtrlFromName("productChk") as ExCheckBox).SelectionLogic = new ProductSelection();
                    (hoster.GetUserCtrlFromName("locChk") as ExCheckBox).SelectionLogic = new LocationSelection();
                    break;
                case eReportType.ProductConsumptionBatchDateWiseForm:
                case eReportType.ProductConsumptionBatchDateWise:
                case eReportType.ProductConsumtionBatchProductWiseForm:
                case eReportType.ProductConsumtionBatchProductWise:
                    // The batch screens add a batch list next to the product and location lists.
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("ProductionBatch"));
                    (hoster.GetUserCtrlFromName("productChk") as ExCheckBox).SelectionLogic = new ProductSelection();
                    (hoster.GetUserCtrlFromName("productBatchChk") as ExCheckBox).SelectionLogic = new BatchSelectionWithNameAndProductID();
                    (hoster.GetUserCtrlFromName("locChk") as ExCheckBox).SelectionLogic = new LocationSelection();
                    break;
                case eReportType.CollectionRegister:
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("CollectionRegister"));
                    (hoster.GetUserCtrlFromName("userChk") as ExCheckBox).SelectionLogic = new UserSelection();
                    break;
                case eReportType.JournalVoucher:
                    // No list logic is attached here, so no checkbox on this screen opens a
                    // selection list when it is unticked.
                    hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("JournalRegister"));
                    break;
            }
            // An unmatched type returns the empty hoster created above.
            return hoster;
        }

        public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster)
        {
            // Stays null for any report type not matched below, and is passed to the worker as
            // null.
            ICrystalReportParam crReportParamSetter = null;

            // The creator only stores the type here; it picks the layout when CreateCrystalReport
            // is called.
            CrystalReportCreator report = new CrystalReportCreator(mainReportType, reportType, hoster);

            switch (reportType)
            {
                case eReportType.InterStockTransferRegister:
                    crReportParamSetter = new InterStockTransferRegisterParam(reportType, settings);
                    break;
                case eReportType.IssueRegister:
                    crReportParamSetter = new IssueRegisterParam(reportType, settings);
                    break;
                // The production register and the consumption register share each setter; the
                // report type tells it whether to show the consumption.
                case eReportType.ProductionConsumptionDateWiseForm:
                case eReportType.ProductionConsumptionDateWise:
                    crReportParamSetter = new ProductionConsumptionDateWiseParam(reportType, settings);
                    break;
                case eReportType.ProductConsumtionProductWiseForm:
                case eReportType.ProductConsumtionProductWise:
                    crReportParamSetter = new ProductConsumptionProductWiseParam(reportType, settings);
                    break;
                case eReportType.ProductConsumptionBatchDateWiseForm:
                case eReportType.ProductConsumptionBatchDateWise:
                    crReportParamSetter = new ProductConsumptionBatchDateWise(reportType, settings);
                    break;
                case eReportType.ProductConsumtionBatchProductWiseForm:
                case eReportType.ProductConsumtionBatchProductWise:
                    crReportParamSetter = new ProductConsumptionBatchProductWise(reportType, settings);
                    break;
                case eReportType.CollectionRegister:
                    crReportParamSetter = new CollectionRegisterParamSetter(reportType, settings);
                    break;
                case eReportType.JournalVoucher:
                    // The journal voucher setter is the only one built without the report type.
                    crReportParamSetter = new JournalVoucherParam(settings);
                    break;
                case eReportType.OrderProcessRegister:
                    crReportParamSetter = new OrderProcessRegisterParam(reportType, settings);
                    break;
            }

            // The same settings object goes to both the setter and the worker.
            return new ReportCtrls.Classes.ReportWorkerBase(settings, report, crReportParamSetter);
        }
        #endregion

        #region Builder Methods
        /// <summary>
        /// Reads a screen layout embedded as WELMERIO.Report.MiscellaneousRegisters.GuiXml.&lt;file&gt;.
        /// </summary>
        private string GetResourceTextFile(string filename)
        {
            // Example: WELMERIO.Report.MiscellaneousRegisters.Services is cut at its last dot, so
            // StoreIssue.xml becomes WELMERIO.Report.MiscellaneousRegisters.GuiXml.StoreIssue.xml.
            // Moving this class to a namespace of different depth changes the resource name it
            // asks for.
            string reportnameSpace = typeof(ReportService).Namespace;
            reportnameSpace = reportnameSpace.Substring(0, reportnameSpace.LastIndexOf('.')) + @".GuiXml." + filename;

            // GetManifestResourceStream returns null for an unknown name, and the StreamReader
            // constructor then throws. A missing layout therefore makes the ReportService
            // constructor fail.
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
