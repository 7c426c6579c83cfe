/*
 * Grid that, while ConvertReturnToTabKey is true, handles a bare Return key as Tab, so Return
 * moves to the next cell instead of the next row.
 */
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// The grid inside the virtual popup and VDataGridView; Return can be taken as Tab.
    /// </summary>
    internal class VGridViewInternal : DataGridView
    {
        private bool _bolConvertReturnToTabKey = true;

        [DefaultValue(true)]
        public bool ConvertReturnToTabKey
        {
            get { return _bolConvertReturnToTabKey; }
            set { _bolConvertReturnToTabKey = value; }
        }

        public VGridViewInternal()
        {
            // Double buffering cuts flicker when the grid repaints.
            this.DoubleBuffered = true;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Return or Ctrl+Return fail this test and keep
            // the grid's own handling.
            if (_bolConvertReturnToTabKey && e.KeyData == Keys.Return)
            {
                return this.ProcessTabKey(Keys.Tab);
            }
            return base.ProcessDataGridViewKey(e);
        }
    }
}
