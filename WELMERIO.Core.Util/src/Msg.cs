/*
 * Shows modal message boxes captioned with Application.ProductName. Information, error and warning
 * notices offer only an OK button, while questions return the button the user chose.
 */
using System.Windows.Forms;
using System.Diagnostics;

namespace WELMERIO.Core.Util
{
    /// <summary>
    /// The attribute marks these wrappers as non-user code, so the debugger steps over them.
    /// </summary>
    [DebuggerNonUserCode()]
    public static class Msg
    {
        public static void ShowInfo(object message)
        {
            // message must not be null, since ToString is called on it; any object's text can be
            // shown.
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// When no buttons are given, the question offers Yes and No.
        /// </summary>
        public static DialogResult AskQuestion(object message)
        {
            return MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult AskQuestion(object message, MessageBoxButtons mbb)
        {
            return MessageBox.Show(message.ToString(), Application.ProductName, mbb, MessageBoxIcon.Question);
        }

        public static DialogResult AskQuestion(object message, MessageBoxButtons mbb, MessageBoxDefaultButton mbdb)
        {
            return MessageBox.Show(message.ToString(), Application.ProductName, mbb, MessageBoxIcon.Question, mbdb);
        }

        public static DialogResult AskQuestion(object message, MessageBoxButtons mbb, MessageBoxDefaultButton mbdb, MessageBoxIcon mbi)
        {
            // MessageBox.Show takes the icon before the default button, hence the swapped order of
            // mbi and mbdb here.
            return MessageBox.Show(message.ToString(), Application.ProductName, mbb, mbi, mbdb);
        }
    }
}
