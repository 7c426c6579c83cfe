/*
 * Wraps one Crystal Reports layout, StockGroupCategoryBreakDown.rpt, as a typed ReportClass and
 * pairs it with a component that builds new instances of it for report caching. The report class
 * names the layout resource. It then exposes each section of the loaded ReportDefinition and each
 * parameter of its DataDefinition by fixed position, so every accessor depends on the .rpt keeping
 * its current order. CachedStockGroupCategoryBreakDown gives fixed answers to the ICachedReport
 * members, and through CreateReport it returns a new report object carrying the component's Site.
 * Neither class declares fields of its own.
 */
namespace WELMERIO.Report.StockReports.CrystalRpt.GroupCategory
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;
    
    /// <summary>
    /// Typed handle on the layout. The constructor adds nothing to the base ReportClass
    /// constructor, so the base class finds the layout through the resource-name properties below.
    /// </summary>
    public class StockGroupCategoryBreakDown : ReportClass
    {
        public StockGroupCategoryBreakDown()
        {
        }
        
        /// <summary>
        /// Short file name of the layout. The setter body is empty, so assigning a different name
        /// is silently ignored and this value always wins.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "StockGroupCategoryBreakDown.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Always reports true to the base class; as with the other overrides here, writes are
        /// discarded.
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
        /// The class's namespace followed by the .rpt file name. Renaming the namespace, moving the
        /// file or renaming the layout means changing this string to match, or the name will no
        /// longer point at the layout.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "WELMERIO.Report.StockReports.CrystalRpt.GroupCategory.StockGroupCategoryBreakDown.rpt";
            }
            set
            {
            }
        }
        
        /// <summary>
        /// The section accessors read ReportDefinition.Sections by position, not by name. Section1
        /// is index 0, and each accessor below takes the next index up to 14, so fifteen sections
        /// are expected in the layout.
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
        /// Names do not follow index order here: PageHeaderSection2 is index 2 while
        /// PageHeaderSection1 is index 3. Pick the accessor by its index, not by the number in its
        /// name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// The three group headers sit at indices 4, 5 and 6. Their footers come back later in
        /// reverse order (GroupFooterSection3 at 9, GroupFooterSection2 at 10, GroupFooterSection1
        /// at 11), with Section3 and DetailSection2 at 7 and 8 between them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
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
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        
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
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// ReportFooterSection1 at index 12 is followed by Section4 and Section5 at 13 and 14, the
        /// last positions the accessors reach.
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
        /// The parameter accessors read DataDefinition.ParameterFields by positions 0 to 8, in the
        /// order shown. A caller setting values through them relies on the .rpt declaring its
        /// parameters in this exact order, and adding or removing one in the layout shifts every
        /// later accessor.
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
        
        /// <summary>
        /// Index 4. The two date parameters after it are 5 and 6, which differ from the positions
        /// the other reports here use for accessors of the same names (1 and 2 in
        /// StockDetailsWithRateSU, 8 and 9 in StockValuationMRPBatchPU).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DefaultLocationName
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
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
    /// Caching counterpart of StockGroupCategoryBreakDown. It never holds a report itself; it only
    /// answers the ICachedReport members and makes a new report object on each CreateReport call.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedStockGroupCategoryBreakDown : Component, ICachedReport
    {
        public CachedStockGroupCategoryBreakDown()
        {
        }
        
        /// <summary>
        /// Always true. Because the setter is empty, the report cannot be marked uncacheable
        /// through this property; only an override of the virtual getter can change it.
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
        /// Always false, and assignments are ignored; overriding is the only way to change it.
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
        /// Returns the shared CachedReportConstants.DEFAULT_TIMEOUT instead of a value of its own,
        /// so changing that constant changes this report's timeout along with every other user of
        /// it.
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
        /// Builds a new StockGroupCategoryBreakDown on each call and copies this component's Site
        /// onto it, so the report gets the same site as the component. A null Site is passed along
        /// unchanged.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            return new StockGroupCategoryBreakDown() {Site = Site};
        }
        
        /// <summary>
        /// Returns null for every request, whatever the request holds, so this class contributes no
        /// custom cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
