using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// The hint line of a selection screen: shows the info text of the control in focus.
    /// </summary>
    public class PanelInfo : UserControl
    {
        private readonly Label _lblInfo = new Label { Dock = DockStyle.Fill, ForeColor = Color.DimGray };

        public PanelInfo()
        {
            Height = 40;
            Controls.Add(_lblInfo);
        }

        public string InfoText
        {
            get { return _lblInfo.Text; }
            set { _lblInfo.Text = value; }
        }
    }
}
