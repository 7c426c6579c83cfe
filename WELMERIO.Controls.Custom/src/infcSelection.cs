/*
 * Declares the callbacks an implementing class must provide. These are four click-style handlers,
 * list selection and close notifications that receive the grid as an object, and search-text,
 * data-source, filter-menu and virtual-search hooks with their own argument shapes.
 */
using System;
namespace WELMERIO.Controls.Custom
{
    public interface infcSelection
    {
        void cmdDetails_infc_Selection_Click(object sender, EventArgs e);
        void cmdFind_infc_Selection_Click(object sender, EventArgs e);
        void cmdInst_infc_Selection_Click(object sender, EventArgs e);
        void cmdOption_infc_Selection_Click(object sender, EventArgs e);

        void ListSelected_infc_Selection(object DataGridViewObject, EventArgs e);
        void ListClosedUnselected_infc_Selection(object DataGridViewObject, EventArgs e);
        void SearchTextChanged_infc_Selection(object sender, EventArgs e, bool greySearch);
        void DataSourceChanged_infc_Selection(object sender, EventArgs e);
        void FilterContextClick_infc_Selection(object sender, FilterOption e);

        void VirtualDataGridViewSearch(object DataGridViewObject, VirtualGridViewSearchEventArgs e);
    }
}
