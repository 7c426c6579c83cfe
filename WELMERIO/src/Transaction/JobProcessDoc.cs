/*
 * Part of a Windows Forms document form that records the processing of a job order against stock
 * products. It styles the form from a theme chosen by name in the preferences, fills the location,
 * unprocessed job order and employee pickers from SQL Server, shows a saved document by number
 * with its position, and edits the product grid rows. Saving inserts a header row, takes its
 * identity as the document number, marks the job order with it, then writes each product row and
 * the item transactions inside one SQL transaction. The shared `_dbh` connection helper carries
 * every query. `_theme` must be set by `SetPreferenceStyle` before `SetControlColorByFormMode`
 * reads it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Report.Crystal.Restobar;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Forms.Transaction
{
    public partial class JobProcessDoc : FormExtended
    {
        // Fields the other parts of this form use; declared as in the other document forms.
        private DBH _dbh;
        /// <summary>
        /// Holds the product list with location balances. `ReloadFirstPageProductCache` reloads it
        /// and uses its `TotalRecordExists` count to size the virtual product grid.
        /// </summary>
        private ProductCacheWithLocationBalance _productCache;
        private AutoCompleteStringCollection _acscRemarks;
        private bool _bolAddPrivilegeAvailable;
        private bool _bolDateChangePrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;
        private bool _bolDoNotReloadProductCacheValue;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolShowProductBalance;
        private bool _bolSingleDocMode;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocNo;
        private DocSearchFilter _docSearchFilterDocParty;
        /// <summary>
        /// The current mode of the form. `SetPreferenceStyle` passes it to
        /// `SetControlColorByFormMode` so that the first colouring matches the mode.
        /// </summary>
        private FormMode _fmCurrentFormMode;
        private DocumentSearch _frmDocSearch;
        private long _iSingleModeDocID;
        private string _sqlProductCacheFilter;
        /// <summary>
        /// Set only in `SetPreferenceStyle` from the theme named in the preferences. Every colour
        /// in `SetControlColorByFormMode` is read from it.
        /// </summary>
        private IDocumentTheme _theme;

        #region Preference Style
        /// <summary>
        /// Applies the preference font and the theme colours to the whole form. It ends by
        /// colouring the input controls for the current mode, so it must run before that colouring
        /// can be used on its own.
        /// </summary>
        void SetPreferenceStyle()
        {
            Font defaultFont = PreferenceSetting.Default.DefaultFont;
            this.Font = defaultFont;
            // Navigation and print buttons get the same family as the current button font, three
            // points larger than the default. For example, a 9 pt default gives 12 pt buttons.
            Font navFont = new Font(cmdGoPrev.Font.FontFamily, defaultFont.Size + 3f);
            cmdGoFirst.Font = navFont;
            cmdGoPrev.Font = navFont;
            cmdGoNext.Font =navFont;
            cmdGoLast.Font = navFont;
            cmdFindTran.Font = navFont;
            cmdReprintVoucher.Font = navFont;
            cmdVoucherPrintPreview.Font = navFont;

            Font heighlightFont = new Font(defaultFont, FontStyle.Bold);
            txtDocNo.Font = heighlightFont;
            this.colRQty.DefaultCellStyle.Font = heighlightFont;
            this.colQty.DefaultCellStyle.Font = heighlightFont;
            this.lblDocProcessed.Font = heighlightFont;
            // The top title label is both bold and three points larger than the default font.
            Font infoBoldFont = new Font(defaultFont.FontFamily, defaultFont.Size + 3, FontStyle.Bold);
            lblTopInfo.Font = infoBoldFont;

            //-----Chose theme class-------------------------
            ThemeClassInfo tci = DocumentThemes.GetThemeClassInfo(PreferenceSetting.Default.OrderProcessDocThemeName);
            _theme = null;
            // The theme object comes from the class info found by the preference name. Every
            // colour assignment below reads from it, so it has to be in place first.
            _theme = tci.GetIDocumentThemeInterface();
            //---Chose theme class---------------------------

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

            tlpTopInputs.BackColor = _theme.DocTopLevelBack;
            tlpTopInputs.ForeColor = _theme.DocTopLevelFore;

            this.BackColor = _theme.GridBack;

            tlpMiddle.BackColor = _theme.GridBack;

            tbpTranDetails.BackColor = _theme.GridBack;

            dgvOrderItems.BackgroundColor = _theme.GridBack;
            this.dgvOrderItems.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            this.dgvOrderItems.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            this.dgvOrderItems.GridColor = _theme.GridLineColor;
            this.dgvOrderItems.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            this.dgvOrderItems.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            this.colRQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;

            dgvProducts.BackgroundColor = _theme.GridBack;
            this.dgvProducts.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            this.dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            this.dgvProducts.GridColor = _theme.GridLineColor;
            this.dgvProducts.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            this.dgvProducts.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            this.colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;

            tlpNetBal.BackColor = _theme.SavePanBack;
            chkConfirmation.ForeColor = _theme.SavePanAlertFore;
            lblDocUID.ForeColor = _theme.SavePanUserFore;
            cmdSave.ForeColor = _theme.SavePanCommandButtonFore;
            cmdSavePrint.ForeColor = _theme.SavePanCommandButtonFore;

            ldrProgress.ForeColor = _theme.LoadingFore;
            ldrProgress.BackColorLowerPanel = _theme.LoadingBorder;
            ldrProgress.BackColorTableLayout = _theme.LoadingBody;

            // Runs last because it overrides the background of the top input controls and product
            // grid columns set by the general theme colours above.
            SetControlColorByFormMode(_fmCurrentFormMode);

            //Extra customization-----------------------
            ControlPreference.SetRComboBoxPopupColor(_theme, rcmbEmployee, rcmbOrderNo, rcmbProducts);
        }

        /// <summary>
        /// Paints input backgrounds by mode. In read mode every text, date, picker and plain combo
        /// control in the top panel, and every product column, gets the read-only colour. In the
        /// other modes each control and column is painted according to its own read-only flag.
        /// </summary>
        void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control ctrl in tlpTopInputs.Controls)
                {
                    if (ctrl is TextBox || ctrl is WELMERIO.Controls.Custom.DateTimeWriterPicker || ctrl is WELMERIO.Controls.Custom.RComboBox || ctrl is ComboBox)
                    {
                        ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }
                foreach (DataGridViewColumn dgvColumn in dgvProducts.Columns)
                {
                    dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
            }
            else
            {
                foreach (Control ctrl in tlpTopInputs.Controls)
                {
                    if (ctrl is TextBox)
                    {
                        if (((TextBox)ctrl).ReadOnly) 
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else 
                        {
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is WELMERIO.Controls.Custom.DateTimeWriterPicker)
                    {
                        if (((WELMERIO.Controls.Custom.DateTimeWriterPicker)ctrl).ReadOnly)
                        { 
                            ctrl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        { 
                            ctrl.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctrl is WELMERIO.Controls.Custom.RComboBox)
                    {
                        if (((WELMERIO.Controls.Custom.RComboBox)ctrl).ReadOnlyMode) 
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

                // A column's default cell style decides the colour of all its cells, so read-only
                // columns stand out in every row.
                foreach (DataGridViewColumn dgvColumn in dgvProducts.Columns)
                {
                    if (dgvColumn.ReadOnly)
                    { 
                        dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    }
                    else
                    { 
                        dgvColumn.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                    }
                }
            }
        }
        #endregion Preference Style

        #region Initialization Functions
        /// <summary>
        /// Shows one saved document in read mode and, when asked, writes its position as "SL of
        /// TOTAL" into the navigation label. If the document is missing, the top button panel is
        /// disabled. Errors are shown, logged with any inner message, and leave the form as it was.
        /// </summary>
        void LoadDocumentByDocumentID(Int64 iActualDocID, bool bolSetNavigationLocation)
        {            
            try
            { 
                Cursor.Current = Cursors.WaitCursor;
                // `ROW_NUMBER` is computed over the whole view before the `WHERE` filter, so `SL`
                // is the document's rank by number among all documents. `TOTAL` counts them all.
                // For example, the third of ten documents yields SL 3 and TOTAL 10.
                string cmdText = "SELECT *, (SELECT COUNT(*) FROM VW_OrderProcessDoc) AS TOTAL  FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM VW_OrderProcessDoc) TT WHERE iDocNo = " + iActualDocID.ToString();
                DataTable dt = _dbh.GetInitedDataTableObject(cmdText, true);
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                    return;
                }
                else
                {
                    // `SetReadModeData` receives the whole result table, whose one row carries the
                    // document data plus the `SL` and `TOTAL` columns.
                    SetReadModeData(dt);
                    if (bolSetNavigationLocation)
                    {
                        lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
                    }
                    return;
                }                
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
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Reloads the product cache and resizes the virtual product grid to its record count.
        /// </summary>
        void ReloadFirstPageProductCache()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                //Select first cell
                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // Only the inner exception message is logged. When there is no inner exception,
                // the error is shown but nothing is logged.
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally 
            { 
                Cursor.Current = Cursors.Default; 
            }
        }   

        /// <summary>
        /// Rebuilds the location combo. Its first entry is the company's default store location
        /// with ID 0, followed by every `Location` row sorted by name. Returns false after showing
        /// and logging any error. The reader is closed in the `finally` block, even on failure.
        /// </summary>
        private bool InitLoationsFromDB()
        {
            SqlDataReader rdr = null;
            try
            {
                cmbLocation.Items.Clear();
                SqlCommand cmd = new SqlCommand("SELECT l.iLocationID, l.vLocationName FROM Location l ORDER BY l.vLocationName ASC;", _dbh.GetConnection());
                rdr = cmd.ExecuteReader();
                // ID 0 stands for the default store. `SaveOrderProcessDocument` turns any ID that
                // is not above zero into a database NULL location.
                MyItem mi = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0);
                cmbLocation.Items.Add(mi);

                while (rdr.Read())
                {
                    // Column 1 is the name, trimmed for display. Column 0 is the 64-bit location
                    // ID.
                    mi = new MyItem(rdr.GetString(1).Trim(), rdr.GetInt64(0));
                    cmbLocation.Items.Add(mi);
                }

                return true;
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
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                try
                {
                    if (rdr != null) 
                    { rdr.Close(); }
                }
                catch { }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the order picker's grid with job orders that have no process document yet. Because
        /// a save writes `iJPDocNo` on the chosen order, a processed order drops out of this list
        /// on the next reload. Returns false after showing and logging any error.
        /// </summary>
        private bool InitOrderRefList()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The `LEFT OUTER JOIN` keeps orders whose party ID has no ledger row; their
                // `Party` cell is empty.
                string sqlCommandToGetList = "SELECT jo.iDocNo AS [Order-No], " +
                                             "	   p.vContactName AS Party, " +
                                             "	   jo.dteDocDate AS [Date], " +
                                             "	   jo.vReference AS Reference, " +
                                             "	   jo.vRemarks AS Remarks " +
                                             "FROM JobOrder jo LEFT OUTER JOIN GLedger p ON (jo.iPartyID = p.iLedgerID) " +
                                             "WHERE (jo.iJPDocNo IS NULL)";
                DataTable dt = new DataTable();
                SqlCommand dataCommand = new SqlCommand(sqlCommandToGetList, _dbh.GetConnection());
              
                SqlDataAdapter dataAdap = new SqlDataAdapter(dataCommand);
                dataAdap.Fill(dt);

                DataGridView dgv = rcmbOrderNo.DataGridsObject;
                dgv.DataSource = dt;
                DGVUtil.AlignFormatNumericColumn(dgv);
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgv.Columns[0].MinimumWidth = 50;
                // Shows the order number with a literal J and five zero-padded digits. For
                // example, 42 displays as J00042.
                dgv.Columns[0].DefaultCellStyle.Format = "'J'00000";
                dgv.Columns[1].MinimumWidth = 100;
                // The party column takes the remaining width, while the other columns size to
                // their content.
                dgv.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                dt.Dispose();
                dataAdap.Dispose();
                dataCommand.Dispose();

                return true;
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
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the employee picker's grid with a fixed "N/A" row of ID 0, followed by every
        /// ledger entry that is flagged as an agent and not suspended. Returns false after showing
        /// and logging any error.
        /// </summary>
        private bool InitEmployeeList()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder sqlCommandToGetList = new StringBuilder();
                // The leading space sorts this row before the real names under `ORDER BY 1` in
                // usual collations, so "N/A" heads the list.
                sqlCommandToGetList.AppendLine("SELECT ' N/A' AS [Employee Name], ");
                sqlCommandToGetList.AppendLine("       0 AS [ID] ");
                sqlCommandToGetList.AppendLine("UNION ");
                sqlCommandToGetList.AppendLine("SELECT e.vContactName AS [Employee Name], ");
                sqlCommandToGetList.AppendLine("       e.iLedgerID AS [ID] ");
                sqlCommandToGetList.AppendLine("FROM GLedger e WHERE (e.bolSuspend = 0) AND (e.bolIsAgent = 1) ");
                sqlCommandToGetList.AppendLine("ORDER BY 1");
                DataTable dt = _dbh.GetInitedDataTableObject(sqlCommandToGetList.ToString(), true);

                DataGridView dgv = rcmbEmployee.DataGridsObject;
                dgv.DataSource = dt;
                DGVUtil.AlignFormatNumericColumn(dgv);
                dgv.Columns[0].MinimumWidth = 100;
                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns[1].MinimumWidth = 50;
                // IDs display zero-padded to six digits. For example, 42 shows as 000042.
                dgv.Columns[1].DefaultCellStyle.Format = "000000";

                return true;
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
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Only a new record needs preparation here: the document number box shows AUTO until the
        /// save assigns the identity. Every other mode returns at once. The method returns true in
        /// every case.
        /// </summary>
        private bool InitComponetFromDBIfRequired(FormMode fmInsertUpdate)
        {
            //Return if no need
            if (fmInsertUpdate != FormMode.AddRecord)
            {
                return true;
            }

            txtDocNo.Text = "AUTO";

            return true;
        }
        #endregion Initialization

        #region Helper Controls
        /// <summary>
        /// Gives a grid row its 1-based serial number and a zero quantity. For example, row index 4
        /// gets SL 5.
        /// </summary>
        void SetDGVProductDefaultCellValue(int iRowIndex)
        {            
            dgvProducts.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;
            dgvProducts.Rows[iRowIndex].Cells[PDC.Qty].Value = "0.00";
        }

        /// <summary>
        /// Removes the current product row, asking first when requested. The prompt defaults to its
        /// second button, and any answer but Yes leaves the row untouched.
        /// </summary>
        void DeleteCurrentProductRow(bool bolShowWarning)
        {
            if (bolShowWarning)
            {
                if (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }

            // The grid's new-row placeholder cannot be removed, so its product is cleared instead.
            // The items of its unit combo are also emptied.
            if (dgvProducts.CurrentRow.IsNewRow)
            {
                dgvProducts.CurrentRow.Cells[PDC.Product].Value = null;                
                ((DataGridViewComboBoxCell)dgvProducts.CurrentRow.Cells[PDC.Unit]).Items.Clear();
            }
            else
            {                
                // Removing a row leaves a gap in the serial numbers, so the whole SL column is
                // renumbered afterwards.
                dgvProducts.Rows.Remove(dgvProducts.CurrentRow);
                //Fix SL Column
                DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
            }

        }

        /// <summary>
        /// Inserts one blank row at the current row's index, which pushes the current row down. A
        /// confirmation is asked only while the confirmation box is checked. Serial numbers are
        /// then renumbered.
        /// </summary>
        void InsertRowBeforeCurrentStockEntry()
        {
            if (chkConfirmation.Checked) //Request confirmation
            {
                if (Msg.AskQuestion("Are you sure to insert a row before current row?") != DialogResult.Yes)
                {
                    return;
                }
            }
            dgvProducts.Rows.Insert(dgvProducts.CurrentRow.Index, 1);
            //Fix SL Column
            DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);
        }
        #endregion Helper Controls


        /// <summary>
        /// Saves a new process document and returns its number, or -1 when validation fails or any
        /// step throws. The header insert, the job order update, the item inserts and the item
        /// transaction values share one command and one transaction, so either all of them are
        /// committed or the transaction is rolled back.
        /// </summary>
        private long SaveOrderProcessDocument()
        {
            // Returns before any connection or transaction is opened, so an invalid form leaves
            // the database untouched.
            if (ValidateFormData() == false)
            {
                return -1;
            }

            SqlConnection conn;
            SqlCommand command;
            SqlTransaction sqlTran = null;

            try
            {
                conn = _dbh.GetConnection();
                command = conn.CreateCommand();
                sqlTran = conn.BeginTransaction();
                
                command.Connection = conn;
                command.Transaction = sqlTran;

                string cmdText;
                double dMultipyingF;
                double dPUActualQty;

                //Get Location ID
                MyItem miLocation = (MyItem)cmbLocation.SelectedItem;
                object oLocationID;
                // The default store entry has ID 0, so it and any non-positive ID are stored as
                // NULL.
                if (miLocation.MyLong > 0)
                {
                    oLocationID = miLocation.MyLong;
                }
                else 
                {
                    oLocationID = DBNull.Value;
                }

                string sEmpID = rcmbEmployee.Text2.Trim();
                object oEmpID;
                // An empty text or E00000 stores NULL. Otherwise the first character is dropped
                // and the rest is parsed. For example, E00042 gives employee ID 42.
                if (sEmpID == "E00000" || sEmpID.Length == 0)
                {
                    oEmpID = DBNull.Value;
                }
                else
                {
                    oEmpID = Convert.ToInt32(sEmpID.Substring(1));
                }

                #region Insert Into Header
                cmdText = "INSERT INTO JobOrderProcess (dteDocDate, iLocationID, iJODocNo, iEmpID, vRemarks) " +
                            "VALUES (@dteDocDate, @iLocationID, @iJODocNo, @iEmpID, @vRemarks); SELECT SCOPE_IDENTITY();";

                command.Parameters.Clear();
                command.CommandText = cmdText;
                command.Parameters.Add("@dteDocDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpDocDate.Value);
                command.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = oLocationID;
                command.Parameters.Add("@iJODocNo", SqlDbType.BigInt).Value = rcmbOrderNo.Text3;
                command.Parameters.Add("@iEmpID", SqlDbType.BigInt).Value = oEmpID;            
                command.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255).Value = txtRemarks.Text;
                

                // `SCOPE_IDENTITY()` returns the identity generated by this insert. A NULL result
                // converts to 0 and throws, which sends control to the rollback in the general
                // catch.
                Int64 iDocNo = Convert.ToInt64(command.ExecuteScalar());
                if (iDocNo == 0)
                {
                    throw new Exception("Could not find last inserted Document number");
                }

                // The header parameters are not cleared, so `@iJODocNo` set above is reused here.
                // Only `@iJPDocNo` is added. The chosen order then points at this document and no
                // longer appears in the order list.
                cmdText = "UPDATE JobOrder SET iJPDocNo = @iJPDocNo WHERE iDocNo = @iJODocNo;";
                command.CommandText = cmdText;
                command.Parameters.Add("@iJPDocNo", SqlDbType.BigInt).Value = iDocNo;
                command.ExecuteNonQuery();                

                #endregion Insert into header

                #region Insert Into Items
                cmdText = "INSERT INTO JobOrderProcessItems(iDocNo, iSL, iItemCode, dQty, iUnitCode, vDescription, dNetQtyPU) " +
                          "VALUES (@iDocNo, @iSL, @iItemCode, @dQty, @iUnitCode, @vDescription, @dNetQtyPU)";

                // The item parameters are created once. Only their values change for each grid row
                // below.
                command.Parameters.Clear();
                command.CommandText = cmdText;
                command.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
                command.Parameters.Add("@iSL", SqlDbType.BigInt);
                command.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                command.Parameters.Add("@dQty", SqlDbType.Float);
                command.Parameters.Add("@iUnitCode", SqlDbType.BigInt);
                command.Parameters.Add("@vDescription", SqlDbType.NVarChar, 256);
                command.Parameters.Add("@dNetQtyPU", SqlDbType.Float);

                // Stops before the new-row placeholder, so only entered rows are saved.
                for (int i = 0; i < dgvProducts.NewRowIndex; i++)
                {
                    command.Parameters["@iSL"].Value = dgvProducts.Rows[i].Cells[PDC.SL].FormattedValue;
                    command.Parameters["@iItemCode"].Value = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Product].Value).MyLong;
                    command.Parameters["@dQty"].Value = dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue;
                    command.Parameters["@iUnitCode"].Value = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).MyLong;
                    command.Parameters["@vDescription"].Value = dgvProducts.Rows[i].Cells[PDC.Description].FormattedValue;

                    // Each unit item carries a conversion factor under the key "ConvF". The
                    // entered quantity times this factor gives the net quantity stored in
                    // `dNetQtyPU`.
                    dMultipyingF = ((MyItem)dgvProducts.Rows[i].Cells[PDC.Unit].Value).GetDicDoubleValue("ConvF");
                    // The quantity is scaled and rounded to two places. For example, a quantity of
                    // 2.5 in a unit with factor 12 stores 30.00, and 0.333 with factor 3 stores
                    // 1.00.
                    dPUActualQty = Math.Round(Convert.ToDouble(dgvProducts.Rows[i].Cells[PDC.Qty].FormattedValue) * dMultipyingF, 2);
                    
                    command.Parameters["@dNetQtyPU"].Value = dPUActualQty;                    

                    command.ExecuteNonQuery();
                }

                //Insert Item Transaction
                InsertItemTransactionValues(command, iDocNo);

                #endregion Insert Into Items

                sqlTran.Commit();
                // Clearing the reference after the commit marks the transaction as finished, so
                // neither catch block would try to roll it back.
                sqlTran = null;

                return iDocNo;
            }
            catch (SqlException ex)
            {
                try
                {
                    // The rollback is tried only when a transaction exists. Its own failure is
                    // ignored so that the original error is still reported.
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch { }
                sqlTran = null;

                // SQL errors are logged with their error number before the user sees a friendlier
                // message.
                Program.LogEvent(ex.Message, REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name, ex.Number);
                bool bolConnectionError;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(ex, out bolConnectionError));
                // When the error was a connection error, the helper is disposed and replaced, so
                // later calls on this form use a new connection.
                if (bolConnectionError)
                {
                    _dbh.Dispose();
                    _dbh = new DBH("Order Process Re-connection");
                }
                return -1;
            }
            catch (Exception ex)
            {

                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch { }
                sqlTran = null;

                // Any other exception is shown with its message and logged with its type. Like
                // every failure path, it returns -1, so the caller can tell an unsaved document
                // from a saved one.
                Msg.ShowError("Could not perform the requested operation due to following error\n\n" + ex.Message);
                Program.LogEvent("An exception of type " + ex.GetType() + " was encountered while inserting the data.\r\n" + ex.Message,
                                REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                return -1;
            }
        }
    }

}
