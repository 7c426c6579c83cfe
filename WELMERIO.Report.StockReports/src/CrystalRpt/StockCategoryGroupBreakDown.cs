/*
 * Pairs a strongly typed Crystal Reports class for an embedded StockCategoryGroupBreakDown.rpt
 * with a component that lets a caching report source produce it. StockCategoryGroupBreakDown
 * overrides the resource name properties so ReportClass can find the definition inside the
 * assembly. It also exposes fifteen sections and nine parameter fields as properties that index
 * into the loaded definition each time they are read. CachedStockCategoryGroupBreakDown implements
 * ICachedReport: it marks the report cacheable, declines shared logon info and takes the default
 * timeout. It creates a new report instance per CreateReport call without a custom cache key.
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
    /// Holds no state of its own; every accessor goes back to ReportDefinition or DataDefinition,
    /// so values reflect whatever definition the base class has loaded.
    /// </summary>
    public class StockCategoryGroupBreakDown : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Empty constructor: the report definition is not touched here, and loading is left to
        /// ReportClass using the names below.
        /// </summary>
        public StockCategoryGroupBreakDown() : base()
        {
        }

        /// <summary>
        /// Bare file name of the report resource, fixed because the setter drops any assigned
        /// value.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "StockCategoryGroupBreakDown.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Overrides the base flag with a constant true; assignments are ignored.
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
        /// Full resource name, namespace plus file name; it must match the embedded resource name
        /// exactly, so renaming the embedded .rpt means updating this string too.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return @"WELMERIO.Report.StockReports.CrystalRpt.StockCategoryGroupBreakDown.rpt";
            }
            set
            {
            }
        }


        /// <summary>
        /// Sections are fetched by position in ReportDefinition.Sections, indexes 0 to 14.
        /// Reordering or inserting sections in the .rpt shifts every later property onto a
        /// different section without any error.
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
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// The two page header sections sit at indexes 2 and 3, between Section2 and the group
        /// headers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Group header names are out of step with position: GroupHeaderSection2 comes first at 4,
        /// then GroupHeaderSection1 at 5 and GroupHeaderSection3 at 6.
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
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// DetailSection2 at index 8 directly follows Section3 at index 7 and comes before the
        /// group footers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Footers appear as GroupFooterSection3 at 9, GroupFooterSection1 at 10 and
        /// GroupFooterSection2 at 11, so footer 3 precedes footers 1 and 2 in the section list.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// The report footer is index 12, and Section4 and Section5 take the final two slots, 13
        /// and 14.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        /// <summary>
        /// Parameter accessors index DataDefinition.ParameterFields from 0 to 8 in the order shown.
        /// They stay correct only while the report's parameter list keeps that order and count.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_showTotals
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
        public CrystalDecisions.Shared.IParameterField Parameter_hideLocation
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_DefaultLocationName
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// Parameter_Date1 and Parameter_Date2 are consecutive at indexes 5 and 6; each accessor
        /// returns the IParameterField itself, not its current value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_Date1
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_Date2
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_SuppressCondition
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// Parameter_showItems is last, at index 8, so this accessor needs at least nine parameters
        /// in the definition.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public CrystalDecisions.Shared.IParameterField Parameter_showItems
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }
    }
    
    
    /// <summary>
    /// Cache-facing factory for StockCategoryGroupBreakDown; it keeps no report instance and only
    /// answers the ICachedReport members.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedStockCategoryGroupBreakDown : Component, ICachedReport
    {
        /// <summary>
        /// Always true; the empty setter means neither the designer nor code can turn caching off
        /// for this report.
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
        /// Always false, with assignments discarded, so logon information is not flagged as
        /// shareable.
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
        /// Uses the shared CachedReportConstants.DEFAULT_TIMEOUT; a per-report timeout cannot be
        /// set through this property.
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
        /// Each call yields a new StockCategoryGroupBreakDown carrying this component's Site, so
        /// this method never hands out the same instance twice.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            StockCategoryGroupBreakDown rpt = new StockCategoryGroupBreakDown();
            rpt.Site = this.Site;            
            return rpt;
        }

        /// <summary>
        /// Null means no request-specific cache key is contributed, leaving the key to the caching
        /// framework.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }                
    }
}
