/*
 * Static helpers that turn any object into a trimmed string or a number without throwing. Each one
 * reads the value's ToString() text, and null or unparsable text gives a fallback instead: "",
 * false or 0. The parsers use the current culture. Further helpers cut substrings, returning "" on
 * a bad range, and find a string in an array by linear search. Several are extension methods on
 * object or double.
 */
using System; 
using System.Windows.Forms; 

namespace WELMERIO.Core.RUtil 
{ 
    public static class MyCore 
    { 
        public static string Trim(object data) 
        {
			if (data == null)
				return "";
			return data.ToString().Trim();
		} 
			 
		public static string Trim(object data, string valueOnNull) 
        {
			if (data == null)
				return valueOnNull;
			return data.ToString().Trim();
		} 
			 
		public static bool IsDouble(object obj) 
        {
			if (obj == null)
				return false;
			double n;
			// TryParse can succeed with an infinity or NaN, so those results are rejected and only
			// finite numbers count as doubles.
			if (double.TryParse(obj.ToString(), out n)) 
			{ 
				if ((! double.IsInfinity(n)) && ! double.IsNaN(n))
				    return true;
			}
			return false;
		} 
		
        /// <summary>
        /// Takes the text from the first '.' and parses it back. For example, 3.75 gives ".75",
        /// which becomes 0.75. A value of -3.75 also gives 0.75, because the sign comes before the
        /// dot. If the text has no '.', as in a whole number or a culture whose separator is ',',
        /// the result is 0.
        /// </summary>
        public static double GetDecimalPortion(this double dVal)
        {
			double dRet = 0;
            string s = dVal.ToString();
            int iPos = s.IndexOf('.');
            if (iPos > 0)
            {
				s = s.Substring(iPos);
				dRet = Convert.ToDouble(s);
			}
			return dRet;
		} 

		/// <summary>
		/// A failed parse and a real zero both return 0, so callers cannot tell them apart.
		/// </summary>
		public static double GetDouble(this object obj) 
        { 			 
			if (obj == null)
				return 0;
			
			double n;
			if (double.TryParse(obj.ToString(), out n))
            {
				if ((! double.IsInfinity(n)) && ! double.IsNaN(n))
				    return n;
			}
			return 0;
		} 
			 
		public static decimal GetDecimal(object obj) 
        {
			if (obj == null)
				return 0;
			
			decimal n;
			if (decimal.TryParse(obj.ToString(), out n)) 
            {
				return n;
			}
			return 0;
		} 
		
        /// <summary>
        /// Text that is not a whole number, such as "3.5", or that is outside the int range, gives
        /// 0 rather than being rounded.
        /// </summary>
        public static int GetInt(this object obj) 
        { 
			if (obj == null)
				return 0;
			
			int n;
			if (int.TryParse(obj.ToString(), out n)) 
            {
				return n;
			}	
			return 0;	
		} 
		
        public static long GetLong(this object obj) 
        {
			if (obj == null)
				return 0;
			
			long n;
			if (long.TryParse(obj.ToString(), out n)) 
            {
				return n;
			}
			return 0;
		} 
		 
		/// <summary>
		/// Only "true" or "false" text parses, ignoring case. "1" or "yes" leave b false.
		/// </summary>
		public static bool GetBool(object obj) 
        { 
			bool b = false;
			if (obj == null)
				return b;
			bool.TryParse(obj.ToString(), out b);		  
			return b;
		} 
		
        public static bool IsLong(this object obj) 
        {
			if (obj == null)
				return false;
			
			long n;
			return long.TryParse(obj.ToString(), out n);
		} 
			 
		public static object GetObjectIf(bool check, object valIfTrue, object valIfFalse) 
        {
			if (check)
				return valIfTrue;
			else
				return valIfFalse;
		} 
		
        /// <summary>
        /// A null str or a negative iLen throws inside the try, and the method returns "".
        /// </summary>
        public static string SubString(string str, int iLen)
        {
			string strRet = "";
			try
            {
				if (str.Length >= iLen)
					strRet = str.Substring(0, iLen);
				else
					strRet = str;
			}
			catch
            {
			}
			return strRet;
		} 

		/// <summary>
		/// iEndIndex is inclusive. For example, Mid("abcdef", 1, 3) takes length 3 and returns
		/// "bcd". An end of 10 is clamped to 5, giving "bcdef". A start outside the string, or a
		/// start after the end, returns "".
		/// </summary>
		public static string Mid(string str, int iStartIndex, int iEndIndex)
        {
			string strRet = "";
            try
            {
                int iStrLen = str.Length;
                if (iStartIndex < 0 || iStartIndex >= iStrLen || iStartIndex > iEndIndex)
                { return strRet; }
                if (iEndIndex >= iStrLen)
                { iEndIndex = iStrLen - 1; }
                int iMyLen = iEndIndex - iStartIndex + 1;
                strRet = str.Substring(iStartIndex, iMyLen);
            }
            catch
            {
            }
			return strRet;
		} 
		
        public static int GetIndexOf(string str, string[] arr)
        {
			int iRet = -1;
			// Compares with ordinal ==. The first match wins and -1 means not found. A null arr
			// throws.
			for (int i = 0; i < arr.Length; i++)
            {
				if (arr[i] == str)
                {
					iRet = i;
					break;
				}
			}
			return iRet;
		} 
	} 
} 
