/*
 * Wraps LOC_StockDetailsReportProductSU for Crystal Reports caching. The wrapper is cacheable and
 * uses the shared default timeout. It does not share database logon details, adds no custom cache
 * key, and builds a new report document on every CreateReport call. Each setter discards whatever
 * is assigned, so these values never change.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedLOC_StockDetailsReportProductSU : Component, ICachedReport
	{
		// Constructors
		public CachedLOC_StockDetailsReportProductSU() : base()
		{
		}

		// Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		// Methods
		public virtual ReportDocument CreateReport()
		{
			// The new report gets this component's Site, which puts it in the same container as
			// its wrapper.
			return new LOC_StockDetailsReportProductSU { Site = this.Site };
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// No request-specific key is built, so the method returns null whatever the
			// RequestContext holds.
			string key = null;
			return key;
		}
	}
}
