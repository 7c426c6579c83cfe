/*
 * A fixed, centered three-button prompt whose only output is the DialogResult of the button
 * pressed; the form keeps no state of its own.
 */
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The Basic edition runs one registered company: Yes creates a new company, No registers an
    /// existing one, Cancel leaves it for later.
    /// </summary>
    public class BasicEditionWarning : FormExtended
    {
        public BasicEditionWarning()
        {
            this.Text = "Basic Edition";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            this.ClientSize = new Size(420, 110);
            Label lblMsg = new Label() { Location = new Point(10, 10), Size = new Size(400, 50),
                Text = "The Basic edition works with one company only\r\n\r\nPlease create a new company or register an existing company" };
            // Each button carries its own DialogResult, so a click closes a modal dialog with that
            // value and no Click handler is needed: Create gives Yes, Register gives No and Later
            // gives Cancel.
            Button cmdCreate = new Button() { Text = "&Create Company", Location = new Point(84, 78), Width = 110, DialogResult = DialogResult.Yes };
            Button cmdRegister = new Button() { Text = "&Register Existing", Location = new Point(200, 78), Width = 120, DialogResult = DialogResult.No };
            Button cmdLater = new Button() { Text = "&Later", Location = new Point(335, 78), Width = 75, DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { lblMsg, cmdCreate, cmdRegister, cmdLater });
            // Escape presses Later, so dismissing the prompt from the keyboard also reports
            // Cancel.
            this.CancelButton = cmdLater;
        }
    }
}
