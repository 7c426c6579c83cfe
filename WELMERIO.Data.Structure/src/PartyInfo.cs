/*
 * Groups a party's ledger ID, PartyType, GSTIN, province ID and country ID; the constructor sets
 * all five, and each stays settable afterwards.
 */
namespace WELMERIO.Data.Structure
{
    public class PartyInfo
    {

        public PartyInfo(long iLedgerID, PartyType ptPartyType, string sGSTIN, long iProvinceID, long iCountryID)
        {
            LedgerID = iLedgerID;
            PartyType = ptPartyType;
            GSTIN = sGSTIN;
            ProvinceID = iProvinceID;
            CountryID = iCountryID;
        }

        public long LedgerID { get; set; }
        public PartyType PartyType { get; set; }
        public string GSTIN { get; set; }
        public long ProvinceID{ get; set; }
        public long CountryID { get;  set; }
    }
}
