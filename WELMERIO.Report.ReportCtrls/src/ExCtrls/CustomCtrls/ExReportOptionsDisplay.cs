using System.Windows.Forms;
using WELMERIO.Report.ReportCtrls.ExCtrls;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// The body of the report window: the report buttons on the left (LeftFlowPanel), the
    /// options of the chosen report group (RightFlowPanel) and the presenter with the chosen
    /// report's selection screen.
    /// </summary>
    public class ExReportOptionsDisplay : UserControl
    {
        public ExReportOptionsDisplay()
        {
            LeftFlowPanel = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 180, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            RightFlowPanel = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 180, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            HostedReportPresenter = new ReportPresenter { Dock = DockStyle.Fill };
            Controls.Add(HostedReportPresenter);
            Controls.Add(RightFlowPanel);
            Controls.Add(LeftFlowPanel);
        }

        public FlowLayoutPanel LeftFlowPanel { get; private set; }

        public FlowLayoutPanel RightFlowPanel { get; private set; }

        public ReportPresenter HostedReportPresenter { get; private set; }
    }
}
