/*
 * Gives typed access to the embedded StockBatchExpSummaryReport.rpt definition. The two
 * resource-name properties tell ReportClass which embedded .rpt to load. Every other property is a
 * positional shortcut into the loaded definition: sections are read from ReportDefinition.Sections
 * at indexes 0 to 14, and parameters from DataDefinition.ParameterFields at indexes 0 to 13. Each
 * shortcut is correct only while the .rpt keeps that order. The definition is re-read on every
 * access and nothing is cached. CachedStockBatchExpSummaryReport.CreateReport creates instances of
 * this class.
 */
namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class StockBatchExpSummaryReport : ReportClass
    {
        
        public StockBatchExpSummaryReport()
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
                return "StockBatchExpSummaryReport.rpt";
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
                return "WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch.StockBatchExpSummaryReport.rpt";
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
        /// The names do not follow position. PageHeaderSection2 is index 2 and PageHeaderSection1
        /// is index 3, while StockBatchSummaryReportA has them the other way round. Check the
        /// index, not the name, before relying on one.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// The group headers occupy indexes 4 to 7 in the order 3, 1, 2, 4. Inserting a group in
        /// the .rpt shifts every later accessor.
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
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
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
        /// The group footers occupy indexes 9 to 12 in the order 3, 2, 1, 5. No GroupFooterSection4
        /// accessor exists in this report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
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
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection5
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        /// Section4 and Section5 are the last two accessors, at indexes 13 and 14. If the .rpt
        /// gains or loses a section before them, they return a different section or run past the
        /// end of the collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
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
        
        /// <summary>
        /// Only Date1 exists here. With no Date2 accessor, SuppressCondition falls to index 2,
        /// while StockBatchSummaryReportA keeps it at 3.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Date1
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SuppressCondition
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_GroupCondition
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>
        /// BatchCondition is index 4 here and index 5 in StockBatchSummaryReportA, so the two
        /// reports cannot share one index table.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BatchCondition
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ItemCondition
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// The hide parameters occupy indexes 6 to 9, in the same relative order as in
        /// StockBatchSummaryReportA.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideGroup
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideCategory
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideLocation
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_hideThirdQty
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }
        
        /// <summary>
        /// Index 10 is the last parameter this report shares with StockBatchSummaryReportA.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DefaultLocationName
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
        
        /// <summary>
        /// GTYPE, UTYPE and WITHLOC, at indexes 11 to 13, appear only in this report and follow all
        /// the shared parameters.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_GTYPE
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_UTYPE
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }
        
        /// <summary>
        /// This is the highest parameter index, 13, so the accessors cover fourteen positions.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_WITHLOC
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }
    }
}
