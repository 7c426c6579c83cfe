/*
 * Two enums name how a stock valuation report groups its items and which price basis values them.
 * Many members are aliases that hold another member's number, so any compare or switch on the
 * value treats an alias and its original as one case.
 */
namespace WELMERIO.Report.ReportingBase.Classes
{
    public enum eStockValuatiionType
    {
        eProductWise,
        eCategoryWise,
        eGroupWise,
        eBarcode,
        // The same groupings under the other names the reports use (S group is the category,
        // P group the product group).
        eProductCategoryWise = eCategoryWise,
        Category = eCategoryWise,
        SALESGROUP = eCategoryWise,
        SGROUP_WISE = eCategoryWise,
        eProductGroupWise = eGroupWise,
        Group = eGroupWise,
        PRODUCTGROUP = eGroupWise,
        PGROUP_WISE = eGroupWise,
        eStockValuationByProductGroup = eGroupWise,
        eBarCodeWise = eBarcode,
        ByBarcode = eBarcode,
        /// <summary>
        /// Normal takes the value after the previous member, ByBarcode at 3, so it is 4, and the
        /// unaliased members Normal through eStockValuationNone get 4 to 10, apart from the
        /// grouping values 0 to 3.
        /// </summary>
        Normal,
        BatchWise,
        FIFO,
        RevFIFO,
        ZeroUnit,
        eStockValuationBySubLocationGroup,
        eStockValuationNone,
    }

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
        // The same price bases under the other names the reports use.
        Average = eAvgPrice,
        AverageRate = eAvgPrice,
        Avg = eAvgPrice,
        AVG_COST_RATE = eAvgPrice,
        eByAverageRate = eAvgPrice,
        MRP = eMRP,
        MRPRate = eMRP,
        ITEM_MRP = eMRP,
        SALES = eSaleRate,
        SALE_RATE = eSaleRate,
        Sale = eSaleRate,
        SaleRate = eSaleRate,
        Sales = eSaleRate,
        SalesRate = eSaleRate,
        PURCHASE = ePurchaseRate,
        PURCHASE_RATE = ePurchaseRate,
        Purchase = ePurchaseRate,
        PurchaseRate = ePurchaseRate,
        Fifo = FIFO,
        FIFOCostRate = FIFO,
        COST,
        CostRate = COST,
        FullMRP,
        TransferRate,
        MaxPSPP,
        LastPurchaseDate,
        eByLastPriPrice,
        CustomSelection,
    }
}
