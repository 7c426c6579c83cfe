/*
 * Wraps the embedded TaxMasterReport.rpt layout as a strongly typed report class. The
 * resource-name properties tell the Crystal engine which embedded file to load, and the remaining
 * properties expose the loaded report's sections and parameter fields by fixed position. Every
 * accessor reads the live ReportDefinition or DataDefinition, so each index must match the order
 * inside the .rpt file.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Derives from ReportClass, which uses the resource names below to find the layout it loads.
    /// </summary>
    public class TaxMasterReport : ReportClass
    {
        public TaxMasterReport()
        {
        }

        /// <summary>
        /// Short file name of the layout. The setter is empty, so the name cannot be changed at run
        /// time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "TaxMasterReport.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Fixed to true; assigned values are discarded.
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
        /// Must equal the manifest name of the embedded .rpt, which is the namespace followed by
        /// the file name. Moving or renaming the file or the namespace requires changing this
        /// string to match.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "WELMERIO.Report.MasterReports.CrystalRpt.TaxMasterReport.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Section names are positional labels only. Section1 is index 0 and Section5 is index 9,
        /// and ten accessors cover indexes 0 to 9.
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
        public Section PageHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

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
        /// The two group headers sit at indexes 3 and 4. Their footers sit at 6 and 7 in reverse
        /// order, GroupFooterSection2 before GroupFooterSection1, with Section3 at index 5 between
        /// them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// Parameter fields are also taken by position, 0 to 2. Reordering the parameters in the
        /// .rpt would make these properties return a different field, or fail when an index is out
        /// of range.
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
