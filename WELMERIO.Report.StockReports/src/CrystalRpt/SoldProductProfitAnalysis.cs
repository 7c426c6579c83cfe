/*
 * Wraps an embedded Crystal Reports definition in a strongly typed ReportClass and pairs it with a
 * cache-aware factory component. SoldProductProfitAnalysis tells the base report class which
 * embedded .rpt resource to load. It also exposes twelve sections and four parameter fields as
 * named properties, each looked up by position at the moment it is read.
 * CachedSoldProductProfitAnalysis implements ICachedReport, so a caching report source can build
 * new SoldProductProfitAnalysis instances through CreateReport, with caching on, no shared
 * database logon and the shared default timeout.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace WELMERIO.Report.StockReports.CrystalRpt
{
    /// <summary>
    /// Typed report whose accessors all read through ReportDefinition and DataDefinition, so they
    /// depend on the base class having the embedded definition available.
    /// </summary>
    public class SoldProductProfitAnalysis : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Adds no setup of its own; loading is left to ReportClass, which is given the resource
        /// names by the properties below.
        /// </summary>
        public SoldProductProfitAnalysis() : base()
        {
        }

        /// <summary>
        /// Short file name of the report; the setter is empty, so assigning a different name has no
        /// effect and the value stays fixed.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "SoldProductProfitAnalysis.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Overrides the base property with a constant true; assignments are silently ignored.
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
        /// Namespace-qualified name of the embedded .rpt; if the embedded resource name changes,
        /// this string must change with it or the definition will not be found.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return @"WELMERIO.Report.StockReports.CrystalRpt.SoldProductProfitAnalysis.rpt";
            }
            set
            {
            }
        }


        /// <summary>
        /// Section accessors are bound by index, not by name: Section1 is Sections[0] and Section5
        /// is Sections[11], twelve in all. If sections are added, removed or reordered in the .rpt,
        /// these properties return different sections without any error.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// The number in a name does not follow position: GroupHeaderSection2 is index 4 and
        /// GroupHeaderSection1 is index 5, while the footers run GroupFooterSection1 at 7 and then
        /// GroupFooterSection2 at 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// Parameter accessors likewise read DataDefinition.ParameterFields by position, indexes 0
        /// to 3. The names hold only while the report keeps its parameters in this order, and each
        /// returns the IParameterField itself rather than a value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_QtyDecimalPlace
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_hideGroup
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_hideCategory
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_RateType
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
    }
    
    
    /// <summary>
    /// Factory component that lets a caching report source create and key this report; it holds no
    /// report instance itself.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedSoldProductProfitAnalysis : Component, ICachedReport
    {
        /// <summary>
        /// Fixed at true with an ignored setter, so this report is always declared cacheable.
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
        /// Fixed at false with an ignored setter; database logon information is not marked as
        /// shared for this report.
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
        /// Returns the common CachedReportConstants.DEFAULT_TIMEOUT instead of a per-report value;
        /// the setter discards assignments.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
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
        /// Builds a new report on each call and hands it this component's Site, so the report is
        /// placed in the same container as the component that created it.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            SoldProductProfitAnalysis rpt = new SoldProductProfitAnalysis();
            rpt.Site = this.Site;            
            return rpt;
        }

        /// <summary>
        /// Returning null supplies no request-specific key, leaving cache key selection to the
        /// caching framework.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }                
    }
}
