/*
 * Collects a first batch value, a count and a series type, shows a ten-line sample of the
 * resulting names, and on OK splits the choice into a text portion, separator, starting number and
 * count that the caller reads through the Result properties. The caller constructs the dialog with
 * a theme and calls SetBatchGenerateParam before showing it. Load resets the results to defaults,
 * and Shown selects the first series type, which refreshes the preview. Preview and OK share the
 * same case numbering and the same SplitTextNumeric rules, so a change to one series type must be
 * made in both switches.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Extended;

using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Forms.Transaction {
// *****************************************************************
public class GenerateBatchSeriesDialog : FormExtended {
    // ***************************************************************
    private System.ComponentModel.IContainer components;

    PanelExtended pbLogo;
    PanelExtended picHeader;
    Label lblUnitHead;
    Label lblProdHead;
    Label lblUnitValue;
    Label lblProdValue;
    TableLayoutPanelExtended tlpBase;
    PanelExtended panButtom;
    ButtonExtended cmdCancel;
    Label label1;
    Label label2;
    Label label3;
    Label label4;
    Label label5;
    Label label6;
    Label label7;
    Label label8;
    ButtonExtended cmdOK;
    PreferenceChangeNotifier preferenceChangeNotifier;
    PanelExtended panel2;
    Label label10;
    Label label9;
    /// <summary>
    /// Item order in the designer list fixes the index that both switch statements test: 0 splits
    /// the existing value, and 1 to 5 append a number with no separator, a space, "-", "/" or "#".
    /// </summary>
    ComboBoxExtended cmbBatchGenSeries;
    NumberBox numBatchGenQty;
    Label lblPreview;
    TextBoxExtended txtFirstBatchValue;
    Label lblFirstBatch;

    /// <summary>
    /// Kept so SetPreferenceStyle can reapply the same colours whenever the preference notifier
    /// raises ThemeChanged.
    /// </summary>
    IDocumentTheme _theme;
    /// <summary>
    /// Result state: Form_Load fills in defaults, cmdOK_Click overwrites it, and the Result
    /// properties expose it.
    /// </summary>
    string _sTextPortion;
    string _sSeparator;
    long _iFirstSeriesNo;
    int _iSeriesCount;

    #region constructors
    /// <summary>
    /// InitializeComponent must run first, because the label text and SetPreferenceStyle both touch
    /// controls that it creates.
    /// </summary>
    public GenerateBatchSeriesDialog(IDocumentTheme theme) {
        InitializeComponent();
        _theme = theme;
        lblFirstBatch.Text = string.Format("First {0} Value", CachedCompanySetting.Default.BatchNameColumnLabel);
        this.SetPreferenceStyle();
    }
    #endregion

    #region form event handlers
    /// <summary>
    /// Load runs before the form appears, so a cancelled dialog still reports an empty text, an
    /// empty separator, a start of 1 and a count of 1.
    /// </summary>
    private void Form_Load(object sender, EventArgs e) {
        _sTextPortion = "";
        _sSeparator = "";
        _iFirstSeriesNo = 1L;
        _iSeriesCount = 1;
    }

    /// <summary>
    /// The combo box starts at index -1, so setting 0 raises SelectedIndexChanged and redraws the
    /// preview for the first series type before focus moves to the quantity box.
    /// </summary>
    private void Form_Shown(object sender, EventArgs e) {
        this.cmbBatchGenSeries.SelectedIndex = 0;
        this.numBatchGenQty.Select();
    }

    /// <summary>
    /// KeyPreview is on, so the form sees these keys before any control. Escape closes without
    /// setting DialogResult. F11 goes through cmdOK so that the same validation runs.
    /// </summary>
    private void Form_KeyDown(object sender, KeyEventArgs e) {
        switch(e.KeyCode) {
            case Keys.Escape:
                e.SuppressKeyPress = true;
                this.Close();
                return;
            case Keys.F11:
                e.SuppressKeyPress = true;
                this.cmdOK.PerformClick();
                return;
        }
    }

    private void Form_FormClosing(object sender, FormClosingEventArgs e) {
    }
    #endregion

    /// <summary>
    /// The first value is trimmed and passed through MyCore.SubString with 95, the text box's
    /// MaxLength. Called before Shown, the combo box has no selection yet, so the preview shows
    /// only its header until Shown picks index 0.
    /// </summary>
    public void SetBatchGenerateParam(string sFirstBatchValue, string sProductName, string sUnitName) {
        this.lblProdValue.Text = sProductName;
        this.lblUnitValue.Text = sUnitName;

        this.numBatchGenQty.Text = "1";
        this.txtFirstBatchValue.Text = MyCore.SubString(sFirstBatchValue.Trim(), 95);

        this.UpdatePreviewOnParamChange();
    }

    /// <summary>
    /// Always writes ten sample lines, whatever the requested count. It runs from
    /// SetBatchGenerateParam, when the text box is left and when the series type changes, but not
    /// when the quantity changes.
    /// </summary>
    private void UpdatePreviewOnParamChange() {
        string sFirstBatch = this.txtFirstBatchValue.Text.Trim();
        int seriesTypeSel = this.cmbBatchGenSeries.SelectedIndex;

        StringBuilder sbPreview = new StringBuilder("Series Preview\r\n-----------------------------\r\n");

        switch(seriesTypeSel) {
            case 0://Series form Existing Value
                string[] separatedMax = this.SplitTextNumeric(sFirstBatch);

                // An empty numeric part means the trailing digits ran to 19 or more characters.
                // Example: "LOT0098" splits into "LOT" and "0098", and Convert.ToInt64 drops the
                // leading zeros, so the preview shows LOT98 through LOT107.
                if(separatedMax[1].Length!=0) {
                    for(int i = 0; i < 10; i++) {
                        sbPreview.Append(separatedMax[0]);
                        sbPreview.AppendLine((Convert.ToInt64(separatedMax[1]) + i).ToString());
                    }
                } else {
                    sbPreview.AppendLine("Numeric Portion is too long to generate series!");
                }
                break;

            case 1://Append Series without Separator
                // The whole value is kept and 1 to 10 are appended. For example, "LOT" with the
                // "-" type gives LOT-1 through LOT-10.
                for(int i = 1; i < 11; i++) {
                    sbPreview.Append(sFirstBatch);
                    sbPreview.AppendLine(i.ToString());
                }
                break;
            case 2://Append Series with Space Separator
                for(int i = 1; i < 11; i++) {
                    sbPreview.Append(sFirstBatch);
                    sbPreview.Append(" ");
                    sbPreview.AppendLine(i.ToString());
                }
                break;
            case 3://Append Series with - Separator
                for(int i = 1; i < 11; i++) {
                    sbPreview.Append(sFirstBatch);
                    sbPreview.Append("-");
                    sbPreview.AppendLine(i.ToString());
                }
                break;
            case 4://Append Series with / Separator
                for(int i = 1; i < 11; i++) {
                    sbPreview.Append(sFirstBatch);
                    sbPreview.Append("/");
                    sbPreview.AppendLine(i.ToString());
                }
                break;
            case 5://Append Series with # Separator
                for(int i = 1; i < 11; i++) {
                    sbPreview.Append(sFirstBatch);
                    sbPreview.Append("#");
                    sbPreview.AppendLine(i.ToString());
                }
                break;
        }

        this.lblPreview.Text = sbPreview.ToString();
    }
    
    /// <summary>
    /// Returns {text, numeric}, where the numeric part has fewer than 19 characters so that it fits
    /// a long. Empty input gives {"", "1"}. Input that MyCore.IsLong accepts and that is under 19
    /// characters gives {"", input}. Otherwise the trailing run of digits is split off.
    /// </summary>
    private string[] SplitTextNumeric(string sSource) {
        int iLength = sSource.Length;
        string sTextPart, sNumericPart;
        sTextPart = "";
        sNumericPart = "";

        if(iLength == 0) {
            sNumericPart = "1";
            return new string[] { sTextPart, sNumericPart };
        }
        if(iLength < 19 && MyCore.IsLong(sSource)) {
            sNumericPart = sSource;
            return new string[] { sTextPart, sNumericPart };
        }

        char[] source = sSource.ToCharArray();

        // The backward scan stops at the last non-digit. Example: "AB12C345" stops at index 4, so
        // iFirstDigit is 5 and the result is {"AB12C", "345"}.
        int iFirstDigit = iLength;
        for(int i = iLength - 1; i >= 0; i--) {
            if(source[i] < '0' || source[i] > '9') {
                iFirstDigit = i + 1;
                break;
            }
        }
        // iFirstDigit equals iLength both when the last character is not a digit and when every
        // character is a digit. A string of 19 or more digits therefore becomes the text portion,
        // with numbering from 1.
        if(iFirstDigit < iLength) {
            string sPart = sSource.Substring(iFirstDigit);
            // A trailing run of 19 or more digits leaves both parts empty, and both callers read
            // that as too long to number.
            if(sPart.Length < 19) {
                sNumericPart = sPart;
                sTextPart = sSource.Substring(0, iFirstDigit);
            }
        } else {
            sTextPart = sSource;
            sNumericPart = "1";
        }

        return new string[] { sTextPart, sNumericPart };
    }

    #region Set PreferenceStyle
    /// <summary>
    /// Applies the preference font and the theme colours. The constructor calls it, and so does
    /// every ThemeChanged event.
    /// </summary>
    private void SetPreferenceStyle() {
        Font font = PreferenceSetting.Default.DefaultFont;
        this.Font = font;

        this.BackColor = _theme.GridBack;
        tlpBase.BackColor = _theme.DocTopLevelBack;
        tlpBase.ForeColor = _theme.DocTopLevelFore;

        this.numBatchGenQty.BackColor = _theme.DocTopLevelControlBack;
        this.txtFirstBatchValue.BackColor = _theme.DocTopLevelControlBack;
        this.cmbBatchGenSeries.BackColor = _theme.DocTopLevelControlBack;

        this.panButtom.BackColor = _theme.SavePanBack;
        this.cmdOK.ForeColor = _theme.SavePanCommandButtonFore;
        this.cmdCancel.ForeColor = _theme.SavePanCommandButtonFore;
    }
    #endregion Set PreferenceStyle

    /// <summary>
    /// These properties are meaningful only after the dialog has closed with DialogResult.OK.
    /// </summary>
    public string ResultTextPortion {
        get { return _sTextPortion; }
    }
    public string ResultSeparator {
        get { return _sSeparator; }
    }
    public long ResultFirstSeriesNo {
        get { return _iFirstSeriesNo; }
    }
    public int ResultSeriesCount {
        get { return _iSeriesCount; }
    }

    #region control event handlers
    private void cmdOK_Click(object sender, EventArgs e) {
        string sFirstBatch = this.txtFirstBatchValue.Text.Trim();
        if(sFirstBatch.Length == 0) {
            Msg.ShowWarning(string.Format("Please enter first {0} value", CachedCompanySetting.Default.BatchNameColumnLabel));
            this.txtFirstBatchValue.Select();
            return;
        }

        // TryParse writes straight into the result field, so the count is stored while it is being
        // validated.
        if(this.numBatchGenQty.Text.Length == 0 || !Int32.TryParse(this.numBatchGenQty.Text,out _iSeriesCount) || _iSeriesCount < 1) {
            Msg.ShowWarning(string.Format("Please enter valid value for number of {0} to create", CachedCompanySetting.Default.BatchNameColumnLabel));
            this.numBatchGenQty.Select();
            return;
        }

        int seriesTypeSel = this.cmbBatchGenSeries.SelectedIndex;

        switch(seriesTypeSel) {
            case 0://Series form Existing Value
                // The number follows the text directly, so the separator is empty and the count
                // starts from the existing digits: "LOT0098" stores "LOT" and 98.
                string[] separatedMax = this.SplitTextNumeric(sFirstBatch);

                if(separatedMax[1].Length != 0) {
                    _sTextPortion = separatedMax[0];
                    _sSeparator = "";
                    _iFirstSeriesNo = Convert.ToInt64(separatedMax[1]);
                } else {
                    // The dialog stays open here, so the user can edit the value or choose another
                    // series type.
                    Msg.ShowWarning(string.Format("Numeric Portion is too long to generate series!\r\n\r\nPlease review the first {0} value or use different series type",
                    CachedCompanySetting.Default.BatchNameColumnLabel));
                    return;
                }
                break;
            case 1://Append Series without Separator
                // The appending types keep the whole trimmed value as text and always start
                // numbering at 1.
                _sTextPortion = sFirstBatch;
                _sSeparator = "";
                _iFirstSeriesNo = 1L;
                break;
            case 2://Append Series with Space Separator
                _sTextPortion = sFirstBatch;
                _sSeparator = " ";
                _iFirstSeriesNo = 1L;
                break;
            case 3://Append Series with - Separator
                _sTextPortion = sFirstBatch;
                _sSeparator = "-";
                _iFirstSeriesNo = 1L;
                break;
            case 4://Append Series with / Separator
                _sTextPortion = sFirstBatch;
                _sSeparator = "/";
                _iFirstSeriesNo = 1L;
                break;
            case 5://Append Series with # Separator
                _sTextPortion = sFirstBatch;
                _sSeparator = "#";
                _iFirstSeriesNo = 1L;
                break;
        }

        // This is the only path that sets DialogResult.OK, so callers can tell accepted results
        // from cancelled ones.
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void cmdCancel_Click(object sender, EventArgs e) {
        this.Close();
    }

    /// <summary>
    /// Wired to ThemeChanged in the designer, despite its name.
    /// </summary>
    private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e) {
        this.SetPreferenceStyle();
    }
    #endregion

    /// <summary>
    /// Shared by the text box's Leave event and the combo box's SelectedIndexChanged event.
    /// </summary>
    private void updatePreview_OnParamChange(object sender, EventArgs e) {
        this.UpdatePreviewOnParamChange();
    }

    /// <summary>
    /// Return moves focus from quantity to first value, then to series type, then to OK. The key is
    /// suppressed so that it is not passed on.
    /// </summary>
    private void numBatchGenQty_KeyDown(object sender, KeyEventArgs e) {
        if(e.KeyCode == Keys.Return) {
            e.SuppressKeyPress = true;
            this.txtFirstBatchValue.Select();
        }
    }
    private void txtFirstBatchValue_KeyDown(object sender, KeyEventArgs e) {
        if(e.KeyCode == Keys.Return) {
            e.SuppressKeyPress = true;
            this.cmbBatchGenSeries.Select();
        }
    }
    private void cmbBatchGenSeries_KeyDown(object sender, KeyEventArgs e) {
        if(e.KeyCode == Keys.Return) {
            e.SuppressKeyPress = true;
            this.cmdOK.Focus();
        }
    }

    /// <summary>
    /// components owns the container-created panels and the preference notifier, so disposing it
    /// releases them with the form.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if(disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region designer layout
    /// <summary>
    /// Layout: a two-column table, with the input panel in a fixed 226-pixel left column and the
    /// preview label filling the right column. The button panel spans both columns in the bottom
    /// row, under a docked header that shows the product and unit.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        this.pbLogo = new PanelExtended(this.components);
        this.picHeader = new PanelExtended(this.components);
        this.lblUnitHead = new Label();
        this.lblProdHead = new Label();
        this.lblUnitValue = new Label();
        this.lblProdValue = new Label();
        this.tlpBase = new TableLayoutPanelExtended(this.components);
        this.panButtom = new PanelExtended(this.components);
        this.cmdCancel = new ButtonExtended();
        this.cmdOK = new ButtonExtended();
        this.panel2 = new PanelExtended(this.components);
        this.txtFirstBatchValue = new TextBoxExtended();
        this.lblFirstBatch = new Label();
        this.cmbBatchGenSeries = new ComboBoxExtended();
        this.numBatchGenQty = new NumberBox();
        this.label10 = new Label();
        this.label9 = new Label();
        this.lblPreview = new Label();
        this.label1 = new Label();
        this.label2 = new Label();
        this.label3 = new Label();
        this.label4 = new Label();
        this.label5 = new Label();
        this.label6 = new Label();
        this.label7 = new Label();
        this.label8 = new Label();
        this.preferenceChangeNotifier = new PreferenceChangeNotifier(this.components);
        this.picHeader.SuspendLayout();
        this.tlpBase.SuspendLayout();
        this.panButtom.SuspendLayout();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // pbLogo
        // 
        this.pbLogo.BackColor = Color.Transparent;
        this.pbLogo.BackgroundImage = Properties.Resources.Product32;
        this.pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
        this.pbLogo.Dock = DockStyle.Right;
        this.pbLogo.Location = new Point(434, 3);
        this.pbLogo.Name = "pbLogo";
        this.pbLogo.Size = new Size(32, 32);
        this.pbLogo.TabIndex = 35;
        // 
        // picHeader
        // 
        this.picHeader.BackgroundImage = Properties.Resources.DialogHeader;
        this.picHeader.BackgroundImageLayout = ImageLayout.Stretch;
        this.picHeader.Controls.Add(this.lblUnitHead);
        this.picHeader.Controls.Add(this.pbLogo);
        this.picHeader.Controls.Add(this.lblProdHead);
        this.picHeader.Controls.Add(this.lblUnitValue);
        this.picHeader.Controls.Add(this.lblProdValue);
        this.picHeader.Dock = DockStyle.Top;
        this.picHeader.Location = new Point(0, 0);
        this.picHeader.Margin = new Padding(0);
        this.picHeader.Name = "picHeader";
        this.picHeader.Padding = new Padding(3);
        this.picHeader.Size = new Size(469, 38);
        this.picHeader.TabIndex = 34;
        // 
        // lblUnitHead
        // 
        this.lblUnitHead.AutoSize = true;
        this.lblUnitHead.BackColor = Color.Transparent;
        this.lblUnitHead.ForeColor = Color.FloralWhite;
        this.lblUnitHead.Location = new Point(7, 18);
        this.lblUnitHead.Name = "lblUnitHead";
        this.lblUnitHead.Size = new Size(26, 13);
        this.lblUnitHead.TabIndex = 3;
        this.lblUnitHead.Text = "Unit";
        // 
        // lblProdHead
        // 
        this.lblProdHead.AutoSize = true;
        this.lblProdHead.BackColor = Color.Transparent;
        this.lblProdHead.ForeColor = Color.FloralWhite;
        this.lblProdHead.Location = new Point(7, 3);
        this.lblProdHead.Name = "lblProdHead";
        this.lblProdHead.Size = new Size(44, 13);
        this.lblProdHead.TabIndex = 1;
        this.lblProdHead.Text = "Product";
        // 
        // lblUnitValue
        // 
        this.lblUnitValue.AutoSize = true;
        this.lblUnitValue.BackColor = Color.Transparent;
        this.lblUnitValue.ForeColor = Color.Gold;
        this.lblUnitValue.Location = new Point(55, 18);
        this.lblUnitValue.Name = "lblUnitValue";
        this.lblUnitValue.Size = new Size(66, 13);
        this.lblUnitValue.TabIndex = 4;
        this.lblUnitValue.Text = "Unit Name...";
        // 
        // lblProdValue
        // 
        this.lblProdValue.AutoSize = true;
        this.lblProdValue.BackColor = Color.Transparent;
        this.lblProdValue.ForeColor = Color.Gold;
        this.lblProdValue.Location = new Point(55, 3);
        this.lblProdValue.Name = "lblProdValue";
        this.lblProdValue.Size = new Size(84, 13);
        this.lblProdValue.TabIndex = 2;
        this.lblProdValue.Text = "Product Name...";
        // 
        // tlpBase
        // 
        this.tlpBase.ColumnCount = 2;
        this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 226F));
        this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tlpBase.Controls.Add(this.panButtom, 0, 1);
        this.tlpBase.Controls.Add(this.panel2, 0, 0);
        this.tlpBase.Controls.Add(this.lblPreview, 1, 0);
        this.tlpBase.Dock = DockStyle.Fill;
        this.tlpBase.Location = new Point(0, 38);
        this.tlpBase.Name = "tlpBase";
        this.tlpBase.RowCount = 2;
        this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tlpBase.RowStyles.Add(new RowStyle());
        this.tlpBase.Size = new Size(469, 227);
        this.tlpBase.TabIndex = 0;
        // 
        // panButtom
        // 
        this.panButtom.BackColor = Color.Silver;
        this.tlpBase.SetColumnSpan(this.panButtom, 2);
        this.panButtom.Controls.Add(this.cmdCancel);
        this.panButtom.Controls.Add(this.cmdOK);
        this.panButtom.Dock = DockStyle.Fill;
        this.panButtom.Location = new Point(3, 194);
        this.panButtom.Name = "panButtom";
        this.panButtom.Size = new Size(463, 30);
        this.panButtom.TabIndex = 2;
        // 
        // cmdCancel
        // 
        this.cmdCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.cmdCancel.Location = new Point(380, 3);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new Size(74, 24);
        this.cmdCancel.TabIndex = 1;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
        // 
        // cmdOK
        // 
        this.cmdOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.cmdOK.Image = Properties.Resources.OK16;
        this.cmdOK.Location = new Point(290, 3);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new Size(84, 24);
        this.cmdOK.TabIndex = 0;
        this.cmdOK.Text = "&OK   [F11]";
        this.cmdOK.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.cmdOK.UseVisualStyleBackColor = true;
        this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.txtFirstBatchValue);
        this.panel2.Controls.Add(this.lblFirstBatch);
        this.panel2.Controls.Add(this.cmbBatchGenSeries);
        this.panel2.Controls.Add(this.numBatchGenQty);
        this.panel2.Controls.Add(this.label10);
        this.panel2.Controls.Add(this.label9);
        this.panel2.Dock = DockStyle.Fill;
        this.panel2.Location = new Point(3, 3);
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(220, 185);
        this.panel2.TabIndex = 0;
        // 
        // txtFirstBatchValue
        // 
        this.txtFirstBatchValue.Location = new Point(4, 65);
        this.txtFirstBatchValue.MaxLength = 95;
        this.txtFirstBatchValue.Name = "txtFirstBatchValue";
        this.txtFirstBatchValue.Size = new Size(209, 20);
        this.txtFirstBatchValue.TabIndex = 3;
        this.txtFirstBatchValue.KeyDown += new KeyEventHandler(this.txtFirstBatchValue_KeyDown);
        this.txtFirstBatchValue.Leave += new EventHandler(this.updatePreview_OnParamChange);
        // 
        // lblFirstBatch
        // 
        this.lblFirstBatch.AutoSize = true;
        this.lblFirstBatch.Location = new Point(4, 47);
        this.lblFirstBatch.Name = "lblFirstBatch";
        this.lblFirstBatch.Size = new Size(87, 13);
        this.lblFirstBatch.TabIndex = 2;
        this.lblFirstBatch.Text = "First Batch Value";
        // 
        // cmbBatchGenSeries
        // 
        this.cmbBatchGenSeries.DrawMode = DrawMode.OwnerDrawFixed;
        this.cmbBatchGenSeries.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbBatchGenSeries.FormattingEnabled = true;
        this.cmbBatchGenSeries.Items.AddRange(new object[] {
            "Series form Existing Value",
            "Append Series without Separator",
            "Append Series with Space Separator",
            "Append Series with - Separator",
            "Append Series with / Separator",
            "Append Series with # Separator"});
        this.cmbBatchGenSeries.Location = new Point(4, 108);
        this.cmbBatchGenSeries.Name = "cmbBatchGenSeries";
        this.cmbBatchGenSeries.Size = new Size(213, 21);
        this.cmbBatchGenSeries.TabIndex = 5;
        this.cmbBatchGenSeries.SelectedIndexChanged += new EventHandler(this.updatePreview_OnParamChange);
        this.cmbBatchGenSeries.KeyDown += new KeyEventHandler(this.cmbBatchGenSeries_KeyDown);
        // 
        // numBatchGenQty
        // 
        this.numBatchGenQty.DecimalNumber = false;
        this.numBatchGenQty.DefaultValueOnLeaveEmpty = "1";
        this.numBatchGenQty.Location = new Point(4, 22);
        this.numBatchGenQty.MaxLength = 4;
        this.numBatchGenQty.Name = "numBatchGenQty";
        this.numBatchGenQty.Size = new Size(67, 20);
        this.numBatchGenQty.TabIndex = 1;
        this.numBatchGenQty.Text = "1";
        this.numBatchGenQty.TextAlign = HorizontalAlignment.Right;
        this.numBatchGenQty.KeyDown += new KeyEventHandler(this.numBatchGenQty_KeyDown);
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new Point(4, 90);
        this.label10.Name = "label10";
        this.label10.Size = new Size(63, 13);
        this.label10.TabIndex = 4;
        this.label10.Text = "Series Type";
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new Point(4, 4);
        this.label9.Name = "label9";
        this.label9.Size = new Size(67, 13);
        this.label9.TabIndex = 0;
        this.label9.Text = "No. of Batch";
        // 
        // lblPreview
        // 
        this.lblPreview.AutoSize = true;
        this.lblPreview.Dock = DockStyle.Fill;
        this.lblPreview.Location = new Point(229, 0);
        this.lblPreview.Name = "lblPreview";
        this.lblPreview.Padding = new Padding(0, 3, 0, 3);
        this.lblPreview.Size = new Size(237, 191);
        this.lblPreview.TabIndex = 1;
        this.lblPreview.Text = "Series Preview\r\n-----------------------------";
        // 
        // label1
        // 
        this.label1.Location = new Point(0, 0);
        this.label1.Name = "label1";
        this.label1.Size = new Size(100, 23);
        this.label1.TabIndex = 0;
        this.label1.Text = "label1";
        // 
        // label2
        // 
        this.label2.Location = new Point(0, 0);
        this.label2.Name = "label2";
        this.label2.Size = new Size(100, 23);
        this.label2.TabIndex = 0;
        this.label2.Text = "label2";
        // 
        // label3
        // 
        this.label3.BackColor = SystemColors.ControlDarkDark;
        this.label3.Location = new Point(0, 0);
        this.label3.Name = "label3";
        this.label3.Size = new Size(100, 23);
        this.label3.TabIndex = 0;
        this.label3.Text = "label3";
        // 
        // label4
        // 
        this.label4.Location = new Point(0, 0);
        this.label4.Name = "label4";
        this.label4.Size = new Size(100, 23);
        this.label4.TabIndex = 0;
        this.label4.Text = "label4";
        // 
        // label5
        // 
        this.label5.Location = new Point(0, 0);
        this.label5.Name = "label5";
        this.label5.Size = new Size(100, 23);
        this.label5.TabIndex = 0;
        this.label5.Text = "label5";
        // 
        // label6
        // 
        this.label6.Location = new Point(0, 0);
        this.label6.Name = "label6";
        this.label6.Size = new Size(100, 23);
        this.label6.TabIndex = 0;
        this.label6.Text = "label6";
        // 
        // label7
        // 
        this.label7.Location = new Point(0, 0);
        this.label7.Name = "label7";
        this.label7.Size = new Size(100, 23);
        this.label7.TabIndex = 0;
        this.label7.Text = "label7";
        // 
        // label8
        // 
        this.label8.Location = new Point(0, 0);
        this.label8.Name = "label8";
        this.label8.Size = new Size(100, 23);
        this.label8.TabIndex = 0;
        this.label8.Text = "label8";
        // 
        // preferenceChangeNotifier
        // 
        this.preferenceChangeNotifier.ThemeChanged += new EventHandler(this.preferenceChangeNotifier_FontChanged);
        // 
        // GenerateBatchSeriesDialog
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(469, 265);
        this.Controls.Add(this.tlpBase);
        this.Controls.Add(this.picHeader);
        this.DoubleBuffered = true;
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "GenerateBatchSeriesDialog";
        this.StartPosition = FormStartPosition.Manual;
        this.Text = "Generate Batch Series";
        this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
        this.Load += new EventHandler(this.Form_Load);
        this.Shown += new EventHandler(this.Form_Shown);
        this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
        this.picHeader.ResumeLayout(false);
        this.picHeader.PerformLayout();
        this.tlpBase.ResumeLayout(false);
        this.tlpBase.PerformLayout();
        this.panButtom.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion
}
// *****************************************************************
}
