using System.Data.SqlClient;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : FormExtended
    {
        /// <summary>
        /// One command plus a delay for the background grid loads; SqlCmd is created with the
        /// instance and has no setter.
        /// </summary>
        private class DataInstructionParam
        {
            private int _iThreadSleepMillSec;
            private SqlCommand _sqlCmd = null;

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
    }
}
