/*
 * Panel that keeps its background settings in fields and invalidates in every setter so a change
 * shows at the next paint. All background drawing goes to GradientPainter with the client
 * rectangle. Unlike GradientTLP, it passes its border colour through, which starts as Color.Empty.
 */
namespace WELMERIO.Controls.Extended
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Panel painted with a top-to-bottom gradient, an optional image, a shadow and a border.
    /// </summary>
    [DebuggerNonUserCode, ToolboxBitmap(typeof(Panel))]
    public class GradientPan : Panel
    {
        private Color _clrGradientStart = Color.White;
        private Color _clrGradientEnd = Color.Gainsboro;
        private Color _clrBorder = Color.Empty;
        private Image _imgImage;
        private Point _pImageLocation = new Point(4, 4);
        private int _iShadowOffSet;

        public GradientPan()
        {
            this.DoubleBuffered = true;
            // Resizing repaints the whole client area, so the gradient stretches to the new height
            // instead of only the newly exposed strips being painted.
            this.ResizeRedraw = true;
        }

        /// <summary>
        /// Designer constructor: it runs the default setup first, then adds the panel to the
        /// container's components.
        /// </summary>
        public GradientPan(System.ComponentModel.IContainer container) : this()
        {
            container.Add(this);
        }

        [DefaultValue(typeof(Color), "White")]
        public Color GradientStartColor
        {
            get { return this._clrGradientStart; }
            set { this._clrGradientStart = value; this.Invalidate(); }
        }

        [DefaultValue(typeof(Color), "Gainsboro")]
        public Color GradientEndColor
        {
            get { return this._clrGradientEnd; }
            set { this._clrGradientEnd = value; this.Invalidate(); }
        }

        /// <summary>
        /// Color.Empty draws no border.
        /// </summary>
        public Color BorderColor
        {
            get { return this._clrBorder; }
            set { this._clrBorder = value; this.Invalidate(); }
        }

        [DefaultValue(null)]
        public Image Image
        {
            get { return this._imgImage; }
            set { this._imgImage = value; this.Invalidate(); }
        }

        public Point ImageLocation
        {
            get { return this._pImageLocation; }
            set { this._pImageLocation = value; this.Invalidate(); }
        }

        [DefaultValue(0)]
        public int ShadowOffSet
        {
            get { return this._iShadowOffSet; }
            // Negative offsets are stored as 0, so the body is never larger than the client area.
            set { this._iShadowOffSet = value < 0 ? 0 : value; this.Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Painting in the background step puts the gradient behind child controls and takes
            // the place of the plain BackColor fill.
            GradientPainter.Paint(e.Graphics, this.ClientRectangle, this._clrGradientStart, this._clrGradientEnd,
                this._imgImage, this._pImageLocation, this._iShadowOffSet, this._clrBorder);
        }
    }
}
