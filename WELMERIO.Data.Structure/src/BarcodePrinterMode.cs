/*
 * Lists five barcode printing modes; with no explicit values, they number zero through four in
 * declaration order.
 */
namespace WELMERIO.Data.Structure
{
    public enum BarcodePrinterMode
    {
        SUPPORTED_PRINTERS_DRAFT_MODE,
        GODEX_PRINTER_WINDOW_MODE,
        CRYSTAL_TEMPLATE_WINDOW_MODE,
        CUSTOM_ASSEMBLY_MODE,
        CUSTOM_ASSEMBLY_MODE_NATIVE_PRINT
    }
}
