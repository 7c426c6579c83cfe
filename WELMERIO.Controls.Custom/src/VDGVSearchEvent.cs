/*
 * Event data describing a search request in a grid: the data column and grid column index to
 * search, the text and the search mode, all fixed at construction.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    public class VDGVSearchEvent : EventArgs
    {
        #region Private Memebers
        private DataColumn _dcSearchCol;
        private int _iSrchColIndex;
        private string _sSearchText;
        private string _sWhereClauseAliseField;
        private VDGVSearchMode _smSearchMode; 
        #endregion
   
        /// <summary>
        /// No argument is checked, so any of them may be null or out of range as passed.
        /// </summary>
        public VDGVSearchEvent(DataColumn dcSearchCol, int iSearchColIndex, string sSearchText, VDGVSearchMode smSearchMode)
        {
            _dcSearchCol = dcSearchCol;
            _iSrchColIndex = iSearchColIndex;
            _sSearchText = sSearchText;
            _smSearchMode = smSearchMode;
        }

        /// <summary>
        /// The only settable member; it stays null until a handler assigns it, so readers must
        /// handle null.
        /// </summary>
        public string WhereClauseOnAliseField
        {
            get { return _sWhereClauseAliseField; }
            set { _sWhereClauseAliseField = value; }
        }
        public DataColumn SearchDataColumn
        {
            get { return _dcSearchCol; }
        }

        public int SearchColIndex
        {
            get { return _iSrchColIndex; }
        }
        public string SearchText
        {
            get { return _sSearchText; }
        }

        public VDGVSearchMode SearchMode
        {
            get { return _smSearchMode; }
        }

        
    }
}
