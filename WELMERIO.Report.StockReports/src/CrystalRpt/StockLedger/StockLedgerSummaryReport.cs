/*
 * Wraps the embedded Crystal Reports stock ledger summary layout as a strongly typed report class,
 * and adds a cacheable component that creates it. StockLedgerSummaryReport names its embedded .rpt
 * resource and exposes the layout's sections and parameters by fixed index. The parameter list
 * matches the details report's list position for position, while the sections differ.
 * CachedStockLedgerSummaryReport implements ICachedReport; a caching report source calls
 * CreateReport for each new instance and reads fixed cache settings from it. Assignments to any
 * property here are discarded.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger
{
	public class StockLedgerSummaryReport : ReportClass
	{
		public StockLedgerSummaryReport() 
		{
		}
		
		/// <summary>
		/// Embedded layout file name; the empty setter means assignments have no effect.
		/// </summary>
		public override string ResourceName 
		{
			get
			{
				return "StockLedgerSummaryReport.rpt";
			}
			set { /* do nothing */ }
		}

		/// <summary>
		/// Fixed to true; the ReportClass base reads this flag, and setting it does nothing.
		/// </summary>
		public override bool NewGenerator 
		{
			get
			{
				return true;
			}
			set { /* do nothing */ }
		}
	
		/// <summary>
		/// Must equal this assembly's namespace plus the .rpt file name, or the embedded layout
		/// cannot be found under this name.
		/// </summary>
		public override string FullResourceName 
		{
			get
			{
				return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.StockLedgerSummaryReport.rpt";
			}
			set { /* do nothing */ }
		}

		#region Designer generated code.
		/// <summary>
		/// Twelve section accessors, indices 0 to 11, each read from ReportDefinition on every
		/// call; they depend on the layout keeping this section order. The attributes hide them
		/// from the property grid and from designer serialization.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section Section1
		{
			get {return ReportDefinition.Sections[0];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section ReportHeaderSection1
		{
			get {return ReportDefinition.Sections[1];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section Section2
		{
			get {return ReportDefinition.Sections[2];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section PageHeaderSection2
		{
			get {return ReportDefinition.Sections[3];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section PageHeaderSection1
		{
			get {return ReportDefinition.Sections[4];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section GroupHeaderSection2
		{
			get {return ReportDefinition.Sections[5];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section GroupHeaderSection1
		{
			get {return ReportDefinition.Sections[6];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section Section3
		{
			get {return ReportDefinition.Sections[7];}
		}

		/// <summary>
		/// This layout has no detail band, so GroupFooterSection1 sits at index 8 here, where the
		/// details report has its detail section. Copying accessors between the two classes without
		/// adjusting indices would return the wrong sections.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section GroupFooterSection1
		{
			get {return ReportDefinition.Sections[8];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section GroupFooterSection2
		{
			get {return ReportDefinition.Sections[9];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section Section4
		{
			get {return ReportDefinition.Sections[10];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section Section5
		{
			get {return ReportDefinition.Sections[11];}
		}


		/// <summary>
		/// Eleven parameter accessors, indices 0 to 10, in the same order as the details report;
		/// reordering parameters in the layout would silently remap these.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_Date1
		{
			get {return DataDefinition.ParameterFields[0];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_Date2
		{
			get {return DataDefinition.ParameterFields[1];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_SuppressCondition
		{
			get {return DataDefinition.ParameterFields[2];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_ItemCondition
		{
			get {return DataDefinition.ParameterFields[3];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_showTotals
		{
			get {return DataDefinition.ParameterFields[4];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_hideGroup
		{
			get {return DataDefinition.ParameterFields[5];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_hideCategory
		{
			get {return DataDefinition.ParameterFields[6];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_DefaultLocationName
		{
			get {return DataDefinition.ParameterFields[7];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_hideLocation
		{
			get {return DataDefinition.ParameterFields[8];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_GTYPE
		{
			get {return DataDefinition.ParameterFields[9];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public IParameterField Parameter_UNITTYPE
		{
			get {return DataDefinition.ParameterFields[10];}
		}

		#endregion
	}

	/// <summary>
	/// Caching component for the summary report; all its properties return constants, and their
	/// setters ignore input.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedStockLedgerSummaryReport : Component, ICachedReport
	{
		public CachedStockLedgerSummaryReport() 
		{
		}

		#region ICachedReport Members

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public virtual bool IsCacheable 
		{
			get{ return true;} 
			set {}
		}

		/// <summary>
		/// False, so database logon information is not offered for sharing.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public virtual bool ShareDBLogonInfo 
		{
			get {return false;} 
			set {}
		}

		/// <summary>
		/// Timeout comes from the shared CachedReportConstants default.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public virtual TimeSpan CacheTimeOut
		{
			get{ return CachedReportConstants.DEFAULT_TIMEOUT; }
			set {}
		}

		/// <summary>
		/// Creates a fresh summary report per call and hands it this component's Site, giving it
		/// the same container and services.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			StockLedgerSummaryReport rpt = new StockLedgerSummaryReport();

			rpt.Site = this.Site;
		
			return rpt;
		}

		/// <summary>
		/// Always null and ignores the request, so no request-specific cache key is supplied.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{ 
			return null;
		}

		#endregion
	}
}
