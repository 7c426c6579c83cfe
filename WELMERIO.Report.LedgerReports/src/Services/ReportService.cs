/*
 * Supplies the selection screens and report workers for the debtor, creditor, cost-center and
 * outstanding ledger reports. Construction loads the GUI XML definitions embedded in the assembly
 * into the shared GuiDefinations.Default store, each under a lookup key, so they must be
 * registered before GetSelectionHoster reads them by key. GetSelectionHoster builds a
 * SelectionHoster from the definition chosen by the sub report type and attaches a selection
 * handler to each named checkbox. GetReportWorkerObj takes that hoster, wraps it in a
 * CrystalReportCreator, picks a parameter setter for the same report type and returns both inside
 * a ReportWorkerBase.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using SelectionHandler = WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Report.LedgerReports.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System.IO;
using System;

namespace WELMERIO.Report.LedgerReports.Services
{
    internal class ReportService : IReportService
    {
        /// <summary>
        /// Calling Initialize here makes every definition available before a hoster can be
        /// requested. A missing embedded resource therefore surfaces as an exception from this
        /// constructor, not later during a lookup.
        /// </summary>
        public ReportService()
        {
            Initialize();
        }

        #region IReportService Members

        /// <summary>
        /// Each call reads every embedded file again and hands its text to the shared store. The
        /// first argument is the key that GetSelectionHoster passes to XmlGuiString, and the second
        /// is the resource file name.
        /// </summary>
        public void Initialize()
        {
            //Add all gui definations here
            GuiDefinations.Default.AddXMLString("DebtorCreditorMenu", GetResourceTextFile("DebtorCreditorMenu.xml"));
            GuiDefinations.Default.AddXMLString("LedgerReportMenu", GetResourceTextFile("LedgerReportMenu.xml"));
            GuiDefinations.Default.AddXMLString("CostCenterLedgerMenu", GetResourceTextFile("CostCenterLedgerMenu.xml"));
            GuiDefinations.Default.AddXMLString("CreditorLedger", GetResourceTextFile("CreditorLedger.xml"));
            GuiDefinations.Default.AddXMLString("DebtorLedger", GetResourceTextFile("DebtorLedger.xml"));
            GuiDefinations.Default.AddXMLString("GeneralLedger", GetResourceTextFile("GeneralLedger.xml"));
            GuiDefinations.Default.AddXMLString("LedgerWithCostCenter", GetResourceTextFile("LedgerWithCostCenter.xml"));
            // Key and file name differ here and on the next line: the key
            // OutstandingCreditorLedger holds CreditorOutstanding.xml, and OutstandingDebtorLedger
            // holds DebtorOutstanding.xml. Lookups must use the key, not the file name.
            GuiDefinations.Default.AddXMLString("OutstandingCreditorLedger", GetResourceTextFile("CreditorOutstanding.xml"));
            GuiDefinations.Default.AddXMLString("OutstandingDebtorLedger", GetResourceTextFile("DebtorOutstanding.xml"));
            GuiDefinations.Default.AddXMLString("DebtorOutstandingAgeingAnalysis", GetResourceTextFile("DebtorOutstandingAgeingAnalysis.xml"));
            GuiDefinations.Default.AddXMLString("DebtorCreditorOutstandingMenu", GetResourceTextFile("DebtorCreditorOutstandingMenu.xml"));
            GuiDefinations.Default.AddXMLString("DebtorOutstandingGroup", GetResourceTextFile("DebtorOutstandingGroup.xml"));
            GuiDefinations.Default.AddXMLString("DebtorOutstandingCategory", GetResourceTextFile("DebtorOutstandingCategory.xml"));
            GuiDefinations.Default.AddXMLString("CreditorOutstandingGroup", GetResourceTextFile("CreditorOutstandingGroup.xml"));
            GuiDefinations.Default.AddXMLString("CreditorOutstandingCategory", GetResourceTextFile("CreditorOutstandingCategory.xml"));
            GuiDefinations.Default.AddXMLString("CreditorLedgerWithCategory", GetResourceTextFile("CreditorLedgerWithCategory.xml"));
            GuiDefinations.Default.AddXMLString("CreditorLedgerWithGroup", GetResourceTextFile("CreditorLedgerWithGroup.xml"));
            GuiDefinations.Default.AddXMLString("DebtorLedgerWithGroup", GetResourceTextFile("DebtorLedgerWithGroup.xml"));
            GuiDefinations.Default.AddXMLString("DebtorLedgerWithCategory", GetResourceTextFile("DebtorLedgerWithCategory.xml"));
        }

        /// <summary>
        /// Only the sub report type chooses the definition and handlers. Each branch follows the
        /// same order: fetch the XML by key, let the hoster create its controls from it, then look
        /// up checkboxes by name and give each a SelectionLogic. The names exist only after
        /// CreateUserCtrlFromXmlDefination has run.
        /// </summary>
        public SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType)
        {
            SelectionHoster ctrlHoster = new SelectionHoster();
            
                // The branches are exclusive, so exactly one definition is loaded per call. A
                // report type that matches none of them returns a hoster on which no controls were
                // created.
                if (eSubReportType == eReportType.DebtorLdger)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("DebtorLedger");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    // The control name must match a name in the XML definition. A control of
                    // another type makes the explicit cast throw InvalidCastException, and a null
                    // result would fail on the SelectionLogic assignment.
                    ExCheckBox chk = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("debtorChk");
                    chk.SelectionLogic = new SelectionHandler.DebtorSelection();
                }
                else if (eSubReportType == eReportType.DebtorLdgerWithGroup)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("DebtorLedgerWithGroup");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    // The group variant wires the same three checkboxes, with the same handlers,
                    // as the category variant below. The two differ only in their XML definition
                    // and in the WithGroup flag set in GetReportWorkerObj.
                    ExCheckBox chk1 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("debtorChk");
                    chk1.SelectionLogic = new SelectionHandler.DebtorSelection();
                    ExCheckBox chk2 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("groupChk");
                    chk2.SelectionLogic = new SelectionHandler.PartyGroupSelection();
                    ExCheckBox chk3 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("categoryChk");
                    chk3.SelectionLogic = new SelectionHandler.PartyCategorySelection();
                }
                else if (eSubReportType == eReportType.DebtorLdgerWithCategory)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("DebtorLedgerWithCategory");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk1 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("debtorChk");
                    chk1.SelectionLogic = new SelectionHandler.DebtorSelection();
                    ExCheckBox chk2 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("groupChk");
                    chk2.SelectionLogic = new SelectionHandler.PartyGroupSelection();
                    ExCheckBox chk3 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("categoryChk");
                    chk3.SelectionLogic = new SelectionHandler.PartyCategorySelection();
                }
                else if (eSubReportType == eReportType.CreditorLdger)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("CreditorLedger");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("creditorChk");
                    chk.SelectionLogic = new SelectionHandler.CreditorSelection();
                }
                else if (eSubReportType == eReportType.CreditorLdgerWithGroup)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("CreditorLedgerWithGroup");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk1 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("creditorChk");
                    chk1.SelectionLogic = new SelectionHandler.CreditorSelection();
                    ExCheckBox chk2 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("groupChk");
                    chk2.SelectionLogic = new SelectionHandler.PartyGroupSelection();
                    ExCheckBox chk3 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("categoryChk");
                    chk3.SelectionLogic = new SelectionHandler.PartyCategorySelection();
                }
                else if (eSubReportType == eReportType.CreditorLedgerWithCategory)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("CreditorLedgerWithCategory");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk1 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("creditorChk");
                    chk1.SelectionLogic = new SelectionHandler.CreditorSelection();
                    ExCheckBox chk2 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("groupChk");
                    chk2.SelectionLogic = new SelectionHandler.PartyGroupSelection();
                    ExCheckBox chk3 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("categoryChk");
                    chk3.SelectionLogic = new SelectionHandler.PartyCategorySelection();
                }
                else if (eSubReportType == eReportType.LedgerWithCostCenter || eSubReportType == eReportType.CostCenterWiseLedger)
                {
                    // LedgerWithCostCenter and CostCenterWiseLedger share one definition and one
                    // set of handlers.
                    string xmlString = GuiDefinations.Default.XmlGuiString("LedgerWithCostCenter");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("ledgerWithCostChk");
                    chk.SelectionLogic = new SelectionHandler.LedgerWithCostCenterSelection();
                    // The same local is reused for the second checkbox. The first checkbox keeps
                    // the handler already assigned to it.
                    chk = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("costCenterMasChk");
                    chk.SelectionLogic = new SelectionHandler.CostCenterSelection();
                }
                else if (eSubReportType == eReportType.LedgerWiseCostCenter)
                {
                    // This report reuses the GeneralLedger definition, with a single ledger
                    // checkbox whose handler selects all ledgers except parties.
                    string xmlString = GuiDefinations.Default.XmlGuiString("GeneralLedger");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);
                    ExCheckBox chk = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("ledgerChk");
                    chk.SelectionLogic = new SelectionHandler.AllLedgerSelectionExceptParty();
                }
                else if (eSubReportType == eReportType.DebitorOutstanding)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("OutstandingDebtorLedger");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("debtorChk");
                    chk.SelectionLogic = new SelectionHandler.DebtorSelection();
                }
                else if (eSubReportType == eReportType.DebitorOutstandingWithGroup)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("DebtorOutstandingGroup");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk1 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("debtorChk");
                    chk1.SelectionLogic = new SelectionHandler.DebtorSelection();
                    // The outstanding definitions name their group and category checkboxes
                    // partyGroupChk and partyCategoryChk. The ledger definitions above use
                    // groupChk and categoryChk, so the names cannot be swapped between the two
                    // families.
                    ExCheckBox chk2 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("partyGroupChk");
                    chk2.SelectionLogic = new SelectionHandler.PartyGroupSelection();
                    ExCheckBox chk3 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("partyCategoryChk");
                    chk3.SelectionLogic = new SelectionHandler.PartyCategorySelection();
                }
                else if (eSubReportType == eReportType.DebitorOutstandingWithCategory)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("DebtorOutstandingCategory");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk1 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("debtorChk");
                    chk1.SelectionLogic = new SelectionHandler.DebtorSelection();
                    ExCheckBox chk2 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("partyGroupChk");
                    chk2.SelectionLogic = new SelectionHandler.PartyGroupSelection();
                    ExCheckBox chk3 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("partyCategoryChk");
                    chk3.SelectionLogic = new SelectionHandler.PartyCategorySelection();
                }
                else if (eSubReportType == eReportType.CreditorOutstanding)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("OutstandingCreditorLedger");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("creditorChk");
                    chk.SelectionLogic = new SelectionHandler.CreditorSelection();
                }
                else if (eSubReportType == eReportType.CreditorOutstandingWithGroup)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("CreditorOutstandingGroup");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk1 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("creditorChk");
                    chk1.SelectionLogic = new SelectionHandler.CreditorSelection();
                    ExCheckBox chk2 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("partyGroupChk");
                    chk2.SelectionLogic = new SelectionHandler.PartyGroupSelection();
                    ExCheckBox chk3 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("partyCategoryChk");
                    chk3.SelectionLogic = new SelectionHandler.PartyCategorySelection();
                }
                else if (eSubReportType == eReportType.CreditorOutstandingWithCategory)
                {
                    string xmlString = GuiDefinations.Default.XmlGuiString("CreditorOutstandingCategory");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk1 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("creditorChk");
                    chk1.SelectionLogic = new SelectionHandler.CreditorSelection();
                    ExCheckBox chk2 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("partyGroupChk");
                    chk2.SelectionLogic = new SelectionHandler.PartyGroupSelection();
                    ExCheckBox chk3 = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("partyCategoryChk");
                    chk3.SelectionLogic = new SelectionHandler.PartyCategorySelection();
                }
                else if (eSubReportType == eReportType.DebitorOutstandingAgeingAnalysis)
                {
                    // The ageing analysis screen offers only the debtor checkbox, with the same
                    // handler as the plain debtor outstanding report.
                    string xmlString = GuiDefinations.Default.XmlGuiString("DebtorOutstandingAgeingAnalysis");
                    ctrlHoster.CreateUserCtrlFromXmlDefination(xmlString);

                    ExCheckBox chk = (ExCheckBox)ctrlHoster.GetUserCtrlFromName("debtorChk");
                    chk.SelectionLogic = new SelectionHandler.DebtorSelection();
                }

            // The caller receives the populated hoster and passes it back into GetReportWorkerObj,
            // where it feeds the CrystalReportCreator.
            return ctrlHoster;
        }

        /// <summary>
        /// Maps a report type to a parameter setter that uses the company settings and the DBH
        /// connection object. The hoster built for that type is passed to the creator, and the
        /// worker combines settings, creator and parameters.
        /// </summary>
        public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster)
        {

            ICrystalReportParam param = null;

            // The creator is built before the switch and does not depend on which parameter setter
            // is chosen.
            CrystalReportCreator creator =
                new CrystalReportCreator(mainReportType, reportType, hoster);
            // Ledger types pass a fixed enum value equal to their case label, while the
            // outstanding types pass reportType through. That lets one case cover both the debtor
            // and the creditor outstanding variant.
            switch (reportType)
            {
                case eReportType.DebtorLdger:
                    param = new LedgerParamSetter(mainReportType,
                        eReportType.DebtorLdger, settings, dbh);
                    break;
                case eReportType.DebtorLdgerWithGroup:
                    // The ledger group variants set WithGroupOption and WithGroup to true. The
                    // category variants set WithGroupOption to true and WithGroup to false, and
                    // the plain variants set neither.
                    param = new LedgerParamSetter(mainReportType,
                        eReportType.DebtorLdgerWithGroup, settings, dbh)
                        {
                            WithGroupOption = true,
                            WithGroup = true
                        };
                    break;
                case eReportType.DebtorLdgerWithCategory:
                    param = new LedgerParamSetter(mainReportType,
                        eReportType.DebtorLdgerWithCategory, settings, dbh)
                        {
                            WithGroupOption = true,
                            WithGroup = false
                        };
                    break;
                case eReportType.CreditorLdger:
                    param = new LedgerParamSetter(mainReportType,
                        eReportType.CreditorLdger, settings, dbh);
                    break;
                case eReportType.CreditorLdgerWithGroup:
                    param = new LedgerParamSetter(mainReportType,
                        eReportType.CreditorLdgerWithGroup, settings, dbh)
                        {
                            WithGroupOption = true,
                            WithGroup = true
                        };
                    break;
                case eReportType.CreditorLedgerWithCategory:
                    param = new LedgerParamSetter(mainReportType,
                        eReportType.CreditorLedgerWithCategory, settings, dbh)
                        {
                            WithGroupOption = true,
                            WithGroup = false
                        };
                    break;
                // LedgerWiseCostCenter uses the general ledger setter, not the cost-center setter
                // used by the next case.
                case eReportType.LedgerWiseCostCenter:
                    param = new LedgerParamSetter(mainReportType,
                        eReportType.LedgerWiseCostCenter, settings, dbh);
                    break;
                case eReportType.LedgerWithCostCenter:
                case eReportType.CostCenterWiseLedger:
                    // This setter receives only the main report type and the settings, not
                    // reportType. LedgerWithCostCenter and CostCenterWiseLedger therefore get the same
                    // parameters.
                    param = new LedgerWithCostCenterParamSetter(mainReportType,
                        settings);
                    break;
                case eReportType.DebitorOutstanding:
                case eReportType.CreditorOutstanding:
                    // Outstanding setters get reportType, so the setter itself receives whether
                    // the report is for debtors or creditors.
                    param = new OutstandingReportParamSetter(reportType, settings, dbh);
                    break;
                case eReportType.DebitorOutstandingWithGroup:
                case eReportType.CreditorOutstandingWithGroup:
                    // WithGroupReport plays the role that WithGroupOption plays for ledgers.
                    // WithGroup true selects the group form and false the category form, as on the
                    // next case.
                    param = new OutstandingReportParamSetter(reportType, settings, dbh) { WithGroupReport = true, WithGroup = true };
                    break;
                case eReportType.DebitorOutstandingWithCategory:
                case eReportType.CreditorOutstandingWithCategory:
                    param = new OutstandingReportParamSetter(reportType, settings, dbh) { WithGroupReport = true, WithGroup = false };
                    break;
                case eReportType.DebitorOutstandingAgeingAnalysis:
                    // The ageing analysis gets its own setter type, built with the same three
                    // inputs as the other outstanding setters.
                    param = new OutstandingReportWithDayRanges(
                                                            reportType, 
                                                            settings,
                                                            dbh);
                    break;
            }

            // A report type with no case leaves param null, and that null reaches ReportWorkerBase
            // unchanged.
            return new ReportWorkerBase(settings, creator, param);
        }
        #endregion
        #region private methods
        /// <summary>
        /// Returns the full text of one embedded GUI XML file, located by naming convention in this
        /// assembly's manifest resources.
        /// </summary>
        private string GetResourceTextFile(string filename)
        {
            string resourceName = typeof(ReportService).Namespace;
            // The resource name is the parent of this class's namespace plus the GuiXml folder.
            // For example, WELMERIO.Report.LedgerReports.Services becomes
            // WELMERIO.Report.LedgerReports.GuiXml.DebtorLedger.xml. Moving this class to another
            // namespace changes every lookup.
            resourceName = resourceName.Substring(0, resourceName.LastIndexOf('.')) 
                + ".GuiXml." + filename;

            string s = string.Empty;
            // GetManifestResourceStream returns null when no resource has that exact name. The
            // StreamReader constructor then throws ArgumentNullException, so a misnamed file stops
            // Initialize.
            using (Stream stream = this.GetType().Assembly.GetManifestResourceStream(resourceName))
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    // ReadToEnd reads the whole definition as one string. StreamReader detects a
                    // byte order mark and otherwise decodes as UTF-8.
                    s = sr.ReadToEnd();
                }
            }
            // Both using blocks have disposed the reader and the stream by this point, and only
            // the string is kept.
            return s;
        }
        #endregion
    }
}
