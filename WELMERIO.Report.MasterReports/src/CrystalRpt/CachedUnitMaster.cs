/*
 * Lets the Crystal Reports cache create UnitMaster report objects on demand. CreateReport builds a
 * new report per call, and the caching properties are fixed values whose setters do nothing.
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
    public class CachedUnitMaster : Component, ICachedReport
    {
        public CachedUnitMaster()
        {
        }

        /// <summary>
        /// Fixed at true. An assignment reaches the empty setter and changes nothing.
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
        /// Always false, so logon information is not shared, and writes are ignored.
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
        /// The timeout comes from the shared DEFAULT_TIMEOUT constant and cannot be changed per
        /// instance.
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
        /// Each call yields a separate UnitMaster that carries over this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            UnitMaster report = new UnitMaster();
            report.Site = Site;
            return report;
        }

        /// <summary>
        /// Supplies no request-specific cache key; the return value is always null.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
