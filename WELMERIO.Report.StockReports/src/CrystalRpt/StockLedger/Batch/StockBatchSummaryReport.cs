/*
 * Typed access to the batch summary report embedded as StockBatchSummaryReport.rpt. Fifteen
 * parameter properties read fixed positions 0 to 14 of DataDefinition.ParameterFields, and
 * thirteen section properties read positions 0 to 12 of ReportDefinition.Sections. Callers set
 * parameter values and adjust sections through these names. The names are right only while the
 * positions follow the order inside the .rpt. Several parameters share names with
 * LOC_StockDetailsReportProductSU but sit at other positions, so one index table cannot fill both
 * classes.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
    /// <summary>
    /// Instances come from CachedStockBatchSummaryReport.CreateReport, which sets their Site.
    /// </summary>
    public class StockBatchSummaryReport : ReportClass
    {
        // Constructors
        public StockBatchSummaryReport()
        {
        }

        // Properties
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BatchCondition
        {
            get
            {
                // Position 5. Conditions fill 3 to 6 in this order: SuppressCondition,
                // GroupCondition, BatchCondition, ItemCondition.
                return base.DataDefinition.ParameterFields[5];
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_DefaultLocationName
        {
            get
            {
                // Position 11 here against 8 in the stock details report. The four hide flags at 7
                // to 10 come before it.
                return base.DataDefinition.ParameterFields[11];
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Date1
        {
            get
            {
                // Date1 and Date2 keep positions 1 and 2, matching the stock details report.
                return base.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Date2
        {
            get
            {
                return base.DataDefinition.ParameterFields[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_GroupCondition
        {
            get
            {
                // With GroupCondition at 4 and BatchCondition at 5, ItemCondition is at 6 here.
                // The stock details report has ItemCondition at 4.
                return base.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_GTYPE
        {
            get
            {
                // Positions 12 to 14 hold GTYPE, UTYPE and WITHLOC, the last three parameters.
                // GTYPE is at 9 in the stock details report.
                return base.DataDefinition.ParameterFields[12];
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_hideCategory
        {
            get
            {
                // Here the hide flags are hideGroup 7, hideCategory 8, hideLocation 9,
                // hideThirdQty 10. The stock details report has hideGroup 6, hideLocation 7,
                // hideCategory 10.
                return base.DataDefinition.ParameterFields[8];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_hideGroup
        {
            get
            {
                return base.DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideLocation
        {
            get
            {
                return base.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideThirdQty
        {
            get
            {
                // Of the two reports in this folder, only this one has hideThirdQty.
                return base.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ItemCondition
        {
            get
            {
                return base.DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_LocationConditionStr
        {
            get
            {
                // Position 0, the same slot as in the stock details report.
                return base.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SuppressCondition
        {
            get
            {
                return base.DataDefinition.ParameterFields[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_UTYPE
        {
            get
            {
                return base.DataDefinition.ParameterFields[13];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_WITHLOC
        {
            get
            {
                // WITHLOC at 14 is the highest position read, so the report file needs at least
                // fifteen parameters for this getter.
                return base.DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Sections fill 0 to 12: two sections, two page headers, two group headers,
                // Section3, thirdQtySec, three group footers, Section4 and Section5.
                return this.ReportDefinition.Sections[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                // PageHeaderSection2 at 2 comes before PageHeaderSection1 at 3, as in the stock
                // details report.
                return this.ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get
            {
                // Group headers run 3 then 2 at positions 4 and 5. Footers follow at 8 to 10 as 2,
                // 3, then 5, so group 2 closes before group 3.
                return this.ReportDefinition.Sections[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                // Section3 at 6 and thirdQtySec at 7 fill the two slots between the last group
                // header and the first group footer.
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section thirdQtySec
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                // Position 8 is the detail section in the stock details report but
                // GroupFooterSection2 here, so a section index cannot be carried between the two
                // classes.
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Section5 at 12 is the last of thirteen sections.
                return this.ReportDefinition.Sections[12];
            }
        }
        /// <summary>
        /// Always true. This empty setter, like those of the two resource-name properties, drops
        /// any assignment.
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

        public override string ResourceName
        {
            get
            {
                // File-name part of the resource. FullResourceName puts the namespace and a dot in
                // front of it.
                return "StockBatchSummaryReport.rpt";
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            get
            {
                // "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch", a dot, then
                // "StockBatchSummaryReport.rpt". The literal does not follow a namespace rename on
                // its own.
                return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch.StockBatchSummaryReport.rpt";
            }
            set
            {
            }
        }
    }
}
