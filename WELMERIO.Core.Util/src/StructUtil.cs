/*
 * Small value types and a parser that turns delimited text into key/value pairs. GetStrStrList
 * splits the text into rows, then splits each row at its last separator into a StrStr. FieldAlise
 * pairs a value with a display name that its ToString returns.
 */
#region Imports

using System;
using System.Collections.Generic;
using WELMERIO.Template.Dynamic;

#endregion

namespace WELMERIO.Core.Util
{
    public static class StructUtil
    {
        #region Struct

        /// <summary>
        /// ToString joins the two strings with "=", so ("a", "b") gives "a=b".
        /// </summary>
        public struct StrStr
        {
            public string Str1;
            public string Str2;
            public StrStr(string str1, string str2)
            {
                Str1 = str1;
                Str2 = str2;
            }


            public override string ToString()
            {
                return Str1 + "=" + Str2;
            }
        }

        /// <summary>
        /// ToString returns only AliseName, so anything that displays the struct through ToString
        /// shows the name while FieldValue travels with it.
        /// </summary>
        public struct FieldAlise
        {
            public string FieldValue;
            public string AliseName;

            public FieldAlise(string sFieldValue, string sAliseName)
            {
                FieldValue = sFieldValue;
                AliseName = sAliseName;
            }

            public override string ToString()
            {
                return AliseName;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// lineSep is treated as a set of characters, so "\r\n" splits on either one, and empty
        /// rows are dropped. Each row splits at its last strSep: "a=b=c" with "=" gives Str1 "a=b"
        /// and Str2 "c". Rows without the separator, or with it only at position 0, are skipped.
        /// Str2 starts one character after the separator's position.
        /// </summary>
        public static List<StructUtil.StrStr> GetStrStrList(string src, string lineSep, string strSep)
        {
            List<StructUtil.StrStr> lstStrStr = new List<StructUtil.StrStr>();

            if (string.IsNullOrEmpty(src))
            {
                return lstStrStr;
            }

            char[] chRow = lineSep.ToCharArray();
            string[] ss = src.Split(chRow, StringSplitOptions.RemoveEmptyEntries);
            if (ss.Length == 0)
            {
                return lstStrStr;
            }

            int iSepPos;
            string sPart1, sPart2;
            foreach (string aRow in ss)
            {
                iSepPos = aRow.LastIndexOf(strSep);
                if (iSepPos >= 1)
                {
                    sPart1 = aRow.Substring(0, iSepPos);
                    sPart2 = aRow.Substring(iSepPos + 1);

                    StructUtil.StrStr sss = new StructUtil.StrStr(sPart1, sPart2);

                    lstStrStr.Add(sss);
                }
            }

            return lstStrStr;
        }


        #endregion
    }
}
