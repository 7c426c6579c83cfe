using System;
using System.Data;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// Event data for a popup search. A handler that sets WhereClauseOnAliseField replaces the
    /// filter the popup would build from the text.
    /// </summary>
    public class VCBDGVSearchEvent : EventArgs
    {
        private DataColumn _dcSearchCol;
        private int _iSrchColIndex;
        private string _sSearchText;
        private string _sWhereClauseAliseField;
        private VCBSearchMode _smSearchMode;

        public VCBDGVSearchEvent(DataColumn dcSearchCol, int iSearchColIndex, string sSearchText, VCBSearchMode smSearchMode)
        {
            _dcSearchCol = dcSearchCol;
            _iSrchColIndex = iSearchColIndex;
            _sSearchText = sSearchText;
            _smSearchMode = smSearchMode;
        }

        public string WhereClauseOnAliseField
        {
            get { return _sWhereClauseAliseField; }
            set { _sWhereClauseAliseField = value; }
        }
    }
}
