/*
 * Cache wrapper for StockBatchSummaryReport, with the same settings as the stock details wrapper:
 * cacheable, timeout from CachedReportConstants.DEFAULT_TIMEOUT, no shared database logon and no
 * custom key. Each CreateReport call returns a new StockBatchSummaryReport carrying this
 * component's Site.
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
	public class CachedStockBatchSummaryReport : Component, ICachedReport
	{
		// Constructors
		public CachedStockBatchSummaryReport() : base()
		{
		}

		// Properties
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

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
			return new StockBatchSummaryReport { Site = this.Site };
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Returns null, so requests that differ only in their RequestContext get no distinct
			// key from this method.
			string key = null;
			return key;
		}
	}
}
