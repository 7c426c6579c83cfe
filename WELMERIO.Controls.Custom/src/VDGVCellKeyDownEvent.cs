/*
 * Event data for a key press in a grid cell, bundling the cell's text and its column and row
 * indexes with the original KeyEventArgs; all values are fixed at construction.
 */
using System;
using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    public class VDGVCellKeyDownEvent : EventArgs
    {
        #region PrivateMembers

        private int _iColIndex;
        private int _iRowIndex;
        private string _sCellText;
        private KeyEventArgs _keaKeyEventArgs;

        #endregion

        public VDGVCellKeyDownEvent(string sCellText, int iColIndex, int iRowIndex, KeyEventArgs keaKeyEventArgs)
        {
            _sCellText = sCellText;
            _iColIndex = iColIndex;
            _iRowIndex = iRowIndex;
            _keaKeyEventArgs = keaKeyEventArgs;
        }

        public string CellText
        {
            get { return _sCellText; }
        }

        public int ColumnIndex
        {
            get { return _iColIndex; }
        }

        public int RowIndex
        {
            get { return _iRowIndex; }
        }

        /// <summary>
        /// The original KeyEventArgs object is exposed as is, so a handler that sets Handled
        /// through it changes that same object.
        /// </summary>
        public KeyEventArgs KeyEvent
        {
            get { return _keaKeyEventArgs; }
        }
    }
    
}
