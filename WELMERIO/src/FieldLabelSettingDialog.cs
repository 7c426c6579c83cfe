/*
 * Lays out one label and text box pair per template at runtime and grows the form with the
 * template count. It keeps both arrays so that index i of one matches index i of the other.
 * Nothing changes in the templates until OK. Cancel closes through its DialogResult and leaves the
 * templates as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Edits the labels of customisable fields: one text box a template, showing the template's
    /// FieldDataDefaultValue; OK writes the texts back into the templates the caller passed.
    /// </summary>
    public class FieldLabelSettingDialog : FormExtended
    {
        private readonly FormFieldTemplate[] _arrTemplates;
        private readonly TextBox[] _arrTextBoxes;

        public FieldLabelSettingDialog(FormFieldTemplate[] arrTemplates)
        {
            _arrTemplates = arrTemplates;
            _arrTextBoxes = new TextBox[arrTemplates.Length];
            this.Text = "Field Label Setting";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            // Each row takes 28 pixels, plus 50 for the button strip; three templates give a
            // height of 134.
            this.ClientSize = new Size(400, 28 * arrTemplates.Length + 50);
            for (int i = 0; i < arrTemplates.Length; i++)
            {
                this.Controls.Add(new Label() { Text = arrTemplates[i].FieldLabelText, Location = new Point(10, 13 + 28 * i), AutoSize = true });
                _arrTextBoxes[i] = new TextBox() { Location = new Point(170, 10 + 28 * i), Width = 220, Text = arrTemplates[i].FieldDataDefaultValue,
                    MaxLength = arrTemplates[i].FieldDataLength > 0 ? (int)arrTemplates[i].FieldDataLength : 32767 };
                this.Controls.Add(_arrTextBoxes[i]);
            }
            // The buttons are placed from ClientSize, so this must follow the size set above.
            Button cmdOK = new Button() { Text = "OK", Location = new Point(234, this.ClientSize.Height - 32), Width = 75 };
            Button cmdCancel = new Button() { Text = "Cancel", Location = new Point(315, this.ClientSize.Height - 32), Width = 75, DialogResult = DialogResult.Cancel };
            cmdOK.Click += new EventHandler(cmdOK_Click);
            this.Controls.AddRange(new Control[] { cmdOK, cmdCancel });
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _arrTextBoxes.Length; i++)
                _arrTemplates[i].FieldDataDefaultValue = _arrTextBoxes[i].Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
