/*
 * Loads the tax reports' GUI XML definitions from embedded resources and, for a given report type,
 * builds the selection control and the report worker. The constructor runs Initialize, which reads
 * each XML file through GetResourceTextFile and stores it under a key in the shared
 * GuiDefinations.Default store. GetSelectionHoster later fetches its XML by those same keys, so
 * the keys in both methods must match. GetReportWorkerObj pairs a Crystal report creator with a
 * parameter setter chosen by report type and wraps both in a ReportWorkerBase.
 */
using System;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.TaxReports.Classes;

namespace WELMERIO.Report.TaxReports.Services
{
    class ReportService :IReportService
    {
        /// <summary>
        /// Calling Initialize here registers every definition before any caller can ask for a
        /// hoster.
        /// </summary>
        public ReportService() { Initialize(); }

        public void Initialize()
        {
            // The key passed to AddXMLString is the file name without ".xml"; GetSelectionHoster
            // looks the XML up by these keys.
            string xmlString = GetResourceTextFile("TaxMenu.xml");
            GuiDefinations.Default.AddXMLString("TaxMenu", xmlString);
            //will vary as each report is added in project
            xmlString = GetResourceTextFile("TaxSummary.xml");
            GuiDefinations.Default.AddXMLString("TaxSummary", xmlString);
            xmlString = GetResourceTextFile("TaxComputation.xml");
            GuiDefinations.Default.AddXMLString("TaxComputation", xmlString);
            xmlString = GetResourceTextFile("AnnexureB.xml");
            GuiDefinations.Default.AddXMLString("AnnexureB", xmlString);
        }

        public SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType)
        {
            SelectionHoster hoster=new SelectionHoster();
            String xmlString;
            // The four sale and purchase tax types share the "TaxSummary" layout, and the three
            // annexure parts share "AnnexureB". Any other type matches no case, so the hoster
            // comes back without a control built from XML.
            switch (eSubReportType)
            {
                   case eReportType.SaleTax:
                    case eReportType.PurchaseTax:
                    case eReportType.SalesReturnTax:
                    case eReportType.PurchaseReturnTax:
                    xmlString = GuiDefinations.Default.XmlGuiString("TaxSummary");
                    hoster.CreateUserCtrlFromXmlDefination(xmlString);
                    break;
                    case eReportType.TaxComputation:
                    xmlString = GuiDefinations.Default.XmlGuiString("TaxComputation");
                    hoster.CreateUserCtrlFromXmlDefination(xmlString);
                    break;
                    case eReportType.Annexure_PART_I:
                    case eReportType.Annexure_PART_II:
                    case eReportType.Annexure_PART_III:
                    xmlString = GuiDefinations.Default.XmlGuiString("AnnexureB");
                    hoster.CreateUserCtrlFromXmlDefination(xmlString);
                    break;

            }
            return hoster;
        }

        public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster)
        {
            ICrystalReportParam paramSetter=null;
            // The creator is built for every report type, before the switch picks a parameter
            // setter.
            ICrystalReportObject objCR=new CrystalReportCreator(reportType);

            // A report type with no case leaves paramSetter null, and that null is still passed to
            // ReportWorkerBase. Only the annexure setter receives the database handle.
            switch (reportType)
            {
                   case eReportType.SaleTax:
                   case eReportType.PurchaseTax:
                   case eReportType.SalesReturnTax:
                   case eReportType.PurchaseReturnTax:
                paramSetter = new TaxSummaryParamSetter(reportType,settings);
                break;
                   case eReportType.TaxComputation:
                paramSetter = new TaxComputationParamSetter(reportType, settings);
                break;
                   case eReportType.Annexure_PART_I:
                   case eReportType.Annexure_PART_II:
                   case eReportType.Annexure_PART_III:
                paramSetter = new TaxAnnexureParamSetter(reportType, settings,dbh);
                break;
            }


            return new ReportWorkerBase(settings, objCR, paramSetter);
        }

        private String GetResourceTextFile(string filename)
        {
            String assemblyNameSpace=typeof(ReportService).Namespace;
            // Drops the last namespace segment and appends the folder and file, e.g.
            // "WELMERIO.Report.TaxReports.Services" with "TaxMenu.xml" gives
            // "WELMERIO.Report.TaxReports.GuiXml.TaxMenu.xml".
            assemblyNameSpace = assemblyNameSpace.Substring(0,assemblyNameSpace.LastIndexOf('.')) + ".GuiXml." + filename;

            string result = string.Empty;
            // If no embedded resource has this exact name, the stream is null and the StreamReader
            // constructor throws instead of returning an empty string.
            using (System.IO.Stream stream = this.GetType().Assembly.
                       GetManifestResourceStream(assemblyNameSpace))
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
