/*
 * Static helpers for a WinForms DataGridView. They style cells and columns from the bound
 * DataTable's column types, search a column for text, select and scroll to a matching row, sum a
 * column, number rows, place a popup form beside a cell, and export the grid to an xlsx or csv
 * file. Most helpers catch every exception and return quietly, so a failure usually shows only as
 * a grid that did not change. The type-based helpers act only when DataSource is itself a
 * DataTable, and they treat grid column i as table column i. SetSelectedDGVRow and
 * SetSelectedDGVCell find their rows through GetIndexOf, while DataGridViewSearch is a separate
 * search that reports bad input and errors with negative codes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace WELMERIO.Core.RUtil
{
    public static class DGVUtil
    {
        /// <summary>
        /// Writes to the cell's own Style, which overrides the column and row defaults, so the red
        /// and yellow stay until ResetCellColor copies the column colors back.
        /// </summary>
        public static void ApplyWarningCellColor(DataGridViewCell dataGridViewCell)
        {
            dataGridViewCell.Style.BackColor = Color.Red;
            dataGridViewCell.Style.ForeColor = Color.Yellow;
        }
        /// <summary>
        /// Right-aligns int and long columns, and right-aligns decimal, double and float columns
        /// with a two-decimal display format. Any other source than a DataTable, such as a
        /// BindingSource, leaves the grid untouched. An exception partway through, for example when
        /// the grid has fewer columns than the table, stops the loop and leaves the earlier columns
        /// styled.
        /// </summary>
        public static void AlignFormatNumericColumn(DataGridView dgv)
        {
            try
            {
                DataTable dt = dgv.DataSource as DataTable;
                Type type;
                if (dt != null && dt.Columns.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        type = dt.Columns[i].DataType;
                        if (type == typeof(int)
                            || type == typeof(long))
                        {
                            dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                        else if (type == typeof(double)
                            || type == typeof(float)
                            || type == typeof(decimal))
                        {
                            dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            // The format changes only what is shown: a value of 3.14159 displays
                            // as "3.14" but keeps its full value.
                            dgv.Columns[i].DefaultCellStyle.Format = "0.00";
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Defaults to a case-insensitive StartsWith search from the first row.
        /// </summary>
        public static int DataGridViewSearch(DataGridView dgv, string searchStr, int ColumeNo)
        {
            return DataGridViewSearch(dgv, searchStr, ColumeNo, SearchMatchType.StartsWith, 0);
        }

        public static int DataGridViewSearch(DataGridView dgv, string searchStr, int ColumeNo, SearchMatchType MatchType)
        {
            return DataGridViewSearch(dgv, searchStr, ColumeNo, MatchType, 0);
        }
        /// <returns>-1 :where not found</returns>
        public static int DataGridViewSearch(DataGridView dgv, string searchStr, int ColumeNo, SearchMatchType MatchType, int StartWithRowIndex)
        {
            // Returns the index of the first row at or after StartWithRowIndex whose trimmed cell
            // text in column ColumeNo matches searchStr, or -1 if none matches. It returns -3 for
            // an empty grid, an out-of-range start row or column, or an empty searchStr, and -2
            // when an exception occurs inside the try, such as a negative ColumeNo. The length
            // check runs outside the try, so searchStr must not be null.
            int row = -1;
            if (dgv.Rows.Count < 1 || StartWithRowIndex >= dgv.Rows.Count || ColumeNo >= dgv.Columns.Count || searchStr.Length == 0)
            {
                return -3;
            }

            string serachItem = null;
            try
            {
                {
                    // Rows are visited in index order and the first hit wins. Cells whose Value is
                    // null are skipped, so they never match. The value is trimmed first, so "  Abc
                    // " matches "abc" under CompleteMatch.
                    foreach (DataGridViewRow r in dgv.Rows)
                    {
                        if (r.Index >= StartWithRowIndex && r.Cells[ColumeNo].Value != null)
                        {
                            serachItem = r.Cells[ColumeNo].Value.ToString().Trim();
                            if (MatchType == SearchMatchType.CompleteMatch)
                            {
                                if (serachItem.Equals(searchStr, StringComparison.OrdinalIgnoreCase))
                                {
                                    row = r.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.ContainsIn)
                            {
                                // Unlike the other case-insensitive modes, which use ordinal
                                // ignore-case comparison, this mode lowercases both strings with
                                // the current culture.
                                if (serachItem.ToLower().Contains(searchStr.ToLower()))
                                {
                                    row = r.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.EndsWith)
                            {
                                if (serachItem.EndsWith(searchStr, StringComparison.OrdinalIgnoreCase))
                                {
                                    row = r.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.StartsWith)
                            {
                                if (serachItem.StartsWith(searchStr, StringComparison.OrdinalIgnoreCase))
                                {
                                    row = r.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.CompleteMatchCaseSensitive)
                            {
                                if (serachItem.Equals(searchStr))
                                {
                                    row = r.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.ContainsInCaseSensitive)
                            {
                                if (serachItem.Contains(searchStr))
                                {
                                    row = r.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.EndsWithCaseSensitive)
                            {
                                if (serachItem.EndsWith(searchStr))
                                {
                                    row = r.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.StartsWithCaseSensitive)
                            {
                                if (serachItem.StartsWith(searchStr))
                                {
                                    row = r.Index;
                                    break;
                                }
                            }
                            else
                            {
                                // An unrecognised MatchType is detected only when some row passes
                                // the filter above. If no row has a non-null value at or after the
                                // start row, the method returns -1 instead.
                                return -3;
                            }
                        }
                    }
                }
                return row;
            }
            catch
            {
                return -2;
            }
        }

        /// <summary>
        /// If the first selected row already holds sColValue in column iColIndex (plain string
        /// equality, untrimmed), only its first cell is reselected. Otherwise GetIndexOf finds the
        /// first row with that trimmed value, selects its first cell and scrolls it to the top of
        /// the view. If the selected row's cell is null, ToString throws, the catch ends the
        /// method, and no search runs.
        /// </summary>
        public static void SetSelectedDGVRow(DataGridView dgv, string sColValue, int iColIndex)
        {
            try
            {
                if (dgv.SelectedRows.Count > 0 && dgv.SelectedRows[0].Cells[iColIndex].Value.ToString() == sColValue)
                {
                    dgv.SelectedRows[0].Cells[0].Selected = true;
                }
                else
                {
                    int index = DGVUtil.GetIndexOf(dgv, iColIndex, sColValue);
                    if (index >= 0)
                    {
                        dgv.Rows[index].Cells[0].Selected = true;
                        if (index > 0)
                            dgv.FirstDisplayedScrollingRowIndex = index;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same flow as SetSelectedDGVRow, but the check looks at the first selected cell whatever
        /// its column. A found row then gets the cell in column iColIndex selected, not cell 0.
        /// </summary>
        public static void SetSelectedDGVCell(DataGridView dgv, string sCellValue, int iColIndex)
        {
            try
            {
                if (dgv.SelectedCells.Count > 0 && dgv.SelectedCells[0].Value.ToString() == sCellValue)
                {
                    dgv.SelectedCells[0].Selected = true;
                }
                else
                {
                    int index = DGVUtil.GetIndexOf(dgv, iColIndex, sCellValue);
                    if (index >= 0)
                    {
                        dgv[iColIndex, index].Selected = true;
                        if (index > 0)
                            dgv.FirstDisplayedScrollingRowIndex = index;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Only double and float columns get the minimum width; decimal columns do not, unlike in
        /// AlignFormatNumericColumn. It has the same DataTable-only and column-order rules.
        /// </summary>
        public static void SetDoubleColumnMinWidth(DataGridView dgv, int iMinWidth)
        {
            try
            {
                DataTable dt = dgv.DataSource as DataTable;
                if (dt != null && dt.Columns.Count > 0)
                {
                    Type type;
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {                        
                        type = dt.Columns[i].DataType;
                        if (type == typeof(double)
                            || type == typeof(float))
                        {
                            dgv.Columns[i].MinimumWidth = iMinWidth;
                        }                        
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Gives every column the same sort mode. If setting a mode throws, for example because the
        /// grid's selection mode forbids it, the columns already set keep the new mode and the rest
        /// stay unchanged.
        /// </summary>
        public static void SetAllColumnShortMode(DataGridView dgv, DataGridViewColumnSortMode dgvcsm)
        {
            try
            {
                foreach (DataGridViewColumn dgvc in dgv.Columns)
                {
                    dgvc.SortMode = dgvcsm;
                }
            }
            catch { }
        }  
        /// <summary>
        /// Styles the row at RowCount - 1, for example a totals row, with bold text and the given
        /// back color. When AllowUserToAddRows is on, that index is the new-row placeholder, so the
        /// placeholder gets the style.
        /// </summary>
        public static void SetDataGridViewLastRowStyle(DataGridView dgv, Color clrRowColor)
        {
            try
            {
                int last = dgv.RowCount - 1;
                if (last >= 0)
                {
                    DataGridViewCellStyle style;
                    foreach (DataGridViewCell c in dgv.Rows[last].Cells)
                    {
                        // InheritedStyle is a computed copy, so editing it alone changes nothing
                        // on screen. ApplyStyle below copies the edited values into the cell's own
                        // Style.
                        style = c.InheritedStyle;
                        // Each cell gets its own bold Font built from the font it inherited, so
                        // cells with different inherited fonts keep their family and size.
                        style.Font = new Font(style.Font, FontStyle.Bold);
                        style.BackColor = clrRowColor;
                        bool bolOldAlignment = style.Alignment == DataGridViewContentAlignment.MiddleRight;
                        c.Style.ApplyStyle(style);
                        if (bolOldAlignment)
                        {
                            c.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// A name ending in ".xlsx" (any case) goes to the XLSX exporter, and every other name,
        /// including ".csv" or no extension, goes to the CSV exporter. The sheet name is the file
        /// name minus its five-character extension, uppercased, so "Sales Report.xlsx" gives "SALES
        /// REPORT". A null file name throws here.
        /// </summary>
        public static bool ExportGridData(DataGridView dgv, string sXLSXorCSVFileName)
        {
            if (sXLSXorCSVFileName.ToLower().EndsWith(".xlsx"))
            {
                FileInfo fi = new FileInfo(sXLSXorCSVFileName);
                string sSheetName = fi.Name.Substring(0, fi.Name.Length - 5).ToUpper();
                return RUtility.ExportGridDataToXLSXFile(dgv, sSheetName, sXLSXorCSVFileName);
            }
            else
            {
                return RUtility.ExportGridDataToCSVFile(dgv, sXLSXorCSVFileName);
            }
        }

        public static void ExportGridData(DataGridView dgv)
        {
            string sFile = RUtility.GetFileNameFromUser("Export Grid Data", "Excel XLSX (*.xlsx)|*.xlsx|Excel CSV (*.csv)|*.csv", true);
            // An empty name from the dialog is treated as a cancel.
            if (sFile.Length == 0)
            {
                return;
            }
            try
            {
                // A false return from the export shows no message. Only exceptions reach the error
                // box below.
                if (DGVUtil.ExportGridData(dgv, sFile))
                {
                    if (MessageBox.Show("Grid data is successfully exported to file\n" + sFile + "\n\nDo you want to open it now?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // On Yes, passes the exported file to RUtility.ExecuteProcess with
                        // Application.StartupPath and a maximized window style.
                        RUtility.ExecuteProcess(sFile, "", true, Application.StartupPath, true, System.Diagnostics.ProcessWindowStyle.Maximized);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Numbers rows 1..N in column iColIndex, working from the bottom up: with 3 rows, row 2
        /// gets 3, then row 1 gets 2, then row 0 gets 1. An exception partway leaves the lower rows
        /// renumbered and the upper rows as they were.
        /// </summary>
        public static void ResetSLNoColumeValue(DataGridView dgv, int iColIndex)
        {
            try
            {
                int i = dgv.Rows.Count;                
                while (i >0)
                {
                    dgv.Rows[i - 1].Cells[iColIndex].Value = i;
                    i--;
                }
            }
            catch { }
        }
        /// <summary>
        /// Copies the owning column's default colors onto the cell. If those are Color.Empty, the
        /// cell's colors become empty too, and the cell again shows the row or grid colors. A cell
        /// with no owning column is left unchanged.
        /// </summary>
        public static void ResetCellColor(DataGridViewCell dataGridViewCell)
        {
            DataGridViewColumn dgvc = dataGridViewCell.OwningColumn;
            if (dgvc == null)
            {
                return;
            }
            dataGridViewCell.Style.BackColor = dgvc.DefaultCellStyle.BackColor;
            dataGridViewCell.Style.ForeColor = dgvc.DefaultCellStyle.ForeColor;
        }

        /// <summary>
        /// Parses each cell's FormattedValue, the text as displayed with any column format, passed
        /// through MyCore.Trim with "0" as its second argument. double.TryParse uses the current
        /// culture. Cells that do not parse are skipped, and any exception returns 0 rather than
        /// the partial sum.
        /// </summary>
        public static double GetDGVColumnSum(DataGridView dgv, int iColIndex)
        {
            int r = 0;
            double dblSum = 0;
            double dbl = 0;
            try
            {
                for (r = 0; r < dgv.Rows.Count; r++)
                {
                    if (double.TryParse(MyCore.Trim(dgv.Rows[r].Cells[iColIndex].FormattedValue, "0"), out dbl))
                    {
                        dblSum += dbl;
                    }
                }
                return dblSum;
            }
            catch { return 0; }
        }

        /// <summary>
        /// Linear scan of the combo cell's items for the first MyItem whose MyLong equals iMyInt.
        /// Items of other types are skipped, and null is returned if none matches.
        /// </summary>
        public static MyItem GetMyItemFromCollection(DataGridViewComboBoxCell.ObjectCollection oc, long iMyInt)
        {
            for (int i=0; i < oc.Count; i++)
            {
                MyItem mi = oc[i] as MyItem;
                if (mi!=null && mi.MyLong == iMyInt)
                {
                    return mi;
                }
            }
            return null;
        }
        /// <summary>
        /// Finds a screen location for frm just below the cell, or above it when the popup would
        /// pass the owner form's height. Example: a cell at screen Y 500 with height 22 and a
        /// 300-high popup under a 700-high owner gives 822 &gt; 700, so Y becomes 200. A missing
        /// cell, grid or owner form, or any exception, falls back to
        /// RUtility.CenterParentOwnerLocation.
        /// </summary>
        public static Point GetFormLocationRelativeToDataGridViewCell(Form frm, DataGridViewCell dgvcRelativeCell)
        {
            try
            {
                if (dgvcRelativeCell == null || dgvcRelativeCell.DataGridView == null)
                {
                    return RUtility.CenterParentOwnerLocation(frm);
                }
                DataGridView dgv = dgvcRelativeCell.DataGridView;
                Form frmOwner = dgv.FindForm();
                if (frmOwner == null)
                {
                    return RUtility.CenterParentOwnerLocation(frm);
                }
                // With cutOverflow false the full cell rectangle is used. A cell that is not
                // displayed yields an empty rectangle, so its location is the grid's top-left
                // corner.
                Point p = dgv.GetCellDisplayRectangle(dgvcRelativeCell.ColumnIndex, dgvcRelativeCell.RowIndex, false).Location;
                p = dgv.PointToScreen(p);
                if (p.Y + dgvcRelativeCell.Size.Height + frm.Height > frmOwner.Height)
                {
                    p.Y = p.Y - frm.Height;
                }
                else
                {
                    p.Y = p.Y + dgvcRelativeCell.Size.Height;
                }
                // When the popup is wider than the space from p.X to the owner's width, it is
                // either centred on the owner's width or right-aligned to the cell's right edge.
                // Example: owner width 1000, p.X 800, popup 300, cell width 100 gives 200 <= 300
                // and 300 < 800, so X = 800 + 100 - 300 = 600.
                if (frmOwner.Width - p.X <= frm.Width)
                {
                    if (frm.Width > p.X)
                    {
                        int iX = 0;
                        iX = (frmOwner.Width - frm.Width) / 2;
                        p.X = iX;
                        p.Y = p.Y;
                    }
                    else
                    {
                        int iX = 0;
                        iX = p.X + dgvcRelativeCell.Size.Width - frm.Width;
                        p.X = iX;
                        p.Y = p.Y;
                    }
                    
                }
                return p;
            }
            catch 
            {
                return RUtility.CenterParentOwnerLocation(frm);
            }
        }
        /// <summary>
        /// Returns the first row whose cell value, passed through MyCore.Trim, equals
        /// ExactSearchText with case-sensitive ordinal comparison. It returns -1 if no row matches
        /// or an exception occurs before a match.
        /// </summary>
        public static int GetIndexOf(DataGridView dgv, int ColIndex, string ExactSearchText)
        {
            int index = -1;
            try
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (MyCore.Trim(dgv.Rows[i].Cells[ColIndex].Value).Equals(ExactSearchText))
                    {
                        index = i;
                        break;
                    }
                }
            }
            catch { }
            return index;
        }        
    }
}
