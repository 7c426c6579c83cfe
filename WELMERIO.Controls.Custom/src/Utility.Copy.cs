/*
 * Finds the first DataGridView row, at or after a starting row, whose value in one column matches
 * a search string under one of eight match modes. The search walks the rows in collection order
 * and trims the text of each non-null cell. It compares that text with the untrimmed search string
 * and returns as soon as a row matches. Results come back through the integer: a row index on
 * success, -1 when nothing matches, -3 for rejected input or an unknown mode, and -2 when an
 * exception is raised during the walk.
 */
using System;
using System.Windows.Forms;
namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// Holds the search enum and the static search method; it has no instance state.
    /// </summary>
    class Utility
    {
        /// <summary>
        /// The first four modes ignore case; the CaseSensitive variants require the case to match
        /// exactly.
        /// </summary>
        public enum SearchMatchType
        {
            StartsWith,
            EndsWith,
            ContainsIn,
            CompleteMatch,
            StartsWithCaseSensitive,
            EndsWithCaseSensitive,
            ContainsInCaseSensitive,
            CompleteMatchCaseSensitive
        }
        public static int DataGridViewSearch(DataGridView dgv, string searchStr, int ColumeNo, SearchMatchType MatchType, int StartWithRowIndex)
        {
            int result;
            int FoundAtRowIndex = -1;


            // Uses the non-short-circuit operator, so every operand is evaluated. Any one
            // condition being true returns -3 before the loop: an empty grid, a start row past the
            // last row, a column past the last column, or an empty search string. Negative column
            // numbers pass this check.
            if (dgv.Rows.Count < 1 | StartWithRowIndex >= dgv.Rows.Count | ColumeNo >= dgv.Columns.Count | searchStr.Equals(""))
            {
                result = -3;
                return result;

            }

            string CurrentValue = null;


            try
            {
                foreach (DataGridViewRow dgvRow in dgv.Rows)
                {
                    // Rows before the start index and cells holding null are skipped, so a null
                    // cell never matches. A negative start index therefore searches from the first
                    // row.
                    if (dgvRow.Index >= StartWithRowIndex && dgvRow.Cells[ColumeNo].Value != null)
                    {
                        // Only the cell text is trimmed. A cell holding "  Apple " becomes "Apple"
                        // and matches StartsWith with "app", but a search string " app" with a
                        // leading space would not match.
                        CurrentValue = dgvRow.Cells[ColumeNo].Value.ToString().Trim();
                        switch (MatchType)
                        {
                            case SearchMatchType.CompleteMatch:
                                {
                                    if (CurrentValue.Equals(searchStr, StringComparison.OrdinalIgnoreCase))
                                    {
                                        FoundAtRowIndex = dgvRow.Index;
                                        return FoundAtRowIndex;
                                    }
                                    else
                                    {
                                        // continue inside the switch moves the foreach on to the
                                        // next row.
                                        continue;
                                    }
                                }
                            case SearchMatchType.ContainsIn:
                                {
                                    // Lowercases both sides using the current culture, unlike the
                                    // other case-insensitive modes, which use ordinal ignore-case
                                    // comparison.
                                    if (CurrentValue.ToLower().Contains(searchStr.ToLower()))
                                    {
                                        FoundAtRowIndex = dgvRow.Index;
                                        return FoundAtRowIndex;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            case SearchMatchType.EndsWith:
                                {
                                    if (CurrentValue.EndsWith(searchStr, StringComparison.OrdinalIgnoreCase))
                                    {
                                        FoundAtRowIndex = dgvRow.Index;
                                        return FoundAtRowIndex;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            case SearchMatchType.StartsWith:
                                {
                                    if (CurrentValue.StartsWith(searchStr, StringComparison.OrdinalIgnoreCase))
                                    {
                                        FoundAtRowIndex = dgvRow.Index;
                                        return FoundAtRowIndex;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            case SearchMatchType.CompleteMatchCaseSensitive:
                                {
                                    if (CurrentValue.Equals(searchStr))
                                    {
                                        FoundAtRowIndex = dgvRow.Index;
                                        return FoundAtRowIndex;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            case SearchMatchType.ContainsInCaseSensitive:
                                {
                                    if (CurrentValue.Contains(searchStr))
                                    {
                                        FoundAtRowIndex = dgvRow.Index;
                                        return FoundAtRowIndex;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            case SearchMatchType.EndsWithCaseSensitive:
                                {
                                    // EndsWith and StartsWith without a StringComparison compare
                                    // using the current culture, while the Equals and Contains
                                    // cases above compare ordinally.
                                    if (CurrentValue.EndsWith(searchStr))
                                    {
                                        FoundAtRowIndex = dgvRow.Index;
                                        return FoundAtRowIndex;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            case SearchMatchType.StartsWithCaseSensitive:
                                {
                                    if (CurrentValue.StartsWith(searchStr))
                                    {
                                        FoundAtRowIndex = dgvRow.Index;
                                        return FoundAtRowIndex;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            // An unknown mode is only noticed once a row reaches the switch. If no
                            // row at or after the start holds a non-null value, the method returns
                            // -1 instead of -3.
                            default:
                                {
                                    // Selected MatchType unknown
                                    result = -3;
                                    return result;
                                }
                        }
                    }
                }
                // Always -1 here, since every match returns from inside the loop.
                result = FoundAtRowIndex;
            }
            catch (Exception ex)
            {
                // Any exception during the walk, such as a negative column number rejected by the
                // cell lookup, is reported as -2.
                result = -2;
            }

            return result;
        }
    }
}
