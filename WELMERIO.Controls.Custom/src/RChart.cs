/*
 * Shows a paired bar chart of up to twelve slots as a WinForms user control, drawing each bar as a
 * coloured label rather than painting graphics. Each slot has an A bar, a B bar, a month label and
 * a year label, all set up by the designer code at the end of the class. The constructor gathers
 * these labels into four parallel lists indexed 0 to 11, and the properties and SetBarValues share
 * those lists. SetBarValues sizes bars against the top grid row, TotalBarShow hides the trailing
 * slots, and tooltips can show each raw value. The legend text font follows the control font
 * through the FontChanged handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    [ToolboxBitmap(typeof(RChart), "RChart.ico")]
    [System.Diagnostics.DebuggerNonUserCode()]
    public class RChart : UserControl
    {
        /// <summary>
        /// Number of leading slots shown, kept in 1 to 12 by the TotalBarShow setter; the
        /// constructor sets it to 12 without touching any label's visibility.
        /// </summary>
        private int iTotalBarShow;
        /// <summary>
        /// Read by SetBarValues to decide whether to attach value tooltips.
        /// </summary>
        private bool bolToolTipEnabled;
        /// <summary>
        /// The four lists are parallel: index i in each one belongs to the same slot, so they must
        /// stay the same length and order.
        /// </summary>
        private List<Label> lstBarALabel;
        private List<Label> lstBarBLabel;
        private List<Label> lstMonthLabel;
        private List<Label> lstYearLabel;

        public RChart()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes to legend labels that are only
            // created there.
            SetLegendFont();

            iTotalBarShow = 12;
            bolToolTipEnabled = true;

            // The order of Add calls, not grid position, sets slot order: index 0 is lblBarA1,
            // index 11 is lblBarA12.
            lstBarALabel = new List<Label>(12);
            lstBarALabel.Add(lblBarA1);
            lstBarALabel.Add(lblBarA2);
            lstBarALabel.Add(lblBarA3);
            lstBarALabel.Add(lblBarA4);
            lstBarALabel.Add(lblBarA5);
            lstBarALabel.Add(lblBarA6);
            lstBarALabel.Add(lblBarA7);
            lstBarALabel.Add(lblBarA8);
            lstBarALabel.Add(lblBarA9);
            lstBarALabel.Add(lblBarA10);
            lstBarALabel.Add(lblBarA11);
            lstBarALabel.Add(lblBarA12);

            lstBarBLabel = new List<Label>(12);
            lstBarBLabel.Add(lblBarB1);
            lstBarBLabel.Add(lblBarB2);
            lstBarBLabel.Add(lblBarB3);
            lstBarBLabel.Add(lblBarB4);
            lstBarBLabel.Add(lblBarB5);
            lstBarBLabel.Add(lblBarB6);
            lstBarBLabel.Add(lblBarB7);
            lstBarBLabel.Add(lblBarB8);
            lstBarBLabel.Add(lblBarB9);
            lstBarBLabel.Add(lblBarB10);
            lstBarBLabel.Add(lblBarB11);
            lstBarBLabel.Add(lblBarB12);

            lstMonthLabel = new List<Label>(12);
            lstMonthLabel.Add(lblMonth1);
            lstMonthLabel.Add(lblMonth2);
            lstMonthLabel.Add(lblMonth3);
            lstMonthLabel.Add(lblMonth4);
            lstMonthLabel.Add(lblMonth5);
            lstMonthLabel.Add(lblMonth6);
            lstMonthLabel.Add(lblMonth7);
            lstMonthLabel.Add(lblMonth8);
            lstMonthLabel.Add(lblMonth9);
            lstMonthLabel.Add(lblMonth10);
            lstMonthLabel.Add(lblMonth11);
            lstMonthLabel.Add(lblMonth12);

            lstYearLabel = new List<Label>(12);
            lstYearLabel.Add(lblYear1);
            lstYearLabel.Add(lblYear2);
            lstYearLabel.Add(lblYear3);
            lstYearLabel.Add(lblYear4);
            lstYearLabel.Add(lblYear5);
            lstYearLabel.Add(lblYear6);
            lstYearLabel.Add(lblYear7);
            lstYearLabel.Add(lblYear8);
            lstYearLabel.Add(lblYear9);
            lstYearLabel.Add(lblYear10);
            lstYearLabel.Add(lblYear11);
            lstYearLabel.Add(lblYear12);
        }

        #region Properties

        [Description("Get or set Bar A color")]
        [DefaultValue(typeof(Color), "DarkTurquoise")]
        public Color BarAColor
        {
            // Reads the legend swatch, so a bar recoloured directly through BarALabels is not
            // reflected here.
            get { return this.lblLegendAColor.BackColor; }
            set
            {
                // Swatch and every A bar get the same colour, hidden bars included, so the legend
                // keeps matching the bars.
                lblLegendAColor.BackColor = value;
                foreach (Label lbl in lstBarALabel)
                {
                    lbl.BackColor = value;
                }
            }
        }

        [Description("Get or set Bar B color")]
        [DefaultValue(typeof(Color), "Gold")]
        public Color BarBColor
        {
            get { return this.lblLegendBColor.BackColor; }
            set
            {
                lblLegendBColor.BackColor = value;
                foreach (Label lbl in lstBarBLabel)
                {
                    lbl.BackColor = value;
                }
            }
        }

        [Description("Get or set Total number of bar to show (1 - 12)")]
        [DefaultValue(12)]
        public int TotalBarShow
        {
            get { return this.iTotalBarShow; }
            set
            {
                // Checked before assignment, so a rejected value leaves the current count and
                // visibility unchanged.
                if (value < 1 || value > 12)
                {
                    throw new ArgumentException("Value must be between 1 to 12");
                }

                this.iTotalBarShow = value;

                // Both loops run on every set, so raising the count shows slots hidden earlier;
                // for example 5 shows indices 0 to 4 and hides 5 to 11.
                for (int i = 0; i < iTotalBarShow; i++)
                {
                    this.lstBarALabel[i].Visible = true;
                    this.lstBarBLabel[i].Visible = true;
                    this.lstMonthLabel[i].Visible = true;
                    this.lstYearLabel[i].Visible = true;
                }

                for (int i = iTotalBarShow; i < 12; i++)
                {
                    this.lstBarALabel[i].Visible = false;
                    this.lstBarBLabel[i].Visible = false;
                    this.lstMonthLabel[i].Visible = false;
                    this.lstYearLabel[i].Visible = false;
                }
            }
        }

        [Description("Get collection of Bar A Lables")]
        public List<Label> BarALabels
        {
            // Returns the field itself, so callers edit the live labels, such as month text;
            // adding or removing items would break the parallel indexing.
            get { return this.lstBarALabel; }
        }

        [Description("Get collection of Bar B Lables")]
        public List<Label> BarBLabels
        {
            get { return this.lstBarBLabel; }
        }

        [Description("Get collection of Month Lables")]
        public List<Label> MonthLabels
        {
            get { return this.lstMonthLabel; }
        }

        [Description("Get collection of Year Lables")]
        public List<Label> YearLabels
        {
            get { return this.lstYearLabel; }
        }

        [Description("Get or set tooltip enable")]
        [DefaultValue(true)]
        public bool ToolTipEnabled
        {
            get { return bolToolTipEnabled; }
            set
            {
                bolToolTipEnabled = value;
                // Turning tooltips off clears those already set; turning them on again restores
                // none until the next SetBarValues call.
                if (!bolToolTipEnabled)
                {
                    // RemoveAll drops every tooltip on this ToolTip instance, including any a
                    // caller set through ToolTipObject.
                    toolTipObj.RemoveAll();
                }
            }
        }

        [Description("Gets the associated Tooltip object")]
        public ToolTip ToolTipObject
        {
            get { return toolTipObj; }
        }

        [Description("Get or set Legend A Visible state")]
        [DefaultValue(true)]
        public bool LegendAVisible
        {
            // Reads only the swatch; the setter keeps swatch and text in step.
            get { return this.lblLegendAColor.Visible; }
            set
            {
                this.lblLegendAColor.Visible = value;
                this.lblLegendAText.Visible = value;
            }
        }

        [Description("Get or set Legend B Visible state")]
        [DefaultValue(true)]
        public bool LegendBVisible
        {
            get { return this.lblLegendBColor.Visible; }
            set
            {
                this.lblLegendBColor.Visible = value;
                this.lblLegendBText.Visible = value;
            }
        }

        [Description("Get or set Legend A Text")]
        public string LegendAText
        {
            get { return this.lblLegendAText.Text; }
            set { this.lblLegendAText.Text = value; }
        }

        [Description("Get or set Legend B Text")]
        public string LegendBText
        {
            get { return this.lblLegendBText.Text; }
            set { this.lblLegendBText.Text = value; }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Both arrays must be non-null and hold at least one value: an empty array makes LINQ Max
        /// throw InvalidOperationException.
        /// </summary>
        public void SetBarValues(double[] dblaBarAValue, double[] dblaBarBValue)
        {
            // Only an upper bound is enforced; up to 12 values are accepted whatever TotalBarShow
            // currently is.
            if (dblaBarAValue.Length > 12)
            {
                throw new ArgumentException("Bar A (Odd similar bars) must have 1 - 12 values");
            }
            if (dblaBarBValue.Length > 12)
            {
                throw new ArgumentException("Bar B (Even similar bars) must have 1 - 12 values");
            }

            // Row 0 is the percent row that takes whatever height the two 14-pixel label rows
            // leave. Bars are docked to its bottom, so they grow upward from a shared baseline.
            int imaxHeight = tlpChart.GetRowHeights()[0];
            double dblABValueScaleFactor, dblAValueScale, dblBValueScale;

            dblAValueScale = dblaBarAValue.Max();
            // An all-zero series would give a zero divisor, so its maximum becomes 1 and its bars
            // get height 0.
            if (dblAValueScale == 0)
            {
                dblAValueScale = 1;
            }

            dblBValueScale = dblaBarBValue.Max();
            if (dblBValueScale == 0)
            {
                dblBValueScale = 1;
            }
            
            // Both series share the larger maximum, so A and B bars are comparable. Example: row
            // height 59, A max 40, B max 80 gives factor 80; A value 40 gives 59*40/80 = 29.5, and
            // Convert.ToInt32 rounds that to even, 30; B value 80 gives 59.
            dblABValueScaleFactor = dblAValueScale > dblBValueScale ? dblAValueScale : dblBValueScale;

            // Only the first Length slots change. Later slots keep their earlier heights and
            // tooltips, and slots hidden by TotalBarShow are updated too.
            for (int i = 0; i < dblaBarAValue.Length; i++)
            {
                this.lstBarALabel[i].Height = Convert.ToInt32(imaxHeight * dblaBarAValue[i] / dblABValueScaleFactor);
                if (bolToolTipEnabled)
                {
                    // Tooltip shows the raw value with default double formatting, not the scaled
                    // height.
                    toolTipObj.SetToolTip(this.lstBarALabel[i], dblaBarAValue[i].ToString());
                }
            }

            for (int i = 0; i < dblaBarBValue.Length; i++)
            {
                this.lstBarBLabel[i].Height = Convert.ToInt32(imaxHeight * dblaBarBValue[i] / dblABValueScaleFactor);
                if (bolToolTipEnabled)
                {
                    toolTipObj.SetToolTip(this.lstBarBLabel[i], dblaBarBValue[i].ToString());
                }
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Builds a font of the same family 1.5 units smaller than the control font; a control font
        /// of 1.5 or less gives a non-positive size, which the Font constructor rejects with
        /// ArgumentException.
        /// </summary>
        private void SetLegendFont()
        {
            Font legendFont = new Font(this.Font.FontFamily, this.Font.Size - 1.5f);
            this.lblLegendAText.Font = legendFont;
            this.lblLegendBText.Font = legendFont;
        }

        /// <summary>
        /// Wired to FontChanged in InitializeComponent, so the legend text stays 1.5 smaller
        /// whenever the control font changes.
        /// </summary>
        private void RChart_FontChanged(object sender, EventArgs e)
        {
            SetLegendFont();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns the ToolTip created in InitializeComponent, so disposing the container also
        /// disposes the tooltip.
        /// </summary>
        private IContainer components = null;
        private TableLayoutPanel tlpChart;
        private Label lblBarA12;
        private Label lblBarB12;
        private Label lblBarB10;
        private Label lblBarA11;
        private Label lblBarB11;
        private Label lblBarA9;
        private Label lblBarB9;
        private Label lblBarA10;
        private Label lblBarB7;
        private Label lblBarA8;
        private Label lblBarB8;
        private Label lblBarA6;
        private Label lblBarB6;
        private Label lblBarA7;
        private Label lblBarB4;
        private Label lblBarA5;
        private Label lblBarB5;
        private Label lblBarA3;
        private Label lblBarB3;
        private Label lblBarA4;
        private Label lblBarB1;
        private Label lblBarA2;
        private Label lblBarB2;
        private Label lblBarA1;
        private Label lblMonth1;
        private Label lblYear1;
        private Label lblMonth2;
        private Label lblMonth3;
        private Label lblYear2;
        private Label lblYear3;
        private Label lblMonth4;
        private Label lblYear4;
        private Label lblMonth5;
        private Label lblYear5;
        private Label lblMonth6;
        private Label lblYear6;
        private Label lblMonth7;
        private Label lblYear7;
        private Label lblMonth8;
        private Label lblYear8;
        private Label lblMonth9;
        private Label lblYear9;
        private Label lblMonth10;
        private Label lblYear10;
        private Label lblMonth11;
        private Label lblYear11;
        private Label lblMonth12;
        private Label lblYear12;
        private ToolTip toolTipObj;
        private Label lblLegendAColor;
        private Label lblLegendBText;
        private Label lblLegendBColor;
        private Label lblLegendAText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid has 26 columns: 24 equal percent columns hold the slots, with bar A of slot k
        /// at column 2k and bar B at column 2k+1; a 17-pixel column holds the legend swatches and
        /// an auto-size column holds the legend text. Row 0 holds bars and legend A, and the two
        /// 14-pixel rows hold legend B and the month and year labels, each spanning its slot's two
        /// columns. A bars have a left margin of 6 and B bars a right margin of 6, so each pair
        /// touches and pairs are spaced apart.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tlpChart = new TableLayoutPanel();
            this.lblBarA12 = new Label();
            this.lblBarB12 = new Label();
            this.lblBarB10 = new Label();
            this.lblBarA11 = new Label();
            this.lblBarB11 = new Label();
            this.lblBarA9 = new Label();
            this.lblBarB9 = new Label();
            this.lblBarA10 = new Label();
            this.lblBarB7 = new Label();
            this.lblBarA8 = new Label();
            this.lblBarB8 = new Label();
            this.lblBarA6 = new Label();
            this.lblBarB6 = new Label();
            this.lblBarA7 = new Label();
            this.lblBarB4 = new Label();
            this.lblBarA5 = new Label();
            this.lblBarB5 = new Label();
            this.lblBarA3 = new Label();
            this.lblBarB3 = new Label();
            this.lblBarA4 = new Label();
            this.lblBarB1 = new Label();
            this.lblBarA2 = new Label();
            this.lblBarB2 = new Label();
            this.lblBarA1 = new Label();
            this.lblMonth1 = new Label();
            this.lblYear1 = new Label();
            this.lblMonth2 = new Label();
            this.lblMonth3 = new Label();
            this.lblYear2 = new Label();
            this.lblYear3 = new Label();
            this.lblMonth4 = new Label();
            this.lblYear4 = new Label();
            this.lblMonth5 = new Label();
            this.lblYear5 = new Label();
            this.lblMonth6 = new Label();
            this.lblYear6 = new Label();
            this.lblMonth7 = new Label();
            this.lblYear7 = new Label();
            this.lblMonth8 = new Label();
            this.lblYear8 = new Label();
            this.lblMonth9 = new Label();
            this.lblYear9 = new Label();
            this.lblMonth10 = new Label();
            this.lblYear10 = new Label();
            this.lblMonth11 = new Label();
            this.lblYear11 = new Label();
            this.lblMonth12 = new Label();
            this.lblYear12 = new Label();
            this.lblLegendAColor = new Label();
            this.lblLegendAText = new Label();
            this.lblLegendBColor = new Label();
            this.lblLegendBText = new Label();
            this.toolTipObj = new ToolTip(this.components);
            this.tlpChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpChart
            // 
            this.tlpChart.ColumnCount = 26;
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166668F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.166667F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 17F));
            this.tlpChart.ColumnStyles.Add(new ColumnStyle());
            this.tlpChart.Controls.Add(this.lblBarA12, 22, 0);
            this.tlpChart.Controls.Add(this.lblBarB12, 23, 0);
            this.tlpChart.Controls.Add(this.lblBarB10, 19, 0);
            this.tlpChart.Controls.Add(this.lblBarA11, 20, 0);
            this.tlpChart.Controls.Add(this.lblBarB11, 21, 0);
            this.tlpChart.Controls.Add(this.lblBarA9, 16, 0);
            this.tlpChart.Controls.Add(this.lblBarB9, 17, 0);
            this.tlpChart.Controls.Add(this.lblBarA10, 18, 0);
            this.tlpChart.Controls.Add(this.lblBarB7, 13, 0);
            this.tlpChart.Controls.Add(this.lblBarA8, 14, 0);
            this.tlpChart.Controls.Add(this.lblBarB8, 15, 0);
            this.tlpChart.Controls.Add(this.lblBarA6, 10, 0);
            this.tlpChart.Controls.Add(this.lblBarB6, 11, 0);
            this.tlpChart.Controls.Add(this.lblBarA7, 12, 0);
            this.tlpChart.Controls.Add(this.lblBarB4, 7, 0);
            this.tlpChart.Controls.Add(this.lblBarA5, 8, 0);
            this.tlpChart.Controls.Add(this.lblBarB5, 9, 0);
            this.tlpChart.Controls.Add(this.lblBarA3, 4, 0);
            this.tlpChart.Controls.Add(this.lblBarB3, 5, 0);
            this.tlpChart.Controls.Add(this.lblBarA4, 6, 0);
            this.tlpChart.Controls.Add(this.lblBarB1, 1, 0);
            this.tlpChart.Controls.Add(this.lblBarA2, 2, 0);
            this.tlpChart.Controls.Add(this.lblBarB2, 3, 0);
            this.tlpChart.Controls.Add(this.lblBarA1, 0, 0);
            this.tlpChart.Controls.Add(this.lblMonth1, 0, 1);
            this.tlpChart.Controls.Add(this.lblYear1, 0, 2);
            this.tlpChart.Controls.Add(this.lblMonth2, 2, 1);
            this.tlpChart.Controls.Add(this.lblMonth3, 4, 1);
            this.tlpChart.Controls.Add(this.lblYear2, 2, 2);
            this.tlpChart.Controls.Add(this.lblYear3, 4, 2);
            this.tlpChart.Controls.Add(this.lblMonth4, 6, 1);
            this.tlpChart.Controls.Add(this.lblYear4, 6, 2);
            this.tlpChart.Controls.Add(this.lblMonth5, 8, 1);
            this.tlpChart.Controls.Add(this.lblYear5, 8, 2);
            this.tlpChart.Controls.Add(this.lblMonth6, 10, 1);
            this.tlpChart.Controls.Add(this.lblYear6, 10, 2);
            this.tlpChart.Controls.Add(this.lblMonth7, 12, 1);
            this.tlpChart.Controls.Add(this.lblYear7, 12, 2);
            this.tlpChart.Controls.Add(this.lblMonth8, 14, 1);
            this.tlpChart.Controls.Add(this.lblYear8, 14, 2);
            this.tlpChart.Controls.Add(this.lblMonth9, 16, 1);
            this.tlpChart.Controls.Add(this.lblYear9, 16, 2);
            this.tlpChart.Controls.Add(this.lblMonth10, 18, 1);
            this.tlpChart.Controls.Add(this.lblYear10, 18, 2);
            this.tlpChart.Controls.Add(this.lblMonth11, 20, 1);
            this.tlpChart.Controls.Add(this.lblYear11, 20, 2);
            this.tlpChart.Controls.Add(this.lblMonth12, 22, 1);
            this.tlpChart.Controls.Add(this.lblYear12, 22, 2);
            this.tlpChart.Controls.Add(this.lblLegendAColor, 24, 0);
            this.tlpChart.Controls.Add(this.lblLegendAText, 25, 0);
            this.tlpChart.Controls.Add(this.lblLegendBColor, 24, 1);
            this.tlpChart.Controls.Add(this.lblLegendBText, 25, 1);
            this.tlpChart.Dock = DockStyle.Fill;
            this.tlpChart.Location = new Point(0, 0);
            this.tlpChart.Name = "tlpChart";
            this.tlpChart.RowCount = 3;
            this.tlpChart.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpChart.RowStyles.Add(new RowStyle(SizeType.Absolute, 14F));
            this.tlpChart.RowStyles.Add(new RowStyle(SizeType.Absolute, 14F));
            this.tlpChart.Size = new Size(842, 87);
            this.tlpChart.TabIndex = 1;
            // 
            // lblBarA12
            // 
            this.lblBarA12.BackColor = Color.DarkTurquoise;
            this.lblBarA12.Dock = DockStyle.Bottom;
            this.lblBarA12.Location = new Point(688, 0);
            this.lblBarA12.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA12.Name = "lblBarA12";
            this.lblBarA12.Size = new Size(25, 59);
            this.lblBarA12.TabIndex = 44;
            this.lblBarA12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB12
            // 
            this.lblBarB12.BackColor = Color.Gold;
            this.lblBarB12.Dock = DockStyle.Bottom;
            this.lblBarB12.Location = new Point(713, 0);
            this.lblBarB12.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB12.Name = "lblBarB12";
            this.lblBarB12.Size = new Size(25, 59);
            this.lblBarB12.TabIndex = 47;
            this.lblBarB12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB10
            // 
            this.lblBarB10.BackColor = Color.Gold;
            this.lblBarB10.Dock = DockStyle.Bottom;
            this.lblBarB10.Location = new Point(589, 0);
            this.lblBarB10.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB10.Name = "lblBarB10";
            this.lblBarB10.Size = new Size(25, 59);
            this.lblBarB10.TabIndex = 39;
            this.lblBarB10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA11
            // 
            this.lblBarA11.BackColor = Color.DarkTurquoise;
            this.lblBarA11.Dock = DockStyle.Bottom;
            this.lblBarA11.Location = new Point(626, 0);
            this.lblBarA11.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA11.Name = "lblBarA11";
            this.lblBarA11.Size = new Size(25, 59);
            this.lblBarA11.TabIndex = 40;
            this.lblBarA11.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB11
            // 
            this.lblBarB11.BackColor = Color.Gold;
            this.lblBarB11.Dock = DockStyle.Bottom;
            this.lblBarB11.Location = new Point(651, 0);
            this.lblBarB11.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB11.Name = "lblBarB11";
            this.lblBarB11.Size = new Size(25, 59);
            this.lblBarB11.TabIndex = 43;
            this.lblBarB11.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA9
            // 
            this.lblBarA9.BackColor = Color.DarkTurquoise;
            this.lblBarA9.Dock = DockStyle.Bottom;
            this.lblBarA9.Location = new Point(502, 0);
            this.lblBarA9.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA9.Name = "lblBarA9";
            this.lblBarA9.Size = new Size(25, 59);
            this.lblBarA9.TabIndex = 32;
            this.lblBarA9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB9
            // 
            this.lblBarB9.BackColor = Color.Gold;
            this.lblBarB9.Dock = DockStyle.Bottom;
            this.lblBarB9.Location = new Point(527, 0);
            this.lblBarB9.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB9.Name = "lblBarB9";
            this.lblBarB9.Size = new Size(25, 59);
            this.lblBarB9.TabIndex = 35;
            this.lblBarB9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA10
            // 
            this.lblBarA10.BackColor = Color.DarkTurquoise;
            this.lblBarA10.Dock = DockStyle.Bottom;
            this.lblBarA10.Location = new Point(564, 0);
            this.lblBarA10.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA10.Name = "lblBarA10";
            this.lblBarA10.Size = new Size(25, 59);
            this.lblBarA10.TabIndex = 36;
            this.lblBarA10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB7
            // 
            this.lblBarB7.BackColor = Color.Gold;
            this.lblBarB7.Dock = DockStyle.Bottom;
            this.lblBarB7.Location = new Point(403, 0);
            this.lblBarB7.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB7.Name = "lblBarB7";
            this.lblBarB7.Size = new Size(25, 59);
            this.lblBarB7.TabIndex = 27;
            this.lblBarB7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA8
            // 
            this.lblBarA8.BackColor = Color.DarkTurquoise;
            this.lblBarA8.Dock = DockStyle.Bottom;
            this.lblBarA8.Location = new Point(440, 0);
            this.lblBarA8.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA8.Name = "lblBarA8";
            this.lblBarA8.Size = new Size(25, 59);
            this.lblBarA8.TabIndex = 28;
            this.lblBarA8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB8
            // 
            this.lblBarB8.BackColor = Color.Gold;
            this.lblBarB8.Dock = DockStyle.Bottom;
            this.lblBarB8.Location = new Point(465, 0);
            this.lblBarB8.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB8.Name = "lblBarB8";
            this.lblBarB8.Size = new Size(25, 59);
            this.lblBarB8.TabIndex = 31;
            this.lblBarB8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA6
            // 
            this.lblBarA6.BackColor = Color.DarkTurquoise;
            this.lblBarA6.Dock = DockStyle.Bottom;
            this.lblBarA6.Location = new Point(316, 0);
            this.lblBarA6.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA6.Name = "lblBarA6";
            this.lblBarA6.Size = new Size(25, 59);
            this.lblBarA6.TabIndex = 20;
            this.lblBarA6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB6
            // 
            this.lblBarB6.BackColor = Color.Gold;
            this.lblBarB6.Dock = DockStyle.Bottom;
            this.lblBarB6.Location = new Point(341, 0);
            this.lblBarB6.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB6.Name = "lblBarB6";
            this.lblBarB6.Size = new Size(25, 59);
            this.lblBarB6.TabIndex = 23;
            this.lblBarB6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA7
            // 
            this.lblBarA7.BackColor = Color.DarkTurquoise;
            this.lblBarA7.Dock = DockStyle.Bottom;
            this.lblBarA7.Location = new Point(378, 0);
            this.lblBarA7.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA7.Name = "lblBarA7";
            this.lblBarA7.Size = new Size(25, 59);
            this.lblBarA7.TabIndex = 24;
            this.lblBarA7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB4
            // 
            this.lblBarB4.BackColor = Color.Gold;
            this.lblBarB4.Dock = DockStyle.Bottom;
            this.lblBarB4.Location = new Point(217, 0);
            this.lblBarB4.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB4.Name = "lblBarB4";
            this.lblBarB4.Size = new Size(25, 59);
            this.lblBarB4.TabIndex = 15;
            this.lblBarB4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA5
            // 
            this.lblBarA5.BackColor = Color.DarkTurquoise;
            this.lblBarA5.Dock = DockStyle.Bottom;
            this.lblBarA5.Location = new Point(254, 0);
            this.lblBarA5.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA5.Name = "lblBarA5";
            this.lblBarA5.Size = new Size(25, 59);
            this.lblBarA5.TabIndex = 16;
            this.lblBarA5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB5
            // 
            this.lblBarB5.BackColor = Color.Gold;
            this.lblBarB5.Dock = DockStyle.Bottom;
            this.lblBarB5.Location = new Point(279, 0);
            this.lblBarB5.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB5.Name = "lblBarB5";
            this.lblBarB5.Size = new Size(25, 59);
            this.lblBarB5.TabIndex = 19;
            this.lblBarB5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA3
            // 
            this.lblBarA3.BackColor = Color.DarkTurquoise;
            this.lblBarA3.Dock = DockStyle.Bottom;
            this.lblBarA3.Location = new Point(130, 0);
            this.lblBarA3.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA3.Name = "lblBarA3";
            this.lblBarA3.Size = new Size(25, 59);
            this.lblBarA3.TabIndex = 8;
            this.lblBarA3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB3
            // 
            this.lblBarB3.BackColor = Color.Gold;
            this.lblBarB3.Dock = DockStyle.Bottom;
            this.lblBarB3.Location = new Point(155, 0);
            this.lblBarB3.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB3.Name = "lblBarB3";
            this.lblBarB3.Size = new Size(25, 59);
            this.lblBarB3.TabIndex = 11;
            this.lblBarB3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA4
            // 
            this.lblBarA4.BackColor = Color.DarkTurquoise;
            this.lblBarA4.Dock = DockStyle.Bottom;
            this.lblBarA4.Location = new Point(192, 0);
            this.lblBarA4.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA4.Name = "lblBarA4";
            this.lblBarA4.Size = new Size(25, 59);
            this.lblBarA4.TabIndex = 12;
            this.lblBarA4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB1
            // 
            this.lblBarB1.BackColor = Color.Gold;
            this.lblBarB1.Dock = DockStyle.Bottom;
            this.lblBarB1.Location = new Point(31, 0);
            this.lblBarB1.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB1.Name = "lblBarB1";
            this.lblBarB1.Size = new Size(25, 59);
            this.lblBarB1.TabIndex = 3;
            this.lblBarB1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA2
            // 
            this.lblBarA2.BackColor = Color.DarkTurquoise;
            this.lblBarA2.Dock = DockStyle.Bottom;
            this.lblBarA2.Location = new Point(68, 0);
            this.lblBarA2.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA2.Name = "lblBarA2";
            this.lblBarA2.Size = new Size(25, 59);
            this.lblBarA2.TabIndex = 4;
            this.lblBarA2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarB2
            // 
            this.lblBarB2.BackColor = Color.Gold;
            this.lblBarB2.Dock = DockStyle.Bottom;
            this.lblBarB2.Location = new Point(93, 0);
            this.lblBarB2.Margin = new Padding(0, 0, 6, 0);
            this.lblBarB2.Name = "lblBarB2";
            this.lblBarB2.Size = new Size(25, 59);
            this.lblBarB2.TabIndex = 7;
            this.lblBarB2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblBarA1
            // 
            this.lblBarA1.BackColor = Color.DarkTurquoise;
            this.lblBarA1.Dock = DockStyle.Bottom;
            this.lblBarA1.Location = new Point(6, 0);
            this.lblBarA1.Margin = new Padding(6, 0, 0, 0);
            this.lblBarA1.Name = "lblBarA1";
            this.lblBarA1.Size = new Size(25, 59);
            this.lblBarA1.TabIndex = 0;
            this.lblBarA1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth1
            // 
            this.lblMonth1.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth1, 2);
            this.lblMonth1.Dock = DockStyle.Fill;
            this.lblMonth1.Location = new Point(3, 59);
            this.lblMonth1.Name = "lblMonth1";
            this.lblMonth1.Size = new Size(56, 14);
            this.lblMonth1.TabIndex = 1;
            this.lblMonth1.Text = "April";
            this.lblMonth1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear1
            // 
            this.lblYear1.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear1, 2);
            this.lblYear1.Dock = DockStyle.Fill;
            this.lblYear1.Location = new Point(3, 73);
            this.lblYear1.Name = "lblYear1";
            this.lblYear1.Size = new Size(56, 14);
            this.lblYear1.TabIndex = 2;
            this.lblYear1.Text = "2012";
            this.lblYear1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth2
            // 
            this.lblMonth2.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth2, 2);
            this.lblMonth2.Dock = DockStyle.Fill;
            this.lblMonth2.Location = new Point(65, 59);
            this.lblMonth2.Name = "lblMonth2";
            this.lblMonth2.Size = new Size(56, 14);
            this.lblMonth2.TabIndex = 5;
            this.lblMonth2.Text = "May";
            this.lblMonth2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth3
            // 
            this.lblMonth3.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth3, 2);
            this.lblMonth3.Dock = DockStyle.Fill;
            this.lblMonth3.Location = new Point(127, 59);
            this.lblMonth3.Name = "lblMonth3";
            this.lblMonth3.Size = new Size(56, 14);
            this.lblMonth3.TabIndex = 9;
            this.lblMonth3.Text = "June";
            this.lblMonth3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear2
            // 
            this.lblYear2.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear2, 2);
            this.lblYear2.Dock = DockStyle.Fill;
            this.lblYear2.Location = new Point(65, 73);
            this.lblYear2.Name = "lblYear2";
            this.lblYear2.Size = new Size(56, 14);
            this.lblYear2.TabIndex = 6;
            this.lblYear2.Text = "2012";
            this.lblYear2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear3
            // 
            this.lblYear3.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear3, 2);
            this.lblYear3.Dock = DockStyle.Fill;
            this.lblYear3.Location = new Point(127, 73);
            this.lblYear3.Name = "lblYear3";
            this.lblYear3.Size = new Size(56, 14);
            this.lblYear3.TabIndex = 10;
            this.lblYear3.Text = "2012";
            this.lblYear3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth4
            // 
            this.lblMonth4.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth4, 2);
            this.lblMonth4.Dock = DockStyle.Fill;
            this.lblMonth4.Location = new Point(189, 59);
            this.lblMonth4.Name = "lblMonth4";
            this.lblMonth4.Size = new Size(56, 14);
            this.lblMonth4.TabIndex = 13;
            this.lblMonth4.Text = "July";
            this.lblMonth4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear4
            // 
            this.lblYear4.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear4, 2);
            this.lblYear4.Dock = DockStyle.Fill;
            this.lblYear4.Location = new Point(189, 73);
            this.lblYear4.Name = "lblYear4";
            this.lblYear4.Size = new Size(56, 14);
            this.lblYear4.TabIndex = 14;
            this.lblYear4.Text = "2012";
            this.lblYear4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth5
            // 
            this.lblMonth5.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth5, 2);
            this.lblMonth5.Dock = DockStyle.Fill;
            this.lblMonth5.Location = new Point(251, 59);
            this.lblMonth5.Name = "lblMonth5";
            this.lblMonth5.Size = new Size(56, 14);
            this.lblMonth5.TabIndex = 17;
            this.lblMonth5.Text = "August";
            this.lblMonth5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear5
            // 
            this.lblYear5.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear5, 2);
            this.lblYear5.Dock = DockStyle.Fill;
            this.lblYear5.Location = new Point(251, 73);
            this.lblYear5.Name = "lblYear5";
            this.lblYear5.Size = new Size(56, 14);
            this.lblYear5.TabIndex = 18;
            this.lblYear5.Text = "2012";
            this.lblYear5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth6
            // 
            this.lblMonth6.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth6, 2);
            this.lblMonth6.Dock = DockStyle.Fill;
            this.lblMonth6.Location = new Point(313, 59);
            this.lblMonth6.Name = "lblMonth6";
            this.lblMonth6.Size = new Size(56, 14);
            this.lblMonth6.TabIndex = 21;
            this.lblMonth6.Text = "September";
            this.lblMonth6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear6
            // 
            this.lblYear6.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear6, 2);
            this.lblYear6.Dock = DockStyle.Fill;
            this.lblYear6.Location = new Point(313, 73);
            this.lblYear6.Name = "lblYear6";
            this.lblYear6.Size = new Size(56, 14);
            this.lblYear6.TabIndex = 22;
            this.lblYear6.Text = "2012";
            this.lblYear6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth7
            // 
            this.lblMonth7.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth7, 2);
            this.lblMonth7.Dock = DockStyle.Fill;
            this.lblMonth7.Location = new Point(375, 59);
            this.lblMonth7.Name = "lblMonth7";
            this.lblMonth7.Size = new Size(56, 14);
            this.lblMonth7.TabIndex = 25;
            this.lblMonth7.Text = "October";
            this.lblMonth7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear7
            // 
            this.lblYear7.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear7, 2);
            this.lblYear7.Dock = DockStyle.Fill;
            this.lblYear7.Location = new Point(375, 73);
            this.lblYear7.Name = "lblYear7";
            this.lblYear7.Size = new Size(56, 14);
            this.lblYear7.TabIndex = 26;
            this.lblYear7.Text = "2012";
            this.lblYear7.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth8
            // 
            this.lblMonth8.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth8, 2);
            this.lblMonth8.Dock = DockStyle.Fill;
            this.lblMonth8.Location = new Point(437, 59);
            this.lblMonth8.Name = "lblMonth8";
            this.lblMonth8.Size = new Size(56, 14);
            this.lblMonth8.TabIndex = 29;
            this.lblMonth8.Text = "November";
            this.lblMonth8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear8
            // 
            this.lblYear8.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear8, 2);
            this.lblYear8.Dock = DockStyle.Fill;
            this.lblYear8.Location = new Point(437, 73);
            this.lblYear8.Name = "lblYear8";
            this.lblYear8.Size = new Size(56, 14);
            this.lblYear8.TabIndex = 30;
            this.lblYear8.Text = "2012";
            this.lblYear8.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth9
            // 
            this.lblMonth9.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth9, 2);
            this.lblMonth9.Dock = DockStyle.Fill;
            this.lblMonth9.Location = new Point(499, 59);
            this.lblMonth9.Name = "lblMonth9";
            this.lblMonth9.Size = new Size(56, 14);
            this.lblMonth9.TabIndex = 33;
            this.lblMonth9.Text = "December";
            this.lblMonth9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear9
            // 
            this.lblYear9.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear9, 2);
            this.lblYear9.Dock = DockStyle.Fill;
            this.lblYear9.Location = new Point(499, 73);
            this.lblYear9.Name = "lblYear9";
            this.lblYear9.Size = new Size(56, 14);
            this.lblYear9.TabIndex = 34;
            this.lblYear9.Text = "2012";
            this.lblYear9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth10
            // 
            this.lblMonth10.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth10, 2);
            this.lblMonth10.Dock = DockStyle.Fill;
            this.lblMonth10.Location = new Point(561, 59);
            this.lblMonth10.Name = "lblMonth10";
            this.lblMonth10.Size = new Size(56, 14);
            this.lblMonth10.TabIndex = 37;
            this.lblMonth10.Text = "January";
            this.lblMonth10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear10
            // 
            this.lblYear10.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear10, 2);
            this.lblYear10.Dock = DockStyle.Fill;
            this.lblYear10.Location = new Point(561, 73);
            this.lblYear10.Name = "lblYear10";
            this.lblYear10.Size = new Size(56, 14);
            this.lblYear10.TabIndex = 38;
            this.lblYear10.Text = "2013";
            this.lblYear10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth11
            // 
            this.lblMonth11.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth11, 2);
            this.lblMonth11.Dock = DockStyle.Fill;
            this.lblMonth11.Location = new Point(623, 59);
            this.lblMonth11.Name = "lblMonth11";
            this.lblMonth11.Size = new Size(56, 14);
            this.lblMonth11.TabIndex = 41;
            this.lblMonth11.Text = "February";
            this.lblMonth11.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear11
            // 
            this.lblYear11.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear11, 2);
            this.lblYear11.Dock = DockStyle.Fill;
            this.lblYear11.Location = new Point(623, 73);
            this.lblYear11.Name = "lblYear11";
            this.lblYear11.Size = new Size(56, 14);
            this.lblYear11.TabIndex = 42;
            this.lblYear11.Text = "2013";
            this.lblYear11.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMonth12
            // 
            this.lblMonth12.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblMonth12, 2);
            this.lblMonth12.Dock = DockStyle.Fill;
            this.lblMonth12.Location = new Point(685, 59);
            this.lblMonth12.Name = "lblMonth12";
            this.lblMonth12.Size = new Size(56, 14);
            this.lblMonth12.TabIndex = 45;
            this.lblMonth12.Text = "March";
            this.lblMonth12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblYear12
            // 
            this.lblYear12.AutoSize = true;
            this.tlpChart.SetColumnSpan(this.lblYear12, 2);
            this.lblYear12.Dock = DockStyle.Fill;
            this.lblYear12.Location = new Point(685, 73);
            this.lblYear12.Name = "lblYear12";
            this.lblYear12.Size = new Size(56, 14);
            this.lblYear12.TabIndex = 46;
            this.lblYear12.Text = "2013";
            this.lblYear12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLegendAColor
            // 
            this.lblLegendAColor.BackColor = Color.DarkTurquoise;
            this.lblLegendAColor.Dock = DockStyle.Bottom;
            this.lblLegendAColor.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblLegendAColor.Location = new Point(747, 42);
            this.lblLegendAColor.Margin = new Padding(3, 0, 3, 3);
            this.lblLegendAColor.Name = "lblLegendAColor";
            this.lblLegendAColor.Size = new Size(11, 14);
            this.lblLegendAColor.TabIndex = 48;
            // 
            // lblLegendAText
            // 
            this.lblLegendAText.AutoSize = true;
            this.lblLegendAText.Dock = DockStyle.Bottom;
            this.lblLegendAText.Location = new Point(764, 43);
            this.lblLegendAText.Margin = new Padding(3, 0, 3, 3);
            this.lblLegendAText.Name = "lblLegendAText";
            this.lblLegendAText.Size = new Size(75, 13);
            this.lblLegendAText.TabIndex = 49;
            this.lblLegendAText.Text = "Legend A";
            this.lblLegendAText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLegendBColor
            // 
            this.lblLegendBColor.BackColor = Color.Gold;
            this.lblLegendBColor.Dock = DockStyle.Fill;
            this.lblLegendBColor.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblLegendBColor.Location = new Point(747, 59);
            this.lblLegendBColor.Name = "lblLegendBColor";
            this.lblLegendBColor.Size = new Size(11, 14);
            this.lblLegendBColor.TabIndex = 50;
            // 
            // lblLegendBText
            // 
            this.lblLegendBText.AutoSize = true;
            this.lblLegendBText.Dock = DockStyle.Fill;
            this.lblLegendBText.Location = new Point(764, 59);
            this.lblLegendBText.Name = "lblLegendBText";
            this.lblLegendBText.Size = new Size(75, 14);
            this.lblLegendBText.TabIndex = 51;
            this.lblLegendBText.Text = "Legend B";
            this.lblLegendBText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // RChart
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpChart);
            this.Name = "RChart";
            this.Size = new Size(842, 87);
            this.FontChanged += new EventHandler(this.RChart_FontChanged);
            this.tlpChart.ResumeLayout(false);
            this.tlpChart.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
