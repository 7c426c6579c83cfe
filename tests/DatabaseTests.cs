/*
 * Integration tests for the DBH helper against a live SQL Server. The fixture drops and recreates
 * one test database with two related tables and a view, and each test opens its own DBH on it by
 * name. The tests check the connection details read from the settings, the login failure type, and
 * parameterised insert, update and read round trips. They also check transaction rollback on
 * either a server error or a client-side conversion failure, object lookups by type, and how
 * unique and foreign-key violations become the program's exception types and messages. No test
 * deletes its rows, so each one uses party names of its own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>
    /// A fresh company-style database on the SQL Server named in DBLibSettings.xml (the stand-in that .ci/run starts).
    /// </summary>
    public sealed class DatabaseFixture
    {
        /// <summary>
        /// Dropped and recreated each time the fixture is built, so rows from an earlier run never
        /// remain.
        /// </summary>
        public const string DbName = "WELMERIO_DBTests";

        public DatabaseFixture()
        {
            SqlConnectionStringBuilder sqlcsb = DBH.GetSettingConStringBuilder();
            // Setup runs against master because the test database may not exist yet, and a
            // database cannot be dropped by a connection that is using it.
            sqlcsb.InitialCatalog = "master";
            using (DBH dbh = new DBH("setup", sqlcsb, true))
            {
                // The DB_ID guard means a first run, with no database to drop, does not fail.
                dbh.ExecuteNonQuery("IF DB_ID('" + DbName + "') IS NOT NULL DROP DATABASE " + DbName, true);
                // The case-insensitive collation is what later tests rely on: "ROUND TRIP TRADERS"
                // finds "Round Trip Traders", and "existing party" clashes with the unique
                // PartyName.
                dbh.ExecuteNonQuery("CREATE DATABASE " + DbName + " COLLATE SQL_Latin1_General_CP1_CI_AS", true);
            }
            // This is opened only after CREATE DATABASE, since it connects to the new catalog by
            // name.
            using (DBH dbh = new DBH(true, DbName))
            {
                // The constraint names UK_PartyName and FK_TestBill_TestParty appear in the
                // server's error messages, which the violation test hands to the message helpers.
                // The defaults make the inserts that set only PartyName valid and make IsActive
                // read back as true.
                dbh.ExecuteNonQuery("CREATE TABLE TestParty (PartyID int IDENTITY(1,1) NOT NULL CONSTRAINT PK_TestParty PRIMARY KEY, " +
                                    "PartyName nvarchar(100) NOT NULL CONSTRAINT UK_PartyName UNIQUE, Balance decimal(18,2) NOT NULL DEFAULT 0, IsActive bit NOT NULL DEFAULT 1)", true);
                dbh.ExecuteNonQuery("CREATE TABLE TestBill (BillID int IDENTITY(1,1) PRIMARY KEY, " +
                                    "PartyID int NOT NULL CONSTRAINT FK_TestBill_TestParty REFERENCES TestParty(PartyID), Amount money NOT NULL)", true);
                // The view exists so the object-type lookup has something that is a view and
                // something that is not.
                dbh.ExecuteNonQuery("CREATE VIEW TestParty_VW AS SELECT PartyID, PartyName FROM TestParty", true);
            }
        }
    }

    public class DatabaseTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// The returned object is the new row's PartyID, which the tests look the row up by. It is
        /// expected to be a decimal, not an int.
        /// </summary>
        private static object InsertParty(DBH dbh, string sName, decimal dBalance)
        {
            SqlCommand cmd = new SqlCommand("INSERT INTO TestParty (PartyName, Balance) VALUES (@PartyName, @Balance)");
            cmd.Parameters.AddWithValue("@PartyName", sName);
            cmd.Parameters.AddWithValue("@Balance", dBalance);
            object objID;
            Assert.True(dbh.ExecuteScalar(cmd, true, out objID));
            return objID;
        }

        [Fact]
        public void DBHOpensTheConnectionNamedInDBLibSettings()
        {
            using (DBH dbh = new DBH(true, DatabaseFixture.DbName))
            {
                Assert.Equal(ConnectionState.Open, dbh.GetConnection().State);
                // These values must match the settings file on the test machine; changing the
                // server, user or catalog there breaks this test.
                Assert.Equal("127.0.0.1,14330", dbh.Host);
                Assert.Equal("sa", dbh.User);
                Assert.Equal(DatabaseFixture.DbName, dbh.GetConnection().Database);
                Assert.Equal("Master_WELMERIO", DBH.InitialCatalogNoOverwrite);
            }
        }

        [Fact]
        public void AWrongPasswordIsALoginFailure()
        {
            SqlConnectionStringBuilder sqlcsb = DBH.GetSettingConStringBuilder();
            // Only the password differs from the working settings, so the failure can only be the
            // login, and it is raised by the constructor itself.
            sqlcsb.Password = "not the password";
            Assert.Throws<DBLibLoginFailed>(() => new DBH("wrong password", sqlcsb, true));
        }

        [Fact]
        public void ParameterisedWritesAndReadsRoundTrip()
        {
            using (DBH dbh = new DBH(true, DatabaseFixture.DbName))
            {
                object objID = InsertParty(dbh, "Round Trip Traders", 12.5m);
                Assert.IsType<decimal>(objID);

                // 12.5 + 7.25 = 19.75 is read back below, which proves the update found the
                // inserted row through the returned decimal ID.
                SqlCommand cmdUpdate = new SqlCommand("UPDATE TestParty SET Balance = Balance + @Add WHERE PartyID = @PartyID");
                cmdUpdate.Parameters.AddWithValue("@Add", 7.25m);
                cmdUpdate.Parameters.AddWithValue("@PartyID", objID);
                Assert.True(dbh.ExecuteNonQuery(cmdUpdate, true));

                SqlCommand cmdRead = new SqlCommand("SELECT PartyName, Balance, IsActive FROM TestParty WHERE PartyName = @PartyName");
                cmdRead.Parameters.AddWithValue("@PartyName", "ROUND TRIP TRADERS"); // the database compares ignoring case
                DataTable dt = dbh.GetInitedDataTableObject(cmdRead, true);
                Assert.Equal(1, dt.Rows.Count);
                Assert.Equal("Round Trip Traders", dt.Rows[0]["PartyName"]);
                Assert.Equal(19.75m, dt.Rows[0]["Balance"]);
                Assert.Equal(true, dt.Rows[0]["IsActive"]);

                SqlCommand cmdCount = new SqlCommand("SELECT COUNT(*) FROM TestParty WHERE PartyID = @PartyID");
                cmdCount.Parameters.AddWithValue("@PartyID", objID);
                // Counting by the returned ID confirms it names exactly one row.
                Assert.Equal(1, dbh.ExecuteScalarInt(cmdCount));
            }
        }

        [Fact]
        public void ExecuteNonQueriesInTransactionRollsBackWhenOneCommandFails()
        {
            using (DBH dbh = new DBH(true, DatabaseFixture.DbName))
            {
                // This row is committed first, so the second command of the batch breaks the
                // case-insensitive unique name.
                InsertParty(dbh, "Existing Party", 0m);

                SqlCommand cmdFirst = new SqlCommand("INSERT INTO TestParty (PartyName) VALUES (@PartyName)");
                cmdFirst.Parameters.AddWithValue("@PartyName", "Rolled Back Party");
                SqlCommand cmdDuplicate = new SqlCommand("INSERT INTO TestParty (PartyName) VALUES (@PartyName)");
                cmdDuplicate.Parameters.AddWithValue("@PartyName", "existing party");

                // The first insert runs before the failing one, so its absence afterwards shows a
                // rollback and not a command that never ran.
                Assert.False(dbh.ExecuteNonQueriesInTransaction(new[] { cmdFirst, cmdDuplicate }, false));
                Assert.False(dbh.IsTupleExist("SELECT 1 FROM TestParty WHERE PartyName = 'Rolled Back Party'"));

                // A failure that is no SqlException (a value the client can't convert) also rolls back, and the
                // shared connection is left without a pending transaction.
                SqlCommand cmdUnconvertible = new SqlCommand("INSERT INTO TestParty (PartyID) VALUES (@PartyID)");
                cmdUnconvertible.Parameters.Add("@PartyID", SqlDbType.Int).Value = "not a number";
                Assert.False(dbh.ExecuteNonQueriesInTransaction(new[] { cmdFirst, cmdUnconvertible }, false));
                Assert.False(dbh.IsTupleExist("SELECT 1 FROM TestParty WHERE PartyName = 'Rolled Back Party'"));

                SqlCommand cmdSecond = new SqlCommand("INSERT INTO TestParty (PartyName) VALUES ('Committed Party')");
                Assert.True(dbh.ExecuteNonQueriesInTransaction(new[] { cmdSecond }, true));
                Assert.True(dbh.IsTupleExist("SELECT 1 FROM TestParty WHERE PartyName = 'Committed Party'"));
            }
        }

        [Fact]
        public void IsDatabaseObjectExistChecksNameAndType()
        {
            using (DBH dbh = new DBH(true, DatabaseFixture.DbName))
            {
                // The type filter is checked both ways: TestParty exists but is not a view. Both
                // the schema-qualified name and the bare name are accepted.
                Assert.True(dbh.IsDatabaseObjectExist("dbo.TestParty", DBH.DatabaseObjectType.U));
                Assert.True(dbh.IsDatabaseObjectExist("TestParty_VW", DBH.DatabaseObjectType.V));
                Assert.False(dbh.IsDatabaseObjectExist("TestParty", DBH.DatabaseObjectType.V));
                Assert.False(dbh.IsDatabaseObjectExist("NoSuchTable", DBH.DatabaseObjectType.U));
            }
        }

        [Fact]
        public void DuplicateAndReferenceViolationsBecomeTheProgramsMessages()
        {
            using (DBH dbh = new DBH(true, DatabaseFixture.DbName))
            {
                // A bill referencing this party is what later makes its delete conflict with
                // FK_TestBill_TestParty.
                object objID = InsertParty(dbh, "Referenced Party", 0m);
                SqlCommand cmdBill = new SqlCommand("INSERT INTO TestBill (PartyID, Amount) VALUES (@PartyID, 10)");
                cmdBill.Parameters.AddWithValue("@PartyID", objID);
                Assert.True(dbh.ExecuteNonQuery(cmdBill, true));
                bool bolReInit;

                SqlCommand cmdDuplicate = new SqlCommand("INSERT INTO TestParty (PartyName) VALUES ('REFERENCED PARTY')");
                // The program's exception carries the server's SqlException as its InnerException,
                // and the helpers take that error or its message.
                var errDuplicate = Assert.Throws<DBLibPrimaryIndexUniqueIndexViolation>(() => dbh.ExecuteNonQuery(cmdDuplicate, true));
                SqlException sqlDuplicate = (SqlException)errDuplicate.InnerException;
                Assert.Equal("The operation cannot be completed due to duplicate value!\r\nPlease check whether similar record exist",
                             DBH.GetUserFriendlySQLError(sqlDuplicate, out bolReInit));
                Assert.False(bolReInit);
                // The helper derives the label from the server's message alone; no table name is
                // passed to it.
                Assert.Equal("Party Name", DBH.GetUniqueKeyViolationUserFriendlyTableWtihColumnName(sqlDuplicate.Message));

                SqlCommand cmdDelete = new SqlCommand("DELETE FROM TestParty WHERE PartyID = @PartyID");
                cmdDelete.Parameters.AddWithValue("@PartyID", objID);
                var errReference = Assert.Throws<DBLibForeignKeyViolation>(() => dbh.ExecuteNonQuery(cmdDelete, true));
                SqlException sqlReference = (SqlException)errReference.InnerException;
                Assert.StartsWith("The operation cannot be completed due to reference violation!", DBH.GetUserFriendlySQLError(sqlReference, out bolReInit));
                Assert.False(bolReInit);
                // The expected result is the referencing table named in the server's message,
                // TestBill shown as "Test Bill", not the TestParty passed in.
                Assert.Equal("Test Bill", DBH.GetReferenceViolationUserFriendlyTableNames(sqlReference.Message, "TestParty", ""));
            }
        }
    }
}
