namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Where the order documents' move to the next tab page or the save button starts from: the
    /// remarks box (Normal) or the end of product entry in the grid's barcode/product column.
    /// </summary>
    internal enum ControlBackwardMovementType
    {
        Normal,
        BarcodeSearchColumnInSaleSeriesForm
    }
}
