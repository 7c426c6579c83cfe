/*
 * Holds one calendar cell's display text and date, and ToString returns that text. The cell's row
 * and column position is assigned separately through SetCellIndex.
 */
using System;

namespace WELMERIO.Module.FrontDesk
{
    internal class CalendarCellData
    {
        #region Constructor
        public CalendarCellData(String sCellText, DateTime dteDate)
        {
            // Both indexes stay -1 until SetCellIndex assigns a position, so -1 means the cell has
            // not been placed yet.
            RowIndex = -1;
            ColIndex = -1;
            CellText = sCellText;
            CellDateValue = dteDate;
        }
        #endregion

        #region Accessor properties
        public int RowIndex { get; private set; }

        public int ColIndex { get; private set; }

        public String CellText { get; set; }
        
        public DateTime CellDateValue { get; set; } 
        #endregion

        #region Public methods
        public override string ToString()
        {
            return CellText;
        }

        public void SetCellIndex(int iRowIndex, int iColIndex)
        {
            RowIndex = iRowIndex;
            ColIndex = iColIndex;
        }
        #endregion
    }
}
