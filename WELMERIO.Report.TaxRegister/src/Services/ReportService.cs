/*
 * Loads XML screen definitions that are embedded in this assembly into the shared GuiDefinations
 * store, then serves the tax register reports from them. For a chosen sub-report type,
 * GetSelectionHoster builds the selection controls from the matching definition and attaches
 * selection logic to named checkboxes. GetReportWorkerObj then pairs a CrystalReportCreator over
 * that same hoster with a data model picked by the same type, and wraps both in a
 * ReportWorkerBase. The constructor registers the definitions, so they exist before either method
 * reads them. Both methods branch on the same set of report types, and several types share one
 * screen and one model class.
 */
using System;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.TaxRegister.Classes;

namespace WELMERIO.Report.TaxRegister.Services
{
    class ReportService : IReportService
    {
        #region IReportService Members
        /// <summary>
        /// Construction registers every screen definition, so a new instance is ready for
        /// GetSelectionHoster with no further calls. Each new instance registers the same seven
        /// keys again.
        /// </summary>
        public ReportService()
        {
            Initialize();
        }

        /// <summary>
        /// Registers seven definitions, each under a key equal to its file name without the .xml
        /// extension. GetSelectionHoster reads them back by those keys, so a key renamed here must
        /// also be renamed there. The first key, TaxRegisterMenu, is not read anywhere in this
        /// class.
        /// </summary>
        public void Initialize()
        {
            string taxregister = GetResourceTextFile("TaxRegisterMenu.xml");
            GuiDefinations.Default.AddXMLString("TaxRegisterMenu", taxregister);
            taxregister = GetResourceTextFile("TaxRegisterDateWise.xml");
            GuiDefinations.Default.AddXMLString("TaxRegisterDateWise", taxregister);
            taxregister = GetResourceTextFile("TAXRegister_DocNo_Return.xml");
            GuiDefinations.Default.AddXMLString("TAXRegister_DocNo_Return", taxregister);
            taxregister = GetResourceTextFile("TAXProductWiseDateWise.xml");
            GuiDefinations.Default.AddXMLString("TAXProductWiseDateWise", taxregister);
            taxregister = GetResourceTextFile("TAXProductGroupDateWise.xml");
            GuiDefinations.Default.AddXMLString("TAXProductGroupDateWise", taxregister);
            taxregister = GetResourceTextFile("TAXProductCategoryDateWise.xml");
            GuiDefinations.Default.AddXMLString("TAXProductCategoryDateWise", taxregister);
            taxregister = GetResourceTextFile("TAXRegister_TaxType.xml");
            GuiDefinations.Default.AddXMLString("TAXRegister_TaxType", taxregister);
        }

        /// <summary>
        /// Only the sub-report type chooses the screen, and the main report type is not consulted.
        /// A sub-report type that matches no branch gets back a hoster with no controls created
        /// from any definition.
        /// </summary>
        public SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType)
        {
            SelectionHoster hoster = new SelectionHoster();
           
            if (eSubReportType == eReportType.PurchaseTaxRegisterDatewise)
            {
                string taxregisterDateWise = GuiDefinations.Default.XmlGuiString("TaxRegisterDateWise");
                hoster.CreateUserCtrlFromXmlDefination(taxregisterDateWise);
                // The name must match a control declared in the XML definition, and that control
                // must be an ExCheckBox, or the cast throws InvalidCastException. Assigning
                // SelectionLogic links the checkbox to a fresh TaxLedgerSelection instance.
                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("taxLedger");
                TaxLedgerSelection taxLedgerSel = new TaxLedgerSelection();
                chk.SelectionLogic = taxLedgerSel;
                 
            }
            else if (eSubReportType == eReportType.PurchaseTaxRegisterProduct)
            {
                // No selection logic is attached for this screen, so its controls are used just as
                // the XML defines them.
                string taxregisterDocNo = GuiDefinations.Default.XmlGuiString("TAXRegister_DocNo_Return");
                hoster.CreateUserCtrlFromXmlDefination(taxregisterDocNo);
               
            }
            else if (eSubReportType == eReportType.PurchaseTaxRegisterProductDetailed || eSubReportType == eReportType.PurchaseTaxRegisterDateProduct)
            {
                string taxproductDateWIse = GuiDefinations.Default.XmlGuiString("TAXProductWiseDateWise");
                hoster.CreateUserCtrlFromXmlDefination(taxproductDateWIse);
                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("productChk");
                ProductSelection productSel = new ProductSelection();
                chk.SelectionLogic = productSel;
            }
            else if (eSubReportType == eReportType.PurchaseTaxRegisterProductGroup || eSubReportType == eReportType.PurchaseTaxRegisterDateProductGroup)
            {
                string taxproductGrpDt = GuiDefinations.Default.XmlGuiString("TAXProductGroupDateWise");
                hoster.CreateUserCtrlFromXmlDefination(taxproductGrpDt);
                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk");
                ProductGroupSelection productGrpSel = new ProductGroupSelection();
                chk.SelectionLogic = productGrpSel;
            }
            else if (eSubReportType == eReportType.PurchaseTaxRegisterProductCategory || eSubReportType == eReportType.PurchaseTaxRegisterDateProductCategory)
            {
               string taxProductCategoryDt = GuiDefinations.Default.XmlGuiString("TAXProductCategoryDateWise");
                hoster.CreateUserCtrlFromXmlDefination(taxProductCategoryDt);
                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk");
                ProductCategorySelection productCatSel = new ProductCategorySelection();
                chk.SelectionLogic = productCatSel;
            }
                else if (eSubReportType == eReportType.PurchaseTaxRegisterTaxType)
            {
               // The tax type screen holds two checkboxes, and each one gets its own selection
               // object. Both names must exist in the TAXRegister_TaxType definition.
               string taxProductCategoryDt = GuiDefinations.Default.XmlGuiString("TAXRegister_TaxType");
                hoster.CreateUserCtrlFromXmlDefination(taxProductCategoryDt);
                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("taxtypeChk");
                TaxTypeSelection taxTypeSel = new TaxTypeSelection();
                chk.SelectionLogic = taxTypeSel;
                ExCheckBox chk1 = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
                PartySelection partysel = new PartySelection();
                chk1.SelectionLogic = partysel;
            }
           
            return hoster;
        }

        /// <summary>
        /// The hoster passed in should be the one GetSelectionHoster built for the same report
        /// type, because the CrystalReportCreator receives it together with both types.
        /// </summary>
        public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster)
        {
            IReportWorker report = null;
            ICrystalReportParam model = null;
            CrystalReportCreator actualreport = new CrystalReportCreator(mainReportType, reportType, hoster);
            // The model class is chosen by the exact report type. The constructor argument order
            // differs between model classes: TaxRegisterDateDocNo and TaxRegisterProductDateWise
            // take settings before reportType, while the others take it after.
            switch (reportType)
            {
                case eReportType.PurchaseTaxRegisterDatewise:
                    model = new TaxRegisterDateReportHandler(mainReportType, reportType, settings, dbh);
                    break;
                case eReportType.PurchaseTaxRegisterProduct:
                    model = new TaxRegisterDateDocNo(mainReportType, settings, reportType, dbh);
                    break;
                case eReportType.PurchaseTaxRegisterProductDetailed:
                    model = new TaxRegisterProductDateWise(mainReportType, settings, reportType, dbh);
                    break;
                case eReportType.PurchaseTaxRegisterDateProduct:
                    model = new TaxRegisterProductDateWise(mainReportType, settings, reportType, dbh);
                    break;
                case eReportType.PurchaseTaxRegisterProductGroup:
                    model = new TaxProductGroupDateWise(mainReportType, reportType, settings, dbh);
                    break;
                case eReportType.PurchaseTaxRegisterDateProductGroup:
                    model = new TaxProductGroupDateWise(mainReportType, reportType, settings, dbh);
                    break;
                case eReportType.PurchaseTaxRegisterProductCategory:
                    model = new TaxProductCategoryDateWise(mainReportType, reportType, settings, dbh);
                    break;
                 case eReportType.PurchaseTaxRegisterDateProductCategory:
                    model = new TaxProductCategoryDateWise(mainReportType, reportType, settings, dbh);
                    break;
                     case eReportType.PurchaseTaxRegisterTaxType:
                    model = new TaxRegisterTaxType(mainReportType, reportType, settings, dbh);
                    break;

            }
            // The worker and the model refer to each other. The worker receives the model here,
            // and the next line hands the worker back to the model, so that back-reference exists
            // only once the worker has been built.
            report = new ReportWorkerBase(settings, actualreport, model);
            model.ReportWorker = report;
            return report;
        }

        #endregion
        /// <summary>
        /// Returns the full text of an embedded resource. When no resource has the built name,
        /// GetManifestResourceStream returns null and the StreamReader constructor then throws
        /// ArgumentNullException, so a misnamed file stops construction of ReportService.
        /// </summary>
        private string GetResourceTextFile(string filename)
        {
            string result = string.Empty;
            string nameSpace = typeof(ReportService).Namespace;
            // The resource name is built from this class's namespace with its last segment
            // dropped, so "WELMERIO.Report.TaxRegister.Services" and "TaxRegisterMenu.xml" give
            // "WELMERIO.Report.TaxRegister.GuiXml.TaxRegisterMenu.xml". Moving this class to
            // another namespace changes every lookup.
            nameSpace = nameSpace.Substring(0, nameSpace.LastIndexOf('.')) + ".GuiXml." + filename;
            // The nested using blocks dispose of the reader and the stream even if reading throws.
            using (System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream(nameSpace))
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
                {
                    result = sr.ReadToEnd();
                }
            }

            return result;
        }

       
    }
}
