using System;
using System.Collections;
using Hashtable = System.Collections.Hashtable;
using System.ComponentModel;
using Crystal = CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.MasterReports.CrystalRpt;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
	using Shared = CrystalDecisions.Shared;

	/// Summary description for PartyMasterSummaryReport.
	public class PartyMasterSummaryReport : Crystal.ReportClass
	{		
		/// <summary>
		/// All layout and parameters come from the embedded report file named below; this
		/// constructor adds nothing of its own.
		/// </summary>
		public PartyMasterSummaryReport() : base()
		{ 
		}

		///summary
		/// Get the name of the Strongly-Typed Report Class
		///summary
		/// Name of Report
		public override string ResourceName
		{
			// Must match the report file name exactly, or the layout cannot be loaded.
			get { return "PartyMasterSummaryReport.rpt"; }
			set { /* Do Nothing */ }			
		}
	
		///summary
		/// New before v7.x
		///summary
		/// Boolean
		public override bool NewGenerator
		{
			// Always true, and the setter ignores any assigned value.
			get { return true; }
			set { /* Do Nothing */ }			
		}

		///summary
		/// The fully qualified name of the Strongly-Typed Report class
		///summary
		/// Full CLASS name of Report
		public override string FullResourceName
		{
			// Must equal the namespace plus the file name under which the report is embedded;
			// renaming either one breaks loading.
			get { return "WELMERIO.Report.MasterReports.CrystalRpt.PartyMasterSummaryReport.rpt"; }
			set { /* Do Nothing */ }			
		}

		///summary
		/// Provides access to the report objects owned by this report's Section1 section
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Crystal.Section Section1
		{
			// Each section is looked up by position, not by name, so these indices follow the
			// section order in the report file. Adding, removing or reordering a section there
			// shifts every later index, and these properties then return the wrong section without
			// any error.
			get { return this.ReportDefinition.Sections[0]; }
		}

		///summary
		/// Provides access to the report objects owned by this report's PageHeaderSection1 section
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Crystal.Section PageHeaderSection1
		{
			get { return this.ReportDefinition.Sections[1]; }
		}

		///summary
		/// Provides access to the report objects owned by this report's Section2 section
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Crystal.Section Section2
		{
			get { return this.ReportDefinition.Sections[2]; }
		}

		///summary
		/// Provides access to the report objects owned by this report's OnlyPartyIDSection section
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Crystal.Section OnlyPartyIDSection
		{
			// Index 3 is assumed to be the section that shows only the party ID.
			get { return this.ReportDefinition.Sections[3]; }
		}

		///summary
		/// Provides access to the report objects owned by this report's Section4 section
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Crystal.Section Section4
		{
			get { return this.ReportDefinition.Sections[4]; }
		}

		///summary
		/// Provides access to the report objects owned by this report's Section5 section
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Crystal.Section Section5
		{
			get { return this.ReportDefinition.Sections[5]; }
		}

		///summary
		/// Provides access to this report's Parameter_Address parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_Address
		{
			// Parameters are also looked up by position: index 0 is address through index 9 for
			// the date range. Reordering or inserting a parameter in the report file makes each
			// property hand back a different field, so values would be set on the wrong parameter.
			get { return this.DataDefinition.ParameterFields[0]; }
		}

		///summary
		/// Provides access to this report's Parameter_City parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_City
		{
			get { return this.DataDefinition.ParameterFields[1]; }
		}

		///summary
		/// Provides access to this report's Parameter_ContactName parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_ContactName
		{
			get { return this.DataDefinition.ParameterFields[2]; }
		}

		///summary
		/// Provides access to this report's Parameter_LedgerID parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_LedgerID
		{
			get { return this.DataDefinition.ParameterFields[3]; }
		}

		///summary
		/// Provides access to this report's Parameter_LedgerTypeID parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_LedgerTypeID
		{
			get { return this.DataDefinition.ParameterFields[4]; }
		}

		///summary
		/// Provides access to this report's Parameter_ProvinceID parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_ProvinceID
		{
			get { return this.DataDefinition.ParameterFields[5]; }
		}

		///summary
		/// Provides access to this report's Parameter_Suspended parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_Suspended
		{
			get { return this.DataDefinition.ParameterFields[6]; }
		}

		///summary
		/// Provides access to this report's Parameter_CompanyName parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_CompanyName
		{
			get { return this.DataDefinition.ParameterFields[7]; }
		}

		///summary
		/// Provides access to this report's Parameter_ReportName parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_ReportName
		{
			get { return this.DataDefinition.ParameterFields[8]; }
		}

		///summary
		/// Provides access to this report's Parameter_FromToDate parameter field
		///summary
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  Shared.IParameterField Parameter_FromToDate
		{
			// The last index, 9; a report with fewer than ten parameter fields fails here when the
			// property is read.
			get { return this.DataDefinition.ParameterFields[9]; }
		}
    }
}
