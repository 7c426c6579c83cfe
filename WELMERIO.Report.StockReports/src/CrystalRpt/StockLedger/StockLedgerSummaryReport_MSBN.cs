namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Represents the StockLedgerSummaryReport_MSBN report.
    /// </summary>
    public class StockLedgerSummaryReport_MSBN : ReportClass
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StockLedgerSummaryReport_MSBN"/> class.
        /// </summary>
        public StockLedgerSummaryReport_MSBN()
        {
        }

        /// <summary>
        /// Gets the resource name of the report.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                // The name must match the embedded .rpt resource; the report loads its layout from
                // it, so renaming either one alone breaks loading.
                return "StockLedgerSummaryReport_MSBN.rpt";
            }

            // The setter is empty, so assignments are ignored and the getter always returns the
            // fixed resource name.
            set
            {
            }
        }

        /// <summary>
        /// Gets a value indicating whether the NewGenerator flag of a ReportClass instance.
        /// </summary> 
        public override bool NewGenerator
        {
            get
            {
                // Always true; the empty setter below discards any attempt to change it.
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets the full name of the resource of the report, including its namespace.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                // This must equal the project default namespace plus folder path plus file name of
                // the embedded resource, or the resource lookup finds nothing.
                return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.StockLedgerSummaryReport_MSBN.rpt";
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets the Section1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Sections are fetched by position, so this accessor depends on the section order
                // in the .rpt; adding, removing or reordering sections in the designer shifts
                // every index below.
                return ReportDefinition.Sections[0];
            }
        }

        /// <summary>
        /// Gets the ReportHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// Gets the Section2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Gets the PageHeaderSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Gets the PageHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            get
            {
                // PageHeaderSection1 follows PageHeaderSection2 here, so the numeric suffix does
                // not give the position; only the index does.
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Gets the GroupHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                // The two group headers nest in the order 5 then 6, and their footers close in
                // reverse (8 then 9), so a new group level changes indices on both sides of
                // Section3.
                return ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Gets the GroupHeaderSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Gets the Section3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        /// <summary>
        /// Gets the GroupFooterSection2 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Gets the GroupFooterSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// Gets the Section4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                // Sections[10] and [11] are the last two; an index past the real count throws when
                // the property is read, not when the report loads.
                return ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// Gets the Section5 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// Gets the Parameter_Date1 parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Date1
        {
            get
            {
                // Parameters are also fetched by position, so this list must keep the same order
                // as the parameter fields in the .rpt; a reordered parameter silently binds the
                // wrong value here.
                return DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// Gets the Parameter_Date2 parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Date2
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Gets the Parameter_SuppressCondition parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SuppressCondition
        {
            get
            {
                // Index 2 is SuppressCondition and index 3 is ItemCondition; callers setting them
                // by property rely on that order staying put.
                return DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// Gets the Parameter_ItemCondition parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ItemCondition
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// Gets the Parameter_showTotals parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_showTotals
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        /// <summary>
        /// Gets the Parameter_hideGroup parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideGroup
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// Gets the Parameter_hideCategory parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideCategory
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// Gets the Parameter_DefaultLocationName parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DefaultLocationName
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        /// <summary>
        /// Gets the Parameter_hideLocation parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideLocation
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        /// <summary>
        /// Gets the Parameter_GTYPE parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_GTYPE
        {
            get
            {
                // GTYPE and UNITTYPE are the last two fields, at 9 and 10, so the report holds
                // eleven parameters in all.
                return DataDefinition.ParameterFields[9];
            }
        }

        /// <summary>
        /// Gets the Parameter_UNITTYPE parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_UNITTYPE
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
    }

    /// <summary>
    /// Represents the cached version of StockLedgerSummaryReport_MSBN.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedStockLedgerSummaryReport_MSBN : Component, ICachedReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CachedStockLedgerSummaryReport_MSBN"/> class.
        /// </summary>
        public CachedStockLedgerSummaryReport_MSBN()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the report is a cached report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always true; the empty setter ignores any attempt to turn caching off.
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Cached Report should use its own ConnectionInfo as defined at design time or if it should use the ConnectionInfo information of the main/parent report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // False means this cached report keeps its own design-time connection rather than
                // taking the parent report's logon.
                return false;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets the length of time for which to keep the Cached Report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout comes from the shared library default and cannot be overridden
                // through the empty setter.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }

            set
            {
            }
        }

        /// <summary>
        /// Creates an instance of the report.
        /// </summary>
        /// <returns>The report document.</returns>
        public virtual ReportDocument CreateReport()
        {
            StockLedgerSummaryReport_MSBN rpt = new StockLedgerSummaryReport_MSBN();
            // Passing the component's Site gives the new report the same design-time container as
            // this component.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Gets the customized cache key.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>A string value.</returns>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null leaves the cache key to the viewer's default rather than to any
            // request-specific key.
            return null;
        }
    }
}
