/*
 * Keeps a guest's identity documents in an in-memory table keyed by a document ID string, using
 * the same Rec-State soft-delete scheme as the companion list. Each row carries a record date. New
 * rows go to the top, and updates reset the date to now. The summary, the ID list and the
 * first-document lookup all order rows by that date, newest first. Rows marked deleted are left
 * out of counts and summaries until DeletePhysicallyMarkedRecord removes them.
 */
using System;
using System.Data;
using System.Text;

namespace WELMERIO.Module.FrontDesk
{
    public class GuestDocDetails
    {
        /// <summary>
        /// Column positions matching the constructor's column order; RecDt is the Record-Dt column.
        /// </summary>
        public const int DocNo = 0, DocType = 1, ValidUpto = 2, DocID = 3, RecState = 4, RecDt = 5;

        private DataTable _dtData;

        public GuestDocDetails()
        {
            _dtData = new DataTable();
            _dtData.Columns.Add("Doc-No", typeof(String));
            _dtData.Columns.Add("Doc-Type", typeof(String));
            _dtData.Columns.Add("Valid-Upto", typeof(DateTime));
            _dtData.Columns.Add("Doc-ID", typeof(String));
            _dtData.Columns.Add("Rec-State", typeof(String));
            _dtData.Columns.Add("Record-Dt", typeof(DateTime));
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
        /// Inserts at position 0 so the newest document comes first in the table's own order; the
        /// caller supplies the record date and state.
        /// </summary>
        internal void AddDocument(String sDocID, String sDocNo, String sDocType, DateTime dteValidUpto, DateTime dteRecordDate, RecordState rsRecordState)
        { 
            DataRow drow = _dtData.NewRow();
            drow["Doc-No"] = sDocNo;
            drow["Doc-Type"] = sDocType;
            drow["Valid-Upto"] = dteValidUpto;
            drow["Doc-ID"] = sDocID;
            drow["Rec-State"] = rsRecordState.ToString();
            drow["Record-Dt"] = dteRecordDate;
            _dtData.Rows.InsertAt(drow, 0);
            _dtData.AcceptChanges();
        }
        
        internal Boolean UpdateDocument(String sDocID, String sDocNo, String sDocType, DateTime dteValidUpto, RecordState rsRecordState)
        {
            // Matches the first row with this ID. The record date is reset to now, so the edited
            // document sorts first afterwards.
            DataRow[] drows = _dtData.Select("[Doc-ID] = '" + sDocID + "'");
            if (drows.Length == 0)
                return false;

            DataRow drow = drows[0];
            drow["Doc-No"] = sDocNo;
            drow["Doc-Type"] = sDocType;
            drow["Valid-Upto"] = dteValidUpto;
            drow["Rec-State"] = rsRecordState.ToString();
            drow["Record-Dt"] = DateTime.Now;
            _dtData.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Only Rec-State changes; the row remains in the table until DeletePhysicallyMarkedRecord
        /// runs.
        /// </summary>
        internal Boolean MarkDeleteRecord(String sDocID)
        {
            DataRow[] drows = _dtData.Select("[Doc-ID] = '" + sDocID + "'");
            if (drows.Length == 0)
                return false;

            DataRow drow = drows[0];
            drow["Rec-State"] = RecordState.Deleted.ToString();
            _dtData.AcceptChanges();
            return true;
        }

        internal void ClearLoadedDocument()
        {
            _dtData.Clear();
            _dtData.AcceptChanges();
        }

        internal int GetNonDeletedRecordCount()
        {
            System.Data.DataRow[] drows = _dtData.Select("[Rec-State] <> '" + RecordState.Deleted.ToString() + "'");
            return drows.Length;
        }

        public override string ToString()
        {
            // The summary uses the most recent non-deleted document by record date; for example,
            // three such rows give "Type: No [+2 document]".
            System.Data.DataRow[] drows = _dtData.Select("[Rec-State] <> '" + RecordState.Deleted.ToString() + "'", "[Record-Dt] DESC");
            if (drows.Length == 0)
            {
                if (_dtData.Rows.Count == 0)
                    return "No document attached";
                else
                    return "Only record marked deleted available";
            }

            StringBuilder szString = new StringBuilder();
            DataRow drow = drows[0];
            szString.Append(drow["Doc-Type"].ToString());
            szString.Append(": ");
            szString.Append(drow["Doc-No"].ToString());

            if (drows.Length == 1)
                szString.Append(" [1 document only]");
            else
            {
                szString.Append(" [+");
                szString.Append(drows.Length - 1);
                szString.Append(" document]");
            }
            return szString.ToString();
        }

        /// <summary>
        /// IDs are returned newest record date first.
        /// </summary>
        internal String[] GetDocumentIDListBasedOnState(RecordState rs)
        {
            System.Data.DataRow[] drows = _dtData.Select("[Rec-State] = '" + rs.ToString() + "'", "[Record-Dt] DESC");
            String[] szIDList = new String[drows.Length];
            for(int i=0;i<drows.Length;i++)
            {
                szIDList[i] = drows[i][GuestDocDetails.DocID].ToString();
            }
            return szIDList;
        }

        /// <summary>
        /// Returns the type and number of the newest non-deleted document, or empty strings and
        /// false when none remains.
        /// </summary>
        internal Boolean FirstNonDeletedDocInfo(out String sDocType, out String sDocNo)
        {
            System.Data.DataRow[] drows = _dtData.Select("[Rec-State] <> '" + RecordState.Deleted.ToString() + "'", "[Record-Dt] DESC");
            if (drows.Length == 0)
            {
                sDocType = sDocNo = String.Empty;
                return false;
            }

            sDocType = drows[0]["Doc-Type"].ToString();
            sDocNo = drows[0]["Doc-No"].ToString();
            return true;
        }

        internal void DeletePhysicallyMarkedRecord()
        {
            // The filtered rows come back as an array, so removing them inside the loop is
            // permitted.
            foreach (System.Data.DataRow drow in _dtData.Select("[Rec-State] = '" + RecordState.Deleted.ToString() + "'"))
            {
                _dtData.Rows.Remove(drow);
            }
            _dtData.AcceptChanges();
        }

        /// <summary>
        /// On a miss, the strings are null, the validity date is today, the record date is now and
        /// the result is false.
        /// </summary>
        internal Boolean GetDocDetails(String sDocID, out String sDocNo, out String sDocType, out DateTime dteValidUpto, out DateTime dteRecordDate)
        {
            System.Data.DataRow[] drows = _dtData.Select("[Doc-ID] = '" + sDocID + "'");
            if (drows.Length <= 0)
            {
                sDocNo = null;
                sDocType = null;
                dteValidUpto = DateTime.Today;
                dteRecordDate = DateTime.Now;
                return false;
            }

            sDocNo = drows[0][GuestDocDetails.DocNo].ToString();
            sDocType = drows[0][GuestDocDetails.DocType].ToString();
            dteValidUpto = Convert.ToDateTime(drows[0][GuestDocDetails.ValidUpto]);
            dteRecordDate = Convert.ToDateTime(drows[0][GuestDocDetails.RecDt]);
            return true;
        }

	    #endregion
    }
}
