/*
 * Wraps the embedded LedgerDetailsBalance.rpt as a typed Crystal Reports document and pairs it
 * with a factory for cached report hosting. LedgerDetailsBalance fixes which embedded resource the
 * engine loads. It also exposes report sections and parameter fields through properties that index
 * the loaded definition by position. CachedLedgerDetailsBalance implements ICachedReport: it
 * reports fixed caching settings, and its CreateReport builds a new LedgerDetailsBalance on each
 * call and hands over its own Site.
 */
namespace WELMERIO.Report.LedgerReports.CrystalRpt {
    using System;
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Every accessor below is a plain positional lookup with no stored state of its own, so each
    /// read goes back to ReportDefinition or DataDefinition of the loaded report.
    /// </summary>
    public class LedgerDetailsBalance : ReportClass {

        public LedgerDetailsBalance() {
        }

        /// <summary>
        /// Short name of the embedded report; the setter body is empty, so any assigned value is
        /// discarded and the getter keeps returning this constant.
        /// </summary>
        public override string ResourceName {
            get {
                return "LedgerDetailsBalance.rpt";
            }
            set {
            }
        }

        /// <summary>
        /// Fixed at true; as with the other overridden properties here, writes through the empty
        /// setter have no effect.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }

        /// <summary>
        /// Namespace-qualified name used to find the .rpt among this assembly's manifest resources;
        /// it has to agree with the name the file is embedded under, or the report definition
        /// cannot be located.
        /// </summary>
        public override string FullResourceName {
            get {
                return "WELMERIO.Report.LedgerReports.CrystalRpt.LedgerDetailsBalance.rpt";
            }
            set {
            }
        }

        /// <summary>
        /// Section properties map a name to a fixed index in ReportDefinition.Sections, from
        /// Section1 at 0 up to Section5 at 16. The names mean nothing to the engine. If sections
        /// are added, removed or reordered in the report file, each property returns a different
        /// section, and an index past the end is not guarded here.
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
        public Section ReportHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7 {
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
        /// The four group headers occupy indices 7 to 10 in the order GroupHeaderSection4, 1, 3, 5,
        /// so the numeric suffix does not give the position; GroupHeaderSection1, for example, is
        /// index 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection5 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// DetailSection2 at index 12 is the only detail section exposed for this report, sitting
        /// between Section3 at 11 and GroupFooterSection1 at 13.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }

        /// <summary>
        /// GroupTotalSection is index 14, directly after GroupFooterSection1; both shift if a
        /// section is inserted earlier in the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section GroupTotalSection {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }

        /// <summary>
        /// Parameter properties index DataDefinition.ParameterFields by position, from
        /// WhereCondition at 0 to COMPANYPHONE at 12. A value set through one of these lands on
        /// whichever parameter currently holds that slot, so the report's parameter order has to
        /// stay in step with this list.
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
        public IParameterField Parameter_DateCon {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// FromDate at 2 and DateUpto at 3 are separate slots from DateCon at 1 and FromToDate at
        /// 5; each is reached only through its own index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FromDate {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DateUpto {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SuppressCondition {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FromToDate {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// CompanyName at 6 begins the block running to COMPANYPHONE at 12, with ShowTotal at 7 and
        /// ReportName at 8 between it and ADDL1 and ADDL2.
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
        public IParameterField Parameter_ShowTotal {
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
    }

    /// <summary>
    /// Component that implements ICachedReport for this report. The toolbox attribute takes its
    /// designer icon from the report.bmp resource tied to the ExportOptions type and does not
    /// affect runtime behaviour.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedLedgerDetailsBalance : Component, ICachedReport {

        public CachedLedgerDetailsBalance() {
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // Always true, so the hosting report source is told this report may be cached; the
            // empty setter ignores writes.
            get {
                return true;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            // Fixed at false with a setter that discards writes, so callers cannot switch this on
            // per instance.
            get {
                return false;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            // Uses the library's DEFAULT_TIMEOUT constant instead of a report-specific span;
            // assignments are ignored.
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }

        /// <summary>
        /// Creates a new document on every call, so each caller gets its own parameter and section
        /// state. Site is copied from this component and is null when the component has not been
        /// sited.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            LedgerDetailsBalance rpt = new LedgerDetailsBalance();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null for every request, so this class supplies no custom cache key of its own.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
