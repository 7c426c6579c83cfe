namespace WELMERIO.Forms
{
    /// <summary>
    /// Store locations; the menu opens it for administrators only.
    /// </summary>
    public class StoreLocationMaster : NameMasterForm
    {
        public StoreLocationMaster()
            : base("Store Location Master", "Location", "iLocationID", "vLocationName", false, true, true) { }
    }
}
