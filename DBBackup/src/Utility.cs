/*
 * Wraps MessageBox with the application's product name as caption and a fixed icon per message
 * kind, and provides string filters and random string generators. All members are static and hold
 * no per-call state. The random generators share one Random instance seeded once from the clock.
 */
namespace DBBackup
{
    using System;
    using System.Windows.Forms;

    internal class Utility
    {
        private const string ALPHA_CHARS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string NUMBER_CHARS = "0123456789";

        public static void ShowInfoMsg(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void ShowErrMsg(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWaringMsg(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No so callers can branch on the answer.
        /// </summary>
        public static DialogResult ShowQuestionMsg(object message)
        {
            return MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowQuestionMsg(object message, MessageBoxButtons mbb)
        {
            return MessageBox.Show(message.ToString(), Application.ProductName, mbb, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Trims and uppercases with the current culture, then keeps only ASCII A to Z, dropping
        /// digits, spaces and accented letters; " ab-1c " becomes "ABC". A null source throws on
        /// Trim.
        /// </summary>
        public static string GetUpperCaseAlphaOnly(string source)
        {
            source = source.Trim().ToUpper();
            int len = source.Length;
            if (len == 0) return "";

            char[] chrArray = source.ToCharArray();
            System.Text.StringBuilder result = new System.Text.StringBuilder(len);
            for (int i = 0; i < len; i++)
            {
                if (chrArray[i] >= 'A' && chrArray[i] <= 'Z')
                    result.Append(chrArray[i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// Keeps ASCII letters of either case, digits and underscore; " my db_1! " becomes
        /// "mydb_1". An empty or all-whitespace input returns "".
        /// </summary>
        public static string GetAlphaNumberUnderscoreOnly(string source)
        {
            source = source.Trim();
            int len = source.Length;
            if (len == 0) return "";

            char[] chrArray = source.ToCharArray();
            System.Text.StringBuilder result = new System.Text.StringBuilder(len);
            for (int i = 0; i < len; i++)
            {
                if ((chrArray[i] >= 'A' && chrArray[i] <= 'Z') ||
                    (chrArray[i] >= 'a' && chrArray[i] <= 'z') ||
                    (chrArray[i] >= '0' && chrArray[i] <= '9') ||
                    chrArray[i] == '_')
                    result.Append(chrArray[i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// A size of 0 returns ""; a negative size throws when the array is allocated.
        /// </summary>
        public static string GetRandomAlphaString(int size)
        {
            char[] buffer = new char[size];

            for (int i = 0; i < size; i++)
            {
                // Next(26) yields 0 to 25, exactly the indexes of ALPHA_CHARS.
                buffer[i] = ALPHA_CHARS[_rand.Next(26)];
            }
            return new string(buffer);
        }

        public static string GetRandomNumberString(int size)
        {
            char[] buffer = new char[size];

            for (int i = 0; i < size; i++)
            {
                buffer[i] = NUMBER_CHARS[_rand.Next(10)];
            }
            return new string(buffer);
        }

        /// <summary>
        /// Static initializers run before any static member is used, so this field is ready despite
        /// being declared last; the Ticks value is truncated to int to fit the seed.
        /// </summary>
        static private System.Random _rand = new System.Random((int)System.DateTime.Now.Ticks);
    }
}
