/*
 * Carries a document search request as event data: filter, search text and last ID found, with a
 * flag handlers can set when more records may remain.
 */
using System;

namespace WELMERIO.Forms.Transaction
{
    public class DocumentSearchEventArgs : EventArgs
    {
        private DocSearchFilter dsfFilter;
        private string sSearchString;
        private bool bolMoreRecordMayPresent;
        private long iLastDocOrShowIDFound;

        public DocumentSearchEventArgs(DocSearchFilter dsfFilter, string sSearchString, long iLastDocOrShowIDFound)
        {
            this.dsfFilter = dsfFilter;
            // All single quotes are dropped, so "it's" is stored as "its"; a null search string
            // throws here.
            this.sSearchString = sSearchString.Replace("'", "");
            this.iLastDocOrShowIDFound = iLastDocOrShowIDFound;
        }

        public DocSearchFilter SearchFilter { get { return this.dsfFilter; } }
        public long LastDocOrShowIDFound { get { return this.iLastDocOrShowIDFound; } }
        /// <summary>
        /// The only writable member; it stays false until a handler sets it.
        /// </summary>
        public bool MoreRecordMayPresent { get { return this.bolMoreRecordMayPresent; } set { this.bolMoreRecordMayPresent = value; } }
        public string SearchString { get { return this.sSearchString; } }
    }

}
