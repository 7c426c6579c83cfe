namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Represents the StockBatchSummaryLocationWiseNEW report.
    /// </summary>
    public class StockBatchSummaryLocationWiseNEW : ReportClass
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StockBatchSummaryLocationWiseNEW"/> class.
        /// </summary>
        public StockBatchSummaryLocationWiseNEW()
        {
        }

        /// <summary>
        /// Gets the resource name of the report.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                // The name must match the embedded .rpt resource for this report; renaming one
                // without the other breaks loading.
                return "StockBatchSummaryLocationWiseNEW.rpt";
            }

            // The setter is empty, so any assignment is dropped and the fixed name is always
            // returned.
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
                // This must match the default namespace, the Batch folder path and the file name
                // of the embedded resource exactly.
                return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch.StockBatchSummaryLocationWiseNEW.rpt";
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
                // Sections are read by index, so every accessor here depends on the section order
                // in the .rpt; editing sections in the designer moves these indices.
                return ReportDefinition.Sections[0];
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
                return ReportDefinition.Sections[1];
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
                // PageHeaderSection1 sits before PageHeaderSection2 in this report, unlike the
                // ledger summary, so the two reports cannot share index assumptions.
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
        /// Gets the GroupHeaderSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Gets the GroupHeaderSection3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                // Group headers appear in the order 1, 3, 2, 4 at indices 4 to 7; the suffixes are
                // not the nesting order, so use the index.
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
        /// Gets the GroupHeaderSection4 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[7];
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
                return ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Gets the DetailSection1 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1
        {
            get
            {
                // The detail section sits between the four group headers and the four group
                // footers; its index fixes the count on each side.
                return ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// Gets the GroupFooterSection5 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection5
        {
            get
            {
                // Footers close in the order 5, 2, 3, 1 at indices 10 to 13, which is not the
                // reverse of the header suffixes.
                return ReportDefinition.Sections[10];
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
                return ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// Gets the GroupFooterSection3 section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[12];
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
                return ReportDefinition.Sections[13];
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
                return ReportDefinition.Sections[14];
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
                // Sections[15] is the last one, so the report has sixteen sections; a higher index
                // throws on access.
                return ReportDefinition.Sections[15];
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
                // Parameters are read by position; this report starts with the location name at 0,
                // unlike the ledger summary where it is at 7.
                return DataDefinition.ParameterFields[0];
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
                return DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Gets the Parameter_hideGroup1 parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideGroup1
        {
            get
            {
                // This field is hideGroup1, not hideGroup as in the ledger summary, so code
                // setting parameters by name must use the exact name.
                return DataDefinition.ParameterFields[2];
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
                return DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// Gets the Parameter_hideThirdQty parameter field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideThirdQty
        {
            get
            {
                // hideThirdQty is the last of five parameter fields.
                return DataDefinition.ParameterFields[4];
            }
        }
    }

    /// <summary>
    /// Represents the cached version of StockBatchSummaryLocationWiseNEW.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedStockBatchSummaryLocationWiseNEW : Component, ICachedReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CachedStockBatchSummaryLocationWiseNEW"/> class.
        /// </summary>
        public CachedStockBatchSummaryLocationWiseNEW()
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
                // Always true; the empty setter ignores changes.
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
                // False keeps this report on its own design-time connection instead of the parent
                // report's logon.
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
                // Uses the library default timeout; the empty setter ignores any other value.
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
            StockBatchSummaryLocationWiseNEW rpt = new StockBatchSummaryLocationWiseNEW();
            // The new report takes the same Site as this component.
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
            // Null leaves the viewer to build its default cache key.
            return null;
        }
    }
}
