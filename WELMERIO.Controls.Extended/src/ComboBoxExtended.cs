namespace WELMERIO.Controls.Extended
{
    using System.Diagnostics;
    using System.Windows.Forms;

    /// <summary>
    /// The forms' combo box: the designers set it owner drawn, so it draws its own item texts.
    /// </summary>
    [DebuggerNonUserCode]
    public class ComboBoxExtended : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
