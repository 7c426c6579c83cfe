using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// The progress line of a selection screen while a report is being built: a running bar with
    /// a text.
    /// </summary>
    public class ExProgressBar : UserControl
    {
        private readonly Label _lblText = new Label { Dock = DockStyle.Top, Height = 18 };
        private readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 14 };

        public ExProgressBar()
        {
            Height = 36;
            Controls.Add(_bar);
            Controls.Add(_lblText);
        }

        public string ProgressText
        {
            get { return _lblText.Text; }
            set { _lblText.Text = value; }
        }

        public bool ShowProgress
        {
            get { return Visible; }
            set { Visible = value; }
        }
    }
}
