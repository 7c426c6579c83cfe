/*
 * A date entry control that pairs an editable text box with a narrow DateTimePicker used only as
 * the calendar button, while the picker holds the actual value and the text box shows it as
 * dd/MM/yyyy. Typed text is committed when the text box loses focus: GetValidDate turns it into a
 * date, the Value setter clamps it to MinDate and MaxDate, and the picker's ValueChanged handler
 * rewrites the text and raises this control's ValueChanged. A date chosen from the calendar goes
 * through that same handler. Whether the button shows depends on both ReadOnly and EnableDropDown,
 * and the control's height is held to the text box height.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// Represents a combination of text and month calendar used for date and time entry.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(DateTimePicker))]
    [DefaultEvent(nameof(KeyDown))]
    [System.Diagnostics.DebuggerNonUserCode()]
    public class DateTimeWriterPicker : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        /// <summary>
        /// The only store of the date; InitializeComponent gives it a one-space custom format so
        /// only its drop-down button is visible.
        /// </summary>
        private DateTimePickerEx dtpDate;

        /// <summary>
        /// Raised from dtpDate_ValueChanged, so calendar picks, the Value setter and committed text
        /// all reach subscribers through the inner picker.
        /// </summary>
        [Category("WELMERIO"), Description("Occurs when value of the control changes")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// Kept apart from dtpDate.Visible because ReadOnly hides the button; when ReadOnly is
        /// cleared, this flag decides whether it comes back.
        /// </summary>
        bool _bolEnableDropDown = true;

        /// <summary>
        /// Initializes a new instance of the DateTimeWriterPicker class.
        /// </summary>
        public DateTimeWriterPicker()
        {
            InitializeComponent();
            // The value is set before the handler is attached at the next lines, so construction
            // never raises ValueChanged; the text line replaces the designer's placeholder text.
            this.dtpDate.Value = DateTime.Today;
            this.txtDate.Text = this.dtpDate.Value.ToString("dd/MM/yyyy");
            this.dtpDate.ValueChanged += new System.EventHandler(dtpDate_ValueChanged);
            // The field is still true here, so the minimum is 82 by 20, the 64-pixel text box plus
            // the 18-pixel picker.
            if (this._bolEnableDropDown)
                this.MinimumSize = new System.Drawing.Size(82, 20);
            else
                this.MinimumSize = new System.Drawing.Size(64, 20);
        }

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get { return base.BackColor; }
            // The inner text box covers the control's surface, so it must get the same color.
            set { base.BackColor = value; this.txtDate.BackColor = value; }
        }

        /// <summary>
        /// Gets or sets the foreground color of the control.
        /// </summary>
        public override System.Drawing.Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; this.txtDate.ForeColor = value; }
        }
        /// <summary>
        /// Gets or sets if drop down calendar is enabled
        /// </summary>
        [Category("WELMERIO"), Description("Get or set if drop down calendar is enabled")]
        [DefaultValue(true)]
        public bool EnableDropDown
        {
            get { return this._bolEnableDropDown; }
            set
            {
                this._bolEnableDropDown = value;
                // ReadOnly wins: the button shows only when the control is editable and the
                // drop-down is enabled.
                if (this.ReadOnly)
                    this.dtpDate.Visible = false;
                else
                    this.dtpDate.Visible = this._bolEnableDropDown;
            }
        }

        /// <summary>
        /// Gets or sets if the ReadOnly of the DateTimeWriterPicker control is enabled
        /// </summary>
        [Category("WELMERIO"), Description("Read only mode of the control")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            // The read-only state lives in the text box itself, with no separate field.
            get { return this.txtDate.ReadOnly; }
            set
            {
                this.txtDate.ReadOnly = value;
                if (value)
                    this.dtpDate.Visible = false;
                else
                    this.dtpDate.Visible = this._bolEnableDropDown;
            }
        }

        /// <summary>
        /// Gets or sets the maximum allowable date which can be selected
        /// </summary>
        [Category("WELMERIO"), Description("The maximum date that can be selected")]
        [DefaultValue(typeof(DateTime), "12/31/9998")]
        public DateTime MaxDate
        {
            get { return this.dtpDate.MaxDate; }
            set
            {
                // Before the picker's maximum is lowered below its current minimum, the minimum is
                // reset to the widest limit. For example, with MinDate 2020-01-01, setting MaxDate
                // 2019-06-01 first moves MinDate to MinimumDateTime.
                if (value < this.MinDate)
                    this.MinDate = DateTimeWriterPicker.MinimumDateTime;
                this.dtpDate.MaxDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum allowable date which can be selected
        /// </summary>
        [Category("WELMERIO"), Description("The minimum date that can be selected")]
        [DefaultValue(typeof(DateTime), "01/01/1753")]
        public DateTime MinDate
        {
            get { return this.dtpDate.MinDate; }
            set
            {
                // An equal value also triggers the reset, so after this the maximum is always
                // above the new minimum before it is assigned.
                if (value >= this.MaxDate)
                    this.MaxDate = DateTimeWriterPicker.MaximumDateTime;
                this.dtpDate.MinDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the date time value assigned to the control. Value is shown in the format dd/mm/yyyy
        /// </summary>
        [Category("WELMERIO"), Description("The get or set the date time value")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DateTime Value
        {
            get { return this.dtpDate.Value; }
            set
            {
                // Out-of-range dates are clamped, not rejected: with MinDate 2020-01-01, assigning
                // 2019-12-31 stores 2020-01-01.
                if (value < MinDate)
                    this.dtpDate.Value = MinDate;
                else if (value > MaxDate)
                    this.dtpDate.Value = MaxDate;
                else
                    this.dtpDate.Value = value;
            }
        }
        /// <summary>
        /// Gets the date time value as the date only value with default time value assigned to the control. Value is in the format dd/mm/yyyy 12:00:00 AM
        /// </summary>
        [Category("WELMERIO"), Description("The get the date only value with default time")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DateTime ValueASDateOnly
        {
            get
            {
                // Drops the time of day that Value keeps from whatever was assigned to the picker.
                return new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day);
            }
        }

        /// <summary>
        /// Gets the minimum date time supported in the control
        /// </summary>
        [Category("WELMERIO"), Description("The minimum date supported in the control")]
        [DefaultValue(typeof(DateTime), "01/01/1753")]
        [Browsable(false)]
        public static DateTime MinimumDateTime { get { return DateTimePicker.MinimumDateTime; } }

        /// <summary>
        /// Gets the Maximum date time supported in the control
        /// </summary>
        [Category("WELMERIO"), Description("The maximum date supported in the control")]
        [DefaultValue(typeof(DateTime), "12/31/9998")]
        [Browsable(false)]
        public static DateTime MaximumDateTime { get { return DateTimePicker.MaximumDateTime; } }

        #region Events
        /// <summary>
        /// Turns typed text into a date and never throws: text it can't read yields today. Partial
        /// input is completed from today's date, so "5" gives the 5th of the current month and
        /// "5/3" gives 5 March of the current year. A year typed after a second separator is read
        /// as the culture reads a two-digit or four-digit year.
        /// </summary>
        private DateTime GetValidDate(string sDateToValidate)
        {
            // Today is the result whenever parsing fails, and any exception caught at the outer
            // catch returns whatever dtmRet holds at that point.
            DateTime dtmRet = System.DateTime.Today;

            try
            {
                // The culture parses the raw text; the separator clean-up below only feeds the
                // manual field checks.
                bool bolToken = System.DateTime.TryParse(sDateToValidate, out dtmRet);
                sDateToValidate = sDateToValidate.Replace(" ", "");
                sDateToValidate = sDateToValidate.Replace('-', '/');
                sDateToValidate = sDateToValidate.Replace('.', '/');
                sDateToValidate = sDateToValidate.Replace('\\', '/');
                int intConvert;
                int iIndex;
                int iLastIndex;
                if (bolToken)
                {
                    //american date time format mm/dd/yyyy
                    iIndex = sDateToValidate.IndexOf('/');
                    // If the culture read the first typed field as the month, day and month are
                    // swapped. Example in a month-first culture: "05/03/2024" parses as 3 May, the
                    // first field 5 is at most 12 and differs from day 3, so the result becomes 5
                    // March. Text that parsed but has no '/' makes Substring throw, and the outer
                    // catch keeps the parsed date.
                    if (dtmRet.Day <= 12 && int.TryParse(sDateToValidate.Substring(0, iIndex), out intConvert) && intConvert != dtmRet.Day && intConvert <= 12)
                    {
                        //interchange
                        try
                        {
                            // A swap that forms an impossible date throws here and is ignored,
                            // keeping the parsed value.
                            dtmRet = new DateTime(dtmRet.Year, dtmRet.Day, dtmRet.Month);
                        }
                        catch { }
                    }
                }
                else
                {
                    //check manually for date time
                    dtmRet = System.DateTime.Today;
                    // Each field the user leaves out keeps today's part.
                    int iDay = dtmRet.Day;
                    int iMonth = dtmRet.Month;
                    int iYear = dtmRet.Year;
                    // Text made only of spaces ends here with today.
                    if (sDateToValidate.Length == 0)
                        return dtmRet;
                    //check day
                    iIndex = sDateToValidate.IndexOf('/');
                    // With no separator, the whole text is the day of the current month; "5" gives
                    // the 5th, and non-numeric text keeps today's day.
                    if (iIndex == -1)
                    {
                        //no day month separator
                        if (!int.TryParse(sDateToValidate, out iDay))
                            iDay = dtmRet.Day;
                        // The range check lets 31 through, so a day past the month's end, such as
                        // 31 in April, throws in the constructor and today is kept.
                        if (iMonth >= 1 && iMonth <= 12 && iDay >= 1 && iDay <= 31)
                        {
                            try
                            {
                                dtmRet = new DateTime(dtmRet.Year, iMonth, iDay);//valid date value
                            }
                            catch { }
                        }
                    }
                    else if (iIndex == 1 || iIndex == 2)
                    {
                        // The day field must be one or two characters; a separator at position 0
                        // or beyond 2 skips this branch and leaves today. A non-numeric day also
                        // returns today, because dtmRet is never rebuilt on that path.
                        if (!int.TryParse(sDateToValidate.Substring(0, iIndex), out iDay))
                            iDay = dtmRet.Day;
                        else
                        {
                            //day is valid
                            //check month
                            iLastIndex = sDateToValidate.IndexOf('/', iIndex + 1);
                            // With one separator only the month is read and the year stays
                            // current; with two, the month field must be one or two characters
                            // long, otherwise the month stays today's.
                            if (iLastIndex == -1)
                            {
                                //no year day month
                                if (!int.TryParse(sDateToValidate.Substring(iIndex + 1), out iMonth))
                                    iMonth = dtmRet.Month;
                            }
                            else if (iLastIndex > iIndex && iLastIndex <= iIndex + 3)
                            {
                                //get the month
                                if (!int.TryParse(sDateToValidate.Substring(iIndex + 1, iLastIndex - iIndex - 1), out iMonth))
                                    iMonth = dtmRet.Month;
                                //get the year
                                if (int.TryParse(sDateToValidate.Substring(iLastIndex + 1), out intConvert))
                                    iYear = System.Globalization.CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(intConvert);
                            }
                            // "31/02/2024" passes this check but the constructor throws, and today
                            // is returned.
                            if (iMonth >= 1 && iMonth <= 12 && iDay >= 1 && iDay <= 31)
                            {
                                try
                                {
                                    //valid date
                                    dtmRet = new DateTime(iYear, iMonth, iDay);//valid date value
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch { }

            return dtmRet;
        }
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The control's height follows the text box when the font size changes it.
            this.Height = txtDate.Height;
        }
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Every requested height is replaced by the text box height, so the control can only
            // be resized horizontally.
            base.SetBoundsCore(x, y, width, txtDate.Height, specified);
        }
        private void DateTimeWriterPicker_Enter(object sender, EventArgs e)
        {
            // Focus entering the control is passed to the text box, with the two day characters
            // selected when a full ten-character date is shown.
            if (this.txtDate.CanFocus)
            {
                this.txtDate.Focus();
                if (!txtDate.ReadOnly && txtDate.TextLength == 10)
                    txtDate.Select(0, 2);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Every change to the picker, including one made by the Value setter or the calendar,
            // rewrites the text in the fixed format.
            this.txtDate.Text = this.dtpDate.Value.ToString("dd/MM/yyyy");
            ValueChanged?.Invoke(this, e);
        }

        private void dtpDate_CloseUp(object sender, EventArgs e)
        {
            // Focus goes back to the text box once the calendar closes.
            this.txtDate.Select();
        }

        private void txtDate_KeyDown(object sender, KeyEventArgs e)
        {
            // Down opens the calendar by selecting the picker and sending Alt+Down; every other
            // key is raised again as this control's KeyDown, its default event.
            if (e.KeyCode == Keys.Down && dtpDate.Visible)
            {
                e.SuppressKeyPress = true;
                dtpDate.Select();
                System.Windows.Forms.SendKeys.Send("%{Down}");
            }
            else
                this.OnKeyDown(e);
        }
        private void txtDate_TextChanged(object sender, EventArgs e)
        {
            // Moves the selection forward as a full date is overwritten. With the day selected in
            // "12/05/2024", typing "0" leaves nine characters, and typing "7" restores ten with
            // the caret at 2, so the month is selected next, and after that the year.
            if (txtDate.Focused && !txtDate.ReadOnly && txtDate.TextLength == 10 && txtDate.SelectionLength <= 0)
            {
                if (txtDate.SelectionStart == 2)
                    txtDate.Select(3, 2);
                else if (txtDate.SelectionStart == 5)
                    txtDate.Select(6, 4);
            }
        }
        private void txtDate_Leave(object sender, EventArgs e)
        {
            var dt = GetValidDate(this.txtDate.Text);
            // Only the date parts are compared, so leaving the box without changing the date keeps
            // the picker's time of day and raises no event.
            if (dt.Day != dtpDate.Value.Day || dt.Month != dtpDate.Value.Month || dt.Year != dtpDate.Value.Year)
                Value = dt;
            // Always rewritten, so short input such as "5/3" is shown in full and a clamped date
            // replaces what was typed.
            txtDate.Text = dtpDate.Value.ToString("dd/MM/yyyy");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls go with the base
            // class.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a one-row, two-column table: the text box fills the percentage column and the
        /// 18-pixel picker sits in the auto-sized column, with TabStop off so Tab skips it.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtDate = new System.Windows.Forms.TextBox();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.dtpDate = new DateTimePickerEx();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // txtDate
            this.txtDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDate.Location = new System.Drawing.Point(0, 0);
            this.txtDate.Margin = new System.Windows.Forms.Padding(0);
            this.txtDate.MaxLength = 10;
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(64, 20);
            this.txtDate.TabIndex = 0;
            this.txtDate.Text = "88/88/8888";
            this.txtDate.TextChanged += new System.EventHandler(this.txtDate_TextChanged);
            this.txtDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDate_KeyDown);
            this.txtDate.Leave += new System.EventHandler(this.txtDate_Leave);
            // tlpMain
            this.tlpMain.AutoSize = true;
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.Controls.Add(this.txtDate, 0, 0);
            this.tlpMain.Controls.Add(this.dtpDate, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(82, 20);
            this.tlpMain.TabIndex = 0;
            // dtpDate
            this.dtpDate.CustomFormat = " ";
            this.dtpDate.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(64, 0);
            this.dtpDate.Margin = new System.Windows.Forms.Padding(0);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(18, 20);
            this.dtpDate.TabIndex = 1;
            this.dtpDate.TabStop = false;
            this.dtpDate.CloseUp += new System.EventHandler(this.dtpDate_CloseUp);
            // DateTimeWriterPicker
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpMain);
            this.Name = "DateTimeWriterPicker";
            this.Size = new System.Drawing.Size(82, 20);
            this.Enter += new System.EventHandler(this.DateTimeWriterPicker_Enter);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// A DateTimePicker with the Selectable control style turned off, used as the calendar button
    /// beside the text box.
    /// </summary>
    internal class DateTimePickerEx : DateTimePicker
    {
        public DateTimePickerEx()
        {
            this.SetStyle(ControlStyles.Selectable, false);
        }
    }
}
