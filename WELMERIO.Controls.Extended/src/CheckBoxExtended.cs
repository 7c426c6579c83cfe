/*
 * Shows the check box's text in a focus color while it has input focus, and puts back the color it
 * had on entry when focus leaves. Focus cues are always drawn.
 */
namespace WELMERIO.Controls.Extended
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(CheckBox)), DebuggerNonUserCode]
    public class CheckBoxExtended : CheckBox
    {
        private Color _colrDefaultFore;
        private Color _colrFocus = Color.OrangeRed;

        public CheckBoxExtended()
        {
            this._colrDefaultFore = base.ForeColor;
        }

        protected override void OnEnter(EventArgs e)
        {
            // The default is read again on every entry, so a ForeColor set while the control is
            // unfocused is the color that OnLeave restores.
            this._colrDefaultFore = this.ForeColor;
            this.ForeColor = this._colrFocus;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.ForeColor = this._colrDefaultFore;
            base.OnLeave(e);
        }

        [Description("Get or set focus fore color"), DefaultValue(typeof(Color), "OrangeRed")]
        public Color ForeFocusColor
        {
            get
            {
                return this._colrFocus;
            }
            set
            {
                this._colrFocus = value;
            }
        }

        /// <summary>
        /// Returning true makes the control draw its focus rectangle whatever the system's
        /// keyboard-cue setting is.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                return true;
            }
        }
    }
}
