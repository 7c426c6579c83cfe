/*
 * Builds the Crystal Reports object for one master report, chosen from the report type fixed at
 * construction. For party and product masters it also reads the "rptFormat" choice box from the
 * hoster: "t" gives a summary layout and "d" a details layout, in either letter case. The eight
 * tax variants all share TaxMasterReport, and the eight discount variants all share
 * DiscountMasterReport. Types without a case, and any other format value, yield null, so callers
 * of CreateCrystalReport must handle a null report.
 */
using WELMERIO.Report.ReportingBase.Classes;
using CRPT = WELMERIO.Report.MasterReports.CrystalRpt;
using WELMERIO.Report.ReportCtrls;
using ExMultipleChoiceBox = WELMERIO.Report.ReportCtrls.ExMultipleChoiceBox;

namespace WELMERIO.Report.MasterReports.Service
{
	/// <summary>
	/// Decides which crystal report is to be created. New reports are added here.
	/// </summary>
	internal class CrystalReportCreator : WELMERIO.Report.ReportingBase.Interfaces.ICrystalReportObject
	{
		/// <summary>
		/// Set once in the constructor; it alone picks the branch taken in CreateCrystalReport.
		/// </summary>
		private eReportType _eReportType;
		/// <summary>
		/// Holds the user's selection controls; it is consulted only for PartyMaster and
		/// ProductMaster.
		/// </summary>
		SelectionHoster _hoster;

		public CrystalReportCreator(eReportType reportType , SelectionHoster hoster)
		{
			_eReportType = reportType;
			_hoster = hoster;
		}

		/// <summary>
		/// Creates Crystal Report Objects
		/// </summary>
		public CrystalDecisions.CrystalReports.Engine.ReportClass CreateCrystalReport()
		{
			ExMultipleChoiceBox  reportFormat;
			
			switch(_eReportType)
			{

					#region Case Party

				case eReportType.PartyMaster:

					// The cast requires the control named "rptFormat" to be an
					// ExMultipleChoiceBox; any other control type throws InvalidCastException
					// here.
					reportFormat = (ExMultipleChoiceBox)_hoster.GetUserCtrlFromName("rptFormat");

					// ToLower lets "T" and "t" both select the summary report.
					if(reportFormat.Value.ToLower() == "t")
					{
						return new CRPT.PartyMasterSummaryReport();
					}
					else if(reportFormat.Value.ToLower() == "d")
					{
						return new CRPT.PartyMasterDetailsReport();
					}
					// Any value other than "t" or "d" leaves the switch and reaches the final
					// return null.
					break;

				// General ledger and agent masters share the same report class.
				case eReportType.GeneralLedgerMaster:
				case eReportType.AgentMaster:

					return new CRPT.LedgerSumamry();

				case eReportType.HSNMaster:

					return new CRPT.HsnMaster();

				case eReportType.PartyCategoryMaster:
					
					return new CRPT.PartyCategoryMasterReport();
					
				case eReportType.PartyGroupMaster:

					return new CRPT.PartyGroupMasterReport();

					#endregion

					#region Case Product

				case eReportType.ProductCategoryMaster:

					return new CRPT.ProductCategoryMaster();

				case eReportType.ProductGroupMaster:

					return new CRPT.ProductGroupMaster();

				case eReportType.ProductionFormulaMaster:

					return new CRPT.ProductionFormulaMaster();

				case eReportType.ProductMaster:
					
					// Same format lookup as the party master: "t" gives the summary report, "d"
					// the details report.
					reportFormat = (ExMultipleChoiceBox)_hoster.GetUserCtrlFromName("rptFormat");

					if(reportFormat.Value.ToLower() == "t")
					{
						return new CRPT.ProductSummaryMaster();
					}
					else if(reportFormat.Value.ToLower() == "d")
					{
						return new CRPT.ProductDetailsMaster();
					}
					break;

				case eReportType.ProductTemplateMaster:

					return new CRPT.ProductTemplateMaster();

				case eReportType.StoreMaster:

					return new CRPT.StoreMaster();

				case eReportType.UnitMaster:

					return new CRPT.UnitMaster();

				case eReportType.ProductRateMaster:

					return new CRPT.ProductRateMaster();

					#endregion

					#region Case Tax

				// Every tax report type from here to the end of the region returns a new
				// TaxMasterReport, so the type does not change the report class.
				case eReportType.TaxSchemeMaster :

					return new CRPT.TaxMasterReport();

				case eReportType.PartyCategoryProductMaster  :

					return new CRPT.TaxMasterReport();

				case eReportType.PartyCategoryTaxMaster  :

					return new CRPT.TaxMasterReport();

				case eReportType.PartyTaxMaster  :

					return new CRPT.TaxMasterReport();

				case eReportType.PartyProductCategoryMaster  :

					return new CRPT.TaxMasterReport();

				case eReportType.PartyProductMaster  :

					return new CRPT.TaxMasterReport();

				case eReportType.ProductCategoryTaxMaster :
					
					return new CRPT.TaxMasterReport();

				case eReportType.ProductTaxMaster :
					
					return new CRPT.TaxMasterReport();
					#endregion

				
					#region Case Discount

				// Every discount report type from here to the end of the region returns a new
				// DiscountMasterReport.
				case eReportType.DiscountSchemeMaster :

					return new CRPT.DiscountMasterReport();

				case eReportType.PartyCategoryProductDiscountMaster  :

					return new CRPT.DiscountMasterReport();

				case eReportType.PartyCategoryDiscountMaster  :

					return new CRPT.DiscountMasterReport();

				case eReportType.PartyDiscountMaster  :

					return new CRPT.DiscountMasterReport();

				case eReportType.PartyProductCategoryDiscountMaster  :

					return new CRPT.DiscountMasterReport();

				case eReportType.PartyProductDiscountMaster  :

					return new CRPT.DiscountMasterReport();

				case eReportType.ProductCategoryDiscountMaster :
					
					return new CRPT.DiscountMasterReport();

				case eReportType.ProductDiscountMaster :
					
					return new CRPT.DiscountMasterReport(); 
					#endregion

				// Report types not listed above produce no report.
				default:
					return null;
						
			}

			return null; 
		}

	}
}
