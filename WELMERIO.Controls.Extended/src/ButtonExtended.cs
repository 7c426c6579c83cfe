/*
 * Changes the button's text to a focus color while it has input focus, and restores the last color
 * set from outside when focus leaves. The ForeColor override records each outside assignment as
 * the color to restore. OnEnter and OnLeave lower a shared flag around their own assignments, so
 * the swap is not recorded. In design mode nothing is swapped.
 */
namespace WELMERIO.Controls.Extended
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [DebuggerNonUserCode, ToolboxBitmap(typeof(Button))]
    public class ButtonExtended : Button
    {
        /// <summary>
        /// This flag is false only around the focus swaps. While it is false, ForeColor assignments
        /// change what is shown but not the cached color that OnLeave restores.
        /// </summary>
        private bool _bolUpdateDefaultPropertyColorCache = true;
        private Color _colrDefaultFore;
        private Color _colrFocus;

        public ButtonExtended()
        {
            this._colrDefaultFore = base.ForeColor;
            this._colrFocus = Color.OrangeRed;
        }

        protected override void OnEnter(EventArgs e)
        {
            if (!base.DesignMode)
            {
                // If the flag stayed raised, the focus color would become the cached default, and
                // OnLeave would put the focus color back instead of the original.
                this._bolUpdateDefaultPropertyColorCache = false;
                this.ForeColor = this._colrFocus;
                this._bolUpdateDefaultPropertyColorCache = true;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (!base.DesignMode)
            {
                this._bolUpdateDefaultPropertyColorCache = false;
                this.ForeColor = this._colrDefaultFore;
                this._bolUpdateDefaultPropertyColorCache = true;
            }
            base.OnLeave(e);
        }

        [DefaultValue(typeof(Color), "OrangeRed"), Description("Get or set focus fore color")]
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

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if (this._bolUpdateDefaultPropertyColorCache)
                {
                    this._colrDefaultFore = value;
                }
            }
        }
    }
}
