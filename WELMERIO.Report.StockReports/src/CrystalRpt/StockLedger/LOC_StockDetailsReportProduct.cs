/*
 * Wraps a Crystal Reports layout that is embedded as a resource, giving typed access to its
 * sections and parameter fields. It also supplies a companion component that the report-source
 * caching layer can use to create that report. LOC_StockDetailsReportProduct derives from
 * ReportClass and gives the base class the embedded .rpt's names through its resource-name
 * properties. Every section and parameter accessor then reads from the loaded definitions purely
 * by position. CachedLOC_StockDetailsReportProduct implements ICachedReport, reports fixed caching
 * settings and builds a new report instance on each CreateReport call.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Drawing.Design;
namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger
{
    /// <summary>
    /// Each accessor below ties a fixed index to a name, so the class stays correct only while the
    /// embedded layout keeps its sections and parameters in the order used here.
    /// </summary>
    public class LOC_StockDetailsReportProduct:CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public LOC_StockDetailsReportProduct()
        {
        }
        /// <summary>
        /// This is the short resource name of the layout. The setter ignores assignments, so the
        /// report always resolves to the same embedded .rpt whatever a caller or designer writes
        /// here.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "LOC_StockDetailsReportProduct.rpt";
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// Always returns true and discards any assigned value, so the base class sees the same
        /// flag for every instance.
        /// </summary>
        public override bool NewGenerator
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
        /// This is the namespace-qualified manifest name of the embedded .rpt. It must match the
        /// folder and default namespace the file is embedded under, because embedded resources are
        /// looked up by that exact full name.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.LOC_StockDetailsReportProduct.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Browsable(false) keeps this accessor out of the property grid, and Hidden stops the
        /// designer from writing it into serialized code. The same pair sits on every section and
        /// parameter accessor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Sections are read by position in the layout, so Section1 is whatever section the
                // .rpt stores first.
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get
            {
                // GroupHeaderSection4 sits at index 4, ahead of GroupHeaderSection1 and
                // GroupHeaderSection2 at 5 and 6. The numbers in these names therefore do not
                // follow layout order; rely on the index.
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                // DetailSection1 is the ninth section (index 8). It comes after Section3 at index
                // 7 and before the group footers at indexes 9 to 11.
                return ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                // The footers mirror their headers: GroupFooterSection2, 1 and 4 sit at indexes 9,
                // 10 and 11, against headers 4, 1 and 2 at indexes 4, 5 and 6. Nested groups close
                // innermost first.
                return ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 13 is the last section accessor, so the layout must hold at least fourteen
                // sections for every accessor here to resolve.
                return ReportDefinition.Sections[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LocationConditionStr
        {
            get
            {
                // Parameter fields are also read by position: index 0 is the first field in the
                // report's data definition, whatever this property is called.
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Date1
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Date2
        {
            get
            {
                // Example: Parameter_Date2 returns ParameterFields[2], the third field. If a new
                // parameter were inserted ahead of it in the .rpt, this property would return
                // whatever then sits at position 2.
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SuppressCondition
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ItemCondition
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_showTotals
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideGroup
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideLocation
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DefaultLocationName
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_GTYPE
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_hideCategory
        {
            get
            {
                // The highest parameter index used is 10, so the report needs at least eleven
                // parameter fields.
                return DataDefinition.ParameterFields[10];
            }
        }
    }
    /// <summary>
    /// The toolbox icon is the report.bmp resource located through the ExportOptions type's
    /// assembly, not one from this project.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	  public class CachedLOC_StockDetailsReportProduct : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	  {
	    public CachedLOC_StockDetailsReportProduct()
	    {
	    }
	    
	    /// <summary>
	    /// IsCacheable returns true and drops assignments, so instances from this component are
	    /// always marked as cacheable.
	    /// </summary>
	    [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	    /// ShareDBLogonInfo is fixed at false, and setting it has no effect.
	    /// </summary>
	    [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
	    /// The timeout comes from the library's default constant, and writes to it are ignored.
	    /// </summary>
	    [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public virtual System.TimeSpan CacheTimeOut
	    {
	      get
	      {
	        return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
	      }
        set
        {
        }
	    }
	    
	    /// <summary>
	    /// Builds a new report object on every call instead of reusing one. It copies this
	    /// component's Site so the report sits in the same container, and returns it without
	    /// setting any parameters.
	    /// </summary>
	    public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
	    {
	      WELMERIO.Report.StockReports.CrystalRpt.StockLedger.LOC_StockDetailsReportProduct rptDoc = new WELMERIO.Report.StockReports.CrystalRpt.StockLedger.LOC_StockDetailsReportProduct();
	      rptDoc.Site = this.Site;
	      return rptDoc;
	    }
	    
	    /// <summary>
	    /// Returns null, so no request-specific cache key is produced; the request argument is
	    /// never read.
	    /// </summary>
	    public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
	    {
	      return null;
	    }
	    
	  }
}
