/*
 * Saves an order document from the form: one header row in KOT plus one KOTItems row per grid
 * line, all inside a single SQL transaction, and then resets the form for the next order.
 * SaveNReadyKBOT first resolves the table or room reference, checking an open stay in the
 * front-desk database when a room guest is attached. It then either updates an unbilled existing
 * header or inserts a new one. While writing item rows it sums quantities per product into two
 * dictionaries, and hands them to the helpers that post negative stock movements to
 * ItemTransaction for ordered items and formula ingredients. All helpers reuse the same
 * transaction-bound command and clear its parameters before rebinding. ValidateKBOTData is a
 * separate check of the form fields and is not called from the save path.
 */
#region [Using [IMPORT] Directives]
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;

using WELMERIO.Data.Structure;

using WELMERIO.Shared.SQLClient;
#endregion

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        #region [Method :: Save KBOT]
        /// <summary>
        /// Returns new KBOTID on success, -1 on error
        /// </summary>
        private long SaveNReadyKBOT()
        {
            // objDBH and sqlTran start as null so the finally block and both catch blocks can tell
            // whether a connection was opened and whether a transaction is still pending.
            DBH objDBH = null; SqlConnection objConnection; SqlCommand sqlCmd;
            SqlTransaction sqlTran = null;
            long iKBOTID;
            // Both dictionaries are keyed by product ID, so a product entered on several grid rows
            // gets one accumulated entry. dicKOTProduct holds the summed dQtyPU for stock
            // deduction, and dicFormulaParam holds the formula type and summed dQtyPU for
            // ingredient deduction.
            Dictionary<long, FormulaTypeQtyPU> dicFormulaParam;
            Dictionary<long, double> dicKOTProduct;

            try
            {
                objDBH = new DBH("Save KBOT", true);
                objConnection = objDBH.GetConnection();
                sqlCmd = objConnection.CreateCommand();
                // The transaction is started before any write and attached to sqlCmd. Every
                // statement issued through sqlCmd runs inside it, including those run by the
                // helper methods that receive sqlCmd, so a failure anywhere can roll back the
                // whole document.
                sqlTran = objConnection.BeginTransaction();
                sqlCmd.Connection = objConnection;
                sqlCmd.Transaction = sqlTran;

                dicFormulaParam = new Dictionary<long, FormulaTypeQtyPU>();
                dicKOTProduct = new Dictionary<long, double>();

                StringBuilder sbQuery = new StringBuilder();

                String sTableOrRoomRef;
                // A null or empty Tag on the guest label means no room guest is attached, and the
                // typed table reference is used as is.
                if ((lblRoomGuestIdentityValue.Tag == null) || (String.IsNullOrEmpty(lblRoomGuestIdentityValue.Tag.ToString())))
                {
                    sTableOrRoomRef = cmbTableRef.Text.Trim();
                }
                else
                {
                    sTableOrRoomRef = lblRoomGuestIdentityValue.Tag.ToString();
                    String sReservationNo;
                    Int64 iRoomNo;

                    // When the tag still parses into a reservation number and a room number, the
                    // stay must be open (checked in and not checked out) in the front-desk
                    // database before the order can be saved against that room.
                    if (FrontDeskShared.ParseTableRefForFrontDeskSupport(sTableOrRoomRef, out sReservationNo, out iRoomNo))
                    {
                        DBH objDBH_FD = null;
                        try
                        {
                            // A separate DBH on the front-desk database is used for this check,
                            // and the finally block below closes it whether the check passes or
                            // throws.
                            objDBH_FD = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);

                            sbQuery.Length = 0;
                            sbQuery.AppendLine("SELECT *");
                            sbQuery.AppendLine("FROM BookCheckInOut");
                            sbQuery.AppendLine("WHERE(dteCheckIn IS NOT NULL)");
                            sbQuery.AppendLine(" AND (dteCheckOut IS NULL)");
                            sbQuery.AppendLine(" AND (iRoomNo = @iRoomNo)");
                            sbQuery.AppendLine(" AND (vReservationNo = @vReservationNo);");

                            String sFD_SQL = sbQuery.ToString();
                            SqlCommand sqlFDCmd = new SqlCommand(sFD_SQL);
                            sqlFDCmd.Parameters.Add("@iRoomNo", SqlDbType.BigInt).Value = iRoomNo;
                            sqlFDCmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                            // No matching open stay: the status grid is refreshed and the
                            // exception is caught by the general catch below, which rolls back
                            // (nothing has been written yet), shows the message and returns -1.
                            if (!objDBH_FD.IsTupleExist(sqlFDCmd))
                            {
                                // This Room No has been checked out in Front Desk.
                                RefreshTableStatusGrid(0);
                                throw new Exception("No checked in guest found for the Room No. " + iRoomNo.ToString());
                            }
                        }
                        finally
                        {
                            if (objDBH_FD != null) objDBH_FD.CloseConnection();
                        }
                    }
                    else
                    {
                        // Table ref is no more RRoom Reference Code. It is updated by shifting the food in restobar screen to some other table
                        sTableOrRoomRef = cmbTableRef.Text.Trim();
                    }

                }

                // A positive _iKBOTIDInEdit means an existing document is being edited. Its header
                // is re-read inside the transaction before anything is changed.
                if (_iKBOTIDInEdit > 0)
                {
                    // This is edit mode transaction. Do the update
                    sqlCmd.CommandText = "SELECT iSaleDocID FROM KOT WHERE iKOTID = @iKOTID";
                    sqlCmd.Parameters.Add("@iKOTID", SqlDbType.BigInt).Value = _iKBOTIDInEdit;
                    DataTable dt = objDBH.GetInitedDataTableObject(sqlCmd, false, true);
                    // The header row has been deleted since it was loaded, so the edit cannot be
                    // applied.
                    if (dt.Rows.Count == 0)
                    {
                        throw new Exception("The changes cannot be saved as the " + _sKBOTName + " is no more exist");
                    }
                    // A null iSaleDocID becomes an empty string through ToString, so only a
                    // document already linked to a sale is rejected here.
                    if (dt.Rows[0]["iSaleDocID"].ToString().Length > 0)
                    {
                        throw new Exception("The changes cannot be saved as the " + _sKBOTName + " is already billed");
                    }

                    // In edit mode the existing ID is kept, and the header is overwritten before
                    // DeleteKBOTNonMasterRecords runs. The item rows below are then written again
                    // in full from the grid under that same ID.
                    iKBOTID = _iKBOTIDInEdit;
                    this.UpdateKBOTMaster(sqlCmd, iKBOTID, sTableOrRoomRef);
                    this.DeleteKBOTNonMasterRecords(objDBH, iKBOTID, sqlCmd, "Edit Default");
                }
                else
                {
                    // This is new document save
                    iKBOTID = this.SaveNewKBOTMaster(sqlCmd, sTableOrRoomRef);
                }

                sbQuery.Length = 0;
                sbQuery.AppendLine("INSERT INTO KOTItems(iKOTID, iSL, iItemCode, dQty, iUnitCode, dRate)");
                sbQuery.AppendLine("VALUES(@iKOTID, @iSL, @iItemCode, @dQty, @iUnitCode, @dRate)");

                String sSQL = sbQuery.ToString();

                // The command still carries parameters from the header statement, so they are
                // cleared. @iKOTID is then bound once for all rows, and the other parameters are
                // added without values and filled per grid row.
                sqlCmd.Parameters.Clear();
                sqlCmd.CommandText = sSQL;
                sqlCmd.Parameters.Add("@iKOTID", SqlDbType.BigInt).Value = iKBOTID;
                sqlCmd.Parameters.Add("@iSL", SqlDbType.Int);
                sqlCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                sqlCmd.Parameters.Add("@dQty", SqlDbType.Float);
                sqlCmd.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
                sqlCmd.Parameters.Add("@dRate", SqlDbType.Float);

                // One KOTItems insert is made per grid row, in grid order. A conversion failure on
                // any cell throws and rolls back the whole document.
                for (int i = 0; i < dgvSelectedKBOTItems.Rows.Count; i++)
                {
                    sqlCmd.Parameters["@iSL"].Value = dgvSelectedKBOTItems[colKBOTSL.Index, i].FormattedValue;

                    long iProductID = Convert.ToInt64(dgvSelectedKBOTItems[colKBOTPID.Index, i].FormattedValue);
                    sqlCmd.Parameters["@iItemCode"].Value = iProductID;

                    double dActualQty = Convert.ToDouble(dgvSelectedKBOTItems[colKBOTQty.Index, i].FormattedValue);
                    sqlCmd.Parameters["@dQty"].Value = dActualQty;

                    // The unit cell holds a MyItem whose MyLong is stored as the unit code and
                    // whose "ConvF" entry scales the entered quantity.
                    MyItem unit = (MyItem)dgvSelectedKBOTItems[colKBOTUnit.Index, i].Value;
                    sqlCmd.Parameters["@iUnitCode"].Value = unit.MyLong;
                    sqlCmd.Parameters["@dRate"].Value = dgvSelectedKBOTItems[colKBOTRate.Index, i].FormattedValue;

                    sqlCmd.ExecuteNonQuery();

                    // For example, a quantity of 2 in a unit whose ConvF is 12 gives a dQtyPU of
                    // 24, and this converted figure is what both dictionaries accumulate.
                    double dQtyPU = dActualQty * unit.GetDicDoubleValue("ConvF");

                    // The quantity cell's Tag flags rows whose stock is deducted on order, and
                    // Convert.ToBoolean treats a null Tag as false. Repeated products are summed,
                    // so rows of 24 and 6 for the same product give a single entry of 30.
                    if ((RestobarSetting.Default.DeductStockOnOrder) && (Convert.ToBoolean(dgvSelectedKBOTItems[colKBOTQty.Index, i].Tag)))
                    {
                        if (dicKOTProduct.ContainsKey(iProductID))
                        {
                            dicKOTProduct[iProductID] += dQtyPU;
                        }
                        else
                        {
                            dicKOTProduct.Add(iProductID, dQtyPU);
                        }
                    }


                    // Check and save production formula product
                    if (_bolProductionFormulaEnabled)
                    {
                        // The product cell's Tag flags a product with a production formula. The
                        // serial cell's Tag supplies the formula type, and only the first row's
                        // type is kept when the product repeats.
                        if (Convert.ToBoolean(dgvSelectedKBOTItems[colKBOTPID.Index, i].Tag))
                        {
                            if (dicFormulaParam.ContainsKey(iProductID))
                            {
                                dicFormulaParam[iProductID].QtyPU += dQtyPU;
                            }
                            else
                            {
                                dicFormulaParam.Add(iProductID, new FormulaTypeQtyPU(
                                    Convert.ToInt32(dgvSelectedKBOTItems[colKBOTSL.Index, i].Tag), dQtyPU));
                            }
                        }
                    }
                }   // for product list of KBOT

                // Save KOT Transaction if enabled
                if (RestobarSetting.Default.DeductStockOnOrder)
                {
                    // The helper returns immediately when no row was flagged, so an empty
                    // dictionary writes nothing.
                    this.SaveItemTransactionOnOrder(objDBH, sqlCmd, iKBOTID, dicKOTProduct);
                }

                // Save production formula product if present
                if (dicFormulaParam.Count > 0)
                {
                    // Ingredient postings are written after the ordered-item postings and before
                    // the commit, so they succeed or fail together with the document.
                    this.SaveProductionFormulaItemsIfPresent(objDBH, sqlCmd, iKBOTID, dicFormulaParam);
                }

                // Commit happens only after every insert has succeeded. Clearing sqlTran
                // afterwards stops the catch blocks from trying to roll back an already committed
                // transaction if a form-reset step below throws.
                sqlTran.Commit();
                sqlTran = null;

                // Set the Form controls ready as per value from config setting and last data of the session
                _sLastSavedTableRef = sTableOrRoomRef;

                // In a single-user setup the displayed serial is advanced locally; with multiple
                // users the value is left as it is.
                if (!LicenseSetting.Default.MultiUser)
                {
                    // Now update local variable for KBOT SL No
                    txtKBOTSL.Text = (Convert.ToInt32(txtKBOTSL.Text) + 1).ToString();
                }
                // The steps below return the entry controls to a blank new-order state, with the
                // room-guest tag cleared so the next save uses the table reference.
                cmbServicePlace.Enabled = true;
                cmbTableRef.Enabled = true;
                cmbTableRef.Text = "";

                lblRoomGuestIdentityValue.Text = "Running Table...";
                lblRoomGuestIdentityValue.ForeColor = SystemColors.ControlText;
                lblRoomGuestIdentityValue.Tag = null;

                // Text3 is set to "0" so the next save sees a waiter ID below 1 and stores NULL
                // for the agent.
                rcmbWaiter.Text1 = "";
                rcmbWaiter.Text2 = "Not Applicable";
                rcmbWaiter.Text3 = "0";

                txtSL.Text = "1";

                rcmbProducts.Text1 = "";
                numQty.Text = "1";
                cmbUnit.SelectedIndex = -1;
                numRate.Text = "0.00";
                numAmount.Text = "0.00";

                chkComplementaryKBOT.Checked = false;
                txtWelmerioKBOTAmount.Text = "0.00";
                dgvSelectedKBOTItems.Rows.Clear();

                // Resetting _iKBOTIDInEdit to 0 makes the next save insert a new document instead
                // of updating this one.
                _iKBOTIDInEdit = 0;
                SetDefaultServicePlace();
                cmbTableRef.Focus();

                RefreshTableStatusGrid(100);                

                return iKBOTID;
            }
            catch (SqlException sqlEx)
            {
                // The SQL error is first turned into a user message, which also reports whether
                // the connection was lost.
                bool bolConnectionLost;
                String sUserError = DBH.GetUserFriendlySQLError(sqlEx, out bolConnectionLost);
                try
                {
                    // Rollback failures are swallowed so the original SQL error is the one
                    // reported and logged.
                    if (sqlTran != null) sqlTran.Rollback();
                }
                catch { }
                sqlTran = null;
                if (bolConnectionLost)
                {
                    // After a lost connection the handler closes and reopens it; a null connection
                    // from GetConnection is taken as a failed reconnect and appended to the
                    // message.
                    objDBH.CloseConnection();
                    if (objDBH.GetConnection() == null)
                    {
                        sUserError += "\r\nRe-connection to database also failed";
                    }
                }
                _logHandler.LogEvent(sqlEx.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);

                Msg.ShowError(sUserError);

                return -1;
            }
            catch (Exception ex)
            {
                // Non-SQL failures, including the front-desk, edit-mode and missing-identity
                // checks, roll back the same way and return -1.
                try
                {
                    if (sqlTran != null) sqlTran.Rollback();
                }
                catch { }
                sqlTran = null;

                Msg.ShowError(ex.Message);
                // The logged text adds the inner exception's message on a new line when one
                // exists, while the user sees only the outer message.
                StringBuilder sbErr = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return -1;
            }
            finally
            {
                // The main connection is closed on every path, including both -1 returns and the
                // successful return.
                if (objDBH != null)
                {
                    objDBH.CloseConnection();
                }
            }
        }

        #region [Hive Methods ::: All invoked in SaveNReadyKOT()]
        /// <summary>
        /// Updates the main KOT record, including its date
        /// </summary>
        /// <param name="sqlTranEnabledCmd">Command bound to the open transaction</param>
        /// <param name="iKBOTID">ID of the KOT being updated</param>
        /// <param name="sTableOrRoomRef">Table or room reference of the KOT</param>
        private void UpdateKBOTMaster(SqlCommand sqlTranEnabledCmd, Int64 iKBOTID, String sTableOrRoomRef)
        {
            // Every editable header column is overwritten from the current form values.
            // iKOTDailySL and iSaleDocID are not touched, so an edited document keeps its daily
            // serial and stays unbilled.
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.AppendLine("UPDATE KOT");
            sbSQL.AppendLine("SET dteKOTDate = @dteKOTDate,");
            sbSQL.AppendLine("   vTableRef = @vTableRef,");
            sbSQL.AppendLine("   iAgentID = @iAgentID,");
            sbSQL.AppendLine("   bolComplementary = @bolComplementary,");
            sbSQL.AppendLine("   dProductValueTotal = @dProductValueTotal,");
            sbSQL.AppendLine("   iServicePlaceID = @iServicePlaceID,");
            sbSQL.AppendLine("   dServiceChargePercent = @dServiceChargePercent,");
            sbSQL.AppendLine("   vUserID = @vUserID,");
            sbSQL.AppendLine("   iMode = @iMode");
            sbSQL.AppendLine("WHERE iKOTID = @iKOTID");

            String sSQL = sbSQL.ToString();
            // The command arrives carrying the SELECT's @iKOTID parameter, so the parameters are
            // cleared before this statement's set is bound.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sSQL;

			sqlTranEnabledCmd.Parameters.Add("@dteKOTDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpKBOTDate.Value);

            sqlTranEnabledCmd.Parameters.Add("@vTableRef", SqlDbType.NVarChar, 30).Value = sTableOrRoomRef;
            // A waiter ID below 1, including the "0" set on form reset, is stored as NULL for
            // iAgentID.
            long iWaiterID = MyCore.GetLong(rcmbWaiter.Text3);
            if (iWaiterID < 1)
            {
                sqlTranEnabledCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = DBNull.Value;
            }
            else
            {
                sqlTranEnabledCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = iWaiterID;
            }
            sqlTranEnabledCmd.Parameters.Add("@bolComplementary", SqlDbType.Bit).Value = chkComplementaryKBOT.Checked;

            // The amount is passed as text and converted to float by the parameter when the
            // statement executes; non-numeric text fails the save.
            sqlTranEnabledCmd.Parameters.Add("@dProductValueTotal", SqlDbType.Float).Value = txtWelmerioKBOTAmount.Text;

            // The service place must be selected. Its MyLong gives the ID, and its "Charge" entry
            // is copied as the service-charge percent at save time.
            MyItem miServicePlace = cmbServicePlace.SelectedItem as MyItem;
            sqlTranEnabledCmd.Parameters.Add("@iServicePlaceID", SqlDbType.BigInt).Value = miServicePlace.MyLong;
            sqlTranEnabledCmd.Parameters.Add("@dServiceChargePercent", SqlDbType.Float).Value = miServicePlace.GetDicDoubleValue("Charge");

            // The Administrator user is stored as NULL in vUserID; any other user ID is stored as
            // is.
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator", _upCurrentUser.UserID, DBNull.Value);
            sqlTranEnabledCmd.Parameters.Add("@iMode", SqlDbType.Int).Value = (int)_restobarMode;
            sqlTranEnabledCmd.Parameters.Add("@iKOTID", SqlDbType.BigInt).Value = iKBOTID;

            sqlTranEnabledCmd.ExecuteNonQuery();
        }   // end of method UpdateKBOTMaster

        /// <summary>
        /// Inserts a new KOT master record and returns its ID
        /// </summary>
        /// <param name="sqlTranEnabledCmd">Command bound to the open transaction</param>
        /// <param name="sTableOrRoomRef">Table or room reference of the KOT</param>
        private Int64 SaveNewKBOTMaster(SqlCommand sqlTranEnabledCmd, String sTableOrRoomRef)
        {
            // The daily serial is computed inside the INSERT as one more than the highest
            // iKOTDailySL for the same calendar day, mode and service place. For example, if
            // today's documents for that place and mode hold 1 to 4, the new one gets 5; the first
            // one of a day gets 1 through ISNULL.
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendLine("INSERT INTO KOT ");
            sbSQL.AppendLine("(");
            sbSQL.AppendLine("  dteKOTDate, iKOTDailySL, vTableRef, iAgentID, bolComplementary, ");
            sbSQL.AppendLine("  iSaleDocID, dProductValueTotal, iServicePlaceID, dServiceChargePercent, vUserID, iMode");
            sbSQL.AppendLine(")");
            sbSQL.AppendLine("VALUES");
            sbSQL.AppendLine("(");
            sbSQL.AppendLine("  @dteKOTDate, ");
            sbSQL.AppendLine("  (");
            sbSQL.AppendLine("    SELECT ISNULL(MAX(iKOTDailySL), 0) + 1 AS iNextID");
            sbSQL.AppendLine("    FROM KOT");
            sbSQL.AppendLine("    WHERE DATEDIFF(DD, dteKOTDate, @dteKOTDate) = 0");
            sbSQL.AppendLine("      AND iMode = @iMode");
            sbSQL.AppendLine("      AND iServicePlaceID = @iServicePlaceID");
            sbSQL.AppendLine("  ),");
            sbSQL.AppendLine("  @vTableRef, @iAgentID, @bolComplementary, ");
            sbSQL.AppendLine("  @iSaleDocID, @dProductValueTotal, @iServicePlaceID, @dServiceChargePercent, @vUserID, @iMode");
            // SCOPE_IDENTITY() is batched after the INSERT so ExecuteScalar returns the identity
            // generated by this insert.
            sbSQL.AppendLine("); SELECT SCOPE_IDENTITY()");

            String sSQL = sbSQL.ToString();


            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.CommandText = sSQL;
			sqlTranEnabledCmd.Parameters.Add("@dteKOTDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpKBOTDate.Value);
			sqlTranEnabledCmd.Parameters.Add("@vTableRef", SqlDbType.NVarChar, 30).Value = sTableOrRoomRef;
            long iWaiterID = MyCore.GetLong(rcmbWaiter.Text3);
            if (iWaiterID < 1)
            {
                sqlTranEnabledCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = DBNull.Value;
            }
            else
            {
                sqlTranEnabledCmd.Parameters.Add("@iAgentID", SqlDbType.BigInt).Value = iWaiterID;
            }
            sqlTranEnabledCmd.Parameters.Add("@bolComplementary", SqlDbType.Bit).Value = chkComplementaryKBOT.Checked;
            // iSaleDocID starts as NULL, which is what the edit-mode check in SaveNReadyKBOT
            // treats as not yet billed.
            sqlTranEnabledCmd.Parameters.Add("@iSaleDocID", SqlDbType.BigInt).Value = DBNull.Value;

            sqlTranEnabledCmd.Parameters.Add("@dProductValueTotal", SqlDbType.Float).Value = txtWelmerioKBOTAmount.Text;

            MyItem miServicePlace = cmbServicePlace.SelectedItem as MyItem;
            sqlTranEnabledCmd.Parameters.Add("@iServicePlaceID", SqlDbType.BigInt).Value = miServicePlace.MyLong;
            sqlTranEnabledCmd.Parameters.Add("@dServiceChargePercent", SqlDbType.Float).Value = miServicePlace.GetDicDoubleValue("Charge");
            
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator", _upCurrentUser.UserID, DBNull.Value);

            sqlTranEnabledCmd.Parameters.Add("@iMode", SqlDbType.Int).Value = (int)_restobarMode;

            Int64 iKBOTID = 0;
            Object objKBOTID = sqlTranEnabledCmd.ExecuteScalar();
            // A DBNull or non-positive result leaves iKBOTID at 0 or below and throws, which makes
            // the caller roll back the header insert.
            if (objKBOTID != DBNull.Value)
            {
                iKBOTID = Convert.ToInt64(objKBOTID);
            }
            if (iKBOTID <= 0)
            {
                throw new Exception("Could not find last inserted " + _sKBOTName + " ID");
            }

            return iKBOTID;
        }   // end of method SaveNewKBOTMaster

        /// <summary>
        /// Saves the stock transaction of the ordered items.
        /// The basic logic is -1 * Intended Item Qty
        /// </summary>
        private void SaveItemTransactionOnOrder(DBH dbh, SqlCommand sqlTranEnabledCmd, Int64 iKBOTID,
            Dictionary<long, double> dicKOTProduct)
        {
            // Since this structure supports only one KOT Transaction for an item, as currently
            // multiple KOT for single item is not supported
            if (dicKOTProduct.Count == 0) return;

            // The command still carries the item-insert parameters, so they are cleared before
            // this statement's parameters are bound.
            sqlTranEnabledCmd.Parameters.Clear();

            StringBuilder sbQ = new StringBuilder();
            sbQ.AppendLine("INSERT INTO ItemTransaction");
            sbQ.AppendLine("(");
            sbQ.AppendLine(" iItemCode,");
            sbQ.AppendLine(" iLocationID,");
            sbQ.AppendLine(" dteTranDate,");
            sbQ.AppendLine(" vDescription,");
            sbQ.AppendLine(" dQtyPU,");
            sbQ.AppendLine(" vDocType,");
            sbQ.AppendLine(" iDocIDRef,");
            sbQ.AppendLine(" iShowDocID,");
            sbQ.AppendLine(" vDocNo,");
            sbQ.AppendLine(" vRefNo,");
            sbQ.AppendLine(" vUserID");
            sbQ.AppendLine(")");
            sbQ.AppendLine("VALUES");
            sbQ.AppendLine("(");
            sbQ.AppendLine(" @iItemCode,");
            sbQ.AppendLine(" @iLocationID,");
            sbQ.AppendLine(" @dteTranDate,");
            sbQ.AppendLine(" @vDescription,");
            sbQ.AppendLine(" @dQtyPU,");
            sbQ.AppendLine(" @vDocType,");
            sbQ.AppendLine(" @iDocIDRef,");
            sbQ.AppendLine(" @iShowDocID,");
            sbQ.AppendLine(" @vDocNo,");
            sbQ.AppendLine(" @vRefNo,");
            sbQ.AppendLine(" @vUserID");
            sbQ.AppendLine(");");

            String sSQL = sbQ.ToString();

            sqlTranEnabledCmd.CommandText = sSQL;
			// Document-level values are bound once; only @iItemCode and @dQtyPU change per product
			// inside the loop.
			sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpKBOTDate.Value);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 50).Value = "";
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = _restobarMode.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iKBOTID;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iKBOTID;
            // The document number is the ID zero-padded to six digits, so 42 becomes "000042"; IDs
            // with more digits are written in full.
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = iKBOTID.ToString("000000");
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = string.Empty;
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator", _upCurrentUser.UserID, DBNull.Value);
            // A store location ID of 0 or less is stored as NULL.
            sqlTranEnabledCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = MyCore.GetObjectIf(_iStoreLocationID > 0, _iStoreLocationID, DBNull.Value);
            sqlTranEnabledCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dQtyPU", SqlDbType.Float);

            // One ItemTransaction row is written per distinct product, with the summed quantity
            // negated and rounded to five decimals. For example, a summed 30 is posted as -30.
            foreach (long iKey in dicKOTProduct.Keys)
            {
                sqlTranEnabledCmd.Parameters["@iItemCode"].Value = iKey;
                sqlTranEnabledCmd.Parameters["@dQtyPU"].Value = Math.Round(-1 * dicKOTProduct[iKey], 5);

                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }   // end of method SaveItemTransactionOnOrder

        /// <summary>
        /// Saves the Production Formula Items as -1 * in case formula exists
        /// </summary>
        private void SaveProductionFormulaItemsIfPresent(DBH dbh, SqlCommand sqlTranEnabledCmd, Int64 iKBOTID,
            Dictionary<long, FormulaTypeQtyPU> dicFormulaParam)
        {
            // With no formula products there is nothing to look up, so no statement is run.
            if (dicFormulaParam.Count == 0) return;

            // First let's get the list of all possible identified formula for stockable items
            sqlTranEnabledCmd.Parameters.Clear();
            // The clone is taken right after the parameters are cleared, so the SELECT starts with
            // no parameters and keeps its own text. It runs on the same connection and transaction
            // as the inserts and sees the rows written earlier.
            SqlCommand sqlCmdForSelect = sqlTranEnabledCmd.Clone();

            StringBuilder sbQuery = new StringBuilder();
            // For one product, the query returns its stockable ingredients in formula order
            // (PF.iSL), with the per-unit quantity and the ingredient's current balance.
            sbQuery.AppendLine("SELECT PF.iIngredientCode,");
            sbQuery.AppendLine("       PF.dPerUnitQty, ");
            sbQuery.AppendLine("       I.dBalanceQty ");
            sbQuery.AppendLine("FROM ProductionFormula AS PF");
            sbQuery.AppendLine("INNER JOIN Items AS I ON PF.iIngredientCode = I.iItemCode");
            sbQuery.AppendLine("WHERE (PF.iItemCode = @iItemCode)");
            sbQuery.AppendLine(" AND (I.bolStockable = 1)");
            sbQuery.AppendLine("ORDER BY PF.iSL");

            String sSQL;

            sSQL = sbQuery.ToString();
            sqlCmdForSelect.CommandText = sSQL;
            sqlCmdForSelect.Parameters.Add("@iItemCode", SqlDbType.BigInt);

            sbQuery.Length = 0;
            sbQuery.AppendLine("INSERT INTO ItemTransaction");
            sbQuery.AppendLine("(");
            sbQuery.AppendLine(" iItemCode,");
            sbQuery.AppendLine(" iLocationID,");
            sbQuery.AppendLine(" dteTranDate,");
            sbQuery.AppendLine(" vDescription,");
            sbQuery.AppendLine(" dQtyPU,");
            sbQuery.AppendLine(" vDocType,");
            sbQuery.AppendLine(" iDocIDRef,");
            sbQuery.AppendLine(" iShowDocID,");
            sbQuery.AppendLine(" vDocNo,");
            sbQuery.AppendLine(" vRefNo,");
            sbQuery.AppendLine(" vUserID");
            sbQuery.AppendLine(")");
            sbQuery.AppendLine("VALUES");
            sbQuery.AppendLine("(");
            sbQuery.AppendLine(" @iItemCode,");
            sbQuery.AppendLine(" @iLocationID,");
            sbQuery.AppendLine(" @dteTranDate,");
            sbQuery.AppendLine(" @vDescription,");
            sbQuery.AppendLine(" @dQtyPU,");
            sbQuery.AppendLine(" @vDocType,");
            sbQuery.AppendLine(" @iDocIDRef,");
            sbQuery.AppendLine(" @iShowDocID,");
            sbQuery.AppendLine(" @vDocNo,");
            sbQuery.AppendLine(" @vRefNo,");
            sbQuery.AppendLine(" @vUserID");
            sbQuery.AppendLine(");");

            sSQL = sbQuery.ToString();

            // The command text is switched to the INSERT only after the clone was taken, and the
            // SELECT and INSERT then alternate on separate command objects inside the loop.
            sqlTranEnabledCmd.CommandText = sSQL;
			sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpKBOTDate.Value);
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 50).Value = "";
            sqlTranEnabledCmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = _restobarMode.ToString();
            sqlTranEnabledCmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iKBOTID;
            sqlTranEnabledCmd.Parameters.Add("@iShowDocID", SqlDbType.BigInt).Value = iKBOTID;
            sqlTranEnabledCmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = iKBOTID.ToString("000000");
            sqlTranEnabledCmd.Parameters.Add("@vRefNo", SqlDbType.NVarChar, 50).Value = string.Empty;
            sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator", _upCurrentUser.UserID, DBNull.Value);
            sqlTranEnabledCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = MyCore.GetObjectIf(_iStoreLocationID > 0, _iStoreLocationID, DBNull.Value);
            sqlTranEnabledCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@dQtyPU", SqlDbType.Float);

            DataTable dt;
            FormulaTypeQtyPU miFormulaTypeQtyPUForChange;
            foreach (long iKey in dicFormulaParam.Keys)
            {
                miFormulaTypeQtyPUForChange = dicFormulaParam[iKey];
                sqlCmdForSelect.Parameters["@iItemCode"].Value = iKey;
                // The ingredient list is re-read for each formula product. A product with no
                // stockable ingredients returns no rows and posts nothing.
                dt = dbh.GetInitedDataTableObject(sqlCmdForSelect, false, true);
                // Type 0 or below deducts every ingredient in proportion. For example, a QtyPU of
                // 3 with a dPerUnitQty of 0.2 posts -0.6 for that ingredient.
                if (miFormulaTypeQtyPUForChange.FormulaType <= 0)
                {
                    for (int r = 0; r < dt.Rows.Count; r++)
                    {
                        sqlTranEnabledCmd.Parameters["@iItemCode"].Value = dt.Rows[r]["iIngredientCode"];
                        sqlTranEnabledCmd.Parameters["@dQtyPU"].Value = Math.Round(
                            -1 * miFormulaTypeQtyPUForChange.QtyPU * Convert.ToDouble(dt.Rows[r]["dPerUnitQty"])
                            , 5);
                        sqlTranEnabledCmd.ExecuteNonQuery();
                    }
                }
                else if (miFormulaTypeQtyPUForChange.FormulaType == 1)
                {
                    Int32 iIngredientCount = dt.Rows.Count;
                    Double dQtyPU = miFormulaTypeQtyPUForChange.QtyPU;
                    // A zero or negative quantity, or an empty ingredient list, skips type 1
                    // entirely.
                    if ((iIngredientCount > 0) && (dQtyPU > 0))
                    {
                        Double dPadeyaIngredientStock;
                        for (int r = 0; r < iIngredientCount; r++)
                        {
                            // The balance is the value read before any posting in this save and is
                            // compared directly with the product quantity, not with quantity
                            // multiplied by dPerUnitQty.
                            dPadeyaIngredientStock = Convert.ToDouble(dt.Rows[r]["dBalanceQty"]);
                            // Ingredients with no positive balance are skipped. Otherwise an
                            // ingredient takes the lesser of its balance and the remaining
                            // quantity, and the amount it takes is multiplied by its dPerUnitQty
                            // when posted.
                            if (dPadeyaIngredientStock > 0)
                            {
                                if (dPadeyaIngredientStock >= dQtyPU)
                                {
                                    dPadeyaIngredientStock = dQtyPU;
                                    dQtyPU = 0d;
                                }
                                else
                                {
                                    dQtyPU -= dPadeyaIngredientStock;
                                }

                                sqlTranEnabledCmd.Parameters["@iItemCode"].Value = dt.Rows[r]["iIngredientCode"];
                                sqlTranEnabledCmd.Parameters["@dQtyPU"].Value = Math.Round(
                                    -1 * dPadeyaIngredientStock * Convert.ToDouble(dt.Rows[r]["dPerUnitQty"])
                                    , 5);
                                sqlTranEnabledCmd.ExecuteNonQuery();
                            }
                            // The loop stops as soon as the whole quantity has been placed.
                            if (dQtyPU == 0) break;
                        }

                        // Any remainder is posted to the last ingredient in formula order. For
                        // example, QtyPU 10 with balances 4, 0 and 3 posts 4 and 3, then places
                        // the remaining 3 on the third ingredient again, in a second row.
                        if (dQtyPU > 0)
                        {
                            sqlTranEnabledCmd.Parameters["@iItemCode"].Value = dt.Rows[iIngredientCount - 1]["iIngredientCode"];
                            sqlTranEnabledCmd.Parameters["@dQtyPU"].Value = Math.Round(
                                -1 * dQtyPU * Convert.ToDouble(dt.Rows[iIngredientCount - 1]["dPerUnitQty"])
                                , 5);
                            sqlTranEnabledCmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }   // end of method SaveProductionFormulaItemsIfPresent
        #endregion   // #region [Hive Methods ::: All invoked in SaveNReadyKOT()]
        #endregion   // #region [Method :: Save KBOT]

        #region [Method :: Form Validations]
        /// <summary>
        /// This method needs to be invoked just after selecting the transaction items in the OrderedProductListGrid
        /// </summary>
        private bool ValidateKBOTData()
        {
            // The checks run in order, and the first failure shows a warning, moves focus to the
            // offending control and returns false.
            if (cmbTableRef.Text.Length == 0)
            {
                Msg.ShowWarning("Table / Room No. cannot be empty");
                cmbTableRef.Focus();
                return false;
            }

            // The order date must fall outside the company's locked period whenever period locking
            // is enabled.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpKBOTDate.Value))
            {
                Msg.ShowWarning("Transaction date in Locked Period\r\n\r\n" + _sKBOTName + " cannot be saved without a valid date");
                dtpKBOTDate.Focus();
                return false;
            }

            if (dgvSelectedKBOTItems.Rows.Count < 1)
            {
                Msg.ShowWarning("No product found in the " + _sKBOTName);
                rcmbProducts.TextBox1.Select();
                return false;
            }

            // Amount checks apply only when zero or negative values are disallowed and the order
            // is not complementary. A null amount cell converts to 0 and also fails.
            if (!_bolAllowZeroOrNegativeValues)
            {
                if (!chkComplementaryKBOT.Checked)
                {
                    // Check for zero or negative amount values, which are not allowed in non-complementary bills
                    for (int r = 0; r < dgvSelectedKBOTItems.Rows.Count; r++)
                    {
                        if (Convert.ToDouble(dgvSelectedKBOTItems[colKBOTAmount.Index, r].Value) <= 0)
                        {
                            Msg.ShowWarning("Cannot save zero or negative amount " + _sKBOTName + " product");
                            // Only the first row with a zero or negative amount is selected and
                            // reported.
                            dgvSelectedKBOTItems[colKBOTAmount.Index, r].Selected = true;
                            return false;
                        }
                    }
                }

            }

            return true;
        }
        #endregion
    }
}
