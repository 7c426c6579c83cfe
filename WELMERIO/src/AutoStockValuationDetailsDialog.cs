/*
 * Shows a read-only grid of stock valuation rows, either opening stock read straight from the item
 * master or closing stock worked out from transaction balances up to a date. The constructor only
 * stores the caller's choices. Form_Load applies the stored size, position and window state.
 * Form_Shown then runs one of two data methods, each of which builds a SQL string and passes it to
 * the virtual grid along with column formats. The closing query branches on cached company
 * settings, and closing the form saves its size unless it was opened in dialog mode.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Input;

using WELMERIO.Properties;
using WELMERIO.Forms;

using WELMERIO.Core.DocTran;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using System.Reflection;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The window has a header strip with a logo, the product grid in a group box, and a bottom bar
    /// holding the Close button. The grid is filled only once, when the form is first shown.
    /// </summary>
    public class AutoStockValuationDetailsDialog : FormExtended
    {

        #region Attributes.............................................................................

        /// <summary>
        /// Cut-off date for closing balances and for purchase, return and adjustment documents. It
        /// is formatted as yyyy-MM-dd before it is placed in the SQL text.
        /// </summary>
        private DateTime _dteValuationDate;
        /// <summary>
        /// Size, location and window state supplied by the caller. They are not applied in the
        /// constructor but in Form_Load.
        /// </summary>
        private Size _szDefaultWinSize;
        private Point _pntDefaultWinLocation;
        /// <summary>
        /// When true, Form_FormClosed skips saving the last window size.
        /// </summary>
        private bool _bolDialogWinMode;
        private FormWindowState _fwzFormWindowState;
        /// <summary>
        /// True selects the opening query, which does not use the valuation date. False selects the
        /// closing query.
        /// </summary>
        private bool _bolOpeningElseClosingStockValuation;

        #endregion

        #region Controls...............................................................................

        /// <summary>
        /// Holds the panels and the preference notifier, which are built with this container, so
        /// Dispose releases them together.
        /// </summary>
        private IContainer components;
        private PanelExtended picHeader;
        private GroupBox gbEntryForm;
        private ButtonExtended cmdClose;
        private PanelExtended pbLogo;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private PanelExtended panBottom;
        /// <summary>
        /// Virtual grid that runs the SQL it is given. Its column positions follow the select list:
        /// 0 Product, 1 Barcode, 2 Quantity, 3 Unit, 4 Rate, 5 Amount.
        /// </summary>
        private VDataGridView vdgvProduct;

        #endregion

        #region Constructors...........................................................................

        /// <summary>
        /// Only copies the arguments into fields after the designer layout is built. Nothing is
        /// sized, positioned or loaded until the Load and Shown events run.
        /// </summary>
        public AutoStockValuationDetailsDialog(bool bolDialogWinMode,
                                               DateTime dteValuationDate,
                                               Size szDefaultWinSize,
                                               Point pntDefaultWinLocation,
                                               FormWindowState fwzFormWindowState,
                                               bool bolOpeningElseClosingStockValuation)
        {
            InitializeComponent();

            _bolDialogWinMode = bolDialogWinMode;
            _dteValuationDate = dteValuationDate;
            _szDefaultWinSize = szDefaultWinSize;
            _pntDefaultWinLocation = pntDefaultWinLocation;
            _fwzFormWindowState = fwzFormWindowState;
            _bolOpeningElseClosingStockValuation = bolOpeningElseClosingStockValuation;
        }
        #endregion

        #region FormEvents.............................................................................

        /// <summary>
        /// The preferred font is applied first. The caller's size, location and window state then
        /// override the designer values.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            SetPreferenceStyle();

            this.Size = _szDefaultWinSize;

            // An X of -100 is replaced by a location centred on the parent, and that result is
            // stored back into the field. Any other point is used exactly as passed.
            if (_pntDefaultWinLocation.X == -100)
            {
                _pntDefaultWinLocation = FormUtil.CenterParentLocation(this);
            }

            this.Location = _pntDefaultWinLocation;
            // WindowState is set last, so the size and location above become the normal bounds
            // before the form is maximised or minimised.
            this.WindowState = _fwzFormWindowState;
        }

        /// <summary>
        /// The data is loaded here rather than in Load, so the window is already on screen while
        /// the query runs under the wait cursor.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            if (_bolOpeningElseClosingStockValuation)
            {
                InitOpeningStockValuation();
            }
            else
            {
                InitClosingStockValuation();
            }
        }

        /// <summary>
        /// KeyPreview is enabled in InitializeComponent, so Escape closes the form even while the
        /// grid has focus.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// In dialog mode the caller's size is left untouched. Otherwise the current normal-window
        /// size is saved for next time.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!_bolDialogWinMode)
            {
                FormUtil.SaveLastSizeNormalWindow(this);
            }
        }

        #endregion

        #region ButtonEvents...........................................................................

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region PreferenceEvents.......................................................................
        /// <summary>
        /// This handler is attached in InitializeComponent to the notifier's ThemeChanged event, so
        /// a theme change re-applies the preferred font.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// Only the font is taken from the preferences. Child controls that have not set their own
        /// font inherit it from the form.
        /// </summary>
        private void SetPreferenceStyle()
        {            
            Font defaultFont = PreferenceSetting.Default.DefaultFont;            
            this.Font = defaultFont;            
        }
        #endregion

        #region DataFunctions..........................................................................

        /// <summary>
        /// Opening stock comes from each item's opening quantity and rate joined to its purchase
        /// unit name. No transaction tables are read.
        /// </summary>
        private void InitOpeningStockValuation()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                StringBuilder sbSql = new StringBuilder();
                String strValuationDate = _dteValuationDate.ToString("yyyy-MM-dd");
                sbSql.Length = 0;
                sbSql.AppendLine("SELECT IT.vItemFullName AS Product,");
                sbSql.AppendLine("       IT.vBarcode AS Barcode,");
                sbSql.AppendLine("       IT.dOpeningQty AS Quantity,");
                sbSql.AppendLine("       UN.vUnitName AS Unit,");
                sbSql.AppendLine("       IT.dOpeningRate AS Rate,");
                // Amount is rounded to two places from the unrounded quantity and rate, e.g. 2.5 ×
                // 4.125 = 10.3125, shown as 10.31.
                sbSql.AppendLine("       ROUND(IT.dOpeningQty * IT.dOpeningRate, 2) AS Amount");
                sbSql.AppendLine("FROM Items AS IT");
                sbSql.AppendLine("INNER JOIN Units AS UN ");
                sbSql.AppendLine("ON IT.iPUnitCode = UN.iUnitCode");
                // An item is listed only if it is stockable and has both a positive opening
                // quantity and a positive opening rate. An item with stock but a zero rate is left
                // out.
                sbSql.AppendLine("WHERE(IT.bolStockable = 1)");
                sbSql.AppendLine("  AND (IT.dOpeningQty > 0)");
                sbSql.AppendLine("  AND (IT.dOpeningRate > 0)");
                string strSql = sbSql.ToString();

                int[] aryColumnsUsedForLookup = new int[1];
                int[] aryNumericColumns = new int[] { };
                // The same grid setup follows the closing query, so both queries must keep the
                // same six columns in the same order.
                vdgvProduct.InitVirtualData(DBH.GetSettingConnectionString(), strSql, "Product", "Product", Program.CacheSize, aryNumericColumns, aryColumnsUsedForLookup);
                // Quantity is shown with three decimals, and Rate and Amount with two. If the
                // select list is reordered, these indexes must change with it.
                vdgvProduct.AddColumnFormat(2, "0.000");
                vdgvProduct.AddColumnFormat(4, "0.00");
                vdgvProduct.AddColumnFormat(5, "0.00");
            }
            catch (Exception ex)
            {
                // On any failure the user sees the outer message. The log also gets the inner
                // exception's message on a following line, tagged with this method's and class's
                // names.
                Msg.ShowError(ex.Message);
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrMsg.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on success and failure alike, so the wait cursor never stays on.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds one of three closing-stock queries, all sharing the same six output columns. The
        /// market-price setting is checked first, and only if it does not match does the before-tax
        /// flag choose between taxable value and net total as the cost base.
        /// </summary>
        private void InitClosingStockValuation()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                StringBuilder sbSql = new StringBuilder();
                String strValuationDate = _dteValuationDate.ToString("yyyy-MM-dd");

                // This is an exact, case-sensitive match. Any other value falls through to one of
                // the average-rate queries.
                if (CachedCompanySetting.Default.StockValuationMethod == "Market Price")
                {
                    sbSql.Length = 0;
                    sbSql.AppendLine("SELECT I.vItemFullName AS Product,");
                    sbSql.AppendLine("       I.vBarcode AS Barcode,");
                    sbSql.AppendLine("       BAL.dBalance AS Quantity,");
                    sbSql.AppendLine("       BAL.vPUnitName AS Unit,");
                    sbSql.AppendLine("       ROUND(I.dCostRatePU, 2) AS Rate, ");
                    // The displayed rate is rounded, but the amount uses the unrounded cost rate.
                    // For example, a balance of 4.5 at 12.345 shows a rate of 12.35 and an amount
                    // of ROUND(55.5525, 2), which is 55.55.
                    sbSql.AppendLine("       ROUND(BAL.dBalance * I.dCostRatePU, 2) AS Amount");
                    sbSql.AppendLine("FROM");
                    sbSql.AppendLine("(");
                    // BAL nets the stock per item and unit name up to the date, and rows with no
                    // transaction date are always counted. An item can appear once per unit name,
                    // and only positive balances pass the HAVING.
                    sbSql.AppendLine("    SELECT ROUND(SUM(dQtyPU), 3) AS dBalance,");
                    sbSql.AppendLine("           vPUnitName,");
                    sbSql.AppendLine("           iItemCode");
                    sbSql.AppendLine("    FROM VW_StockTranLocation");
                    sbSql.AppendLine("    WHERE(dteTranDate IS NULL)");
                    sbSql.AppendFormat("      OR (dteTranDate <= '{0}') \r\n", strValuationDate);
                    sbSql.AppendLine("    GROUP BY iItemCode,");
                    sbSql.AppendLine("             vPUnitName");
                    sbSql.AppendLine("    HAVING(SUM(dQtyPU) > 0)");
                    sbSql.AppendLine(") AS BAL");
                    sbSql.AppendLine("INNER JOIN Items AS I ON BAL.iItemCode = I.iItemCode");
                    // Items without a positive cost rate, or not stockable, drop out even when
                    // they have a balance.
                    sbSql.AppendLine("WHERE (I.dCostRatePU > 0.0)");
                    sbSql.AppendLine("  AND (I.bolStockable = 1)");
                }
                else if (CachedCompanySetting.Default.StockValuationBeforeTax)
                {
                    sbSql.Length = 0;
                    sbSql.AppendLine("SELECT BAL.vItemFullName AS Product, ");
                    sbSql.AppendLine("       RTE.vBarcode AS Barcode, ");
                    sbSql.AppendLine("       BAL.dBalance AS Quantity, ");
                    sbSql.AppendLine("       BAL.vPUnitName AS Unit, ");
                    sbSql.AppendLine("       ROUND(RTE.dAVGRate, 2) AS Rate, ");
                    // Here the amount uses the already rounded rate, e.g. 12 × 8.33 = 99.96,
                    // unlike the market-price query.
                    sbSql.AppendLine("       ROUND(BAL.dBalance * ROUND(RTE.dAVGRate, 2), 2) AS Amount ");
                    sbSql.AppendLine("FROM ");
                    sbSql.AppendLine("( ");
                    sbSql.AppendLine(" SELECT vItemFullName, ");
                    sbSql.AppendLine("        ROUND(SUM(dQtyPU), 3) AS dBalance, ");
                    sbSql.AppendLine("        vPUnitName, ");
                    sbSql.AppendLine("        iItemCode ");
                    sbSql.AppendLine(" FROM VW_StockTranLocation ");
                    sbSql.AppendFormat(" WHERE ((dteTranDate IS NULL) OR (dteTranDate <= '{0}')) \r\n", strValuationDate);
                    sbSql.AppendLine(" GROUP BY iItemCode, vItemFullName, vPUnitName ");
                    sbSql.AppendLine(" HAVING (SUM(dQtyPU) > 0) ");
                    sbSql.AppendLine(")BAL ");

                    sbSql.AppendLine("INNER JOIN ");
                    sbSql.AppendLine("( ");
                    sbSql.AppendLine("SELECT I.iItemCode, ");
                    sbSql.AppendLine("       I.vBarcode, ");
                    // The average rate is (purchase value + opening value) / (purchase quantity +
                    // opening quantity). For example, opening 10 at 5 and purchases of 20 worth
                    // 200 give 250 / 30 = 8.333, shown as 8.33.
                    sbSql.AppendLine("       (ISNULL(SUM(DT.dTaxableValue), 0) + I.dOpeningRate * I.dOpeningQty) / ");
                    sbSql.AppendLine("       (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty) AS dAVGRate ");
                    sbSql.AppendLine("FROM   Items AS I LEFT OUTER JOIN ");
                    sbSql.AppendLine("( ");
                    sbSql.AppendLine("       SELECT PI.iItemCode, PI.dMainQtyPU, PI.dTaxableValue ");
                    sbSql.AppendLine("       FROM   PurchaseItems AS PI INNER JOIN ");
                    sbSql.AppendLine("              PurchaseBill AS PB ON PI.iDocNo = PB.iDocNo ");
                    // Purchase lines on bills with no date always count. Otherwise the bill date
                    // must be on or before the valuation date.
                    sbSql.AppendFormat("       WHERE  (PB.dteDocDate IS NULL) OR (PB.dteDocDate <= '{0}') \r\n", strValuationDate);

                    // When returns are included, their quantity and value are negated, so they
                    // reduce both sums of the average.
                    if (CachedCompanySetting.Default.StockValuationIncludeReturns)
                    {
                        sbSql.AppendLine("       UNION ALL ");
                        sbSql.AppendLine("       SELECT RI.iItemCode, RI.dMainQtyPU * (- 1) AS dMainQtyPU, RI.dTaxableValue * (- 1) AS dTaxableValue ");
                        sbSql.AppendLine("       FROM   PurchaseReturnItems AS RI INNER JOIN ");
                        sbSql.AppendLine("              PurchaseReturnBill AS PB ON RI.iDocNo = PB.iDocNo ");
                        sbSql.AppendFormat("       WHERE  (PB.dteDocDate IS NULL) OR (PB.dteDocDate <= '{0}') \r\n", strValuationDate);
                    }

                    // Only adjustment lines marked '+' are added, with their amount as the value.
                    // Documents with no date do not pass this comparison.
                    if (CachedCompanySetting.Default.StockValuationIncludeProduction)
                    {
                        sbSql.AppendLine("       UNION ALL");
                        sbSql.AppendLine("       SELECT PI.iItemCode, PI.dNetQtyPU AS dMainQtyPU, PI.dAmount AS dTaxableValue");
                        sbSql.AppendLine("       FROM   StockAdjustmentItems AS PI INNER JOIN");
                        sbSql.AppendLine("              StockAdjustmentDoc AS PD ON PI.iDocNo = PD.iDocNo");
                        sbSql.AppendFormat("       WHERE  (PD.dteDocDate <= '{0}') \r\n", strValuationDate);
                        sbSql.AppendLine("         AND  (PI.cAddLess = '+')");
                    }

                    sbSql.AppendLine(") AS DT ON I.iItemCode = DT.iItemCode ");
                    sbSql.AppendLine("WHERE (I.bolStockable= 1) ");
                    sbSql.AppendLine("GROUP BY I.iItemCode, I.vBarcode, I.dOpeningQty, I.dOpeningRate ");
                    // An item is kept only if its purchase quantity plus opening quantity is
                    // positive, which is the same sum as the divisor of the average rate.
                    sbSql.AppendLine("HAVING (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty > 0) )RTE ");
                    // Because this is an inner join, an item with a positive balance but no
                    // qualifying rate row is not listed.
                    sbSql.AppendLine("ON BAL.iItemCode = RTE.iItemCode ");
                }
                else
                {
                    // This query is the same as the one above except that it averages net line
                    // totals instead of taxable values.
                    sbSql.Length = 0;
                    sbSql.AppendLine("SELECT BAL.vItemFullName AS Product, ");
                    sbSql.AppendLine("       RTE.vBarcode AS Barcode, ");
                    sbSql.AppendLine("       BAL.dBalance AS Quantity, ");
                    sbSql.AppendLine("       BAL.vPUnitName AS Unit, ");
                    sbSql.AppendLine("       ROUND(RTE.dAVGRate, 2) AS Rate, ");
                    sbSql.AppendLine("       ROUND(BAL.dBalance * ROUND(RTE.dAVGRate, 2), 2) AS Amount ");
                    sbSql.AppendLine("FROM ");
                    sbSql.AppendLine("( ");
                    sbSql.AppendLine(" SELECT vItemFullName, ");
                    sbSql.AppendLine("        ROUND(SUM(dQtyPU), 3) AS dBalance, ");
                    sbSql.AppendLine("        vPUnitName, ");
                    sbSql.AppendLine("        iItemCode ");
                    sbSql.AppendLine(" FROM VW_StockTranLocation ");
                    sbSql.AppendFormat(" WHERE ((dteTranDate IS NULL) OR (dteTranDate <= '{0}')) \r\n", strValuationDate);
                    sbSql.AppendLine(" GROUP BY iItemCode, vItemFullName, vPUnitName ");
                    sbSql.AppendLine(" HAVING (SUM(dQtyPU) > 0) ");
                    sbSql.AppendLine(")BAL ");
                    sbSql.AppendLine("INNER JOIN ");
                    sbSql.AppendLine("( ");
                    sbSql.AppendLine("SELECT I.iItemCode, ");
                    sbSql.AppendLine("       I.vBarcode, ");
                    sbSql.AppendLine("       (ISNULL(SUM(DT.dNetTotal), 0) + I.dOpeningRate * I.dOpeningQty) / ");
                    sbSql.AppendLine("       (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty) AS dAVGRate ");
                    sbSql.AppendLine("FROM   Items AS I LEFT OUTER JOIN ");
                    sbSql.AppendLine("( ");
                    sbSql.AppendLine("       SELECT PI.iItemCode, PI.dMainQtyPU, PI.dNetTotal ");
                    sbSql.AppendLine("       FROM   PurchaseItems AS PI INNER JOIN ");
                    sbSql.AppendLine("              PurchaseBill AS PB ON PI.iDocNo = PB.iDocNo ");
                    sbSql.AppendFormat("       WHERE  (PB.dteDocDate IS NULL) OR (PB.dteDocDate <= '{0}') \r\n", strValuationDate);

                    if (CachedCompanySetting.Default.StockValuationIncludeReturns)
                    {
                        sbSql.AppendLine("       UNION ALL ");
                        sbSql.AppendLine("       SELECT RI.iItemCode, RI.dMainQtyPU * (- 1) AS dMainQtyPU, RI.dNetTotal * (- 1) AS dNetTotal ");
                        sbSql.AppendLine("       FROM   PurchaseReturnItems AS RI INNER JOIN ");
                        sbSql.AppendLine("              PurchaseReturnBill AS PB ON RI.iDocNo = PB.iDocNo ");
                        sbSql.AppendFormat("       WHERE  (PB.dteDocDate IS NULL) OR (PB.dteDocDate <= '{0}') \r\n", strValuationDate);
                    }

                    if (CachedCompanySetting.Default.StockValuationIncludeProduction)
                    {
                        sbSql.AppendLine("       UNION ALL");
                        // The third column keeps the alias dTaxableValue, but in a UNION ALL the
                        // column names come from the first SELECT, so these amounts still sum into
                        // dNetTotal.
                        sbSql.AppendLine("       SELECT PI.iItemCode, PI.dNetQtyPU AS dMainQtyPU, PI.dAmount AS dTaxableValue");
                        sbSql.AppendLine("       FROM   StockAdjustmentItems AS PI INNER JOIN");
                        sbSql.AppendLine("              StockAdjustmentDoc AS PD ON PI.iDocNo = PD.iDocNo");
                        sbSql.AppendFormat("       WHERE  (PD.dteDocDate <= '{0}') \r\n", strValuationDate);
                        sbSql.AppendLine("         AND  (PI.cAddLess = '+')");
                    }

                    sbSql.AppendLine(") AS DT ON I.iItemCode = DT.iItemCode ");
                    sbSql.AppendLine("WHERE (I.bolStockable= 1) ");
                    sbSql.AppendLine("GROUP BY I.iItemCode, I.vBarcode, I.dOpeningQty, I.dOpeningRate ");
                    sbSql.AppendLine("HAVING (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty > 0))RTE ");
                    sbSql.AppendLine("ON BAL.iItemCode = RTE.iItemCode ");
                }

                string strSql = sbSql.ToString();

                // The lookup array holds one element with value 0, and the numeric-column array is
                // empty. These are the same values the opening query passes.
                int[] aryColumnsUsedForLookup = new int[1];
                int[] aryNumericColumns = new int[] { };
                vdgvProduct.InitVirtualData(DBH.GetSettingConnectionString(), strSql, "Product", "Product", Program.CacheSize, aryNumericColumns, aryColumnsUsedForLookup);
                vdgvProduct.AddColumnFormat(2, "0.000");
                vdgvProduct.AddColumnFormat(4, "0.00");
                vdgvProduct.AddColumnFormat(5, "0.00");
            }
            catch (Exception ex)
            {
                // Error handling is the same as in InitOpeningStockValuation.
                Msg.ShowError(ex.Message);
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrMsg.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Designer...............................................................................

        /// <summary>
        /// Container-owned components are disposed here. The base call then releases the form and
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the form events. The group box that fills the form is
        /// added first, then the bottom bar and the header, so the docked bars take their edges and
        /// the grid gets the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.gbEntryForm = new GroupBox();
            this.vdgvProduct = new VDataGridView();
            this.cmdClose = new ButtonExtended();
            this.pbLogo = new PanelExtended(this.components);
            this.picHeader = new PanelExtended(this.components);
            this.preferenceChangeNotifier = new PreferenceChangeNotifier(this.components);
            this.panBottom = new PanelExtended(this.components);
            this.gbEntryForm.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.vdgvProduct);
            this.gbEntryForm.Dock = DockStyle.Fill;
            this.gbEntryForm.Location = new Point(0, 38);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new Size(534, 212);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Product Details";
            // 
            // vdgvProduct
            // 
            this.vdgvProduct.Dock = DockStyle.Fill;
            this.vdgvProduct.Location = new Point(3, 16);
            this.vdgvProduct.Name = "vdgvProduct";
            this.vdgvProduct.Size = new Size(528, 193);
            this.vdgvProduct.TabIndex = 0;
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Location = new Point(450, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(75, 25);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = Color.Transparent;
            this.pbLogo.BackgroundImage = Resources.Product32;
            this.pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbLogo.Dock = DockStyle.Right;
            this.pbLogo.Location = new Point(499, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = DockStyle.Top;
            this.picHeader.Location = new Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new Padding(3);
            this.picHeader.Size = new Size(534, 38);
            this.picHeader.TabIndex = 25;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // panBottom
            // 
            this.panBottom.BackColor = Color.Silver;
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Location = new Point(0, 250);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new Size(534, 30);
            this.panBottom.TabIndex = 2;
            // 
            // AutoStockValuationDetailsDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(534, 280);
            this.Controls.Add(this.gbEntryForm);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "AutoStockValuation";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Automatic Stock Valuation Details";
            this.FormClosed += new FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.Form_Shown);
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
