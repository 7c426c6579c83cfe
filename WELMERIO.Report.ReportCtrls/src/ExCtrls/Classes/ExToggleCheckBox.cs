/*
 * Check box drawn as a toggle button, with a stored earlier check state that the menu handler uses
 * to tell a new selection from a repeated click.
 */
using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls.ExCtrls.Classes
{
    public class ExToggleCheckBox : CheckBox
    {
        private bool _previousChecked;

        public ExToggleCheckBox()
        {
            Appearance = Appearance.Button;
        }

        public bool PreviousCheckState
        {
            get { return _previousChecked; }
            set { _previousChecked = value; }
        }
    }
}
