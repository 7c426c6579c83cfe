/*
 * Pairs a caption label with a free text box on one selection-screen row. Caption, info text and
 * starting text are loaded from an XML element, and Value reads and writes the box's text
 * directly.
 */
using System;
using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// A text entry of a selection screen. Definition: &lt;ExTextBox Name=".." Text=".." InfoText=".." Value=".."/&gt;.
    /// </summary>
    public class ExTextBox : UserControl
    {
        private readonly Label _lblText = new Label { Dock = DockStyle.Left, Width = 150, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly TextBox _txt = new TextBox { Dock = DockStyle.Left, Width = 200 };

        public event EventHandler ValueChanged;
        public event KeyEventHandler CtrlKeyDown;

        public ExTextBox()
        {
            Height = 26;
            Controls.Add(_txt);
            Controls.Add(_lblText);
            // Fires on every text change, including the one made when XmlDefination sets Value.
            _txt.TextChanged += (s, e) => ValueChanged?.Invoke(this, e);
            _txt.KeyDown += (s, e) => CtrlKeyDown?.Invoke(this, e);
        }

        public string InfoLabel { get; set; }

        public string Value
        {
            get { return _txt.Text; }
            set { _txt.Text = value; }
        }

        public string XmlDefination
        {
            set
            {
                var node = ExCtrlXml.Load(value);
                ExCtrlXml.ApplyCommon(this, node);
                // Falls back to the control's Name, which ApplyCommon has just taken from the
                // definition.
                _lblText.Text = ExCtrlXml.Attr(node, "Text", Name);
                InfoLabel = ExCtrlXml.Attr(node, "InfoText", string.Empty);
                Value = ExCtrlXml.Attr(node, "Value", string.Empty);
            }
        }
    }
}
