/*
 * Event data for a grid search: the column (by index and name), the search text and a pattern flag
 * come in through the constructor, while a handler can report back by setting the result fields.
 */
using System;

namespace WELMERIO.Controls.Custom
{
    public class VirtualGridViewSearchEventArgs : EventArgs
    {
        private int _iFoundResultRowIndex;
        private int _iSearchColIndex;
        private string _sSearchColName;        
        private string _sSearchText;
        private bool _bolPatternSearch;
        /// <summary>
        /// The constructor does not set this, so it stays false until SearchResultContainsEOFRow is
        /// assigned.
        /// </summary>
        private bool _bolSearchResultContainsEOFRow;

        public VirtualGridViewSearchEventArgs(int iSearchColIndex, string sSearchColName, string sSearchText, bool bolPatternSearch)
        {
            // Starts at -1 and keeps that value until FoundResultRowIndex is assigned, so -1 means
            // no row index was reported.
            this._iFoundResultRowIndex = -1;
            this._iSearchColIndex = iSearchColIndex;
            this._sSearchColName = sSearchColName;
            this._sSearchText = sSearchText;
            this._bolPatternSearch = bolPatternSearch;
        }

        public bool SearchResultContainsEOFRow
        {
            get { return _bolSearchResultContainsEOFRow; }
            set { this._bolSearchResultContainsEOFRow = value; }
        }

        /// <summary>
        /// Unlike the column and the text, this flag can still be changed after construction.
        /// </summary>
        public bool PatternSearch
        {
            get { return this._bolPatternSearch; }
            set { this._bolPatternSearch = value; }
        }

        public int FoundResultRowIndex
        {
            get { return this._iFoundResultRowIndex; }
            set { this._iFoundResultRowIndex = value; }
        }

        public int SearchColumnIndex
        {
            get { return this._iSearchColIndex; }
        }

        public string SearchColumnName
        {
            get { return this._sSearchColName; }

        }

        public string SearchText
        {
            get { return this._sSearchText; }
        }
    }
}
