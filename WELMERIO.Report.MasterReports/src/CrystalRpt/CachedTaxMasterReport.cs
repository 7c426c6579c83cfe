/*
 * Lets the Crystal Reports caching layer build and cache TaxMasterReport instances. CreateReport
 * supplies a fresh report on each call, and the remaining members hold the caching settings at
 * constant values.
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
    public class CachedTaxMasterReport : Component, ICachedReport
    {
        public CachedTaxMasterReport()
        {
        }

        /// <summary>
        /// Always true. Assignments go to an empty setter, so caching cannot be switched off
        /// through this property.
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
        /// Fixed at false, so database logon information is not shared. Any assignment is ignored.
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
        /// Returns a new report on every call and copies this component's Site onto it, so the
        /// report is attached to the same site as this component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            TaxMasterReport report = new TaxMasterReport();
            report.Site = Site;
            return report;
        }

        /// <summary>
        /// Returning null means no request-specific key is supplied for the cache.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
