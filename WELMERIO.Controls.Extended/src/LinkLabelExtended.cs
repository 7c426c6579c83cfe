/*
 * LinkLabel with no added behaviour, marked so the debugger steps over it.
 */
namespace WELMERIO.Controls.Extended
{
    using System.Diagnostics;
    using System.Windows.Forms;

    [DebuggerNonUserCode]
    public class LinkLabelExtended : LinkLabel
    {
    }
}
