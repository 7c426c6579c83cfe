/*
 * Paints a panel's background as a linear gradient between two colours and can draw a one-pixel
 * line along its lower edge.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// A panel painted with a gradient from GradientColorTop to GradientColorBottom, with a
    /// line along its bottom edge unless DontDrawBottomLine is set.
    /// </summary>
    public class TPnlGradient : Panel
    {
        public TPnlGradient()
        {
            DoubleBuffered = true;
            // Repaints the whole panel on resize so the gradient stretches to the new size; double
            // buffering keeps that repaint from flickering.
            ResizeRedraw = true;
        }

        [DefaultValue(typeof(Color), "Transparent")]
        public Color GradientColorTop { get; set; } = Color.Transparent;

        [DefaultValue(typeof(Color), "Transparent")]
        public Color GradientColorBottom { get; set; } = Color.Transparent;

        public LinearGradientMode GradientMode { get; set; } = LinearGradientMode.Vertical;

        public bool DontDrawBottomLine { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The base call paints BackColor first. The gradient is skipped for an empty client
            // area, which the brush cannot take, and when both colours have zero alpha.
            if (Width > 0 && Height > 0 && (GradientColorTop.A > 0 || GradientColorBottom.A > 0))
            {
                using (var brush = new LinearGradientBrush(ClientRectangle, GradientColorTop, GradientColorBottom, GradientMode))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            if (!DontDrawBottomLine)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
            }
        }
    }
}
