using System;
using System.Collections.Generic;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// Raised once the popup knows the columns of its query; a handler adds the column indices to
    /// start hidden.
    /// </summary>
    public class VCBDGVColumnConfigEvent : EventArgs
    {
        private int _iColumnCount;
        private List<int> _lstSavedHiddenColIndices;

        public VCBDGVColumnConfigEvent(int iColumnCount)
        {
            _iColumnCount = iColumnCount;
            _lstSavedHiddenColIndices = new List<int>();
        }

        public List<int> SavedHiddenColIndices
        {
            get { return _lstSavedHiddenColIndices; }
        }
    }
}
