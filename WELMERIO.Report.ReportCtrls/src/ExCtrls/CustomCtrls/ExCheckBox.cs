using System;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// A yes/no choice of a selection screen, or, with a SelectionLogic, the choice "all" (ticked,
    /// SelectedValue "Checked") or some: unticking opens the selection list (UserSelectionGui) and
    /// the rows picked there are the selection. Definition: &lt;ExCheck Name="partyChk"
    /// Text="All parties" InfoText=".." Value="Checked" MultipleSelection="Yes"/&gt;.
    /// </summary>
    public class ExCheckBox : UserControl
    {
        private readonly CheckBox _chk = new CheckBox { Dock = DockStyle.Fill, Checked = true };
        private Form _popup;

        public event EventHandler Checked;

        /// <summary>
        /// Raised with the control's name when its selection list closes.
        /// </summary>
        public event Action<string> SelectionClosed;

        public event KeyEventHandler CtrlKeyDown;

        public ExCheckBox()
        {
            Height = 24;
            MultipleSelection = true;
            ShowSelectionGui = true;
            Controls.Add(_chk);
            _chk.CheckedChanged += Chk_CheckedChanged;
            _chk.KeyDown += (s, e) => CtrlKeyDown?.Invoke(this, e);
        }

        public SelectionBase SelectionLogic { get; set; }

        public UserSelectionGui SelectionGui { get; private set; }

        public bool MultipleSelection { get; set; }

        /// <summary>
        /// Whether unticking opens the selection list.
        /// </summary>
        public bool ShowSelectionGui { get; set; }

        public string LabelText
        {
            get { return _chk.Text; }
            set { _chk.Text = value; }
        }

        public string InfoText { get; set; }

        /// <summary>
        /// "Checked" or "UnChecked".
        /// </summary>
        public string SelectedValue
        {
            get { return _chk.Checked ? "Checked" : "UnChecked"; }
            set { _chk.Checked = value == "Checked"; }
        }

        /// <summary>
        /// Whether rows are picked in the selection list.
        /// </summary>
        public bool IsValueSelected
        {
            get { return SelectionGui != null && SelectionGui.SelectionTable.Rows.Count > 0; }
        }

        /// <summary>
        /// The text of the row last picked in the selection list.
        /// </summary>
        public string DisplaySelectedColValue
        {
            get { return SelectionGui == null ? string.Empty : Convert.ToString(SelectionGui.SelectedColDisplayVal); }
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
                InfoText = ExCtrlXml.Attr(node, "InfoText", string.Empty);
                MultipleSelection = ExCtrlXml.Attr(node, "MultipleSelection", "Yes") != "No";
                SelectedValue = ExCtrlXml.Attr(node, "Value", "Checked");
            }
        }

        public int[] exCheckBoxParametters()
        {
            return UtlityFunctions.exCheckBoxParametters(this);
        }

        public int exCheckBoxOnlyOneSelection()
        {
            return UtlityFunctions.exCheckBoxOnlyOneSelection(this);
        }

        public string[] exCheckBoxStringParametters()
        {
            return UtlityFunctions.exCheckBoxStringParametters(this);
        }

        /// <summary>
        /// Makes the selection list of the SelectionLogic (once) and opens it when
        /// ShowSelectionGui is set.
        /// </summary>
        public void InitiateSelectionGui()
        {
            if (SelectionLogic == null)
            {
                return;
            }
            if (SelectionGui == null)
            {
                SelectionGui = new UserSelectionGui(SelectionLogic) { Dock = DockStyle.Fill, EnableMultipleSelection = MultipleSelection };
                SelectionGui.CloseSelection += SelectionGui_CloseSelection;
            }
            if (ShowSelectionGui)
            {
                if (_popup == null)
                {
                    _popup = new Form
                    {
                        FormBorderStyle = FormBorderStyle.SizableToolWindow,
                        ShowInTaskbar = false,
                        StartPosition = FormStartPosition.Manual,
                        Size = new Size(520, 360),
                        Text = LabelText,
                    };
                    _popup.Controls.Add(SelectionGui);
                    _popup.FormClosing += (s, e) =>
                    {
                        if (e.CloseReason == CloseReason.UserClosing)
                        {
                            e.Cancel = true;
                            SelectionGui_CloseSelection(SelectionGui, EventArgs.Empty);
                        }
                    };
                }
                _popup.Location = PointToScreen(new Point(0, Height));
                _popup.Show(FindForm());
                SelectionGui.MakeFirstRowSelected();
            }
        }

        private void Chk_CheckedChanged(object sender, EventArgs e)
        {
            Checked?.Invoke(this, e);
            if (!_chk.Checked && ShowSelectionGui && SelectionLogic != null)
            {
                InitiateSelectionGui();
            }
        }

        private void SelectionGui_CloseSelection(object sender, EventArgs e)
        {
            if (_popup != null)
            {
                _popup.Hide();
            }
            SelectionClosed?.Invoke(Name);
        }

        /// <summary>
        /// The selection list goes with the window that holds this control (closing the report
        /// window takes its controls' handles); the picked rows stay in SelectionGui.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_popup != null && !RecreatingHandle)
            {
                _popup.Controls.Remove(SelectionGui);
                _popup.Dispose();
                _popup = null;
            }
            base.OnHandleDestroyed(e);
        }
    }
}
