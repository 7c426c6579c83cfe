/*
 * Static helpers for a Windows Forms application: exporting a DataTable or the visible cells of a
 * DataGridView to CSV or XLSX, turning loosely typed date text into dates or month/year values,
 * building random strings and colours, starting external processes, and placing forms and controls
 * on screen. Both grid exports follow the same steps: collect the visible columns in display
 * order, skip the new-row placeholder, take each cell's FormattedValue, and pump the message loop
 * every thousand rows. The date helpers fill missing parts from today's date, and where they catch
 * errors they return DBNull or null instead. One Random instance and one colour-name list are
 * shared by the random helpers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using ClosedXML.Excel;
using System.Drawing;

namespace WELMERIO.Core.RUtil
{

    /// <summary>
    /// RUtility: A static (shared) class that provides some useful methods that used
    /// in many applications. Message boxes used whereever necessary.
    /// </summary>
    public static class RUtility
    {
        #region Properties

        /// <summary>
        /// To avoid misuse of the DLL by other propritary forms.
        /// </summary>
        public static  string GetAppKey(bool RtnsKey)
        {
            // Returns one of two fixed strings that differ only in letter case; the flag is the
            // only input.
            if (RtnsKey == true)
            {
                return "DevTeam" + '@' + "Mail" + '.' + "Example";
            }
            else
            {
                return "devteam" + '@' + "mail" + '.' + "example";
            }
        }

        #endregion

        /// <summary>
        /// Writes every row of the table, optionally preceded by a header line, with every field
        /// quoted, comma-separated and one row per line.
        /// </summary>
        public static void ExportDataTableToCSVFile(DataTable dtData, string sCSVFileName, bool bolIncludeHeader)
        {
            StreamWriter sw = null;
            try
            {
                // Opens the file with StreamWriter defaults, replacing any existing file; there is
                // no catch, so open or write errors reach the caller after the finally closes the
                // writer.
                sw = new StreamWriter(sCSVFileName);

                //headers    
                if (bolIncludeHeader)
                {
                    // Column names go through the same QuoteValue as the data, so a header
                    // containing a comma or quote stays one field.
                    var headerText = from column in dtData.Columns.OfType<DataColumn>()
                                     select QuoteValue(column.ColumnName);
                    sw.WriteLine(String.Join(",", headerText.ToArray()));
                }

                IEnumerable<string> fieldValues = null;
                foreach (DataRow dr in dtData.Rows)
                {
                    // ItemArray yields values in column order, matching the header; each value
                    // goes through ToString, so a DBNull cell is written as an empty quoted field
                    // "".
                    fieldValues = dr.ItemArray.Select(o => QuoteValue(o.ToString()));
                    sw.WriteLine(String.Join(",", fieldValues.ToArray()));
                }
                sw.Flush();
            }
            finally
            {
                if (sw != null)
                {
                    try
                    {
                        // Close errors are swallowed so they cannot replace an exception already
                        // leaving the try block.
                        sw.Close();
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Always wraps the value in quotes and doubles inner quotes, e.g. ab"c becomes "ab""c"; a
        /// null value would throw on Replace.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return String.Concat("\"",
            value.Replace("\"", "\"\""), "\"");
        }

        /// <summary>
        /// Export the visible columns of the grid to a CSV file.
        /// </summary>
        /// <param name="dgv">The grid from which user wants to export data to CSV file</param>
        /// <param name="sCSVFileName">Filename of the CSV(include path in it if you want)</param>
        public static bool ExportGridDataToCSVFile(DataGridView dgv, string sCSVFileName)
        {
            System.IO.StreamWriter sw = null;

            try
            {
                string sFieldValue;
                DataGridViewColumnCollection cols = dgv.Columns;
                // Returning here, before the writer exists, means a grid with no visible columns
                // produces no file and reports false.
                int iVisibleColCount = cols.GetColumnCount(DataGridViewElementStates.Visible);
                if (iVisibleColCount == 0)
                {
                    return false;
                }

                // Populate arrary of visible columns' indices
                int iIndex;
                int[] iarrColumns = new int[iVisibleColCount];
                // GetFirstColumn and GetNextColumn walk columns in display order, so the file's
                // column order matches what the user sees even after columns were reordered.
                DataGridViewColumn col = cols.GetFirstColumn
                             (DataGridViewElementStates.Visible,
                             DataGridViewElementStates.None);
                iIndex = 0;
                while (col != null)
                {
                    // Each slot keeps the column's Index in dgv.Columns, so later cell lookups use
                    // that index while output follows display order.
                    iarrColumns[iIndex++] = col.Index;
                    col = cols.GetNextColumn(col, DataGridViewElementStates.Visible,
                             DataGridViewElementStates.None);
                }

                // First Row of the file will contain the column names
                sw = new StreamWriter(sCSVFileName);
                iIndex = 0;
                while (iIndex < iVisibleColCount)
                {
                    // Every header, including the last, is followed by a comma; data rows use the
                    // same pattern, so fields stay aligned with their headers.
                    sw.Write(GetFormattedFieldValueForCSVFile(
                        dgv.Columns[iarrColumns[iIndex]].HeaderText) + ',');
                    iIndex++;
                }
                sw.WriteLine();

                // Populate the file with the DataGridView data
                for (int i = 0; (i <= (dgv.Rows.Count - 1)); i++)
                {
                    // The placeholder row for new entries holds no data and is left out.
                    if (dgv.Rows[i].IsNewRow)
                    {
                        continue;
                    }
                    iIndex = 0;
                    while (iIndex < iVisibleColCount)
                    {
                        // FormattedValue gives the text as displayed, with the cell's formatting
                        // applied, rather than the underlying value.
                        sFieldValue = GetFormattedFieldValueForCSVFile(
                            dgv.Rows[i].Cells[iarrColumns[iIndex]].FormattedValue) + ',';

                        sw.Write(sFieldValue);
                        iIndex++;
                    }
                    sw.WriteLine();

                    // To free up the processor for a while
                    if ((i % 1000) == 0)
                    {
                        // Runs at rows 0, 1000, 2000 and so on, letting pending UI messages be
                        // processed during a long export.
                        Application.DoEvents();
                    }
                }

                return true;
            }
            catch
            {
                // Any failure, such as a locked file or a bad path, comes back only as false;
                // anything already written stays in the file.
                return false;
            }
            finally
            {
                if (sw != null)
                {
                    try
                    {
                        sw.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// To export data from a data grid to a XLSX file and honor the grid columns visibility.
        /// </summary>
        /// <param name="dgv">The grid data (to be exported) reside</param>
        /// <param name="sWorksheetName">Workseet name you wish to set for the worksheet</param>
        /// <param name="sXLSXFileName">XLSX file name (include path if you want)</param>
        public static bool ExportGridDataToXLSXFile(DataGridView dgv, string sWorksheetName, string sXLSXFileName)
        {
            try
            {
                string sColName;
                DataGridViewColumnCollection cols = dgv.Columns;
                int iVisibleColCount = cols.GetColumnCount(DataGridViewElementStates.Visible);
                if (iVisibleColCount == 0)
                {
                    return false;
                }

                // Populate arrary of visible columns' indices
                int iIndex;
                int[] iarrColumns = new int[iVisibleColCount];
                DataGridViewColumn col =
                    cols.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                iIndex = 0;
                while (col != null)
                {
                    iarrColumns[iIndex++] = col.Index;
                    col = cols.GetNextColumn(col, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                }

                // First row will contain the column names
                DataTable dt = new DataTable(sWorksheetName);
                // The DataTable takes its name from sWorksheetName, and the workbook receives that
                // name along with the data when the table is added below.
                iIndex = 0;
                while (iIndex < iVisibleColCount)
                {
                    sColName = dgv.Columns[iarrColumns[iIndex]].HeaderText;
                    // DataTable column names must be unique, so a repeated header gets a random
                    // three-digit suffix, e.g. a second "Name" becomes something like "Name_042".
                    if (dt.Columns.Contains(sColName))
                    {
                        sColName += "_" + GetRandomNumberString(3);
                    }
                    // Adding by name alone creates a string column, so every exported cell is
                    // stored as text.
                    dt.Columns.Add(sColName);
                    iIndex++;
                }

                // Populate rows
                for (int i = 0; (i <= (dgv.Rows.Count - 1)); i++)
                {
                    if (dgv.Rows[i].IsNewRow)
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();
                    iIndex = 0;
                    while (iIndex < iVisibleColCount)
                    {
                        // Position iIndex in the DataTable was created for the grid column at
                        // iarrColumns[iIndex], so each value lands under its own header.
                        dr[iIndex] = dgv.Rows[i].Cells[iarrColumns[iIndex]].FormattedValue;
                        iIndex++;
                    }
                    dt.Rows.Add(dr);

                    // To free up the processor for a while
                    if ((i % 1000) == 0)
                    {
                        Application.DoEvents();
                    }
                }

                // The workbook is disposed after saving; SaveAs writes the whole file in one step,
                // so a failure before it leaves no new file.
                using (var wb = new XLWorkbook())
                {
                    // The document's author property is set to the running application's company
                    // name.
                    wb.Author = Application.CompanyName;
                    wb.Worksheets.Add(dt);
                    wb.SaveAs(sXLSXFileName);
                }

                return true;
            }
            catch
            {
                // Any failure, including a save error, is reported only as false.
                return false;
            }
        }

        /// <summary>
        /// Formats one CSV field: trims it and quotes it only when it is empty, contains a line
        /// break or a comma, or contains a quote.
        /// </summary>
        private static string GetFormattedFieldValueForCSVFile(object oFieldValue)
        {
            string sRtnFieldValue;

            if (oFieldValue == null)
            {
                sRtnFieldValue = "";
            }
            else
            {
                sRtnFieldValue = oFieldValue.ToString().Trim();
            }

            Boolean bolInclude = false;

            // Because the value was trimmed first, an all-blank value also counts as empty and is
            // written as "".
            if (sRtnFieldValue.Length == 0)
            {
                bolInclude = true;
            }
            else if (sRtnFieldValue.Contains(System.Environment.NewLine))
            {
                bolInclude = true;
            }
            else if (sRtnFieldValue.Contains(","))
            {
                bolInclude = true;
            }

            // This check runs whatever the branches above decided; quotes are doubled before
            // wrapping, e.g. say "hi" becomes "say ""hi""".
            if (sRtnFieldValue.Contains("\""))
            {
                bolInclude = true;
                sRtnFieldValue = sRtnFieldValue.Replace("\"", "\"\"");
            }

            if (bolInclude)
            {
                sRtnFieldValue = String.Format("\"{0}\"", sRtnFieldValue);
            }

            return sRtnFieldValue;
        }

        /// <summary>
        /// Escapes a value for use in a query: the special characters %, *, [ and ] are 
        /// escaped by surrounding them with square brackets and single quotes are doubled.
        /// </summary>
        /// <param name="value">The string value to escape</param>
        public static string GetEscaped(string value)
        {
            // A null value throws here when Length is read; an empty value returns an empty
            // string.
            StringBuilder sbInStringValue = new StringBuilder(value.Length);
            char charFromSource;

            for (int i = 0; (i <= (value.Length - 1)); i++)
            {
                charFromSource = value[i];

                // Examples: 50% becomes 50[%], a[b] becomes a[[]b[]] and O'Brien becomes O''Brien.
                switch (charFromSource)
                {
                    case '%':
                    case '*':
                    case '[':
                    case ']':
                        sbInStringValue.Append('[').Append(charFromSource).Append(']');
                        break;
                    case '\'':
                        sbInStringValue.Append("''");
                        break;
                    default:
                        sbInStringValue.Append(charFromSource);
                        break;
                }
            }

            // Finally return a string instead of string builder type
            return sbInStringValue.ToString();
        }

        /// <summary>
        /// The string is in the format of MM/YY or M/YY like that.
        /// </summary>
        public static object GetMMYYFormattedDate(string s)
        {
            // Returns either a string formatted MM/yy or null, boxed as object; any exception
            // raised inside, including a DateTime constructor rejecting a value, also ends in
            // null.
            try
            {
                // Separators are normalised to '/', so "07-25", "07.25" and "07 / 25" all become
                // "07/25".
                s = s.Replace(" ", "");
                s = s.Replace('-', '/');
                s = s.Replace('.', '/');
                s = s.Replace('\\', '/');
                int iLen = s.Length;
                int iNum, iCurrYear = DateTime.Today.Year;
                DateTime dte;

                if (iLen == 0)
                {
                    return null;
                }

                // Six or more characters may be a full date; TryParse uses the current culture,
                // and on success only month and year are kept.
                if (iLen >= 6)
                {
                    if (DateTime.TryParse(s, out dte))
                    {
                        return dte.ToString("MM/yy");
                    }
                }

                // With no slash, or a slash at position 0, the whole text is taken as a month in
                // the current year, e.g. "7" gives month 07 of this year; "/5" fails the number
                // parse and gives null.
                iLen = s.IndexOf('/');
                if (iLen <= 0)
                {
                    if (int.TryParse(s, out iNum) && iNum >= 0 && iNum <= 12)
                    {
                        dte = new DateTime(iCurrYear, iNum, 1);
                        return dte.ToString("MM/yy");
                    }

                    return null;
                }

                // The text before the first slash is the month; any number from 0 to 12 passes
                // this check.
                string sMM = s.Substring(0, iLen);
                if (int.TryParse(sMM, out iNum) && iNum >= 0 && iNum <= 12)
                {
                    sMM = s.Substring(iLen + 1);
                    // Short years borrow leading digits from the current year; in 2024, "25"
                    // becomes 2025 and "7" becomes 2027, while a four-digit year is used as is.
                    if (sMM.Length == 2)
                    {
                        sMM = iCurrYear.ToString().Substring(0, 2) + sMM;
                    }
                    else if (sMM.Length == 1)
                    {
                        sMM = iCurrYear.ToString().Substring(0, 3) + sMM;
                    }
                    // Only years 2000 to 2999 are accepted, so "1/1999" gives null.
                    if (int.TryParse(sMM, out iCurrYear) &&
                        iCurrYear >= 2000 && iCurrYear <= 2999)
                    {
                        dte = new DateTime(iCurrYear, iNum, 1);
                        return dte.ToString("MM/yy");
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// When passed in value is a valid date, it'll return DateTime(date)
        /// else it'll return a DBNull.Value.  The value contains/doesn't 
        /// preserve its time part. 
        /// </summary>
        /// <param name="oDBNullableDateTime">Value to insert which is DBNullable</param>
        public static object GetDBNullOrDateTime(object oDBNullableDateTime)
        {
            // Keeps the time part unchanged by passing NoUpdate.
            return GetDBNullOrDateTime(oDBNullableDateTime, TimeUpdate.NoUpdate);
        }

        public static object GetDBNullOrDateTime(object oDBNullableDateTime, TimeUpdate timeUpdate)
        {
            // Both null and DBNull yield DBNull; any other value goes to ToDateTime, whose
            // conversion errors reach the caller.
            if (oDBNullableDateTime == null)
            {
                return DBNull.Value;
            }
            else if (oDBNullableDateTime == DBNull.Value)
            {
                return oDBNullableDateTime;
            }

            return RUtility.ToDateTime(oDBNullableDateTime, timeUpdate);
        }

        public static object GetDBNullOrDateFromMMYYDate(object oDBNullableDateTime)
        {
            if (oDBNullableDateTime == null)
            {
                return DBNull.Value;
            }
            else if (oDBNullableDateTime == DBNull.Value)
            {
                return oDBNullableDateTime;
            }

            // The value must be a string; any other type throws InvalidCastException.
            string sValToConvert = (string)oDBNullableDateTime;

            int iPos = sValToConvert.Length;

            // == > We are in June, 2008.  But the user enters 07/17/08
            // So, it won't be ToDateTime (MMDDYY format).  Try converting
            // as MMYY format.
            DateTime dteFullDate;
            // A full date that parses is returned exactly as parsed, not moved to the month's last
            // day.
            if (iPos >= 6)
            {
                if (DateTime.TryParse(sValToConvert, out dteFullDate))
                {
                    return dteFullDate;
                }
            }

            // If "/" is not present or it's at the begining or it's at the end, return as null
            iPos = sValToConvert.IndexOf('/');
            // Needs a slash after position 0 and at least four characters, so "3/5" gives DBNull
            // while "3/25" continues.
            if (iPos <= 0 || sValToConvert.Length < 4)
            {
                return DBNull.Value;
            }

            // If "MM" is not a valid number of between 1 and 12 (or +inclusive), return as null
            // === We are not checking the length here... There may be code "3" which means 03.
            int iMM;
            if (!int.TryParse(sValToConvert.Substring(0, iPos), out iMM) || iMM < 1 || iMM > 12)
            {
                return DBNull.Value;
            }

            // If not no problem.  So, store MM
            int iYY;

            // Find the YY
            sValToConvert = sValToConvert.Substring(iPos + 1);
            iYY = DateTime.Today.Year;
            if (sValToConvert.Length == 2)
            {
                // Same year completion as GetMMYYFormattedDate: in 2024, "25" becomes 2025 and "5"
                // becomes 2025.
                sValToConvert = iYY.ToString().Substring(0, 2) + sValToConvert;
            }
            else if (sValToConvert.Length == 1)
            {
                sValToConvert = iYY.ToString().Substring(0, 3) + sValToConvert;
            }

            if (!int.TryParse(sValToConvert, out iYY) || iYY < 2000 || iYY > 2999)
            {
                return DBNull.Value;
            }

            // Max month is 12.  So, add '1' to the iMM, subract 1 day from 1st day of the next month
            // we'll get the last day of the month.
            if (iMM < 12)
            {
                iMM++;
            }
            else
            {
                iMM = 1;
                iYY++;
            }

            // Returns the last day of the month: "2/24" sets 2024-03-01 and steps back to
            // 2024-02-29; "12/25" rolls to 2026-01-01 and steps back to 2025-12-31.
            return (new DateTime(iYY, iMM, 1)).AddDays(-1);
        }

        /// <summary>
        /// Extension method that always returns a date, falling back to today; text that does not
        /// parse is read as day first, then month, in the current year.
        /// </summary>
        public static DateTime GetValidDate(this string sDateToValidate)
        {
            DateTime dte = DateTime.Today;

            try
            {
                // The raw text is parsed with the current culture before separators are
                // normalised; dte holds the parsed value only when this succeeds.
                bool bolDateIsOK = DateTime.TryParse(sDateToValidate, out dte);
                sDateToValidate = sDateToValidate.Replace(" ", "");
                sDateToValidate = sDateToValidate.Replace('-', '/');
                sDateToValidate = sDateToValidate.Replace('.', '/');
                sDateToValidate = sDateToValidate.Replace('\\', '/');
                int iLoc;
                int iNum = 0;

                // If date is ok simply return
                if (bolDateIsOK)
                {
                    // if day present is between 1 to 12, it may need to be reveresed
                    iLoc = sDateToValidate.IndexOf('/');
                    // When the parsed day is 12 or less and the first number typed differs from
                    // it, day and month are swapped; e.g. a month-first culture reads "05/03/2024"
                    // as 3 May, 5 differs from 3, so the result becomes 5 March.
                    if (dte.Day <= 12 && int.TryParse(sDateToValidate.Substring(0, iLoc), out iNum))
                    {
                        if (iNum != dte.Day)
                        {
                            try
                            {
                                dte = new DateTime(dte.Year, dte.Day, dte.Month);
                            }
                            catch { /*Do nothiong... leave it as is*/ }
                        }
                    }

                    return dte;
                }

                int iDD, iMM = 0;

                // Resetting the date
                dte = DateTime.Today;
                // Unparsed text starts from today's day and month, and only the parts that parse
                // replace them.
                iDD = dte.Day;
                iMM = dte.Month;

                // Try to correct the date format
                if (sDateToValidate.Length == 0)
                {
                    // Empty or all-blank input returns today.
                    return dte;
                }

                iLoc = sDateToValidate.IndexOf('/');
                // Without a slash the whole text is the day of the current month, e.g. "20" gives
                // the 20th; text that is not a number keeps today's day.
                if (iLoc < 0)
                {
                    if (!int.TryParse(sDateToValidate, out iDD))
                    {
                        iDD = dte.Day;
                    }

                    // An impossible date such as day 31 in a 30-day month makes the constructor
                    // throw, and the catch leaves today.
                    if (iMM >= 1 && iMM <= 12 && iDD >= 1 && iDD <= 31)
                    {
                        try
                        {
                            dte = new DateTime(dte.Year, iMM, iDD);
                        }
                        catch { /*Do nothiong... leave it as is*/ }
                    }
                }
                else if (iLoc == 1 || iLoc == 2)
                {
                    // A slash at position 1 or 2 means a one- or two-digit day comes first, as in
                    // "5/8" or "15/08/25"; a slash anywhere else leaves today.
                    if (!int.TryParse(sDateToValidate.Substring(0, iLoc), out iDD))
                    {
                        iDD = dte.Day;
                    }
                    else
                    {
                        // The month runs to the end of the text or to a second slash at most two
                        // characters later, so "15/08/25" reads month 08; any year after it is
                        // never read, and a second slash further away keeps the current month.
                        iNum = sDateToValidate.IndexOf('/', iLoc + 1);
                        if (iNum < 0)
                        {
                            if (!int.TryParse(sDateToValidate.Substring(iLoc + 1), out iMM))
                            {
                                iMM = dte.Month;
                            }
                        }
                        else if (iNum > iLoc && iNum <= (iLoc + 3))
                        {
                            if (!int.TryParse(sDateToValidate.Substring(iLoc + 1, (iNum - iLoc - 1)), out iMM))
                            {
                                iMM = dte.Month;
                            }
                        }

                        // E.g. "15/8" gives 15 August of the current year; a day or month out of
                        // range keeps today.
                        if (iMM >= 1 && iMM <= 12 && iDD >= 1 && iDD <= 31)
                        {
                            try
                            {
                                dte = new DateTime(dte.Year, iMM, iDD);
                            }
                            catch { /*Do nothiong... leave it as is*/ }
                        }
                    }
                }
            }
            catch { }

            return dte;
        }

        /// <summary>
        /// Keeps the time part unchanged by passing NoUpdate.
        /// </summary>
        public static DateTime ToDateTime(object oDateTime)
        {
            return RUtility.ToDateTime(oDateTime, TimeUpdate.NoUpdate);
        }

        public static DateTime ToDateTime(object oDateTime, TimeUpdate timeUpdate)
        {
            // Strings are parsed with the application's current culture and throw FormatException
            // when invalid; a DateTime passes through unchanged and null gives DateTime.MinValue.
            DateTime dte = Convert.ToDateTime(oDateTime, Application.CurrentCulture);

            // UpdateToCurrent keeps the date and puts in the present clock time; UpdateToZero sets
            // midnight; NoUpdate returns the converted value.
            if (timeUpdate == TimeUpdate.UpdateToCurrent)
            {
                return RUtility.GetUpdatedCurrentTime(dte);
            }
            else if (timeUpdate == TimeUpdate.UpdateToZero)
            {
                return RUtility.GetUpdatedZeroTime(dte);
            }

            return dte;
        }

        public static DateTime GetUpdatedCurrentTime(this DateTime dteDate)
        {
            // Takes the current hour, minute and second; milliseconds become zero.
            return new DateTime(dteDate.Year, dteDate.Month, dteDate.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        }

        public static DateTime GetUpdatedZeroTime(DateTime dteDate)
        {
            // Keeps year, month and day and sets the time to midnight.
            return new DateTime(dteDate.Year, dteDate.Month, dteDate.Day, 0, 0, 0, 0);
        }

        public static string GetRandomAlphaString(int size)
        {
            // Draws from the shared _rand; a size of 0 gives an empty string.
            char[] ca = new char[size];
            string _allowedChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            for (int i = 0; i < size; i++)
            {
                // Next(26) returns 0 to 25, so every letter A to Z can be chosen.
                ca[i] = _allowedChars[_rand.Next(26)];
            }

            return new string(ca);
        }

        public static string GetRandomNumberString(int size)
        {
            char[] ca = new char[size];
            string _allowedChars = "0123456789";

            for (int i = 0; i < size; i++)
            {
                // Each position is an independent digit, so leading zeros are kept, e.g. "042".
                ca[i] = _allowedChars[_rand.Next(10)];
            }

            return new string(ca);
        }

        public static Color GetRandomFavoriteColor()
        {
            // Picks an index uniformly from the list and turns that name into a Color through
            // Color.FromName.
            return Color.FromName(_sarrMyFavColorNames[_rand.Next(_sarrMyFavColorNames.Length)]);
        }

        /// <summary>
        /// Starts the program and blocks until it exits, returning its exit code; any failure
        /// returns -1, with a message box only when bolShowErrorDialog is true.
        /// </summary>
        public static int ExecuteProcess(string sFileToExecute, string sArgument, bool bolUseOS, string sWorkingDirectory, bool bolShowErrorDialog)
        {
            try
            {
                Process pro = new Process();
                pro.StartInfo.FileName = sFileToExecute;
                pro.StartInfo.Arguments = sArgument;
                pro.StartInfo.UseShellExecute = bolUseOS;
                pro.StartInfo.WorkingDirectory = sWorkingDirectory;
                // The system's own error dialog is turned off, so errors surface only through the
                // message boxes below.
                pro.StartInfo.ErrorDialog = false;
                pro.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                pro.Start();
                // The calling thread waits here, so when called from the UI thread the interface
                // stops responding until the process ends.
                pro.WaitForExit();
                return pro.ExitCode;
            }
            catch (System.ComponentModel.Win32Exception Win32E)
            {
                // This occurs when user tries to open a folder which he doesn't have privileges
                // and invokes the uac hence, the user clicks on 'no' of uac
                if (Win32E.NativeErrorCode != 1223)
                {
                    if (bolShowErrorDialog)
                    {
                        MessageBox.Show(Win32E.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The cancelled-elevation case returns the same -1 as other Win32 failures, just
                // without a message.
                return -1;
            }
            catch (Exception E)
            {
                if (bolShowErrorDialog)
                {
                    MessageBox.Show(E.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return -1;
            }
        }

        public static void ExecuteProcess(string sFileToExecute, string sArgument, bool bolUseOS, string sWorkingDirectory,
                bool bolShowErrorDialog, ProcessWindowStyle pwsWindowStyle)
        {
            Process pro;
            // Delegates to the overload below and discards the Process it hands back.
            ExecuteProcess(sFileToExecute, sArgument, bolUseOS, sWorkingDirectory, bolShowErrorDialog,
                                pwsWindowStyle, out pro);
        }

        public static void ExecuteProcess(string sFileToExecute, string sArgument, bool bolUseOS, string sWorkingDirectory,
            bool bolShowErrorDialog, ProcessWindowStyle pwsWindowStyle, out Process pro)
        {
            // pro is assigned before Start, so if Start fails the caller receives a Process that
            // never started, or null if construction itself failed.
            pro = null;
            try
            {
                pro = new Process();
                pro.StartInfo.FileName = sFileToExecute;
                pro.StartInfo.Arguments = sArgument;
                pro.StartInfo.UseShellExecute = bolUseOS;
                pro.StartInfo.WorkingDirectory = sWorkingDirectory;
                pro.StartInfo.ErrorDialog = false;
                pro.StartInfo.WindowStyle = pwsWindowStyle;

                // Returns as soon as the process has started, without waiting for it or reading
                // its exit code.
                pro.Start();
            }
            catch (Exception E)
            {
                if (bolShowErrorDialog)
                {
                    MessageBox.Show(E.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Will return a point object of where x=0,y=0 in the screen for the given child control as parameters
        /// </summary>
        public static Point GetControlAbsolutePointToScreen(Control ctrl)
        {
            // A null control or one with no parent gives Point(0, 0).
            if (ctrl == null || ctrl.Parent == null)
            {
                return new Point();
            }

            Form frmParent = ctrl.FindForm();
            Point pnt = ctrl.Location;

            // We go up in heirarchy until the parent control is the form itself
            while (ctrl.Parent != frmParent)
            {
                // Each Location is relative to its parent, so adding parent offsets moves up one
                // level at a time; a button at (10,10) in a panel at (20,30) gives (30,40) on the
                // form.
                pnt.Offset(ctrl.Parent.Location);
                ctrl = ctrl.Parent;
            }

            // The summed offset is in the form's client coordinates, which PointToScreen turns
            // into screen coordinates.
            return frmParent.PointToScreen(pnt);
        }

        /// <summary>
        /// Centres the form on its parent, otherwise on its owner, otherwise on its screen's
        /// working area; the first two results are relative to that container's client area, and
        /// only the screen case is in screen coordinates.
        /// </summary>
        public static Point CenterParentOwnerLocation(Form frm)
        {
            Point pntLoc = new Point(0, 0);

            try
            {
                if (frm == null)
                {
                    return pntLoc;
                }

                if (frm.Parent != null)
                {
                    Control ctrlParent = frm.Parent;
                    // A form larger than its container gets a negative coordinate on that axis.
                    pntLoc = new Point((ctrlParent.ClientSize.Width - frm.Width) / 2, (ctrlParent.ClientSize.Height - frm.Height) / 2);
                }
                else if (frm.Owner != null)
                {
                    Form frmOwner = frm.Owner;
                    pntLoc = new Point((frmOwner.ClientSize.Width - frm.Width) / 2, (frmOwner.ClientSize.Height - frm.Height) / 2);
                }
                else
                {
                    Rectangle rectWorkingArea = Screen.GetWorkingArea(frm);
                    // E.g. a 1920x1040 working area at (0,0) and an 800x600 form give (560,220);
                    // the Offset then moves the point onto screens whose working area does not
                    // start at the origin.
                    pntLoc = new Point((rectWorkingArea.Width - frm.Width) / 2, (rectWorkingArea.Height - frm.Height) / 2);
                    pntLoc.Offset(rectWorkingArea.Location);
                }
            }
            catch
            {
                //Suppress exception
            }

            return pntLoc;
        }

        /// <summary>
        /// Shows a save or open dialog and returns the chosen path, or an empty string when the
        /// user cancels or an exception occurs.
        /// </summary>
        public static string GetFileNameFromUser(string sDialogTitle, string sFilter, bool bolUseSaveDialog)
        {
            try
            {
                FileDialog fDialog;

                if (bolUseSaveDialog)
                {
                    fDialog = new SaveFileDialog();
                }
                else
                {
                    fDialog = new OpenFileDialog();
                }

                fDialog.Filter = sFilter;
                fDialog.Title = sDialogTitle;
                if (fDialog.ShowDialog() == DialogResult.OK)
                {
                    return fDialog.FileName;
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        #region Local Vars

        /// <summary>
        /// Names passed to Color.FromName by GetRandomFavoriteColor, which chooses among them by
        /// index.
        /// </summary>
        private static string[] _sarrMyFavColorNames = {"AntiqueWhite",
                                                        "Aquamarine",
                                                        "Azure",
                                                        "Beige",
                                                        "Bisque",
                                                        "BlanchedAlmond",
                                                        "Cornsilk",
                                                        "FloralWhite",
                                                        "Gainsboro",
                                                        "GhostWhite",
                                                        "Honeydew",
                                                        "Ivory",
                                                        "Khaki",
                                                        "Lavender",
                                                        "LavenderBlush",
                                                        "LemonChiffon",
                                                        "LightCyan",
                                                        "LightPink",
                                                        "LightSkyBlue",
                                                        "LightSteelBlue",
                                                        "LightYellow",
                                                        "Linen",
                                                        "MediumTurquoise",
                                                        "MintCream",
                                                        "MistyRose",
                                                        "Moccasin",
                                                        "NavajoWhite",
                                                        "PaleGoldenrod",
                                                        "PaleGreen",
                                                        "PaleTurquoise",
                                                        "PapayaWhip",
                                                        "PapayaWhip",
                                                        "PeachPuff",
                                                        "Pink",
                                                        "PowderBlue",
                                                        "Plum",
                                                        "PowderBlue",
                                                        "Seashell",
                                                        "SkyBlue",
                                                        "WhiteSmoke",
                                                        "YellowGreen" };
        /// <summary>
        /// The seed is the current tick count cast to int; this one instance serves every random
        /// helper in the class.
        /// </summary>
        private static Random _rand = new Random((int)DateTime.Now.Ticks);
        #endregion

    }
}
