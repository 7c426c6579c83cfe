/*
 * Static helpers that show a modal OK message box captioned with the product name, differing only
 * in icon. Each calls ToString on the message, so a null message throws.
 */
using System.Windows.Forms;

namespace DBConfig
{
    internal class Utility
    {
        public static void ShowInfoMsg(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void ShowErrMsg(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWaringMsg(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
