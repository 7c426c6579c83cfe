using System;
using System.Data;
using System.Data.SqlServerCe;
using WELMERIO.Module.POS;
using Xunit;

namespace WELMERIO.Tests
{
    public class POSTests
    {
        static SqlCeCommand Cmd(string sql, string sHoldID)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql);
            cmd.Parameters.Add("@vHoldID", SqlDbType.NVarChar, 50).Value = sHoldID;
            return cmd;
        }

        static SqlCeCommand HoldHeader(string sHoldID)
        {
            SqlCeCommand cmd = Cmd("INSERT INTO HoldBill (vHoldID, vUser, dteHold, iPartyLedgerID, vGROSSDBName) VALUES (@vHoldID, N'pos', @dteHold, 1, N'test')", sHoldID);
            cmd.Parameters.Add("@dteHold", SqlDbType.DateTime).Value = DateTime.Now;
            return cmd;
        }

        static int HoldRows(LDB ldb, string sTable, string sHoldID)
        {
            return ldb.GetInitedDataTableObject(Cmd("SELECT * FROM " + sTable + " WHERE vHoldID = @vHoldID", sHoldID)).Rows.Count;
        }

        // A held bill lives in the terminal's local database and is written in one transaction:
        // a bill whose second part fails leaves nothing behind, a whole bill is kept, and on
        // unhold its rows go before its header.
        [Fact]
        public void HeldBillIsStoredWholeOrNotAtAll()
        {
            string sHoldID = "T" + Guid.NewGuid().ToString("N").Substring(0, 20);
            using (LDB ldb = new LDB())
            {
                Assert.ThrowsAny<Exception>(() => ldb.ExecuteNonQueriesInTransaction(new[] { HoldHeader(sHoldID), HoldHeader(sHoldID) }));
                Assert.Equal(0, HoldRows(ldb, "HoldBill", sHoldID));

                Assert.True(ldb.ExecuteNonQueriesInTransaction(new[] { HoldHeader(sHoldID) }));
                Assert.Equal(1, HoldRows(ldb, "HoldBill", sHoldID));

                Assert.True(ldb.ExecuteNonQueriesInTransaction(new[] {
                    Cmd("DELETE FROM HoldBillRows WHERE vHoldID = @vHoldID", sHoldID),
                    Cmd("DELETE FROM HoldBill WHERE vHoldID = @vHoldID", sHoldID) }));
                Assert.Equal(0, HoldRows(ldb, "HoldBill", sHoldID));
            }
        }
    }
}
