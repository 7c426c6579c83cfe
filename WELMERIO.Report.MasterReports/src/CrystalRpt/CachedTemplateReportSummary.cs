/*
 * Exposes TemplateReportSummary to the Crystal Reports caching layer. CreateReport hands out a new
 * report object each time, and the caching properties return constants that callers cannot
 * override.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedTemplateReportSummary : Component, ICachedReport
    {
        public CachedTemplateReportSummary()
        {
        }

        /// <summary>
        /// Returns true on every read. The setter is empty, so the report stays cacheable whatever
        /// is assigned.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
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
        /// Logon information is never shared. A value written here is discarded.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Reads the shared DEFAULT_TIMEOUT constant on every get. Setting a different timeout has
        /// no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Builds a new TemplateReportSummary on each call and gives it this component's Site
        /// before returning it.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            TemplateReportSummary report = new TemplateReportSummary();
            report.Site = Site;
            return report;
        }

        /// <summary>
        /// No custom cache key is produced; null is returned for every request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
