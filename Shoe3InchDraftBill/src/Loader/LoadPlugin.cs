/*
 * Lets a host create a ShoeDraftBill for one document number from a database handle and bill
 * settings, and supplies the name under which this bill layout is offered.
 */
using System;
using System.Data.SqlClient;

using WELMERIO.Template.DraftBill;
using Shoe3InchDraftBill;
using WELMERIO.Shared.SQLClient;

namespace Loader
{
    [Serializable]
    public class LoadPlugin : AvailableBill
    {
        public LoadPlugin() { }
        #region IPluginLoader Members

        public BillGenarationProcess GetCustomBillObj(BillSetting billSetting, DBH dbh, long iDocNo)
        {
            return new ShoeDraftBill(dbh, billSetting, iDocNo);
        }

        #endregion
        #region IClassName Members

        public string GetBillName()
        {
            //setting up custom bill name
            return "Welmerio Shoe Draft V1.0";
        }

        #endregion
    }
}
