/*
 * Typed access to the stock details report embedded as LOC_StockDetailsReportProductSU.rpt. Each
 * parameter property returns a fixed position in DataDefinition.ParameterFields, and each section
 * property returns a fixed position in ReportDefinition.Sections. This lets callers set values or
 * adjust layout by name instead of by number. The names hold only while the .rpt keeps its current
 * order: eleven parameters at 0 to 10 and fourteen sections at 0 to 13. Nothing is cached, and
 * every getter reads the collection of the loaded document.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
    /// <summary>
    /// Instances come from CachedLOC_StockDetailsReportProductSU.CreateReport, and ReportClass
    /// loads the layout from the resource named by FullResourceName.
    /// </summary>
    public class LOC_StockDetailsReportProductSU : ReportClass
    {
        // Constructors
        public LOC_StockDetailsReportProductSU()
        {
        }

        // Properties
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Date1
        {
            get
            {
                // Position 1. Properties are declared in alphabetical order, not by position, so
                // LocationConditionStr at 0 appears further down.
                return base.DataDefinition.ParameterFields[1];
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_Date2
        {
            get
            {
                return base.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DefaultLocationName
        {
            get
            {
                // Position 8. The same name sits at 11 in StockBatchSummaryReport, so a position
                // taken from one report cannot be reused for the other.
                return base.DataDefinition.ParameterFields[8];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_GTYPE
        {
            get
            {
                return base.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideCategory
        {
            get
            {
                // Position 10, the last parameter here, which means the report file must hold at
                // least eleven parameters for this getter to find an entry.
                return base.DataDefinition.ParameterFields[10];
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_hideGroup
        {
            get
            {
                // Positions 6 and 7 hold hideGroup and hideLocation, between showTotals at 5 and
                // DefaultLocationName at 8.
                return base.DataDefinition.ParameterFields[6];
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_hideLocation
        {
            get
            {
                return base.DataDefinition.ParameterFields[7];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_ItemCondition
        {
            get
            {
                // Position 4. In the batch summary report this slot holds GroupCondition, and
                // ItemCondition sits at 6.
                return base.DataDefinition.ParameterFields[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_LocationConditionStr
        {
            get
            {
                // Position 0. Positions 0 to 3 (LocationConditionStr, Date1, Date2,
                // SuppressCondition) are the same in both reports in this folder, and from 4 on
                // they differ.
                return base.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_showTotals
        {
            get
            {
                // Position 5. The batch summary report has no showTotals parameter.
                return base.DataDefinition.ParameterFields[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_SuppressCondition
        {
            get
            {
                return base.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Sections run 0 to 13 in collection order: two sections, two page headers, three
                // group headers, Section3, the detail, three group footers, then Section4 and
                // Section5.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                // PageHeaderSection2 at 2 comes before PageHeaderSection1 at 3, so the number in a
                // section's name does not give its position.
                return this.ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4
        {
            get
            {
                // Group headers run 4, 1, 2 at positions 4 to 6. Their footers close in reverse,
                // 2, 1, 4, at positions 9 to 11.
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                // The detail section is at 8, between Section3 at 7 and GroupFooterSection2 at 9.
                return this.ReportDefinition.Sections[8];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Section5 at 13 is the highest position read, so the report needs fourteen
                // sections for every getter here to resolve.
                return this.ReportDefinition.Sections[13];
            }
        }
        /// <summary>
        /// Fixed at true. The empty setter drops any assignment, as do the setters of ResourceName
        /// and FullResourceName.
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
                // File-name part of the embedded resource. FullResourceName is the class
                // namespace, a dot, then this name.
                return "LOC_StockDetailsReportProductSU.rpt";
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            get
            {
                // "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch" + "." +
                // "LOC_StockDetailsReportProductSU.rpt". It is a literal, so renaming the
                // namespace or the file does not update it.
                return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch.LOC_StockDetailsReportProductSU.rpt";
            }
            set
            {
            }
        }
    }
}
