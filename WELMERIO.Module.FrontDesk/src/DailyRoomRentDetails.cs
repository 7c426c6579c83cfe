/*
 * Builds a day-by-day breakdown of a room stay in an in-memory table: rent, extra-person charges,
 * an equal share of the discount, taxable value, GST percent, the CGST/SGST split and the daily
 * total. PopulateData clears and refills the table, calling the extra-adult and extra-child
 * helpers for each day. When GST is enabled in the company settings, it also runs a database
 * lookup of the tax percent for each day's taxable value. That lookup remembers its last inputs
 * and result, so a run of days with the same value skips repeated queries. The get methods only
 * read rows and totals from the table, so they reflect whatever the last PopulateData call
 * produced.
 */
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using System;
using System.Data;
using System.Text;

namespace WELMERIO.Module.FrontDesk
{
    /// <summary>
    /// Provides breakup of room rent package based on optional data.
    /// PUBLIC methods should be called in following sequence:
    /// 	1. PopulateData()
    /// 	2. All get methods
    /// </summary>
    internal class DailyRoomRentDetails
    {
        /// <summary>
        /// Holds one row per day of the stay; it is rebuilt on each PopulateData call and exposed
        /// as is through Data.
        /// </summary>
        private DataTable dtData;
        /// <summary>
        /// Column handles are kept so the per-row getters can index columns directly instead of by
        /// name.
        /// </summary>
        private DataColumn dcSL, dcDate, dcDeclaredTariff, dcExtraPerson, 
                           dcTotalTariff, dcDiscount, dcTaxable,
                           dcTaxPercent, dcCGST, dcSGST, dcTaxTotal, dcDailyTotal;

        /// <summary>
        /// Single-entry cache for GetRoomGSTTaxPercent: the bill date and taxable value of the last
        /// query and the percent it returned.
        /// </summary>
        private DateTime _dteLastGSTBillDateCache;
        private decimal _mLastGSTTaxableRatePUCache, _mLastGSTTaxPercentCache;

        public DailyRoomRentDetails()
        {
            dtData = new DataTable();

            dcSL = dtData.Columns.Add("iSL", typeof(int));
            dcDate = dtData.Columns.Add("dteDate", typeof(DateTime));
            dcDeclaredTariff = dtData.Columns.Add("mRoomRent", typeof(decimal));
            dcExtraPerson = dtData.Columns.Add("mExtraPerson", typeof(decimal));
            dcTotalTariff = dtData.Columns.Add("mTotalTariff", typeof(decimal));
            dcDiscount = dtData.Columns.Add("mDiscount", typeof(decimal));
            dcTaxable = dtData.Columns.Add("mTaxable", typeof(decimal));
            dcTaxPercent = dtData.Columns.Add("mTaxPercent", typeof(decimal));
            dcCGST = dtData.Columns.Add("mCGST", typeof(decimal));
            dcSGST = dtData.Columns.Add("mSGST", typeof(decimal));
            dcTaxTotal = dtData.Columns.Add("mTaxTotal", typeof(decimal));
            dcDailyTotal = dtData.Columns.Add("mDailyTotal", typeof(decimal));
        }

        #region INTERNAL get/set properties
        public DataTable Data
        {
            get { return dtData; }
        }

        public int RowCount
        {
            get { return dtData.Rows.Count; }
        }
        #endregion

        #region PRIVATE methods
        /// <summary>
        /// Charges extra adults only on the first iExtraAdultDays days of the stay. For example, 2
        /// adults at 500 for 3 days gives 1000 on days 1 to 3 and 0 from day 4. A zero count, zero
        /// days or a rent under 1 gives 0.
        /// </summary>
        private decimal GetExtraAdultTariff(int iDaySL, int iExtraAdultCount, int iExtraAdultDays, decimal mExtraAdultRent)
        {
            if (iExtraAdultCount == 0 || iExtraAdultDays == 0 || mExtraAdultRent < 1 || iDaySL > iExtraAdultDays)
                return 0M;
            else
                return iExtraAdultCount * mExtraAdultRent;
        }

        /// <summary>
        /// Same rule as the adult charge, applied to extra children with their own count, days and
        /// rent.
        /// </summary>
        private decimal GetExtraChildTariff(int iDaySL, int iExtraChildCount, int iExtraChildDays, decimal mExtraChildRent)
        {
            if (iExtraChildCount == 0 || iExtraChildDays == 0 || mExtraChildRent < 1 || iDaySL > iExtraChildDays)
                return 0M;
            else
                return iExtraChildCount * mExtraChildRent;
        }

        /// <summary>
        /// Finds the GST percent for the mapped room-rent item at a given taxable value and bill
        /// date. It queries the database only when either input differs from the last call.
        /// </summary>
        private decimal GetRoomGSTTaxPercent(decimal mTaxableRatePU, DateTime dteBill, DBH dbhWELMERIO)
        {
            if ((dteBill == _dteLastGSTBillDateCache) && (mTaxableRatePU == _mLastGSTTaxableRatePUCache))
                return _mLastGSTTaxPercentCache;

            // The query joins the room-rent item to GST rules by HSN code. It keeps rules whose
            // date range covers the bill date and whose rate band covers the taxable value, then
            // keeps only the rule with the latest start date for each vBasedOn.
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine(";WITH GSTRule AS");
            sbQuery.AppendLine("(");
            sbQuery.AppendLine("SELECT R.dTaxPercent,");
            sbQuery.AppendLine("       R.vBasedOn,");
            sbQuery.AppendLine("\t  ROW_NUMBER() OVER ");
            sbQuery.AppendLine("\t  (");
            sbQuery.AppendLine("\t    PARTITION BY R.vBasedOn ");
            sbQuery.AppendLine("\t    ORDER BY R.dteRuleStart ");
            sbQuery.AppendLine("\t    DESC");
            sbQuery.AppendLine("\t  ) AS iPartitionNo ");
            sbQuery.AppendLine("FROM Items AS I");
            sbQuery.AppendLine("     INNER JOIN GSTTaxRule AS R ON I.vHSNCode = R.vHSNCode");
            sbQuery.AppendLine("WHERE(I.iItemCode = @iItemCode)");
            sbQuery.AppendLine("     AND (@dteBill BETWEEN R.dteRuleStart AND R.dteRuleEnd)");
            sbQuery.AppendLine("     AND (@dRatePU BETWEEN R.dRatePUStart AND R.dRatePUEnd)");
            sbQuery.AppendLine(")");
            sbQuery.AppendLine("SELECT dTaxPercent, vBasedOn");
            sbQuery.AppendLine("FROM GSTRule");
            sbQuery.AppendLine("WHERE iPartitionNo = 1");
            sbQuery.AppendLine("ORDER BY vBasedOn DESC;");

            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sbQuery.ToString());

            cmd.Parameters.Clear();
            cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = FrontDeskSettings.Default.MappedRoomRentToProductID;
            cmd.Parameters.Add("@dteBill", SqlDbType.Date).Value = dteBill;
            cmd.Parameters.Add("@dRatePU", SqlDbType.Float).Value = mTaxableRatePU;

            // This local table shadows the dtData field; the breakdown table is not touched here.
            DataTable dtData = dbhWELMERIO.GetInitedDataTableObject(cmd, true);

            decimal mTaxPercent;
            // With no matching rule the percent is 0, so the day carries no tax.
            if (dtData.Rows.Count == 0)
                mTaxPercent = 0M;
            else
            {
                mTaxPercent = 0M;
                decimal mTaxPercentCurrent;
                // When more than one vBasedOn group matches, the highest of their percents is
                // used.
                for (int i = 0; i < dtData.Rows.Count; i++)
                {
                    mTaxPercentCurrent = Convert.ToDecimal(dtData.Rows[i]["dTaxPercent"]);
                    mTaxPercent = mTaxPercent > mTaxPercentCurrent ? mTaxPercent : mTaxPercentCurrent;
                }
            }

            // Store the inputs and the result so the next call with the same date and taxable
            // value returns without a query.
            _dteLastGSTBillDateCache = dteBill;
            _mLastGSTTaxableRatePUCache = mTaxableRatePU;
            _mLastGSTTaxPercentCache = mTaxPercent;

            return mTaxPercent;
        }
        #endregion

        #region PUBLIC methods
        /// <summary>
        /// Prepares the class data table with provided reference data.
        /// </summary>
        /// <param name="dteStartDay">Visit Date</param>
        /// <param name="mBasicRent">Basic Room Rent</param>
        /// <param name="iDays">0 if date range is unknown, assumes 1</param>
        /// <param name="iExtraAdultCount">0 if not required or unknown</param>
        /// <param name="iExtraAdultDays">0 if not required or unknown</param>
        /// <param name="mExtraAdultRent">0 if not required or unknown</param>
        /// <param name="iExtraChildCount">0 if not required or unknown</param>
        /// <param name="iExtraChildDays">0 if not required or unknown</param>
        /// <param name="mExtraChildRent">0 if not required or unknown</param>
        /// <param name="mDiscount">0 if not required or unknown</param>
        /// <param name="dteBill">Billing time stamp. Required to find the correct GST tax rule.</param>
        /// <param name="dbhWELMERIO">Required to find the correct GST tax rule.</param>
        public void PopulateData(DateTime dteStartDay, decimal mBasicRent, 
                                 int iDays, 
                                 int iExtraAdultCount, int iExtraAdultDays, decimal mExtraAdultRent, 
                                 int iExtraChildCount, int iExtraChildDays, decimal mExtraChildRent,
                                 decimal mDiscount, DateTime dteBill, DBH dbhWELMERIO)
        {
            // Clear earlier rows so each call replaces the breakdown instead of appending to it.
            dtData.Rows.Clear();
            // Zero days means the date range is unknown and counts as one day.
            if (iDays == 0)
                iDays = 1;
            // Negative days leave an empty table, and totals then return 0.
            if (iDays < 1)
            {
                dtData.AcceptChanges();
                return;
            }

            DateTime dteDate = dteStartDay;
            // The discount is spread evenly and rounded to two places per day; for example, 100
            // over 3 days gives 33.33 on each row.
            decimal mDiscountPerDay = Math.Round(mDiscount / iDays,2);
            for (int i = 0; i < iDays; i++)
            {
                DataRow drow = dtData.NewRow();

                // Serial numbers start at 1 so they can be compared directly with the extra-person
                // day counts.
                int iSL = i + 1;
                drow["iSL"] = iSL;
                drow["dteDate"] = dteDate;
                drow["mRoomRent"] = mBasicRent;
                decimal mExtraAdultTariff = GetExtraAdultTariff(iSL, iExtraAdultCount, iExtraAdultDays, mExtraAdultRent);
                decimal mExtraChildTariff = GetExtraChildTariff(iSL, iExtraChildCount, iExtraChildDays, mExtraChildRent);
                decimal mExtraPerson = mExtraAdultTariff + mExtraChildTariff;
                drow["mExtraPerson"] = mExtraPerson;
                decimal mTotalTariff = mBasicRent + mExtraPerson;
                drow["mTotalTariff"] = mTotalTariff;
                drow["mDiscount"] = mDiscountPerDay;
                decimal mTaxableValue = mTotalTariff - mDiscountPerDay;
                drow["mTaxable"] = mTaxableValue;

                // With GST disabled the percent stays 0, so tax, CGST and SGST are all 0.
                decimal mGSTTaxPercent = 0M;
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    // Looked up per day because extra-person charges can end partway through the
                    // stay and change the taxable value.
                    mGSTTaxPercent = GetRoomGSTTaxPercent(mTaxableValue, dteBill, dbhWELMERIO);
                }

                // For example, a taxable value of 2000 at 18 percent gives 360.00, split into
                // 180.00 CGST and 180.00 SGST. The daily total then adds the full tax total to the
                // taxable value.
                decimal mTaxTotal = Math.Round(mTaxableValue * mGSTTaxPercent / 100, 2);
                drow["mTaxPercent"] = mGSTTaxPercent;
                decimal mCGST = Math.Round(mTaxTotal / 2, 2);
                drow["mCGST"] = mCGST;
                decimal mSGST = Math.Round(mTaxTotal / 2, 2);
                drow["mSGST"] = mSGST;
                drow["mTaxTotal"] = mTaxTotal;
                decimal mDailyTotal = mTaxableValue + mTaxTotal;
                drow["mDailyTotal"] = mDailyTotal;

                // Each row is dated one day after the previous one, starting from the visit date.
                dteDate = dteDate.AddDays(1);

                dtData.Rows.Add(drow);
            }

            // Commit the rows so their state is Unchanged.
            dtData.AcceptChanges();
        }

        public decimal GetTaxTotal()
        {
            // On an empty table Compute would return DBNull, which Convert.ToDecimal cannot
            // convert, so 0 is returned first.
            if (dtData.Rows.Count == 0)
                return 0M;

            return Math.Round(Convert.ToDecimal(dtData.Compute("SUM(mTaxTotal)", "")), 2);
        }

        /// <summary>
        /// Sum of every row's taxable value plus tax, rounded to two places, with the same
        /// empty-table guard.
        /// </summary>
        public decimal GetDailyTotal()
        {
            if (dtData.Rows.Count == 0)
                return 0M;

            return Math.Round(Convert.ToDecimal(dtData.Compute("SUM(mDailyTotal)", "")), 2);
        }

        /// <summary>
        /// In this and the row getters below, iRowIndex must lie between 0 and RowCount - 1.
        /// </summary>
        public int GetSLValue(int iRowIndex)
        {
            return Convert.ToInt32(dtData.Rows[iRowIndex][dcSL]);
        }

        /// <summary>
        /// Decimal column values are returned as doubles rounded to two places; the getters that
        /// follow use the same pattern.
        /// </summary>
        public double GetDeclaredTariff(int iRowIndex)
        {
            return Math.Round( Convert.ToDouble(dtData.Rows[iRowIndex][dcDeclaredTariff]) ,2);
        }

        public double GetProductValue(int iRowIndex)
        {
            return Math.Round(Convert.ToDouble(dtData.Rows[iRowIndex][dcTotalTariff]), 2);
        }

        public double GetDiscountValue(int iRowIndex)
        {
            return Math.Round(Convert.ToDouble(dtData.Rows[iRowIndex][dcDiscount]), 2);
        }

        public double GetTaxableValue(int iRowIndex)
        {
            return Math.Round(Convert.ToDouble(dtData.Rows[iRowIndex][dcTaxable]), 2);
        }

        public double GetTaxPercent(int iRowIndex)
        {
            return Math.Round(Convert.ToDouble(dtData.Rows[iRowIndex][dcTaxPercent]), 2);
        }

        public double GetCGSTValue(int iRowIndex)
        {
            return Math.Round(Convert.ToDouble(dtData.Rows[iRowIndex][dcCGST]), 2);
        }

        public double GetSGSTValue(int iRowIndex)
        {
            return Math.Round(Convert.ToDouble(dtData.Rows[iRowIndex][dcSGST]), 2);
        }

        public double GetTaxValue(int iRowIndex)
        {
            return Math.Round(Convert.ToDouble(dtData.Rows[iRowIndex][dcTaxTotal]), 2);
        }

        public double GetNetValue(int iRowIndex)
        {
            return Math.Round(Convert.ToDouble(dtData.Rows[iRowIndex][dcDailyTotal]), 2);
        }

        public double GetExtraPersonTariff(int iRowIndex)
        {
            return Math.Round(Convert.ToDouble(dtData.Rows[iRowIndex][dcExtraPerson]), 2);
        }

        public DateTime GetDateValue(int iRowIndex)
        {
            return Convert.ToDateTime(dtData.Rows[iRowIndex][dcDate]);
        }
        #endregion
    }
}
