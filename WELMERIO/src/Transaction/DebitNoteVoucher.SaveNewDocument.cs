/*
 * Saves a new debit note inside one SQL transaction. After the form passes validation, it reserves
 * the next display number under an update lock and inserts the header row. It then writes the grid
 * rows and their tax lines, the ledger postings and a party adjustment record, and commits.
 * SaveNewDocument owns the connection and the transaction and hands one transaction-bound
 * SqlCommand to each helper in turn. Each helper clears and rebuilds the command's text and
 * parameters, so they must run in this order, after the header insert. InsertRowLevelData returns
 * per-tax-ledger sums, which InsertLedgerAccountValues posts as credits; any exception rolls back,
 * is logged and shown, and yields -1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;


namespace WELMERIO.Forms.Transaction
{
    public partial class DebitNoteVoucher : FormExtended
    {
        #region Private Methods

        /// <summary>
        /// Returns the display number (iShowID) on success and -1 on failed validation or any
        /// error. iActualDocNo receives the header's identity id, and iPartyAdjTranID receives the
        /// id from PartyAdjustment.InsertPartyAdjustableRecord.
        /// </summary>
        private long SaveNewDocument(out long iPartyAdjTranID, out long iActualDocNo)
        {
            // Both out values are assigned before any return path, so callers that get -1 find
            // iActualDocNo still at -1; it is overwritten only after a successful commit.
            iPartyAdjTranID = 0;
            iActualDocNo = -1;

            // Validation runs before any connection is opened, so a rejected form touches no
            // database state.
            if (!ValidateFormData())
            {
                return -1;
            }

            // Declared outside the try so the finally block can close the connection, and so both
            // catch blocks can see whether a transaction is still pending.
            DBH objDBH = null;
            SqlConnection conGlobal;
            SqlCommand sqlCmd;
            SqlTransaction sqlLocalTran = null;
            StringBuilder sbQuery = new StringBuilder();

            try
            {
                objDBH = new DBH(true);
                conGlobal = objDBH.GetConnection();
                sqlCmd = conGlobal.CreateCommand();
                // Once this local transaction is open, SqlClient refuses to execute a command on
                // the connection unless the command carries the transaction, hence the assignment
                // just below; every later query reuses this one command.
                sqlLocalTran = conGlobal.BeginTransaction();
                sqlCmd.Connection = conGlobal;
                sqlCmd.Transaction = sqlLocalTran;

                string sQry;
                long iNextPossibleDocID, iLastID;
                object objLastID;
                string sSeries, sFormattedDocID;
                long iSeriesSL;
                // The party ledger id is parsed from the combo's Text3; non-numeric text throws
                // FormatException, which the general catch turns into a rollback and an error
                // message.
                long iPartyLedgerID = Convert.ToInt64(rcmbPartyLedger.Text3);
                object agentID = DBNull.Value;
                // iAgentID stays DBNull unless an agent item with a positive MyLong is selected,
                // so an empty selection or a zero id stores NULL.
                MyItem selectedAgent = cmbAgent.SelectedItem as MyItem;
                if ((selectedAgent != null) && (selectedAgent.MyLong > 0))
                {
                    agentID = selectedAgent.MyLong;
                }

                string sRefNo = string.Empty;
                string invoiceType = string.Empty;
                string pos = string.Empty;
                bool registeredParty = false;
                // With GST disabled, invoiceType and pos stay empty and registeredParty stays
                // false; the empty strings are stored as NULL in the insert below.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    invoiceType = lblInvoiceType.Text;
                    pos = lblPointOfSupply.Text;

                    // A party counts as registered only when the combo's TagInt1 is 1, the point
                    // of supply is not "Export", and the update-GSTIN label is hidden; every other
                    // combination stores false.
                    if (rcmbPartyLedger.TagInt1 == 1 && pos != "Export")
                    {
                        registeredParty = !lblUpdatePartyGSTIN.Visible;
                    }
                    else
                    {
                        registeredParty = false;
                    }
                }


                // UPDLOCK with HOLDLOCK keeps the read range locked until commit or rollback, so a
                // second save running this query waits instead of reading the same maximum. An
                // empty table gives ISNULL(NULL,0)+1 = 1; a maximum of 41 gives 42.
                sQry = @"SELECT ISNULL(MAX(iShowID), 0)+1 AS iNextPossibleID FROM DebitNoteDoc WITH (UPDLOCK, HOLDLOCK);";
                sqlCmd.CommandText = sQry;

                iNextPossibleDocID = MyCore.GetLong(sqlCmd.ExecuteScalar());

                // Guards against a result below 1, which would otherwise be used as a document
                // number.
                if (iNextPossibleDocID < 1)
                {
                    throw new Exception("Could not generate next Document number");
                }


                // The series is empty, so vDocNo is the number zero-padded to six digits. For
                // example, 42 becomes "000042", and 1234567 keeps all seven digits because the
                // format pads but never truncates.
                sSeries = string.Empty;
                iSeriesSL = iNextPossibleDocID;
                sFormattedDocID = string.Format("{0}{1:000000}", sSeries, iSeriesSL);


                // A configured format is applied only when the user left the reference box blank;
                // with a format of "DN/{0}" and number 42, the reference becomes "DN/000042".
                // Otherwise the typed text is stored as is, even when it is empty.
                if (CachedCompanySetting.Default.DebitNoteDocRefNoFormat.Length > 0 && txtRefNo.Text.Length == 0)
                {
                    sRefNo = string.Format(
                                                CachedCompanySetting.Default.DebitNoteDocRefNoFormat,
                                                iNextPossibleDocID.ToString("000000")
                                            );
                }
                else
                {
                    sRefNo = txtRefNo.Text;
                }


                sbQuery.Length = 0;
                sbQuery.AppendLine("INSERT INTO DebitNoteDoc");
                sbQuery.AppendLine("(");
                sbQuery.AppendLine(" vDocSeries,");
                sbQuery.AppendLine(" iSeriesSL,");
                sbQuery.AppendLine(" vDocNo,");
                sbQuery.AppendLine(" iShowID,");
                sbQuery.AppendLine(" dteDocDate,");
                sbQuery.AppendLine(" vRefNo,");
                sbQuery.AppendLine(" dteRefDate,");
                sbQuery.AppendLine(" iAgentID,");
                sbQuery.AppendLine(" iPartyLedgerID,");
                sbQuery.AppendLine(" iRefInvoiceType,");
                sbQuery.AppendLine(" vRefDocNo,");
                sbQuery.AppendLine(" dteRefDocDate,");
                sbQuery.AppendLine(" iReasonCode,");
                sbQuery.AppendLine(" vResvTag1,");
                sbQuery.AppendLine(" vRemarks,");
                sbQuery.AppendLine(" dTaxTotal,");
                sbQuery.AppendLine(" dDocTotal,");
                sbQuery.AppendLine(" vGSTInvoiceType,");
                sbQuery.AppendLine(" vGSTPoS,");
                sbQuery.AppendLine(" bolRegisteredParty,");
                sbQuery.AppendLine(" vUserID");
                sbQuery.AppendLine(")");
                sbQuery.AppendLine("VALUES");
                sbQuery.AppendLine("(");
                sbQuery.AppendLine(" @vDocSeries,");
                sbQuery.AppendLine(" @iSeriesSL,");
                sbQuery.AppendLine(" @vDocNo,");
                sbQuery.AppendLine(" @iShowID,");
                sbQuery.AppendLine(" @dteDocDate,");
                sbQuery.AppendLine(" @vRefNo,");
                sbQuery.AppendLine(" @dteRefDate,");
                sbQuery.AppendLine(" @iAgentID,");
                sbQuery.AppendLine(" @iPartyLedgerID,");
                sbQuery.AppendLine(" @iRefInvoiceType,");
                sbQuery.AppendLine(" @vRefDocNo,");
                sbQuery.AppendLine(" @dteRefDocDate,");
                sbQuery.AppendLine(" @iReasonCode,");
                sbQuery.AppendLine(" @vResvTag1,");
                sbQuery.AppendLine(" @vRemarks,");
                sbQuery.AppendLine(" @dTaxTotal,");
                sbQuery.AppendLine(" @dDocTotal,");
                sbQuery.AppendLine(" @vGSTInvoiceType,");
                sbQuery.AppendLine(" @vGSTPoS,");
                sbQuery.AppendLine(" @bolRegisteredParty,");
                sbQuery.AppendLine(" @vUserID");
                sbQuery.AppendLine(");");
                // ExecuteScalar returns the first column of the first result set; the INSERT
                // yields none, so the value comes from this SELECT. SCOPE_IDENTITY gives the
                // identity created by this batch only, so inserts by other sessions or triggers
                // cannot leak in.
                sbQuery.AppendLine("SELECT SCOPE_IDENTITY();");
                sQry = sbQuery.ToString();

                sqlCmd.CommandText = sQry;
                // The command still carries the parameters of any earlier use, so they are dropped
                // before the header's parameters are added.
                sqlCmd.Parameters.Clear();

                sqlCmd.Parameters.Add("@vDocSeries", SqlDbType.NVarChar, 10).Value = sSeries;
                sqlCmd.Parameters.Add("@iSeriesSL", SqlDbType.BigInt).Value = iSeriesSL;
                sqlCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocID;
                sqlCmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = iNextPossibleDocID;
                // SmallDateTime keeps minute precision, so seconds in the stored date are rounded
                // by SQL Server.
                sqlCmd.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = dtpDocDate.Value.GetUpdatedCurrentTime();
                sqlCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
                sqlCmd.Parameters.Add("@dteRefDate", SqlDbType.Date).Value = dtpRefDate.Value;
                sqlCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = agentID;
                sqlCmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
                // SelectedIndex is stored directly, so a combo with nothing selected writes -1.
                sqlCmd.Parameters.Add("@iRefInvoiceType", SqlDbType.Int).Value = cmbInvoiceRefType.SelectedIndex;
                sqlCmd.Parameters.Add("@vRefDocNo", SqlDbType.NVarChar, 20).Value = vcmbOriginalInvoiceRef.Text;
                sqlCmd.Parameters.Add("@dteRefDocDate", SqlDbType.Date).Value = dtpOriginalInvoiceRefDate.Value;
                // The reason code is one-based: the first list entry stores 1, and no selection
                // (index -1) stores 0. The visible reason text is kept alongside in vResvTag1.
                sqlCmd.Parameters.Add("@iReasonCode", SqlDbType.Int).Value = (cmbReason.SelectedIndex + 1);
                sqlCmd.Parameters.Add("@vResvTag1", SqlDbType.NVarChar, 255).Value = cmbReason.Text;
                sqlCmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                // The totals are passed as label text; SqlClient converts them to float when the
                // command runs, so text that does not parse as a number fails the insert and rolls
                // everything back.
                sqlCmd.Parameters.Add("@dTaxTotal", SqlDbType.Float).Value = lblTaxTotalAmount.Text;
                sqlCmd.Parameters.Add("@dDocTotal", SqlDbType.Float).Value = lblNetTotalAmount.Text;
                // Empty GST strings become NULL rather than empty text, which is the case whenever
                // GST is disabled.
                sqlCmd.Parameters.Add("@vGSTInvoiceType", SqlDbType.NVarChar, 10).Value = (String.IsNullOrEmpty(invoiceType) ? DBNull.Value : (object)invoiceType);
                sqlCmd.Parameters.Add("@vGSTPoS", SqlDbType.NVarChar, 20).Value = (String.IsNullOrEmpty(pos) ? DBNull.Value : (object)pos);
                sqlCmd.Parameters.Add("@bolRegisteredParty", SqlDbType.Bit).Value = registeredParty;
                sqlCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value =
                                                                                                                    MyCore.GetObjectIf(
                                                                                                                                                            Program.CurrentUser.UserID == "Administrator",
                                                                                                                                                            DBNull.Value,
                                                                                                                                                            Program.CurrentUser.UserID
                                                                                                                                                        );

                // Starts at 0 so that a NULL identity leaves it below 1 and trips the guard below.
                iLastID = 0;

                // A null result (no row) converts to 0 through Convert.ToInt64, and a DBNull
                // result skips the conversion, so either way the guard throws and the transaction
                // is rolled back.
                objLastID = sqlCmd.ExecuteScalar();
                if (objLastID != DBNull.Value)
                {
                    iLastID = Convert.ToInt64(objLastID);
                }

                if (iLastID < 1)
                {
                    throw new Exception("Could not find last inserted Document number");
                }

                // The child rows are keyed by the identity id from the header insert, not by the
                // display number.
                Dictionary<long, double> dicTaxLedgers;
                InsertRowLevelData(sqlCmd, iLastID, out dicTaxLedgers);


                // The ledger postings receive both ids: the identity as the document reference and
                // the display number plus its padded text for showing.
                InsertLedgerAccountValues(
                                                    sqlCmd,
                                                    iLastID,
                                                    iNextPossibleDocID,
                                                    dicTaxLedgers,
                                                    sFormattedDocID,
                                                    sRefNo
                                                );

                // Clears the ledger-posting parameters so that PartyAdjustment starts from an
                // empty parameter list on the same transaction-bound command.
                sqlCmd.Parameters.Clear();


                DocumentType docType = DocumentType.DebitNote;
                long docID = iLastID;
                // Both dates passed to the adjustment are the picker's raw value, not the
                // time-adjusted value stored in the header and ledger rows.
                DateTime iShowDocDate = dtpDocDate.Value;
                DateTime docDate = iShowDocDate;
                // The party side is recorded as a debit for the full net total, matching the party
                // posting made in InsertLedgerAccountValues.
                string drCr = "Dr";
                double amount = MyCore.GetDouble(lblNetTotalAmount.Text);


                // This call runs on the same command, so its insert commits or rolls back together
                // with the document.
                iPartyAdjTranID = PartyAdjustment.InsertPartyAdjustableRecord(
                                                                                                            sqlCmd,
                                                                                                            iPartyLedgerID,
                                                                                                            docType, docID,
                                                                                                            iShowDocDate,
                                                                                                            docDate,
                                                                                                            iNextPossibleDocID,
                                                                                                            sRefNo,
                                                                                                            drCr,
                                                                                                            amount
                                                                                                        );


                // Nulling the transaction after commit tells both catch blocks that nothing is
                // left to roll back.
                sqlLocalTran.Commit();
                sqlLocalTran = null;

                // The identity id is published only after commit, so a failed save never reports a
                // stored id.
                iActualDocNo = iLastID;

                return iNextPossibleDocID;

            }
            catch (SqlException sqlEx)
            {
                #region Exception Handler

                // The rollback sits in its own try so that a failing rollback, for example on a
                // broken connection, does not replace the original SQL error, which is still
                // logged and shown.
                try
                {
                    if (sqlLocalTran != null)
                    {
                        sqlLocalTran.Rollback();
                    }
                }
                catch
                {
                }
                sqlLocalTran = null;

                // The log entry records the method and class names and the SQL error number for
                // matching the failure.
                Program.LogEvent(
                                        sqlEx.Message,
                                        REventType.iTError,
                                        MethodBase.GetCurrentMethod().Name,
                                        MethodBase.GetCurrentMethod().DeclaringType.Name,
                                        sqlEx.Number
                                  );

                bool isKnownError;
                // The user sees the text returned by DBH.GetUserFriendlySQLError as a warning,
                // rather than the raw SQL message.
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlEx, out isKnownError));

                #endregion

                return -1;
            }
            catch (Exception ex)
            {
                #region Exception Handler

                // Non-SQL failures, such as parse errors from form values or the explicit
                // numbering exceptions, roll back the same way.
                try
                {
                    if (sqlLocalTran != null)
                    {
                        sqlLocalTran.Rollback();
                    }
                }
                catch
                {
                }

                sqlLocalTran = null;

                // The user sees the exception message, and the log adds the exception type to it.
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + ex.Message);

                Program.LogEvent(
                                        "An exception of type " + ex.GetType() + " was encountered while inserting the data.\r\n" + ex.Message,
                                        REventType.iTError,
                                        MethodBase.GetCurrentMethod().Name,
                                        MethodBase.GetCurrentMethod().DeclaringType.Name

                                  );

                #endregion

                return -1;
            }
            finally
            {
                // Runs on every path, including the returns inside the catch blocks; objDBH is
                // null only when the DBH constructor itself threw.
                if (objDBH != null)
                {
                    objDBH.CloseConnection();
                }

            }
        }



        /// <summary>
        /// Writes one DebitNoteRows record per filled grid row, then one DebitNoteTaxes record per
        /// tax entry stored in each row's tax cell Tag. While doing so, it sums the rounded tax
        /// amounts per tax ledger into dicTaxLedgers for the ledger postings. It runs on the
        /// caller's transactional command and leaves that command's text and parameters replaced.
        /// </summary>
        private void InsertRowLevelData(SqlCommand sqlTranEnabledCmd, long iDocNo, out Dictionary<long, double> dicTaxLedgers)
        {
            // The dictionary is created up front so the out value is set even when the grid has no
            // rows or no taxes.
            dicTaxLedgers = new Dictionary<long, double>();

            string sQry;

            StringBuilder sbQry = new StringBuilder();
            sbQry.AppendLine("INSERT INTO DebitNoteRows");
            sbQry.AppendLine("(iDocNo,");
            sbQry.AppendLine(" iSL,");
            sbQry.AppendLine(" iLedgerID,");
            sbQry.AppendLine(" vHSNCode,");
            sbQry.AppendLine(" dAmount,");
            sbQry.AppendLine(" dTaxTotal,");
            sbQry.AppendLine(" dNetTotal,");
            sbQry.AppendLine(" vDescription");
            sbQry.AppendLine(")");
            sbQry.AppendLine("VALUES");
            sbQry.AppendLine("(@iDocNo,");
            sbQry.AppendLine(" @iSL,");
            sbQry.AppendLine(" @iLedgerID,");
            sbQry.AppendLine(" @vHSNCode,");
            sbQry.AppendLine(" @dAmount,");
            sbQry.AppendLine(" @dTaxTotal,");
            sbQry.AppendLine(" @dNetTotal,");
            sbQry.AppendLine(" @vDescription");
            sbQry.AppendLine(");");

            sQry = sbQry.ToString();

            // Parameters are declared once with their SQL types; only their values change per grid
            // row, while @iDocNo stays fixed for the whole document.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sQry;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dTaxTotal", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dNetTotal", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255);


            // NewRowIndex marks the blank entry row, so with three filled rows the loop covers
            // indexes 0 to 2. When the grid does not allow adding rows, NewRowIndex is -1 and no
            // rows are written.
            for (int i = 0; i < dgvTransaction.NewRowIndex; i++)
            {
                sqlTranEnabledCmd.Parameters["@iSL"].Value = dgvTransaction[colSL.Index, i].Value;
                // An empty ledger cell makes the MyLong read throw, which aborts the save through
                // the caller's rollback.
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = ((MyItem)dgvTransaction[colLedger.Index, i].Value).MyLong;
                sqlTranEnabledCmd.Parameters["@vHSNCode"].Value = dgvTransaction[colHSN.Index, i].FormattedValue.ToString();
                sqlTranEnabledCmd.Parameters["@dAmount"].Value = Math.Round(Convert.ToDouble(dgvTransaction[colAmount.Index, i].FormattedValue), 2);
                sqlTranEnabledCmd.Parameters["@dTaxTotal"].Value = Math.Round(Convert.ToDouble(dgvTransaction[colTax.Index, i].FormattedValue), 2);
                sqlTranEnabledCmd.Parameters["@dNetTotal"].Value = Math.Round(Convert.ToDouble(dgvTransaction[colNet.Index, i].FormattedValue), 2);
                sqlTranEnabledCmd.Parameters["@vDescription"].Value = dgvTransaction[colDescription.Index, i].FormattedValue.ToString();

                sqlTranEnabledCmd.ExecuteNonQuery();
            }


            // The same builder is reused for the tax insert, so it is emptied first.
            sbQry.Length = 0;
            sbQry.Append("INSERT INTO ");
            sbQry.AppendLine("DebitNoteTaxes");
            sbQry.AppendLine("(");
            sbQry.AppendLine("   iDocNo,");
            sbQry.AppendLine("   iItemSL,");
            sbQry.AppendLine("   iSL,");
            sbQry.AppendLine("   dPercent,");
            sbQry.AppendLine("   dAmount,");
            sbQry.AppendLine("   iTaxTypeID,");
            sbQry.AppendLine("   iLedgerID,");
            sbQry.AppendLine("   vBasedOn,");
            sbQry.AppendLine("   bolInclusiveTax");
            sbQry.AppendLine("   )");
            sbQry.AppendLine("VALUES (");
            sbQry.AppendLine("   @iDocNo,");
            sbQry.AppendLine("   @iItemSL,");
            sbQry.AppendLine("   @iSL,");
            sbQry.AppendLine("   @dPercent,");
            sbQry.AppendLine("   @dAmount,");
            sbQry.AppendLine("   @iTaxTypeID,");
            sbQry.AppendLine("   @iLedgerID,");
            sbQry.AppendLine("   @vBasedOn,");
            sbQry.AppendLine("   @bolInclusiveTax");
            sbQry.AppendLine("   )");

            sQry = sbQry.ToString();

            // The row parameters are replaced by the tax parameters; inclusive tax is fixed at
            // false for every tax line.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sQry;
            sqlTranEnabledCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iItemSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@iSL", SqlDbType.Int);
            sqlTranEnabledCmd.Parameters.Add("@dPercent", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@dAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@iTaxTypeID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vBasedOn", SqlDbType.NVarChar, 20);
            sqlTranEnabledCmd.Parameters.Add("@bolInclusiveTax", SqlDbType.Bit).Value = false;

            LIDataCollection items;

            for (int i = 0; i < dgvTransaction.NewRowIndex; i++)
            {
                // The tax breakdown lives in the tax cell's Tag, and the as-cast yields null when
                // the Tag is missing or holds another type.
                items = dgvTransaction[colTax.Index, i].Tag as LIDataCollection;

                if (items == null)
                {
                    // A row with no tax collection is skipped. Later rows still get their
                    // DebitNoteTaxes records and add to the tax ledger sums.
                    continue;
                }

                // Tax lines are linked to their item by the row's SL cell value, not by the grid
                // index.
                object currItemID = dgvTransaction.Rows[i].Cells[colSL.Index].Value;

                long taxLedgerID;
                double taxAmount;

                foreach (LIDataRow row in items.LIDataList)
                {
                    // Both the stored tax amount and the ledger sum use the same rounded value.
                    // For example, ledger 7 taxes of 9.00 and 4.50 on two rows give
                    // dicTaxLedgers[7] = 13.50, which equals the sum of its DebitNoteTaxes rows.
                    taxAmount = Math.Round(row.Amount, 2);
                    taxLedgerID = row.LedgerID;

                    if (dicTaxLedgers.ContainsKey(taxLedgerID))
                    {
                        dicTaxLedgers[taxLedgerID] += taxAmount;
                    }
                    else
                    {
                        dicTaxLedgers.Add(taxLedgerID, taxAmount);
                    }

                    sqlTranEnabledCmd.Parameters["@iItemSL"].Value = currItemID;
                    sqlTranEnabledCmd.Parameters["@iSL"].Value = row.SL;
                    sqlTranEnabledCmd.Parameters["@dPercent"].Value = row.Percent;
                    sqlTranEnabledCmd.Parameters["@dAmount"].Value = taxAmount;
                    // A non-positive tax type id is stored as NULL.
                    sqlTranEnabledCmd.Parameters["@iTaxTypeID"].Value = (row.TypeID <= 0 ? DBNull.Value : (object)row.TypeID);
                    sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = taxLedgerID;
                    sqlTranEnabledCmd.Parameters["@vBasedOn"].Value = row.CalcBase;

                    sqlTranEnabledCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Posts the document to LedgerTransaction. First it writes one debit to the party for the
        /// net total, with the first grid row's ledger as the opposite ledger. Then it writes one
        /// credit per grid row for its pre-tax amount and one credit per tax ledger for its summed
        /// tax, each with the party as opposite ledger. For example, rows of 100 and 50 plus 18 tax
        /// give Dr 168 and credits of 100, 50 and 18, which balance only when the net label equals
        /// that sum.
        /// </summary>
        private void InsertLedgerAccountValues(
                                                                SqlCommand sqlTranEnabledCmd,
                                                                long iDocNo,
                                                                long iShowDocNo,
                                                                Dictionary<long, double> dicTaxLedgers,
                                                                string sFormattedDocNo,
                                                                string sRefNo
                                                           )
        {
            StringBuilder sbQry = new StringBuilder();

            sbQry.AppendLine("INSERT INTO LedgerTransaction");
            sbQry.AppendLine("(");
            sbQry.AppendLine("   iLedgerID, ");
            sbQry.AppendLine("   dteTranDate, ");
            sbQry.AppendLine("   vTranDescription, ");
            sbQry.AppendLine("   dTranAmount, ");
            sbQry.AppendLine("   vDrCr, ");
            sbQry.AppendLine("   vDocType, ");
            sbQry.AppendLine("   iDocIDRef, ");
            sbQry.AppendLine("   iShowDocID, ");
            sbQry.AppendLine("   vDocNo, ");
            sbQry.AppendLine("   vRefNo, ");
            sbQry.AppendLine("   vUserID, ");
            sbQry.AppendLine("   iOppLedgerID ");
            sbQry.AppendLine(")");
            sbQry.AppendLine("VALUES");
            sbQry.AppendLine("(");
            sbQry.AppendLine("   @iLedgerID, ");
            sbQry.AppendLine("   @dteTranDate, ");
            sbQry.AppendLine("   @vTranDescription, ");
            sbQry.AppendLine("   @dTranAmount, ");
            sbQry.AppendLine("   @vDrCr, ");
            sbQry.AppendLine("   @vDocType, ");
            sbQry.AppendLine("   @iDocIDRef, ");
            sbQry.AppendLine("   @iShowDocID, ");
            sbQry.AppendLine("   @vDocNo, ");
            sbQry.AppendLine("   @vRefNo, ");
            sbQry.AppendLine("   @vUserID, ");
            sbQry.AppendLine("   @iOppLedgerID ");
            sbQry.AppendLine(")");

            string sQry = sbQry.ToString();

            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sQry;

            // These values are shared by every posting of the document, so they are set once; the
            // user id uses the same GetObjectIf choice as the header insert.
            sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = dtpDocDate.Value.GetUpdatedCurrentTime();
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.DebitNote.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocNo;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iShowDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = sFormattedDocNo;
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = sRefNo;
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value =
                                                                                                                    MyCore.GetObjectIf(
                                                                                                                                                            Program.CurrentUser.UserID == "Administrator",
                                                                                                                                                            DBNull.Value,
                                                                                                                                                            Program.CurrentUser.UserID
                                                                                                                                                        );

            // These parameters change per posting and are filled before each execute.
            sqlTranEnabledCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@vTranDescription", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@dTranAmount", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@vDrCr", SqlDbType.NVarChar, 3);
            sqlTranEnabledCmd.Parameters.Add("@iOppLedgerID", SqlDbType.BigInt);

            // The party id is parsed again from the combo, so it matches the value the header
            // stored.
            long iPartyLedgerID = Convert.ToInt64(rcmbPartyLedger.Text3);
            // Row 0 supplies the opposite ledger of the party line, so at least one filled grid
            // row is required; otherwise the read throws and the save rolls back.
            long iItemLedgerID = ((MyItem)dgvTransaction[colLedger.Index, 0].Value).MyLong;

            sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = iPartyLedgerID;
            sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = txtRemarks.Text;
            // The party debit comes from the net total label, rounded to two places, not from a
            // sum of the grid values.
            sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = Math.Round(Convert.ToDouble(lblNetTotalAmount.Text), 2);
            sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = iItemLedgerID;
            sqlTranEnabledCmd.Parameters["@vDrCr"].Value = "Dr";

            sqlTranEnabledCmd.ExecuteNonQuery();

            // Each row is credited with its amount column, so taxes are left out here and are
            // posted separately below.
            for (int i = 0; i < dgvTransaction.NewRowIndex; i++)
            {
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = ((MyItem)dgvTransaction[colLedger.Index, i].Value).MyLong;
                sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = dgvTransaction[colDescription.Index, i].FormattedValue.ToString();
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = Math.Round(Convert.ToDouble(dgvTransaction[colAmount.Index, i].FormattedValue), 2);
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = iPartyLedgerID;
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = "Cr";

                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            // The tax credits carry no description and post one line per distinct tax ledger, not
            // one per row.
            foreach (long taxLedgerID in dicTaxLedgers.Keys)
            {
                sqlTranEnabledCmd.Parameters["@iLedgerID"].Value = taxLedgerID;
                sqlTranEnabledCmd.Parameters["@vTranDescription"].Value = DBNull.Value;
                sqlTranEnabledCmd.Parameters["@dTranAmount"].Value = dicTaxLedgers[taxLedgerID];
                sqlTranEnabledCmd.Parameters["@iOppLedgerID"].Value = iPartyLedgerID;
                sqlTranEnabledCmd.Parameters["@vDrCr"].Value = "Cr";

                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }

        #endregion
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only the form's direct children are toggled; controls inside containers follow their
            // parent's Enabled state.
            foreach (Control ctl in Controls)
            {
                if (ctl != ldrProgress)
                    ctl.Enabled = bolEnable;
            }
        }
    }
}
