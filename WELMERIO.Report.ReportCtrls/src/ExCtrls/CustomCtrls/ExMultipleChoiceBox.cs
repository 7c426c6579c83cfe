/*
 * Shows a caption and a drop-down list whose entries come from the Choice children of its XML
 * definition. Each option is kept as a code/text pair in a list whose positions match the combo
 * box items one to one. That match lets the selected index turn into a code and a code search turn
 * into an index. ValueChanged follows the combo box's selection changes, including those made
 * while the definition is being loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// One choice out of several of a selection screen; Value is the code of the chosen option.
    /// Definition: &lt;ExMultipleChoiceBox Name="DSummary" Text="Show" InfoText=".." Value="d"&gt;
    /// &lt;Choice Value="d" Text="Daily"/&gt;...&lt;/ExMultipleChoiceBox&gt;.
    /// </summary>
    public class ExMultipleChoiceBox : UserControl
    {
        private readonly Label _lblText = new Label { Dock = DockStyle.Left, Width = 150, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly ComboBox _cmb = new ComboBox { Dock = DockStyle.Left, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Key is the option's code and Value its shown text; entry i here is item i of the combo
        /// box.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _choices = new List<KeyValuePair<string, string>>();

        public event EventHandler ValueChanged;
        public event KeyEventHandler CtrlKeyDown;

        public ExMultipleChoiceBox()
        {
            Height = 26;
            Controls.Add(_cmb);
            Controls.Add(_lblText);
            _cmb.SelectedIndexChanged += (s, e) => ValueChanged?.Invoke(this, e);
            _cmb.KeyDown += (s, e) => CtrlKeyDown?.Invoke(this, e);
        }

        public string LabelText
        {
            get { return _lblText.Text; }
            set { _lblText.Text = value; }
        }

        public string InfoLabel { get; set; }

        /// <summary>
        /// The code of the chosen option; empty when none is chosen. Setting a code no option has
        /// leaves the choice as it is.
        /// </summary>
        public string Value
        {
            get { return _cmb.SelectedIndex < 0 ? string.Empty : _choices[_cmb.SelectedIndex].Key; }
            set
            {
                // Codes match ignoring case and the first equal code wins, so of two options with
                // the same code only the earlier one can be selected this way.
                int index = _choices.FindIndex(c => string.Equals(c.Key, value, StringComparison.OrdinalIgnoreCase));
                if (index >= 0)
                {
                    _cmb.SelectedIndex = index;
                }
            }
        }

        public string State
        {
            get { return Enabled ? "Enable" : "Disable"; }
            set { Enabled = value != "Disable"; }
        }

        public string XmlDefination
        {
            set
            {
                var node = ExCtrlXml.Load(value);
                ExCtrlXml.ApplyCommon(this, node);
                LabelText = ExCtrlXml.Attr(node, "Text", Name);
                InfoLabel = ExCtrlXml.Attr(node, "InfoText", string.Empty);
                // Both lists are cleared together so their positions stay aligned for the Value
                // getter and setter.
                _choices.Clear();
                _cmb.Items.Clear();
                foreach (XmlElement choice in node.ChildNodes.OfType<XmlElement>())
                {
                    _choices.Add(new KeyValuePair<string, string>(ExCtrlXml.Attr(choice, "Value", string.Empty), ExCtrlXml.Attr(choice, "Text", string.Empty)));
                    _cmb.Items.Add(_choices.Last().Value);
                }
                // Without a Value attribute the first option is chosen; with no options, or with a
                // code no option has, nothing is selected after the clear and Value reads empty.
                Value = ExCtrlXml.Attr(node, "Value", _choices.Count > 0 ? _choices[0].Key : string.Empty);
            }
        }
    }
}
