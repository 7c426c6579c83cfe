/*
 * Loads the GST report screen layouts from XML files embedded in the assembly and builds, for each
 * GST report type, its selection panel and the worker that produces the report. The constructor
 * calls Initialize, which reads each resource through GetResourceTextFile and stores the text in
 * the shared GuiDefinations.Default under a key. GetSelectionHoster later fetches layouts by those
 * same keys, so registration has to come first. GetReportWorkerObj picks a parameter object for
 * the report type and wraps it, together with a CrystalReportCreator built from the hoster, in a
 * ReportWorkerBase.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Report.GSTReports.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.GSTReports.Services
{
    /// <summary>
    /// Creating an instance has a side effect beyond the object itself: every construction
    /// registers all layouts into the shared GuiDefinations.Default store again, and any missing
    /// resource makes the constructor throw.
    /// </summary>
    class ReportService : IReportService
    {
        #region Crt Business Logic
        public ReportService()
        {
            // Registration runs here so the layout keys exist before any caller can ask for a
            // selection panel.
            Initialize();
        }
        #endregion

        #region  IReportService Members

        public void Initialize()
        {
            // Each pair below reads one embedded file and registers it under the file name without
            // ".xml", e.g. "GSTHSNRate.xml" becomes key "GSTHSNRate". A layout key used in
            // GetSelectionHoster must be registered in this method, or that lookup has nothing to
            // find.
            string theXmlString = GetResourceTextFile("GSTTaxRegisterMenu.xml");
            GuiDefinations.Default.AddXMLString("GSTTaxRegisterMenu", theXmlString);

            theXmlString = GetResourceTextFile("GSTDateDocNoRegister.xml");
            GuiDefinations.Default.AddXMLString("GSTDateDocNoRegister", theXmlString);

            theXmlString = GetResourceTextFile("GSTDateProductRegister.xml");
            GuiDefinations.Default.AddXMLString("GSTDateProductRegister", theXmlString);

            theXmlString = GetResourceTextFile("GSTDateProductGroupRegister.xml");
            GuiDefinations.Default.AddXMLString("GSTDateProductGroupRegister", theXmlString);

            theXmlString = GetResourceTextFile("GSTDateProductCategoryRegister.xml");
            GuiDefinations.Default.AddXMLString("GSTDateProductCategoryRegister", theXmlString);

            theXmlString = GetResourceTextFile("GSTComputationRegister.xml");
            GuiDefinations.Default.AddXMLString("GSTComputationRegister", theXmlString);

            theXmlString = GetResourceTextFile("GSTComputationRegisterMenu.xml");
            GuiDefinations.Default.AddXMLString("GSTComputationRegisterMenu", theXmlString);


            theXmlString = GetResourceTextFile("HSNMenu.xml");
            GuiDefinations.Default.AddXMLString("HSNMenu", theXmlString);

            theXmlString = GetResourceTextFile("GSTHSNRate.xml");
            GuiDefinations.Default.AddXMLString("GSTHSNRate", theXmlString);

            theXmlString = GetResourceTextFile("GSTHSNDateDocNo.xml");
            GuiDefinations.Default.AddXMLString("GSTHSNDateDocNo", theXmlString);

            theXmlString = GetResourceTextFile("GSTPurchaseSaleMenu.xml");
            GuiDefinations.Default.AddXMLString("GSTPurchaseSaleMenu", theXmlString);

            theXmlString = GetResourceTextFile("GSTHSNPurchaseSale.xml");
            GuiDefinations.Default.AddXMLString("GSTHSNPurchaseSale", theXmlString);
            
            theXmlString = GetResourceTextFile("GSTExchangeTaxRegisterMenu.xml");
            GuiDefinations.Default.AddXMLString("GSTExchangeTaxRegisterMenu", theXmlString);


        }
        /// <summary>
        /// Chooses a layout by the sub report type alone, and several types share one layout; for
        /// example GSTExchangeTaxRegister and GSTPartyDateHSNRegister both get the
        /// "GSTDateDocNoRegister" layout with party selection. A type that matches no branch
        /// returns a hoster that has had no layout created in it.
        /// </summary>
        public SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType)
        {
            SelectionHoster hoster = new SelectionHoster();

            if ((eSubReportType == eReportType.GSTRateDocNo) || (eSubReportType == eReportType.GSTRateDateWise)
                || (eSubReportType == eReportType.GSTRateDateWiseBilling) || (eSubReportType == eReportType.GSTExchangeTaxRegister)
                || (eSubReportType == eReportType.GSTDatePartyRegister) || (eSubReportType == eReportType.GSTPartyDateHSNRegister))
            {
                string uctrlXml = GuiDefinations.Default.XmlGuiString("GSTDateDocNoRegister");
                hoster.CreateUserCtrlFromXmlDefination(uctrlXml);

                // The direct cast throws if the layout's "partyChk" control is not an ExCheckBox,
                // so the control name and type in the XML must match this code.
                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
                PartySelection partysall = new PartySelection();
                // A new PartySelection is made on each call, so two hosters never share selection
                // state through their checkboxes.
                chk.SelectionLogic = partysall;
            }
            else if ((eSubReportType == eReportType.GSTProductRegister) || (eSubReportType == eReportType.GSTProductRegisterRemarks))
            {
                string uctrlXml = GuiDefinations.Default.XmlGuiString("GSTDateProductRegister");
                hoster.CreateUserCtrlFromXmlDefination(uctrlXml);

                // The product layout names its checkbox "itemChk", and the group and category
                // layouts below use "itemGroupChk" and "itemCategoryChk"; each name must match its
                // XML file.
                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("itemChk");
                ProductSelection itemall = new ProductSelection();
                chk.SelectionLogic = itemall;
            }
            else if ((eSubReportType == eReportType.GSTProductGroupRegister) || (eSubReportType == eReportType.GSTProductGroupRegisterRemarks))
            {
                string uctrlXml = GuiDefinations.Default.XmlGuiString("GSTDateProductGroupRegister");
                hoster.CreateUserCtrlFromXmlDefination(uctrlXml);

                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("itemGroupChk");
                ProductGroupSelection itemall = new ProductGroupSelection();
                chk.SelectionLogic = itemall;
            }
            else if ((eSubReportType == eReportType.GSTProductCategoryRegister) || (eSubReportType == eReportType.GSTProductCategoryRegisterRemarks))
            {
                string uctrlXml = GuiDefinations.Default.XmlGuiString("GSTDateProductCategoryRegister");
                hoster.CreateUserCtrlFromXmlDefination(uctrlXml);

                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("itemCategoryChk");
                ProductCategorySelection itemall = new ProductCategorySelection();
                chk.SelectionLogic = itemall;
            }
            else if (eSubReportType == eReportType.GSTComputation)
            {
                // The computation and HSN rate layouts are built with no selection logic attached
                // to any checkbox.
                string uctrlXml = GuiDefinations.Default.XmlGuiString("GSTComputationRegister");
                hoster.CreateUserCtrlFromXmlDefination(uctrlXml);
            }
            else if (eSubReportType == eReportType.GSTHSN)
            {
                string uctrlXml = GuiDefinations.Default.XmlGuiString("GSTHSNRate");
                hoster.CreateUserCtrlFromXmlDefination(uctrlXml);
            }
            else if ((eSubReportType == eReportType.GSTDateHSNRegister) || (eSubReportType == eReportType.GSTExchangeDateHSNRegister))
            {
                // Both HSN date register types reuse one layout and wire party selection to its
                // "partyChk" control, as the doc-no branch does.
                string uctrlXml = GuiDefinations.Default.XmlGuiString("GSTHSNDateDocNo");
                hoster.CreateUserCtrlFromXmlDefination(uctrlXml);

                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
                PartySelection partysall = new PartySelection();
                chk.SelectionLogic = partysall;
            }
            else if (eSubReportType == eReportType.GSTHSNPurchaseSale)
            {
                // The purchase/sale comparison layout is also expected to contain a "partyChk"
                // checkbox.
                string uctrlXml = GuiDefinations.Default.XmlGuiString("GSTHSNPurchaseSale");
                hoster.CreateUserCtrlFromXmlDefination(uctrlXml);

                ExCheckBox chk = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
                PartySelection partysall = new PartySelection();
                chk.SelectionLogic = partysall;

            }

            return hoster;
        }
        /// <summary>
        /// Maps the report type to the class that supplies report parameters; the hoster passed in
        /// feeds the CrystalReportCreator, so it should be the one built by GetSelectionHoster for
        /// the same type. A type with no case leaves paramObj null, and a worker is still returned
        /// with that null value.
        /// </summary>
        public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster)
        {
            ICrystalReportParam paramObj = null;
            CrystalReportCreator creator = new CrystalReportCreator(mainReportType, reportType, hoster);
            
            switch (reportType)
            {
                case eReportType.GSTRateDocNo:
                    // Most cases pass a literal enum value equal to the case label, which is the
                    // same value as reportType.
                    paramObj = new GSTDocNoWise(mainReportType,eReportType.GSTRateDocNo, settings, dbh);
                    break;
                case eReportType.GSTRateDateWise:
                    // GSTRateDateWise and GSTRateDateWiseBilling share this class; the report type
                    // argument is the only thing that tells the two instances apart.
                    paramObj = new GSTDateParty_PartyDateWise(mainReportType, eReportType.GSTRateDateWise, settings, dbh);
                    break;
                case eReportType.GSTProductRegister:
                    paramObj = new GSTDateProductWise(mainReportType,eReportType.GSTProductRegister, settings, dbh);
                    break;
                case eReportType.GSTProductGroupRegister:
                    paramObj = new GSTDateProductGroupWise(mainReportType, eReportType.GSTProductGroupRegister, settings, dbh);
                    break;
                case eReportType.GSTProductCategoryRegister:
                    paramObj = new GSTDateProductCategoryWise(mainReportType,eReportType.GSTProductCategoryRegister, settings, dbh);
                    break;
                case eReportType.GSTRateDateWiseBilling:
                    paramObj = new GSTDateParty_PartyDateWise(mainReportType, eReportType.GSTRateDateWiseBilling, settings, dbh);
                    break;
                case eReportType.GSTComputation:
                    paramObj = new GSTComputationParam(mainReportType, eReportType.GSTComputation, settings, dbh);
                    break;
                case eReportType.GSTHSN:
                    paramObj = new GSTHSNRate(mainReportType, eReportType.GSTHSN, settings, dbh);
                    break;
                case eReportType.GSTDateHSNRegister:
                case eReportType.GSTExchangeDateHSNRegister:
                    // Grouped cases pass reportType itself, so the shared class receives whichever
                    // of the two types was requested.
                    paramObj = new GSTHSNDateDocNo(mainReportType, reportType, settings, dbh);
                    break;
                case eReportType.GSTHSNPurchaseSale:
                    paramObj = new GSTPurchaseSaleComparison(mainReportType, eReportType.GSTHSNPurchaseSale, settings, dbh);
                    break;
                case eReportType.GSTExchangeTaxRegister:
                    paramObj = new GSTExchangeDocNoWise(mainReportType, eReportType.GSTExchangeTaxRegister, settings, dbh);
                    break;
                case eReportType.GSTDatePartyRegister:
                case eReportType.GSTPartyDateHSNRegister:
                    // The date-party and party-date-HSN registers share one parameter class, while
                    // both use the doc-no layout in GetSelectionHoster.
                    paramObj = new GSTExchangeDateParty_PartyDateWise(mainReportType, reportType, settings, dbh);
                    break;
                case eReportType.GSTProductRegisterRemarks:
                    // The "Remarks" variants map to the exchange parameter classes, while their
                    // plain counterparts above map to the non-exchange ones.
                    paramObj = new GSTExchangeDateProductWise(mainReportType, reportType, settings, dbh);
                    break;
                case eReportType.GSTProductCategoryRegisterRemarks:
                    paramObj = new GSTExchangeDateProductCategoryWise(mainReportType, reportType, settings, dbh);
                    break;
                case eReportType.GSTProductGroupRegisterRemarks:
                    paramObj = new GSTExchangeDateProductGroupWise(mainReportType, reportType, settings, dbh);
                    break;
            }
            // The worker receives the settings, the creator and the parameter object; dbh reaches
            // it only through the parameter object.
            return new ReportWorkerBase(settings, creator, paramObj);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the whole text of one embedded resource from the assembly that holds this class.
        /// If no resource has the built name, GetManifestResourceStream returns null and the
        /// StreamReader constructor throws ArgumentNullException, so a misnamed file fails at
        /// construction rather than returning empty text.
        /// </summary>
        private string GetResourceTextFile(string filename)
        {
            string result = string.Empty;

            string rootNs = typeof(ReportService).Namespace;
            // Resource name is this namespace minus its last segment plus ".GuiXml." and the file
            // name, e.g. "WELMERIO.Report.GSTReports.Services" with "GSTHSNRate.xml" gives
            // "WELMERIO.Report.GSTReports.GuiXml.GSTHSNRate.xml". Moving the class to another
            // namespace changes every name looked up.
            rootNs = rootNs.Substring(0, rootNs.LastIndexOf('.')) + ".GuiXml." + filename;

            // The nested using blocks dispose the reader and then the stream even when reading
            // throws; StreamReader reads as UTF-8 unless a byte order mark names another encoding.
            using (System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream(rootNs))
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
                {
                    result = sr.ReadToEnd();
                }
            }
            return result;
        }

        #endregion
    }
}
