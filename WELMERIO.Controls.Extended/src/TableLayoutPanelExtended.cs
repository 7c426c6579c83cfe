/*
 * A table layout panel that the debugger steps over, with a constructor that registers it in a
 * component container.
 */
namespace WELMERIO.Controls.Extended
{
    using System.Diagnostics;
    using System.Windows.Forms;

    [DebuggerNonUserCode]
    public class TableLayoutPanelExtended : TableLayoutPanel
    {
        public TableLayoutPanelExtended()
        {
        }

        public TableLayoutPanelExtended(System.ComponentModel.IContainer container)
        {
            // Adding the panel to the container ties its disposal to the container's; a null
            // container throws here.
            container.Add(this);
        }
    }
}
