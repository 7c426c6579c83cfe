namespace MedicineDraftBill
{
    /// <summary>
    /// The item columns of the bill, in printed order; Last gives the number of columns.
    /// </summary>
    enum BillItemField
    {
        Qty,
        Pack,
        ItemName,
        Manufacturer,
        BatchName,
        ExpiryDate,
        ED,
        MRP,
        Rate,
        DiscountRate,
        TaxRate,
        Amount,
        Last
    }
}
