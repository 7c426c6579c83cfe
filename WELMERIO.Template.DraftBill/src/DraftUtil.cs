using System;

namespace WELMERIO.Template.DraftBill
{
    public static class DraftUtil
    {
        public static string B;
        public static string _B;
        public static string W;
        public static string _W;
        public static string LW;
        public static string _LW;
        /// <summary>
        /// These are printer control sequences that are sent as text; they occupy no printed
        /// columns but do count in string lengths.
        /// </summary>
        static DraftUtil()
        {
            B = char.ConvertFromUtf32(27) + "" + (char)69; //Starts bold face
            _B = char.ConvertFromUtf32(27) + "" + (char)70; //Bold face cancel
            W = char.ConvertFromUtf32(27) + "" + (char)87 + "" + (char)49; //Double Wide
            _W = char.ConvertFromUtf32(27) + "" + (char)87 + "" + (char)48; //NOT Double Wide
            // Double width is set either by the ESC W sequence pair or by this single-byte pair,
            // and each pair must be closed with its own cancel code.
            LW = ((char)(14)).ToString(); //Double Wide Prints
            _LW = ((char)(20)).ToString(); //Double Wide Prints Cancel
        }
    }
}
