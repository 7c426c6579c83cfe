/*
 * Keeps a guest's companions in an in-memory table keyed by a serial number. A Rec-State text
 * column holds a RecordState name such as Available or Deleted. Records can be loaded with known
 * serials, added with the next free serial, updated or marked deleted by serial, and read back.
 * Rows marked deleted stay in the table but are left out of counts and the summary text until
 * DeletePhysicallyMarkedRecord removes them. Every change is followed by AcceptChanges, so each
 * row's state is read from Rec-State rather than from DataRow.RowState.
 */
using System;
using System.Data;

namespace WELMERIO.Module.FrontDesk
{
    public class GuestCompanionDetails
    {
        /// <summary>
        /// Column positions in the table, matching the order in which the constructor adds columns;
        /// the lookup methods use them for index access.
        /// </summary>
        public const int Name = 0, DOB = 1, Gender = 2, MaritalState = 3, 
                         ContactNo = 4, Relation = 5, Remarks = 6, RecState = 7, SL = 8;

        private DataTable _dtData;

        public GuestCompanionDetails()
        {
            _dtData = new DataTable();
            _dtData.Columns.Add("Name", typeof(String));
            _dtData.Columns.Add("Birth-Date", typeof(DateTime));
            _dtData.Columns.Add("Gender", typeof(String));
            _dtData.Columns.Add("Marital-State", typeof(String));
            _dtData.Columns.Add("Contact-No", typeof(String));
            _dtData.Columns.Add("Relation", typeof(String));
            _dtData.Columns.Add("Remarks", typeof(String));
            _dtData.Columns.Add("Rec-State", typeof(String));
            _dtData.Columns.Add("SL", typeof(int));
        }

        #region Internal properties

        internal DataTable Details
        {
            get
            {
                return _dtData;
            }
        } 

        #endregion

        #region Internal methods

        /// <summary>
        /// Loads an existing record with the caller's serial number and marks it Available.
        /// </summary>
        internal void AddAvailableRecord(int iSL, String sName, DateTime dteDOB, String sGender, 
                                   String sMaritalState, String sContactNo, String sRelation, String sRemarks)
        { 
            DataRow drow = _dtData.NewRow();
            drow["Name"] = sName;
            drow["Birth-Date"] = dteDOB;
            drow["Gender"] = sGender;
            drow["Marital-State"] = sMaritalState;
            drow["Contact-No"] = sContactNo;
            drow["Relation"] = sRelation;
            drow["Remarks"] = sRemarks;
            drow["Rec-State"] = RecordState.Available.ToString();
            drow["SL"] = iSL;

            _dtData.Rows.Add(drow);
            _dtData.AcceptChanges();
        }

        internal void AddRecord(String sName, DateTime dteDOB, String sGender,
                                   String sMaritalState, String sContactNo, String sRelation, String sRemarks, RecordState rsRecordState)
        {
            // The next serial is the largest existing one plus 1, counting rows marked deleted.
            // For example, serials 1, 2 and 5 give 6, and an empty table gives 1.
            int iSLNo = _dtData.Rows.Count == 0 ? 1 : (Convert.ToInt32(_dtData.Select("SL = Max(SL)")[0]["SL"]) + 1);
            DataRow drow = _dtData.NewRow();
            drow["Name"] = sName;
            drow["Birth-Date"] = dteDOB;
            drow["Gender"] = sGender;
            drow["Marital-State"] = sMaritalState;
            drow["Contact-No"] = sContactNo;
            drow["Relation"] = sRelation;
            drow["Remarks"] = sRemarks;
            drow["Rec-State"] = rsRecordState.ToString();
            drow["SL"] = iSLNo;
            _dtData.Rows.Add(drow);
            _dtData.AcceptChanges();
        }

        /// <summary>
        /// Overwrites every field except the serial on the first row with that serial, and returns
        /// false when no such row exists.
        /// </summary>
        internal Boolean UpdateRecord(int iSL, String sName, DateTime dteDOB, String sGender,
                                   String sMaritalState, String sContactNo, String sRelation, String sRemarks, RecordState rsRecordState)
        {
            DataRow[] drows = _dtData.Select("SL = " + iSL.ToString());
            if (drows.Length == 0)
                return false;

            DataRow drow = drows[0];
            drow["Name"] = sName;
            drow["Birth-Date"] = dteDOB;
            drow["Gender"] = sGender;
            drow["Marital-State"] = sMaritalState;
            drow["Contact-No"] = sContactNo;
            drow["Relation"] = sRelation;
            drow["Remarks"] = sRemarks;
            drow["Rec-State"] = rsRecordState.ToString();
            _dtData.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Soft delete: only Rec-State changes, so the row can still be read and can later be
        /// listed by state.
        /// </summary>
        internal Boolean MarkDeleteRecord(int iSL)
        {
            DataRow[] drows = _dtData.Select("SL = " + iSL.ToString());
            if (drows.Length == 0)
                return false;

            DataRow drow = drows[0];
            drow["Rec-State"] = RecordState.Deleted.ToString();
            _dtData.AcceptChanges();
            return true;
        }

        internal void ClearRecords()
        {
            _dtData.Clear();
            _dtData.AcceptChanges();
        }

        /// <summary>
        /// Counts rows whose Rec-State is anything other than Deleted.
        /// </summary>
        internal int GetNonDeletedRecordCount()
        {
            System.Data.DataRow[] drows = _dtData.Select("[Rec-State] <> '" + RecordState.Deleted.ToString() + "'");
            return drows.Length;
        }

        /// <summary>
        /// Summarises the non-deleted rows in serial order as the first name plus how many rows
        /// follow; for example, three rows give "Name [+2 record]".
        /// </summary>
        public override string ToString()
        {
            System.Data.DataRow[] drows = _dtData.Select("[Rec-State] <> '" + RecordState.Deleted.ToString() + "'", "SL");
            if (drows.Length == 0)
            {
                if (_dtData.Rows.Count == 0)
                    return "No record available";
                else
                    return "Only record marked deleted available";
            }

            if (drows.Length == 1)
                return drows[0]["Name"].ToString() + " [1 record only]";

            return drows[0]["Name"].ToString() + " [+" + (drows.Length - 1).ToString() + " record]";
        }

        /// <summary>
        /// Returns the serials of rows in the given state, reading the column by its index
        /// constant.
        /// </summary>
        internal int[] GetGuestCompanionSLListBasedOnState(RecordState rs)
        {
            System.Data.DataRow[] drows = _dtData.Select("[Rec-State] = '" + rs.ToString() + "'");
            int[] iSLList = new int[drows.Length];
            for (int i = 0; i < drows.Length; i++)
            {
                iSLList[i] = Convert.ToInt32(drows[i][GuestCompanionDetails.SL]);
            }
            return iSLList;
        }

        /// <summary>
        /// Select returns an array, so removing rows inside the loop does not disturb the
        /// enumeration.
        /// </summary>
        internal void DeletePhysicallyMarkedRecord()
        {
            foreach (System.Data.DataRow drow in _dtData.Select("[Rec-State] = '" + RecordState.Deleted.ToString() + "'"))
            {
                _dtData.Rows.Remove(drow);
            }
            _dtData.AcceptChanges();
        }

        /// <summary>
        /// On a miss, the strings come back null, the birth date comes back as today and the result
        /// is false.
        /// </summary>
        internal Boolean GetRecordDetails(int iSL, out String sName, out DateTime dteDOB, out String sGender,
                                       out String sMaritalState, out String sContactNo, out String sRelation, out String sRemarks)
        {
            System.Data.DataRow[] drows = _dtData.Select("SL = " + iSL.ToString());
            if (drows.Length <= 0)
            {
                sName = null;
                dteDOB = DateTime.Today;
                sGender = null;
                sMaritalState = null;
                sContactNo = null;
                sRelation = null;
                sRemarks = null;
                return false;
            }

            sName = drows[0][GuestCompanionDetails.Name].ToString();
            dteDOB = Convert.ToDateTime(drows[0][GuestCompanionDetails.DOB]);
            sGender = drows[0][GuestCompanionDetails.Gender].ToString();
            sMaritalState = drows[0][GuestCompanionDetails.MaritalState].ToString();
            sContactNo = drows[0][GuestCompanionDetails.ContactNo].ToString();
            sRelation = drows[0][GuestCompanionDetails.Relation].ToString();
            sRemarks = drows[0][GuestCompanionDetails.Remarks].ToString();
            return true;
        }

	    #endregion
    }
}
