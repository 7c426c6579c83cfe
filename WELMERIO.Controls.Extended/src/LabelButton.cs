/*
 * Label that follows the mouse by switching BackColor between the default and hover colours, and
 * can blink between them on a Forms timer. The mouse handlers and the timer tick all write
 * BackColor directly, so whichever ran last sets the colour shown.
 */
namespace WELMERIO.Controls.Extended
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A label used as a flat button: it takes BackColorHover under the mouse and BackColorDefault
    /// otherwise, and StartAnimation makes it blink between the two until StopAnimation.
    /// </summary>
    [DebuggerNonUserCode, ToolboxBitmap(typeof(Label))]
    public class LabelButton : Label
    {
        private Color _clrDefault = SystemColors.Control;
        private Color _clrHover = SystemColors.ControlLight;
        private Timer _tmrAnimation;
        private bool _bolAnimationHover;

        public LabelButton()
        {
            this.Cursor = Cursors.Hand;
            this._tmrAnimation = new Timer();
            // Each tick swaps the colour once, so at 500 ms one full blink takes a second.
            this._tmrAnimation.Interval = 500;
            this._tmrAnimation.Tick += new EventHandler(this.tmrAnimation_Tick);
        }

        [Description("Back color when the mouse is not over the button")]
        public Color BackColorDefault
        {
            get { return this._clrDefault; }
            // The default colour is applied at once, while a new hover colour shows only at the
            // next mouse enter or tick.
            set { this._clrDefault = value; this.BackColor = value; }
        }

        [Description("Back color while the mouse is over the button")]
        public Color BackColorHover
        {
            get { return this._clrHover; }
            set { this._clrHover = value; }
        }

        /// <summary>
        /// Raises Click as a mouse click would, unless the button is disabled or hidden.
        /// </summary>
        public void PerformClick()
        {
            if (this.Enabled && this.Visible)
            {
                this.OnClick(EventArgs.Empty);
            }
        }

        public void StartAnimation()
        {
            this._tmrAnimation.Start();
        }

        public void StopAnimation()
        {
            this._tmrAnimation.Stop();
            // Clearing the flag makes the next StartAnimation switch to the hover colour on its
            // first tick.
            this._bolAnimationHover = false;
            this.BackColor = this._clrDefault;
        }

        private void tmrAnimation_Tick(object sender, EventArgs e)
        {
            this._bolAnimationHover = !this._bolAnimationHover;
            this.BackColor = this._bolAnimationHover ? this._clrHover : this._clrDefault;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // A disabled button does not highlight, yet leaving still restores the default colour.
            if (this.Enabled)
            {
                this.BackColor = this._clrHover;
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.BackColor = this._clrDefault;
            base.OnMouseLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The control owns its timer and releases it when disposed.
                this._tmrAnimation.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
