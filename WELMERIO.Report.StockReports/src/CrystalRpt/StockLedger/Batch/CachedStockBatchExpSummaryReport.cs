/*
 * Supplies the Crystal Reports caching layer with StockBatchExpSummaryReport instances through
 * ICachedReport. Every cache setting is fixed, because each setter discards its value: the report
 * is always cacheable, never shares database logon info, and uses the library's default timeout.
 * CreateReport builds a new report on each call and passes it this component's site.
 */
namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedStockBatchExpSummaryReport : Component, ICachedReport
    {
        public CachedStockBatchExpSummaryReport()
        {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // Assignments are ignored, so caching cannot be switched off through this property;
            // the getter keeps returning true.
            set
            {
                // do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            // Ignored as well, so logon info stays unshared however this is set.
            set
            {
                // do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // The library's default constant is used; because the setter does nothing, a
                // per-report timeout cannot be set here.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// Each call returns a fresh report rather than a shared one. Copying Site places the
        /// report under the same host site as this component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            StockBatchExpSummaryReport rpt = new StockBatchExpSummaryReport();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returns null for every request, so no request-specific cache key is offered.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
