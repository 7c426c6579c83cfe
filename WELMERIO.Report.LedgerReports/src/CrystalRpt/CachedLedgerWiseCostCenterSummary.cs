/*
 * Crystal cache wrapper for LedgerWiseCostCenterSummary. The report source calls CreateReport to
 * get a fresh instance, and the fixed property values turn caching on, with the default timeout
 * and logon info that is not shared.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedLedgerWiseCostCenterSummary : Component, CrystalDecisions.ReportSource.ICachedReport
	{
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			// Assignments are discarded here and in the other setters, so these values cannot be
			// changed from outside.
			set
			{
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
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		public virtual ReportDocument CreateReport()
		{
			// The new report gets this component's Site.
			return new LedgerWiseCostCenterSummary()
			{
				Site = base.Site
			};
		}

		/// <summary>
		/// No customized cache key is supplied.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			return null;
		}

		public CachedLedgerWiseCostCenterSummary()
		{
		}
	}
}
