/*
 * Text box that filters typed characters down to a number and reads its text back as a double
 * through Value. On leaving, it fills an empty box with DefaultValueOnLeaveEmpty or rewrites the
 * number with a fixed count of decimals. The filter uses the current culture's decimal separator
 * and judges each key against the text as it would be once the key replaces the selection.
 */
namespace WELMERIO.Controls.Extended
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Text box that takes only a number: digits, one decimal point when DecimalNumber is set and a
    /// leading minus sign when AllowNegativeValue is set. Value is the number the text holds.
    /// </summary>
    [DebuggerNonUserCode, ToolboxBitmap(typeof(TextBox))]
    public class NumberBox : TextBox
    {
        private bool _bolAllowNegativeValue;
        private bool _bolDecimalNumber = true;
        private int _iDefaultDecimalPlace;
        private string _sDefaultValueOnLeaveEmpty = "0";

        [DefaultValue(false), Description("Allow a minus sign in front of the number")]
        public bool AllowNegativeValue
        {
            get { return this._bolAllowNegativeValue; }
            set { this._bolAllowNegativeValue = value; }
        }

        [DefaultValue(true), Description("Allow a decimal point; false takes whole numbers only")]
        public bool DecimalNumber
        {
            get { return this._bolDecimalNumber; }
            set { this._bolDecimalNumber = value; }
        }

        [DefaultValue(0), Description("Decimal places the number is shown with when focus leaves; 0 keeps the text as typed")]
        public int DefaultDecimalPlace
        {
            get { return this._iDefaultDecimalPlace; }
            // Negative counts are stored as 0, which turns reformatting off.
            set { this._iDefaultDecimalPlace = value < 0 ? 0 : value; }
        }

        [DefaultValue("0"), Description("Text put in the box when focus leaves it empty")]
        public string DefaultValueOnLeaveEmpty
        {
            get { return this._sDefaultValueOnLeaveEmpty; }
            set { this._sDefaultValueOnLeaveEmpty = value; }
        }

        /// <summary>
        /// The number in the text; 0 when the text is empty or not a number.
        /// </summary>
        [Browsable(false)]
        public double Value
        {
            get
            {
                double d;
                // NumberStyles.Number also accepts thousands separators and a trailing sign, so in
                // en-US "1,234.5" reads as 1234.5 and "5-" reads as -5.
                if (double.TryParse(this.Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                {
                    return d;
                }
                return 0;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!char.IsControl(c) && !char.IsDigit(c))
            {
                string sDecimal = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // Removing the selection first lets through a key that replaces a selected
                // separator or minus; with "1.5" and ".5" selected, typing the separator is
                // allowed.
                string sText = this.Text.Remove(this.SelectionStart, this.SelectionLength);
                // The empty branches leave Handled false, so the key reaches the text.
                if (this._bolDecimalNumber && c.ToString() == sDecimal && !sText.Contains(sDecimal))
                {
                }
                else if (this._bolAllowNegativeValue && c == '-' && this.SelectionStart == 0 && !sText.StartsWith("-"))
                {
                }
                else
                {
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (this.Text.Trim().Length == 0)
            {
                this.Text = this._sDefaultValueOnLeaveEmpty;
            }
            else if (this._iDefaultDecimalPlace > 0)
            {
                // With DefaultDecimalPlace 2, "3.456" becomes "3.46"; text that is not a number
                // reads as 0 and becomes "0.00".
                this.Text = this.Value.ToString("F" + this._iDefaultDecimalPlace.ToString());
            }
            base.OnLeave(e);
        }
    }
}
