using System;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Base Product Batch form where other Product Batch form with different View can be Derived from
    /// </summary>
    public class ProductBatchDialogParentForm : FormExtended
    {
        /// <summary>
        /// Callers get null here unless a derived form overrides this property to supply its batch
        /// data.
        /// </summary>
        public virtual ProductBatchTransaction BatchTransactionData
        {
            get { return null; }
        }

        /// <summary>
        /// The base form ignores every argument, so a derived view has to override this to load the
        /// batch, its default rates and its unit details.
        /// </summary>
        public virtual void SetBatchData(ProductBatchTransaction prodBatchTranData, FormMode fmFormMode, bool bolShowConfirmation, double dMRPDefaultValue, double dPurchaseRateDefaultValue, double dSaleRateDefaultValue, string sPrimaryUnitName, string sSecondaryUnitName, double dBaseUnitConvFactor, string sTranUnitName, double dTranUnitConvFactor, bool bolOutwardStockBatchListing)
        {
        }

        public virtual void SetStockMovementDirection(bool bolOutwardStock)
        {

        }

        public virtual void ShowHideQuantityAdjustment(bool bolShow)
        {

        }

        /// <summary>
        /// Turns a batch date into display text: a missing date gives an empty string, otherwise
        /// the result follows the company's batch date format setting.
        /// </summary>
        protected object GetBatchDateFormattedValue(object oBatchDate)
        {
            // Both a database null and a plain null are caught here, so neither reaches ToString
            // or the DateTime cast below.
            if (oBatchDate == DBNull.Value || oBatchDate == null)
                return string.Empty;

            // With the MM/YY setting on, the value goes to the formatter as a string; otherwise it
            // must be a boxed DateTime, formatted as a short date in the current culture.
            if (CachedCompanySetting.Default.BatchDateFormatMMYY)
                return Core.RUtil.RUtility.GetMMYYFormattedDate(oBatchDate.ToString());
            else
                return ((DateTime)oBatchDate).ToShortDateString();
        }
    }
}
