/*
 * Declares two private helper types nested in RestobarTransaction: one holds a SqlCommand together
 * with a sleep interval in milliseconds, and the other pairs an integer formula type with a double
 * quantity.
 */
using System.Data.SqlClient;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        private class DataInstructionParam
        {
            private int _iThreadSleepMillSec;
            private SqlCommand _sqlCmd = null;

            /// <summary>
            /// The command is created here and SqlCmd has no setter, so callers configure this same
            /// instance rather than replacing it.
            /// </summary>
            public DataInstructionParam()
            {
                _sqlCmd = new SqlCommand();
            }

            public SqlCommand SqlCmd
            {
                get { return _sqlCmd; }
            }

            public int ThreadSleepMillSec
            {
                get { return _iThreadSleepMillSec; }
                set { _iThreadSleepMillSec = value; }
            }
        }

        private class FormulaTypeQtyPU
        {
            public int FormulaType;
            public double QtyPU;

            /// <summary>
            /// Stores both values as given, with no range checks.
            /// </summary>
            public FormulaTypeQtyPU(int iFormulaType, double dQtyPU)
            {
                this.FormulaType = iFormulaType;
                this.QtyPU = dQtyPU;
            }
        }
    }
}
