/*
 * Exposes the medicine draft bill generator as an available bill, building a new generator on each
 * call from the settings, database handle and document number.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Template.DraftBill;
namespace Loader
{
	[System.Serializable]
	public class LoadPlugin : AvailableBill
	{
		public LoadPlugin()
		{
		}
		public BillGenarationProcess GetCustomBillObj(BillSetting billSetting, DBH dbh,  long iDocNo)
		{
			return new MedicineDraftBill.MedicineDraftBillGenerator(dbh, billSetting, iDocNo);
		}
	}
}
