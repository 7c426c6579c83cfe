/*
 * Supplies the GUI definitions, option controls and report worker for the batch registers. The
 * constructor loads four embedded XML layouts into the shared GuiDefinations.Default store, so
 * they are registered before GetSelectionHoster looks them up by key. GetSelectionHoster builds a
 * SelectionHoster from the layout that matches the sub-report type and attaches selection logic to
 * its check boxes. GetReportWorkerObj then combines that hoster, through a CrystalReportCreator,
 * with a parameter setter for the same type.
 */
using System;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System.Reflection;
using System.IO;
using WELMERIO.Report.SalePurchaseBatchRegisters.Classes;
using WELMERIO.Report.ReportCtrls.Classes;


namespace WELMERIO.Report.SalePurchaseBatchRegisters.Services
{
    public class ReportService : IReportService
    {
        /// <summary>
        /// When true, every hoster built here passes IncReturnChk and the REMOVE_IF_RET tag to
        /// RemoveCtrlIfTag.
        /// </summary>
        private bool _isReturnReport;

        public ReportService(bool isReturnReport)
        {
            _isReturnReport = isReturnReport;
            Initialize();
        }

        public void Initialize()
        {
            // Each key registered here must match the key that GetSelectionHoster later passes to
            // XmlGuiString.
            string xmlstr = GetResourceTextFile("Batch_PartyWiseProductWise.xml");
            GuiDefinations.Default.AddXMLString("Batch_PartyWiseProductWise", xmlstr);

            xmlstr = GetResourceTextFile("Batch_ProductPartyWiseWise.xml");
            GuiDefinations.Default.AddXMLString("Batch_ProductPartyWiseWise", xmlstr);


            xmlstr = GetResourceTextFile("BatchRegisterMenu.xml");
            GuiDefinations.Default.AddXMLString("BatchRegisterMenu", xmlstr);

            xmlstr = GetResourceTextFile("Batch_Register_DocNo.xml");
            GuiDefinations.Default.AddXMLString("Batch_Register_DocNo", xmlstr);
        }

        public SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType)
        {
            // A fresh hoster is created on each call. Sub-report types other than the three
            // handled get a hoster with no layout loaded from here.
            SelectionHoster hoster = new SelectionHoster();

            if (eSubReportType==eReportType.PartyProductWise)
            {
                string xmlstr = GuiDefinations.Default.XmlGuiString("Batch_PartyWiseProductWise");
                hoster.CreateUserCtrlFromXmlDefination(xmlstr);

                if (_isReturnReport)
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");

                // The casts require partyChk, productChk and productBatchChk to be check boxes in
                // the loaded layout. If a name lookup returns null, assigning SelectionLogic
                // throws.
                PartySelection partySelLogic = new PartySelection();
                ExCheckBox partySelCheck = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
                partySelCheck.SelectionLogic = partySelLogic;

                ProductSelection productSelLogic = new ProductSelection();
                ExCheckBox productSelCheck = (ExCheckBox)hoster.GetUserCtrlFromName("productChk");
                productSelCheck.SelectionLogic = productSelLogic;

                BatchSelectionWithNameAndProductID productBatchSelLogic = new BatchSelectionWithNameAndProductID();
                ExCheckBox productBatchSelCheck = (ExCheckBox)hoster.GetUserCtrlFromName("productBatchChk");
                productBatchSelCheck.SelectionLogic = productBatchSelLogic;
            }
            else if (eSubReportType == eReportType.ProductPartyWise)
            {
                string xmlstr = GuiDefinations.Default.XmlGuiString("Batch_ProductPartyWiseWise");
                hoster.CreateUserCtrlFromXmlDefination(xmlstr);

                if (_isReturnReport)
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");

                PartySelection partySelLogic = new PartySelection();
                ExCheckBox partySelCheck = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
                partySelCheck.SelectionLogic = partySelLogic;

                ProductSelection productSelLogic = new ProductSelection();
                ExCheckBox productSelCheck = (ExCheckBox)hoster.GetUserCtrlFromName("productChk");
                productSelCheck.SelectionLogic = productSelLogic;

                BatchSelectionWithNameAndProductID productBatchSelLogic = new BatchSelectionWithNameAndProductID();
                ExCheckBox productBatchSelCheck = (ExCheckBox)hoster.GetUserCtrlFromName("productBatchChk");
                productBatchSelCheck.SelectionLogic = productBatchSelLogic;
            }

            else if (eSubReportType == eReportType.DateWise)
            {
                // The DateWise layout attaches product and batch selection logic only, with no
                // party check box.
                string xmlstr = GuiDefinations.Default.XmlGuiString("Batch_Register_DocNo");
                hoster.CreateUserCtrlFromXmlDefination(xmlstr);

                if(_isReturnReport)
                    hoster.RemoveCtrlIfTag("IncReturnChk", "REMOVE_IF_RET");

                ProductSelection productSelLogic = new ProductSelection();
                ExCheckBox productSelCheck = (ExCheckBox)hoster.GetUserCtrlFromName("productChk");
                productSelCheck.SelectionLogic = productSelLogic;

                BatchSelectionWithNameAndProductID productBatchSelLogic = new BatchSelectionWithNameAndProductID();
                ExCheckBox productBatchSelCheck = (ExCheckBox)hoster.GetUserCtrlFromName("productBatchChk");
                productBatchSelCheck.SelectionLogic = productBatchSelLogic;
            }
            return hoster;
        }


        public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType subReportType, ICompanySettings settings,DBH dbh ,SelectionHoster hoster)
        {
            ICrystalReportParam crystalParamSetter = null;
            // The creator keeps the hoster and reads its controls only when CreateCrystalReport
            // runs, so option changes made after this point still affect the layout chosen.
            CrystalReportCreator creator = new CrystalReportCreator(mainReportType,subReportType,hoster);
            ExMultipleChoiceBox summaryTotalBox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExMultipleChoiceBox dsummaryChoice = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");

            // Each handled type gets the parameter setter that matches its layout; any other type
            // passes null as the setter.
            switch (subReportType)
            {
                case eReportType.ProductPartyWise:
                    crystalParamSetter = new BatchProductPartyWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.DateWise:
                    crystalParamSetter = new BatchDateDocWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
                case eReportType.PartyProductWise:
                    crystalParamSetter = new BatchPartyWiseProductWiseParamSetter(mainReportType, subReportType, settings, dbh);
                    break;
            }
            return new ReportWorkerBase(settings, creator, crystalParamSetter);
        }
        private string GetResourceTextFile(string filename)
        {
            // Builds the manifest resource name by replacing the last namespace segment with
            // GuiXml. For BatchRegisterMenu.xml, the namespace
            // WELMERIO.Report.SalePurchaseBatchRegisters.Services becomes
            // WELMERIO.Report.SalePurchaseBatchRegisters.GuiXml.BatchRegisterMenu.xml.
            string ns = typeof(ReportService).Namespace;
            ns = ns.Substring(0, ns.LastIndexOf('.')) + ".GuiXml." + filename;
            string result = string.Empty;

            // GetManifestResourceStream returns null for an unknown name, and the StreamReader
            // constructor then throws ArgumentNullException. A missing embedded file therefore
            // makes the ReportService constructor fail.
            using (Stream stream = GetType().Assembly.
                       GetManifestResourceStream(ns))
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    result = sr.ReadToEnd();
                }
            }
            return result;
        }
    }
}
