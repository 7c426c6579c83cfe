using System;
using System.Diagnostics;

namespace WELMERIO.Core.Util.PrintSupport
{
    /// <summary>
    /// Sends a file to a printer as it is (printer language data such as barcode commands),
    /// through the CUPS "lp" command, which is what the system offers under Mono.
    /// </summary>
    public static class RawPrinterHelper
    {
        public static bool SendFileToPrinter(string sPrinterName, string sFileName)
        {
            ProcessStartInfo psi = new ProcessStartInfo("lp");
            psi.Arguments = (String.IsNullOrEmpty(sPrinterName) ? "" : "-d \"" + sPrinterName + "\" ") + "-o raw \"" + sFileName + "\"";
            psi.UseShellExecute = false;
            using (Process pro = Process.Start(psi))
            {
                pro.WaitForExit();
                return pro.ExitCode == 0;
            }
        }
    }
}
