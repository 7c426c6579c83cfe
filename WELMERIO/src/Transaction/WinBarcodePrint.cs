using System.IO;
using System.Text;
using WELMERIO.Core.Util.PrintSupport;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// A barcode label job: the label text built from the barcode template and the printer's
    /// label settings (PrinterSetting.HKCU.BarcodePrint*).
    /// </summary>
    public class PrintWinBarcodeCommand
    {
        public PrintWinBarcodeCommand(string sPrinterName, string sPrintBuffer, int iLabelLength, int iDarkness,
            int iSpeed, int iMode, int iGap, int iBlackMark)
        {
            PrinterName = sPrinterName;
            PrintBuffer = sPrintBuffer;
            LabelLength = iLabelLength;
            Darkness = iDarkness;
            Speed = iSpeed;
            Mode = iMode;
            Gap = iGap;
            BlackMark = iBlackMark;
        }

        public string PrinterName { get; }
        public string PrintBuffer { get; }
        public int LabelLength { get; }
        public int Darkness { get; }
        public int Speed { get; }
        public int Mode { get; }
        public int Gap { get; }
        public int BlackMark { get; }
    }

    /// <summary>
    /// Prints barcode labels on a Godex (EZPL) printer: the setup commands (label length with gap
    /// or black mark, darkness, speed, print mode) go before the labels, and the whole text is
    /// sent to the printer raw.
    /// </summary>
    public static class WinBarcodePrint
    {
        public static bool GodexBarcodePrint(PrintWinBarcodeCommand cmd)
        {
            if (string.IsNullOrEmpty(cmd.PrintBuffer))
            {
                return false;
            }

            StringBuilder sbCommand = new StringBuilder();
            // A black mark, when set, takes the place of the gap between labels.
            sbCommand.AppendFormat("^Q{0},{1}\r\n", cmd.LabelLength, cmd.BlackMark > 0 ? cmd.BlackMark : cmd.Gap);
            sbCommand.AppendFormat("^H{0}\r\n", cmd.Darkness);
            sbCommand.AppendFormat("^S{0}\r\n", cmd.Speed);
            // Mode 0 is direct thermal, any other value thermal transfer.
            sbCommand.AppendLine(cmd.Mode == 0 ? "^AD" : "^AT");
            sbCommand.Append(cmd.PrintBuffer);

            string sFileName = Path.GetTempFileName();
            try
            {
                File.WriteAllText(sFileName, sbCommand.ToString());
                return RawPrinterHelper.SendFileToPrinter(cmd.PrinterName, sFileName);
            }
            finally
            {
                File.Delete(sFileName);
            }
        }
    }
}
