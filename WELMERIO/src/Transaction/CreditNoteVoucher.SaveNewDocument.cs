/*
 * Saves a new credit note from the form's header fields and grid as one SQL Server transaction:
 * the header row, its item rows and per-row taxes, the ledger postings and a party adjustment
 * record. SaveNewDocument validates the form and opens the connection and transaction. It reserves
 * the next display number under a lock, inserts the header and reads back its identity. It then
 * passes the same transaction-bound command first to InsertRowLevelData and then to
 * InsertLedgerAccountValues. The per-ledger tax totals that InsertRowLevelData builds are what
 * InsertLedgerAccountValues posts. Nothing is committed until every step has succeeded; any
 * exception rolls back and yields -1. EnableDisableDocument toggles the form's top-level controls,
 * leaving the progress loader alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.License;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Forms.Transaction
{
    public partial class CreditNoteVoucher : FormExtended
    {
        /// <summary>
        /// Returns the display number (iShowID) on success and -1 on failure. On success the out
        /// values carry the header's identity and the party adjustment id. On failure they keep the
        /// 0 and -1 set first, so callers can check either the return value or iActualDocNo.
        /// </summary>
        private long SaveNewDocument(out long iPartyAdjTranID, out long iActualDocNo)
        {
            iPartyAdjTranID = 0; iActualDocNo = -1;
            // Validation runs before any connection is opened, so a rejected form touches no
            // database state and never reaches the finally block.
            if (!ValidateFormData())
            {
                return -1;
            }

            DBH dbHelper = null;
            SqlConnection dbConn = null;
            SqlCommand dbCmd = null;
            SqlTransaction trans = null;

            StringBuilder sbSQL = new StringBuilder();

            try
            {
                dbHelper = new DBH(true);
                dbConn = dbHelper.GetConnection();
                dbCmd = dbConn.CreateCommand();
                // The single command is enlisted in this transaction and reused for every
                // statement below and in the helper methods. That is why each helper clears its
                // parameters before building its own.
                trans = dbConn.BeginTransaction();
                dbCmd.Connection = dbConn;
                dbCmd.Transaction = trans;

                string sSQL = null;
                long iShowDocNo = 0, iDocSeriesSL = 0;
                object createdObject = null;
                string sFormattedDocSeries, sFormattedDocNo;

                // Text3 of the party combo holds the ledger id as text; Convert.ToInt64 throws on
                // non-numeric text, which lands in the general catch and rolls back.
                long iPList = Convert.ToInt64(rcmbPartyLedger.Text3);
                object iAgentID = DBNull.Value;
                MyItem controllingAgent = cmbAgent.SelectedItem as MyItem;
                // The agent is optional: with no selection or an id of 0 or less, iAgentID stays
                // DBNull and the header stores NULL.
                if (controllingAgent != null && controllingAgent.MyLong > 0)
                {
                    iAgentID = controllingAgent.MyLong;
                }

                string sRefNo = string.Empty;

                string gstInvoiceType = string.Empty;
                string gstPOS = string.Empty;
                bool bolRegisteredParty = false;
                // With GST disabled both GST strings stay empty (stored as NULL below) and the
                // registered flag stays false.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    gstInvoiceType = lblInvoiceType.Text;
                    gstPOS = lblPointOfSupply.Text;
                    // A party counts as registered only when TagInt1 is 1, the point of supply is
                    // not "Export", and the label prompting a GSTIN update is hidden.
                    if (rcmbPartyLedger.TagInt1 == 1 && gstPOS != "Export")
                    {
                        bolRegisteredParty = !lblUpdatePartyGSTIN.Visible;
                    }
                    else
                    {
                        bolRegisteredParty = false;
                    }
                }

                //Insert the basic high-level Document Data
                sSQL = "SELECT ISNULL(MAX(iShowID), 0)+1 AS iNextPossibleID FROM CreditNoteDoc WITH (UPDLOCK, HOLDLOCK);";
                // UPDLOCK with HOLDLOCK keeps the range locked until the transaction ends, so two
                // concurrent saves cannot read the same maximum. For example, an existing maximum
                // of 41 yields 42, and an empty table yields 1.
                dbCmd.CommandText = sSQL;
                iShowDocNo = MyCore.GetLong(dbCmd.ExecuteScalar());
                if (iShowDocNo < 1)
                {
                    throw new Exception("Could not generate next Document number");
                }

                sFormattedDocSeries = string.Empty;
                // The series prefix is empty, so the serial equals the display number.
                iDocSeriesSL = iShowDocNo;
                // Pads the serial to six digits after the empty series: 42 becomes "000042".
                // Numbers above 999999 simply print all their digits, e.g. 1234567 becomes
                // "1234567".
                sFormattedDocNo = string.Format("{0}{1:000000}", sFormattedDocSeries, iDocSeriesSL);

                // A typed reference always wins. Only when the box is empty and a company format
                // exists is the reference built by passing the six-digit number as argument {0};
                // for example, a format "CN-{0}" with number 42 gives "CN-000042".
                if (CachedCompanySetting.Default.CreditNoteDocRefNoFormat.Length > 0 && txtRefNo.Text.Length == 0)
                {
                    sRefNo = string.Format(CachedCompanySetting.Default.CreditNoteDocRefNoFormat, iShowDocNo.ToString("000000"));
                }
                else
                {
                    sRefNo = txtRefNo.Text;
                }

                sbSQL.Length = 0;
                sbSQL.AppendLine("INSERT INTO CreditNoteDoc");
                sbSQL.AppendLine("(");
                sbSQL.AppendLine(" vDocSeries,");
                sbSQL.AppendLine(" iSeriesSL,");
                sbSQL.AppendLine(" vDocNo,");
                sbSQL.AppendLine(" iShowID,");
                sbSQL.AppendLine(" dteDocDate,");
                sbSQL.AppendLine(" vRefNo,");
                sbSQL.AppendLine(" dteRefDate,");
                sbSQL.AppendLine(" iAgentID,");
                sbSQL.AppendLine(" iPartyLedgerID,");
                sbSQL.AppendLine(" iRefInvoiceType,");
                sbSQL.AppendLine(" vRefDocNo,");
                sbSQL.AppendLine(" dteRefDocDate,");
                sbSQL.AppendLine(" iReasonCode,");
                sbSQL.AppendLine(" vResvTag1,");
                sbSQL.AppendLine(" vRemarks,");
                sbSQL.AppendLine(" dTaxTotal,");
                sbSQL.AppendLine(" dDocTotal,");
                sbSQL.AppendLine(" vGSTInvoiceType,");
                sbSQL.AppendLine(" vGSTPoS,");
                sbSQL.AppendLine(" bolRegisteredParty,");
                sbSQL.AppendLine(" vUserID");
                sbSQL.AppendLine(")");
                sbSQL.AppendLine("VALUES");
                sbSQL.AppendLine("(");
                sbSQL.AppendLine(" @vDocSeries,");
                sbSQL.AppendLine(" @iSeriesSL,");
                sbSQL.AppendLine(" @vDocNo,");
                sbSQL.AppendLine(" @iShowID,");
                sbSQL.AppendLine(" @dteDocDate,");
                sbSQL.AppendLine(" @vRefNo,");
                sbSQL.AppendLine(" @dteRefDate,");
                sbSQL.AppendLine(" @iAgentID,");
                sbSQL.AppendLine(" @iPartyLedgerID,");
                sbSQL.AppendLine(" @iRefInvoiceType,");
                sbSQL.AppendLine(" @vRefDocNo,");
                sbSQL.AppendLine(" @dteRefDocDate,");
                sbSQL.AppendLine(" @iReasonCode,");
                sbSQL.AppendLine(" @vResvTag1,");
                sbSQL.AppendLine(" @vRemarks,");
                sbSQL.AppendLine(" @dTaxTotal,");
                sbSQL.AppendLine(" @dDocTotal,");
                sbSQL.AppendLine(" @vGSTInvoiceType,");
                sbSQL.AppendLine(" @vGSTPoS,");
                sbSQL.AppendLine(" @bolRegisteredParty,");
                sbSQL.AppendLine(" @vUserID");
                sbSQL.AppendLine(");");
                sbSQL.AppendLine("SELECT SCOPE_IDENTITY();");

                // The trailing SELECT SCOPE_IDENTITY() makes ExecuteScalar below return the
                // identity generated by this INSERT in this scope, not one produced elsewhere.
                sSQL = sbSQL.ToString();
                dbCmd.CommandText = sSQL;
                dbCmd.Parameters.Clear();
                dbCmd.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = sFormattedDocSeries;
                dbCmd.Parameters.Add("@iSeriesSL", SqlDbType.BigInt).Value = iDocSeriesSL;
                dbCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
                dbCmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = iShowDocNo;
                dbCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                dbCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
                dbCmd.Parameters.Add("@dteRefDate", SqlDbType.Date).Value = dtpRefDate.Value;
                dbCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = iAgentID;
                dbCmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = iPList;
                // The reference type is stored as the zero-based index of the combo selection.
                dbCmd.Parameters.Add("@iRefInvoiceType", SqlDbType.Int).Value = cmbInvoiceRefType.SelectedIndex;
                dbCmd.Parameters.Add("@vRefDocNo", SqlDbType.NVarChar, 20).Value = vcmbOriginalInvoiceRef.Text;
                dbCmd.Parameters.Add("@dteRefDocDate", SqlDbType.Date).Value = dtpOriginalInvoiceRefDate.Value;
                // The reason code is stored one-based: the first reason stores 1, and no selection
                // (index -1) stores 0. The reason's text goes into vResvTag1 alongside it.
                dbCmd.Parameters.Add("@iReasonCode", SqlDbType.Int).Value = cmbReason.SelectedIndex + 1;
                dbCmd.Parameters.Add("@vResvTag1", SqlDbType.NVarChar, 255).Value = cmbReason.Text;
                dbCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                // Both totals are passed as the labels' text; the client converts them to float
                // when the command executes, and text that cannot be converted throws there.
                dbCmd.Parameters.Add("@dTaxTotal", SqlDbType.Float).Value = lblTaxTotalAmount.Text;
                dbCmd.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = lblNetTotalAmount.Text;
                // Empty GST strings become NULL rather than empty strings.
                dbCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(gstInvoiceType), DBNull.Value, gstInvoiceType);
                dbCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(string.IsNullOrEmpty(gstPOS), DBNull.Value, gstPOS);
                dbCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = bolRegisteredParty;
                // The Administrator account is recorded as NULL; any other user id is stored as
                // is.
                dbCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator", DBNull.Value, Program.CurrentUser.UserID);

                long iLastInsertedDocNo = 0;
                createdObject = dbCmd.ExecuteScalar();
                // SCOPE_IDENTITY yields NULL when no identity was generated. The DBNull check
                // keeps Convert from throwing an unclear cast error, and the check after it raises
                // a descriptive one instead.
                if (createdObject != DBNull.Value)
                {
                    iLastInsertedDocNo = Convert.ToInt64(createdObject);
                }

                if (iLastInsertedDocNo < 1)
                {
                    throw new Exception("Could not find last inserted Document number");
                }

                Dictionary<long, double> dicTaxLedgers;
                // Must run before the ledger postings, because it fills dicTaxLedgers with the
                // summed tax amount per tax ledger that InsertLedgerAccountValues posts.
                InsertRowLevelData(dbCmd, iLastInsertedDocNo, out dicTaxLedgers);

                // The ledger entries get the same reference as the header and the party adjustment
                // record, the one generated from the format when none was typed.
                InsertLedgerAccountValues(dbCmd, iLastInsertedDocNo, iShowDocNo, dicTaxLedgers, sFormattedDocNo, sRefNo);

                #region Party Adjustment
                // The party adjustment helper receives the same command, and therefore the same
                // transaction, with no leftover parameters. Its return value becomes the
                // iPartyAdjTranID out value.
                dbCmd.Parameters.Clear();
                iPartyAdjTranID = PartyAdjustment.InsertPartyAdjustableRecord(dbCmd
                    , iPList
                    , DocumentType.CreditNote
                    , iLastInsertedDocNo
                    , dtpDocDate.Value
                    , dtpDocDate.Value
                    , iShowDocNo
                    , sRefNo
                    , "Cr"
                    , MyCore.GetDouble(lblNetTotalAmount.Text));
                #endregion

                // Commit happens only after the header, rows, taxes, ledger entries and party
                // adjustment have all been written, so a failure at any step leaves none of them
                // behind.
                trans.Commit();
                // Clearing the reference means a later catch cannot try to roll back a transaction
                // that is already committed.
                trans = null;
                iActualDocNo = iLastInsertedDocNo;
                return iShowDocNo;
            }
            catch (SqlException sqlEx)
            {
                try
                {
                    // The rollback is wrapped so that a failure while rolling back (for example on
                    // a broken connection) cannot hide the original error that is being reported.
                    if (trans != null) { trans.Rollback(); }
                }
                catch { }
                trans = null;
                // SQL errors are logged with the server error number and shown to the user as a
                // friendlier warning built from the exception.
                Program.LogEvent(sqlEx.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, sqlEx.Number);
                bool bolHandled;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlEx, out bolHandled));
                return -1;
            }
            catch (Exception ex)
            {
                try
                {
                    if (trans != null) { trans.Rollback(); }
                }
                catch { }
                trans = null;
                // Any other exception, including the two explicit throws for number generation and
                // identity lookup, shows its message as an error and is logged with its type.
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" +
                    ex.Message);
                Program.LogEvent("An exception of type " + ex.GetType() + " was encountered while inserting the data.\r\n" + ex.Message,
                        REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return -1;
            }
            finally
            {
                // Runs on success and on both failure paths, closing the connection the helper
                // opened.
                if (dbHelper != null) { dbHelper.CloseConnection(); }
            }
        }

        /// <summary>
        /// Writes one CreditNoteRows record per filled grid row and one CreditNoteTaxes record per
        /// tax line held in each row's tax cell Tag. While doing so it sums tax amounts per ledger
        /// into dicTaxLedgers. It uses the caller's transaction-bound command and leaves it holding
        /// the tax insert.
        /// </summary>
        private void InsertRowLevelData(SqlCommand sqlTranEnabledCmd, long iDocNo
            , out Dictionary<long, double> dicTaxLedgers)
        {
            dicTaxLedgers = new Dictionary<long, double>();
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendLine("INSERT INTO CreditNoteRows");
            sbSQL.AppendLine("(iDocNo,");
            sbSQL.AppendLine(" iSL,");
            sbSQL.AppendLine(" iLedgerID,");
            sbSQL.AppendLine(" vHSNCode,");
            sbSQL.AppendLine(" dAmount,");
            sbSQL.AppendLine(" dTaxTotal,");
            sbSQL.AppendLine(" dNetTotal,");
            sbSQL.AppendLine(" vDescription");
            sbSQL.AppendLine(")");
            sbSQL.AppendLine("VALUES");
            sbSQL.AppendLine("(@iDocNo,");
            sbSQL.AppendLine(" @iSL,");
            sbSQL.AppendLine(" @iLedgerID,");
            sbSQL.AppendLine(" @vHSNCode,");
            sbSQL.AppendLine(" @dAmount,");
            sbSQL.AppendLine(" @dTaxTotal,");
            sbSQL.AppendLine(" @dNetTotal,");
            sbSQL.AppendLine(" @vDescription");
            sbSQL.AppendLine(");");

            string sSQL = sbSQL.ToString();
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sSQL;

            // The document id is fixed for every row, so it is set once; the other parameters are
            // created without values and reassigned for each row.
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dTaxTotal", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dNetTotal", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);

            // NewRowIndex is the index of the grid's blank entry row, so the loop covers only
            // filled rows; with no filled rows nothing is inserted.
            for (int i = 0; i < dgvTransaction.NewRowIndex; ++i)
            {
                sqlTranEnabledCmd.Parameters["@iSL"].Value = dgvTransaction.Rows[i].Cells[colSL.Index].Value;
                // The ledger cell must hold a MyItem; an empty or differently typed cell throws
                // here and the whole save rolls back.
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = ((MyItem)dgvTransaction.Rows[i].Cells[colLedger.Index].Value).MyLong;
                sqlTranEnabledCmd.Parameters["@vHSNCode"].Value = dgvTransaction.Rows[i].Cells[colHSN.Index].FormattedValue.ToString();
                // Amount, tax and net are each rounded to two decimals from their displayed
                // values, so what is stored matches what the user saw.
                sqlTranEnabledCmd.Parameters["@dAmount"].Value = Math.Round(Convert.ToDouble(dgvTransaction.Rows[i].Cells[colAmount.Index].FormattedValue), 2);
                sqlTranEnabledCmd.Parameters["@dTaxTotal"].Value = Math.Round(Convert.ToDouble(dgvTransaction.Rows[i].Cells[colTax.Index].FormattedValue), 2);
                sqlTranEnabledCmd.Parameters["@dNetTotal"].Value = Math.Round(Convert.ToDouble(dgvTransaction.Rows[i].Cells[colNet.Index].FormattedValue), 2);
                sqlTranEnabledCmd.Parameters["@vDescription"].Value = dgvTransaction.Rows[i].Cells[colDescription.Index].FormattedValue.ToString();

                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            #region Insert Taxes
            // Resetting Length reuses the builder for the tax statement.
            sbSQL.Length = 0;
            sbSQL.Append("INSERT INTO ");
            sbSQL.AppendLine("CreditNoteTaxes");
            sbSQL.AppendLine("(");
            sbSQL.AppendLine("   iDocNo,");
            sbSQL.AppendLine("   iItemSL,");
            sbSQL.AppendLine("   iSL,");
            sbSQL.AppendLine("   dPercent,");
            sbSQL.AppendLine("   dAmount,");
            sbSQL.AppendLine("   iTaxTypeID,");
            sbSQL.AppendLine("   iLedgerID,");
            sbSQL.AppendLine("   vBasedOn,");
            sbSQL.AppendLine("   bolInclusiveTax");
            sbSQL.AppendLine("   )");
            sbSQL.AppendLine("VALUES (");
            sbSQL.AppendLine("   @iDocNo,");
            sbSQL.AppendLine("   @iItemSL,");
            sbSQL.AppendLine("   @iSL,");
            sbSQL.AppendLine("   @dPercent,");
            sbSQL.AppendLine("   @dAmount,");
            sbSQL.AppendLine("   @iTaxTypeID,");
            sbSQL.AppendLine("   @iLedgerID,");
            sbSQL.AppendLine("   @vBasedOn,");
            sbSQL.AppendLine("   @bolInclusiveTax");
            sbSQL.AppendLine("   )");

            sSQL = sbSQL.ToString();
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sSQL;

            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iItemSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@dPercent", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@iTaxTypeID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vBasedOn", SqlDbType.NVarChar, 20);
            // Every tax row is stored with bolInclusiveTax false.
            sqlTranEnabledCmd.Parameters.Add("@bolInclusiveTax", SqlDbType.Bit).Value = false;

            LIDataCollection taxData;
            for (int iRow = 0; iRow < dgvTransaction.NewRowIndex; ++iRow)
            {
                taxData = (dgvTransaction[colTax.Index, iRow].Tag as LIDataCollection);
                if (taxData == null)
                {
                    // A row with no tax collection in its Tag is skipped, and later rows are still
                    // processed.
                    continue;
                }

                // The row's serial is stored as iItemSL so each tax line can be tied back to its
                // item row.
                object iItemSL = dgvTransaction.Rows[iRow].Cells[colSL.Index].Value;
                long iLedgerID;
                double dAmount;
                foreach (LIDataRow dr in taxData.LIDataList)
                {
                    dAmount = Math.Round(dr.Amount, 2);
                    iLedgerID = dr.LedgerID;
                    // Sums the already-rounded amounts per tax ledger across all rows. For
                    // example, 9.50 on ledger 7 in one row and 4.25 on ledger 7 in another give
                    // one entry of 13.75 for ledger 7.
                    if (dicTaxLedgers.ContainsKey(iLedgerID))
                    {
                        dicTaxLedgers[iLedgerID] += dAmount;
                    }
                    else
                    {
                        dicTaxLedgers.Add(iLedgerID, dAmount);
                    }

                    sqlTranEnabledCmd.Parameters["@iItemSL"].Value = iItemSL;
                    sqlTranEnabledCmd.Parameters["@iSL"].Value = dr.SL;
                    sqlTranEnabledCmd.Parameters["@dPercent"].Value = dr.Percent;
                    sqlTranEnabledCmd.Parameters["@dAmount"].Value = dAmount;
                    // A tax type id of 0 or less is stored as NULL.
                    sqlTranEnabledCmd.Parameters["@iTaxTypeID"].Value = MyCore.GetObjectIf(dr.TypeID <= 0, DBNull.Value, dr.TypeID);
                    sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = iLedgerID;
                    sqlTranEnabledCmd.Parameters["@vBasedOn"].Value = dr.CalcBase;

                    sqlTranEnabledCmd.ExecuteNonQuery();
                }
            }
            #endregion
        }

        /// <summary>
        /// Posts the document to LedgerTransaction. It writes one credit to the party for the net
        /// total, one debit per grid row for that row's pre-tax amount, and one debit per tax
        /// ledger for its summed tax. With one row of 100 on a sales ledger, 18 of tax on ledger 5
        /// and a net of 118, it writes Cr 118 to the party, Dr 100 to the sales ledger and Dr 18 to
        /// ledger 5.
        /// </summary>
        private void InsertLedgerAccountValues(SqlCommand sqlTranEnabledCmd, long iDocNo, long iShowDocNo
            , Dictionary<long, double> dicTaxLedgers
            , string sFormattedDocNo, string sRefNo)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendLine("INSERT INTO LedgerTransaction");
            sbSQL.AppendLine("(");
            sbSQL.AppendLine("   iLedgerID, ");
            sbSQL.AppendLine("   dteTranDate, ");
            sbSQL.AppendLine("   vTranDescription, ");
            sbSQL.AppendLine("   dTranAmount, ");
            sbSQL.AppendLine("   vDrCr, ");
            sbSQL.AppendLine("   vDocType, ");
            sbSQL.AppendLine("   iDocIDRef, ");
            sbSQL.AppendLine("   iShowDocID, ");
            sbSQL.AppendLine("   vDocNo, ");
            sbSQL.AppendLine("   vRefNo, ");
            sbSQL.AppendLine("   vUserID, ");
            sbSQL.AppendLine("   iOppLedgerID ");
            sbSQL.AppendLine(")");
            sbSQL.AppendLine("VALUES");
            sbSQL.AppendLine("(");
            sbSQL.AppendLine("   @iLedgerID, ");
            sbSQL.AppendLine("   @dteTranDate, ");
            sbSQL.AppendLine("   @vTranDescription, ");
            sbSQL.AppendLine("   @dTranAmount, ");
            sbSQL.AppendLine("   @vDrCr, ");
            sbSQL.AppendLine("   @vDocType, ");
            sbSQL.AppendLine("   @iDocIDRef, ");
            sbSQL.AppendLine("   @iShowDocID, ");
            sbSQL.AppendLine("   @vDocNo, ");
            sbSQL.AppendLine("   @vRefNo, ");
            sbSQL.AppendLine("   @vUserID, ");
            sbSQL.AppendLine("   @iOppLedgerID ");
            sbSQL.AppendLine(")");

            string sSQL = sbSQL.ToString();
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sSQL;

            // Date, document type, ids, numbers, reference and user are the same for every
            // posting, so they are set once; the remaining parameters change per posting below.
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.CreditNote.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iShowDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(Program.CurrentUser.UserID == "Administrator",
                DBNull.Value, Program.CurrentUser.UserID);

            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@dTranAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 3);
            sqlTranEnabledCmd.Parameters.Add("@iOppLedgerID", SqlDbType.BigInt);

            long iPartyLedgerID = Convert.ToInt64(rcmbPartyLedger.Text3);
            long iSalesLedgerID;

            // The party posting's opposite ledger is taken from the first grid row only, even when
            // later rows use other ledgers; an empty first row throws here.
            iSalesLedgerID = ((MyItem)dgvTransaction[colLedger.Index, 0].Value).MyLong;

            #region Insert party ledger value for net total amount
            sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = iPartyLedgerID;
            sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = txtRemarks.Text;
            // The party is credited with the displayed net total rounded to two decimals.
            sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = Math.Round(Convert.ToDouble(lblNetTotalAmount.Text), 2);
            sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = iSalesLedgerID;
            sqlTranEnabledCmd.Parameters["@vDrCr"].Value = "Cr";
            sqlTranEnabledCmd.ExecuteNonQuery();
            #endregion

            for (int iRow = 0; iRow < dgvTransaction.NewRowIndex; ++iRow)
            {
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = ((MyItem)dgvTransaction[colLedger.Index, iRow].Value).MyLong;
                sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = dgvTransaction[colDescription.Index, iRow].FormattedValue.ToString();
                // Row debits use the pre-tax amount; the tax part is posted separately through
                // dicTaxLedgers, and each row's opposite ledger is the party.
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = Math.Round(Convert.ToDouble(dgvTransaction[colAmount.Index, iRow].FormattedValue), 2);
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = iPartyLedgerID;
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = "Dr";
                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            // With no tax lines collected, no tax postings are made.
            if (dicTaxLedgers.Count > 0)
            {
                foreach (long item in dicTaxLedgers.Keys)
                {
                    sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = item;
                    sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = DBNull.Value;
                    // Tax postings carry no description, and their amounts are sums of values
                    // already rounded in InsertRowLevelData, so they are not rounded again here.
                    sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = dicTaxLedgers[item];
                    sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = iPartyLedgerID;
                    sqlTranEnabledCmd.Parameters["@vDrCr"].Value = "Dr";
                    sqlTranEnabledCmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only the form's direct child controls are toggled; controls inside containers follow
            // their disabled parent.
            foreach (Control ctl in Controls)
            {
                if (ctl != ldrProgress)
                    ctl.Enabled = bolEnable;
            }
        }
    }
}
