using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Chooses the printer of each print kind, kept in the registry section "Printer" that
    /// PrinterSetting reads (an empty name means the default printer).
    /// </summary>
    public class PrinterSettingDialog : FormExtended
    {
        private static readonly string[] _sarrKeys = { "VoucherPrinter", "BarcodePrinter", "KOTPrinter", "BOTPrinter", "EstimatePrinter" };
        private static readonly string[] _sarrCaptions = { "Voucher Printer", "Barcode Printer", "KOT Printer", "BOT Printer", "Estimate Printer" };
        private const string DEFAULT_PRINTER = "Default Printer";
        private ComboBox[] _cmbPrinters = new ComboBox[_sarrKeys.Length];

        public PrinterSettingDialog()
        {
            this.Text = "Printer Setting";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            this.ClientSize = new Size(380, 30 * _sarrKeys.Length + 45);
            for (int i = 0; i < _sarrKeys.Length; i++)
            {
                ComboBox cmb = new ComboBox() { Location = new Point(130, 10 + 30 * i), Width = 240, DropDownStyle = ComboBoxStyle.DropDownList };
                cmb.Items.Add(DEFAULT_PRINTER);
                foreach (string sPrinter in PrinterSettings.InstalledPrinters)
                    cmb.Items.Add(sPrinter);
                string sSaved = RegHandler.GetAppSetting("Printer", _sarrKeys[i], "").ToString();
                cmb.SelectedItem = (sSaved.Length == 0 || !cmb.Items.Contains(sSaved)) ? DEFAULT_PRINTER : sSaved;
                this.Controls.Add(new Label() { Text = _sarrCaptions[i], Location = new Point(10, 13 + 30 * i), AutoSize = true });
                this.Controls.Add(cmb);
                _cmbPrinters[i] = cmb;
            }
            Button cmdOK = new Button() { Text = "OK", Location = new Point(214, this.ClientSize.Height - 32), Width = 75 };
            Button cmdCancel = new Button() { Text = "Cancel", Location = new Point(295, this.ClientSize.Height - 32), Width = 75, DialogResult = DialogResult.Cancel };
            cmdOK.Click += new EventHandler(cmdOK_Click);
            this.Controls.AddRange(new Control[] { cmdOK, cmdCancel });
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _sarrKeys.Length; i++)
            {
                string sPrinter = _cmbPrinters[i].SelectedItem.ToString();
                RegHandler.SaveAppSetting("Printer", _sarrKeys[i], sPrinter == DEFAULT_PRINTER ? "" : sPrinter);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
