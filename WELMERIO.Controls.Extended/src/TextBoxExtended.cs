/*
 * A text box that can trim its text when focus leaves it, controlled by TrimTextOnLeave, which
 * starts off.
 */
namespace WELMERIO.Controls.Extended
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    [DebuggerNonUserCode, ToolboxBitmap(typeof(TextBox))]
    public class TextBoxExtended : TextBox
    {
        private bool _bolTrimTextOnLeave;

        [DefaultValue(false), Description("Remove leading and trailing spaces from the text when focus leaves")]
        public bool TrimTextOnLeave
        {
            get { return this._bolTrimTextOnLeave; }
            set { this._bolTrimTextOnLeave = value; }
        }

        protected override void OnLeave(EventArgs e)
        {
            // Text is assigned only when trimming changes it, so an already trimmed value raises
            // no TextChanged. Trim removes all leading and trailing white space, not just spaces.
            // The trim runs before base.OnLeave, so Leave handlers see the trimmed text.
            if (this._bolTrimTextOnLeave && this.Text != this.Text.Trim())
            {
                this.Text = this.Text.Trim();
            }
            base.OnLeave(e);
        }
    }
}
