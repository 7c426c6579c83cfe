using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using WELMERIO.Core.RUtil;
using System.Windows.Forms;

using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockTransferDoc : FormExtended
    {

        /// <summary>
        /// Loads one document by its internal number (iDocNo) in read mode; the navigation label
        /// shows its position when asked for.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlCmd = new SqlCommand(GetDocNevigationDataSQL("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM DOC_DATA) TT WHERE iDocNo = @iDocNo"));
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iActualDocID;
                // Locations that are NULL or have no match are shown under the default store
                // location name.
                sqlCmd.Parameters.Add("@vDefaultLocation", SqlDbType.NVarChar, 50).Value = CachedCompanySetting.Default.DefaultStoreLocationName;
                DataTable dt;
                dt = _dbh.GetInitedDataTableObject(sqlCmd, true);
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                    return;
                }
                SetReadModeData(dt);
                if (bolSetNavigationLocation)
                    lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
}
}
