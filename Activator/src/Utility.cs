/*
 * Static helpers for a Windows Forms activation tool: centring a control, writing multi-line
 * messages into a two-column result grid with an icon per line, and showing message boxes titled
 * with Program.AppTitle. Other helpers check the shape of license-key text and compare two encoded
 * product IDs by their hardware fields. A date check reads the link time from the calling
 * assembly's PE header and compares it with the system clock. No method keeps state;
 * IsLicenseValid relies on ParseProductID, and SystemDateCheck relies on RetrieveLinkerTimestamp.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Drawing;
using System.Reflection;

namespace Activator
{
    public static class Utility
    {
        /// <summary>
        /// The position is computed from the outer sizes of the control and its parent. For
        /// example, a parent 400 wide and a control 100 wide give x = 150.
        /// </summary>
        public static Point CenterParentLocation(Control ctrl)
        {
            Control parent = ctrl.Parent;
            return new Point((parent.Width - ctrl.Width) / 2, (parent.Height - ctrl.Height) / 2);
        }

        /// <summary>
        /// Column 0 of the grid takes an icon and column 1 takes the text. Each CRLF-separated line
        /// of the message gets its own new row.
        /// </summary>
        public static void ShowToResultGrid(string sMessage, GridMsgType gmt, DataGridView dgvResult)
        {
            string[] msglines = sMessage.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            int msgLineCount = msglines.Length;
            // Rows.Add(count) returns the index of the last row it added. For example, with 5
            // existing rows and 3 lines it returns 7, so the loop fills rows 5 to 7.
            int gridCount = dgvResult.Rows.Add(msgLineCount);
            for (int rc = gridCount - (msgLineCount - 1), mc = 0; rc <= gridCount; rc++, mc++)
            {
                // Blank or whitespace-only lines get no icon, so a multi-line message shows one
                // icon for each line that has text.
                if (msglines[mc].Trim().Length == 0) { dgvResult[0, rc].Value = null; }
                else if (gmt == GridMsgType.Info) { dgvResult[0, rc].Value = Activator.Properties.Resources.OK; }
                else if (gmt == GridMsgType.Error) { dgvResult[0, rc].Value = Activator.Properties.Resources.Delete; }
                else if (gmt == GridMsgType.Waring) { dgvResult[0, rc].Value = Activator.Properties.Resources.Warning; }
                else { dgvResult[0, rc].Value = null; }
                dgvResult[1, rc].Value = msglines[mc];
            }
            // Scrolls so the last added row is the first row shown.
            dgvResult.FirstDisplayedScrollingRowIndex = gridCount;
        }

        public static void ShowInfoMsg(object message)
        {
            MessageBox.Show(message.ToString(), Program.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrMsg(object message)
        {
            MessageBox.Show(message.ToString(), Program.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWaringMsg(object message)
        {
            MessageBox.Show(message.ToString(), Program.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowQuestionMsg(object message)
        {
            return MessageBox.Show(message.ToString(), Program.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The key is trimmed first. It passes only if its trimmed length is 30 or 35 and exactly
        /// 30 letters or digits remain once dashes are removed. A 35-character key therefore needs
        /// exactly five dashes. A 30-character key that contains a dash fails, because removing the
        /// dash leaves fewer than 30 characters.
        /// </summary>
        public static bool LicenseKeyTextValidation(string sKey)
        {
            sKey = sKey.Trim();
            int textLenth = sKey.Length;
            if (textLenth == 0) { return false; }
            switch (textLenth)
            {
                case 30:
                case 35:
                    sKey = sKey.Replace("-", string.Empty);
                    textLenth = sKey.Length;
                    if (textLenth != 30) { return false; }
                    if (ContainsNonAlphaNumeric(sKey)) { return false; }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Empty input counts as containing a non-alphanumeric character, so an empty key is
        /// rejected.
        /// </summary>
        public static bool ContainsNonAlphaNumeric(string str)
        {
            if (str.Length == 0) { return true; }
            // Upper-casing first lets lowercase a to z pass the ASCII range test. Only the codes
            // for 0 to 9 (48 to 57) and A to Z (65 to 90) are accepted, so any accented or
            // non-Latin character returns true.
            char[] codePoints = str.ToUpper().ToCharArray();
            foreach (int code in codePoints)
                if ((code < 48 || code > 57) && (code < 65 || code > 90))
                    return true;
            return false;
        }

        /// <summary>
        /// Returns false when the system clock reads earlier than the build time recorded in the
        /// calling assembly.
        /// </summary>
        public static bool SystemDateCheck()
        {
            DateTime linkerTS = RetrieveLinkerTimestamp();
            bool dCheck = (DateTime.Compare(linkerTS, DateTime.Now) < 0);
            return dCheck;
        }

        public static DateTime RetrieveLinkerTimestamp()
        {
            // GetCallingAssembly is the assembly of the method that called this one. When
            // SystemDateCheck makes the call, that is this assembly.
            string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
            // Only the first 2048 bytes are read. The PE header must start early enough that its
            // timestamp falls inside them.
            byte[] b = new byte[2048];
            System.IO.Stream s = null;

            try
            {
                s = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }
            // In the PE format, offset 60 of the DOS header holds the file offset of the PE
            // signature. The COFF timestamp sits 8 bytes after that signature.
            int i = System.BitConverter.ToInt32(b, c_PeHeaderOffset);
            int secondsSince1970 = System.BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Only the whole-hour part of the local UTC offset is added to the UTC link time.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);

            return dt;
        }

        /// <summary>
        /// Both IDs must parse. The license is valid when at least two of the five hardware fields
        /// (CPU, board, disk signature, MAC, disk SL) are equal and non-zero. For example, a
        /// matching CPU and MAC with every other field different gives a count of 2, which returns
        /// true.
        /// </summary>
        public static bool IsLicenseValid(string sOldProductID, string sNewProductID)
        {
            int Match_Count = 0;
            int oldSeqNo = 0;
            int oldCpuID = 0;
            int oldBordID = 0;
            int oldDiskSN = 0;
            int oldMAC = 0;
            int oldDiskSL = 0;
            if (!ParseProductID(sOldProductID, out oldSeqNo, out oldCpuID, out oldBordID, out oldDiskSN, out oldMAC, out oldDiskSL)) { return false; }

            int newSeqNo = 0;
            int newCpuID = 0;
            int newBordID = 0;
            int newDiskSN = 0;
            int newMAC = 0;
            int newDiskSL = 0;
            if (!ParseProductID(sNewProductID, out newSeqNo, out newCpuID, out newBordID, out newDiskSN, out newMAC, out newDiskSL)) { return false; }

            if (oldCpuID == newCpuID && oldCpuID > 0) { Match_Count++; }
            if (oldBordID == newBordID && oldBordID > 0) { Match_Count++; }
            if (oldDiskSN == newDiskSN && oldDiskSN > 0) { Match_Count++; }
            if (oldMAC == newMAC && oldMAC > 0) { Match_Count++; }
            if (oldDiskSL == newDiskSL && oldDiskSL > 0) { Match_Count++; }

            if (Match_Count < 2)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Each of the six fields is one digit giving a length, followed by that many digits. For
        /// example, "3123" yields 123 and advances the offset by 4, and "05" is read as length 1
        /// with value 5. Any characters after the sixth field are ignored.
        /// </summary>
        private static bool ParseProductID(string sProductID, out int iSequenceNo, out int iCPUID, out int iBordID, out int iDiskSig, out int iMAC, out int iDiskSl)
        {
            iSequenceNo = 0;
            iCPUID = 0;
            iBordID = 0;
            iDiskSig = 0;
            iMAC = 0;
            iDiskSl = 0;
            try
            {
                int unisize;
                int ofs = 0;
                unisize = 1;
                string sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                unisize = Convert.ToInt32(sUnit);
                // A length digit of 0 is treated as 1, so every field consumes at least one value
                // digit.
                if (unisize == 0) { unisize = 1; }
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                iSequenceNo = Convert.ToInt32(sUnit);

                unisize = 1;
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                unisize = Convert.ToInt32(sUnit);
                if (unisize == 0) { unisize = 1; }
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                iCPUID = Convert.ToInt32(sUnit);

                unisize = 1;
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                unisize = Convert.ToInt32(sUnit);
                if (unisize == 0) { unisize = 1; }
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                iBordID = Convert.ToInt32(sUnit);

                unisize = 1;
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                unisize = Convert.ToInt32(sUnit);
                if (unisize == 0) { unisize = 1; }
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                iDiskSig = Convert.ToInt32(sUnit);

                unisize = 1;
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                unisize = Convert.ToInt32(sUnit);
                if (unisize == 0) { unisize = 1; }
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                iMAC = Convert.ToInt32(sUnit);

                unisize = 1;
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                unisize = Convert.ToInt32(sUnit);
                if (unisize == 0) { unisize = 1; }
                sUnit = sProductID.Substring(ofs, unisize);
                ofs += unisize;
                iDiskSl = Convert.ToInt32(sUnit);

                return true;
            }
            catch
            {
                // A string that is too short or holds a non-digit raises an exception that lands
                // here. The out values parsed before the failure are kept, but callers stop on
                // false.
                return false;
            }
        }
    }
}
