/*
 * Table layout panel that stores its paint settings, invalidates on each change and paints its
 * background through GradientPainter, the painter it shares with GradientPan. The painter draws
 * the shadow, the gradient body, the image and the border in that order, each over the one before.
 */
namespace WELMERIO.Controls.Extended
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Table layout panel painted with a top-to-bottom gradient, an optional image and a shadow.
    /// </summary>
    [DebuggerNonUserCode, ToolboxBitmap(typeof(TableLayoutPanel))]
    public class GradientTLP : TableLayoutPanel
    {
        private Color _clrGradientStart = Color.White;
        private Color _clrGradientEnd = Color.Gainsboro;
        private Image _imgImage;
        private Point _pImageLocation = new Point(4, 4);
        private int _iShadowOffSet;

        public GradientTLP()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        public GradientTLP(System.ComponentModel.IContainer container) : this()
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
            set { this._iShadowOffSet = value < 0 ? 0 : value; this.Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Color.Empty here means the layout panel is drawn without a border.
            GradientPainter.Paint(e.Graphics, this.ClientRectangle, this._clrGradientStart, this._clrGradientEnd,
                this._imgImage, this._pImageLocation, this._iShadowOffSet, Color.Empty);
        }
    }

    /// <summary>
    /// Painting shared by GradientTLP and GradientPan.
    /// </summary>
    internal static class GradientPainter
    {
        internal static void Paint(Graphics g, Rectangle rect, Color clrStart, Color clrEnd, Image img,
            Point pImageLocation, int iShadowOffSet, Color clrBorder)
        {
            // An empty or collapsed control draws nothing.
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            // The body shrinks by the shadow offset at the right and bottom; with a 100x50 client
            // and offset 4, the body is 96x46 at the origin.
            Rectangle rectBody = new Rectangle(rect.X, rect.Y, rect.Width - iShadowOffSet, rect.Height - iShadowOffSet);
            if (iShadowOffSet > 0)
            {
                using (SolidBrush brShadow = new SolidBrush(Color.FromArgb(80, Color.Black)))
                {
                    // The shadow is the body's size moved down and right by the offset, so once
                    // the body covers it, only a 4-pixel band of 80-alpha black shows on the right
                    // and bottom.
                    g.FillRectangle(brShadow, rect.X + iShadowOffSet, rect.Y + iShadowOffSet, rectBody.Width, rectBody.Height);
                }
            }

            // An offset as large as the client size leaves no body, and a gradient brush cannot be
            // built over an empty rectangle.
            if (rectBody.Width <= 0 || rectBody.Height <= 0)
            {
                return;
            }

            using (LinearGradientBrush br = new LinearGradientBrush(rectBody, clrStart, clrEnd, LinearGradientMode.Vertical))
            {
                g.FillRectangle(br, rectBody);
            }

            if (img != null)
            {
                // The image is placed in client coordinates over the gradient and is not limited
                // to the body.
                g.DrawImage(img, pImageLocation);
            }

            if (clrBorder != Color.Empty)
            {
                using (Pen pen = new Pen(clrBorder))
                {
                    // Width and height less one keep the one-pixel pen inside the body, since
                    // DrawRectangle covers one pixel past the given size.
                    g.DrawRectangle(pen, rectBody.X, rectBody.Y, rectBody.Width - 1, rectBody.Height - 1);
                }
            }
        }
    }
}
