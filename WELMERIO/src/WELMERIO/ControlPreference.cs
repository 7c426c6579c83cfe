/*
 * Copies a document theme's colors onto each given RComboBox's popup parts. These are the
 * selection form, the search text box and its grey-search state, and the embedded DataGridView's
 * background, rows, grid lines and headers. Only back colors are changed, so fore colors stay as
 * the control set them, and a later call with another theme overwrites these values.
 */
using System.Windows.Forms;
using WELMERIO.Controls.Custom;

namespace WELMERIO
{
    class ControlPreference
    {

        ///<summary>
        /// Method to set RComboBox's Lists's Color
        ///</summary>
        internal static void SetRComboBoxPopupColor(IDocumentTheme theme, params RComboBox[] rcmbs)
        {
            foreach (RComboBox rcmb in rcmbs)
            {
                ////###### SelectionForm ########
                rcmb.SelectionFormObject.BackColor = theme.GridBack;

                ////###### SearchTextBox ########
                rcmb.SearchTextDefaultBack = theme.DocTopLevelControlBack;
                rcmb.SearchTextGreySearchBack = theme.DocTopLevelControlBackReadOnly;

                ////###### DataGridView ########
                DataGridView dgv = rcmb.DataGridsObject;
                dgv.BackgroundColor = theme.GridBack;
                dgv.DefaultCellStyle.BackColor = theme.GridDefaultRowColor;
                dgv.AlternatingRowsDefaultCellStyle.BackColor = theme.GridAltRowColor;
                dgv.GridColor = theme.GridLineColor;
                dgv.ColumnHeadersDefaultCellStyle.BackColor = theme.GridHeaderColor;
                dgv.RowHeadersDefaultCellStyle.BackColor = theme.GridHeaderColor;

                // Sets the box's current color directly, as well as the SearchTextDefaultBack
                // value assigned above.
                rcmb.SearchTextBox.BackColor = theme.DocTopLevelControlBack;
            }
        }
    }
}
