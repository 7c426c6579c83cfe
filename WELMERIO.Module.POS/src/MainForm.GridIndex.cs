/*
 * Fixed column positions of the main form's item grid, from the serial number at 0 to the action
 * column at 7. Grid code can read cells by name instead of by number.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;


using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util.Forms;

using WELMERIO.Shared.SQLClient;

using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.Util;


namespace WELMERIO.Module.POS
{
    partial class MainForm : FormExtended
    {
        /// <summary>
        /// Declared static readonly rather than const, so the values are read at run time and
        /// cannot be used as switch case labels.
        /// </summary>
        private static class GridIndex
        {
            public static readonly int SL = 0;
            public static readonly int Barcode = 1;
            public static readonly int Product = 2;
            public static readonly int Qty = 3;
            public static readonly int Unit = 4;
            public static readonly int Rate = 5;
            public static readonly int Amount = 6;
            public static readonly int Action = 7;
        }

    }
}
