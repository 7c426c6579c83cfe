/*
 * Exposes the report layout stored as the embedded resource StockDetailsLocationWise.rpt as a
 * typed ReportClass, plus a component that hands out fresh instances of it to a Crystal report
 * source. The report class only resolves its resource names and maps named properties onto
 * positions in ReportDefinition.Sections and DataDefinition.ParameterFields, so every accessor
 * depends on the order of sections and parameters inside the .rpt file. The cached wrapper holds
 * no state of its own: each CreateReport call builds a new report and passes along the component's
 * Site, and its cache settings are constants that ignore assignment.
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
	/// Holds no fields; every property reads from the report definition the base class exposes, so
	/// the values come from the .rpt and not from this class.
	/// </summary>
	public class StockDetailsLocationWise : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public StockDetailsLocationWise()
		{
		}

		/// <summary>
		/// Short file name of the layout; the getter is a constant, so any value assigned through
		/// the setter below is silently dropped.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "StockDetailsLocationWise.rpt";
			}
			set
			{
				// Do nothing.  This setter is provided simply to adhere to the
				// CrystalDecisions.CrystalReports.Engine.ReportClass abstract interface.
			}
		}

		/// <summary>
		/// Always reports true; like the other overridden properties here, it cannot be changed at
		/// run time because the setter discards its value.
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
		/// Namespace-qualified name of the embedded .rpt; it has to match the resource's manifest
		/// name in this assembly, so moving the file or renaming the namespace means updating this
		/// string.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "WELMERIO.Report.StockReports.CrystalRpt.StockVal.StockDetailsLocationWise.rpt";
			}
			set
			{
				// Do nothing.  This setter is provided simply to adhere to the
				// CrystalDecisions.CrystalReports.Engine.ReportClass abstract interface.
			}
		}

		/// <summary>
		/// Each section accessor returns the section at a fixed position, not by name: if sections
		/// are added, removed or reordered in the .rpt, these indexes silently point to different
		/// sections. Both attributes keep the property out of the designer's property grid and out
		/// of the code the designer serializes.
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
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		/// <summary>
		/// LocationGroup sits at index 5, between Section2 and the group headers, and is reached by
		/// position like the rest.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section LocationGroup
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
		{
			get
			{
				return this.ReportDefinition.Sections[9];
			}
		}
		
		/// <summary>
		/// Name suffixes don't track position: GroupFooterSection2, 3 and 1 follow at indexes 10,
		/// 11 and 12, so pick accessors by the index they return rather than by their numbering.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get
			{
				return this.ReportDefinition.Sections[10];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
		{
			get
			{
				return this.ReportDefinition.Sections[11];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[12];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[13];
			}
		}
		
		/// <summary>
		/// Section5 reads index 14, the highest position used, so fifteen sections (indexes 0 to
		/// 14) are addressed in all.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[14];
			}
		}
		
		/// <summary>
		/// Parameter accessors follow the same positional rule over DataDefinition.ParameterFields:
		/// index 0 here through 12 for Parameter_UnitType, thirteen in all. Callers that set
		/// parameter values through these properties rely on the .rpt keeping this parameter order.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_LocationConditionStr
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_DefaultLocationName
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Date1
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Date2
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_SuppressCondition
		{
			get
			{
				return this.DataDefinition.ParameterFields[4];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_ItemCondition
		{
			get
			{
				return this.DataDefinition.ParameterFields[5];
			}
		}
		
		/// <summary>
		/// Indexes 6 to 9 cover showTotals and the hide parameters; the code only returns the field
		/// objects and applies no value or default to them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_showTotals
		{
			get
			{
				return this.DataDefinition.ParameterFields[6];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_hideLocation
		{
			get
			{
				return this.DataDefinition.ParameterFields[7];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_hideGroup
		{
			get
			{
				return this.DataDefinition.ParameterFields[8];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_hideCategory
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_GroupLV1
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_GroupLV2
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_UnitType
		{
			get
			{
				return this.DataDefinition.ParameterFields[12];
			}
		}
	}
	
	/// <summary>
	/// Designer component that implements ICachedReport for this report; the toolbox attribute
	/// takes the icon resource report.bmp from the assembly containing ExportOptions.
	/// </summary>
	[global::System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedStockDetailsLocationWise : global::System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedStockDetailsLocationWise()
		{
		}
		
		/// <summary>
		/// Always true; the empty setter ignores assignment, so caching cannot be turned off
		/// through this property.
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
		/// Always false, and fixed the same way as IsCacheable.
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
		/// Returns the library's default timeout constant on every read; assigned values are
		/// discarded.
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
		/// Builds a new report on every call rather than reusing one, so nothing here keeps or
		/// disposes the returned document; copying Site lets the report share this component's
		/// site.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			StockDetailsLocationWise rpt = new StockDetailsLocationWise();
			rpt.Site = this.Site;
			return rpt;
		}
		
		/// <summary>
		/// Ignores the request and always returns null, so no request-specific cache key is
		/// supplied.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			return key;
		}
	}
}
