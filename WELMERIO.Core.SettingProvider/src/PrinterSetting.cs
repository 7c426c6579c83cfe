/*
 * Loads the voucher, barcode, KOT, BOT and estimate printer names and the barcode label settings
 * once, in the private constructor, and hands them out read-only through the single instance that
 * HKCU creates on first use. Each read passes the field's current start value as the fallback
 * argument, so the initializers above are the values used when an entry is absent. Nothing here
 * writes values back or reloads them, so a registry change made after the first HKCU call is not
 * seen by this instance.
 */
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
        // Label settings for the Godex barcode printer: label length and gap in mm, darkness,
        // speed, print mode (0 direct thermal, 1 thermal transfer) and black-mark length (0 = gap labels).
        int _iBarcodePrintLabelLength = 25, _iBarcodePrintDarkness = 10, _iBarcodePrintSpeed = 3,
            _iBarcodePrintMode = 0, _iBarcodePrintGap = 3, _iBarcodePrintBlackMark = 0;

        private PrinterSetting()
        {
            // Any exception ends the remaining reads: fields not yet read keep their initializers,
            // and the instance is still created, so the failure does not reach HKCU's caller.
            try
            {
                // The string settings are read first, then the integer ones through MyCore.GetInt;
                // the order matters only when a read throws, because every read after it is
                // skipped.
                _sVoucherPrinterName = RegHandler.GetAppSetting("Printer", "VoucherPrinter", _sVoucherPrinterName).ToString();
                _sBarcodePrinterName = RegHandler.GetAppSetting("Printer", "BarcodePrinter", _sBarcodePrinterName).ToString();
                _sKOTPrinterName = RegHandler.GetAppSetting("Printer", "KOTPrinter", _sKOTPrinterName).ToString();
                _sBOTPrinterName = RegHandler.GetAppSetting("Printer", "BOTPrinter", _sBOTPrinterName).ToString();
                _sEstimatePrinterName = RegHandler.GetAppSetting("Printer", "EstimatePrinter", _sEstimatePrinterName).ToString();
                _iBarcodePrintLabelLength = MyCore.GetInt(RegHandler.GetAppSetting("Printer", "BarcodePrintLabelLength", _iBarcodePrintLabelLength));
                _iBarcodePrintDarkness = MyCore.GetInt(RegHandler.GetAppSetting("Printer", "BarcodePrintDarkness", _iBarcodePrintDarkness));
                _iBarcodePrintSpeed = MyCore.GetInt(RegHandler.GetAppSetting("Printer", "BarcodePrintSpeed", _iBarcodePrintSpeed));
                _iBarcodePrintMode = MyCore.GetInt(RegHandler.GetAppSetting("Printer", "BarcodePrintMode", _iBarcodePrintMode));
                _iBarcodePrintGap = MyCore.GetInt(RegHandler.GetAppSetting("Printer", "BarcodePrintGap", _iBarcodePrintGap));
                _iBarcodePrintBlackMark = MyCore.GetInt(RegHandler.GetAppSetting("Printer", "BarcodePrintBlackMark", _iBarcodePrintBlackMark));
            }
            catch { }
        }

        public static PrinterSetting HKCU
        {
            get
            {
                // The instance is built on the first get and then reused, so every caller shares
                // one set of values.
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
        public int BarcodePrintLabelLength { get { return _iBarcodePrintLabelLength; } }
        public int BarcodePrintDarkness { get { return _iBarcodePrintDarkness; } }
        public int BarcodePrintSpeed { get { return _iBarcodePrintSpeed; } }
        public int BarcodePrintMode { get { return _iBarcodePrintMode; } }
        public int BarcodePrintGap { get { return _iBarcodePrintGap; } }
        public int BarcodePrintBlackMark { get { return _iBarcodePrintBlackMark; } }
    }
}
