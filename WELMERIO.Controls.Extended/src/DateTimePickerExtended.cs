namespace WELMERIO.Controls.Extended
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    [DebuggerNonUserCode, ToolboxBitmap(typeof(DateTimePicker))]
    public class DateTimePickerExtended : DateTimePicker
    {
        /// <summary>
        /// The picked value with its time of day cut off.
        /// </summary>
        [Browsable(false)]
        public DateTime ValueASDateOnly
        {
            get { return this.Value.Date; }
        }
    }
}
