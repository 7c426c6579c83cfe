/*
 * Wraps the embedded LedgerWiseCostCenterDetails.rpt as a typed Crystal Reports document and pairs
 * it with a factory for cached report hosting. The report class fixes the embedded resource to
 * load and exposes sections and parameter fields by position in the loaded definition.
 * CachedLedgerWiseCostCenterDetails implements ICachedReport with fixed caching settings, and its
 * CreateReport returns a new LedgerWiseCostCenterDetails carrying the component's Site. The layout
 * matches the ledger balance report beside it, but the section and parameter indices differ.
 */
namespace WELMERIO.Report.LedgerReports.CrystalRpt {
    using System;
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// All accessors read straight through to ReportDefinition or DataDefinition each time they are
    /// called, keeping no copy of the section or parameter.
    /// </summary>
    public class LedgerWiseCostCenterDetails : ReportClass {

        public LedgerWiseCostCenterDetails() {
        }

        /// <summary>
        /// Short resource name; the setter has no body, so assigning a different name changes
        /// nothing.
        /// </summary>
        public override string ResourceName {
            get {
                return "LedgerWiseCostCenterDetails.rpt";
            }
            set {
            }
        }

        /// <summary>
        /// Constant true, with writes through the empty setter dropped.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }

        /// <summary>
        /// Full manifest resource name of the embedded .rpt; it must agree with the name under
        /// which the file is embedded in this assembly, or the definition cannot be found.
        /// </summary>
        public override string FullResourceName {
            get {
                return "WELMERIO.Report.LedgerReports.CrystalRpt.LedgerWiseCostCenterDetails.rpt";
            }
            set {
            }
        }

        /// <summary>
        /// Sections are looked up by fixed index in ReportDefinition.Sections, from Section1 at 0
        /// to Section5 at 15. This report has one section fewer than LedgerDetailsBalance.
        /// Properties with the same name can point at different slots in the two reports, so
        /// indices cannot be shared between them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection6 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Only two group headers are exposed here, GroupHeaderSection1 at 7 and
        /// GroupHeaderSection3 at 8; Section3 follows at 9.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }

        /// <summary>
        /// Two detail sections sit next to each other, DetailSection1 at 10 and DetailSection2 at
        /// 11. Reordering them in the report file would swap what these two properties return.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }

        /// <summary>
        /// GroupTotalSection is index 13 here, against 14 in LedgerDetailsBalance, because this
        /// layout has fewer group headers before it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupTotalSection {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }

        /// <summary>
        /// Parameters are reached by position in DataDefinition.ParameterFields, 0 to 13. The order
        /// differs from LedgerDetailsBalance. For example, DateUpto is slot 1 here but slot 3
        /// there, and FromDate is slot 3 here but slot 2 there. Code that fills both reports must
        /// go through these named properties rather than reuse raw indices.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_WhereCondition {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DateUpto {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SuppressCondition {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FromDate {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// CostCenterTotal at 4 and CostCenterWhereCondition at 5 have no counterpart in
        /// LedgerDetailsBalance; they take the slots that DateCon-style and FromToDate parameters
        /// hold in that report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CostCenterTotal {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CostCenterWhereCondition {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// CompanyName stays at slot 6 in both reports, but FromToDate moves to 7 here, so the
        /// neighbours around it do not line up.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FromToDate {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ReportName {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ADDL1 {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ADDL2 {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_EMAIL {
            get {
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_COMPANYPHONE {
            get {
                return this.DataDefinition.ParameterFields[12];
            }
        }

        /// <summary>
        /// Slot 13 is the last exposed parameter and the only one beyond the thirteen slots of
        /// LedgerDetailsBalance.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_subTranDetails_vTypeName {
            get {
                return this.DataDefinition.ParameterFields[13];
            }
        }
    }

    /// <summary>
    /// ICachedReport component for this report; the toolbox attribute only sets the designer icon
    /// from report.bmp next to the ExportOptions type.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedLedgerWiseCostCenterDetails : Component, ICachedReport {

        public CachedLedgerWiseCostCenterDetails() {
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // Always answers true, so the report is offered to the cache; assigned values are
            // discarded.
            get {
                return true;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            // Constant false with an empty setter, so the value cannot be changed on an instance.
            get {
                return false;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            // Returns the library's DEFAULT_TIMEOUT constant; writing a different span has no
            // effect.
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }

        /// <summary>
        /// Every call builds a separate LedgerWiseCostCenterDetails, so parameters set on one
        /// instance never reach another. The copied Site is null when this component is not sited.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            LedgerWiseCostCenterDetails rpt = new LedgerWiseCostCenterDetails();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Always null, so no request gets a report-specific cache key from this class.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
