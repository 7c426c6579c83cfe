/*
 * Defines the four query view names, a set of static parameter holders and the numbered drill
 * phases for the stock query form. Each holder keeps its values in static fields, so they are
 * shared by every instance of this form rather than held per window. Where a holder has SetValues,
 * that call stores a full set of values, ResetValues returns each one to zero or an empty string,
 * and the read-only properties hand them back. Every holder also carries a public
 * RequireRefreshOnDrillUp flag that callers set and read directly.
 */
using WELMERIO.Core.Util.Forms;


namespace WELMERIO.Forms
{
	/// <summary>
	/// Summary description for Form_Stock_Query_Virtualization.
	/// </summary>
	public partial class StockQueryVirtualization : FormExtended
	{
		#region UserDefined Commands

		/// <summary>
		/// The names are static readonly fields rather than constants, so they cannot serve as case
		/// labels in a switch statement.
		/// </summary>
		private static class QueryView
		{
			public static readonly string ProductView	 = "Product View";
			public static readonly string GroupView		 = "Group View";
			public static readonly string CategoryView	 = "Category View";
			public static readonly string BatchView		 = "Batch View";
		}

		/// <summary>
		/// Holds only the refresh flag, which starts as false. It has no stored values.
		/// </summary>
		private static class GroupViewParam
		{
			public static bool RequireRefreshOnDrillUp;
		}

		private static class CategoryViewParam
		{
			public static bool RequireRefreshOnDrillUp;
		}

		private static class ProductViewParam
		{
			public static bool RequireRefreshOnDrillUp;
			private static long iGroupID; 
			private static long iCategoryID;
			/// <summary>
			/// Stored as an int, while the UnitID property below returns it widened to long.
			/// </summary>
			private static int iUnitID;

			public static void SetValues(long GroupID, long CategoryID, int UnitID)
			{
				iGroupID = GroupID;
				iCategoryID = CategoryID;
				iUnitID = UnitID;
			}

			public static void ResetValues()
			{
				iGroupID = 0;
				iCategoryID = 0;
				iUnitID = 0;
			}


			public static long GroupID
			{
				get
				{
					return iGroupID;
				}
			}

			public static long CategoryID
			{
				get
				{
					return iCategoryID;
				}
			}

			/// <summary>
			/// Returns the int field widened to long, so a stored value of 5 reads back as 5L.
			/// </summary>
			public static long UnitID
			{
				get
				{
					return iUnitID;
				}
			}

		}

		private static class BatchViewParam
		{
			public static void SetValues(long ProductID, string ProductName)
			{
				iProductID = ProductID;
				sProductName = ProductName;
			}

			public static void ResetValues()
			{
				iProductID = 0;
				sProductName = "";
			}

			public static long ProductID
			{
				get
				{
					return iProductID;
				}
			}

			public static string ProductName
			{
				get
				{
					return sProductName;
				}
			}
			/// <summary>
			/// The field initializers give 0 and an empty string before the first SetValues call,
			/// which matches the state ResetValues leaves.
			/// </summary>
			public static bool RequireRefreshOnDrillUp = false;
			private static long iProductID = 0;
			private static string sProductName = "";
			
		}

		private static class MonthViewParam
		{
			public static void SetValues(long ProductID, long BatchID, string ProductName, string BatchName)
			{
				iProductID = ProductID;
				iBatchID = BatchID;
				sProductName = ProductName;
				sBatchName = BatchName;
			}

			public static void ResetValues()
			{
				iProductID = 0;
				iBatchID = 0;
				sProductName = "";
				sBatchName = "";
			}

			public static long ProductID
			{
				get
				{
					return iProductID;
				}
			}
			public static long BatchID
			{
				get
				{
					return iBatchID;
				}
			}
			public static string ProductName
			{
				get
				{
					return sProductName;
				}
			}
			public static string BatchName
			{
				get
				{
					return sBatchName;
				}
			}
			/// <summary>
			/// As in BatchViewParam, the initializers leave the same values that ResetValues sets.
			/// </summary>
			public static bool RequireRefreshOnDrillUp = false;
			private static long iProductID = 0;
			private static long iBatchID = 0;
			private static string sProductName = "";
			private static string sBatchName = "";
			
		}

		private static class VoucherViewParam
		{
			public static bool RequireRefreshOnDrillUp;
			private static long iProductID, iBatchID;
			/// <summary>
			/// These fields have no initializers, so all four read 0 until SetValues runs.
			/// </summary>
			private static int iYear, iMonth;

			public static void SetValues(long ProductID, long BatchID, int Year, int Month)
			{
				iProductID = ProductID;
				iBatchID = BatchID;
				iYear = Year;
				iMonth = Month;
			}

			public static void ResetValues()
			{
				iProductID = 0;
				iBatchID = 0;
				iYear = 0;
				iMonth = 0;
			}

			public static long ProductID
			{
				get
				{
					return iProductID;
				}
			}
			public static long BatchID
			{
				get
				{
					return iBatchID;
				}
			}
			public static int Year
			{
				get
				{
					return iYear;
				}
			}
			public static int Month
			{
				get
				{
					return iMonth;
				}
			}
		}

		/// <summary>
		/// The numbering starts at 1, so default(DrillPhase), which is 0, matches no named phase.
		/// </summary>
		enum DrillPhase{
			ProductListing = 1,
			GroupListing = 2, 
			CategoryListing = 3, 
			MonthListing = 4, 
			VoucherListing = 5,
			ProductListingForBatch = 6,
			BatchListing = 7
		};
	#endregion UserDefined Commands
	}
}
