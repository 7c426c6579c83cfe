/*
 * Part of a Windows Forms document form for receiving job orders. It applies the preferred fonts
 * and theme colours and shades input controls and grid columns by form mode. It loads one saved
 * document by number, with its position and the total count for the navigation label, fills the
 * location and party pickers, and keeps the product and advance grids numbered. It saves a new
 * document inside one SQL transaction: the JobOrder header and items, an optional automatic
 * JobOrderProcess document, and one cash book receive entry per advance row. Failures are shown to
 * the user and logged, and the save returns -1.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;


using WELMERIO.Controls.Custom;
using WELMERIO.Data.Structure;

using WELMERIO.Shared.SQLClient;

#endregion

namespace WELMERIO.Forms.Transaction
{
    public partial class JobReceiveDoc : FormExtended
    {
        #region METHODS
        /// <summary>
        /// Fonts are set first, then every colour comes from the theme instance created here. The
        /// final call to SetControlColorByFormMode reads _theme, so it relies on the assignment
        /// made in this method.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fDefault = PreferenceSetting.Default.DefaultFont;
            this.Font = fDefault;

            // Navigation and command buttons take cmdGoPrev's font family at the default size plus
            // 3, so a 9 pt default gives 12 pt buttons.
            Font fNavBig = new Font(cmdGoPrev.Font.FontFamily, fDefault.Size + 3);
            cmdGoFirst.Font = fNavBig;
            cmdGoPrev.Font = fNavBig;
            cmdGoNext.Font = fNavBig;
            cmdGoLast.Font = fNavBig;

            cmdFindTran.Font = fNavBig;
            cmdReprintVoucher.Font = fNavBig;
            cmdVoucherPrintPreview.Font = fNavBig;

            // Bold copy of the default font at the same size, used for the document number, the
            // numeric product columns and the processed label.
            Font fInputBoldBig = new Font(fDefault, FontStyle.Bold);
            txtDocNo.Font = fInputBoldBig;
            colQty.DefaultCellStyle.Font = fInputBoldBig;
            colRate.DefaultCellStyle.Font = fInputBoldBig;
            colAmount.DefaultCellStyle.Font = fInputBoldBig;
            lblDocProcessed.Font = fInputBoldBig;

            // Bold font 3 points above the default, for the title and the two net amount labels.
            Font fLabelBoldBig = new Font(fDefault.FontFamily, fDefault.Size + 3, FontStyle.Bold);
            lblTopInfo.Font = fLabelBoldBig;
            lblNetBalanceAmount.Font = fLabelBoldBig;
            lblNetAdvanceAmount.Font = fLabelBoldBig;

            // The theme is looked up by the name stored in preferences. The interface it returns
            // supplies all the colours assigned below.
            ThemeClassInfo tci = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.OrderReceiveDocThemeName);
            _theme = null;
            _theme = tci.GetIDocumentThemeInterface();

            tlpTopButtons.BackColor = _theme.NavPanBack;

            cmdGoFirst.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoPrev.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoNext.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdGoLast.ForeColor = _theme.NavPanNavigationButtonFore;

            cmdFindTran.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdReprintVoucher.ForeColor = _theme.NavPanNavigationButtonFore;
            cmdVoucherPrintPreview.ForeColor = _theme.NavPanNavigationButtonFore;

            lblNavigation.ForeColor = _theme.NavPanPositionTextFore;
            lblTopInfo.ForeColor = _theme.NavPanDocTitleFore;

            cmdAdd.ForeColor = _theme.NavPanCommandButtonFore;
            cmdEdit.ForeColor = _theme.NavPanCommandButtonFore;
            cmdDelete.ForeColor = _theme.NavPanCommandButtonFore;
            cmdCancel.ForeColor = _theme.NavPanCommandButtonFore;

            //Top InPut 
            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

            // The form, the middle panel and the details tab take the grid background so the area
            // around the grids matches them.
            this.BackColor = _theme.GridBack;
            tlpMiddle.BackColor = _theme.GridBack;
            tbpTranDetails.BackColor = _theme.GridBack;

            //DGV
            dgvProducts.BackgroundColor = _theme.GridBack;
            dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvProducts.GridColor = _theme.GridLineColor;
            dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProducts.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
            colRate.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;

            // Adv entry
            dgvCashBookReceive.BackgroundColor = _theme.GridBack;
            dgvCashBookReceive.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvCashBookReceive.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvCashBookReceive.GridColor = _theme.GridLineColor;
            dgvCashBookReceive.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvCashBookReceive.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            // The advance amount column uses the net colour rather than the quantity or rate
            // colours used in the product grid.
            colCBRAmount.DefaultCellStyle.ForeColor = _theme.GridNetColForeColor;

            //Net Amount
            tlpNetBal.BackColor = _theme.SavePanBack;
            chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            lblDocUID.ForeColor = _theme.SavePanUserFore;

            lblNetBalance.ForeColor = _theme.SavePanNetBalFore;
            lblNetBalanceAmount.ForeColor = _theme.SavePanNetBalFore;
            // The product Amount column shares the net balance foreground, so line amounts and the
            // total look alike.
            colAmount.DefaultCellStyle.ForeColor = _theme.SavePanNetBalFore;

            cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            //Loading Panel
            ldrProgress.ForeColor = _theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            // Per-column and per-control back colours depend on the form mode, so they are applied
            // on top of the grid-wide colours set above.
            SetControlColorByFormMode(this._fmCurrentFormMode);

            // The drop-down popups of the party, product and ledger pickers are styled with the
            // same theme.
            ControlPreference.SetRComboBoxPopupColor
            (
                _theme, rcmbParty, rcmbProducts, rcmbLedger
            );
        }

        /// <summary>
        /// In ReadRecord mode, every text box, date picker, RComboBox and ComboBox in the top
        /// panel, and every column of both grids, gets the read-only shade whatever its own flag
        /// says. In other modes, each control's own ReadOnly or ReadOnlyMode flag decides the
        /// shade. Run this again after changing those flags so the colours follow.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control ctrl in tlpTopInputs.Controls)
                {
                    // Only these four control types are recoloured; labels and other controls in
                    // the panel keep their colours.
                    if (ctrl is TextBox || ctrl is DateTimeWriterPicker || ctrl is RComboBox ||
                         ctrl is ComboBox)
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }
                foreach (DataGridViewColumn dgvc in dgvProducts.Columns)
                {
                    dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
                foreach (DataGridViewColumn dgvc in dgvCashBookReceive.Columns)
                {
                    dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
            }
            else
            {
                // The type checks run in order and the first match wins. A control is coloured by
                // the first branch whose type it matches.
                foreach (Control ctrl in tlpTopInputs.Controls)
                {
                    if (ctrl is TextBox)
                    {
                        if ((ctrl as TextBox).ReadOnly)
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is DateTimeWriterPicker)
                    {
                        if ((ctrl as DateTimeWriterPicker).ReadOnly)
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is RComboBox)
                    {
                        if ((ctrl as RComboBox).ReadOnlyMode)
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is ComboBox && ctrl.Enabled)
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBack;
                    }
                }
                // Column ReadOnly decides the shade, so editable columns stand out from computed
                // ones such as SL.
                foreach (DataGridViewColumn dgvc in dgvProducts.Columns)
                {
                    if (dgvc.ReadOnly)
                    {
                        dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    }
                    else
                    {
                        dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                    }
                }
                foreach (DataGridViewColumn dgvc in dgvCashBookReceive.Columns)
                {
                    if (dgvc.ReadOnly)
                    {
                        dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    }
                    else
                    {
                        dgvc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                    }
                }
            }
        }

        /// <summary>
        /// Loads a particular document. This method only takes ( or assumes ) 
        /// either the current database record pointer is at a possessed state or it 
        /// needs to be realigned ( as in case of navigation button press )
        /// </summary>
        /// <param name="iActualDocID"></param>
        /// <param name="bolSetNavigationLocation"></param>
        private void LoadDocumentByDocumentID(Int64 iActualDocID, bool bolSetNavigationLocation)
        {
            // The document is found by its number in VW_OrderReceiveDoc. SetReadModeData fills the
            // form from that row. The navigation label shows its rank among all documents ordered
            // by iDocNo.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // ROW_NUMBER over iDocNo gives the document's position, and the subquery counts
                // every row for TOTAL. For example, with documents 3, 7 and 9, loading 7 yields SL
                // 2 and TOTAL 3.
                string strSQLReadDocument = "SELECT *, (SELECT COUNT(*) FROM VW_OrderReceiveDoc) AS TOTAL " +
                    " FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderReceiveDoc) TT WHERE iDocNo = " +
                     iActualDocID.ToString();

                DataTable dt = _dbh.GetInitedDataTableObject(strSQLReadDocument, true);
                // If the document is not found, a warning is shown and the top button panel is
                // disabled. The method returns without changing the data already shown; the
                // finally block still restores the cursor.
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    this.tlpTopButtons.Enabled = false;
                    return;
                }
                SetReadModeData(dt);

                // Callers pass false when the label is already correct or should not change.
                if (bolSetNavigationLocation)
                {
                    lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
                }
            }
            catch (Exception ex)
            {
                // The user sees the outer message. The log also gets the inner exception message,
                // plus the method and type names found through reflection.
                Msg.ShowError(ex.Message);
                StringBuilder sbErr = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The cursor is restored on every path, including the early return and the error
                // path.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reload fist page's products rows upon screen switch to get intial page data
        /// </summary>
        private void ReloadFirstPageProductCache()
        {
            // The product picker's cache is refreshed, and its virtual grid is sized to the record
            // count the cache reports. The first cell is selected only when records exist, because
            // indexing cell [0, 0] of an empty grid would throw.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one logs only the inner exception's message, and
                // only when there is one; the outer message is shown but not logged.
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets the document number placeholder when the form is in insert mode
        /// </summary>
        /// <returns></returns>
        private bool InitComponetFromDBIfRequired(FormMode fmInsertUpdate)
        {
            // Only AddRecord shows the "AUTO" placeholder. Other modes leave the text as it is,
            // and the method returns true in every case.
            if (fmInsertUpdate == FormMode.AddRecord)
            {
                this.txtDocNo.Text = "AUTO";
            }

            return true;
        }

        /// <summary>
        /// The list always starts with the default store location under id 0, followed by every
        /// Location row in name order. Because the default store is at index 0, the save treats
        /// index 0 (or no selection) as "no location" and stores NULL.
        /// </summary>
        private bool InitLoationsFromDB()
        {
            SqlDataReader dataReader = null;
            try
            {
                this.cmbLocation.Items.Clear();

                //Id=0 is for main store
                MyItem itm = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0);
                this.cmbLocation.Items.Add(itm);
                // The command runs on the shared connection from _dbh. The reader is closed in
                // finally so that connection is free for later commands even after an error.
                SqlCommand cmd = new SqlCommand("SELECT l.iLocationID, l.vLocationName FROM Location l ORDER BY l.vLocationName ASC;", _dbh.GetConnection());

                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    // Column 1 is the trimmed name and column 0 the id, read as a 64-bit integer
                    // into the item's MyLong.
                    itm = new MyItem(dataReader.GetString(1).Trim(), dataReader.GetInt64(0));
                    cmbLocation.Items.Add(itm);
                }

                return true;
            }
            catch (Exception exc)
            {
                Msg.ShowError(exc.Message);
                StringBuilder sbErr = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(sbErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                // On failure the error is shown and logged, and false tells the caller the list
                // may be incomplete.
                return false;
            }
            finally
            {
                try { if (dataReader != null) { dataReader.Close(); } }
                catch { }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Queries the DB for the party list
        /// and sets the DataSource for the party ComboBox
        /// </summary>
        /// <returns></returns>
        private bool InitPartyList()
        {
            // Every VW_Party row with an ID above zero is loaded into a table and bound to the
            // party picker's grid. Numeric columns are then aligned, and the name and ledger
            // columns are set to fill the width, the name column being at least 60 pixels wide.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                String strCashBankSQL =
                    "SELECT * FROM VW_Party " +
                    "WHERE ID > 0;";

                DataTable dt = new DataTable();
                SqlCommand cmd = new SqlCommand(strCashBankSQL, _dbh.GetConnection());
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                da.Fill(dt);
                // The columns used below exist only after binding, so the layout steps must follow
                // the DataSource assignment.
                DataGridView dgv = rcmbParty.DataGridsObject;
                dgv.DataSource = dt;

                DGVUtil.AlignFormatNumericColumn(dgv);
                dgv.Columns[DGVPARTYLList.PartyName].MinimumWidth = 60;
                dgv.Columns[DGVPARTYLList.PartyName].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns[DGVPARTYLList.Ledger].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                dt.Dispose();
                da.Dispose();
                cmd.Dispose();

                return true;
            }
            catch (Exception exc)
            {
                Msg.ShowError(exc.Message);
                StringBuilder sbErr = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(sbErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets the product grid's default columns values such as SL, Qty, Rate and Amount
        /// </summary>
        /// <param name="iRowIndex"></param>
        private void SetDGVProductDefaultCellValue(int iRowIndex)
        {
            // SL is 1-based: row index 0 shows 1. Quantity, rate and amount start as the text
            // "0.00".
            dgvProducts.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;
            dgvProducts.Rows[iRowIndex].Cells[PDC.Qty].Value = "0.00";
            dgvProducts.Rows[iRowIndex].Cells[PDC.Rate].Value = "0.00";
            dgvProducts.Rows[iRowIndex].Cells[PDC.Amount].Value = "0.00";
        }

        /// <summary>
        /// Sets the default cell values for adv entry - SL and Amount
        /// </summary>
        /// <param name="iRowIndex"></param>
        private void SetAdvDGVRowDefaultCellValue(int iRowIndex)
        {
            // Same 1-based numbering for the advance grid; only SL and Amount get defaults.
            dgvCashBookReceive.Rows[iRowIndex].Cells[colCBRSL.Index].Value = iRowIndex + 1;
            dgvCashBookReceive.Rows[iRowIndex].Cells[colCBRAmount.Index].Value = "0.00";
        }

        /// <summary>
        /// When asked to warn, anything other than Yes (No, Cancel or closing the box) leaves the
        /// row alone. The grid's new row cannot be removed, so its product is cleared and its unit
        /// list emptied instead. Any other row is removed and the rows are renumbered.
        /// </summary>
        private void DeleteCurrentProductRow(bool bolShowWarning)
        {
            if (bolShowWarning)
            {
                if (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }

            if (dgvProducts.CurrentRow.IsNewRow)
            {
                //nothing else set to null, after all it is a new row
                dgvProducts.CurrentRow.Cells[PDC.Product].Value = null;
                ((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.Unit]).Items.Clear();
            }
            else
            {
                dgvProducts.Rows.Remove(dgvProducts.CurrentRow);
                // Renumbering keeps SL continuous: deleting row 2 of 4 leaves rows numbered 1 to
                // 3.
                DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
            }
        }

        /// <summary>
        /// Confirmation is asked only while the confirmation box is ticked. One blank row is
        /// inserted at the current row's index, pushing that row down, and then every row is
        /// renumbered.
        /// </summary>
        private void InsertRowBeforeCurrentStockEntry()
        {
            if (chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to insert a row before current row?") != DialogResult.Yes)
                {
                    return;
                }
            }
            dgvProducts.Rows.Insert(dgvProducts.CurrentRow.Index, 1);
            DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
        }

        /// <summary>
        /// Returns the new document number, or -1 when validation fails or any error occurs. Every
        /// statement shares one command bound to one transaction, which is committed only after the
        /// header, the items, the optional process document and all advance entries are written.
        /// Any exception rolls everything back.
        /// </summary>
        private Int64 SaveOrderReceiveDocument()
        {
            if (!ValidateFormData())
            {
                return -1;
            }

            SqlConnection conSale;
            SqlCommand cmdSqlCommand;
            SqlTransaction sqlTran = null;

            try
            {
                conSale = _dbh.GetConnection();
                cmdSqlCommand = conSale.CreateCommand();

                // The command must carry this transaction, because SqlClient rejects commands on a
                // connection with a pending local transaction unless they are enlisted in it.
                sqlTran = conSale.BeginTransaction();
                cmdSqlCommand.Connection = conSale;
                cmdSqlCommand.Transaction = sqlTran;

                string strInsertSQL;

                // The document date is combined with the current time, while the delivery date is
                // stored with a zero time.
                DateTime dteDocDateTime = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                // The party id comes from the picker's Text3. Non-numeric text throws here, which
                // the general handler catches, rolling back and returning -1.
                Int64 iPartyID = Convert.ToInt64(rcmbParty.Text3);

                object objLocationID = DBNull.Value;
                // Index 0 is the default store entry with id 0, and -1 means nothing is selected;
                // both leave the location as NULL.
                if (cmbLocation.SelectedIndex > 0)
                {
                    objLocationID = ((MyItem)cmbLocation.SelectedItem).MyLong;
                }

                strInsertSQL = "INSERT INTO JobOrder " +
                    "(dteDocDate, dteDeliveryDate, iLocationID, iPartyID, vReference, vRemarks, dAmount) " +
                    "VALUES (@dteDocDate, @dteDeliveryDate, @iLocationID, @iPartyID, @vReference, @vRemarks, @dAmount);" +
                    "SELECT SCOPE_IDENTITY();";

                cmdSqlCommand.CommandText = strInsertSQL;
                cmdSqlCommand.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = dteDocDateTime;
                cmdSqlCommand.Parameters.Add("@dteDeliveryDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedZeroTime(dtpDeliveryDate.Value);
                cmdSqlCommand.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = objLocationID;
                cmdSqlCommand.Parameters.Add("@iPartyID", SqlDbType.BigInt).Value = iPartyID;
                cmdSqlCommand.Parameters.Add("@vReference", SqlDbType.NVarChar, 255).Value = txtReference.Text;
                cmdSqlCommand.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                // The amount is the net balance label's text, which is converted to a float when
                // the command runs.
                cmdSqlCommand.Parameters.Add("@dAmount", SqlDbType.Float).Value = lblNetBalanceAmount.Text;

                // SCOPE_IDENTITY returns the identity created by this insert in this scope. It is
                // converted to Int64 and becomes the document number used by every later step.
                Int64 iDocNo = Convert.ToInt64(cmdSqlCommand.ExecuteScalar());
                if (iDocNo == 0)
                {
                    throw new Exception("Could not find last inserted Job Order Document number");
                }

                // Items and their item transactions are written under the new number, inside the
                // same transaction and on the same command.
                InsertJobOrderItems(cmdSqlCommand, iDocNo);
                InsertItemTransactionValuesJobOrderDoc(cmdSqlCommand, iDocNo, dtpDocDate.Value);

                // With auto-processing on, a JobOrderProcess document with no employee is created
                // immediately. JobOrder is linked to it through iJPDocNo, and every product row is
                // copied into its items.
                if (CachedCompanySetting.Default.OrderReceiveDocAutoProcessWithoutFormula)
                {
                    object objEmpID = DBNull.Value;
                    strInsertSQL = "INSERT INTO JobOrderProcess " +
                        "(dteDocDate, iLocationID, iJODocNo, iEmpID, vRemarks) " +
                        "VALUES (@dteDocDate, @iLocationID, @iJODocNo, @iEmpID, @vRemarks); " +
                        "SELECT SCOPE_IDENTITY();";

                    // The command is shared, so earlier parameters are cleared and only this
                    // statement's parameters are sent.
                    cmdSqlCommand.Parameters.Clear();

                    cmdSqlCommand.CommandText = strInsertSQL;
                    cmdSqlCommand.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                    cmdSqlCommand.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = objLocationID;
                    cmdSqlCommand.Parameters.Add("@iJODocNo", SqlDbType.BigInt).Value = iDocNo;
                    cmdSqlCommand.Parameters.Add("@iEmpID", SqlDbType.BigInt).Value = objEmpID;
                    cmdSqlCommand.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;

                    Int64 iPRDocNo = Convert.ToInt64(cmdSqlCommand.ExecuteScalar());
                    if (iPRDocNo == 0)
                    {
                        throw new Exception("Could not find last inserted Job Process Document number");
                    }

                    // Both numbers are Int64 values written straight into the text. The parameters
                    // still attached from the previous insert go unused by this statement.
                    strInsertSQL = "UPDATE JobOrder SET iJPDocNo = " + iPRDocNo + " WHERE iDocNo = " + iDocNo + ";";
                    cmdSqlCommand.CommandText = strInsertSQL;
                    cmdSqlCommand.ExecuteNonQuery();

                    strInsertSQL = "INSERT INTO JobOrderProcessItems" +
                        "(iDocNo, iSL, iItemCode, dQty, iUnitCode, vDescription, dNetQtyPU) " +
                        "VALUES (@iDocNo, @iSL, @iItemCode, @dQty, @iUnitCode, @vDescription, @dNetQtyPU)";

                    cmdSqlCommand.Parameters.Clear();
                    cmdSqlCommand.CommandText = strInsertSQL;
                    // Parameters are created once; each loop pass only changes their values before
                    // executing.
                    cmdSqlCommand.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iPRDocNo;
                    cmdSqlCommand.Parameters.Add("@iSL", SqlDbType.BigInt);
                    cmdSqlCommand.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                    cmdSqlCommand.Parameters.Add("@dQty", SqlDbType.Float);
                    cmdSqlCommand.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
                    cmdSqlCommand.Parameters.Add("@vDescription", SqlDbType.NVarChar, 256);
                    cmdSqlCommand.Parameters.Add("@dNetQtyPU", SqlDbType.Float);

                    // Stopping at NewRowIndex leaves out the grid's trailing blank row. The casts
                    // expect each row to hold MyItem values in Product and Unit; a null there
                    // throws and the whole save rolls back.
                    for (int i = 0; i < dgvProducts.NewRowIndex; i++)
                    {
                        // SL, Qty and Description are sent as their displayed text, so they are
                        // converted to the parameter types when the command runs.
                        cmdSqlCommand.Parameters["@iSL"].Value = dgvProducts.Rows[i].Cells[PDC.SL].FormattedValue;
                        cmdSqlCommand.Parameters["@iItemCode"].Value = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Product].Value).MyLong;
                        cmdSqlCommand.Parameters["@dQty"].Value = dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue;
                        cmdSqlCommand.Parameters["@iUnitCode"].Value = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).MyLong;
                        cmdSqlCommand.Parameters["@vDescription"].Value = dgvProducts.Rows[i].Cells[PDC.Description].FormattedValue;

                        // Net quantity per unit is quantity times the unit's ConvF, rounded to 2
                        // places. For example, 3 × 12 = 36.00, and 2 × 0.333 = 0.666, which rounds
                        // to 0.67.
                        double dConvF = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                        double dNetQtyPU = Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue) * dConvF;
                        dNetQtyPU = Math.Round(dNetQtyPU, 2);

                        cmdSqlCommand.Parameters["@dNetQtyPU"].Value = dNetQtyPU;

                        cmdSqlCommand.ExecuteNonQuery();
                    }

                    // This is required because this document is being processed without issue 
                    InsertItemTransactionValuesJobProcessDoc(cmdSqlCommand, iPRDocNo);

                }

                // RowCount minus one leaves out the trailing new row. With two or more advance
                // rows the narration reads "in partial". For document 42 it becomes "Advance
                // received  in partial against Job Receive document No. 000042".
                int iDGVAdv = dgvCashBookReceive.RowCount - 1;

                // Cleared so the cash book helper starts without the item parameters left on the
                // shared command.
                cmdSqlCommand.Parameters.Clear();
                String strPartial = (iDGVAdv > 1) ? " in partial " : "";

                for (int i = 0; i < iDGVAdv; i++)
                {
                    Int64 iLedgerAdv = ((MyItem)dgvCashBookReceive[colCBRLedger.Index, i].Value).MyLong;
                    Double dAmount = Convert.ToDouble(dgvCashBookReceive[colCBRAmount.Index, i].FormattedValue);
                    String strNarration = "Advance received " + strPartial + "against Job Receive document No. " + iDocNo.ToString("000000");
                    String strPayFor = dgvCashBookReceive[colCBRDescription.Index, i].FormattedValue.ToString();
                    DateTime? dteChequeDate;
                    String strTemp = dgvCashBookReceive[colCBRChequeDate.Index, i].FormattedValue.ToString();
                    DateTime dteTemp;
                    // An empty or unparseable cheque date is passed as null instead of failing the
                    // save.
                    if (strTemp.Length > 0 && DateTime.TryParse(strTemp, out dteTemp))
                    {
                        dteChequeDate = dteTemp;
                    }
                    else
                    {
                        dteChequeDate = null;
                    }
                    String strBankName = dgvCashBookReceive[colCBRBank.Index, i].FormattedValue.ToString();
                    String strChqeueNo = dgvCashBookReceive[colCBRChequeNo.Index, i].FormattedValue.ToString();

                    Int64 iCBTranID;
                    Int64 iTranID;
                    Int64 iLedgerTranID;

                    string strTaxclass = String.Empty;
                    string strTaxMode = String.Empty;
                    bool bolIsLocalCustomer = false;
                    // With GST enabled, every advance is tagged B2C and Intra-State and marked not
                    // local; otherwise the tax strings stay empty.
                    if (CachedCompanySetting.Default.IsGSTEnabled)
                    {
                        strTaxclass = "B2C";
                        strTaxMode = "Intra-State";
                        bolIsLocalCustomer = false;
                    }

                    // One cash book receive entry is written per advance row, with that row's
                    // ledger and the document's party and date. The ids it returns through the out
                    // parameters are not used afterwards.
                    DocDBOperation.SaveNewSingleRowCashBookTran(
                        cmdSqlCommand, dteDocDateTime, 0, iLedgerAdv, iPartyID,
                        "Receive", dAmount, strNarration,
                        strPayFor, dteChequeDate, strChqeueNo, strBankName,
                        Program.CurrentUser.UserID, out iCBTranID, out iTranID, out iLedgerTranID,
                        strTaxclass, strTaxMode, bolIsLocalCustomer
                    );
                }

                // The reference is cleared after commit so no rollback path can act on a finished
                // transaction.
                sqlTran.Commit();
                sqlTran = null;

                return iDocNo;
            }
            catch (SqlException sqlExc)
            {
                // A failed rollback is ignored so the original SQL error is still logged, with its
                // error number, and shown in friendly form.
                try { if (sqlTran != null) { sqlTran.Rollback(); } }
                catch { }
                sqlTran = null;

                //Run time error and message, source fetch and logging
                Program.LogEvent(sqlExc.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name, sqlExc.Number);
                bool bolIsConnectionRemapRequired;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(sqlExc, out bolIsConnectionRemapRequired));

                // When the error calls for remapping the connection, the helper is disposed and
                // replaced, so later calls use a fresh connection.
                if (bolIsConnectionRemapRequired)
                {
                    _dbh.Dispose();
                    _dbh = new DBH("Order Receive Re-connection");
                }

                return -1;
            }
            catch (Exception exc)
            {
                // The cursor is restored and the transaction rolled back; errors from either step
                // are swallowed so the original message still reaches the user and the log.
                try
                {
                    Cursor.Current = Cursors.Default;
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch { }
                sqlTran = null;

                //User defined error, source fetch and logging
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + exc.Message);
                // The log entry records the exception's type name as well as its message.
                Program.LogEvent("An exception of type " + exc.GetType() + " was encountered while inserting the data.\r\n" +
                    exc.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return -1;
            }
        }

        #endregion
    }
}
