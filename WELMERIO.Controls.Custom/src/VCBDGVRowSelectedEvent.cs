using System;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// Event data for a row chosen in the popup: the formatted text of each cell, by column index;
    /// null when no row was selected.
    /// </summary>
    public class VCBDGVRowSelectedEvent : EventArgs
    {
        private string[] _sarrSelectedRowData;

        public VCBDGVRowSelectedEvent(string[] sarrSelectedRowData)
        {
            _sarrSelectedRowData = sarrSelectedRowData;
        }

        public string[] SelectedRowData
        {
            get { return _sarrSelectedRowData; }
        }
    }
}
