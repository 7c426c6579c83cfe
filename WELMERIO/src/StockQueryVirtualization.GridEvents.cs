using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;

using WELMERIO.Core.Util.CacheProviders;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The purpose of this form to view stock quickly with UI virtualization concept. We are using here custom data caching to reduce
    /// memory load in order to deliver speedy performance when the data grid getting more and more rows and columns.
    /// </summary>
    public partial class StockQueryVirtualization : FormExtended
    {
        #region "SearchBarGroup"
        /// <summary>
        /// Triggers when the enter key pressed on the grid cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvGroup_DataGridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter drills down only when the grid has a current row; an empty grid ignores the
            // key.
            if (e.KeyCode == Keys.Return)
            {
                if (this.sgvGroup.DataGridViewControl.CurrentRow != null)
                {
                    // Without suppressing the key, the grid's own Enter handling would move the
                    // current cell to the next row before DrillDown runs.
                    e.SuppressKeyPress = true;
                    // The phase is set before DrillDown is called, so it is already GroupListing
                    // when DrillDown runs, whatever view was active before.
                    this._currentPhase = StockQueryVirtualization.DrillPhase.GroupListing;
                    this.DrillDown();
                }
            }
        }

        /// <summary>
        /// Triggers when the user click the search button to get rows from search text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvGroup_OnPatternSearchButtonClicked(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            // Empty search text brings back the unfiltered first page instead of searching. This
            // return comes before the wait cursor is set, so the cursor is never changed on this
            // path.
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageGroupCache();
                return;
            }
            try
            {
                // The wait cursor is set inside the try so the finally block always restores it,
                // even when the search throws.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //First search the matched rows id from the database
                int virtualIndex = _groupCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, true);

                // A negative index means no match. Both checks must pass before the index is used
                // to address a row.
                if (virtualIndex >= 0 && _groupCache.TotalRecordExists > 0)
                {
                    //We need to inject virtual rows before jumping else it will crypt
                    SetVirtualGroupGridRow(_groupCache.TotalRecordExists);

                    //We found the match index,so move to the new row cell
                    DataGridView dgvTable = this.sgvGroup.DataGridViewControl;
                    // The indexer throws ArgumentOutOfRangeException when virtualIndex is not
                    // below the grid's row count. This is why the row count must be set just above
                    // first. Setting CurrentCell also scrolls the matched row into view.
                    dgvTable.CurrentCell = dgvTable[0, virtualIndex];
                    // The button search reports the match count. The as-you-type search reports
                    // only that a match was found.
                    this.sgvGroup.ShowMessage(_groupCache.TotalRecordExists + " Match Found", Color.Blue);
                }
                else
                {
                    // On no match the virtual row count drops to 0, so the grid shows no rows
                    // rather than stale ones.
                    SetVirtualGroupGridRow(0);
                    this.sgvGroup.ShowMessage("No Match Found", Color.Red);
                }
            }
            catch (System.Exception ex)
            {
                // The user sees only the outer message. The log gets the outer message plus one
                // level of inner message on the next line, and deeper inner exceptions are not
                // included.
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                // GetCurrentMethod names this handler and its declaring type, so the log entry
                // points to the exact search handler that failed.
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Triggers when the search text box content is change, based on that we will search the product name default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvGroup_OnSearchTextChanged(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            // This handler runs on every text change, so each keystroke with non-empty text makes
            // one SearchDatabase call. Clearing the box restores the first page.
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageGroupCache();
                return;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //First search the matched rows id from the database
                int virtualIndex = _groupCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, false);
                if (virtualIndex >= 0 && _groupCache.TotalRecordExists > 0)
                {
                    //We need to inject virtual rows before jumping else it will crypt
                    SetVirtualGroupGridRow(_groupCache.TotalRecordExists);

                    //We found the match index,so move to the new row cell
                    DataGridView dgvTable = this.sgvGroup.DataGridViewControl;
                    dgvTable.CurrentCell = dgvTable[0, virtualIndex];
                    this.sgvGroup.ShowMessage("Match Found", Color.Blue);
                }
                else
                {
                    SetVirtualGroupGridRow(0);
                    this.sgvGroup.ShowMessage("No Match Found", Color.Red);
                }
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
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
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Refresh grid when it is requested
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvGroup_RefreshGridDataRequested(object sender, EventArgs e)
        {
            // A refresh always goes back to the first page, not to the row the user was on.
            ReloadFirstPageGroupCache();
        }
        #endregion

        #region "SearchBarCategory"
        /// <summary>
        /// Triggers when the grid needs a cell value to display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvCategory_DataGridViewControl_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While this flag is set, every cell gets an empty string and the category cache
                // is never paged. Cell requests made during a reload therefore do not trigger page
                // loads.
                if (_bolDoNotReloadCategoryCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }

                //Always pass virtual index to the cache provider to select new data table for virtual display
                int newCacheIndex = _categoryCache.LoadCachePage(e.RowIndex);
                // The table is read only after LoadCachePage, because the index just returned
                // refers to the page that call left loaded.
                DataTable dtData = _categoryCache.CacheDataTable;
                // An empty page yields a blank cell instead of indexing into a table with no rows.
                if (dtData.Rows.Count > 0)
                {
                    //Assign cell value from the cached data
                    e.Value = dtData.Rows[newCacheIndex][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the search handlers, no message box is shown here. This handler runs once
                // per visible cell, so a dialog would appear for every failing cell. The failure
                // is only logged.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Triggers when the mouse double clicked on the grid cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvCategory_OnDgvDoubleClick(object sender, EventArgs e)
        {
            // Double-click drills only when a row is selected. The Enter handler checks CurrentRow
            // instead.
            if (sgvCategory.DataGridViewControl.SelectedRows == null || sgvCategory.DataGridViewControl.SelectedRows.Count == 0)
            {
                return;
            }
            // The phase is set before DrillDown, as in the group handler.
            this._currentPhase = StockQueryVirtualization.DrillPhase.CategoryListing;
            this.DrillDown();
        }

        /// <summary>
        /// Triggers when the enter key pressed on the grid cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvCategory_DataGridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Same Enter rule as the group grid: only with a current row, and with the key
                // suppressed so the current row does not move.
                if (this.sgvCategory.DataGridViewControl.CurrentRow != null)
                {
                    e.SuppressKeyPress = true;
                    this._currentPhase = StockQueryVirtualization.DrillPhase.CategoryListing;
                    this.DrillDown();
                }
            }
        }

        /// <summary>
        /// Triggers when the user click the search button to get rows from search text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvCategory_OnPatternSearchButtonClicked(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageCategoryCache();
                return;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //First search the matched rows id from the database
                int virtualIndex = _categoryCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, true);
                // Same rule as the group search. The virtual row count must be set before jumping
                // to virtualIndex.
                if (virtualIndex >= 0 && _categoryCache.TotalRecordExists > 0)
                {
                    //We need to inject virtual rows before jumping else it will crypt
                    SetVirtualCategoryGridRow(_categoryCache.TotalRecordExists);

                    //We found the match index,so move to the new row cell
                    DataGridView dgvTable = this.sgvCategory.DataGridViewControl;
                    dgvTable.CurrentCell = dgvTable[0, virtualIndex];
                    this.sgvCategory.ShowMessage(_categoryCache.TotalRecordExists + " Match Found", Color.Blue);
                }
                else
                {
                    SetVirtualCategoryGridRow(0);
                    this.sgvCategory.ShowMessage("No Match Found", Color.Red);
                }
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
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
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Triggers when the search text box content is change, based on that we will search the product name default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvCategory_OnSearchTextChanged(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            // Runs on every text change; empty text restores the first category page.
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageCategoryCache();
                return;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //First search the matched rows id from the database
                int virtualIndex = _categoryCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, false);
                if (virtualIndex >= 0 && _categoryCache.TotalRecordExists > 0)
                {
                    //We need to inject virtual rows before jumping else it will crypt
                    SetVirtualCategoryGridRow(_categoryCache.TotalRecordExists);

                    //We found the match index,so move to the new row cell
                    DataGridView dgvTable = this.sgvCategory.DataGridViewControl;
                    dgvTable.CurrentCell = dgvTable[0, virtualIndex];
                    this.sgvCategory.ShowMessage("Match Found", Color.Blue);
                }
                else
                {
                    SetVirtualCategoryGridRow(0);
                    this.sgvCategory.ShowMessage("No Match Found", Color.Red);
                }
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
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
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Refresh grid when it is requested
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvCategory_RefreshGridDataRequested(object sender, EventArgs e)
        {
            // A refresh always goes back to the first category page.
            ReloadFirstPageCategoryCache();
        }
        #endregion


        #region "SearchBarBatch"
        /// <summary>
        /// Triggers when the grid needs a cell value to display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvBatch_DataGridViewControl_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While this flag is set, batch cells are blank and the batch cache is not paged.
                if (_bolDoNotReloadBatchCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }

                //Always pass virtual index to the cache provider to select new data table for virtual display
                int newCacheIndex = _batchCache.LoadCachePage(e.RowIndex);
                DataTable dtData = _batchCache.CacheDataTable;
                if (dtData.Rows.Count > 0)
                {
                    //Assign cell value from the cached data
                    e.Value = dtData.Rows[newCacheIndex][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (System.Exception ex)
            {
                // Logged only, with no dialog, because this runs once per visible cell.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Triggers when the mouse double clicked on the grid cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvBatch_OnDgvDoubleClick(object sender, EventArgs e)
        {
            // Double-click drills only with a selected row. The phase is then set to BatchListing
            // before DrillDown.
            if (sgvBatch.DataGridViewControl.SelectedRows == null || sgvBatch.DataGridViewControl.SelectedRows.Count == 0)
            {
                return;
            }
            this._currentPhase = StockQueryVirtualization.DrillPhase.BatchListing;
            this.DrillDown();
        }

        /// <summary>
        /// Triggers when the enter key pressed on the grid cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvBatch_DataGridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Same Enter rule as the other grids.
                if (this.sgvBatch.DataGridViewControl.CurrentRow != null)
                {
                    e.SuppressKeyPress = true;
                    this._currentPhase = StockQueryVirtualization.DrillPhase.BatchListing;
                    this.DrillDown();
                }
            }
        }

        /// <summary>
        /// Triggers when the user click the search button to get rows from search text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvBatch_OnPatternSearchButtonClicked(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageBatchCache();
                return;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //First search the matched rows id from the database
                int virtualIndex = _batchCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, true);
                // Same rule as the group search. Set the row count before addressing virtualIndex.
                if (virtualIndex >= 0 && _batchCache.TotalRecordExists > 0)
                {
                    //We need to inject virtual rows before jumping else it will crypt
                    SetVirtualBatchGridRow(_batchCache.TotalRecordExists);

                    //We found the match index,so move to the new row cell
                    DataGridView dgvTable = this.sgvBatch.DataGridViewControl;
                    dgvTable.CurrentCell = dgvTable[0, virtualIndex];
                    this.sgvBatch.ShowMessage(_batchCache.TotalRecordExists + " Match Found", Color.Blue);
                }
                else
                {
                    SetVirtualBatchGridRow(0);
                    this.sgvBatch.ShowMessage("No Match Found", Color.Red);
                }
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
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
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Triggers when the search text box content is change, based on that we will search the product name default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvBatch_OnSearchTextChanged(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            // Runs on every text change; empty text restores the first batch page.
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageBatchCache();
                return;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //First search the matched rows id from the database
                int virtualIndex = _batchCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, false);
                if (virtualIndex >= 0 && _batchCache.TotalRecordExists > 0)
                {
                    //We need to inject virtual rows before jumping else it will crypt
                    SetVirtualBatchGridRow(_batchCache.TotalRecordExists);

                    //We found the match index,so move to the new row cell
                    DataGridView dgvTable = this.sgvBatch.DataGridViewControl;
                    dgvTable.CurrentCell = dgvTable[0, virtualIndex];
                    this.sgvBatch.ShowMessage("Match Found", Color.Blue);
                }
                else
                {
                    SetVirtualBatchGridRow(0);
                    this.sgvBatch.ShowMessage("No Match Found", Color.Red);
                }
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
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
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Refresh grid when it is requested
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvBatch_RefreshGridDataRequested(object sender, EventArgs e)
        {
            // A refresh always goes back to the first batch page.
            ReloadFirstPageBatchCache();
        }
        #endregion


        #region "SearchBarVoucher"
        /// <summary>
        /// Triggers when the grid needs a cell value to display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvVoucher_DataGridViewControl_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While this flag is set, voucher cells are blank and the voucher cache is not
                // paged.
                if (_bolDoNotReloadVoucherCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }

                //Always pass virtual index to the cache provider to select new data table for virtual display
                int newCacheIndex = _voucherCache.LoadCachePage(e.RowIndex);
                DataTable dtData = _voucherCache.CacheDataTable;
                if (dtData.Rows.Count > 0)
                {
                    //Assign cell value from the cached data
                    e.Value = dtData.Rows[newCacheIndex][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (System.Exception ex)
            {
                // Logged only, with no dialog, because this runs once per visible cell.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Triggers when the mouse double clicked on the grid cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvVoucher_OnDgvDoubleClick(object sender, EventArgs e)
        {
            if (sgvVoucher.DataGridViewControl.SelectedRows == null || sgvVoucher.DataGridViewControl.SelectedRows.Count == 0)
            {
                return;
            }
            // Unlike the other grids, no phase is set here. DrillDown runs with whatever phase is
            // already current.
            this.DrillDown();
        }

        /// <summary>
        /// Triggers when the enter key pressed on the grid cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvVoucher_DataGridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter drills only with a current row. No phase is set, so DrillDown runs with
                // the current phase.
                if (this.sgvVoucher.DataGridViewControl.CurrentRow != null)
                {
                    e.SuppressKeyPress = true;
                    this.DrillDown();
                }
            }
        }

        /// <summary>
        /// Triggers when the user click the search button to get rows from search text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvVoucher_OnPatternSearchButtonClicked(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageVoucherCache();
                return;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //First search the matched rows id from the database
                int virtualIndex = _voucherCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, true);
                // Same rule as the group search. Set the row count before addressing virtualIndex.
                if (virtualIndex >= 0 && _voucherCache.TotalRecordExists > 0)
                {
                    //We need to inject virtual rows before jumping else it will crypt
                    SetVirtualVoucherGridRow(_voucherCache.TotalRecordExists);

                    //We found the match index,so move to the new row cell
                    DataGridView dgvTable = this.sgvVoucher.DataGridViewControl;
                    dgvTable.CurrentCell = dgvTable[0, virtualIndex];
                    this.sgvVoucher.ShowMessage(_voucherCache.TotalRecordExists + " Match Found", Color.Blue);
                }
                else
                {
                    SetVirtualVoucherGridRow(0);
                    this.sgvVoucher.ShowMessage("No Match Found", Color.Red);
                }
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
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
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Triggers when the search text box content is change, based on that we will search the product name default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvVoucher_OnSearchTextChanged(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            // Runs on every text change; empty text restores the first voucher page.
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageVoucherCache();
                return;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //First search the matched rows id from the database
                int virtualIndex = _voucherCache.SearchDatabase("[" + e.SearchColumnHeader + "]", e.SearchText, false);
                if (virtualIndex >= 0 && _voucherCache.TotalRecordExists > 0)
                {
                    //We need to inject virtual rows before jumping else it will crypt
                    SetVirtualVoucherGridRow(_voucherCache.TotalRecordExists);

                    //We found the match index,so move to the new row cell
                    DataGridView dgvTable = this.sgvVoucher.DataGridViewControl;
                    dgvTable.CurrentCell = dgvTable[0, virtualIndex];
                    this.sgvVoucher.ShowMessage("Match Found", Color.Blue);
                }
                else
                {
                    SetVirtualVoucherGridRow(0);
                    this.sgvVoucher.ShowMessage("No Match Found", Color.Red);
                }
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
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
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Refresh grid when it is requested
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sgvVoucher_RefreshGridDataRequested(object sender, EventArgs e)
        {
            // A refresh always goes back to the first voucher page.
            ReloadFirstPageVoucherCache();
        }
        #endregion

        /// <summary>
        /// Triggers when the report birds eye view double clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMonthView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // This handler checks neither the row nor e.RowIndex before drilling down.
            this.DrillDown();
        }

        /// <summary>
        /// Triggers when the enter key pressed on the grid cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMonthView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter drills only when the month grid has a current row. The key is suppressed
                // so the current row stays on the month that was chosen.
                if (this.dgvMonthView.CurrentRow != null)
                {
                    e.SuppressKeyPress = true;
                    this.DrillDown();
                }
            }
        }

        /// <summary>
        /// Triggers when the refresh button is clicked and refreshes the current phase of the grid 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshCurrentPhase();
        }

        /// <summary>
        /// Triggers when the drill up button clicked and navigate to the report birds eye view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
            // Drill up runs only while the month view is enabled. Otherwise the button does
            // nothing.
            if (this.dgvMonthView.Enabled)
            {
                this.DrillUp();
            }
        }

        /// <summary>
        /// Triggers when the close button clicked and close the query window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Triggers when the combobox query view dropdown item changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbStockView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Views are matched by the combo box's display text. Any text that matches no
            // QueryView constant leaves _currentPhase unchanged.
            string sViewName = this.cmbStockView.Text;

            // This is a separate if, outside the else-if chain below. Product view resets the
            // product parameters and matches none of the branches that follow.
            if (sViewName == StockQueryVirtualization.QueryView.ProductView)
            {
                StockQueryVirtualization.ProductViewParam.ResetValues();
                this._currentPhase = StockQueryVirtualization.DrillPhase.ProductListing;
            }

            if (sViewName == StockQueryVirtualization.QueryView.GroupView)
            {
                this._currentPhase = StockQueryVirtualization.DrillPhase.GroupListing;
            }
            else if (sViewName == StockQueryVirtualization.QueryView.CategoryView)
            {
                this._currentPhase = StockQueryVirtualization.DrillPhase.CategoryListing;
            }
            else if (sViewName == StockQueryVirtualization.QueryView.BatchView)
            {
                // Batch view also resets the product parameters, because it starts from a product
                // listing (ProductListingForBatch) before reaching batches.
                StockQueryVirtualization.ProductViewParam.ResetValues();
                this._currentPhase = StockQueryVirtualization.DrillPhase.ProductListingForBatch;
            }

            //Reset names
            this.lblGroupCategoryName.Text = "";
            // All header names are cleared on every view change, so a name picked in an earlier
            // view does not carry over.
            this.lblProductName.Text = "";
            this.lblBatchName.Text = "";
            this.lblMonthYear.Text = "";

            //Update the phase plan
            this.UpdatePhasePlan(sViewName);

            //Refresh the grid with new phase
            this.RefreshCurrentPhase();
        }

        /// <summary>
        /// Update the stock query phase plan
        /// </summary>
        /// <param name="sViewName"></param>
        private void UpdatePhasePlan(string sViewName)
        {
            // Layout is suspended while many Visible and Font changes are made, so the table is
            // laid out once at ResumeLayout instead of after each change.
            this.tlpPhasePlan.SuspendLayout();

            // First every label is reset to the table font, gray and visible, and every picture is
            // made visible. Each branch below then hides only the steps that are not on its path.
            foreach (var control in this.tlpPhasePlan.Controls)
            {
                if (control is Label)
                {
                    (control as Label).Font = this.tlpPhasePlan.Font;
                    (control as Label).ForeColor = Color.DarkGray;
                    (control as Label).Visible = true;
                }
                else if (control is PictureBox)
                {
                    (control as PictureBox).Visible = true;
                }
            }

            // Group view hides the category and batch steps and highlights the group step as the
            // starting point.
            if (sViewName == StockQueryVirtualization.QueryView.GroupView)
            {
                this.lblPhaseCategory.Visible = false;
                this.picPhaseCategory.Visible = false;

                this.lblPhaseBatch.Visible = false;
                this.picPhaseBatch.Visible = false;

                this.HighLightOrResetPhaseLabel(lblPhaseGroup, true);
            }
            else if (sViewName == StockQueryVirtualization.QueryView.CategoryView)
            {
                // Category view hides the group and batch steps and starts at category.
                this.lblPhaseGroup.Visible = false;
                this.picPhaseGroup.Visible = false;

                this.lblPhaseBatch.Visible = false;
                this.picPhaseBatch.Visible = false;

                this.HighLightOrResetPhaseLabel(lblPhaseCategory, true);
            }
            else if (sViewName == StockQueryVirtualization.QueryView.BatchView)
            {
                // Batch view hides the group and category steps and starts at product, matching
                // its ProductListingForBatch phase.
                this.lblPhaseGroup.Visible = false;
                this.picPhaseGroup.Visible = false;

                this.lblPhaseCategory.Visible = false;
                this.picPhaseCategory.Visible = false;

                this.HighLightOrResetPhaseLabel(lblPhaseProduct, true);
            }
            else
            {
                // Product view, and any view text not matched above, shows only the product path
                // and starts at product.
                this.lblPhaseGroup.Visible = false;
                this.picPhaseGroup.Visible = false;

                this.lblPhaseCategory.Visible = false;
                this.picPhaseCategory.Visible = false;

                this.lblPhaseBatch.Visible = false;
                this.picPhaseBatch.Visible = false;

                this.HighLightOrResetPhaseLabel(lblPhaseProduct, true);
            }

            this.tlpPhasePlan.ResumeLayout();
        }

        /// <summary>
        /// Triggers when the close picture preview button is clicked and image preview will be closed visually
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdCloseImagePreview_Click(object sender, EventArgs e)
        {
            this.panProductThumbnail.Visible = false;
            this.panProductThumbnail.Tag = false;
        }

        /// <summary>
        /// Triggers when export report button clicked on the stock query window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuMonthExport_Click(object sender, EventArgs e)
        {
            // Only the month view grid is exported by this menu item.
            DGVUtil.ExportGridData(this.dgvMonthView);
        }

        /// <summary>
        /// Triggers when the preferred font changed and all controls repaint based on default style
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void preferenceChangeNotifier_FontChanged(object sender, System.EventArgs e)
        {
            // A preferred font change reapplies the whole preference style, not just the font.
            this.SetPreferenceStyle();
        }

        /// <summary>
        /// Triggers when the header label text changes, the label is hidden when its text is empty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void headerLabels_TextChanged(object sender, EventArgs e)
        {
            (sender as Label).Visible = (sender as Label).Text.Length > 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components, so it is disposed only
            // when present and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
