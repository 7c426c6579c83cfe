/*
 * Wraps the embedded layout StockValuationNEW.rpt in a typed ReportClass and supplies an
 * ICachedReport component that creates instances of it. The report class keeps no state: its
 * resource names and generator flag are constants, and its section and parameter properties each
 * return a fixed index into the report's definition, nineteen sections and fourteen parameters in
 * all. Because lookups are positional, editing the .rpt so that sections or parameters move
 * changes what each property returns without any compile error. Each CreateReport call on the
 * cached component returns a new report carrying the component's Site, and its cache settings are
 * constants.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockVal
{
	/// <summary>
	/// All members read from the base ReportClass; this type only supplies the resource names and
	/// index-based shortcuts.
	/// </summary>
	public class StockValuationNEW : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public StockValuationNEW()
		{
		}

		/// <summary>
		/// Returns the bare .rpt file name on every read.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "StockValuationNEW.rpt";
			}
			set
			{
				// Do nothing.  This setter is provided simply to adhere to the
				// CrystalDecisions.CrystalReports.Engine.ReportClass abstract interface.
			}
		}

		/// <summary>
		/// Fixed at true for every instance.
		/// </summary>
		public override bool NewGenerator
		{
			get
			{
				return true;
			}
			set
			{
				// Do nothing.  This setter is provided simply to adhere to the
				// CrystalDecisions.CrystalReports.Engine.ReportClass abstract interface.
			}
		}

		/// <summary>
		/// Must equal the manifest name of the embedded .rpt, which is this class's namespace
		/// followed by the file name; a rename or move of the file has to be mirrored here.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "WELMERIO.Report.StockReports.CrystalRpt.StockVal.StockValuationNEW.rpt";
			}
			set
			{
				// Do nothing.  This setter is provided simply to adhere to the
				// CrystalDecisions.CrystalReports.Engine.ReportClass abstract interface.
			}
		}

		/// <summary>
		/// Sections are fetched by position in ReportDefinition.Sections; the hidden, non-browsable
		/// attributes keep these properties out of the property grid and out of designer
		/// serialization.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		/// <summary>
		/// ReportHeaderSection4 at index 4 is a band StockDetailsLocationWise lacks, so from here
		/// on the indexes differ from that report's even where the names repeat.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		/// <summary>
		/// PageHeaderSection2 comes before PageHeaderSection1 (indexes 6 and 7), and the group
		/// headers run 2, 1, 3 at indexes 8 to 10; choose accessors by the index they return, not
		/// by their suffix.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[9];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[10];
			}
		}
		
		/// <summary>
		/// DetailSection1 sits at index 11, after the three group headers and before Section3.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
		{
			get
			{
				return this.ReportDefinition.Sections[11];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[12];
			}
		}
		
		/// <summary>
		/// Footers again run out of order: GroupFooterSection3, 1 and 2 map to indexes 13, 14 and
		/// 15.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
		{
			get
			{
				return this.ReportDefinition.Sections[13];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[14];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get
			{
				return this.ReportDefinition.Sections[15];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[16];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[17];
			}
		}
		
		/// <summary>
		/// Index 18 is the highest section read, so the layout needs at least nineteen sections for
		/// every accessor to resolve.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[18];
			}
		}
		
		/// <summary>
		/// Parameters are indexed the same way in DataDefinition.ParameterFields, from
		/// Parameter_QtyDecimalPlace at 0 to Parameter_SHOWITEMGR at 13; renaming a parameter in
		/// the .rpt leaves these properties working, but reordering one shifts them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_QtyDecimalPlace
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_RateType
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_productWise
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_HIDELOC
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_HIDEG1
		{
			get
			{
				return this.DataDefinition.ParameterFields[4];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_DefaultLoc
		{
			get
			{
				return this.DataDefinition.ParameterFields[5];
			}
		}
		
		/// <summary>
		/// Indexes 6 to 12 run from Parameter_CompanyName to Parameter_FromToDate; this class only
		/// exposes the field objects and sets none of their values.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
		{
			get
			{
				return this.DataDefinition.ParameterFields[6];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_ADDL1
		{
			get
			{
				return this.DataDefinition.ParameterFields[7];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_ADDL2
		{
			get
			{
				return this.DataDefinition.ParameterFields[8];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_EMAIL
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_COMPANYPHONE
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_ReportName
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_FromToDate
		{
			get
			{
				return this.DataDefinition.ParameterFields[12];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_SHOWITEMGR
		{
			get
			{
				return this.DataDefinition.ParameterFields[13];
			}
		}
	}
	
	/// <summary>
	/// Component form of the report for designers and report sources; the toolbox icon is the
	/// report.bmp resource looked up in the assembly of ExportOptions.
	/// </summary>
	[global::System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedStockValuationNEW : global::System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedStockValuationNEW()
		{
		}
		
		/// <summary>
		/// Constant true; the empty setter drops any attempt to disable caching.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Constant false; assigning it has no effect.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{	
			}
		}
		
		/// <summary>
		/// Reads the library default timeout every time, independent of anything assigned.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Each call returns a separate StockValuationNEW that this component does not keep, so
		/// nothing here disposes it; the Site copy ties the new report to the same site as this
		/// component.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			StockValuationNEW rpt = new StockValuationNEW();
			rpt.Site = this.Site;
			return rpt;
		}
		
		/// <summary>
		/// The request argument is never read; the result is null for every request, so no
		/// customized cache key is provided.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			return key;
		}
	}
}
