/*
 * Loads GUI XML definitions from embedded resources and registers them under fixed keys in the
 * shared GuiDefinations.Default store. For each supported report type it then builds a selection
 * panel from one of those definitions and attaches selection logic to the panel's checkboxes.
 * GetReportWorkerObj takes a hoster and a report type and pairs a Crystal report creator, built on
 * that hoster, with a parameter setter chosen for that type. The constructor does the
 * registration, so the definitions exist before any panel is built.
 */
using System;
using System.IO;
using WELMERIO.Report.ReportingBase.Classes;
using SelectionHandler = WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Interfaces;

namespace WELMERIO.Report.CaskBankRegisters.Services
{
	class ReportService : IReportService
	{
		public ReportService()
		{
			// Registering here means every key that GetSelectionHoster looks up is already in
			// GuiDefinations.Default before its first call.
			Initialize();
		}

		public void Initialize()
		{
			// Each resource is registered under its file name without the .xml extension, and
			// GetSelectionHoster must ask for these exact keys. A missing resource throws inside
			// GetResourceTextFile, so the constructor fails.
			string xml = GetResourceTextFile("CashBankRegister.xml");
			GuiDefinations.Default.AddXMLString("CashBankRegister", xml);

			xml = GetResourceTextFile("CashBankTrial.xml");
			GuiDefinations.Default.AddXMLString("CashBankTrial", xml);

			xml = GetResourceTextFile("CashBankNegAnalysis.xml");
			GuiDefinations.Default.AddXMLString("CashBankNegAnalysis", xml);

			xml = GetResourceTextFile("CashBankDoubleColumn.xml");
			GuiDefinations.Default.AddXMLString("CashBankDoubleColumn", xml);

			xml = GetResourceTextFile("DayBookMenu.xml");
			GuiDefinations.Default.AddXMLString("DayBookMenu", xml);

			xml = GetResourceTextFile("DayBookNegativeAnalysisMenu.xml");
			GuiDefinations.Default.AddXMLString("DayBookNegativeAnalysisMenu", xml);

			xml = GetResourceTextFile("DayBookTrialMenu.xml");
			GuiDefinations.Default.AddXMLString("DayBookTrialMenu", xml);

			xml = GetResourceTextFile("DayBookDoubleColumnMenu.xml");
			GuiDefinations.Default.AddXMLString("DayBookDoubleColumnMenu", xml);

			xml = GetResourceTextFile("DayBookAgentMenu.xml");
			GuiDefinations.Default.AddXMLString("DayBookAgentMenu", xml);

			xml = GetResourceTextFile("CashBankRegisterwithAgent.xml");
			GuiDefinations.Default.AddXMLString("CashBankRegisterwithAgent", xml);
		}

		#region IReportService Members
		public WELMERIO.Report.ReportCtrls.SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType)
		{
			SelectionHoster hoster = new SelectionHoster();

			// Only five report types get a panel. Any other type returns a hoster with no controls
			// created.
			if (eSubReportType == eReportType.CashBank)
			{
				string xmlDef = GuiDefinations.Default.XmlGuiString("CashBankRegister");
				hoster.CreateUserCtrlFromXmlDefination(xmlDef);

				// The definition must contain an ExCheckBox named cashBankLedgerChk. If the lookup
				// returns null or a control of another type, the as-cast yields null and the
				// assignment throws NullReferenceException.
				SelectionHandler.CashBankSelection cashBankSelection = new SelectionHandler.CashBankSelection();
				(hoster.GetUserCtrlFromName("cashBankLedgerChk") as ExCheckBox).SelectionLogic = cashBankSelection;

			}
			else if(eSubReportType == eReportType.CashBankRegisterAgent)
			{
				string xmlDef = GuiDefinations.Default.XmlGuiString("CashBankRegisterwithAgent");
				hoster.CreateUserCtrlFromXmlDefination(xmlDef);

				SelectionHandler.CashBankSelection cashBankSelection = new SelectionHandler.CashBankSelection();
				(hoster.GetUserCtrlFromName("cashBankLedgerChk") as ExCheckBox).SelectionLogic = cashBankSelection;

				// The agent variant adds a second checkbox, agentChk, which carries agent
				// selection alongside the cash/bank one.
				SelectionHandler.AgentSelection agentSelection = new SelectionHandler.AgentSelection();
				(hoster.GetUserCtrlFromName("agentChk") as ExCheckBox).SelectionLogic = agentSelection;

			}
			else if (eSubReportType == eReportType.CashBankNegativeAnalysis)
			{
				string xmlDef = GuiDefinations.Default.XmlGuiString("CashBankNegAnalysis");
				hoster.CreateUserCtrlFromXmlDefination(xmlDef);
		
				SelectionHandler.CashBankSelection cashBankSelection = new SelectionHandler.CashBankSelection();
				(hoster.GetUserCtrlFromName("cashBankLedgerChk") as ExCheckBox).SelectionLogic = cashBankSelection;

			}
			else if (eSubReportType == eReportType.CashBankTrial)
			{
				string xmlDef = GuiDefinations.Default.XmlGuiString("CashBankTrial");
				hoster.CreateUserCtrlFromXmlDefination(xmlDef);
		
				SelectionHandler.CashBankSelection cashBankSelection = new SelectionHandler.CashBankSelection();
				(hoster.GetUserCtrlFromName("cashBankLedgerChk") as ExCheckBox).SelectionLogic = cashBankSelection;
			}
			else if (eSubReportType == eReportType.CashBankDoubleColumn)
			{
				string xmlDef = GuiDefinations.Default.XmlGuiString("CashBankDoubleColumn");
				hoster.CreateUserCtrlFromXmlDefination(xmlDef);

				// The double-column panel uses two checkboxes, cashLedgerChk and bankLedgerChk,
				// each with its own selection logic, in place of the combined cashBankLedgerChk.
				SelectionHandler.CashSelection cashSelection = new SelectionHandler.CashSelection();
				(hoster.GetUserCtrlFromName("cashLedgerChk") as ExCheckBox).SelectionLogic = cashSelection;

				SelectionHandler.BankSelection bankSelection = new SelectionHandler.BankSelection();
				(hoster.GetUserCtrlFromName("bankLedgerChk") as ExCheckBox).SelectionLogic = bankSelection;	
			}

			return hoster;
		}

		public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster)
		{			
			WELMERIO.Report.ReportCtrls.Interfaces.ICrystalReportParam crReportParamSetter = null;

			CrystalReportCreator report = new CrystalReportCreator(mainReportType, reportType, hoster);

			// A report type that matches no case leaves crReportParamSetter null, and that null is
			// passed on to ReportWorkerBase.
			switch(reportType)
			{
				// The plain and agent registers share one setter, which receives reportType.
				// Unlike the other setters, it gets neither mainReportType nor dbh.
				case eReportType.CashBank:
				case eReportType.CashBankRegisterAgent:
				{
					crReportParamSetter = new Classes.CaskBankDayBookRegister(reportType, settings);
					break;
				}
				case eReportType.CashBankTrial:
				{
					crReportParamSetter = new Classes.CashBankTrialPramSetter(mainReportType, reportType, settings, dbh);
					break;
				}
				case eReportType.CashBankNegativeAnalysis:
				{
					crReportParamSetter = new Classes.CashBankNegativeAnalysisParamSetter(mainReportType, reportType, settings, dbh);
					break;
				}
				case eReportType.CashBankDoubleColumn:
				{
					crReportParamSetter = new Classes.CashBankDoubleColumnParamSetter(mainReportType, reportType, settings, dbh);
					break;
				}
			}

			return new ReportCtrls.Classes.ReportWorkerBase(settings, report, crReportParamSetter);
		}
		#endregion


		#region Builder Methods
		private string GetResourceTextFile(string filename)
		{
			string result = string.Empty;

			string reportnameSpace = typeof(ReportService).Namespace;
			// This drops the last namespace segment and appends the GuiXml folder, giving
			// "WELMERIO.Report.CaskBankRegisters.GuiXml.CashBankRegister.xml". The XML files must be
			// embedded under that path.
			reportnameSpace = reportnameSpace.Substring(0, reportnameSpace.LastIndexOf('.')) + @".GuiXml." + filename;

			// GetManifestResourceStream returns null when no resource has that name, and the
			// StreamReader constructor then throws ArgumentNullException. The empty initial result
			// is never returned in that case.
			using (Stream stream = this.GetType().Assembly.GetManifestResourceStream(reportnameSpace))
			{
				using (StreamReader sr = new StreamReader(stream))
				{
					result = sr.ReadToEnd();
				}
			}
			return  result;		
		}
		#endregion
	}
}
