namespace WELMERIO.Core.License
{
    /// <summary>
    /// The edition a licence key grants. LicenseSetting starts from Professional when no key
    /// has been parsed.
    /// </summary>
    public enum Edition
    {
        Professional,
        Basic,
        Standard,
        Budget,
        Standalone,
        Enterprise,
        Online,
        FrontDesk,
        TradeEdition,
        Business_Manager,
        Develop,
        AddOns_REST_User,
        All
    }
}
