using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("WELMERIO.Controls.Custom")]

namespace WELMERIO.Controls.Extended
{
    using System.Diagnostics;
    using System.Windows.Forms;

    /// <summary>
    /// Base form of the control library's own windows. Internal: the program's forms take
    /// WELMERIO.Core.Util.Forms.FormExtended, which files also import together with this namespace.
    /// </summary>
    [DebuggerNonUserCode]
    internal class FormExtended : Form
    {
    }
}
