/*
 * Gives typed access to the embedded StockBatchSummaryReportA.rpt definition. The two
 * resource-name properties tell ReportClass which embedded .rpt to load. Every other property is a
 * positional shortcut into the loaded definition: sections are read from ReportDefinition.Sections
 * at indexes 0 to 18, and parameters from DataDefinition.ParameterFields at indexes 0 to 11. Each
 * shortcut is correct only while the .rpt keeps that order. The definition is re-read on every
 * access and nothing is cached. CachedStockBatchSummaryReportA.CreateReport creates instances of
 * this class.
 */
namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class StockBatchSummaryReportA : ReportClass
    {
        
        public StockBatchSummaryReportA()
        {
        }
        
        /// <summary>
        /// Short file name of the embedded report. The setter discards values, so the report cannot
        /// be pointed at another resource at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "StockBatchSummaryReportA.rpt";
            }
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// Fixed to true; assignments through the setter have no effect.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// Namespace-qualified manifest resource name. It must match the assembly's embedded .rpt
        /// exactly, or the report cannot be found when it is loaded. Moving the file or changing
        /// the namespace means editing this string too.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch.StockBatchSummaryReportA.rpt";
            }
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// Sections are addressed by zero-based position in the loaded definition, not by name;
        /// this accessor is index 0.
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
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Here PageHeaderSection1 is index 2 and PageHeaderSection2 is index 3, the reverse of
        /// StockBatchExpSummaryReport. Same-named accessors in the two reports can point at
        /// different positions.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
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
        /// The group headers occupy indexes 4 to 7 in the order 3, 1, 4, 2. The names do not give
        /// the position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Index 8 sits between the group headers and the group footers.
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
        /// Index 9 sits at the start of the footer run, before GroupFooterSection2.
        /// StockBatchExpSummaryReport has no accessor under this name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section thirdQtySec
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// The numbered group footers occupy indexes 10 to 16 in the order 2, 4, 7, 1, 6, 3, 5.
        /// Inserting a section anywhere before them in the .rpt shifts all seven.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection4
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection7
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection6
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection5
        {
            get
            {
                return ReportDefinition.Sections[16];
            }
        }
        
        /// <summary>
        /// Section4 and Section5 are the last two accessors, at indexes 17 and 18, so this report
        /// exposes nineteen positions against fifteen in StockBatchExpSummaryReport.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[18];
            }
        }
        
        /// <summary>
        /// Parameters are read by position in ParameterFields. Reordering, inserting or removing a
        /// parameter in the .rpt shifts every later index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_LocationConditionStr
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Date1
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        /// <summary>
        /// Date2 at index 2 exists only in this report. It pushes SuppressCondition and every later
        /// parameter one place beyond its position in StockBatchExpSummaryReport; for example,
        /// hideGroup is 7 here and 6 there.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Date2
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        /// Index 3 follows both date parameters.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SuppressCondition
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_GroupCondition
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BatchCondition
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// ItemCondition is index 6 here and index 5 in StockBatchExpSummaryReport.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ItemCondition
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        
        /// <summary>
        /// The hide parameters occupy indexes 7 to 10, in the same relative order as in
        /// StockBatchExpSummaryReport.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideGroup
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideCategory
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideLocation
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideThirdQty
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
        
        /// <summary>
        /// Index 11 is the last accessor, so this report exposes twelve parameters. It has no
        /// counterparts to the GTYPE, UTYPE and WITHLOC parameters of StockBatchExpSummaryReport.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DefaultLocationName
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }
    }
}
