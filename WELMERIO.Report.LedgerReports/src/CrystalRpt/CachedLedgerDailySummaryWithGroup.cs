/*
 * Supplies the Crystal Reports caching layer with a ledger daily summary report: the cache calls
 * CreateReport for new instances and reads the fixed cache settings below, which ignore any
 * assigned values.
 */
namespace WELMERIO.Report.LedgerReports.CrystalRpt {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedLedgerDailySummaryWithGroup : System.ComponentModel.Component, ICachedReport {
        public CachedLedgerDailySummaryWithGroup() {
        }
        
        /// <summary>
        /// Always reports the report as cacheable; the empty setter discards any assignment.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Fixed at false, so cached instances do not declare shared database logon info.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// Comes from the shared constant rather than per-instance state, so every instance reports
        /// the same timeout.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Copies this component's Site so the new report belongs to the same container.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            LedgerDailySummaryWithGroup rpt = new LedgerDailySummaryWithGroup();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returns null, so no custom key is supplied for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
