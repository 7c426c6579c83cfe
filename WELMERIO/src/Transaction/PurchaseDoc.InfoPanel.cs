using System.Windows.Forms;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc
    {
        /// <summary>
        /// Applies an info panel state kept in cmdInfoPanelController.Tag: N normal, H all hidden
        /// (only the controller button stays), M manual (rows entered do not update the panel),
        /// X detail info.
        /// </summary>
        private void LoadInfoPanelState(string sState)
        {
            cmdInfoPanelController.Tag = sState;
            tlpInfoPan.Visible = (sState != "H");
        }

        /// <summary>
        /// Shows the row's product in the info panel (name, group, category). The caller starts
        /// the lookup of its balance at the location.
        /// </summary>
        private void DisplayInfo(int iRowIndex)
        {
            MyItem miProduct = (iRowIndex >= 0 && iRowIndex < dgvProducts.RowCount) ? dgvProducts[PDC.Product, iRowIndex].Value as MyItem : null;
            lblInfoStoreLevel.Visible = false;
            lblInfoStoreVal.Visible = false;
            if (miProduct == null)
            {
                lblInfoProdNameVal.Text = "-";
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryVal.Text = "-";
                dgvBatchInfo.Visible = false;
                return;
            }

            lblInfoProdNameVal.Text = miProduct.MyString;
            lblInfoGroupVal.Text = miProduct.GetDicStringValue("Group");
            lblInfoCategoryVal.Text = miProduct.GetDicStringValue("Category");
        }
    }
}
