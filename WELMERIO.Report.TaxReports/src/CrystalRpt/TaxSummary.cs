/*
 * Binds the TaxSummary.rpt definition, embedded as a resource, to a typed ReportClass and exposes
 * its sections and parameter fields through named properties. A companion component implements the
 * Crystal cached-report interface, so a report source can create new TaxSummary instances and
 * cache them. The parameter names here match those that TaxSummaryParamSetter and its base assign
 * by name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace WELMERIO.Report.TaxReports.CrystalRpt
{
	public class TaxSummary : ReportClass
	{
		public TaxSummary()
		{
		}

		/// <summary>
		/// The getters return fixed resource names and the setters ignore assignment, so renaming
		/// or moving the .rpt means changing these strings.
		/// </summary>
		public override string ResourceName
		{
			get { return "TaxSummary.rpt";}
			set{}
		}
		/// <summary>
		/// NewGenerator returns true and ignores assignment.
		/// </summary>
		public override bool NewGenerator
		{
			get { return true; }
			set{}
		}
		public override string FullResourceName
		{
			get { return "WELMERIO.Report.TaxReports.CrystalRpt.TaxSummary.rpt";}
			set{}
		}
	
		/// <summary>
		/// Each section accessor indexes ReportDefinition.Sections by position, so reordering
		/// sections in the .rpt changes which section each property returns.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}

		/// <summary>
		/// The parameter accessors index DataDefinition.ParameterFields by position, zero through
		/// eight, and must follow the parameter order in the .rpt; the setters look parameters up
		/// by name instead.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_dateCondition
		{
			get
			{
				return DataDefinition.ParameterFields[0];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_BILL_ITEMS_TABLE_NAME
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_BILL_TABLE_NAME
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_ShowBillDetails
		{
			get
			{
				return DataDefinition.ParameterFields[3];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Date1
		{
			get
			{
				return DataDefinition.ParameterFields[4];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Date2
		{
			get
			{
				return DataDefinition.ParameterFields[5];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_ReportName
		{
			get
			{
				return DataDefinition.ParameterFields[6];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
		{
			get
			{
				return DataDefinition.ParameterFields[7];
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_FromToDate
		{
			get
			{
				return DataDefinition.ParameterFields[8];
			}
		}
	}
	/// <summary>
	/// Cached-report wrapper for TaxSummary: it reports itself as cacheable, does not share
	/// database logon info and uses the library's default timeout; the setters of all three ignore
	/// assignments.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedTaxSummary : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedTaxSummary()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set	{ /* do nothing */	}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set	{ /* do nothing */ }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set	{ /* do nothing */	}
		}

		/// <summary>
		/// Each call returns a new TaxSummary with this component's Site copied onto it.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			TaxSummary rpt = new TaxSummary();
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// The default key will be used.
			string key = null;
			return key;
		}
	}
}
