using System;
using System.Drawing;
using System.ComponentModel;
using Crystal = CrystalDecisions.CrystalReports.Engine;
using CrystalShared = CrystalDecisions.Shared;
using CrystalReportSource = CrystalDecisions.ReportSource;
using WELMERIO.Report.MasterReports.CrystalRpt;


namespace WELMERIO.Report.MasterReports.CrystalRpt
{
	///summary
	/// CachedPartyGroupMasterReport allows you to deal with a Crystal Report in much the same way as you would deal with any serializable .NET object.  You can place
	/// CachedPartyGroupMasterReport into a cache or cluster, allow it to swap out, do many of the things you might do with any object for performance
	/// and fault tolerance. CachedPartyGroupMasterReport are lightweight and can be easily and efficiently marshalled to wherever the report document is needed.
	/// You can define a new instance of a Crystal Report using a CachedPartyGroupMasterReport instead of PartyGroupMasterReport, and pass that instance in as
	/// you might pass any other Crystal Report.  At the time the Crystal Report is needed, CachedPartyGroupMasterReport is able to provide it.  
	///summary
	[ToolboxBitmap(typeof(CrystalShared.ExportOptions), "report.bmp")]
	public class CachedPartyGroupMasterReport : Component, CrystalReportSource.ICachedReport
	{
		
		///summary
		/// Constructor
		///summary
		public CachedPartyGroupMasterReport()
		{
		}

		/// Indicates whether the object can be cached
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Boolean IsCacheable
		{
			// Always true, so the report is always offered to the cache; the setter below ignores
			// any assigned value.
			get { return true; }
			// Assignments are dropped, so setting false here does not stop caching; override the
			// getter instead.
			set { /* Not Used */; }
		}			

		/// Indicates whether the logon information is applicable to all tables in the report
		/// Determines whether the DBLogon data applies to all tables or just to the first
		/// Indicators whether Login info gets disseminatted to all the tables inside.  
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Boolean ShareDBLogonInfo
		{
			// Always false, so logon details given for the report are not copied to every table
			// inside it.
			get { return false; }
			// Ignored, like the other setters here; override the property to change sharing.
			set { /* Not Used */ }
		}			
	
		/// The TimeSpan value to be used as the timeout value for a serialized object
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			// Fixed at the library's default timeout; any other value needs an override of this
			// getter.
			get { return CrystalReportSource.CachedReportConstants.DEFAULT_TIMEOUT;	}
			// An assigned timeout is discarded and the default still applies.
			set { /* Not Used */	}
		}

		
		///summary
		/// Create is required by ICachedReport and is used to create an instance of a Crystal Report.  
		/// It will be Called By CachedReportWorker.GetVerifiedReport when CheckCache is being built.
		///summary 
		public virtual Crystal.ReportDocument CreateReport()
		{
			// A new report is built on every call, never reused, and it takes this component's
			// Site so it shares the same container and design context.
			return new PartyGroupMasterReport(){Site=this.Site};
		}

		///summary
		/// GetCustomizedCacheKey enables the user to specify their own cache key to be used by 
		/// cachedreportobject.      
		///summary 
		/// Returns the customized cache key. In case a default cache key needs to be used, null is returned
		public virtual string GetCustomizedCacheKey(CrystalShared.RequestContext request)
		{
			// Null asks the cache to build its own default key; return a non-null string only if
			// each distinct key should map to a distinct cached report.
			return null;
		}
	}
}
