using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// Function keys the popup buttons answer to; each value is its Keys code.
    /// </summary>
    public enum VCBFunctionKeys
    {
        F5 = Keys.F5,
        F10 = Keys.F10,
        F11 = Keys.F11
    }
}
