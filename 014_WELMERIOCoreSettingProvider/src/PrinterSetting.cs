using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.SettingProvider
{
    /// <summary>
    /// Per-user printer names, read once from the registry section "Printer". An empty name means
    /// the default printer.
    /// </summary>
    public class PrinterSetting
    {
        static PrinterSetting _printerSetting;

        string _sVoucherPrinterName = "";
        string _sBarcodePrinterName = "";
        string _sKOTPrinterName = "";
        string _sBOTPrinterName = "";
        string _sEstimatePrinterName = "";

        private PrinterSetting()
        {
            try
            {
                _sVoucherPrinterName = RegHandler.GetAppSetting("Printer", "VoucherPrinter", _sVoucherPrinterName).ToString();
                _sBarcodePrinterName = RegHandler.GetAppSetting("Printer", "BarcodePrinter", _sBarcodePrinterName).ToString();
                _sKOTPrinterName = RegHandler.GetAppSetting("Printer", "KOTPrinter", _sKOTPrinterName).ToString();
                _sBOTPrinterName = RegHandler.GetAppSetting("Printer", "BOTPrinter", _sBOTPrinterName).ToString();
                _sEstimatePrinterName = RegHandler.GetAppSetting("Printer", "EstimatePrinter", _sEstimatePrinterName).ToString();
            }
            catch { }
        }

        public static PrinterSetting HKCU
        {
            get
            {
                if (_printerSetting == null)
                {
                    _printerSetting = new PrinterSetting();
                }
                return _printerSetting;
            }
        }

        public string VoucherPrinterName { get { return _sVoucherPrinterName; } }
        public string BarcodePrinterName { get { return _sBarcodePrinterName; } }
        public string KOTPrinterName { get { return _sKOTPrinterName; } }
        public string BOTPrinterName { get { return _sBOTPrinterName; } }
        public string EstimatePrinterName { get { return _sEstimatePrinterName; } }
    }
}
