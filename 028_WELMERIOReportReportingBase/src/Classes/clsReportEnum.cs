namespace WELMERIO.Report.ReportingBase.Classes
{
    /// <summary>
    /// Stock valuation can be grouped by product, category, group or barcode.
    /// </summary>
    public enum eStockValuatiionType
    {
        eProductWise,
        eCategoryWise,
        eGroupWise,
        eBarcode,
    }

    /// <summary>
    /// Price basis used to value stock; None means no basis is chosen.
    /// </summary>
    public enum eStockValuationPriceType
    { 
        eAvgPrice,
        eMRP,
        eSaleRate,
        ePurchaseRate,
        eMarketPrice,
        FIFO,
        LIFO,
        None,
    }
}
