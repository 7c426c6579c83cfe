/*
 * Helper routines for grid controls: a text search over one column of a DataGridView that reports
 * a row index or a negative status code, a file-name prompt through an open or save dialog, CSV
 * and XLSX export passed to RUtility, and process launching. The methods share no state and can be
 * called in any order, and each catches its own exceptions, turning them into a return value or an
 * optional message box.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using WELMERIO.Core.RUtil;


namespace WELMERIO.Controls.Custom 
{
    internal class Utility
    {
        #region Enums

        /// <summary>
        /// Match modes for DataGridViewSearch; the first four ignore case, while the CaseSensitive
        /// ones do not.
        /// </summary>
        internal enum SearchMatchType : int
            {
            StartsWith,
            EndsWith,
            ContainsIn,
            CompleteMatch,
            StartsWithCaseSensitive,
            EndsWithCaseSensitive,
            ContainsInCaseSensitive,
            CompleteMatchCaseSensitive,
            }
        #endregion Enums

        #region Global Methods
        /// <summary>
        /// Searches the string in text of selected columne of data grid view
        /// </summary>
        /// <param name="dgv">Data Grid view in which string search to be performed</param>
        /// <param name="searchStr">String to be searced</param>
        /// <param name="ColumeNo">Index of the columne in datagrid view to be searced</param>
        /// <param name="MatchType">Type of match must be performed</param>
        /// <param name="StartWithRowIndex">Starting Index of datagridview rows from which search should start</param>
        /// <returns>Row index of the row in which matched string was found.
        /// Returnsn -1 if string not found, -2 if exception handled, -3 if invalid conditions,
        /// 
        /// </returns>
        internal static int DataGridViewSearch(DataGridView dgv, string searchStr, int ColumeNo, SearchMatchType MatchType, int StartWithRowIndex)
        {
            // Stays -1 unless a row matches, so a scan that reaches the end returns not found.
            int foundRowIndex = -1;

            //check for valid conditions first
            if ((dgv.Rows.Count < 1) | (StartWithRowIndex >= dgv.Rows.Count) | (ColumeNo >= dgv.Columns.Count) | (searchStr.Equals("")))
                return -3;

            string searchTxt = null;
            try
            {
                // Rows are visited in index order and the loop breaks on the first match, so the
                // lowest matching index at or after StartWithRowIndex wins; for example, with
                // StartWithRowIndex 3, rows 0 to 2 are skipped even if they match.
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (row.Index >= StartWithRowIndex)
                    {
                        // Cells with a null value are passed over rather than matched.
                        if (row.Cells[ColumeNo].Value != null)
                        {
                            // The cell text is trimmed but searchStr is not, so a cell holding "
                            // Abc " becomes "Abc" and matches StartsWith "ab" but not StartsWith "
                            // ab".
                            searchTxt = row.Cells[ColumeNo].Value.ToString().Trim();
                            #region Search Modes
                            if (MatchType == SearchMatchType.CompleteMatch)
                            {
                                if (searchTxt.Equals(searchStr, StringComparison.OrdinalIgnoreCase))
                                {
                                    foundRowIndex = row.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.ContainsIn)
                            {
                                // Case is ignored here by lowering both strings with the current
                                // culture, unlike the ordinal ignore-case comparisons of the other
                                // modes.
                                if (searchTxt.ToLower().Contains(searchStr.ToLower()))
                                {
                                    foundRowIndex = row.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.EndsWith)
                            {
                                if (searchTxt.EndsWith(searchStr, StringComparison.OrdinalIgnoreCase))
                                {
                                    foundRowIndex = row.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.StartsWith)
                            {
                                if (searchTxt.StartsWith(searchStr, StringComparison.OrdinalIgnoreCase))
                                {
                                    foundRowIndex = row.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.CompleteMatchCaseSensitive)
                            {
                                // Default string equality compares ordinally, so "Abc" does not
                                // match "abc".
                                if (searchTxt.Equals(searchStr))
                                {
                                    foundRowIndex = row.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.ContainsInCaseSensitive)
                            {
                                if (searchTxt.Contains(searchStr))
                                {
                                    foundRowIndex = row.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.EndsWithCaseSensitive)
                            {
                                // EndsWith and StartsWith without a comparison argument use the
                                // current culture with case, so their results can differ from the
                                // ordinal comparisons above.
                                if (searchTxt.EndsWith(searchStr))
                                {
                                    foundRowIndex = row.Index;
                                    break;
                                }
                            }
                            else if (MatchType == SearchMatchType.StartsWithCaseSensitive)
                            {
                                if (searchTxt.StartsWith(searchStr))
                                {
                                    foundRowIndex = row.Index;
                                    break;
                                }
                            }
                            else
                                return -3;

                            #endregion

                        }
                    }

                }



                return foundRowIndex;
            }
            catch
            {
                // Any exception during the scan, for example from a column index below zero, is
                // reported as -2 instead of propagating.
                return -2;
            }


        }

        /// <summary>
        /// Shows a save dialog when bolUseSaveDialog is true, otherwise an open dialog, and returns
        /// the chosen path; cancelling or any exception yields an empty string, so callers test for
        /// empty rather than null.
        /// </summary>
        internal static string GetFileNameFromUser(string sDialogTitle, string sFilter, bool bolUseSaveDialog)
        {

            try
            {
                FileDialog objFileDialog;
                if (bolUseSaveDialog)
                    objFileDialog = new SaveFileDialog();
                else
                    objFileDialog = new OpenFileDialog();

                // sFilter uses the FileDialog filter syntax of description and pattern pairs
                // separated by bars; an invalid filter throws here and ends in the empty result.
                objFileDialog.Filter = sFilter;
                objFileDialog.Title = sDialogTitle;

                if (objFileDialog.ShowDialog() == DialogResult.OK)
                    return objFileDialog.FileName;
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// Thin wrapper that hands the grid and target file to RUtility and passes its success flag
        /// back unchanged.
        /// </summary>
        internal static bool ExportDGVToCSVFile(DataGridView dgv, string sCSVFileName)
        {
            return RUtility.ExportGridDataToCSVFile(dgv, sCSVFileName);
        }

        internal static bool ExportDGVToXLSXFile(DataGridView dgv, string sWorksheetName, string sXLSXFileName)
        {
            return RUtility.ExportGridDataToXLSXFile(dgv, sWorksheetName, sXLSXFileName);
        }

        /// <summary>
        /// Starts a process from sFileToExecute and returns without waiting for it to exit;
        /// bolUseOS sets UseShellExecute, which lets a document open in its associated program when
        /// true.
        /// </summary>
        internal static void ExecuteFile(string sFileToExecute, string sArgument, bool bolUseOS,
                                                    string sWorkingDirectory, bool bolShowErrorDialog,
                                                    ProcessWindowStyle pwsWindowStyle)
        {
            try
            {
                ProcessStartInfo psiToExecute = new ProcessStartInfo()
                {
                    FileName = sFileToExecute,
                    Arguments = sArgument,
                    UseShellExecute = bolUseOS,
                    WorkingDirectory = sWorkingDirectory,
                    ErrorDialog = false,
                    WindowStyle = pwsWindowStyle,
                };

                Process procToExecute = new Process();
                procToExecute.StartInfo = psiToExecute;
                procToExecute.Start();
            }
            catch (Exception ex)
            {
                // Start failures, such as a missing file, are swallowed silently unless
                // bolShowErrorDialog asks for a message box with the exception text.
                if(bolShowErrorDialog)
                    MessageBox.Show(ex.Message, "Error");
            }


        }
        #endregion Global Methods
  

    }
}
