/*
 * Maps each master report type to a selection screen and a report worker. The constructor runs
 * Initialize, which loads embedded XML screen definitions into GuiDefinations.Default by name.
 * GetSelectionHoster builds a SelectionHoster from one of those strings and attaches selection
 * logic to named check boxes. GetReportWorkerObj picks a parameter setter for the same type and
 * wraps it, together with a CrystalReportCreator for that hoster, in a ReportWorkerBase.
 * IsTaxMaster splits the shared tax and discount types in both methods, so the screens must be
 * registered before any hoster is built.
 */
using System.IO;
using WELMERIO.Report.MasterReports.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.MasterReports.Service
{
	/// <summary>
	/// Registers the master report screens and builds the selection screen and report worker for
	/// each master report type that MasterReportBtnHandler opens.
	/// </summary>
	internal class ReportService : IReportService
	{
		public ReportService()
		{
			// Registering in the constructor means any GetSelectionHoster call on a built instance
			// finds its XML strings already present.
			Initialize();
		}

		#region IReportService Members

		/// <summary>
		/// Registers the menu and one selection screen a master; the tax and the discount masters
		/// each share one screen.
		/// </summary>
		public void Initialize()
		{
			// Each name is both the registration key read back in GetSelectionHoster and the
			// resource file stem; for example "PlainMaster" loads the embedded resource ending in
			// .GuiXml.PlainMaster.xml.
			string[] names = { "MasterMenu", "PartyMaster", "PartyGroupMaster", "PartyCategoryMaster", "ProductMaster",
				"ProductGroupMaster", "ProductCategoryMaster", "ProductionFormulaMaster", "StoreMaster", "TaxMaster",
				"DiscountMaster", "PlainMaster" };
			foreach (string name in names)
			{
				GuiDefinations.Default.AddXMLString(name, GetResourceTextFile(name + ".xml"));
			}
		}

		/// <summary>
		/// A report type that matches no case returns a hoster on which no screen has been created.
		/// </summary>
		public SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType)
		{
			SelectionHoster hoster = new SelectionHoster();

			switch (eSubReportType)
			{
				case eReportType.PartyMaster:
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("PartyMaster"));
					(hoster.GetUserCtrlFromName("partyChk") as ExCheckBox).SelectionLogic = new PartySelection();
					break;

				case eReportType.PartyGroupMaster:
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("PartyGroupMaster"));
					(hoster.GetUserCtrlFromName("partyGroupChk") as ExCheckBox).SelectionLogic = new PartyGroupSelection();
					break;

				case eReportType.PartyCategoryMaster:
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("PartyCategoryMaster"));
					(hoster.GetUserCtrlFromName("partyCategoryChk") as ExCheckBox).SelectionLogic = new PartyCategorySelection();
					break;

				case eReportType.ProductMaster:
				// The rate master reuses the product screen and its three filters, and below it
				// also gets the same ProductMasterParam.
				case eReportType.ProductRateMaster:
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("ProductMaster"));
					(hoster.GetUserCtrlFromName("productChk") as ExCheckBox).SelectionLogic = new ProductSelection();
					(hoster.GetUserCtrlFromName("productGroupChk") as ExCheckBox).SelectionLogic = new ProductGroupSelection();
					(hoster.GetUserCtrlFromName("productCategoryChk") as ExCheckBox).SelectionLogic = new ProductCategorySelection();
					break;

				case eReportType.ProductGroupMaster:
					// No selection logic is attached for this screen, so it is used just as its
					// XML defines it.
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("ProductGroupMaster"));
					break;

				case eReportType.ProductCategoryMaster:
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("ProductCategoryMaster"));
					(hoster.GetUserCtrlFromName("categoryChk") as ExCheckBox).SelectionLogic = new ProductCategorySelection();
					break;

				case eReportType.ProductionFormulaMaster:
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("ProductionFormulaMaster"));
					break;

				case eReportType.StoreMaster:
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("StoreMaster"));
					(hoster.GetUserCtrlFromName("storeChk") as ExCheckBox).SelectionLogic = new LocationSelection();
					break;

				case eReportType.TaxSchemeMaster:
				case eReportType.PartyTaxMaster:
				case eReportType.PartyProductMaster:
				case eReportType.PartyCategoryProductMaster:
				case eReportType.PartyProductCategoryMaster:
				case eReportType.PartyCategoryTaxMaster:
				case eReportType.ProductTaxMaster:
				case eReportType.ProductCategoryTaxMaster:
				case eReportType.DiscountSchemeMaster:
				case eReportType.PartyDiscountMaster:
				case eReportType.PartyProductDiscountMaster:
				case eReportType.PartyCategoryProductDiscountMaster:
				case eReportType.PartyProductCategoryDiscountMaster:
				case eReportType.PartyCategoryDiscountMaster:
				case eReportType.ProductDiscountMaster:
				case eReportType.ProductCategoryDiscountMaster:
					// IsTaxMaster chooses the screen: PartyProductMaster gives true and so
					// "TaxMaster", while PartyProductDiscountMaster gives false and so
					// "DiscountMaster". Both XML screens must therefore declare all four check
					// boxes named below.
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString(
						IsTaxMaster(eSubReportType) ? "TaxMaster" : "DiscountMaster"));
					(hoster.GetUserCtrlFromName("partyChk") as ExCheckBox).SelectionLogic = new PartySelection();
					(hoster.GetUserCtrlFromName("partyCategoryChk") as ExCheckBox).SelectionLogic = new PartyCategorySelection();
					(hoster.GetUserCtrlFromName("productChk") as ExCheckBox).SelectionLogic = new ProductSelection();
					(hoster.GetUserCtrlFromName("productCategoryChk") as ExCheckBox).SelectionLogic = new ProductCategorySelection();
					break;

				case eReportType.ProductTemplateMaster:
				case eReportType.UnitMaster:
				case eReportType.GeneralLedgerMaster:
				case eReportType.AgentMaster:
				case eReportType.HSNMaster:
					// These five types share one screen and get no selection logic attached.
					hoster.CreateUserCtrlFromXmlDefination(GuiDefinations.Default.XmlGuiString("PlainMaster"));
					break;
			}

			return hoster;
		}

		public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster)
		{
			ICrystalReportParam paramSetter = null;

			switch (reportType)
			{
				case eReportType.PartyMaster: paramSetter = new PartyMasterReportParam(settings); break;
				case eReportType.PartyGroupMaster: paramSetter = new PartyGroupParam(settings); break;
				case eReportType.PartyCategoryMaster: paramSetter = new PartyCategoryParam(settings); break;
				case eReportType.ProductMaster:
				case eReportType.ProductRateMaster: paramSetter = new ProductMasterParam(settings); break;
				case eReportType.ProductGroupMaster: paramSetter = new ProductGroupParam(settings); break;
				case eReportType.ProductCategoryMaster: paramSetter = new ProductCategoryParam(settings); break;
				case eReportType.ProductionFormulaMaster: paramSetter = new ProductionFormulaParam(settings); break;
				case eReportType.ProductTemplateMaster: paramSetter = new ProductTemplateParam(settings); break;
				case eReportType.UnitMaster: paramSetter = new UnitMasterParam(settings); break;
				case eReportType.StoreMaster: paramSetter = new StoreMasterParam(settings); break;
				case eReportType.GeneralLedgerMaster: paramSetter = new LedgerParam(settings); break;
				case eReportType.AgentMaster: paramSetter = new AgentParam(settings); break;
				case eReportType.HSNMaster: paramSetter = new HSNMaster(settings); break;
				// Every type not named above lands here, so any type IsTaxMaster does not list,
				// including one with no matching screen, gets a DiscountMasterParam.
				default:
					if (IsTaxMaster(reportType))
					{
						// Only the tax and discount setters receive the report type and the
						// database handle, because one class serves several report types.
						paramSetter = new TaxMasterParam(reportType, settings, dbh);
					}
					else
					{
						paramSetter = new DiscountMasterParam(reportType, settings, dbh);
					}
					break;
			}

			// The same hoster that the caller filled is passed to the creator, so the user's
			// selections reach the report.
			return new ReportWorkerBase(settings, new CrystalReportCreator(reportType, hoster), paramSetter);
		}

		#endregion

		#region Builder Methods

		/// <summary>
		/// This list must match the tax cases in GetSelectionHoster. Any other type returns false
		/// and is treated as a discount master both there and in GetReportWorkerObj.
		/// </summary>
		private static bool IsTaxMaster(eReportType reportType)
		{
			switch (reportType)
			{
				case eReportType.TaxSchemeMaster:
				case eReportType.PartyTaxMaster:
				case eReportType.PartyProductMaster:
				case eReportType.PartyCategoryProductMaster:
				case eReportType.PartyProductCategoryMaster:
				case eReportType.PartyCategoryTaxMaster:
				case eReportType.ProductTaxMaster:
				case eReportType.ProductCategoryTaxMaster:
					return true;
			}
			return false;
		}

		/// <summary>
		/// The screen XML embedded as WELMERIO.Report.MasterReports.GuiXml.&lt;filename&gt;.
		/// </summary>
		private string GetResourceTextFile(string filename)
		{
			string reportnameSpace = typeof(ReportService).Namespace;
			// The last namespace segment is cut off and the rest is reused. For example,
			// WELMERIO.Report.MasterReports.Service with PartyMaster.xml gives
			// WELMERIO.Report.MasterReports.GuiXml.PartyMaster.xml, so moving this class to
			// another namespace changes every resource path.
			reportnameSpace = reportnameSpace.Substring(0, reportnameSpace.LastIndexOf('.')) + ".GuiXml." + filename;

			// GetManifestResourceStream returns null for an unknown resource name, and the
			// StreamReader constructor then throws, so one missing XML file makes Initialize and
			// the constructor fail.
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
