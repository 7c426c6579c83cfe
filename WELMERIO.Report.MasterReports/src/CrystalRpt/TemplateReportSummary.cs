/*
 * Binds the embedded TemplateReportSummary.rpt layout to a typed class. The name properties
 * identify the embedded file to load, and fifteen section accessors plus three parameter accessors
 * reach into the loaded definition by position. Nothing is cached: each get indexes
 * ReportDefinition.Sections or DataDefinition.ParameterFields afresh, so the code depends on the
 * .rpt keeping its section and parameter order.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Derives from ReportClass, which uses the resource names below to locate the layout to load.
    /// </summary>
    public class TemplateReportSummary : ReportClass
    {
        public TemplateReportSummary()
        {
        }

        /// <summary>
        /// File name of the layout; the empty setter keeps it fixed.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "TemplateReportSummary.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Always true; the setter drops any value.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Has to match the embedded resource name exactly, which is the namespace followed by the
        /// file name. Renaming or moving TemplateReportSummary.rpt means updating this string as
        /// well.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "WELMERIO.Report.MasterReports.CrystalRpt.TemplateReportSummary.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Names do not track position. Section1 is index 0 and Section5 is index 14, the last of
        /// fifteen accessors that cover 0 to 14.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// RptHeader at index 3 comes after ReportHeaderSection1 and PageHeaderSection1 at 1 and 2.
        /// secLocation, secGroup and secCategory follow at 4, 5 and 6.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section RptHeader
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section secLocation
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section secGroup
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section secCategory
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// DetailSection2 is index 7 and Detail is index 8, so DetailSection2 comes before Detail
        /// in the section list despite its number.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Detail
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Footer numbering is not sequential. GroupFooterSection2 is 9, GroupFooterSection1 is 10
        /// and GroupFooterSection3 is 11, so each one has to be identified by its index rather than
        /// by its name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// ReportFooterSection2 at 12 and GrandSum at 13 come after all three group footers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GrandSum
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }

        /// <summary>
        /// Parameters are indexed 0 to 2 in the order used by the .rpt. If a parameter is inserted
        /// or reordered there, these accessors return the wrong field, and an index past the end
        /// fails.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ReportName
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FromToDate
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
    }
}
