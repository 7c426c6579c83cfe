/*
 * Cache wrapper that lets the Crystal Reports caching layer build
 * BatchRegister_String_Date_Summary reports. It reports itself as always cacheable, with the
 * library's default timeout and no shared database logon. It ignores every setter, supplies no
 * custom cache key, and builds a new report carrying over its own Site on each CreateReport call.
 */
namespace WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedBatchRegister_String_Date_Summary : Component, ICachedReport
    {
        public CachedBatchRegister_String_Date_Summary()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Every setting here matches the other wrappers; only the report type built below differs.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call returns a separate report instance, and the wrapper keeps no reference to
            // it.
            CrystalDecisions.CrystalReports.Engine.ReportDocument LocalReportObject = new WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt.BatchRegister_String_Date_Summary();
            LocalReportObject.Site = base.Site;
            return LocalReportObject;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The request is never read, and null means no custom key is given.
            String key = null;
            return key;
        }
    }
}
