/*
 * Wraps the embedded Crystal Reports stock ledger details layout as a strongly typed report class,
 * and adds a cacheable component that produces it. StockLedgerDetailsReport names its embedded
 * .rpt resource and exposes the layout's sections and parameter fields by fixed position. This
 * lets callers reach a parameter such as Parameter_Date1 without looking it up by name.
 * CachedStockLedgerDetailsReport implements ICachedReport: a caching report source calls
 * CreateReport for a fresh instance and reads the cache settings from its properties. Every setter
 * in both classes discards its value, so the getters alone fix the report identity and cache
 * behaviour.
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
	public class StockLedgerDetailsReport : ReportClass
	{
		public StockLedgerDetailsReport() 
		{
		}
		
		/// <summary>
		/// File name of the embedded layout; because the setter is empty, any assignment is ignored
		/// and the name cannot be pointed at another resource.
		/// </summary>
		public override string ResourceName 
		{
			get
			{
				return "StockLedgerDetailsReport.rpt";
			}
			set { /* do nothing */ }
		}

		/// <summary>
		/// Returns true whatever is assigned, fixing the generator flag that the ReportClass base
		/// reads for this report.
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
		/// Namespace-qualified resource name; it has to match the namespace and file name of the
		/// .rpt embedded in this assembly, so moving or renaming that file means changing this
		/// string as well.
		/// </summary>
		public override string FullResourceName 
		{
			get
			{
				return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.StockLedgerDetailsReport.rpt";
			}
			set { /* do nothing */ }
		}

		#region Designer generated code.
		/// <summary>
		/// Sections are fetched by position, not by name: the thirteen accessors cover indices 0 to
		/// 12, so adding or reordering sections in the layout makes each later accessor return a
		/// different section. Browsable(false) and the Hidden serialization setting keep these out
		/// of the property grid and out of designer-written code.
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
		/// Index 8 is the detail band here; the group footers follow it at 9 and 10.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section DetailSection1
		{
			get {return ReportDefinition.Sections[8];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section GroupFooterSection1
		{
			get {return ReportDefinition.Sections[9];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section GroupFooterSection2
		{
			get {return ReportDefinition.Sections[10];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section Section4
		{
			get {return ReportDefinition.Sections[11];}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public Section Section5
		{
			get {return ReportDefinition.Sections[12];}
		}


		/// <summary>
		/// Parameter fields are positional too, indices 0 to 10; if the layout's parameter list is
		/// reordered, a value set through one accessor lands on a different parameter.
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
	/// Component that a caching report source uses to obtain details reports; it holds no state,
	/// and its properties return fixed values.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedStockLedgerDetailsReport : Component, ICachedReport
	{
		public CachedStockLedgerDetailsReport() 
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
		/// Returns false, so this report does not offer to share database logon information with
		/// other cached reports.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public virtual bool ShareDBLogonInfo 
		{
			get {return false;} 
			set {}
		}

		/// <summary>
		/// Uses the shared CachedReportConstants default instead of a timeout chosen for this
		/// report.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public virtual TimeSpan CacheTimeOut
		{
			get{ return CachedReportConstants.DEFAULT_TIMEOUT; }
			set {}
		}

		/// <summary>
		/// Builds a new details report on each call and copies this component's Site onto it, so
		/// the report sees the same container and services as the component that created it.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			StockLedgerDetailsReport rpt = new StockLedgerDetailsReport();

			rpt.Site = this.Site;
		
			return rpt;
		}

		/// <summary>
		/// Returns null for every request without reading it, so no request-specific cache key is
		/// supplied.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{ 
			return null;
		}

		#endregion
	}
}
