/*
 * Plain Panel that the debugger steps over; its second constructor adds it to a designer
 * container.
 */
namespace WELMERIO.Controls.Extended
{
    using System.Diagnostics;
    using System.Windows.Forms;

    [DebuggerNonUserCode]
    public class PanelExtended : Panel
    {
        public PanelExtended()
        {
        }

        public PanelExtended(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }
    }
}
