/*
 * Lets a user view, pick, create and edit stock batches for one product line of a purchase, sale,
 * return, stock transfer or stock adjustment document. The constructor fixes the grid layout once:
 * it records the designer column indices, appends the configured extra text and numeric columns
 * after them, and turns the quantity, third-quantity and extra-numeric formulas into an ordered
 * evaluation list. The caller then hands over a ProductBatchTransaction and unit data through
 * SetBatchData, which fills the grid from the transaction's existing batch rows or, when there are
 * none and several batches are allowed, from a database query of the product's batches. Each cell
 * edit goes through CellEndEdit, which keeps quantity, rate and amount in step, re-runs the
 * formulas and refreshes the total labels. OK validates the rows and writes them back into the
 * same transaction object, which BatchTransactionData returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using WELMERIO.Controls.Extended;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Forms.Transaction
{
	/// <summary>
	/// Batch entry dialog built on ProductBatchDialogParentForm; the overrides below are how the
	/// document form drives it.
	/// </summary>
	public class ProductBatchDialogID1 : ProductBatchDialogParentForm
	{
		#region Variable Declaration
		/// <summary>
		/// True for purchase, purchase return, stock transfer and stock adjustment, false for sale
		/// and sale return. On rows that refer to an existing batch it decides which rate stays
		/// editable: when true the sale rate is locked and the purchase rate can be typed,
		/// otherwise the reverse.
		/// </summary>
		private readonly bool _bolPurcRateElseSaleRate;
		private IDocumentTheme _theme;

		/// <summary>
		/// The transaction given to SetBatchData. OK writes the grid back into this same object and
		/// its BatchRows list, so the caller sees the result through BatchTransactionData.
		/// </summary>
		private ProductBatchTransaction _prodBatchTran;
		private string _sPrimaryUnitName;
		private string _sSecondaryUnitName;
		private string _sTranUnitName;
		/// <summary>
		/// Conversion factor of the document unit. Every quantity conversion branches on it: at or
		/// below 1 it multiplies by _dBaseUnitConvFactor, above 1 it divides.
		/// </summary>
		private double _dTranUnitConvFactor;
		/// <summary>
		/// Number of primary units in one secondary unit, as used here; for example 12 means QTY1
		/// counts secondary units and QTY2 counts the leftover primary units.
		/// </summary>
		private double _dBaseUnitConvFactor;
		/// <summary>
		/// In single batch mode the grid holds one row, users cannot add rows, the Generate button
		/// is hidden and no batch list is loaded from the database.
		/// </summary>
		private bool _bolSingleBatchMode;

		private DocumentType _docType;
		/// <summary>
		/// When false, OK rejects a negative value in the first quantity column.
		/// </summary>
		private bool _bolDocAllowZeroOrNegativeQty;
		private bool _bolShowConfirmation;
		/// <summary>
		/// Set by any cell value change and by batch generation, cleared after loading and on
		/// close. It drives the close confirmation and lets OK return Cancel when nothing was
		/// edited.
		/// </summary>
		private bool _bolGridValueChanged;
		/// <summary>
		/// ReadRecord makes the grid read-only and turns OK into a plain close.
		/// </summary>
		private FormMode _fmFormMode;
		/// <summary>
		/// Running totals shown in the bottom labels; OK copies them into the transaction, so they
		/// must be current when OK is pressed.
		/// </summary>
		private double _dQtyTotal;
		private double _dAdjQtyTotal;
		private double _dProdValTotal;

		/// <summary>
		/// Defaults put into each new single row by SetDefaultGridCellValue.
		/// </summary>
		private double _dMRPDefaultValue;
		private double _dSaleRateDefaultValue;
		private double _dPurchaseRateDefaultValue;

		/// <summary>
		/// Batch-series dialog, created on first use and reused afterwards.
		/// </summary>
		private GenerateBatchSeriesDialog _frmGB;

		/// <summary>
		/// Cell styles cloned from the grid defaults in SetPreferenceStyle and applied to cells
		/// locked on individual rows; numeric cells are also right-aligned.
		/// </summary>
		private DataGridViewCellStyle _dgvcReadNumericOnlyStyle;
		private DataGridViewCellStyle _dgvcReadOnlyGeneralStyle;

		#region Column Index Variable
		/// <summary>
		/// Grid column indices taken from the designer columns in the constructor; readonly because
		/// the layout is fixed once built.
		/// </summary>
		private readonly int SL_CI;
		private readonly int BID_CI;
		private readonly int BATCH_CI;
		private readonly int DATE_CI;
		private readonly int QTY1_CI;
		private readonly int QTY2_CI;
		private readonly int AQTY_CI;
		private readonly int THRD_CI;
		private readonly int PRATE_CI;
		private readonly int SRATE_CI;
		private readonly int MRP_CI;
		private readonly int AMT_CI;
		private readonly int BARCODE_CI;
		private readonly int TID_CI;
		/// <summary>
		/// Rate column used with quantity to compute the amount: sale rate for sale documents,
		/// purchase rate otherwise, and switchable by SetStockMovementDirection.
		/// </summary>
		private int DOC_RATE_CI;

		/// <summary>
		/// Column ordinals in the batch selection query result. The initial values are replaced
		/// each time GetBatchSelectionQuery builds a query, so they are only valid for the query
		/// last built.
		/// </summary>
		private int BID_SI = 1;
		private int BATCH_SI = 2;
		private int DATE_SI = 3;
		private int BALANCE1_SI = 4;
		private int BALANCE2_SI = 5;
		private int PRATE_SI = 6;
		private int SRATE_SI = 7;
		private int MRP_SI = 8;
		private int PROFIT_PERCENT_SI = 9;
		private int BARCODE_SI = 10;
		/// <summary>
		/// Ordinal of the first of three extra master text columns in the query result; the three
		/// extra master numeric columns follow at +3.
		/// </summary>
		private int MaserExtraStart_SI = 11;
		private int SL_SI;

		/// <summary>
		/// Number of extra columns configured per group; each is zero or more.
		/// </summary>
		private int _iMasterTxtCount;
		private int _iMasterNumCount;
		private int _iTranTxtCount;
		private int _iTranNumCount;

		/// <summary>
		/// Inclusive ranges of the appended extra columns in the grid, set to -1 when a group is
		/// empty. The groups follow one another in this order: master text, master numeric,
		/// transaction text, transaction numeric.
		/// </summary>
		private readonly int MTxtStart_CI;
		private readonly int MTxtEnd_CI;
		private readonly int MNumStart_CI;
		private readonly int MNumEnd_CI;
		private readonly int TTxtStart_CI;
		private readonly int TTxtEnd_CI;
		private readonly int TNumStart_CI;
		private readonly int TNumEnd_CI;

		/// <summary>
		/// Formula nodes in the order FormulaParser says they must be evaluated; read-only, and
		/// empty when parsing failed, which turns off formula evaluation in CellEndEdit.
		/// </summary>
		private IList<FormulaTreeNode> _lstEdgeGraph;
		#endregion
		#endregion

		/// <summary>
		/// sarrTranNumFormula needs exactly iTranNumCount entries, one per extra transaction
		/// numeric column; an empty formula leaves a column editable. A non-empty quantity or
		/// third-quantity formula makes those columns computed and read-only.
		/// </summary>
		public ProductBatchDialogID1(DocumentType docType, bool bolBatchLevelRate,
									 bool bolBatchLevelMRP, bool bolSingleBatchMode,
									 IDocumentTheme theme,
									 int iMasterTxtCount, int iMasterNumCount, int iTranTxtCount, int iTranNumCount,
									 string sQuantityFieldFormula, string sThirdQtyFieldFormula, string[] sarrTranNumFormula)
		{
			InitializeComponent();

			// The readonly rate choice can only be set here, so unsupported document types are
			// rejected before any other setup.
			if(docType == DocumentType.Purchase ||
			   docType == DocumentType.PurchaseReturn ||
			   docType == DocumentType.InterStockTransfer || docType == DocumentType.StockAdjustment)
			{
				_bolPurcRateElseSaleRate = true;
			}
			else if(docType == DocumentType.Sale || docType == DocumentType.SaleReturn)
			{
				_bolPurcRateElseSaleRate = false;
			}
			else
			{
				throw new Exception("Document type " + docType.ToString() + " is not supported in batch dialog");
			}

			// Starts false; only purchase, sale and their returns take the value from company
			// settings below, so stock adjustment and transfer keep rejecting negative quantities.
			_bolDocAllowZeroOrNegativeQty = false;
			_docType = docType;
			_bolSingleBatchMode = bolSingleBatchMode;
			_theme = theme;

			_iMasterTxtCount = iMasterTxtCount;
			_iMasterNumCount = iMasterNumCount;
			_iTranTxtCount = iTranTxtCount;
			_iTranNumCount = iTranNumCount;

			_fmFormMode = FormMode.ReadRecord;
			_bolShowConfirmation = true;
			colMRP.Visible = bolBatchLevelMRP;

			// Each appended transaction numeric column reads its formula by position, so the
			// counts must match.
			if(sarrTranNumFormula.Length != _iTranNumCount)
			{
				throw new ArgumentException("Additional numeric transaction field formula must have same number of element specified in the param");
			}

			// Indices are read after InitializeComponent. The designer order (SL, TID, BID, batch,
			// date, quantity, second quantity, adjustment, third quantity, purchase rate, sale
			// rate, MRP, amount, barcode) matters: CellEndEdit treats QTY1_CI through MRP_CI as
			// one range, and keyboard navigation starts its scans at BATCH_CI.
			SL_CI = colSL.Index;
			BID_CI = colBatchID.Index;
			BATCH_CI = colBatch.Index;
			DATE_CI = colDate.Index;
			QTY1_CI = colQty.Index;
			QTY2_CI = colQtySecond.Index;
			AQTY_CI = colAdjQty.Index;
			THRD_CI = colThirdQty.Index;
			PRATE_CI = colPRate.Index;
			SRATE_CI = colSRate.Index;
			MRP_CI = colMRP.Index;
			AMT_CI = colAmount.Index;
			BARCODE_CI = colBarcode.Index;
			TID_CI = colTranID.Index;

			colBatch.HeaderText = CachedCompanySetting.Default.BatchNameColumnLabel;

			if(CachedCompanySetting.Default.BatchInputDate)
				colDate.HeaderText = CachedCompanySetting.Default.BatchDateColumnLabel;
			else
				colDate.Visible = false;

			if(CachedCompanySetting.Default.BatchInputThirdQuantity)
				colThirdQty.HeaderText = CachedCompanySetting.Default.BatchThirdQtyColumnLabel;
			else
				colThirdQty.Visible = false;

			colPRate.Visible = bolBatchLevelRate;
			colSRate.Visible = bolBatchLevelRate;
			colAmount.Visible = bolBatchLevelRate;

			// Each supported type sets DOC_RATE_CI and picks its own company settings for showing
			// TID, BID and barcode.
			if(_docType == DocumentType.Purchase)
			{
				_bolDocAllowZeroOrNegativeQty = CachedCompanySetting.Default.PurchaseBillAllowZeroOrNegativeValues;
				colTranID.Visible = CachedCompanySetting.Default.PurchaseBatchShowTID;
				colBatchID.Visible = CachedCompanySetting.Default.PurchaseBatchShowBID;
				DOC_RATE_CI = PRATE_CI;
				colBarcode.Visible = CachedCompanySetting.Default.PurchaseBatchShowBarcode;
			}
			else if(_docType == DocumentType.Sale)
			{
				_bolDocAllowZeroOrNegativeQty = CachedCompanySetting.Default.SaleBillAllowZeroOrNegativeValues;
				colTranID.Visible = CachedCompanySetting.Default.SaleBatchShowTID;
				colBatchID.Visible = CachedCompanySetting.Default.SaleBatchShowID;
				DOC_RATE_CI = SRATE_CI;
				colBarcode.Visible = CachedCompanySetting.Default.SaleBatchShowBarcode;
			}
			else if(_docType == DocumentType.PurchaseReturn)
			{
				_bolDocAllowZeroOrNegativeQty = CachedCompanySetting.Default.PurchaseReturnBillAllowZeroOrNegativeValues;
				colTranID.Visible = CachedCompanySetting.Default.PurchaseReturnBatchShowTID;
				colBatchID.Visible = CachedCompanySetting.Default.PurchaseReturnBatchShowID;
				DOC_RATE_CI = PRATE_CI;
				colBarcode.Visible = CachedCompanySetting.Default.PurchaseReturnBatchShowBarcode;
			}
			else if(_docType == DocumentType.SaleReturn)
			{
				_bolDocAllowZeroOrNegativeQty = CachedCompanySetting.Default.SaleReturnBillAllowZeroOrNegativeValues;
				colTranID.Visible = CachedCompanySetting.Default.SaleReturnBatchShowTID;
				colBatchID.Visible = CachedCompanySetting.Default.SaleReturnBatchShowID;
				DOC_RATE_CI = SRATE_CI;
				colBarcode.Visible = CachedCompanySetting.Default.SaleReturnBatchShowBarcode;
			}
			else if(_docType == DocumentType.StockAdjustment)
			{
				colTranID.Visible = CachedCompanySetting.Default.StockAdjustmentBatchShowTID;
				colBatchID.Visible = CachedCompanySetting.Default.StockAdjustmentBatchShowID;
				DOC_RATE_CI = PRATE_CI;
				colBarcode.Visible = CachedCompanySetting.Default.StockAdjustmentBatchShowBarcode;
			}
			else if(_docType == DocumentType.InterStockTransfer)
			{
				colTranID.Visible = CachedCompanySetting.Default.StockTransferBatchShowTID;
				colBatchID.Visible = CachedCompanySetting.Default.StockTransferBatchShowID;
				DOC_RATE_CI = PRATE_CI;
				colBarcode.Visible = CachedCompanySetting.Default.StockTransferBatchShowBarcode;
			}
			else
			{
				throw new Exception("Document type " + _docType.ToString() + " is not supported yet");
			}

			// With a quantity formula, both quantity columns and the amount become computed.
			// CellEndEdit writes the formula result into them and derives the amount from the
			// rate.
			if(sQuantityFieldFormula.Length > 0)
			{
				colQty.ReadOnly = true;
				colQty.ToolTipText = sQuantityFieldFormula;
				colQtySecond.ReadOnly = true;
				colQtySecond.ToolTipText = sQuantityFieldFormula;
				colAmount.ReadOnly = true;
			}

			if(sThirdQtyFieldFormula.Length > 0)
			{
				colThirdQty.ReadOnly = true;
				colThirdQty.ToolTipText = sThirdQtyFieldFormula;
			}

			// Extra columns are appended after the designer columns. With 14 designer columns and
			// 2 master text fields, the range is 14 to 15 and the master numeric group starts at
			// 16.
			if(_iMasterTxtCount > 0)
			{
				MTxtStart_CI = dgvBatchInput.ColumnCount;
				MTxtEnd_CI = MTxtStart_CI + _iMasterTxtCount - 1;

				for(int i = 1; i <= _iMasterTxtCount; i++)
				{
					DataGridViewTextBoxColumn dgvTextCol = new DataGridViewTextBoxColumn();
					dgvTextCol.MinimumWidth = 80;
					dgvTextCol.Width = 80;
					dgvTextCol.MaxInputLength = 255;
					dgvTextCol.HeaderText = BatchRawSetting.GetAdditionalBatchMasterTextFieldLabel(i);

					dgvBatchInput.Columns.Add(dgvTextCol);
				}
			}
			else
			{
				MTxtStart_CI = -1;
				MTxtEnd_CI = -1;
			}

			if(_iMasterNumCount > 0)
			{
				MNumStart_CI = dgvBatchInput.ColumnCount;
				MNumEnd_CI = MNumStart_CI + _iMasterNumCount - 1;

				for(int i = 1; i <= _iMasterNumCount; i++)
				{
					DataGridViewTextBoxColumn dgvNumCol = new DataGridViewTextBoxColumn();
					dgvNumCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					dgvNumCol.MinimumWidth = 80;
					dgvNumCol.Width = 80;
					dgvNumCol.MaxInputLength = 15;
					// Typing double lets the grid parse entries as numbers; text that fails to
					// parse raises DataError, which this form ignores.
					dgvNumCol.ValueType = typeof(double);
					dgvNumCol.HeaderText = BatchRawSetting.GetAdditionalBatchMasterNumberFieldLabel(i);

					dgvBatchInput.Columns.Add(dgvNumCol);
				}
			}
			else
			{
				MNumStart_CI = -1;
				MNumEnd_CI = -1;
			}

			if(_iTranTxtCount > 0)
			{
				TTxtStart_CI = dgvBatchInput.ColumnCount;
				TTxtEnd_CI = TTxtStart_CI + _iTranTxtCount - 1;

				for(int i = 1; i <= _iTranTxtCount; i++)
				{
					DataGridViewTextBoxColumn dgvTextCol = new DataGridViewTextBoxColumn();
					dgvTextCol.MinimumWidth = 80;
					dgvTextCol.Width = 80;
					dgvTextCol.MaxInputLength = 255;
					dgvTextCol.HeaderText = BatchRawSetting.GetAdditionalBatchTranTextFieldLabel(i);

					dgvBatchInput.Columns.Add(dgvTextCol);
				}
			}
			else
			{
				TTxtStart_CI = -1;
				TTxtEnd_CI = -1;
			}

			if(_iTranNumCount > 0)
			{
				TNumStart_CI = dgvBatchInput.ColumnCount;
				TNumEnd_CI = TNumStart_CI + _iTranNumCount - 1;

				for(int i = 1; i <= _iTranNumCount; i++)
				{
					DataGridViewTextBoxColumn dgvNumCol = new DataGridViewTextBoxColumn();
					dgvNumCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					dgvNumCol.MinimumWidth = 80;
					dgvNumCol.Width = 80;
					dgvNumCol.MaxInputLength = 15;
					dgvNumCol.ValueType = typeof(double);
					// A transaction numeric column with a formula is read-only and shows its
					// formula as the tooltip.
					string sFormulaHolder = sarrTranNumFormula[i - 1].Trim();
					dgvNumCol.ReadOnly = sFormulaHolder.Length > 0;
					dgvNumCol.ToolTipText = sFormulaHolder;
					dgvNumCol.HeaderText = BatchRawSetting.GetAdditionalBatchTranNumberFieldLabel(i);

					dgvBatchInput.Columns.Add(dgvNumCol);
				}
			}
			else
			{
				TNumStart_CI = -1;
				TNumEnd_CI = -1;
			}

			// Sorting is turned off because many paths treat row index i as the serial number and
			// as the position in BatchRows.
			for(int i = 0; i < dgvBatchInput.ColumnCount; i++)
			{
				dgvBatchInput.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}


			lblAvgRateLable.Visible = bolBatchLevelRate;
			lblAvgRateAmount.Visible = bolBatchLevelRate;
			lblProdValueTotalCaption.Visible = bolBatchLevelRate;
			lblProdValueTotal.Visible = bolBatchLevelRate;

			// Node names @QU, @QT and @T1..@Tn are the keys CellEndEdit later reads from
			// FormulaParser.ExecuteFormula's result, so the names here and there must match.
			List<FormulaTreeNode> lstArcNode = new List<FormulaTreeNode>();

			FormulaTreeNode ftnHolder = new FormulaTreeNode("@QU", sQuantityFieldFormula, "Quantity");
			lstArcNode.Add(ftnHolder);
			ftnHolder = new FormulaTreeNode("@QT", sThirdQtyFieldFormula, colThirdQty.HeaderText);
			lstArcNode.Add(ftnHolder);

			for(int i = 0; i < _iTranNumCount; i++)
			{
				// The label carries the column header and grid index so a formula error can point
				// at the column.
				ftnHolder = new FormulaTreeNode("@T" + (i + 1).ToString(), sarrTranNumFormula[i],
					string.Format("{0} [index = {1}]", dgvBatchInput.Columns[TNumStart_CI + i].HeaderText, TNumStart_CI + i));
				lstArcNode.Add(ftnHolder);
			}

			if(lstArcNode.Count > 0)
			{
				// If FormulaParser rejects the formulas, the error is shown and logged and an
				// empty list is used. The dialog stays usable, but formula columns are no longer
				// recalculated.
				try
				{
					_lstEdgeGraph = FormulaParser.GetNodeFormulaEvaluationSequence(lstArcNode).AsReadOnly();
				}
				catch(Exception exc)
				{
					Msg.ShowError(exc.Message);
					Program.LogEvent(exc.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
					_lstEdgeGraph = new List<FormulaTreeNode>().AsReadOnly();
				}
			}
			else
			{
				_lstEdgeGraph = new List<FormulaTreeNode>().AsReadOnly();
			}

			// Runs after all extra columns are added, because it colours each column by its
			// ReadOnly flag and builds the locked-cell styles used when rows are filled.
			SetPreferenceStyle();

			// Single batch mode gives a one-row grid with no user-added row, so a row is created
			// here if none exists.
			if(_bolSingleBatchMode)
			{
				cmdGenerateBatch.Visible = false;
				dgvBatchInput.AllowUserToAddRows = false;

				if(dgvBatchInput.RowCount == 0)
				{
					dgvBatchInput.Rows.Add(1);
				}
			}
		}

		#region Private Methods
		/// <summary>
		/// Puts focus on the batch-name cell of the last grid row, which is the blank new-entry row
		/// when user rows are allowed.
		/// </summary>
		private void SetNewEntryFocus()
		{
			dgvBatchInput.Select();
			int iRowIndex = dgvBatchInput.RowCount - 1;

			if(iRowIndex >= 0)
			{
				dgvBatchInput[BATCH_CI, iRowIndex].Selected = true;
			}
		}

		/// <summary>
		/// Splits a quantity in document units into the two quantity cells. Without a second column
		/// it all goes to QTY1. With base factor 12 and document factor at or below 1, 29 gives
		/// QTY1 = trunc(29/12) = 2 and QTY2 = 29 % 12 = 5, while any total below 12 (including
		/// negatives) goes wholly into QTY2. Above 1, a positive 2.5 puts the truncated 2 in QTY1
		/// and the part from MyCore.GetDecimalPortion times 12, rounded to five places, in QTY2; a
		/// negative total goes entirely to QTY2 multiplied by 12.
		/// </summary>
		private void SetTransactionQty(int iRowIndex, bool bolQtySecondPresent, double dTranQuantityTotal)
		{
			if(dTranQuantityTotal == 0)
			{
				dgvBatchInput[QTY1_CI, iRowIndex].Value = 0d;
				dgvBatchInput[QTY2_CI, iRowIndex].Value = 0d;
			}
			else if(bolQtySecondPresent)
			{
				double dHolder;

				if(_dTranUnitConvFactor <= 1)
				{
					if(dTranQuantityTotal < _dBaseUnitConvFactor)
					{
						dgvBatchInput[QTY1_CI, iRowIndex].Value = 0d;
						dgvBatchInput[QTY2_CI, iRowIndex].Value = dTranQuantityTotal;
					}
					else
					{
						dHolder = Math.Truncate(dTranQuantityTotal / _dBaseUnitConvFactor);
						dgvBatchInput[QTY1_CI, iRowIndex].Value = dHolder;
						dHolder = dTranQuantityTotal % _dBaseUnitConvFactor;
						dgvBatchInput[QTY2_CI, iRowIndex].Value = dHolder;
					}
				}
				else
				{
					if(dTranQuantityTotal > 0)
					{
						dHolder = Math.Truncate(dTranQuantityTotal);
						dgvBatchInput[QTY1_CI, iRowIndex].Value = dHolder;
						dHolder = Math.Round(MyCore.GetDecimalPortion(dTranQuantityTotal) * _dBaseUnitConvFactor, 5);
						dgvBatchInput[QTY2_CI, iRowIndex].Value = dHolder;
					}
					else
					{
						dgvBatchInput[QTY1_CI, iRowIndex].Value = 0d;
						dgvBatchInput[QTY2_CI, iRowIndex].Value = Math.Round(dTranQuantityTotal * _dBaseUnitConvFactor, 5);
					}
				}
			}
			else
			{
				dgvBatchInput[QTY1_CI, iRowIndex].Value = dTranQuantityTotal;
				dgvBatchInput[QTY2_CI, iRowIndex].Value = 0d;
			}
		}

		/// <summary>
		/// Fills the grid with one row per batch found by the selection query. It is only called
		/// outside single batch mode, where the grid keeps a new-entry row, so NewRowIndex is valid
		/// for the final serial-number write.
		/// </summary>
		private void LoadBatchSelectionData(bool bolOutwardStockBatchListing)
		{
			string sSQLQuery = GetBatchSelectionQuery(bolOutwardStockBatchListing);
			DataTable dtBatchList;

			// The connection is disposed as soon as the table is fetched; the rows are copied
			// afterwards.
			using(DBH db = new DBH(true))
			{
				dtBatchList = db.GetInitedDataTableObject(sSQLQuery, true);
			}

			int iListCnt = dtBatchList.Rows.Count;

			for(int i = 0; i < iListCnt; i++)
			{
				LoadBatchSelectedDataToBatchSelection(i, dtBatchList);
			}

			dgvBatchInput[SL_CI, dgvBatchInput.NewRowIndex].Value = dgvBatchInput.RowCount;
		}

		/// <summary>
		/// Doubles each closing bracket so a configured label can be placed inside a [ ]
		/// identifier, for example Lot]A becomes Lot]]A; null becomes an empty name.
		/// </summary>
		private static string EscapeSqlIdentifier(string sName)
		{
			return (sName ?? string.Empty).Replace("]", "]]");
		}

		/// <summary>
		/// Builds the batch listing query and, as a side effect, resets every *_SI ordinal to match
		/// the columns it appends. A counter SI is incremented in the same order the columns are
		/// written, so the loader can read result columns by ordinal. The outer query adds SL at
		/// ordinal 0, numbering batches by name length then name, so B2 comes before B10.
		/// </summary>
		private string GetBatchSelectionQuery(bool bolOutwardStockBatchListing)
		{
			SL_SI = 0;
			int SI = SL_SI;
			StringBuilder sbBatchQuery = new StringBuilder("SELECT ROW_NUMBER() OVER (ORDER BY ");
			sbBatchQuery.AppendFormat("LEN([{0}]), [{0}]) AS SL", EscapeSqlIdentifier(CachedCompanySetting.Default.BatchNameColumnLabel));
			sbBatchQuery.AppendFormat(", * FROM \r\n(\r\n  SELECT IB.iBatchID AS BID, IB.vBatchName AS [{0}]", EscapeSqlIdentifier(CachedCompanySetting.Default.BatchNameColumnLabel));
			StringBuilder sbGroupByClause = new StringBuilder("  GROUP BY IB.iBatchID, IB.vBatchName");
			BID_SI = ++SI;
			BATCH_SI = ++SI;

			// With the MMYY setting, SQL Server style 3 formats the date as dd/mm/yy and RIGHT
			// keeps the last five characters, the month and two-digit year.
			if(CachedCompanySetting.Default.BatchDateFormatMMYY)
			{
				sbBatchQuery.Append(",\r\n       RIGHT(CONVERT(NVARCHAR, IB.dteDate, 3), 5) AS [" + EscapeSqlIdentifier(CachedCompanySetting.Default.BatchDateColumnLabel) + "]");
			}
			else
			{
				sbBatchQuery.Append(",\r\n       IB.dteDate AS [" + EscapeSqlIdentifier(CachedCompanySetting.Default.BatchDateColumnLabel) + "]");
			}

			// The raw date column is grouped in both cases, since the formatted one is computed
			// from it.
			sbGroupByClause.Append(", IB.dteDate ");
			DATE_SI = ++SI;

			// When two quantity units are shown, the balance is given twice: the summed primary
			// quantity divided by the base factor, and the raw sum. With factor 12 and a summed
			// quantity of 30 these are 2.5 and 30. Otherwise only the raw sum is returned and
			// BALANCE2_SI is -1.
			if(_dBaseUnitConvFactor != 1 && CachedCompanySetting.Default.BatchInputDoubleQuantity)
			{
				sbBatchQuery.Append(",\r\n       ROUND(SUM(IT.dTotalQtyPU) / ");
				sbBatchQuery.Append(_dBaseUnitConvFactor);
				sbBatchQuery.AppendFormat(", 3) AS [b/d {0}]", EscapeSqlIdentifier(_sSecondaryUnitName));
				sbBatchQuery.AppendFormat(",\r\n       ROUND(SUM(IT.dTotalQtyPU), 3) AS [or {0}]", EscapeSqlIdentifier(_sPrimaryUnitName));
				BALANCE1_SI = ++SI;
				BALANCE2_SI = ++SI;
			}
			else
			{
				sbBatchQuery.AppendFormat(",\r\n       ROUND(SUM(IT.dTotalQtyPU), 3) AS [b/d {0}]", EscapeSqlIdentifier(_sPrimaryUnitName));
				BALANCE1_SI = ++SI;
				BALANCE2_SI = -1;
			}

			// Rates come from the PU columns when the document factor is at or below 1 and from
			// the SU columns otherwise, matching the unit the grid quantities are converted into.
			// Profit % is 0 when the purchase rate is 0, which avoids division by zero; a purchase
			// rate of 80 and a sale rate of 100 give 25.00.
			if(_dTranUnitConvFactor <= 1)
			{
				sbBatchQuery.Append(",\r\n       IB.dPurRatePU AS [Purc.-Rate]");
				sbGroupByClause.Append(", IB.dPurRatePU");
				PRATE_SI = ++SI;
				sbBatchQuery.Append(",\r\n       IB.dSalRatePU AS [Sale-Rate]");
				sbGroupByClause.Append(", IB.dSalRatePU");
				SRATE_SI = ++SI;
				sbBatchQuery.Append(",\r\n       IB.dMRP AS MRP");
				sbGroupByClause.Append(", IB.dMRP");
				MRP_SI = ++SI;
				sbBatchQuery.Append(",\r\n       [Profit %] = CASE WHEN IB.dPurRatePU=0 THEN 0 ELSE ROUND((IB.dSalRatePU - IB.dPurRatePU) * 100 / IB.dPurRatePU, 2) END ");
				PROFIT_PERCENT_SI = ++SI;
			}
			else
			{
				sbBatchQuery.Append(",\r\n       IB.dPurRateSU AS [Purc.-Rate]");
				sbGroupByClause.Append(", IB.dPurRateSU");
				PRATE_SI = ++SI;
				sbBatchQuery.Append(",\r\n       IB.dSalRateSU AS [Sale-Rate]");
				sbGroupByClause.Append(", IB.dSalRateSU");
				SRATE_SI = ++SI;
				sbBatchQuery.Append(",\r\n       IB.dMRP AS MRP");
				sbGroupByClause.Append(", IB.dMRP");
				MRP_SI = ++SI;
				sbBatchQuery.Append(",\r\n       [Profit %] = CASE WHEN IB.dPurRateSU=0 THEN 0 ELSE ROUND((IB.dSalRateSU - IB.dPurRateSU) * 100 / IB.dPurRateSU, 2) END ");
				PROFIT_PERCENT_SI = ++SI;
			}

			sbBatchQuery.Append(",\r\n       IB.vBarcode AS Barcode ");
			sbGroupByClause.Append(", IB.vBarcode");
			BARCODE_SI = ++SI;

			// Three master text and three master numeric fields are fetched whatever the
			// configured counts, which is why the loader reads the numeric block at
			// MaserExtraStart_SI + 3.
			MaserExtraStart_SI = ++SI;

			for(int i = 1; i <= 3; i++)
			{
				sbBatchQuery.AppendFormat(",\r\nIB.vText{0} AS [{1}] ", i, EscapeSqlIdentifier(BatchRawSetting.GetAdditionalBatchMasterTextFieldLabel(i)));
				sbGroupByClause.AppendFormat(", IB.vText{0} ", i);
			}

			for(int i = 1; i <= 3; i++)
			{
				sbBatchQuery.AppendFormat(",\r\nIB.dNum{0} AS [{1}] ", i, EscapeSqlIdentifier(BatchRawSetting.GetAdditionalBatchMasterNumberFieldLabel(i)));
				sbGroupByClause.AppendFormat(", IB.dNum{0} ", i);
			}

			sbBatchQuery.AppendLine("\r\n  FROM ItemsBatch AS IB INNER JOIN ");
			sbBatchQuery.AppendLine("       ItemBatchTransaction AS IT ON IB.iBatchID = IT.iBatchID ");
			// Only the dialog's product is listed, and only stock at its location; a location id
			// of zero or less matches rows with no location.
			sbBatchQuery.AppendLine("  WHERE (IB.iItemCode = " + _prodBatchTran.ProductID.ToString() + ") ");

			if(_prodBatchTran.LocationID > 0)
			{
				sbBatchQuery.AppendLine("   AND (IT.iLocationID = " + _prodBatchTran.LocationID.ToString() + ") ");
			}
			else
			{
				sbBatchQuery.AppendLine("   AND (IT.iLocationID IS NULL) ");
			}

			// The GROUP BY holds every non-aggregated column selected above, as SUM needs.
			sbBatchQuery.AppendLine(sbGroupByClause.ToString());

			// Only for outward stock and when the preference is on, batches whose summed quantity
			// is exactly zero are hidden; negative balances still show.
			if(bolOutwardStockBatchListing && PreferenceSetting.Default.BatchSelectionListPositiveStockOnly)
			{
				sbBatchQuery.AppendLine("  HAVING SUM(IT.dTotalQtyPU) <> 0 ");
			}

			sbBatchQuery.AppendLine(") InnerTable");

			return sbBatchQuery.ToString();
		}

		/// <summary>
		/// Copies one query result row into a new grid row. Rows.Add(1) first fires RowsAdded, so
		/// the defaults are written and then overwritten here. TID 0 marks a row with no stored
		/// transaction yet, and quantities start at zero for the user to enter. Batch name, date,
		/// MRP, amount and the extra master fields are locked because they belong to an existing
		/// batch.
		/// </summary>
		private void LoadBatchSelectedDataToBatchSelection(int iBatchListingRowIndex, DataTable dtBatchList)
		{
			int iCurrentAddedRowIndex = dgvBatchInput.Rows.Add(1);

			dgvBatchInput[SL_CI, iCurrentAddedRowIndex].Value = iCurrentAddedRowIndex + 1;
			dgvBatchInput[TID_CI, iCurrentAddedRowIndex].Value = 0L;
			dgvBatchInput[BID_CI, iCurrentAddedRowIndex].Value = dtBatchList.Rows[iBatchListingRowIndex][BID_SI];
			dgvBatchInput[BATCH_CI, iCurrentAddedRowIndex].Value = dtBatchList.Rows[iBatchListingRowIndex][BATCH_SI];
			dgvBatchInput[BATCH_CI, iCurrentAddedRowIndex].Style = _dgvcReadOnlyGeneralStyle;
			dgvBatchInput[BATCH_CI, iCurrentAddedRowIndex].ReadOnly = true;
			dgvBatchInput[DATE_CI, iCurrentAddedRowIndex].Value = dtBatchList.Rows[iBatchListingRowIndex][DATE_SI];
			dgvBatchInput[DATE_CI, iCurrentAddedRowIndex].Style = _dgvcReadOnlyGeneralStyle;
			dgvBatchInput[DATE_CI, iCurrentAddedRowIndex].ReadOnly = true;
			dgvBatchInput[QTY1_CI, iCurrentAddedRowIndex].Value = 0d;
			dgvBatchInput[QTY2_CI, iCurrentAddedRowIndex].Value = 0d;
			dgvBatchInput[AQTY_CI, iCurrentAddedRowIndex].Value = 0d;
			dgvBatchInput[THRD_CI, iCurrentAddedRowIndex].Value = 0d;
			// Rates go through MyCore.GetDouble before being stored, unlike MRP and barcode, which
			// are copied as returned.
			dgvBatchInput[PRATE_CI, iCurrentAddedRowIndex].Value = MyCore.GetDouble(dtBatchList.Rows[iBatchListingRowIndex][PRATE_SI]);
			dgvBatchInput[SRATE_CI, iCurrentAddedRowIndex].Value = MyCore.GetDouble(dtBatchList.Rows[iBatchListingRowIndex][SRATE_SI]);

			// Only the rate that matches the document side stays editable on an existing batch.
			if(_bolPurcRateElseSaleRate)
			{
				dgvBatchInput[SRATE_CI, iCurrentAddedRowIndex].Style = _dgvcReadNumericOnlyStyle;
				dgvBatchInput[SRATE_CI, iCurrentAddedRowIndex].ReadOnly = true;
			}
			else
			{
				dgvBatchInput[PRATE_CI, iCurrentAddedRowIndex].Style = _dgvcReadNumericOnlyStyle;
				dgvBatchInput[PRATE_CI, iCurrentAddedRowIndex].ReadOnly = true;
			}

			dgvBatchInput[MRP_CI, iCurrentAddedRowIndex].Value = dtBatchList.Rows[iBatchListingRowIndex][MRP_SI];
			dgvBatchInput[MRP_CI, iCurrentAddedRowIndex].Style = _dgvcReadNumericOnlyStyle;
			dgvBatchInput[MRP_CI, iCurrentAddedRowIndex].ReadOnly = true;
			dgvBatchInput[AMT_CI, iCurrentAddedRowIndex].Value = 0d;
			dgvBatchInput[AMT_CI, iCurrentAddedRowIndex].Style = _dgvcReadNumericOnlyStyle;
			dgvBatchInput[AMT_CI, iCurrentAddedRowIndex].ReadOnly = true;
			dgvBatchInput[BARCODE_CI, iCurrentAddedRowIndex].Value = dtBatchList.Rows[iBatchListingRowIndex][BARCODE_SI];


			if(_iMasterTxtCount > 0)
			{
				// j walks the query's master text ordinals while i walks the grid's master text
				// columns.
				for(int i = MTxtStart_CI, j = MaserExtraStart_SI; i <= MTxtEnd_CI; i++, j++)
				{
					dgvBatchInput.Rows[iCurrentAddedRowIndex].Cells[i].Value = dtBatchList.Rows[iBatchListingRowIndex][j];
					dgvBatchInput.Rows[iCurrentAddedRowIndex].Cells[i].ReadOnly = true;
					dgvBatchInput.Rows[iCurrentAddedRowIndex].Cells[i].Style = _dgvcReadOnlyGeneralStyle;
				}
			}

			if(_iMasterNumCount > 0)
			{
				for(int i = MNumStart_CI, j = MaserExtraStart_SI + 3; i <= MNumEnd_CI; i++, j++)
				{
					dgvBatchInput.Rows[iCurrentAddedRowIndex].Cells[i].Value = dtBatchList.Rows[iBatchListingRowIndex][j];
					dgvBatchInput.Rows[iCurrentAddedRowIndex].Cells[i].ReadOnly = true;
					dgvBatchInput.Rows[iCurrentAddedRowIndex].Cells[i].Style = _dgvcReadNumericOnlyStyle;
				}
			}

			// Extra transaction numbers start at zero; extra transaction texts are left empty.
			if(_iTranNumCount > 0)
			{
				for(int i = TNumStart_CI; i <= TNumEnd_CI; i++)
				{
					dgvBatchInput.Rows[iCurrentAddedRowIndex].Cells[i].Value = 0;
				}
			}
		}

		/// <summary>
		/// Converts a quantity from the other unit column into document units. With base factor 12,
		/// a document factor at or below 1 turns 2 into 24, and a factor above 1 turns 6 into 0.5;
		/// results are rounded to five places.
		/// </summary>
		private double GetQuantityInTranUnit(double dQty)
		{
			if(_dTranUnitConvFactor <= 1)
			{
				dQty = Math.Round(dQty * _dBaseUnitConvFactor, 5);
			}
			else
			{
				dQty = Math.Round(dQty / _dBaseUnitConvFactor, 5);
			}

			return dQty;
		}

		/// <summary>
		/// Recomputes the quantity total in document units from the column sums, converting
		/// whichever quantity column is not in the document unit. The adjustment and value totals
		/// are refreshed only when their columns are visible. With quantity 29 and value 580 the
		/// average rate shows 20.00; a zero quantity shows 0.00 instead of dividing.
		/// </summary>
		private void UpdateTotalValues()
		{
			double dQtyPrimary = dgvBatchInput.GetDGVColumnSum(QTY1_CI);
			double dQtySecondary = 0.0D;

			if(colQtySecond.Visible)
			{
				dQtySecondary = dgvBatchInput.GetDGVColumnSum(QTY2_CI);

				if(_sTranUnitName == _sSecondaryUnitName)
				{
					dQtySecondary = GetQuantityInTranUnit(dQtySecondary);
				}
				else
				{
					dQtyPrimary = GetQuantityInTranUnit(dQtyPrimary);
				}
			}

			_dQtyTotal = Math.Round(dQtyPrimary + dQtySecondary, 5);
			lblQtyTotalAmount.Text = _dQtyTotal.ToString();

			if(colAdjQty.Visible)
			{
				_dAdjQtyTotal = dgvBatchInput.GetDGVColumnSum(AQTY_CI);
				lblAdjQtyTotalAmount.Text = _dAdjQtyTotal.ToString();
			}

			if(colAmount.Visible)
			{
				_dProdValTotal = Math.Round(dgvBatchInput.GetDGVColumnSum(AMT_CI), 2);
				lblProdValueTotal.Text = _dProdValTotal.ToString("0.00");

				if(_dQtyTotal != 0)
				{
					lblAvgRateAmount.Text = (_dProdValTotal / _dQtyTotal).ToString("0.00");
				}
				else
				{
					lblAvgRateAmount.Text = "0.00";
				}
			}
		}

		/// <summary>
		/// Deletes the current row. It stops on the blank new-entry row, when there is no row, or
		/// when confirmation is on and the answer is anything other than Yes. An emptied grid gets
		/// one blank row back, and serial numbers are renumbered before the totals are recomputed.
		/// </summary>
		private void DeleteSelectedBatchRow()
		{
			if(dgvBatchInput.CurrentRow == null ||
			   dgvBatchInput.CurrentRow.IsNewRow ||
			   (_bolShowConfirmation && Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes))
			{
				return;
			}

			dgvBatchInput.Rows.Remove(dgvBatchInput.CurrentRow);

			if(dgvBatchInput.RowCount == 0)
			{
				dgvBatchInput.Rows.Add(1);
			}

			dgvBatchInput.ResetSLNoColumeValue(SL_CI);
			UpdateTotalValues();
		}

		/// <summary>
		/// Applies the preferred font and theme colours. Numeric columns get the bold variant, and
		/// the footer labels use the font 3 points larger. It is called again when the theme
		/// changes.
		/// </summary>
		private void SetPreferenceStyle()
		{
			Font fntCellWithoutSize = PreferenceSetting.Default.DefaultFont;
			this.Font = fntCellWithoutSize;

			Font fntCell = new Font(fntCellWithoutSize, FontStyle.Bold);
			colQty.DefaultCellStyle.Font = fntCell;
			colQtySecond.DefaultCellStyle.Font = fntCell;
			colThirdQty.DefaultCellStyle.Font = fntCell;
			colMRP.DefaultCellStyle.Font = fntCell;
			colPRate.DefaultCellStyle.Font = fntCell;
			colSRate.DefaultCellStyle.Font = fntCell;
			colAmount.DefaultCellStyle.Font = fntCell;

			Font fntHead = new Font(fntCellWithoutSize.FontFamily, fntCellWithoutSize.Size + 3);
			lblQtyTotalLabel.Font = fntHead;
			lblAdjQtyTotalLabel.Font = fntHead;
			lblAvgRateLable.Font = fntHead;
			lblProdValueTotalCaption.Font = fntHead;

			Font fntHeadBold = new Font(fntCellWithoutSize.FontFamily, fntCellWithoutSize.Size + 3, FontStyle.Bold);
			lblQtyTotalAmount.Font = fntHeadBold;
			lblAdjQtyTotalAmount.Font = fntHeadBold;
			lblAvgRateAmount.Font = fntHeadBold;
			lblProdValueTotal.Font = fntHeadBold;

			// Color section code start
			this.BackColor = _theme.GridBack;
			dgvBatchInput.BackgroundColor = _theme.GridBack;
			dgvBatchInput.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
			dgvBatchInput.GridColor = _theme.GridLineColor;
			dgvBatchInput.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
			dgvBatchInput.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

			colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
			colQtySecond.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;
			colAdjQty.DefaultCellStyle.ForeColor = _theme.GridAdjQtyColForeColor;
			colThirdQty.DefaultCellStyle.ForeColor = _theme.GridAdjQtyColForeColor;
			colPRate.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;
			colSRate.DefaultCellStyle.ForeColor = _theme.GridRateColForeColor;
			colAmount.DefaultCellStyle.ForeColor = _theme.GridNetColForeColor;

			// Column back colours follow each column's ReadOnly flag, so formula-locked and
			// designer read-only columns look distinct.
			foreach(DataGridViewColumn dgvCol in dgvBatchInput.Columns)
			{
				if(dgvCol.ReadOnly)
				{
					dgvCol.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
				}
				else
				{
					dgvCol.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
				}
			}

			// The locked-cell styles are cloned after the grid defaults are themed, so they carry
			// the current font and colours.
			_dgvcReadNumericOnlyStyle = dgvBatchInput.DefaultCellStyle.Clone();
			_dgvcReadNumericOnlyStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
			_dgvcReadNumericOnlyStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

			_dgvcReadOnlyGeneralStyle = dgvBatchInput.DefaultCellStyle.Clone();
			_dgvcReadOnlyGeneralStyle.BackColor = _theme.GridDefaultRowColorReadOnly;

			tlpBottom.BackColor = _theme.BalanceInfoPanBack;

			lblQtyTotalLabel.ForeColor = _theme.BalanceInfoQtyTotalFore;
			lblQtyTotalAmount.ForeColor = _theme.BalanceInfoQtyTotalFore;
			lblAdjQtyTotalLabel.ForeColor = _theme.BalanceInfoDiscFore;
			lblAdjQtyTotalAmount.ForeColor = _theme.BalanceInfoDiscFore;
			lblAvgRateLable.ForeColor = _theme.BalanceInfoTaxFore;
			lblAvgRateAmount.ForeColor = _theme.BalanceInfoTaxFore;
			lblProdValueTotalCaption.ForeColor = _theme.BalanceInfoProdValFore;
			lblProdValueTotal.ForeColor = _theme.BalanceInfoProdValFore;

			cmdGenerateBatch.ForeColor = _theme.SavePanCommandButtonFore;
			cmdOK.ForeColor = _theme.SavePanCommandButtonFore;
			cmdCancel.ForeColor = _theme.SavePanCommandButtonFore;
			// Color section code end
		}

		/// <summary>
		/// Writes defaults into a freshly added single row, including "#" as the barcode of a new
		/// batch. The extra numeric groups are zeroed only when they exist, since their start index
		/// is -1 otherwise. Any exception is ignored, which can leave the row partly filled.
		/// </summary>
		private void SetDefaultGridCellValue(int iRowIndex)
		{
			try
			{
				dgvBatchInput.Rows[iRowIndex].Cells[SL_CI].Value = iRowIndex + 1;
				dgvBatchInput.Rows[iRowIndex].Cells[TID_CI].Value = 0L;
				dgvBatchInput.Rows[iRowIndex].Cells[BID_CI].Value = 0L;
				dgvBatchInput.Rows[iRowIndex].Cells[QTY1_CI].Value = 0d;
				dgvBatchInput.Rows[iRowIndex].Cells[QTY2_CI].Value = 0d;
				dgvBatchInput.Rows[iRowIndex].Cells[AQTY_CI].Value = 0d;
				dgvBatchInput.Rows[iRowIndex].Cells[THRD_CI].Value = 0d;
				dgvBatchInput.Rows[iRowIndex].Cells[PRATE_CI].Value = _dPurchaseRateDefaultValue;
				dgvBatchInput.Rows[iRowIndex].Cells[SRATE_CI].Value = _dSaleRateDefaultValue;
				dgvBatchInput.Rows[iRowIndex].Cells[MRP_CI].Value = _dMRPDefaultValue;
				dgvBatchInput.Rows[iRowIndex].Cells[AMT_CI].Value = 0d;
				dgvBatchInput.Rows[iRowIndex].Cells[BARCODE_CI].Value = "#";

				if(MNumStart_CI > 0 && MNumEnd_CI >= MNumStart_CI)
				{
					for(int i = MNumStart_CI; i <= MNumEnd_CI; i++)
					{
						dgvBatchInput.Rows[iRowIndex].Cells[i].Value = 0;
					}
				}

				if(TNumStart_CI > 0 && TNumEnd_CI >= TNumStart_CI)
				{
					for(int i = TNumStart_CI; i <= TNumEnd_CI; i++)
					{
						dgvBatchInput.Rows[iRowIndex].Cells[i].Value = 0;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns one row's quantity in document units by converting whichever quantity column is
		/// not in that unit and adding them, rounded to five places. With factor 12, document
		/// factor 1 and cells 2 and 5, the result is 29. It reads FormattedValue, so it reflects
		/// what the grid displays.
		/// </summary>
		private double GetTotalTranQtyFromGrid(int iRowIndex)
		{
			double dQty1 = Convert.ToDouble(dgvBatchInput[QTY1_CI, iRowIndex].FormattedValue);
			double dQty2 = 0.0D;

			if(colQtySecond.Visible)
			{
				dQty2 = Convert.ToDouble(dgvBatchInput[QTY2_CI, iRowIndex].FormattedValue);

				if(_sTranUnitName == _sSecondaryUnitName)
				{
					dQty2 = GetQuantityInTranUnit(dQty2);
				}
				else
				{
					dQty1 = GetQuantityInTranUnit(dQty1);
				}
			}

			dQty1 = Math.Round(dQty1 + dQty2, 5);
			return dQty1;
		}

		/// <summary>
		/// Same quantity total as UpdateTotalValues, but the amount total and average rate are
		/// always refreshed and the adjustment total is not touched; it is used after quantity,
		/// rate or amount edits.
		/// </summary>
		private void SetCalculateTotals()
		{
			double dQtyPrimary = dgvBatchInput.GetDGVColumnSum(QTY1_CI);
			double dQtySecondary = 0.0D;

			if(colQtySecond.Visible)
			{
				dQtySecondary = dgvBatchInput.GetDGVColumnSum(QTY2_CI);

				if(_sTranUnitName == _sSecondaryUnitName)
				{
					dQtySecondary = GetQuantityInTranUnit(dQtySecondary);
				}
				else
				{
					dQtyPrimary = GetQuantityInTranUnit(dQtyPrimary);
				}
			}

			_dQtyTotal = Math.Round(dQtyPrimary + dQtySecondary, 5);
			lblQtyTotalAmount.Text = _dQtyTotal.ToString();

			_dProdValTotal = Math.Round(dgvBatchInput.GetDGVColumnSum(AMT_CI), 2);
			lblProdValueTotal.Text = _dProdValTotal.ToString("0.00");

			if(_dQtyTotal != 0)
			{
				lblAvgRateAmount.Text = (_dProdValTotal / _dQtyTotal).ToString("0.00");
			}
			else
			{
				lblAvgRateAmount.Text = "0.00";
			}
		}
		#endregion

		#region Override Method
		/// <summary>
		/// Returns the object passed to SetBatchData; after OK it holds the edited rows and totals.
		/// </summary>
		public override ProductBatchTransaction BatchTransactionData
		{
			get
			{
				return _prodBatchTran;
			}
		}

		/// <summary>
		/// Loads one product line into the dialog and must be called before it is shown. It stores
		/// the unit names and factors that all later quantity conversions rely on, fills the header
		/// and totals from the transaction, and rebuilds the grid.
		/// </summary>
		public override void SetBatchData(ProductBatchTransaction prodBatchTranData, FormMode fmFormMode, bool bolShowConfirmation, double dMRPDefaultValue, double dPurchaseRateDefaultValue, double dSaleRateDefaultValue, string sPrimaryUnitName, string sSecondaryUnitName, double dBaseUnitConvFactor, string sTranUnitName, double dTranUnitConvFactor, bool bolOutwardStockBatchListing)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				_fmFormMode = fmFormMode;
				_bolShowConfirmation = bolShowConfirmation;
				_dMRPDefaultValue = dMRPDefaultValue;
				_dSaleRateDefaultValue = dSaleRateDefaultValue;
				_dPurchaseRateDefaultValue = dPurchaseRateDefaultValue;
				_sPrimaryUnitName = sPrimaryUnitName;
				_sSecondaryUnitName = sSecondaryUnitName;
				_sTranUnitName = sTranUnitName;
				_dBaseUnitConvFactor = dBaseUnitConvFactor;
				_dTranUnitConvFactor = dTranUnitConvFactor;

				_prodBatchTran = prodBatchTranData;

				_dQtyTotal = _prodBatchTran.QuantityTotal;
				_dAdjQtyTotal = _prodBatchTran.AdjQuantityTotal;
				_dProdValTotal = _prodBatchTran.ProductValueTotal;

				bool bolQtySecVisible;
				// Two quantity columns are shown only when the base factor is not 1 and the
				// company allows double quantity entry. The first column then counts secondary
				// units and the second primary units.
				if(_dBaseUnitConvFactor != 1 && CachedCompanySetting.Default.BatchInputDoubleQuantity)
				{
					colQty.HeaderText = _sSecondaryUnitName + "   [Qty]";
					colQtySecond.HeaderText = _sPrimaryUnitName + "   [Qty]";
					bolQtySecVisible = true;
				}
				else
				{
					colQty.HeaderText = _sTranUnitName + "   [Qty]";
					bolQtySecVisible = false;
				}

				colQtySecond.Visible = bolQtySecVisible;

				lblProdValue.Text = _prodBatchTran.ProductName;
				lblUnitValue.Text = sTranUnitName + " (Document Unit)";

				// Read-only mode blocks all grid edits; OK then only closes the dialog.
				dgvBatchInput.ReadOnly = _fmFormMode == FormMode.ReadRecord;
				lblQtyTotalAmount.Text = _dQtyTotal.ToString();
				lblAdjQtyTotalAmount.Text = _dAdjQtyTotal.ToString();
				lblAvgRateAmount.Text = _prodBatchTran.AverageRate.ToString("0.00");
				lblProdValueTotal.Text = _dProdValTotal.ToString("0.00");

				// Re-enabled here because a failed earlier load disables both the grid and OK.
				dgvBatchInput.Enabled = true;
				cmdOK.Enabled = true;

				dgvBatchInput.Rows.Clear();
				int iExistingBatchCount = _prodBatchTran.BatchRows.Count;

				// With no stored rows the grid shows either the product's batch list or a single
				// blank row. This return still passes through finally, so the change flag is
				// cleared.
				if(iExistingBatchCount == 0)
				{
					if(!_bolSingleBatchMode)
					{
						LoadBatchSelectionData(bolOutwardStockBatchListing);
					}

					if(dgvBatchInput.RowCount == 0)
					{
						dgvBatchInput.Rows.Add(1);
					}

					return;
				}

				// Rows.Add with more than one row skips the RowsAdded defaults, which handle only
				// single-row adds, so every cell is set in the loop. The extra serial-number write
				// targets the last row, which is the blank new-entry row when user rows are
				// allowed.
				dgvBatchInput.Rows.Add(iExistingBatchCount);
				dgvBatchInput[SL_CI, dgvBatchInput.RowCount - 1].Value = dgvBatchInput.RowCount;
				for(int i = 0; i < iExistingBatchCount; i++)
				{
					BatchRow batchObj = _prodBatchTran.BatchRows[i];
					dgvBatchInput[SL_CI, i].Value = i + 1;
					dgvBatchInput[TID_CI, i].Value = batchObj.TranID;
					dgvBatchInput[BID_CI, i].Value = batchObj.BatchID;
					dgvBatchInput[BATCH_CI, i].Value = batchObj.BatchName;
					dgvBatchInput[DATE_CI, i].Value = GetBatchDateFormattedValue(batchObj.BatchDate);

					// The stored total is in document units and is split back into the displayed
					// quantity columns.
					SetTransactionQty(i, bolQtySecVisible, batchObj.TranQuantityTotal);

					dgvBatchInput[AQTY_CI, i].Value = batchObj.AdjQuantity;
					dgvBatchInput[THRD_CI, i].Value = batchObj.ThirdQuantity;
					dgvBatchInput[PRATE_CI, i].Value = batchObj.PurchaseRate;
					dgvBatchInput[SRATE_CI, i].Value = batchObj.SaleRate;
					dgvBatchInput[AMT_CI, i].Value = batchObj.Amount;
					dgvBatchInput[MRP_CI, i].Value = batchObj.MRP;
					dgvBatchInput[BARCODE_CI, i].Value = batchObj.BatchBarcode;

					if(_iMasterTxtCount > 0)
					{
						// Each extra array is read from index 0 in column order; its length must
						// be at least the configured count.
						for(int j = MTxtStart_CI, k = 0; j <= MTxtEnd_CI; j++)
						{
							dgvBatchInput[j, i].Value = batchObj.AdditionalMasterTexts[k++];
						}
					}

					if(_iMasterNumCount > 0)
					{
						for(int j = MNumStart_CI, k = 0; j <= MNumEnd_CI; j++)
						{
							dgvBatchInput[j, i].Value = batchObj.AdditionalMasterNums[k++];
						}
					}

					if(_iTranTxtCount > 0)
					{
						for(int j = TTxtStart_CI, k = 0; j <= TTxtEnd_CI; j++)
						{
							dgvBatchInput[j, i].Value = batchObj.AdditionalTranTexts[k++];
						}
					}

					if(_iTranNumCount > 0)
					{
						for(int j = TNumStart_CI, k = 0; j <= TNumEnd_CI; j++)
						{
							dgvBatchInput[j, i].Value = batchObj.AdditionalTranNums[k++];
						}
					}

					// A non-zero BatchID means the row refers to a stored batch, so its identity
					// fields and the off-side rate are locked as in the database listing; rows
					// with BatchID 0 stay fully editable.
					if(batchObj.BatchID != 0)
					{
						// If entry was originally loaded from database
						dgvBatchInput[BATCH_CI, i].Style = _dgvcReadOnlyGeneralStyle;
						dgvBatchInput[BATCH_CI, i].ReadOnly = true;
						dgvBatchInput[DATE_CI, i].Style = _dgvcReadOnlyGeneralStyle;
						dgvBatchInput[DATE_CI, i].ReadOnly = true;

						if(_bolPurcRateElseSaleRate)
						{
							dgvBatchInput[SRATE_CI, i].Style = _dgvcReadNumericOnlyStyle;
							dgvBatchInput[SRATE_CI, i].ReadOnly = true;
						}
						else
						{
							dgvBatchInput[PRATE_CI, i].Style = _dgvcReadNumericOnlyStyle;
							dgvBatchInput[PRATE_CI, i].ReadOnly = true;
						}

						dgvBatchInput[MRP_CI, i].Style = _dgvcReadNumericOnlyStyle;
						dgvBatchInput[MRP_CI, i].ReadOnly = true;
						dgvBatchInput[AMT_CI, i].Style = _dgvcReadNumericOnlyStyle;
						dgvBatchInput[AMT_CI, i].ReadOnly = true;

						if(_iMasterTxtCount > 0)
						{
							for(int j = MTxtStart_CI; j <= MTxtEnd_CI; j++)
							{
								dgvBatchInput[j, i].Style = _dgvcReadOnlyGeneralStyle;
								dgvBatchInput[j, i].ReadOnly = true;
							}
						}

						if(_iMasterNumCount > 0)
						{
							for(int j = MNumStart_CI; j <= MNumEnd_CI; j++)
							{
								dgvBatchInput[j, i].Style = _dgvcReadNumericOnlyStyle;
								dgvBatchInput[j, i].ReadOnly = true;
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				// After a load failure the grid and OK are disabled so a half-filled grid cannot
				// be saved.
				dgvBatchInput.Enabled = false;
				cmdOK.Enabled = false;
				Program.LogEvent(exc.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
				Msg.ShowError(exc.Message);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				// Loading itself fires CellValueChanged, so the change flag is reset to reflect
				// only user edits.
				_bolGridValueChanged = false;
			}
		}

		/// <summary>
		/// Switches which rate column drives amount = quantity × rate: outward stock uses the sale
		/// rate and inward stock the purchase rate.
		/// </summary>
		public override void SetStockMovementDirection(bool bolOutwardStock)
		{
			if(bolOutwardStock)
			{
				DOC_RATE_CI = SRATE_CI;
			}
			else
			{
				DOC_RATE_CI = PRATE_CI;
			}
		}

		/// <summary>
		/// Hiding the column also stops UpdateTotalValues from recomputing the adjustment total.
		/// </summary>
		public override void ShowHideQuantityAdjustment(bool bolShow)
		{
			colAdjQty.Visible = bolShow;
			lblAdjQtyTotalLabel.Visible = bolShow;
			lblAdjQtyTotalAmount.Visible = bolShow;
		}
		#endregion

		#region Controls Event
		/// <summary>
		/// Column auto-sizing is set on load; size and position are restored from the last use, or
		/// 80 percent of the parent size.
		/// </summary>
		private void Form_Load(object sender, EventArgs e)
		{
			colSL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			colBatch.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgvBatchInput.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

			this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
			this.Location = FormUtil.GetLastLocationNormalWindow(this);
		}

		private void Form_Shown(object sender, EventArgs e)
		{
			dgvBatchInput.Focus();
		}

		/// <summary>
		/// KeyPreview is on, so the form sees these keys before the grid. Escape goes through
		/// FormClosing and its unsaved-changes question, and F12 acts as OK.
		/// </summary>
		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				this.Close();
			}
			else if(e.KeyCode == Keys.F12)
			{
				e.SuppressKeyPress = true;
				cmdOK.PerformClick();
			}
		}

		/// <summary>
		/// Asks before discarding edits only when confirmations are on and the grid changed; a No
		/// keeps the dialog open. Every close, including after a successful OK, then clears the
		/// grid and totals; OK copies the data into the transaction first.
		/// </summary>
		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(_bolShowConfirmation && _bolGridValueChanged)
			{
				if(Msg.AskQuestion("Are you sure to close the dialog without saving changes?", MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					e.Cancel = true;
					return;
				}
			}

			dgvBatchInput.Rows.Clear();
			_dQtyTotal = 0;
			_dAdjQtyTotal = 0;
			_dProdValTotal = 0;
			lblQtyTotalAmount.Text = "0.00";
			lblAdjQtyTotalAmount.Text = "0.00";
			lblProdValueTotal.Text = "0.00";
			lblAvgRateAmount.Text = "0.00";
			_bolGridValueChanged = false;
		}

		/// <summary>
		/// Saves the window size and position for the next opening.
		/// </summary>
		private void Form_Closed(object sender, FormClosedEventArgs e)
		{
			FormUtil.SaveLastSizeNormalWindow(this);
			FormUtil.SaveLastPointNormalWindow(this);
		}

		/// <summary>
		/// Validates the grid and writes it into the transaction. DialogResult OK means the
		/// transaction changed, while Cancel means it was left as it was (read-only mode, no edits,
		/// or nothing to clear). Validation failures select the offending cell and keep the dialog
		/// open.
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			try
			{
				if(_fmFormMode == FormMode.ReadRecord)
				{
					_bolGridValueChanged = false;
					this.DialogResult = DialogResult.Cancel;
					this.Close();
					return;
				}

				int iGridRowCount = dgvBatchInput.Rows.Count;

				// Outside single batch mode the last grid row is the blank new-entry row and is
				// not counted.
				if(!_bolSingleBatchMode) iGridRowCount--;

				if(iGridRowCount == 0 && _bolShowConfirmation)
				{
					if(Msg.AskQuestion("No valid record found in the product batch!\n\r\nAre you sure to close the dialog?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					{
						SetNewEntryFocus();
						return;
					}
				}

				// With no edits the stored data is kept unchanged and the caller gets Cancel.
				if(!_bolGridValueChanged)
				{
					this.DialogResult = DialogResult.Cancel;
					this.Close();
					return;
				}

				List<BatchRow> lstRows = _prodBatchTran.BatchRows;
				int iPreviousBatchCount = lstRows.Count;

				// An empty grid clears an existing batch list and its totals, reporting OK; if
				// there was nothing before, it reports Cancel.
				if(iGridRowCount == 0)
				{
					if(iPreviousBatchCount == 0)
					{
						_bolGridValueChanged = false;
						this.DialogResult = DialogResult.Cancel;
					}
					else
					{
						lstRows.Clear();
						_prodBatchTran.QuantityTotal = 0;
						_prodBatchTran.AdjQuantityTotal = 0;
						_prodBatchTran.ProductValueTotal = 0;
						_prodBatchTran.AverageRate = 0;
						_prodBatchTran.AverageMRP = 0;
						_bolGridValueChanged = false;

						this.DialogResult = DialogResult.OK;
					}

					this.Close();
					return;
				}

				// Validate above entry
				for(int i = 0; i < iGridRowCount; i++)
				{
					// Each row needs a batch name without single quotes. Only the first quantity
					// column is checked for negative values, and only when the document does not
					// allow them.
					string sBatchName = dgvBatchInput[BATCH_CI, i].FormattedValue.ToString();

					if(sBatchName.Length == 0)
					{
						Msg.ShowWarning("Value cannot be empty for the column " + colBatch.HeaderText);
						dgvBatchInput.Select();
						dgvBatchInput[BATCH_CI, i].Selected = true;
						return;
					}

					if(sBatchName.Contains("'"))
					{
						Msg.ShowWarning("Value cannot contain quote(') character for the column " + colBatch.HeaderText);
						dgvBatchInput.Select();
						dgvBatchInput[BATCH_CI, i].Selected = true;
						return;
					}

					if(!_bolDocAllowZeroOrNegativeQty && MyCore.GetDouble(dgvBatchInput[QTY1_CI, i].FormattedValue) < 0)
					{
						Msg.ShowWarning("Batch quantity cannot be negative");
						dgvBatchInput.Select();
						dgvBatchInput[QTY1_CI, i].Selected = true;
						return;
					}

					// A zero rate is allowed only if the user confirms; hidden rate columns are
					// not checked.
					if(colPRate.Visible && MyCore.GetDouble(dgvBatchInput[PRATE_CI, i].FormattedValue) == 0
						&& Msg.AskQuestion("Purchase rate for the batch should not be zero\r\n\r\nAre you sure to continue anyway?") != DialogResult.Yes)
					{
						dgvBatchInput.Select();
						dgvBatchInput[PRATE_CI, i].Selected = true;
						return;
					}

					if(colSRate.Visible && MyCore.GetDouble(dgvBatchInput[SRATE_CI, i].FormattedValue) == 0
						&& Msg.AskQuestion("Sale rate for the batch should not be zero\r\n\r\nAre you sure to continue anyway?") != DialogResult.Yes)
					{
						dgvBatchInput.Select();
						dgvBatchInput[SRATE_CI, i].Selected = true;
						return;
					}
				}

				// Totals come from the fields kept by the total methods during editing, not from a
				// fresh sum. Value 580 over quantity 29 gives an average rate of 20.00.
				_prodBatchTran.QuantityTotal = _dQtyTotal;
				_prodBatchTran.AdjQuantityTotal = _dAdjQtyTotal;
				_prodBatchTran.ProductValueTotal = _dProdValTotal;

				if(_dQtyTotal != 0)
				{
					_prodBatchTran.AverageRate = Math.Round(_dProdValTotal / _dQtyTotal, 2);
				}
				else
				{
					_prodBatchTran.AverageRate = 0;
				}

				// Stored BatchRow objects are reused by position and updated in place; grid rows
				// beyond the old count become new BatchRow objects. When the grid has fewer rows,
				// the list is first trimmed to exactly as many entries as there are grid rows.
				int iUnUsedPreviousBatchCount = iPreviousBatchCount - iGridRowCount;
				long TID, BID;
				int SLNO;
				string batchName, sBarcode;
				object batchDate;
				double TotalTranQty, AdjQty, ThirdQty, PRate, SRate, AMT, MRP;
				double dTotalMRP = 0;

				if(iUnUsedPreviousBatchCount > 0)
				{
					lstRows.RemoveRange(iGridRowCount - 1, iUnUsedPreviousBatchCount);
				}

				for(int i = 0; i < iGridRowCount; i++)
				{
					TID = Convert.ToInt64(dgvBatchInput[TID_CI, i].FormattedValue);
					BID = Convert.ToInt64(dgvBatchInput[BID_CI, i].FormattedValue);

					// The date cell's text is stored as given, and an empty date becomes
					// DBNull.Value.
					batchName = dgvBatchInput[DATE_CI, i].FormattedValue.ToString();

					if(batchName.Length > 0)
					{
						batchDate = batchName;
					}
					else
					{
						batchDate = DBNull.Value;
					}

					TotalTranQty = GetTotalTranQtyFromGrid(i);

					AdjQty = Convert.ToDouble(dgvBatchInput[AQTY_CI, i].FormattedValue);
					ThirdQty = Convert.ToDouble(dgvBatchInput[THRD_CI, i].FormattedValue);
					PRate = Math.Round(Convert.ToDouble((dgvBatchInput[PRATE_CI, i].FormattedValue)), 2);
					SRate = Math.Round(Convert.ToDouble((dgvBatchInput[SRATE_CI, i].FormattedValue)), 2);
					AMT = Math.Round(Convert.ToDouble((dgvBatchInput[AMT_CI, i].FormattedValue)), 2);
					MRP = Math.Round(Convert.ToDouble((dgvBatchInput[MRP_CI, i].FormattedValue)), 2);
					// MRPs are summed for a plain per-row mean, not weighted by quantity: rows
					// with 100 and 120 give an average MRP of 110.
					dTotalMRP += MRP;
					SLNO = Convert.ToInt32(dgvBatchInput[SL_CI, i].FormattedValue);
					sBarcode = dgvBatchInput[BARCODE_CI, i].FormattedValue.ToString();

					BatchRow BatchRowData = null;
					// The row name read here is the batch name cell; the extra field arrays of a
					// reused row are overwritten element by element.
					if(i < iPreviousBatchCount)
					{
						BatchRowData = lstRows[i];
						BatchRowData.SetData(TID, BID, SLNO, dgvBatchInput[BATCH_CI, i].FormattedValue.ToString(), sBarcode, batchDate,
							TotalTranQty, AdjQty, ThirdQty, PRate, SRate, AMT, MRP);

						if(_iMasterTxtCount > 0)
						{
							for(int j = MTxtStart_CI, k = 0; j <= MTxtEnd_CI; j++)
							{
								BatchRowData.AdditionalMasterTexts[k++] = dgvBatchInput[j, i].FormattedValue.ToString();
							}
						}

						if(_iMasterNumCount > 0)
						{
							for(int j = MNumStart_CI, k = 0; j <= MNumEnd_CI; j++)
							{
								BatchRowData.AdditionalMasterNums[k++] = MyCore.GetDouble(dgvBatchInput[j, i].FormattedValue);
							}
						}

						if(_iTranTxtCount > 0)
						{
							for(int j = TTxtStart_CI, k = 0; j <= TTxtEnd_CI; j++)
							{
								BatchRowData.AdditionalTranTexts[k++] = dgvBatchInput[j, i].FormattedValue.ToString();
							}
						}

						if(_iTranNumCount > 0)
						{
							for(int j = TNumStart_CI, k = 0; j <= TNumEnd_CI; j++)
							{
								BatchRowData.AdditionalTranNums[k++] = MyCore.GetDouble(dgvBatchInput[j, i].FormattedValue);
							}
						}
					}
					else
					{
						// New rows get arrays sized to the configured counts, so zero-length
						// arrays for groups that are not configured.
						string[] AdditionalMasterTexts = new string[_iMasterTxtCount];
						if(_iMasterTxtCount > 0)
						{
							for(int j = MTxtStart_CI, k = 0; j <= MTxtEnd_CI; j++)
							{
								AdditionalMasterTexts[k++] = dgvBatchInput[j, i].FormattedValue.ToString();
							}
						}

						double[] AdditionalMasterNums = new double[_iMasterNumCount];
						if(_iMasterNumCount > 0)
						{
							for(int j = MNumStart_CI, k = 0; j <= MNumEnd_CI; j++)
							{
								AdditionalMasterNums[k++] = MyCore.GetDouble(dgvBatchInput[j, i].FormattedValue);
							}
						}

						string[] AdditionalTranTexts = new string[_iTranTxtCount];
						if(_iTranTxtCount > 0)
						{
							for(int j = TTxtStart_CI, k = 0; j <= TTxtEnd_CI; j++)
							{
								AdditionalTranTexts[k++] = dgvBatchInput[j, i].FormattedValue.ToString();
							}
						}

						double[] AdditionalTranNums = new double[_iTranNumCount];
						if(_iTranNumCount > 0)
						{
							for(int j = TNumStart_CI, k = 0; j <= TNumEnd_CI; j++)
							{
								AdditionalTranNums[k++] = MyCore.GetDouble(dgvBatchInput[j, i].FormattedValue);
							}
						}

						BatchRowData = new BatchRow(TID, BID, SLNO, dgvBatchInput[BATCH_CI, i].FormattedValue.ToString(), sBarcode, batchDate,
							TotalTranQty, AdjQty, ThirdQty, PRate, SRate, AMT, MRP,
							AdditionalMasterTexts, AdditionalMasterNums, AdditionalTranTexts, AdditionalTranNums);
						lstRows.Add(BatchRowData);
					}
				}

				if(iGridRowCount == 0)
				{
					_prodBatchTran.AverageMRP = 0;
				}
				else
				{
					_prodBatchTran.AverageMRP = Math.Round(dTotalMRP / iGridRowCount, 2);
				}

				// Confirmation is turned off before closing so FormClosing does not ask about
				// unsaved changes that were just saved.
				_bolShowConfirmation = false;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch(Exception exc)
			{
				// On an unexpected error the message is shown and logged and the dialog stays
				// open.
				Msg.ShowError(exc.Message);
				Program.LogEvent(exc.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
		}

		/// <summary>
		/// Closing goes through FormClosing, which may ask before discarding edits.
		/// </summary>
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Replaces the whole grid with a numbered series of new batches built from the first row.
		/// The date, quantities, rates, MRP and amount of row 0 are copied into every generated
		/// row, and names count upward from the chosen first number: prefix LOT, separator - and
		/// first number 7 with a count of 3 give LOT-7, LOT-8 and LOT-9.
		/// </summary>
		private void cmdGenerateBatch_Click(object sender, EventArgs e)
		{
			LoadingDialog frmLoadingDlg = null;

			try
			{
				if(_frmGB == null)
				{
					_frmGB = new GenerateBatchSeriesDialog(_theme);
				}

				// The first row's batch name is offered as the starting text for the series
				// dialog.
				string sDefaultBatchName = dgvBatchInput[BATCH_CI, 0].FormattedValue.ToString();
				_frmGB.SetBatchGenerateParam(sDefaultBatchName, _prodBatchTran.ProductName, _sTranUnitName);

				_frmGB.Size = this.Size;
				_frmGB.Location = this.Location;
				if(_frmGB.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				Cursor.Current = Cursors.WaitCursor;

				string sPrefix = _frmGB.ResultTextPortion;
				string sSeparator = _frmGB.ResultSeparator;
				long lSeriesNo = _frmGB.ResultFirstSeriesNo;
				int iSeriesGenerateCount = _frmGB.ResultSeriesCount;

				// Above 50 rows a wait dialog is shown, and DoEvents lets it paint before the grid
				// is rebuilt.
				if(iSeriesGenerateCount > 50)
				{
					frmLoadingDlg = new LoadingDialog(LoadingDialog.LoadingAction.OnlyDisplayTop, "Generating batch please wait...");
					frmLoadingDlg.ShowProgressBar = false;
					frmLoadingDlg.Show();
					Application.DoEvents();
				}

				// Row 0 is read before Rows.Clear removes it.
				object objBatchDate = dgvBatchInput.Rows[0].Cells[DATE_CI].Value;
				object objBatchQty1 = dgvBatchInput.Rows[0].Cells[QTY1_CI].Value;
				object objBatchQty2 = dgvBatchInput.Rows[0].Cells[QTY2_CI].Value;
				object objBatchQtyAdjust = dgvBatchInput.Rows[0].Cells[AQTY_CI].Value;
				object objBatchQty3 = dgvBatchInput.Rows[0].Cells[THRD_CI].Value;
				object objBatchPRate = dgvBatchInput.Rows[0].Cells[PRATE_CI].Value;
				object objBatchSRate = dgvBatchInput.Rows[0].Cells[SRATE_CI].Value;
				object objBatchMRP = dgvBatchInput.Rows[0].Cells[MRP_CI].Value;
				object objBatchAmt = dgvBatchInput.Rows[0].Cells[AMT_CI].Value;

				// Auto-sizing is switched off during the bulk add and restored afterwards, so
				// columns are sized once instead of after each row.
				dgvBatchInput.Columns[SL_CI].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				dgvBatchInput.Columns[BATCH_CI].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				dgvBatchInput.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

				this.dgvBatchInput.Rows.Clear();
				// Adding more than one row at once skips the RowsAdded defaults, so each generated
				// row is filled in the loop; the extra write gives the trailing new-entry row its
				// serial number.
				this.dgvBatchInput.Rows.Add(iSeriesGenerateCount);
				this.dgvBatchInput.Rows[this.dgvBatchInput.Rows.Count - 1].Cells[SL_CI].Value = this.dgvBatchInput.Rows.Count;

				for(int i = 0; i < iSeriesGenerateCount; i++)
				{
					this.dgvBatchInput.Rows[i].Cells[SL_CI].Value = i + 1;
					// Generated rows have TID and BID 0 and barcode "#", so they are treated as
					// new batches, and their cells carry no per-row locks.
					this.dgvBatchInput.Rows[i].Cells[TID_CI].Value = 0L;
					this.dgvBatchInput.Rows[i].Cells[BID_CI].Value = 0L;
					this.dgvBatchInput.Rows[i].Cells[BATCH_CI].Value = sPrefix + sSeparator + lSeriesNo.ToString();
					this.dgvBatchInput.Rows[i].Cells[DATE_CI].Value = objBatchDate;
					this.dgvBatchInput.Rows[i].Cells[QTY1_CI].Value = objBatchQty1;
					this.dgvBatchInput.Rows[i].Cells[QTY2_CI].Value = objBatchQty2;
					this.dgvBatchInput.Rows[i].Cells[AQTY_CI].Value = objBatchQtyAdjust;
					this.dgvBatchInput.Rows[i].Cells[THRD_CI].Value = objBatchQty3;
					this.dgvBatchInput.Rows[i].Cells[PRATE_CI].Value = objBatchPRate;
					this.dgvBatchInput.Rows[i].Cells[SRATE_CI].Value = objBatchSRate;
					this.dgvBatchInput.Rows[i].Cells[MRP_CI].Value = objBatchMRP;
					this.dgvBatchInput.Rows[i].Cells[AMT_CI].Value = objBatchAmt;
					this.dgvBatchInput.Rows[i].Cells[BARCODE_CI].Value = "#";

					lSeriesNo++;
				}

				dgvBatchInput.Columns[SL_CI].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				dgvBatchInput.Columns[BATCH_CI].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dgvBatchInput.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

				UpdateTotalValues();
				// Marked as changed so that OK saves the generated rows and closing asks first.
				_bolGridValueChanged = true;
			}
			catch(Exception exc)
			{
				Msg.ShowError(exc.Message);
				Program.LogEvent(exc.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			}
			finally
			{
				// The wait dialog is closed even after an error, and the batch dialog is
				// reactivated because the wait dialog took focus.
				if(frmLoadingDlg != null)
				{
					frmLoadingDlg.Close();
					Activate();
				}
			}
		}
		#endregion

		#region Datagridview Event
		private void dgvBatchInput_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			////Do nothing but suppress error
		}

		/// <summary>
		/// Only single-row additions get default values, such as the user's new-entry row,
		/// Rows.Add(1) and Rows.Insert(i, 1); bulk adds fill their own cells.
		/// </summary>
		private void dgvBatchInput_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			if(e.RowCount != 1) return;
			SetDefaultGridCellValue(e.RowIndex);
		}

		/// <summary>
		/// Runs after the user finishes editing a cell; writes made here do not fire it again, so
		/// there is no recursion. Date cells are only normalised. Quantity, rate and amount edits
		/// keep amount = quantity × document rate. Edits to any numeric input then re-run the
		/// formulas, and the totals are refreshed when a quantity, rate or amount changed.
		/// </summary>
		private void dgvBatchInput_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			int iColIndex = e.ColumnIndex;
			int iCurrentRow = e.RowIndex;

			DataGridViewCell dgvCell = dgvBatchInput[iColIndex, iCurrentRow];

			if(iColIndex == colDate.Index)
			{
				// A date is rewritten in the configured form: month/year through RUtility when
				// MMYY is on, otherwise a parsed short date. Clearing the text clears the cell,
				// and dates never reach the formula step below.
				string sBatchDate = MyCore.Trim(dgvCell.Value);

				if(CachedCompanySetting.Default.BatchDateFormatMMYY)
				{
					dgvCell.Value = RUtility.GetMMYYFormattedDate(sBatchDate);
				}
				else
				{
					if(sBatchDate.Length > 0)
					{
						DateTime minDate = RUtility.GetValidDate(sBatchDate);                    

                        dgvCell.Value = (minDate).ToShortDateString();
					}
					else
					{
						dgvCell.Value = null;
					}
				}

				return;
			}
			else if(iColIndex == AQTY_CI)
			{
				_dAdjQtyTotal = dgvBatchInput.GetDGVColumnSum(AQTY_CI);
				lblAdjQtyTotalAmount.Text = _dAdjQtyTotal.ToString();
			}

			// The row quantity is taken in document units before it is multiplied by the rate.
			if(iColIndex == QTY1_CI || iColIndex == QTY2_CI || iColIndex == DOC_RATE_CI || iColIndex == AMT_CI)
			{
				DataGridViewCell dgvCellRate = dgvBatchInput[DOC_RATE_CI, iCurrentRow];
				DataGridViewCell dgvCellAmt = dgvBatchInput[AMT_CI, iCurrentRow];

				double dQty = Convert.ToDouble(dgvBatchInput[QTY1_CI, iCurrentRow].FormattedValue);

				if(colQtySecond.Visible)
				{
					double dQtySecond = Convert.ToDouble(dgvBatchInput[QTY2_CI, iCurrentRow].FormattedValue);

					if(_sTranUnitName == _sSecondaryUnitName)
					{
						dQtySecond = GetQuantityInTranUnit(dQtySecond);
					}
					else
					{
						dQty = GetQuantityInTranUnit(dQty);
					}

					dQty = Math.Round(dQty + dQtySecond, 5);
				}

				double dRate = Math.Round(Convert.ToDouble(dgvCellRate.FormattedValue), 2);

				// Editing the amount changes the rate when there is a quantity: an amount of 600
				// with quantity 29 gives a rate of 20.69. With zero quantity, a non-zero rate, an
				// editable quantity and a visible rate cell, the quantity is derived as amount ÷
				// rate instead.
				if(iColIndex == AMT_CI)
				{
					double dAMT = Math.Round(Convert.ToDouble(dgvCellAmt.FormattedValue), 2);

					if(dQty != 0)
					{
						dgvCellRate.Value = Math.Round(dAMT / dQty, 2);
					}
					else if(dRate != 0 && !colQty.ReadOnly && dgvCellRate.Visible)
					{
						SetTransactionQty(iCurrentRow, colQtySecond.Visible, dAMT / dRate);
					}
				}
				else
				{
					// Any other edit in this group sets the amount to quantity × rate, so 29 × 20
					// gives 580.00.
					dgvCellAmt.Value = Math.Round(dQty * dRate, 2);
				}
			}

			// The QTY1_CI..MRP_CI range covers both quantities, adjustment, third quantity, both
			// rates and MRP. An absent extra numeric group has the range -1..-1, which no real
			// column index matches.
			if(_lstEdgeGraph.Count > 0 &&
				((iColIndex >= QTY1_CI && iColIndex <= MRP_CI) ||
				(iColIndex >= MNumStart_CI && iColIndex <= MNumEnd_CI) ||
				(iColIndex >= TNumStart_CI && iColIndex <= TNumEnd_CI)))
			{
				// Get total qty from the grid
				double dTranQtyTotal = GetTotalTranQtyFromGrid(iCurrentRow);

				double dAdjQty = MyCore.GetDouble(dgvBatchInput[AQTY_CI, iCurrentRow].FormattedValue);
				double dThirdQty = MyCore.GetDouble(dgvBatchInput[THRD_CI, iCurrentRow].FormattedValue);
				double dPRate = MyCore.GetDouble(dgvBatchInput[PRATE_CI, iCurrentRow].FormattedValue);
				double dSRate = MyCore.GetDouble(dgvBatchInput[SRATE_CI, iCurrentRow].FormattedValue);
				double dMRP = MyCore.GetDouble(dgvBatchInput[MRP_CI, iCurrentRow].FormattedValue);

				double[] arrdAdditionalMasterNums = new double[_iMasterNumCount];
				if(_iMasterNumCount > 0)
				{
					for(int i = MNumStart_CI, j = 0; i <= MNumEnd_CI; i++)
					{
						// Empty numeric cells count as 0 in the formula inputs.
						arrdAdditionalMasterNums[j++] = dgvBatchInput[i, iCurrentRow].FormattedValue.ToString().Length == 0 ? 0 : Convert.ToDouble(dgvBatchInput[i, iCurrentRow].FormattedValue);
					}
				}

				double[] arrdAdditionalTranNums = new double[_iTranNumCount];
				if(_iTranNumCount > 0)
				{
					for(int i = TNumStart_CI, j = 0; i <= TNumEnd_CI; i++)
					{
						arrdAdditionalTranNums[j++] = dgvBatchInput[i, iCurrentRow].FormattedValue.ToString().Length == 0 ? 0 : Convert.ToDouble(dgvBatchInput[i, iCurrentRow].FormattedValue);
					}
				}

				// The row's inputs and the unit factors are passed to FormulaParser, which returns
				// the value of each node by name.
				BatchRow batchRow = new BatchRow(dTranQtyTotal, dAdjQty, dThirdQty, dPRate, dSRate, dMRP, arrdAdditionalMasterNums, arrdAdditionalTranNums, _dBaseUnitConvFactor, _dTranUnitConvFactor);
				Dictionary<string, double> dctVariableValue = FormulaParser.ExecuteFormula(_lstEdgeGraph, batchRow);

				// When quantity comes from its formula and the result differs, the result is split
				// into the quantity cells and the amount is recomputed from the current document
				// rate. The edit is then treated as an amount edit so the totals below are
				// refreshed.
				if(colQty.ReadOnly)
				{
					double dExpectedQty = dctVariableValue["@QU"];

					if(dExpectedQty != dTranQtyTotal)
					{
						SetTransactionQty(iCurrentRow, colQtySecond.Visible, dExpectedQty);

						double dRateCurrent = Math.Round(Convert.ToDouble(dgvBatchInput[DOC_RATE_CI, iCurrentRow].FormattedValue), 2);
						dgvBatchInput[AMT_CI, iCurrentRow].Value = Math.Round(dExpectedQty * dRateCurrent, 2);
						iColIndex = AMT_CI;
					}
				}

				if(colThirdQty.ReadOnly)
				{
					double dExpectedThirdQty = dctVariableValue["@QT"];

					if(dExpectedThirdQty != dThirdQty)
					{
						dgvBatchInput[THRD_CI, iCurrentRow].Value = dExpectedThirdQty;
					}
				}

				// Only the formula columns, which are the read-only ones, are overwritten with
				// computed values, and only when the value changed.
				if(TNumStart_CI >= 0)
				{
					double dValue;
					for(int iTNumStart_CI = TNumStart_CI, i = 0; iTNumStart_CI <= TNumEnd_CI; iTNumStart_CI++, i++)
					{
						if(dgvBatchInput.Columns[iTNumStart_CI].ReadOnly)
						{
							dValue = dctVariableValue[("@T" + (i + 1).ToString())];

							if(arrdAdditionalTranNums[i] != dValue)
							{
								dgvBatchInput[iTNumStart_CI, iCurrentRow].Value = dValue;
							}
						}
					}
				}

				if(iColIndex == QTY1_CI || iColIndex == QTY2_CI || iColIndex == DOC_RATE_CI || iColIndex == AMT_CI)
				{
					SetCalculateTotals();
				}

				// Returns here so the totals are not recomputed a second time by the code below.
				return;
			}

			if(iColIndex == QTY1_CI || iColIndex == QTY2_CI || iColIndex == DOC_RATE_CI || iColIndex == AMT_CI)
			{
				SetCalculateTotals();
			}
		}
        #endregion

        /// <summary>
        /// Also fires for programmatic writes during loading, which is why SetBatchData clears the
        /// flag when it finishes.
        /// </summary>
        private void dgvBatchInput_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			_bolGridValueChanged = true;
		}

		/// <summary>
		/// Delete removes the whole row only when the cursor is on the serial, BID or TID column.
		/// Tab and Enter move to the next visible editable cell, wrapping to the next row, and go
		/// to OK when no further cell exists. Nothing is handled in read-only mode.
		/// </summary>
		private void dgvBatchInput_KeyDown(object sender, KeyEventArgs e)
		{
			if(dgvBatchInput.CurrentCell == null || _fmFormMode == FormMode.ReadRecord)
			{
				return;
			}

			if(e.KeyCode == Keys.Delete)
			{
				if(dgvBatchInput.CurrentCell.OwningColumn == colSL ||
					dgvBatchInput.CurrentCell.OwningColumn == colBatchID ||
					dgvBatchInput.CurrentCell.OwningColumn == colTranID)
				{
					DeleteSelectedBatchRow();
				}

				return;
			}

			if(e.KeyCode != Keys.Tab && e.KeyCode != Keys.Enter)
			{
				return;
			}

			int iLastColIndex = dgvBatchInput.ColumnCount - 1;
			int iCurrentRow = dgvBatchInput.CurrentCell.RowIndex;

			// An empty batch name cell that is not being edited ends entry, so Enter on a blank
			// new row jumps to OK.
			if(dgvBatchInput.CurrentCell.ColumnIndex == colBatch.Index && !dgvBatchInput.IsCurrentCellInEditMode && dgvBatchInput.CurrentCell.FormattedValue.ToString().Length == 0)
			{
				//First column is batch name we need to reset focus to okay button
				e.SuppressKeyPress = true;
				cmdOK.Focus();
				return;
			}

			if(dgvBatchInput.CurrentCell.ColumnIndex == iLastColIndex)
			{
				if(iCurrentRow == dgvBatchInput.RowCount - 1)
				{
					//Current cell is last col of last row
					e.SuppressKeyPress = true;
					cmdOK.Focus();
					return;
				}
				else if(iCurrentRow < dgvBatchInput.RowCount - 1)
				{
					//Current cell is last col but on other row
					iCurrentRow++;
					// The scan for the next row's first editable cell starts at the batch column
					// and stops before the last column.
					for(int i = BATCH_CI; i < iLastColIndex; i++)
					{
						if(!dgvBatchInput[i, iCurrentRow].ReadOnly && dgvBatchInput[i, iCurrentRow].Visible)
						{
							dgvBatchInput.CurrentCell = dgvBatchInput[i, iCurrentRow];
							e.SuppressKeyPress = true;
							break;
						}
					}

					return;
				}
			}
			else
			{
				//Current cell is not last col move to right
				for(int i = dgvBatchInput.CurrentCell.ColumnIndex + 1; i <= iLastColIndex; i++)
				{
					if(!dgvBatchInput[i, iCurrentRow].ReadOnly && dgvBatchInput[i, iCurrentRow].Visible)
					{
						dgvBatchInput.CurrentCell = dgvBatchInput[i, iCurrentRow];
						e.SuppressKeyPress = true;
						return;
					}
				}

				//Last possible col reached get down to 1 row
				if(iCurrentRow < dgvBatchInput.RowCount - 1)
				{
					iCurrentRow++;
					for(int i = BATCH_CI; i < iLastColIndex; i++)
					{
						if(!dgvBatchInput[i, iCurrentRow].ReadOnly && dgvBatchInput[i, iCurrentRow].Visible)
						{
							dgvBatchInput.CurrentCell = dgvBatchInput[i, iCurrentRow];
							e.SuppressKeyPress = true;
							return;
						}
					}
				}

				//Last possible row is alredy reached, give focus to ok
				e.SuppressKeyPress = true;
				cmdOK.Focus();
			}
		}

		/// <summary>
		/// The current cell uses normal highlight colours while the grid has focus and inactive
		/// caption colours after it loses focus, so the selection stays visible but muted.
		/// </summary>
		private void dgvBatchInput_Enter(object sender, EventArgs e)
		{
			dgvBatchInput.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
			dgvBatchInput.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;

			if(dgvBatchInput.CurrentCell != null)
			{
				dgvBatchInput.CurrentCell.Style.SelectionBackColor = SystemColors.Highlight;
				dgvBatchInput.CurrentCell.Style.SelectionForeColor = SystemColors.HighlightText;
			}
		}

		private void dgvBatchInput_Leave(object sender, EventArgs e)
		{
			dgvBatchInput.DefaultCellStyle.SelectionBackColor = SystemColors.InactiveCaption;
			dgvBatchInput.DefaultCellStyle.SelectionForeColor = SystemColors.InactiveCaptionText;

			if(dgvBatchInput.CurrentCell != null)
			{
				dgvBatchInput.CurrentCell.Style.SelectionBackColor = SystemColors.InactiveCaption;
				dgvBatchInput.CurrentCell.Style.SelectionForeColor = SystemColors.InactiveCaptionText;
			}
		}

		/// <summary>
		/// In single batch mode a row can only be added when the grid is empty. Otherwise a blank
		/// row is inserted before the current one, which gets defaults through RowsAdded, and the
		/// serial numbers are renumbered.
		/// </summary>
		private void mnuInsert_Click(object sender, EventArgs e)
		{
			if(_bolSingleBatchMode)
			{
				if(dgvBatchInput.RowCount == 0)
				{
					dgvBatchInput.Rows.Add(1);
				}
				else
				{
					if(_bolShowConfirmation)
					{
						Msg.ShowWarning("Rows cannot be added in single batch row mode");
					}
				}

				return;
			}

			if(!_bolShowConfirmation || Msg.AskQuestion("Are you sure to insert a row before current row?") == DialogResult.Yes)
			{
				int iCurrentRow = dgvBatchInput.CurrentRow.Index;
				dgvBatchInput.Rows.Insert(iCurrentRow, 1);
				dgvBatchInput.ResetSLNoColumeValue(SL_CI);
			}
		}

		private void mnuDelete_Click(object sender, EventArgs e)
		{
			DeleteSelectedBatchRow();
		}

		private void mnuImport_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Exports the grid through the RDataGridView helper.
		/// </summary>
		private void mnuExport_Click(object sender, EventArgs e)
		{
			dgvBatchInput.ExportGridData();
		}

		/// <summary>
		/// Wired to the notifier's ThemeChanged event in InitializeComponent; it re-applies fonts
		/// and colours.
		/// </summary>
		private void preferenceChangeNotifier_FontChanged(object sender, System.EventArgs e)
		{
			SetPreferenceStyle();
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the designer component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The order of the columns passed to AddRange sets the indices the
		/// constructor records, so reordering them changes every *_CI value.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.lblProdHead = new System.Windows.Forms.Label();
			this.lblUnitHead = new System.Windows.Forms.Label();
			this.lblProdValue = new System.Windows.Forms.Label();
			this.lblUnitValue = new System.Windows.Forms.Label();
			this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.cmdGenerateBatch = new WELMERIO.Controls.Extended.ButtonExtended();
			this.lblAdjQtyTotalAmount = new System.Windows.Forms.Label();
			this.lblAdjQtyTotalLabel = new System.Windows.Forms.Label();
			this.lblAvgRateAmount = new System.Windows.Forms.Label();
			this.lblAvgRateLable = new System.Windows.Forms.Label();
			this.lblQtyTotalAmount = new System.Windows.Forms.Label();
			this.lblQtyTotalLabel = new System.Windows.Forms.Label();
			this.lblProdValueTotal = new System.Windows.Forms.Label();
			this.lblProdValueTotalCaption = new System.Windows.Forms.Label();
			this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
			this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.dgvBatchInput = new WELMERIO.Controls.Extended.RDataGridView();
			this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTranID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colBatchID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colBatch = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colQtySecond = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAdjQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colThirdQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMRP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ctxmnuDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
			this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
			this.picHeader.SuspendLayout();
			this.tlpBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvBatchInput)).BeginInit();
			this.ctxmnuDGV.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbLogo
			// 
			this.pbLogo.BackColor = System.Drawing.Color.Transparent;
			this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Product32;
			this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pbLogo.Location = new System.Drawing.Point(1106, 3);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(32, 32);
			this.pbLogo.TabIndex = 4;
			// 
			// picHeader
			// 
			this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
			this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.picHeader.Controls.Add(this.pbLogo);
			this.picHeader.Controls.Add(this.lblProdHead);
			this.picHeader.Controls.Add(this.lblUnitHead);
			this.picHeader.Controls.Add(this.lblProdValue);
			this.picHeader.Controls.Add(this.lblUnitValue);
			this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.picHeader.Location = new System.Drawing.Point(0, 0);
			this.picHeader.Margin = new System.Windows.Forms.Padding(0);
			this.picHeader.Name = "picHeader";
			this.picHeader.Padding = new System.Windows.Forms.Padding(3);
			this.picHeader.Size = new System.Drawing.Size(1141, 38);
			this.picHeader.TabIndex = 0;
			// 
			// lblProdHead
			// 
			this.lblProdHead.AutoSize = true;
			this.lblProdHead.BackColor = System.Drawing.Color.Transparent;
			this.lblProdHead.ForeColor = System.Drawing.Color.FloralWhite;
			this.lblProdHead.Location = new System.Drawing.Point(6, 3);
			this.lblProdHead.Name = "lblProdHead";
			this.lblProdHead.Size = new System.Drawing.Size(44, 13);
			this.lblProdHead.TabIndex = 0;
			this.lblProdHead.Text = "Product";
			// 
			// lblUnitHead
			// 
			this.lblUnitHead.AutoSize = true;
			this.lblUnitHead.BackColor = System.Drawing.Color.Transparent;
			this.lblUnitHead.ForeColor = System.Drawing.Color.FloralWhite;
			this.lblUnitHead.Location = new System.Drawing.Point(6, 18);
			this.lblUnitHead.Name = "lblUnitHead";
			this.lblUnitHead.Size = new System.Drawing.Size(26, 13);
			this.lblUnitHead.TabIndex = 2;
			this.lblUnitHead.Text = "Unit";
			// 
			// lblProdValue
			// 
			this.lblProdValue.AutoSize = true;
			this.lblProdValue.BackColor = System.Drawing.Color.Transparent;
			this.lblProdValue.ForeColor = System.Drawing.Color.Gold;
			this.lblProdValue.Location = new System.Drawing.Point(54, 3);
			this.lblProdValue.Name = "lblProdValue";
			this.lblProdValue.Size = new System.Drawing.Size(84, 13);
			this.lblProdValue.TabIndex = 1;
			this.lblProdValue.Text = "Product Name...";
			// 
			// lblUnitValue
			// 
			this.lblUnitValue.AutoSize = true;
			this.lblUnitValue.BackColor = System.Drawing.Color.Transparent;
			this.lblUnitValue.ForeColor = System.Drawing.Color.Gold;
			this.lblUnitValue.Location = new System.Drawing.Point(54, 18);
			this.lblUnitValue.Name = "lblUnitValue";
			this.lblUnitValue.Size = new System.Drawing.Size(66, 13);
			this.lblUnitValue.TabIndex = 3;
			this.lblUnitValue.Text = "Unit Name...";
			// 
			// tlpBottom
			// 
			this.tlpBottom.ColumnCount = 12;
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.Controls.Add(this.cmdGenerateBatch, 0, 0);
			this.tlpBottom.Controls.Add(this.lblAdjQtyTotalAmount, 5, 0);
			this.tlpBottom.Controls.Add(this.lblAdjQtyTotalLabel, 4, 0);
			this.tlpBottom.Controls.Add(this.lblAvgRateAmount, 7, 0);
			this.tlpBottom.Controls.Add(this.lblAvgRateLable, 6, 0);
			this.tlpBottom.Controls.Add(this.lblQtyTotalAmount, 3, 0);
			this.tlpBottom.Controls.Add(this.lblQtyTotalLabel, 2, 0);
			this.tlpBottom.Controls.Add(this.lblProdValueTotal, 9, 0);
			this.tlpBottom.Controls.Add(this.lblProdValueTotalCaption, 8, 0);
			this.tlpBottom.Controls.Add(this.cmdOK, 10, 0);
			this.tlpBottom.Controls.Add(this.cmdCancel, 11, 0);
			this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tlpBottom.Location = new System.Drawing.Point(0, 398);
			this.tlpBottom.Name = "tlpBottom";
			this.tlpBottom.RowCount = 1;
			this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBottom.Size = new System.Drawing.Size(1141, 30);
			this.tlpBottom.TabIndex = 1;
			// 
			// cmdGenerateBatch
			// 
			this.cmdGenerateBatch.Location = new System.Drawing.Point(3, 3);
			this.cmdGenerateBatch.Name = "cmdGenerateBatch";
			this.cmdGenerateBatch.Size = new System.Drawing.Size(60, 24);
			this.cmdGenerateBatch.TabIndex = 2;
			this.cmdGenerateBatch.Text = "&Generate";
			this.cmdGenerateBatch.UseVisualStyleBackColor = true;
			this.cmdGenerateBatch.Click += new System.EventHandler(this.cmdGenerateBatch_Click);
			// 
			// lblAdjQtyTotalAmount
			// 
			this.lblAdjQtyTotalAmount.AutoSize = true;
			this.lblAdjQtyTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAdjQtyTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAdjQtyTotalAmount.ForeColor = System.Drawing.Color.SaddleBrown;
			this.lblAdjQtyTotalAmount.Location = new System.Drawing.Point(604, 0);
			this.lblAdjQtyTotalAmount.MinimumSize = new System.Drawing.Size(70, 26);
			this.lblAdjQtyTotalAmount.Name = "lblAdjQtyTotalAmount";
			this.lblAdjQtyTotalAmount.Size = new System.Drawing.Size(70, 30);
			this.lblAdjQtyTotalAmount.TabIndex = 6;
			this.lblAdjQtyTotalAmount.Text = "0.00";
			this.lblAdjQtyTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAdjQtyTotalLabel
			// 
			this.lblAdjQtyTotalLabel.AutoSize = true;
			this.lblAdjQtyTotalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAdjQtyTotalLabel.ForeColor = System.Drawing.Color.SaddleBrown;
			this.lblAdjQtyTotalLabel.Location = new System.Drawing.Point(539, 0);
			this.lblAdjQtyTotalLabel.Name = "lblAdjQtyTotalLabel";
			this.lblAdjQtyTotalLabel.Size = new System.Drawing.Size(59, 30);
			this.lblAdjQtyTotalLabel.TabIndex = 5;
			this.lblAdjQtyTotalLabel.Text = "Adjustment";
			this.lblAdjQtyTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAvgRateAmount
			// 
			this.lblAvgRateAmount.AutoSize = true;
			this.lblAvgRateAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAvgRateAmount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAvgRateAmount.ForeColor = System.Drawing.Color.Blue;
			this.lblAvgRateAmount.Location = new System.Drawing.Point(759, 0);
			this.lblAvgRateAmount.MinimumSize = new System.Drawing.Size(70, 26);
			this.lblAvgRateAmount.Name = "lblAvgRateAmount";
			this.lblAvgRateAmount.Size = new System.Drawing.Size(70, 30);
			this.lblAvgRateAmount.TabIndex = 8;
			this.lblAvgRateAmount.Text = "0.00";
			this.lblAvgRateAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAvgRateLable
			// 
			this.lblAvgRateLable.AutoSize = true;
			this.lblAvgRateLable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAvgRateLable.ForeColor = System.Drawing.Color.Blue;
			this.lblAvgRateLable.Location = new System.Drawing.Point(680, 0);
			this.lblAvgRateLable.Name = "lblAvgRateLable";
			this.lblAvgRateLable.Size = new System.Drawing.Size(73, 30);
			this.lblAvgRateLable.TabIndex = 7;
			this.lblAvgRateLable.Text = "Average Rate";
			this.lblAvgRateLable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblQtyTotalAmount
			// 
			this.lblQtyTotalAmount.AutoSize = true;
			this.lblQtyTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblQtyTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblQtyTotalAmount.ForeColor = System.Drawing.Color.ForestGreen;
			this.lblQtyTotalAmount.Location = new System.Drawing.Point(463, 0);
			this.lblQtyTotalAmount.MinimumSize = new System.Drawing.Size(70, 26);
			this.lblQtyTotalAmount.Name = "lblQtyTotalAmount";
			this.lblQtyTotalAmount.Size = new System.Drawing.Size(70, 30);
			this.lblQtyTotalAmount.TabIndex = 4;
			this.lblQtyTotalAmount.Text = "0.00";
			this.lblQtyTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblQtyTotalLabel
			// 
			this.lblQtyTotalLabel.AutoSize = true;
			this.lblQtyTotalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblQtyTotalLabel.ForeColor = System.Drawing.Color.ForestGreen;
			this.lblQtyTotalLabel.Location = new System.Drawing.Point(411, 0);
			this.lblQtyTotalLabel.Name = "lblQtyTotalLabel";
			this.lblQtyTotalLabel.Size = new System.Drawing.Size(46, 30);
			this.lblQtyTotalLabel.TabIndex = 3;
			this.lblQtyTotalLabel.Text = "Quantity";
			this.lblQtyTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProdValueTotal
			// 
			this.lblProdValueTotal.AutoSize = true;
			this.lblProdValueTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblProdValueTotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblProdValueTotal.ForeColor = System.Drawing.Color.Purple;
			this.lblProdValueTotal.Location = new System.Drawing.Point(903, 0);
			this.lblProdValueTotal.MinimumSize = new System.Drawing.Size(80, 26);
			this.lblProdValueTotal.Name = "lblProdValueTotal";
			this.lblProdValueTotal.Size = new System.Drawing.Size(80, 30);
			this.lblProdValueTotal.TabIndex = 10;
			this.lblProdValueTotal.Text = "0.00";
			this.lblProdValueTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProdValueTotalCaption
			// 
			this.lblProdValueTotalCaption.AutoSize = true;
			this.lblProdValueTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblProdValueTotalCaption.ForeColor = System.Drawing.Color.Purple;
			this.lblProdValueTotalCaption.Location = new System.Drawing.Point(835, 0);
			this.lblProdValueTotalCaption.Name = "lblProdValueTotalCaption";
			this.lblProdValueTotalCaption.Size = new System.Drawing.Size(62, 30);
			this.lblProdValueTotalCaption.TabIndex = 9;
			this.lblProdValueTotalCaption.Text = "Prod. Value";
			this.lblProdValueTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmdOK
			// 
			this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdOK.Image = global::WELMERIO.Properties.Resources.OK16;
			this.cmdOK.Location = new System.Drawing.Point(992, 3);
			this.cmdOK.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 24);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "&OK   [F12]";
			this.cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdCancel.Location = new System.Drawing.Point(1078, 3);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(60, 24);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "label2";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "label3";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "label4";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 23);
			this.label5.TabIndex = 0;
			this.label5.Text = "label5";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(0, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 0;
			this.label6.Text = "label6";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(0, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 23);
			this.label7.TabIndex = 0;
			this.label7.Text = "label7";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(0, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 23);
			this.label8.TabIndex = 0;
			this.label8.Text = "label8";
			// 
			// dgvBatchInput
			// 
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dgvBatchInput.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvBatchInput.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colSL,
			this.colTranID,
			this.colBatchID,
			this.colBatch,
			this.colDate,
			this.colQty,
			this.colQtySecond,
			this.colAdjQty,
			this.colThirdQty,
			this.colPRate,
			this.colSRate,
			this.colMRP,
			this.colAmount,
			this.colBarcode});
			this.dgvBatchInput.ContextMenuStrip = this.ctxmnuDGV;
			this.dgvBatchInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvBatchInput.Location = new System.Drawing.Point(0, 38);
			this.dgvBatchInput.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
			this.dgvBatchInput.Name = "dgvBatchInput";
			this.dgvBatchInput.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
			this.dgvBatchInput.Size = new System.Drawing.Size(1141, 360);
			this.dgvBatchInput.TabIndex = 0;
			this.dgvBatchInput.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBatchInput_CellEndEdit);
			this.dgvBatchInput.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBatchInput_CellValueChanged);
			this.dgvBatchInput.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvBatchInput_DataError);
			this.dgvBatchInput.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvBatchInput_RowsAdded);
			this.dgvBatchInput.Enter += new System.EventHandler(this.dgvBatchInput_Enter);
			this.dgvBatchInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvBatchInput_KeyDown);
			this.dgvBatchInput.Leave += new System.EventHandler(this.dgvBatchInput_Leave);
			// 
			// colSL
			// 
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.NullValue = null;
			this.colSL.DefaultCellStyle = dataGridViewCellStyle2;
			this.colSL.HeaderText = "SL";
			this.colSL.MinimumWidth = 40;
			this.colSL.Name = "colSL";
			this.colSL.ReadOnly = true;
			this.colSL.Width = 40;
			// 
			// colTranID
			// 
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			this.colTranID.DefaultCellStyle = dataGridViewCellStyle3;
			this.colTranID.HeaderText = "TID";
			this.colTranID.MinimumWidth = 50;
			this.colTranID.Name = "colTranID";
			this.colTranID.ReadOnly = true;
			this.colTranID.ToolTipText = "Transaction ID";
			this.colTranID.Width = 50;
			// 
			// colBatchID
			// 
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			this.colBatchID.DefaultCellStyle = dataGridViewCellStyle4;
			this.colBatchID.HeaderText = "BID";
			this.colBatchID.MinimumWidth = 50;
			this.colBatchID.Name = "colBatchID";
			this.colBatchID.ReadOnly = true;
			this.colBatchID.ToolTipText = "Batch ID";
			this.colBatchID.Width = 50;
			// 
			// colBatch
			// 
			this.colBatch.HeaderText = "Batch";
			this.colBatch.MaxInputLength = 100;
			this.colBatch.MinimumWidth = 100;
			this.colBatch.Name = "colBatch";
			// 
			// colDate
			// 
			dataGridViewCellStyle5.Format = "d";
			dataGridViewCellStyle5.NullValue = null;
			this.colDate.DefaultCellStyle = dataGridViewCellStyle5;
			this.colDate.HeaderText = "Date";
			this.colDate.MaxInputLength = 10;
			this.colDate.MinimumWidth = 80;
			this.colDate.Name = "colDate";
			this.colDate.Width = 80;
			// 
			// colQty
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle6.ForeColor = System.Drawing.Color.ForestGreen;
			this.colQty.DefaultCellStyle = dataGridViewCellStyle6;
			this.colQty.HeaderText = "Quantity";
			this.colQty.MaxInputLength = 15;
			this.colQty.MinimumWidth = 80;
			this.colQty.Name = "colQty";
			this.colQty.Width = 80;
			// 
			// colQtySecond
			// 
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle7.ForeColor = System.Drawing.Color.ForestGreen;
			this.colQtySecond.DefaultCellStyle = dataGridViewCellStyle7;
			this.colQtySecond.HeaderText = "Qty-Second";
			this.colQtySecond.MaxInputLength = 15;
			this.colQtySecond.MinimumWidth = 80;
			this.colQtySecond.Name = "colQtySecond";
			this.colQtySecond.Width = 80;
			// 
			// colAdjQty
			// 
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle8.ForeColor = System.Drawing.Color.ForestGreen;
			this.colAdjQty.DefaultCellStyle = dataGridViewCellStyle8;
			this.colAdjQty.HeaderText = "Adjustment";
			this.colAdjQty.MaxInputLength = 15;
			this.colAdjQty.MinimumWidth = 80;
			this.colAdjQty.Name = "colAdjQty";
			this.colAdjQty.Width = 80;
			// 
			// colThirdQty
			// 
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle9.ForeColor = System.Drawing.Color.ForestGreen;
			this.colThirdQty.DefaultCellStyle = dataGridViewCellStyle9;
			this.colThirdQty.HeaderText = "Third-Qty";
			this.colThirdQty.MaxInputLength = 15;
			this.colThirdQty.MinimumWidth = 80;
			this.colThirdQty.Name = "colThirdQty";
			this.colThirdQty.Width = 80;
			// 
			// colPRate
			// 
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle10.Format = "0.00";
			this.colPRate.DefaultCellStyle = dataGridViewCellStyle10;
			this.colPRate.HeaderText = "Purc.-Rate";
			this.colPRate.MaxInputLength = 15;
			this.colPRate.MinimumWidth = 80;
			this.colPRate.Name = "colPRate";
			this.colPRate.Width = 80;
			// 
			// colSRate
			// 
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle11.Format = "0.00";
			this.colSRate.DefaultCellStyle = dataGridViewCellStyle11;
			this.colSRate.HeaderText = "Sale-Rate";
			this.colSRate.MaxInputLength = 15;
			this.colSRate.MinimumWidth = 80;
			this.colSRate.Name = "colSRate";
			this.colSRate.Width = 80;
			// 
			// colMRP
			// 
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle12.Format = "0.00";
			this.colMRP.DefaultCellStyle = dataGridViewCellStyle12;
			this.colMRP.HeaderText = "MRP";
			this.colMRP.MaxInputLength = 15;
			this.colMRP.MinimumWidth = 80;
			this.colMRP.Name = "colMRP";
			this.colMRP.Width = 80;
			// 
			// colAmount
			// 
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle13.Format = "0.00";
			this.colAmount.DefaultCellStyle = dataGridViewCellStyle13;
			this.colAmount.HeaderText = "Amount";
			this.colAmount.MaxInputLength = 20;
			this.colAmount.MinimumWidth = 90;
			this.colAmount.Name = "colAmount";
			this.colAmount.Width = 90;
			// 
			// colBarcode
			// 
			dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
			this.colBarcode.DefaultCellStyle = dataGridViewCellStyle14;
			this.colBarcode.HeaderText = "Barcode";
			this.colBarcode.MinimumWidth = 100;
			this.colBarcode.Name = "colBarcode";
			this.colBarcode.ReadOnly = true;
			// 
			// ctxmnuDGV
			// 
			this.ctxmnuDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuInsert,
			this.mnuDelete,
			this.toolStripMenuItem1,
			this.mnuImport,
			this.mnuExport});
			this.ctxmnuDGV.Name = "ctxmnuDGV";
			this.ctxmnuDGV.Size = new System.Drawing.Size(134, 98);
			// 
			// mnuInsert
			// 
			this.mnuInsert.Name = "mnuInsert";
			this.mnuInsert.Size = new System.Drawing.Size(133, 22);
			this.mnuInsert.Text = "Insert Row";
			this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.Size = new System.Drawing.Size(133, 22);
			this.mnuDelete.Text = "Delete Row";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(130, 6);
			// 
			// mnuImport
			// 
			this.mnuImport.Name = "mnuImport";
			this.mnuImport.Size = new System.Drawing.Size(133, 22);
			this.mnuImport.Text = "Import";
			this.mnuImport.Visible = false;
			this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
			// 
			// mnuExport
			// 
			this.mnuExport.Name = "mnuExport";
			this.mnuExport.Size = new System.Drawing.Size(133, 22);
			this.mnuExport.Text = "Export";
			this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// preferenceChangeNotifier
			// 
			this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
			// 
			// ProductBatchDialogID1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1141, 428);
			this.Controls.Add(this.dgvBatchInput);
			this.Controls.Add(this.tlpBottom);
			this.Controls.Add(this.picHeader);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.Name = "ProductBatchDialogID1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Create or Select Product Batch";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.picHeader.ResumeLayout(false);
			this.picHeader.PerformLayout();
			this.tlpBottom.ResumeLayout(false);
			this.tlpBottom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvBatchInput)).EndInit();
			this.ctxmnuDGV.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private WELMERIO.Controls.Extended.PanelExtended pbLogo;
		private WELMERIO.Controls.Extended.PanelExtended picHeader;
		private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
		private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
		private System.Windows.Forms.ContextMenuStrip ctxmnuDGV;
		private System.Windows.Forms.ToolStripMenuItem mnuExport;
		private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
		private System.Windows.Forms.ToolStripMenuItem mnuInsert;
		private System.Windows.Forms.ToolStripMenuItem mnuDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuImport;
		private System.Windows.Forms.Label lblUnitHead;
		private System.Windows.Forms.Label lblProdHead;
		private System.Windows.Forms.Label lblUnitValue;
		private System.Windows.Forms.Label lblProdValue;
		private WELMERIO.Controls.Extended.ButtonExtended cmdGenerateBatch;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTranID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colBatchID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colBatch;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
		private System.Windows.Forms.DataGridViewTextBoxColumn colQtySecond;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAdjQty;
		private System.Windows.Forms.DataGridViewTextBoxColumn colThirdQty;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPRate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSRate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMRP;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAmount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colBarcode;
		/// <summary>
		/// RDataGridView supplies GetDGVColumnSum, ResetSLNoColumeValue and ExportGridData used
		/// throughout this form.
		/// </summary>
		private WELMERIO.Controls.Extended.RDataGridView dgvBatchInput;
		private System.Windows.Forms.Label lblProdValueTotalCaption;
		private System.Windows.Forms.Label lblProdValueTotal;
		private System.Windows.Forms.Label lblQtyTotalLabel;
		private System.Windows.Forms.Label lblQtyTotalAmount;
		private System.Windows.Forms.Label lblAvgRateLable;
		private System.Windows.Forms.Label lblAvgRateAmount;
		private System.Windows.Forms.Label lblAdjQtyTotalAmount;
		private System.Windows.Forms.Label lblAdjQtyTotalLabel;
		#endregion
	}
}
