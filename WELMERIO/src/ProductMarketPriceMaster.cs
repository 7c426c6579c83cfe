/*
 * Shows a grid of products and lets the user edit each product's cost rate per purchase unit, then
 * writes the edited rates back to the Items table. When the form is shown, bgwProcess runs on a
 * worker thread and loads a DataTable using one of three queries, picked by the filter passed to
 * the constructor. Its completion handler binds the table to dgvProducts, makes only the Rate
 * column editable, and enables editing and saving. Save commits any pending grid edit and asks for
 * confirmation. It then passes the same bound DataTable to bgwSave, which updates only the changed
 * rows. The save's completion handler reports the count and accepts the changes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{

	public partial class ProductMarketPriceMaster : FormExtended
	{

		#region Variable

		/// <summary>
		/// Picks the query. The first value lists items with positive stock whose cost rate is zero
		/// or below. The second lists every item with positive stock. The third lists every item
		/// and has no Balance column.
		/// </summary>
		public enum FilterConditon
		{
			PositiveStockWithUndefinedMarketPrice,
			PositiveStockOnly,
			AllProduct
		}

		/// <summary>
		/// Set once in the constructor and read by bgwProcess_DoWork on the worker thread.
		/// </summary>
		private FilterConditon _filterCondition;

		#endregion


		#region Constructor

		public ProductMarketPriceMaster(FilterConditon filterCondition)
		{

			InitializeComponent();
			_filterCondition = filterCondition;

		}

		#endregion


		#region Control Event

		/// <summary>
		/// Restores the last saved size, or 80% of the parent's size, and centres the form. Any
		/// error is shown and logged, but the form still opens.
		/// </summary>
		private void Form_Load(object sender, System.EventArgs e)
		{

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				SetPreferenceStyle();
 
				this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
				this.Location = FormUtil.CenterParentLocation(this);
			}
			catch (Exception Ex)
			{

				Msg.ShowError(Ex.Message);
				StringBuilder exMsg = new StringBuilder(Ex.Message);
				if ((Ex.InnerException != null))
				{
					exMsg.AppendLine();
					exMsg.AppendLine(Ex.InnerException.Message);
				}
				Program.LogEvent(exMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}

		}

		/// <summary>
		/// Loading starts on Shown so the window and its marquee progress bar are visible during
		/// the query. The entry group and Save stay disabled, as set in the designer, until the
		/// result arrives.
		/// </summary>
		private void Form_Shown(object sender, System.EventArgs e)
		{

			Cursor.Current = Cursors.WaitCursor;
			bgwProcess.RunWorkerAsync();

		}

		/// <summary>
		/// KeyPreview is on, so these keys reach the form before the grid. Ctrl+S goes through
		/// PerformClick so it follows the same busy check and confirmation as the button.
		/// </summary>
		private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if (e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				this.Close();
			}
			else if (e.KeyCode == Keys.S && e.Control)
			{
				e.SuppressKeyPress = true;
				cmdSave.PerformClick();
			}

		}

		/// <summary>
		/// The size saved here is what Form_Load reads back on the next open.
		/// </summary>
		private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			FormUtil.SaveLastSizeNormalWindow(this);
		}

		/// <summary>
		/// Runs on load and again when the preference notifier fires. It replaces the designer's
		/// row colours with the user's preferences.
		/// </summary>
		private void SetPreferenceStyle()
		{
			Font selectedFont = PreferenceSetting.Default.DefaultFont;
			this.Font = selectedFont;
			dgvProducts.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
			dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		private void preferenceChangeNotifier_FontChanged(object sender, System.EventArgs e)
		{
			SetPreferenceStyle();
		}

		#endregion


		#region Background task

		/// <summary>
		/// Any exception propagates to e.Error in the completion handler. The connection is
		/// disposed in finally either way.
		/// </summary>
		private void bgwProcess_DoWork(object sender, DoWorkEventArgs e)
		{

			DBH h = null;
			try
			{
				h = new DBH("Product Master Price Master", true);

				var s = new StringBuilder();
				if (_filterCondition == FilterConditon.PositiveStockWithUndefinedMarketPrice)
				{
					s.AppendLine("SELECT Items.vItemFullName AS Product,");
					s.AppendLine("       Items.vBarcode AS Barcode,");
					s.AppendLine("       Items.iItemCode AS ID,");
					// Balance is the sum of opening and transaction quantities per item. For
					// example, an opening of 10 with transactions of -4 and +2 gives 8.
					s.AppendLine("       SUM(ALL_ITEMS.dQtyPU) AS Balance,");
					s.AppendLine("       Units.vUnitName AS Unit,");
					s.AppendLine("       Items.dCostRatePU AS Rate");
					s.AppendLine("FROM");
					s.AppendLine("(");
					s.AppendLine("    SELECT iItemCode,");
					s.AppendLine("           dQtyPU");
					s.AppendLine("    FROM ItemOpening");
					s.AppendLine("    UNION ALL");
					s.AppendLine("    SELECT iItemCode,");
					s.AppendLine("           dQtyPU");
					s.AppendLine("    FROM ItemTransaction");
					s.AppendLine(") AS ALL_ITEMS");
					s.AppendLine("INNER JOIN Items ON ALL_ITEMS.iItemCode = Items.iItemCode");
					s.AppendLine("INNER JOIN Units ON Items.iPUnitCode = Units.iUnitCode");
					// Keeps only items whose cost rate is not yet set, meaning zero or negative.
					s.AppendLine("WHERE Items.dCostRatePU <= 0.0");
					s.AppendLine("GROUP BY Items.vItemFullName,");
					s.AppendLine("         Items.vBarcode,");
					s.AppendLine("         Items.iItemCode,");
					s.AppendLine("         Units.vUnitName,");
					s.AppendLine("         Items.dCostRatePU");
					// Drops items whose summed quantity is zero or less. Items with no opening or
					// transaction rows never appear because of the inner join.
					s.AppendLine("HAVING(SUM(ALL_ITEMS.dQtyPU) > 0.0)");
					s.AppendLine("ORDER BY Product;");
				}
				else if (_filterCondition == FilterConditon.PositiveStockOnly)
				{
					s.AppendLine("SELECT Items.vItemFullName AS Product,");
					s.AppendLine("       Items.vBarcode AS Barcode,");
					s.AppendLine("       Items.iItemCode AS ID,");
					s.AppendLine("       SUM(ALL_ITEMS.dQtyPU) AS Balance,");
					s.AppendLine("       Units.vUnitName AS Unit,");
					s.AppendLine("       Items.dCostRatePU AS Rate");
					s.AppendLine("FROM");
					s.AppendLine("(");
					s.AppendLine("    SELECT iItemCode,");
					s.AppendLine("           dQtyPU");
					s.AppendLine("    FROM ItemOpening");
					s.AppendLine("    UNION ALL");
					s.AppendLine("    SELECT iItemCode,");
					s.AppendLine("           dQtyPU");
					s.AppendLine("    FROM ItemTransaction");
					s.AppendLine(") AS ALL_ITEMS");
					s.AppendLine("INNER JOIN Items ON ALL_ITEMS.iItemCode = Items.iItemCode");
					s.AppendLine("INNER JOIN Units ON Items.iPUnitCode = Units.iUnitCode");
					s.AppendLine("GROUP BY Items.vItemFullName,");
					s.AppendLine("         Items.vBarcode,");
					s.AppendLine("         Items.iItemCode,");
					s.AppendLine("         Units.vUnitName,");
					s.AppendLine("         Items.dCostRatePU");
					s.AppendLine("HAVING(SUM(ALL_ITEMS.dQtyPU) > 0.0)");
					s.AppendLine("ORDER BY Product;");
				}
				else
				{
					// Reads Items alone, so there is no Balance column, but Rate is still the last
					// column.
					s.AppendLine("SELECT Items.vItemFullName AS Product,");
					s.AppendLine("       Items.vBarcode AS Barcode,");
					s.AppendLine("       Items.iItemCode AS ID,");
					s.AppendLine("       Units.vUnitName AS Unit,");
					s.AppendLine("       Items.dCostRatePU AS Rate");
					s.AppendLine("FROM Items");
					s.AppendLine("     INNER JOIN Units ON Items.iPUnitCode = Units.iUnitCode");
					s.AppendLine("ORDER BY Product;");
				}

				var c = new SqlCommand(s.ToString());
				// The table goes back to the UI thread through e.Result.
				DataTable outputTable = h.GetInitedDataTableObject(c, true);
				e.Result = outputTable;
			}
			finally
			{
				if (h != null) h.Dispose();
			}

		}

		/// <summary>
		/// Runs on the UI thread. On error or an empty result, it returns early and leaves the grid
		/// and Save disabled.
		/// </summary>
		private void bgwProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

			Cursor.Current = Cursors.Default;
			progressBar.Visible = false;

			if (e.Error != null)
			{
				Msg.ShowError(e.Error.Message);
				StringBuilder exMsg = new StringBuilder(e.Error.Message);
				if ((e.Error.InnerException != null))
				{
					exMsg.AppendLine(e.Error.InnerException.Message);
				}
				Program.LogException(e.Error);
				return;
			}

			DataTable outputTable = e.Result as DataTable;
			if (outputTable == null || outputTable.Rows.Count == 0) return;

			dgvProducts.DataSource = outputTable;
			DGVUtil.AlignFormatNumericColumn(dgvProducts);
			// Product, the first column, takes the remaining width.
			dgvProducts.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgvProducts.Columns[0].MinimumWidth = 100;
			foreach (DataGridViewColumn column in dgvProducts.Columns)
			{
				column.ReadOnly = true;
			}

			Font boldFont = new Font(this.Font, FontStyle.Bold);
			// Every query selects Rate last, so ColumnCount - 1 is Rate. That is index 5 of 6
			// columns for the stock filters and index 4 of 5 for AllProduct.
			DataGridViewColumn priceColumn = dgvProducts.Columns[dgvProducts.ColumnCount - 1];
			priceColumn.ReadOnly = false;
			priceColumn.DefaultCellStyle.Font = boldFont;

			gbEntryForm.Enabled = true;
			cmdSave.Enabled = true;
			if (dgvProducts.RowCount > 0)
			{
				// Puts the selection on the first row's Rate cell so typing can start at once.
				dgvProducts[dgvProducts.ColumnCount - 1, 0].Selected = true;
				dgvProducts.Focus();
			}

		}

		private void cmdSave_Click(object sender, EventArgs e)
		{

			// A second RunWorkerAsync on a busy worker would throw, so repeated clicks are
			// ignored.
			if (bgwSave.IsBusy) return;

			try
			{
				DataTable dataTable = dgvProducts.DataSource as DataTable;
				// Mono's grid keeps the edited row's edit open as the focus moves to Save (.NET's
				// ends it), so GetChanges would not see the typed rate.
				dgvProducts.EndEdit();
				// Commits the current row's pending edit into the DataTable so its row state
				// becomes Modified.
				if (dataTable != null) dgvProducts.BindingContext[dataTable].EndCurrentEdit();
				// Choosing No or Cancel keeps the edits in the grid unsaved.
				if (dataTable != null && Msg.AskQuestion("Are you sure to save the changes made?", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					Cursor.Current = Cursors.WaitCursor;
					progressBar.Visible = true;
					SetFormNativeEnableState(false);
					bgwSave.RunWorkerAsync(dataTable);
				}
			}
			catch
			{
			}

		}

		/// <summary>
		/// Returns through e.Result the number of UPDATE statements run.
		/// </summary>
		private void bgwSave_DoWork(object sender, DoWorkEventArgs e)
		{
			DBH h = null;
			long recordCount = 0;

			try
			{
				DataTable dataTable = e.Argument as DataTable;
				if (dataTable == null)
				{
					throw new Exception("No data supplied to save");
				}

				// GetChanges returns null when nothing was edited. In that case the method returns
				// without opening a connection, and the result is 0.
				DataTable changedTable = dataTable.GetChanges();
				if (changedTable == null || changedTable.Rows.Count == 0)
				{
					return;
				}

				h = new DBH("Product Master Price Master", true);

				// One parameterised command is reused, with only the values changing for each row.
				SqlCommand c = new SqlCommand("UPDATE Items SET dCostRatePU = @dCostRatePU WHERE iItemCode = @iItemCode", h.GetConnection());
				c.Parameters.Add("@dCostRatePU", SqlDbType.Float);
				c.Parameters.Add("@iItemCode", SqlDbType.BigInt);

				foreach (DataRow row in changedTable.Rows)
				{
					c.Parameters["@dCostRatePU"].Value = row["Rate"];
					// ID is Items.iItemCode, so each changed row updates exactly the item it was
					// loaded from.
					c.Parameters["@iItemCode"].Value = row["ID"];
					c.ExecuteNonQuery();
					recordCount++;
				}

			}
			finally
			{
				if (h != null) h.Dispose();
				// Set in finally so an early return still reports 0.
				e.Result = recordCount;
			}

		}

		/// <summary>
		/// On error, it hides Save and disables the grid, so no further saves can be made from this
		/// instance.
		/// </summary>
		private void bgwSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Cursor.Current = Cursors.Default;
			progressBar.Visible = false;
			SetFormNativeEnableState(true);

			if (e.Error != null)
			{
				Msg.ShowError(e.Error.Message);
				StringBuilder exMsg = new StringBuilder(e.Error.Message);
				if ((e.Error.InnerException != null))
				{
					exMsg.AppendLine(e.Error.InnerException.Message);
				}
				Program.LogException(e.Error);
				
				cmdSave.Visible = false;
				gbEntryForm.Enabled = false;
				return;
			}

			// For example, three edited rows give "3 record updated".
			Msg.ShowInfo(System.Convert.ToString((long)e.Result) + " record updated");

			try
			{
				DataTable dataTable = dgvProducts.DataSource as DataTable;
				if (dataTable != null)
				{
					// Resets row states to Unchanged so the next save sends only rows edited after
					// this one.
					dataTable.AcceptChanges();
				}
			}
			catch { }

		}

		#endregion

	}

}
