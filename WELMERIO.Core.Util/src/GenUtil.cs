/*
 * String helpers that filter text to upper-case letters, digits or underscores, match e-mail
 * addresses against a pattern and double single quotes for SQL text. They also validate a
 * 15-character GSTIN by length, pattern and a base-36 check character computed by a private
 * helper.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using System.Text.RegularExpressions;

namespace WELMERIO.Core.Util
{
    public static class GenUtil
    {
        /// <summary>
        /// Trims and upper-cases first, then keeps only ASCII A–Z (65–90), 0–9 (48–57) and
        /// underscore (95), so "ab-c 1_x" becomes "ABC1_X". A null source throws on Trim.
        /// </summary>
        public static string GetUpperCaseAlphaNumberUnderscoreOnly(string source)
        {
            string sTemp = source.Trim().ToUpper();
            int length = sTemp.Length;

            if (length == 0) return "";

            char[] chars = sTemp.ToCharArray();
            System.Text.StringBuilder sbr = new System.Text.StringBuilder(length);

            for (int i = 0; i < length; i++)
            {
                if ((chars[i] >= 65 && chars[i] <= 90)
                    || (chars[i] >= 48 && chars[i] <= 57)
                    || chars[i] == 95)
                {
                    sbr.Append(chars[i]);
                }
            }

            return sbr.ToString();
        }

        public static bool IsEmailIDValid(string emailID)
        {
            // The local part allows word characters, hyphens and dots. The domain is either a
            // bracketed dotted-number prefix or dot-ended labels, followed by 2–4 letters or 1–3
            // digits and an optional closing bracket.
            return (Regex.IsMatch(emailID, "^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$"));
        }

        /// <summary>
        /// Same filter as above but keeps letters only, so "a1_b" becomes "AB".
        /// </summary>
        public static string GetUpperCaseAlphaOnly(string source)
        {
            string sTemp = source.Trim().ToUpper();
            int length = sTemp.Length;

            if (length == 0) return "";

            char[] chars = sTemp.ToCharArray();
            System.Text.StringBuilder sbr = new System.Text.StringBuilder(length);

            for (int i = 0; i < length; i++)
            {
                if ((chars[i] >= 65 && chars[i] <= 90))
                {
                    sbr.Append(chars[i]);
                }
            }

            return sbr.ToString();
        }


        public static string GetEscapedSQLString(string str)
        {
            // Null and empty strings are returned unchanged; otherwise "O'Neil" becomes "O''Neil".
            if (string.IsNullOrEmpty(str)) return str;

            str = str.Replace("'", "''");
            return str;
        }


        public static bool ValidateGSTIN(string sGSTIN, out string sParseResult)
        {
            sParseResult = string.Empty;

            if (sGSTIN.Length != 15)
            {
                sParseResult = string.Format("Length found {0} expected 15!", sGSTIN.Length);
                return false;
            }

            // The pattern is unanchored but spans exactly 15 characters, so once the length is 15
            // a match must cover the whole string.
            if (!Regex.IsMatch(sGSTIN, "[0-9]{2}[a-zA-Z]{5}[0-9]{4}[a-zA-Z]{1}[1-9A-Za-z]{1}[Zz1-9A-Ja-j]{1}[0-9a-zA-Z]{1}"))
            {
                sParseResult = "Pattern mismatch!";
                return false;
            }

            string sGSTBase = sGSTIN.Trim().ToUpper().Substring(0, 14);
            char cCheckSum = GenUtil.GenerateGSTINChecksumChar(sGSTBase);

            if (sGSTBase + cCheckSum.ToString() != sGSTIN.ToUpper())
            {
                sParseResult = "Checksum error: " + cCheckSum.ToString() + "!";
                return false;
            }

            sParseResult = "Parse Successful";

            return true;
        }

        /// <summary>
        /// Walks the 14 characters from the right with weights 2, 1, 2, and so on. Each weighted
        /// value is split into its base-36 quotient and remainder, and both are summed. The check
        /// value is (36 − sum mod 36) mod 36.
        /// </summary>
        private static char GenerateGSTINChecksumChar(string gst)
        {
            gst = gst.Trim().ToUpper().Substring(0, 14);

            int factor = 2;
            decimal sum = 0;
            int checkCodePoint = 0;
            decimal lngNumCodePoint;
            int j;
            string codePoints = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int mod = codePoints.Length;

            string input = gst.Trim().ToUpper();

            for (int i = input.Length - 1; i >= 0; i--)
            {
                j = -1;
                for (int k = 0; k < codePoints.Length; k++)
                {
                    // A character missing from codePoints would leave j at -1. Input that passed
                    // the pattern is alphanumeric, so after upper-casing every character is found.
                    if (codePoints[k] == input[i])
                    {
                        j = k;
                    }
                }
                lngNumCodePoint = factor * j;
                factor = (factor == 2) ? 1 : 2;
                // Example: 'Z' (35) at weight 2 gives 70, then 70/36 + 70 mod 36 ≈ 1.94 + 34,
                // which is floored to 35.
                lngNumCodePoint = (lngNumCodePoint / mod) + (lngNumCodePoint % mod);
                sum += Math.Floor(lngNumCodePoint);
            }

            checkCodePoint = (mod - Convert.ToInt32(sum % mod)) % mod;

            return codePoints[checkCodePoint];
        }

    }
}
