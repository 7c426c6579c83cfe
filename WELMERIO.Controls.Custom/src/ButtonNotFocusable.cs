using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// A button that a click does not focus, so focus stays in the popup's search box or grid.
    /// </summary>
    internal class ButtonNotFocusable : Button
    {
        public ButtonNotFocusable()
        {
            this.SetStyle(ControlStyles.Selectable, false);
        }
    }
}
