/*
 * Static text-formatting helpers for fixed-width bill columns and amounts in words.
 * getBillItemHeader builds a column-heading line by fitting each field name to its width through
 * getAligned. getAligned pads or cuts text to an exact width and hands justified text to
 * getJustifiedStr. getSubStringFromLeft trims strings to a maximum length, and numberToWord spells
 * a whole number in words using lakh and crore grouping.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Diagnostics.SymbolStore;

namespace WELMERIO.Template.DraftBill
{
    /// <summary>
    /// Has only static members and keeps no state, so its methods can be called in any order.
    /// </summary>
    [DebuggerNonUserCode]
    public class CustomBillUtil
    {
        #region Methods: Public

        /// <summary>
        /// Prepares the heading string for the values in 'ReportField' type array
        /// including the passed fieldSeparator char between each 
        /// field
        /// </summary>
        /// <param name="reportField"> Report field array</param>
        /// <param name="fieldSeparator">label saparator string</param>
        /// <returns>Heading string</returns>
        public static string getBillItemHeader(ReportField[] reportField, char fieldSeparator)
        {
            string itemHeadingText = "";
            int maxAllowableMemoLength = 0;

            // A name longer than its width is cut to width - 1 characters plus "_", and the
            // separator follows even on the last field; for example, "Description" in width 8
            // becomes "Descrip_". A width of 1 or less drops that field from the heading
            // altogether.
            for (int fldCtr = 0; fldCtr < reportField.Length; fldCtr++)
            {
                if (reportField[fldCtr]._FieldName.Length > reportField[fldCtr]._iFieldLength)
                {
                    maxAllowableMemoLength = reportField[fldCtr]._iFieldLength - 1;
                    if (maxAllowableMemoLength > 0)
                    {
                        itemHeadingText = itemHeadingText + reportField[fldCtr]._FieldName.Substring(0, maxAllowableMemoLength) + "_" + fieldSeparator;
                    }
                }
                else
                {
                    // Names that fit are padded to exactly the field width, and the separator goes
                    // only between fields, never after the last one.
                    itemHeadingText += CustomBillUtil.getAligned(reportField[fldCtr]._FieldName, reportField[fldCtr]._iFieldLength, reportField[fldCtr]._iFieldAlign);

                    if (fldCtr < (reportField.Length - 1))
                        itemHeadingText += fieldSeparator;
                }
            }

            return itemHeadingText;
        }

        /// <summary>
        /// To get a string of lenght 'iReturnLen' using given stirng 
        /// aligned as specified in 'alnType' argument
        /// </summary>
        /// <param name="objToAlign">string to be aligned</param>
        /// <param name="iReturnLen">length of string to be returned</param>
        /// <param name="alnType">alignment type</param>
        /// <returns>aligned string</returns>
        public static string getAligned(object objToAlign, int iReturnLen, CBAlign alnType)
        {
            string strToReturn = "";
            int iToAlignLen = 0;
            int iNeedSpace = 0;
            string strToAlign;

            if (objToAlign == null)
                strToAlign = "";
            else
                strToAlign = objToAlign.ToString();

            iToAlignLen = strToAlign.Length;

            int iLeftSpace = 0;
            int iRightSpace = 0;

            // Text that is too long keeps iReturnLen - 1 characters and ends with "-", so "Amount"
            // at width 4 gives "Amo-".
            if (iToAlignLen > iReturnLen)
            {
                strToReturn = strToAlign.Substring(0, (iReturnLen - 1)) + "-";
            }
            else if (iToAlignLen < iReturnLen)
            {
                iNeedSpace = iReturnLen - iToAlignLen;

                // Justified goes through getJustifiedStr; any alignment not listed here falls
                // through to left alignment.
                if (alnType == CBAlign.Justified)
                {
                    strToReturn = getJustifiedStr(strToAlign, iReturnLen);
                }
                else if (alnType == CBAlign.Right)
                {
                    strToReturn = "".PadLeft(iNeedSpace) + strToAlign;
                }
                else if (alnType == CBAlign.Center)
                {
                    // Centering puts the odd space on the right: "Qty" at width 8 needs 5, giving
                    // 2 spaces on the left and 3 on the right.
                    iLeftSpace = iNeedSpace / 2;
                    iRightSpace = iNeedSpace - iLeftSpace;
                    strToReturn = "".PadLeft(iLeftSpace) + strToAlign + "".PadRight(iRightSpace);
                }
                else
                {
                    strToReturn = strToAlign + "".PadRight(iNeedSpace);
                }
            }
            else
            {
                // Text of exactly the right length is returned unchanged, whatever the alignment.
                strToReturn = strToAlign;
            }

            return strToReturn;
        }

        /// <summary>
        /// Prepares a justified string with passed align length
        /// </summary>
        /// <param name="strToAlign">string which is to be converted into justified string</param>
        /// <param name="iReturnLen">total length of return string</param>
        /// <returns>return justified string</returns>
        public static string getJustifiedStr(string strToAlign, int iReturnLen)
        {
            string[] strCol = null;
            int iN = 0;
            int iX = 0;
            int iSpace = 0;
            string strToReturn = null;
            // Runs of spaces collapse because empty entries are dropped. The loop then totals the
            // letters in iN, and iX becomes the number of spaces to spread.
            strCol = strToAlign.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            iN = 0;

            for (iX = 0; iX < strCol.Length; iX++)
            {
                iN = iN + strCol[iX].Length;
            }

            iX = iReturnLen - iN;

            // With a single word there are no gaps, so the original text is padded on the right
            // instead.
            if (((strCol.Length - 1)) < 1)
            {
                return strToAlign + "".PadRight(iX);
            }

            // iN is the base gap, and iSpace is the base total minus the needed total, which is
            // zero or negative here; each negative unit gives one of the leftmost gaps an extra
            // space. Example: "a bb c" at width 11 has 7 spaces over 2 gaps, so iN is 3 and iSpace
            // is -1, giving "a    bb   c".
            iN = iX / (strCol.Length - 1);
            iSpace = iN * (strCol.Length - 1) - iX;
            strToReturn = "";
            for (iX = 0; iX < strCol.Length - 1; iX++)
            {
                if (iSpace == 0)
                {
                    strToReturn = strToReturn + strCol[iX] + "".PadRight(iN);
                }
                else if (iSpace > 0)
                {
                    iSpace = iSpace - 1;
                    strToReturn = strToReturn + strCol[iX] + "".PadRight(iN - 1);
                }
                else
                {
                    iSpace = iSpace + 1;
                    strToReturn = strToReturn + strCol[iX] + "".PadRight(iN + 1);
                }
            }
            // After the loop, iX indexes the last word, which is added with no trailing space so
            // the result ends flush at iReturnLen.
            strToReturn = strToReturn + strCol[iX];

            return strToReturn.ToString();
        }

        /// <summary>
        /// Function returns part from left of a string after passed 
        /// iLength num.
        /// </summary>
        /// <param name="sSource">string to be conveted</param>
        /// <param name="iLength">string part to be taken from left of this length</param>
        /// <returns>converted string if length a comare to string lenght</returns>
        public static string getSubStringFromLeft(string sSource, int iLength)
        {
            // Null, or a string no longer than iLength, comes back as passed.
            if (sSource == null || sSource.Length <= iLength)
                return sSource;

            return sSource.Substring(0, iLength);
        }

        public static string numberToWord(long lNumber)
        {
            string[] sOneToNineteen = { "One ", "Two ", "Three ", "Four ", "Five ", "Six ", "Seven ", "Eight ", "Nine ", "Ten ", "Eleven ", "Twelve ", "Thirteen ", "Fourteen ", "Fifteen ", "Sixteen ", "Seventeen ", "Eighteen ", "Ninteen " };
            string[] sNumTens = { "Twenty ", "Thirty ", "Forty ", "Fifty ", "Sixty ", "Seventy ", "Eighty ", "Ninty " };

            // Zero gives an empty string, which also lets recursive calls on remainders such as
            // 100 % 100 add nothing. Negatives are spelled as their absolute value with no sign
            // word.
            if (lNumber == 0) return "";
            if (lNumber < 0) lNumber = lNumber * -1;
            // Every word ends with a space. Example: 123456 gives "One " + "Lakh " + the words for
            // 23456, i.e. "One Lakh Twenty Three Thousand Four Hundred Fifty Six ".
            if (lNumber < 20) return sOneToNineteen[lNumber - 1];
            if (lNumber <= 99) return sNumTens[(lNumber / 10) - 2] + numberToWord(lNumber % 10);
            if (lNumber < 1000) return numberToWord(lNumber / 100) + "Hundred " + numberToWord(lNumber % 100);
            if (lNumber < 100000) return numberToWord(lNumber / 1000) + "Thousand " + numberToWord(lNumber % 1000);
            // A lakh is 100,000 and a crore is 10,000,000; values of 1,000,000,000 or more return
            // an empty string.
            if (lNumber < 10000000) return numberToWord(lNumber / 100000) + "Lakh " + numberToWord(lNumber % 100000);
            if (lNumber < 1000000000) return numberToWord(lNumber / 10000000) + "Crore " + numberToWord(lNumber % 10000000);
            return "";
        }
        #endregion Methods: Public
    }
}
