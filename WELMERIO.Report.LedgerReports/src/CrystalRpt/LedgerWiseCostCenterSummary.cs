/*
 * Typed wrapper over the embedded Crystal report LedgerWiseCostCenterSummary.rpt. The resource
 * name overrides tell the engine which embedded report to load. Every other property hands back
 * one report section or parameter field by its fixed position in the report definition. Nothing is
 * looked up by name, so the indexes hold only while the .rpt keeps the same order of sections and
 * parameters; reordering them in the designer can make these properties return a different object.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
	public class LedgerWiseCostCenterSummary : ReportClass
	{
		/// <summary>
		/// Short resource file name. The setter ignores assignments, as do the other setters in
		/// this class.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "LedgerWiseCostCenterSummary.rpt";
			}
			set
			{
			}
		}

		/// <summary>
		/// Always true; assignments are ignored.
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
		/// Must equal the name the .rpt is embedded under in this assembly, namespace and folder
		/// included, or the report cannot be found at load time.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "WELMERIO.Report.LedgerReports.CrystalRpt.LedgerWiseCostCenterSummary.rpt";
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				return base.ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection1
		{
			get
			{
				return base.ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection6
		{
			get
			{
				return base.ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection5
		{
			get
			{
				return base.ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection1
		{
			get
			{
				return base.ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection2
		{
			get
			{
				return base.ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				return base.ReportDefinition.Sections[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1
		{
			get
			{
				return base.ReportDefinition.Sections[7];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection3
		{
			get
			{
				return base.ReportDefinition.Sections[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				return base.ReportDefinition.Sections[9];
			}
		}

		/// <summary>
		/// Two detail sections sit at indexes 10 and 11, between the group headers above and the
		/// group footers below.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection1
		{
			get
			{
				return base.ReportDefinition.Sections[10];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section DetailSection2
		{
			get
			{
				return base.ReportDefinition.Sections[11];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1
		{
			get
			{
				return base.ReportDefinition.Sections[12];
			}
		}

		/// <summary>
		/// GroupTotalSection follows GroupFooterSection1 at index 13; Section4 and Section5 close
		/// the list at 14 and 15.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupTotalSection
		{
			get
			{
				return base.ReportDefinition.Sections[13];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return base.ReportDefinition.Sections[14];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return base.ReportDefinition.Sections[15];
			}
		}

		/// <summary>
		/// Parameter fields are also read by position, 0 to 13, regardless of their names. A caller
		/// that sets values by name is not affected by their order, but these properties are.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_WhereCondition
		{
			get
			{
				return base.DataDefinition.ParameterFields[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_DateUpto
		{
			get
			{
				return base.DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SuppressCondition
		{
			get
			{
				return base.DataDefinition.ParameterFields[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_FromDate
		{
			get
			{
				return base.DataDefinition.ParameterFields[3];
			}
		}

		/// <summary>
		/// Indexes 4 and 5 hold the two cost-center parameters, between the date parameters and the
		/// company header fields.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CostCenterTotal
		{
			get
			{
				return base.DataDefinition.ParameterFields[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CostCenterWhereCondition
		{
			get
			{
				return base.DataDefinition.ParameterFields[5];
			}
		}

		/// <summary>
		/// Indexes 6 to 12 hold the company and heading fields.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CompanyName
		{
			get
			{
				return base.DataDefinition.ParameterFields[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_FromToDate
		{
			get
			{
				return base.DataDefinition.ParameterFields[7];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_ReportName
		{
			get
			{
				return base.DataDefinition.ParameterFields[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_ADDL1
		{
			get
			{
				return base.DataDefinition.ParameterFields[9];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_ADDL2
		{
			get
			{
				return base.DataDefinition.ParameterFields[10];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_EMAIL
		{
			get
			{
				return base.DataDefinition.ParameterFields[11];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_COMPANYPHONE
		{
			get
			{
				return base.DataDefinition.ParameterFields[12];
			}
		}

		/// <summary>
		/// Last parameter, at index 13; its name is kept exactly as the report defines it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_subTranDetails_vTypeName
		{
			get
			{
				return base.DataDefinition.ParameterFields[13];
			}
		}

		/// <summary>
		/// Adds no setup; the report is identified only through the resource name overrides.
		/// </summary>
		public LedgerWiseCostCenterSummary()
		{
		}
	}
}
