/*
 * Exposes the StockDetailsWithRateSU.rpt layout as a typed Crystal Reports ReportClass and
 * supplies a matching ICachedReport component that creates it on demand. Sections of the loaded
 * ReportDefinition and parameters of its DataDefinition are reached through properties bound to
 * fixed positions: twelve sections and eight parameters. The class and the .rpt must therefore
 * keep the same ordering. The cached component carries no report state; CreateReport makes a new
 * StockDetailsWithRateSU each time and hands it the component's Site.
 */
namespace WELMERIO.Report.StockReports.CrystalRpt
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;
    
    /// <summary>
    /// Empty constructor. All behaviour comes from ReportClass plus the overrides below, which fix
    /// the layout resource.
    /// </summary>
    public class StockDetailsWithRateSU : ReportClass
    {
        public StockDetailsWithRateSU()
        {
        }
        
        /// <summary>
        /// Fixed short name of the layout; the empty setter throws away any value assigned.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "StockDetailsWithRateSU.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Constant true handed to the base class; setting it has no effect.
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
        /// Must equal this namespace plus the .rpt file name. Moving the class to another folder or
        /// namespace without editing this string breaks the link to the layout.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "WELMERIO.Report.StockReports.CrystalRpt.StockDetailsWithRateSU.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Sections are reached by indices 0 to 11, one slot per name. Inserting or deleting a
        /// section in the layout moves every later accessor onto a different section.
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
        
        /// <summary>
        /// The three report-header accessors take consecutive indices 1, 2 and 3, between Section1
        /// and Section2.
        /// </summary>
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
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// The detail names are out of numeric order: DetailSection3 is index 5, DetailSection5 is
        /// 6, DetailSection4 is 7 and DetailSection1 is 8. Choose by index when addressing a
        /// specific band.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection3
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection5
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection4
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Section3 to Section5 fill the last indices, 9, 10 and 11.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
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
        /// Parameters are bound by positions 0 to 7. If the layout's parameter order changes, a
        /// value set through an accessor lands in whatever parameter now holds that position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LocationConditionStr
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        /// Date1 and Date2 are indices 1 and 2 here, while the group-category breakdown report puts
        /// parameters with the same names at 5 and 6. Code that sets dates across reports therefore
        /// cannot share a fixed index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Date1
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Date2
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SuppressCondition
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ItemCondition
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// showTotals is position 5 in this layout but position 0 in the other two reports in this
        /// document.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_showTotals
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// The two valuation parameters at 6 and 7 are the last positions this class reaches.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ValuationBeforeTax
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ValuationIncludeReturn
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }
    }
    
    /// <summary>
    /// Cache wrapper for StockDetailsWithRateSU with the same fixed answers as the group-category
    /// wrapper: cacheable, no shared logon info, the default timeout and no custom key.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedStockDetailsWithRateSU : Component, ICachedReport
    {
        public CachedStockDetailsWithRateSU()
        {
        }
        
        /// <summary>
        /// Hard-wired true. Assignments disappear, so a subclass must override the virtual getter
        /// to change it.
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
        /// Hard-wired false; setting it does nothing.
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
        /// The timeout comes from the shared constant, so it changes only when
        /// CachedReportConstants.DEFAULT_TIMEOUT does or a subclass overrides this property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Each call returns a distinct StockDetailsWithRateSU with Site copied from this
        /// component; nothing is reused between calls.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            return new StockDetailsWithRateSU() {Site = Site};
        }
        
        /// <summary>
        /// Null for every request, so no request-specific key is produced here.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
