/*
 * Lets the user edit a formula for each template field in the top grid, test one formula at a time
 * in the lower group, and save all formulas back to the templates. The constructor fills the
 * formula grid and the field combo from the same array in the same order, and every lookup depends
 * on that order. Choosing a field enables Parse, which turns the formula's symbols into a
 * sample-value grid. InitParsedExpressionValues substitutes those sample values into the formula
 * text, and Evaluate runs the result through Evaluator. OK first checks every formula, then writes
 * column 1 of each row into the matching template's FieldDataDefaultValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls;
using WELMERIO.Controls.Extended;
using WELMERIO.JsEvaluator;

namespace WELMERIO.Forms
{
    public class FieldFormulaSettingDialog : FormExtended
    {
        /// <summary>
        /// The caller's template array, kept so that OK can write the edited formulas back into its
        /// elements by row index.
        /// </summary>
        private FormFieldTemplate[] _fftTemplate;

        public FieldFormulaSettingDialog(FormFieldTemplate[] fftTemplate)
        {
            InitializeComponent();

            _fftTemplate = fftTemplate;

            // The argument is checked after assignment. Throwing here prevents the dialog from
            // being constructed.
            if (_fftTemplate == null || _fftTemplate.Length == 0)
                throw new ArgumentException("Template has no record or it is null");

            dgvfiFormulaFields.CreateTwoColumnForm(_fftTemplate, 50, 40);

            // Column 0 holds the field labels. The check guards the Columns[0] access in case
            // CreateTwoColumnForm adds no columns.
            if (dgvfiFormulaFields.ColumnCount > 0)
                dgvfiFormulaFields.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            cmbFormulaFields.Items.Clear();
            // The placeholder at combo index 0 is why every row lookup elsewhere subtracts one
            // from SelectedIndex.
            cmbFormulaFields.Items.Add("--Available Fields--");
            for (int i = 0; i < _fftTemplate.Length; i++)
                cmbFormulaFields.Items.Add(_fftTemplate[i].FieldLabelText);

            // This list is for reference only. It shows the placeholder header at first.
            cmbFieldVariables.SelectedIndex = 0;
            // Items were just refilled, so setting index 0 raises SelectedIndexChanged, which
            // leaves Parse disabled until a field is chosen.
            cmbFormulaFields.SelectedIndex = 0;
        }

        #region " Control Events "

        /// <summary>
        /// Form Event
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Form Event
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same path as clicking OK, so validation still runs and can keep the
            // dialog open.
            if (e.KeyCode == Keys.Return)
            {
                // Stops Enter from reaching the focused control, such as the grid. The form
                // receives the key first only because KeyPreview is true.
                e.SuppressKeyPress = true;
                cmdOK.PerformClick();
            }
        }

        /// <summary>
        /// Click Event of cmdParse Button
        /// </summary>
        private void cmdParse_Click(object sender, EventArgs e)
        {
            // The tester is reset before anything else, so a warning or a parse error leaves no
            // stale sample rows, no expression and Evaluate disabled.
            dgvfiInputSampleValue.Rows.Clear();
            cmdEvaluate.Enabled = false;
            txtParsedExpression.Text = "";

            if (cmbFormulaFields.SelectedIndex <= 0)
            {
                Msg.ShowWarning("Choose a formula field to parse");
                cmbFormulaFields.Select();
                return;
            }

            // Combo index 0 is the "--Available Fields--" placeholder, so combo index n maps to
            // grid row n-1. This relies on the combo and the grid both being filled from
            // _fftTemplate in the same order.
            string sFieldFormula = dgvfiFormulaFields[1, cmbFormulaFields.SelectedIndex - 1].FormattedValue.ToString().Trim();
            if (string.IsNullOrEmpty(sFieldFormula))
            {
                Msg.ShowWarning("The formula for " + cmbFormulaFields.Text + " is empty\r\n\r\nPlease choose a field which has a formula");
                cmbFormulaFields.Select();
                return;
            }

            try
            {
                // If ParseSymbols throws, the catch shows its message, and Evaluate stays disabled
                // because it is enabled only after a successful parse.
                var lstSymbol = FormulaParser.ParseSymbols(sFieldFormula);
                // Evaluate is enabled even when there are no symbols. The formula is then
                // evaluated exactly as typed.
                cmdEvaluate.Enabled = true;

                int iCount = lstSymbol.Count;
                if (iCount == 0)
                {
                    InitParsedExpressionValues();
                    return;
                }

                // There is one sample row per symbol, in the order ParseSymbols returns them. That
                // row order is also the order in which InitParsedExpressionValues replaces the
                // symbols.
                FormFieldTemplate[] fftnames = new FormFieldTemplate[iCount];

                for (int i = 0; i < iCount; i++)
                {
                    fftnames[i] = new FormFieldTemplate();
                    fftnames[i].FieldLabelText = lstSymbol[i];
                    fftnames[i].DataType = FormFieldTemplate.FieldDataType.Number;
                    // The first part goes through Convert.ToInt32, which drops leading zeros. For
                    // example, "042" and "07" give a default of "42.07".
                    fftnames[i].FieldDataDefaultValue = (Convert.ToInt32(RUtility.GetRandomNumberString(3))).ToString() + "." + RUtility.GetRandomNumberString(2);
                    // Sample values are typed as numbers with a length of 15, which leaves room
                    // for the three-digit and two-decimal random default.
                    fftnames[i].FieldDataLength = 15;
                }

                dgvfiInputSampleValue.CreateTwoColumnForm(fftnames, 50, 40);

                InitParsedExpressionValues();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Click Event of cmdEvaluate Button
        /// </summary>
        private void cmdEvaluate_Click(object sender, EventArgs e)
        {
            // Rebuilds the expression from the current sample grid so the evaluated text matches
            // what is shown.
            InitParsedExpressionValues();
            // The expression is empty when no real field is selected or its formula is blank, and
            // the check below stops there.
            string sExpression = txtParsedExpression.Text;

            if (sExpression.Length == 0)
            {
                Msg.ShowWarning("Parsed expression is empty");
                return;
            }

            try
            {
                Evaluator engine = new Evaluator();
                // Eval returns its result as a string. Any result that fails the IsDouble check is
                // reported with a note that it will be treated as 0.
                string result = engine.Eval(sExpression);

                if (!MyCore.IsDouble(result))
                    Msg.ShowInfo("Result:\r\n" + result + "\r\n\r\nNote: This result will be considered as 0 (zero)");
                else
                    Msg.ShowInfo("Result:\r\n" + result);
            }
            catch (Exception ex)
            {
                Msg.ShowError("Evaluation failed with the following error:\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Click Event of cmdOK Button
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation runs before the write-back, so no template is changed when any
                // formula fails. ValidateFormula shows its own messages.
                if (!ValidateFormula())
                    return;

                for (int i = 0, iCount = dgvfiFormulaFields.RowCount; i < iCount; i++)
                {
                    // Grid row i is written back to _fftTemplate[i], so the rows must stay
                    // one-to-one and in order with the array. The caller's array elements are
                    // changed in place.
                    _fftTemplate[i].FieldDataDefaultValue = dgvfiFormulaFields[1, i].FormattedValue.ToString().Trim();
                }

                // Setting DialogResult to OK tells the caller that the template elements now hold
                // the edited formulas. Cancel leaves them as they were.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Selection change Event of cmbFormulaFields ComboBox
        /// </summary>
        private void cmbFormulaFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parse is enabled only for a real field. Any change of selection discards the sample
            // grid and the expression, so the user must parse again before Evaluate can be used.
            cmdParse.Enabled = cmbFormulaFields.SelectedIndex > 0;
            dgvfiInputSampleValue.Rows.Clear();
            txtParsedExpression.Text = "";
            cmdEvaluate.Enabled = false;
        }

        /// <summary>
        /// Cell begin edit Event of dgvfiFormulaFields DataGridView
        /// </summary>
        private void dgvfiFormulaFields_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // If not Default Value column
            if (e.ColumnIndex != 1)
                return;

            // Resetting the field choice raises SelectedIndexChanged. That clears the sample grid
            // and the parsed expression, so the tester never shows values from a formula that is
            // being edited.
            cmbFormulaFields.SelectedIndex = 0;
        }

        /// <summary>
        /// Requested to leave Event of dgvfiFormulaFields DataGridViewFormInput
        /// </summary>
        private void dgvfiFormulaFields_RequestedToLeave(object sender, DataGridViewCellEventArgs e)
        {
            // When the formula grid asks to hand off focus, focus moves to OK, so a following
            // Enter confirms the dialog.
            cmdOK.Focus();
        }

        /// <summary>
        /// CellEndEdit event of dgvfiInputSampleValue DataGridView
        /// </summary>
        private void dgvfiInputSampleValue_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After each sample edit the expression is rebuilt, so the read-only box always shows
            // the current values in place.
            InitParsedExpressionValues();
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// Fills the TextBoxExtended with best posible result
        /// </summary>
        private void InitParsedExpressionValues()
        {
            // The box is cleared first, so each early return leaves it empty. cmdEvaluate_Click
            // depends on that empty text to refuse evaluation.
            txtParsedExpression.Text = "";

            if (cmbFormulaFields.SelectedIndex <= 0)
                return;

            // Same placeholder offset as in cmdParse_Click: combo index n is grid row n-1.
            string sExpression = dgvfiFormulaFields[1, cmbFormulaFields.SelectedIndex - 1].FormattedValue.ToString().Trim();
            if (string.IsNullOrEmpty(sExpression))
                return;

            // With no sample rows, for example before Parse or for a formula without symbols, the
            // box shows the formula as written.
            if (dgvfiInputSampleValue.RowCount == 0)
            {
                txtParsedExpression.Text = sExpression;
                return;
            }

            int iCount = dgvfiInputSampleValue.RowCount;
            double dValue;
            for (int i = 0; i < iCount; i++)
            {
                double.TryParse(dgvfiInputSampleValue[1, i].FormattedValue.ToString(), out dValue);
                // TryParse leaves dValue at 0 when a sample value does not parse, so such a symbol
                // is evaluated as 0. Symbols are replaced as plain text, in sample grid row order.
                sExpression = sExpression.Replace(dgvfiInputSampleValue[0, i].FormattedValue.ToString(), dValue.ToString());
            }

            // Example: with formula "@RM-(@RM*0.10)" and the sample value 100 for @RM, the box
            // shows "100-(100*0.10)".
            txtParsedExpression.Text = sExpression;
        }

        /// <summary>
        /// Determines whether the given formula is valid.
        /// </summary>
        private bool IsFormulaValid(Evaluator evaluator, string sFormula, out string sErrorMsg)
        {
            try
            {
                // The out parameter is assigned before anything can return or throw. An empty
                // message is what a passing formula reports.
                sErrorMsg = "";

                // An empty formula counts as valid. That field simply has no formula.
                if (sFormula.Length == 0)
                    return true;
                
                // An exception from ParseSymbols is caught below as well, so it makes the formula
                // invalid and supplies the error text.
                var lstSymbol = FormulaParser.ParseSymbols(sFormula);
                foreach (var sSymbol in lstSymbol)
                {
                    // Every symbol is replaced with 100 so the formula can be evaluated for syntax
                    // alone. For example, "@RM-(@RM*0.10)" is checked as "100-(100*0.10)".
                    sFormula = sFormula.Replace(sSymbol, "100");
                }

                // The result is not used. Only whether Eval throws decides validity.
                evaluator.Eval(sFormula);
                return true;
            }
            catch (Exception ex)
            {
                // The exception text is handed back so ValidateFormula can show it next to the
                // failing field's label.
                sErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Validates the formula of fields on a template
        /// </summary>
        private bool ValidateFormula()
        {
            try
            {
                string sFormula, sErrorMsg;
                // One Evaluator is shared by every row's check.
                Evaluator evaluator = new Evaluator();
                List<FormulaTreeNode> lstFormulaNodes = new List<FormulaTreeNode>();

                // Rows are checked in grid order. The first failure returns at once, so rows after
                // it are not checked in that pass.
                for (int i = 0, iCount = dgvfiFormulaFields.RowCount; i < iCount; i++)
                {
                    sFormula = dgvfiFormulaFields[1, i].FormattedValue.ToString().Trim();
                    if (IsFormulaValid(evaluator, sFormula, out sErrorMsg))
                    {
                        // Column 0 holds the field label and its Tag holds the identifier passed
                        // to the node. A null Tag throws here and is reported by the catch below.
                        FormulaTreeNode ftnNode = new FormulaTreeNode(dgvfiFormulaFields[0, i].Tag.ToString(),
                            sFormula, dgvfiFormulaFields[0, i].FormattedValue.ToString());

                        lstFormulaNodes.Add(ftnNode);
                    }
                    else
                    {
                        Msg.ShowWarning("The formula for " + dgvfiFormulaFields[0, i].FormattedValue.ToString() + " is failed to evaluate\r\n\r\nError:\r\n" + sErrorMsg);
                        dgvfiFormulaFields.Select();
                        // Moves the current cell to the formula that failed so the user can
                        // correct it.
                        dgvfiFormulaFields.CurrentCell = dgvfiFormulaFields[1, i];
                        return false;
                    }
                }

                // Every row that passes adds a node, empty formulas included, so the list is empty
                // only when the grid has no rows. The return value of
                // GetNodeFormulaEvaluationSequence is not used. An exception it throws is reported
                // by the catch below and blocks OK.
                if (lstFormulaNodes.Count > 0)
                    FormulaParser.GetNodeFormulaEvaluationSequence(lstFormulaNodes);

                return true;
            }
            catch (Exception ex)
            {
                // Any unexpected error is shown and turned into false, so cmdOK_Click returns and
                // the dialog stays open.
                Msg.ShowError(ex.Message);
                return false;
            }
        }
        #endregion

        #region " Designer Code "

        /// <summary>
        /// Form overrides dispose to clean up the component list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer code never assigns components, so it can be null here. The
                // null-conditional call covers that case.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private PanelExtended panBottom;
        private ButtonExtended cmdOK;
        /// <summary>
        /// cmdCancel has DialogResult set to Cancel and is also the form's CancelButton, so both a
        /// click and Escape close the dialog without writing back.
        /// </summary>
        private ButtonExtended cmdCancel;
        /// <summary>
        /// Top grid, one row per template in array order. Column 0 shows the label and its Tag
        /// holds the node identifier. Column 1 holds the formula text.
        /// </summary>
        private DataGridViewFormInput dgvfiFormulaFields;
        /// <summary>
        /// A fixed reference list of symbol names and formula examples. No code reads its
        /// selection.
        /// </summary>
        private ComboBox cmbFieldVariables;
        private ButtonExtended cmdParse;
        /// <summary>
        /// Index 0 is the placeholder, and index n is template n-1. Its SelectedIndexChanged
        /// handler resets the whole tester.
        /// </summary>
        private ComboBox cmbFormulaFields;
        private Label label2;
        private GroupBox gbFormulaEvaluator;
        private ButtonExtended cmdEvaluate;
        private Label label3;
        /// <summary>
        /// Filled by Parse, with one row per symbol: column 0 is the symbol name and column 1 is
        /// its sample value.
        /// </summary>
        private DataGridViewFormInput dgvfiInputSampleValue;
        /// <summary>
        /// Read-only. It holds the substituted expression that Evaluate passes to the evaluator.
        /// </summary>
        private TextBoxExtended txtParsedExpression;
        private Label label4;
        private Label label1;
        private SplitContainerExtended splitcontainer;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            gbFormulaEvaluator = new GroupBox();
            label1 = new Label();
            txtParsedExpression = new TextBoxExtended();
            label4 = new Label();
            cmdEvaluate = new ButtonExtended();
            label3 = new Label();
            dgvfiInputSampleValue = new DataGridViewFormInput();
            cmdParse = new ButtonExtended();
            cmbFieldVariables = new ComboBox();
            cmbFormulaFields = new ComboBox();
            label2 = new Label();
            panBottom = new PanelExtended();
            cmdOK = new ButtonExtended();
            cmdCancel = new ButtonExtended();
            dgvfiFormulaFields = new DataGridViewFormInput();
            splitcontainer = new SplitContainerExtended();
            gbFormulaEvaluator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvfiInputSampleValue).BeginInit();
            panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvfiFormulaFields).BeginInit();
            splitcontainer.Panel1.SuspendLayout();
            splitcontainer.Panel2.SuspendLayout();
            splitcontainer.SuspendLayout();
            SuspendLayout();
            // 
            // gbFormulaEvaluator
            // 
            gbFormulaEvaluator.BackColor = SystemColors.Control;
            gbFormulaEvaluator.Controls.Add(label1);
            gbFormulaEvaluator.Controls.Add(txtParsedExpression);
            gbFormulaEvaluator.Controls.Add(label4);
            gbFormulaEvaluator.Controls.Add(cmdEvaluate);
            gbFormulaEvaluator.Controls.Add(label3);
            gbFormulaEvaluator.Controls.Add(dgvfiInputSampleValue);
            gbFormulaEvaluator.Controls.Add(cmdParse);
            gbFormulaEvaluator.Controls.Add(cmbFieldVariables);
            gbFormulaEvaluator.Controls.Add(cmbFormulaFields);
            gbFormulaEvaluator.Controls.Add(label2);
            gbFormulaEvaluator.Dock = DockStyle.Fill;
            gbFormulaEvaluator.Location = new System.Drawing.Point(0, 0);
            gbFormulaEvaluator.Name = "gbFormulaEvaluator";
            gbFormulaEvaluator.Size = new System.Drawing.Size(634, 232);
            gbFormulaEvaluator.TabIndex = 0;
            gbFormulaEvaluator.TabStop = false;
            gbFormulaEvaluator.Text = "Test Your Formula";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 13);
            label1.TabIndex = 0;
            label1.Text = "&Help / Example";
            // 
            // txtParsedExpression
            // 
            txtParsedExpression.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right;
            txtParsedExpression.Location = new System.Drawing.Point(101, 205);
            txtParsedExpression.Name = "txtParsedExpression";
            txtParsedExpression.ReadOnly = true;
            txtParsedExpression.Size = new System.Drawing.Size(446, 20);
            txtParsedExpression.TabIndex = 8;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 209);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(94, 13);
            label4.TabIndex = 7;
            label4.Text = "Parsed &Expression";
            // 
            // cmdEvaluate
            // 
            cmdEvaluate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdEvaluate.Enabled = false;
            cmdEvaluate.Location = new System.Drawing.Point(553, 204);
            cmdEvaluate.Name = "cmdEvaluate";
            cmdEvaluate.Size = new System.Drawing.Size(75, 23);
            cmdEvaluate.TabIndex = 9;
            cmdEvaluate.Text = "&Evaluate";
            cmdEvaluate.UseVisualStyleBackColor = true;
            cmdEvaluate.Click += cmdEvaluate_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 78);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(72, 13);
            label3.TabIndex = 5;
            label3.Text = "&Sample Value";
            // 
            // dgvfiInputSampleValue
            // 
            dgvfiInputSampleValue.AllowUserToAddRows = false;
            dgvfiInputSampleValue.AllowUserToDeleteRows = false;
            dgvfiInputSampleValue.AllowUserToResizeRows = false;
            dgvfiInputSampleValue.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            dgvfiInputSampleValue.BackgroundColor = SystemColors.Control;
            dgvfiInputSampleValue.BorderStyle = BorderStyle.Fixed3D;
            dgvfiInputSampleValue.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvfiInputSampleValue.ColumnHeadersVisible = false;
            dgvfiInputSampleValue.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvfiInputSampleValue.GridColor = SystemColors.Control;
            dgvfiInputSampleValue.IsGridValueChanged = false;
            dgvfiInputSampleValue.Location = new System.Drawing.Point(101, 75);
            dgvfiInputSampleValue.MultiSelect = false;
            dgvfiInputSampleValue.Name = "dgvfiInputSampleValue";
            dgvfiInputSampleValue.RowHeadersVisible = false;
            dgvfiInputSampleValue.RowTemplate.DividerHeight = 4;
            dgvfiInputSampleValue.RowTemplate.Height = 26;
            dgvfiInputSampleValue.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvfiInputSampleValue.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            dgvfiInputSampleValue.Size = new System.Drawing.Size(527, 124);
            dgvfiInputSampleValue.TabIndex = 6;
            dgvfiInputSampleValue.CellEndEdit += dgvfiInputSampleValue_CellEndEdit;
            // 
            // cmdParse
            // 
            cmdParse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmdParse.Enabled = false;
            cmdParse.Location = new System.Drawing.Point(553, 45);
            cmdParse.Name = "cmdParse";
            cmdParse.Size = new System.Drawing.Size(75, 23);
            cmdParse.TabIndex = 4;
            cmdParse.Text = "&Parse";
            cmdParse.UseVisualStyleBackColor = true;
            cmdParse.Click += cmdParse_Click;
            // 
            // cmbFieldVariables
            // 
            cmbFieldVariables.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            cmbFieldVariables.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFieldVariables.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbFieldVariables.FormattingEnabled = true;
            cmbFieldVariables.Items.AddRange(new object[] {
            "--Available Field Variables and Formula Example--",
            "@QU  Transaction Quantity",
            "@QT  Third Quantity",
            "@QA  Adjustment Quantity",
            "@CF  Product Unit Conversion Factor",
            "@UF  Transaction Unit Conversion Factor",
            "@RP  Purchase Rate",
            "@RS  Sale Rate",
            "@RM  MRP",
            "@M1  Additional Master Numeric Column 1",
            "@M2  Additional Master Numeric Column 2",
            "@M3  Additional Master Numeric Column 3",
            "@T1  Additional Transaction Numeric Column 1",
            "@T2  Additional Transaction Numeric Column 2",
            "@T3  Additional Transaction Numeric Column 3",
            "@T4  Additional Transaction Numeric Column 4",
            "@T5  Additional Transaction Numeric Column 5",
            "--Formula Example--",
            "100+80-60*40/20 [ = 60]",
            "10+(20/4)-5     [ = 10]",
            "@RM-(@RM*0.10)  [ = 90  when @RM=100]",
            "(@QU*@RP)*0.05  [ = 100 when @QU=100, @RP=20]"});
            cmbFieldVariables.Location = new System.Drawing.Point(101, 15);
            cmbFieldVariables.Name = "cmbFieldVariables";
            cmbFieldVariables.Size = new System.Drawing.Size(527, 24);
            cmbFieldVariables.TabIndex = 1;
            // 
            // cmbFormulaFields
            // 
            cmbFormulaFields.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            cmbFormulaFields.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFormulaFields.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbFormulaFields.FormattingEnabled = true;
            cmbFormulaFields.Location = new System.Drawing.Point(101, 45);
            cmbFormulaFields.Name = "cmbFormulaFields";
            cmbFormulaFields.Size = new System.Drawing.Size(446, 24);
            cmbFormulaFields.TabIndex = 3;
            cmbFormulaFields.SelectedIndexChanged += cmbFormulaFields_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 50);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(89, 13);
            label2.TabIndex = 2;
            label2.Text = "Evaluate &Formula";
            // 
            // panBottom
            // 
            panBottom.BackColor = System.Drawing.Color.Silver;
            panBottom.Controls.Add(cmdOK);
            panBottom.Controls.Add(cmdCancel);
            panBottom.Dock = DockStyle.Bottom;
            panBottom.Location = new System.Drawing.Point(0, 471);
            panBottom.Name = "panBottom";
            panBottom.Size = new System.Drawing.Size(634, 30);
            panBottom.TabIndex = 2;
            // 
            // cmdOK
            // 
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdOK.Location = new System.Drawing.Point(473, 4);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 23);
            cmdOK.TabIndex = 0;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += cmdOK_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(554, 4);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 1;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // dgvfiFormulaFields
            // 
            dgvfiFormulaFields.AllowUserToAddRows = false;
            dgvfiFormulaFields.AllowUserToDeleteRows = false;
            dgvfiFormulaFields.AllowUserToResizeRows = false;
            dgvfiFormulaFields.BackgroundColor = SystemColors.Control;
            dgvfiFormulaFields.BorderStyle = BorderStyle.None;
            dgvfiFormulaFields.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvfiFormulaFields.ColumnHeadersVisible = false;
            dgvfiFormulaFields.Dock = DockStyle.Fill;
            dgvfiFormulaFields.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvfiFormulaFields.GridColor = SystemColors.Control;
            dgvfiFormulaFields.IsGridValueChanged = false;
            dgvfiFormulaFields.Location = new System.Drawing.Point(0, 0);
            dgvfiFormulaFields.MultiSelect = false;
            dgvfiFormulaFields.Name = "dgvfiFormulaFields";
            dgvfiFormulaFields.RowHeadersVisible = false;
            dgvfiFormulaFields.RowTemplate.DividerHeight = 4;
            dgvfiFormulaFields.RowTemplate.Height = 26;
            dgvfiFormulaFields.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvfiFormulaFields.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            dgvfiFormulaFields.Size = new System.Drawing.Size(634, 235);
            dgvfiFormulaFields.TabIndex = 0;
            dgvfiFormulaFields.RequestedToLeave += dgvfiFormulaFields_RequestedToLeave;
            dgvfiFormulaFields.CellBeginEdit += dgvfiFormulaFields_CellBeginEdit;
            // 
            // splitcontainer
            // 
            splitcontainer.Dock = DockStyle.Fill;
            splitcontainer.Location = new System.Drawing.Point(0, 0);
            splitcontainer.Name = "splitcontainer";
            splitcontainer.Orientation = Orientation.Horizontal;
            // 
            // splitcontainer.Panel1
            // 
            splitcontainer.Panel1.Controls.Add(dgvfiFormulaFields);
            // 
            // splitcontainer.Panel2
            // 
            splitcontainer.Panel2.Controls.Add(gbFormulaEvaluator);
            splitcontainer.Size = new System.Drawing.Size(634, 471);
            splitcontainer.SplitterDistance = 235;
            splitcontainer.TabIndex = 0;
            // 
            // FieldFormulaSettingDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(634, 501);
            Controls.Add(splitcontainer);
            Controls.Add(panBottom);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            KeyPreview = true;
            Name = "FieldFormulaSettingDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Field Formula Setting Dialog";
            Load += Form_Load;
            KeyDown += Form_KeyDown;
            gbFormulaEvaluator.ResumeLayout(false);
            gbFormulaEvaluator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvfiInputSampleValue).EndInit();
            panBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvfiFormulaFields).EndInit();
            splitcontainer.Panel1.ResumeLayout(false);
            splitcontainer.Panel2.ResumeLayout(false);
            splitcontainer.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
