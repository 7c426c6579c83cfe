namespace WELMERIO.Forms
{
    /// <summary>
    /// States / provinces with their country and government (GST state) code.
    /// </summary>
    public class ProvinceMaster : NameMasterForm
    {
        public ProvinceMaster()
            : base("State / Province Master", "Province", "iProvinceID", "vProvinceName", false, true, true,
                "vGovtID|State Code", "iCountryID|Country|SELECT iCountryID AS ID, vCountryName AS Name FROM Country ORDER BY vCountryName") { }
    }
}
