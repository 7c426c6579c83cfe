using System;
using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// Event data for a key pressed in a popup grid cell, carrying the cell text and position with
    /// the original key arguments.
    /// </summary>
    public class VCBDGVCellKeyDownEvent : EventArgs
    {
        private int _iColIndex;
        private int _iRowIndex;
        private string _sCellText;
        private KeyEventArgs _keaKeyEventArgs;

        public VCBDGVCellKeyDownEvent(string sCellText, int iColIndex, int iRowIndex, KeyEventArgs keaKeyEventArgs)
        {
            _sCellText = sCellText;
            _iColIndex = iColIndex;
            _iRowIndex = iRowIndex;
            _keaKeyEventArgs = keaKeyEventArgs;
        }

        /// <summary>
        /// The same KeyEventArgs passed in, so setting Handled through it affects that original
        /// object.
        /// </summary>
        public KeyEventArgs KeyEvent
        {
            get { return _keaKeyEventArgs; }
        }
    }
}
