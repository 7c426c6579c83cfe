/*
 * Turns a menu label ID into a master report selection view. The constructor passes the main
 * report type, service, company settings, option display and DBH to ReportButtonHandler, along
 * with the "MasterMenu" identifier. When a label is chosen, LoadMenuBtnOptions matches it exactly,
 * including case, and calls IniitializeUserSelectionView with the matching eReportType and its
 * display titles. That eReportType is the value CrystalReportCreator later switches on to pick the
 * report class, so a new menu entry needs both a case here and a case there. Labels that match no
 * case do nothing.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Interfaces;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace WELMERIO.Report.MasterReports.Service
{
	internal class MasterReportBtnHandler : ReportButtonHandler
	{
		#region constructor

		/// <summary>
		/// The base constructor takes these arguments in a different order (service, company,
		/// option display, dbh) and receives the fixed "MasterMenu" string as its last argument.
		/// </summary>
		public MasterReportBtnHandler(eMainReportType mainReportType,ExReportOptionsDisplay exOptionDisplay,IReportService service , ICompanySettings company, DBH dbh) : base (mainReportType,service,company,exOptionDisplay , dbh, "MasterMenu")
		{
		}
		#endregion

		#region Load BTN HANDLER Override


		/// <summary>
		/// Load menu buttons
		/// </summary>
		protected override void LoadMenuBtnOptions(string sLabelID)
		{
			// Plain string comparison: "partymaster" would not match "PartyMaster". A label with
			// no case leaves no view initialized and raises no error.
			switch(sLabelID)
			{
					#region Party

				case "PartyMaster":
					
					// The two strings are the view's titles. In most cases the same text is passed
					// twice, but a few cases pass a trailing space in the first one only.
					IniitializeUserSelectionView(eReportType.PartyMaster,"Party Master","Party Master");
					break;

				case "PartyGroupMaster" :

					IniitializeUserSelectionView(eReportType.PartyGroupMaster,"Party Group Master","Party Group Master");
					break;

				case "PartyCategoryMaster" :

					IniitializeUserSelectionView(eReportType.PartyCategoryMaster,"Party Category Master","Party Category Master");
					break;

					#endregion

					#region Product

				case "ProductMaster":
			
					IniitializeUserSelectionView(eReportType.ProductMaster,"Product Master","Product Master");
					break;

				case "ProductRateMaster":
			
					// The label and report type say "Master", but the titles shown to the user
					// read "Product Rate Chart".
					IniitializeUserSelectionView(eReportType.ProductRateMaster,"Product Rate Chart","Product Rate Chart");
					break;

				case "ProductGroupMaster" :
					
					IniitializeUserSelectionView(eReportType.ProductGroupMaster,"Product Group Master","Product Group Master");
					break;
			
				case "ProductCategoryMaster" :
					
					IniitializeUserSelectionView(eReportType.ProductCategoryMaster,"Product Category Master","Product Category Master");
					break;

				case "ProductionFormulaMaster" :
					
					IniitializeUserSelectionView(eReportType.ProductionFormulaMaster,"Production Formula Master","Production Formula Master");
					break;

				case "ProductTemplateMaster":
					
					IniitializeUserSelectionView(eReportType.ProductTemplateMaster,"Product Template Master","Product Template Master");
					break;

				case "UnitMaster":
					
					IniitializeUserSelectionView(eReportType.UnitMaster,"Unit Master","Unit Master");
					break;

				case "StoreMaster":
					
					IniitializeUserSelectionView(eReportType.StoreMaster,"Store Master","Store Master");
					break;

				#endregion

					#region Tax

				// Each "tax…" label maps to a tax report type; CrystalReportCreator builds
				// TaxMasterReport for all of them.
				case "taxOverall":
					
					IniitializeUserSelectionView(eReportType.TaxSchemeMaster,"Overall Tax","Overall Tax");
					break;
				
				case "taxParty":
					
					IniitializeUserSelectionView(eReportType.PartyTaxMaster,"Tax Party","Tax Party");
					break;

				case "taxPartyProduct":
					
					IniitializeUserSelectionView(eReportType.PartyProductMaster,"Tax Party Product","Tax Party Product");
					break;

				// "taxPACProduct" maps to PartyCategoryProductMaster.
				case "taxPACProduct":

					IniitializeUserSelectionView (eReportType.PartyCategoryProductMaster,"Party Category Product","Party Category Product");
					break;
				
				case "taxPartyPC":
					
					IniitializeUserSelectionView(eReportType.PartyProductCategoryMaster,"Party Product Category ","Party Product Category");
					break;
					
				case "taxPartyCategory":
					
					IniitializeUserSelectionView(eReportType.PartyCategoryTaxMaster,"Party Category ","Party Category");
					break;

				case "taxProduct":
					
					IniitializeUserSelectionView(eReportType.ProductTaxMaster,"Product Tax Master","Product Tax Master");
					break;
				
				case "taxProductCategory":
					
					IniitializeUserSelectionView(eReportType.ProductCategoryTaxMaster,"Product Category Tax Master","Product Category Tax Master");
					break;
					#endregion

					#region Discount
			
				
				// Each "dis…" label maps to a discount report type; CrystalReportCreator builds
				// DiscountMasterReport for all of them.
				case "disOverall":
					
					IniitializeUserSelectionView(eReportType.DiscountSchemeMaster,"Overall Discount","Overall Discount");
					break;
				
				case "disParty":
					
					IniitializeUserSelectionView(eReportType.PartyDiscountMaster,"Discount Party","Discount Party");
					break;

				case "disPartyProduct":
					
					IniitializeUserSelectionView(eReportType.PartyProductDiscountMaster,"Discount Party Product","Discount Party Product");
					break;

				case "disPartyCategoryProduct":
					
					IniitializeUserSelectionView(eReportType.PartyCategoryProductDiscountMaster,"Party Category Product","Party Category Product");
					break;
				
				case "disPartyProductCategory":
					
					IniitializeUserSelectionView(eReportType.PartyProductCategoryDiscountMaster,"Party Product Category ","Party Product Category");
					break;
					
				case "disPartyCategory":
					
					IniitializeUserSelectionView(eReportType.PartyCategoryDiscountMaster,"Party Category ","Party Category");
					break;

				case "disProduct":
					
					IniitializeUserSelectionView(eReportType.ProductDiscountMaster,"Product Discount Master","Product Discount Master");
					break;
				
				case "disProductCategory":
					
					IniitializeUserSelectionView(eReportType.ProductCategoryDiscountMaster,"Product Category Discount Master","Product Category Discount Master");
					break;
				
					#endregion


				// Both "generalLedger" and "agent" end up with the same LedgerSumamry report class
				// in CrystalReportCreator.
				case "generalLedger" :

					IniitializeUserSelectionView(eReportType.GeneralLedgerMaster,"General Ledger Master","General Ledger Master");
					break;

				case "agent":

					IniitializeUserSelectionView(eReportType.AgentMaster,"Agent Master","Agent Master");
					break;
				
				// "hsn" is selected by an exact lowercase match, like the other lowercase labels
				// above.
				case "hsn":

					IniitializeUserSelectionView(eReportType.HSNMaster,"HSN Master","HSN Master");
					break;
				}

		}
		
		#endregion
	}
}
