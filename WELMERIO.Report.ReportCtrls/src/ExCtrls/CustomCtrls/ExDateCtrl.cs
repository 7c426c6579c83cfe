/*
 * Wraps a caption label and a DateTimePicker shown as dd/MM/yyyy into one selection-screen row.
 * MinDateValue and MaxDateValue keep the limits exactly as given. The picker receives those limits
 * only after they are pulled into the range it supports. DateValue is clamped to the picker's
 * current limits, so an out-of-range date is moved to the nearest limit instead of being rejected.
 * XmlDefination fills the caption, the info text and the starting date from one XML element.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// A date choice of a selection screen: caption and date picker, kept within MinDateValue and
    /// MaxDateValue. Definition: &lt;DateCtrl Name="From" Text="From" InfoText=".." Value="dd/MM/yyyy"/&gt;.
    /// </summary>
    public class ExDateCtrl : UserControl
    {
        private readonly Label _lblText = new Label { Dock = DockStyle.Left, Width = 150, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly DateTimePicker _dtp = new DateTimePicker { Dock = DockStyle.Left, Width = 130, Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy" };
        private DateTime _minDate = DateTime.MinValue;
        private DateTime _maxDate = DateTime.MaxValue;

        public event EventHandler ValueChanged;
        public event KeyEventHandler CtrlKeyDown;

        public ExDateCtrl()
        {
            Height = 26;
            Controls.Add(_dtp);
            // Added after the picker so it docks first and takes the left edge, leaving the picker
            // to its right.
            Controls.Add(_lblText);
            _dtp.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            _dtp.KeyDown += (s, e) => CtrlKeyDown?.Invoke(this, e);
        }

        public string LabelText
        {
            get { return _lblText.Text; }
            set { _lblText.Text = value; }
        }

        public string InfoText { get; set; }

        public DateTime DateValue
        {
            // Drops the time of day, so callers always get midnight of the chosen day.
            get { return _dtp.Value.Date; }
            set { _dtp.Value = Clamp(value, _dtp.MinDate, _dtp.MaxDate); }
        }

        public DateTime MinDateValue
        {
            get { return _minDate; }
            set
            {
                // The getter returns this raw value, so the default DateTime.MinValue is reported
                // even though the picker holds its own lowest supported date.
                _minDate = value;
                _dtp.MinDate = Clamp(value, DateTimePicker.MinimumDateTime, DateTimePicker.MaximumDateTime);
            }
        }

        public DateTime MaxDateValue
        {
            get { return _maxDate; }
            set
            {
                _maxDate = value;
                _dtp.MaxDate = Clamp(value, DateTimePicker.MinimumDateTime, DateTimePicker.MaximumDateTime);
            }
        }

        /// <summary>
        /// "Enable" or "Disable", as the rules of a selection screen set it.
        /// </summary>
        public string State
        {
            get { return Enabled ? "Enable" : "Disable"; }
            set { Enabled = value != "Disable"; }
        }

        public string XmlDefination
        {
            set
            {
                var node = ExCtrlXml.Load(value);
                ExCtrlXml.ApplyCommon(this, node);
                LabelText = ExCtrlXml.Attr(node, "Text", Name);
                InfoText = ExCtrlXml.Attr(node, "InfoText", string.Empty);
                DateTime date;
                // Day comes first, so 05/03 reads as the fifth of March; a missing or malformed
                // Value leaves the current date as it is.
                if (DateTime.TryParseExact(ExCtrlXml.Attr(node, "Value", string.Empty), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    DateValue = date;
                }
            }
        }

        private static DateTime Clamp(DateTime value, DateTime min, DateTime max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }
}
