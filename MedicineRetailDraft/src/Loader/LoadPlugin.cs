/*
 * Registers the medicine retail draft bill with the host: it gives the bill's display name and
 * creates a MedicineDraftBillGenerator for a connection, settings and document number.
 */
using System;
using WELMERIO.Template.DraftBill;
using WELMERIO.Shared.SQLClient;
using MedicineRetailDraft;

namespace Loader
{
	[Serializable]
	public class LoadPlugin : AvailableBill
	{
		public LoadPlugin()
		{
			
		}

        public BillGenarationProcess GetCustomBillObj(BillSetting billSetting, DBH dbh, long iDocNo)
		{
            return new MedicineDraftBillGenerator(dbh, billSetting, iDocNo);
		}

		#region IAvailableBill Members

		public string GetBillName()
		{
			return "Welmerio Medicine Retail Draft";
		}

		#endregion
	}
}
