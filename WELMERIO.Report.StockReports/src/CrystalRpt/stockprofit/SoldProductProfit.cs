/*
 * Exposes an embedded Crystal Reports layout as a strongly typed report class, plus a cacheable
 * component that creates it on demand. SoldProductProfit inherits ReportClass and names its
 * embedded .rpt through the resource-name properties. It maps sixteen sections and thirteen
 * parameter fields to properties by fixed index into the loaded definitions.
 * CachedSoldProductProfit implements ICachedReport with constant cache settings, and each
 * CreateReport call hands out a new SoldProductProfit sited like itself. The two classes share no
 * state beyond that site reference.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Drawing.Design;
namespace WELMERIO.Report.StockReports.CrystalRpt.stockprofit
{
    /// <summary>
    /// Property names mean nothing to the report engine; each one returns whatever the layout
    /// stores at its index. Reordering sections or parameters in the .rpt therefore changes what
    /// these properties return, with no error raised.
    /// </summary>
    public class SoldProductProfit:CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public SoldProductProfit()
        {
        }
        /// <summary>
        /// Assignments are discarded, so every instance keeps the same short resource name.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "SoldProductProfit.rpt";
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// Fixed at true; the empty setter makes writes a no-op.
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
        /// This is the full manifest name of the embedded layout. It has to track the folder and
        /// namespace the .rpt is embedded under, since embedded resources are found by that exact
        /// name.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "WELMERIO.Report.StockReports.CrystalRpt.stockprofit.SoldProductProfit.rpt";
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// These accessors are hidden from the property grid and from designer code serialization,
        /// so they are reachable only from code. This holds for every section and parameter
        /// property in the class.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                // ReportHeaderSection1 to 4 occupy indexes 1 to 4, directly after Section1 at
                // index 0.
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                // PageHeaderSection2 comes before PageHeaderSection1 (indexes 6 and 7), so the
                // numbering in these names is not the layout order.
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                // The group sections follow the same pattern. GroupHeaderSection2 is at 8 and
                // GroupHeaderSection1 at 9, with Section3 at 10. GroupFooterSection1 at 11 and
                // GroupFooterSection2 at 12 then mirror the headers, so the inner group closes
                // before the outer.
                return ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                // ReportFooterSection1 at 14 and Section5 at 15 are the last two, so the layout
                // needs at least sixteen sections for every accessor to resolve.
                return ReportDefinition.Sections[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }
	
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_QtyDecimalPlace
        {
            get
            {
                // Parameter lookups are positional like the sections: index 0 is the first
                // parameter field in the data definition.
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_RateType
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_productWise
        {
            get
            {
                // Example: Parameter_productWise reads ParameterFields[2]. If the .rpt gained a
                // parameter before it, this property would return the field that moved into
                // position 2.
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_HIDELOC
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_HIDEG1
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DefaultLoc
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CompanyName
        {
            get
            {
                // Removing any field at or before index 6 from the layout would shift this and
                // every later accessor by one. For example, Parameter_ADDL1 at index 7 would then
                // read the field that had been at 8.
                return DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ADDL1
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ADDL2
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_EMAIL
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_COMPANYPHONE
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ReportName
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_FromToDate
        {
            get
            {
                // Index 12 is the highest parameter read, so the report must define at least
                // thirteen parameter fields.
                return DataDefinition.ParameterFields[12];
            }
        }
    }
    /// <summary>
    /// The toolbox icon comes from the report.bmp resource located through the ExportOptions type's
    /// assembly.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	  public class CachedSoldProductProfit : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	  {
	    /// <summary>
	    /// There is no initialization; every property of this component returns a constant.
	    /// </summary>
	    public CachedSoldProductProfit()
	    {
	    }
	    
	    /// <summary>
	    /// IsCacheable is always true and its setter does nothing, so this setting cannot be
	    /// switched off per instance.
	    /// </summary>
	    [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public virtual bool IsCacheable
	    {
	      get
	      {
	        return true;
	      }
        set{
            // do nothing
        }
	    }
	    
	    /// <summary>
	    /// ShareDBLogonInfo stays false whatever is assigned to it.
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
	    /// Uses the library's default cache timeout; writes are ignored.
	    /// </summary>
	    [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public virtual System.TimeSpan CacheTimeOut
	    {
	      get
	      {
	        return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
	      }
        set{
            // do nothing
        }
	    }
	    
	    /// <summary>
	    /// Creates a separate SoldProductProfit on each call and gives it this component's Site,
	    /// placing the report in the same container as the component. No parameters or data are set
	    /// here.
	    /// </summary>
	    public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
	    {
	      WELMERIO.Report.StockReports.CrystalRpt.stockprofit.SoldProductProfit rptDoc = new WELMERIO.Report.StockReports.CrystalRpt.stockprofit.SoldProductProfit();
	      rptDoc.Site = this.Site;
	      return rptDoc;
	    }
	    
	    /// <summary>
	    /// Returning null supplies no custom cache key, and the request passed in is never
	    /// examined.
	    /// </summary>
	    public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
	    {
	      return null;
	    }
	    
	  }
}
