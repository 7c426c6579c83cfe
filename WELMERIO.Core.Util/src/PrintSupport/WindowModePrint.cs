using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace WELMERIO.Core.Util.PrintSupport
{
    /// <summary>
    /// Prints a draft text file on the default printer through the system's print spooler, line by
    /// line in a fixed-width font. Meant to run on its own thread.
    /// </summary>
    public class WindowModePrint
    {
        public string FileToPrint { get; set; }

        public void PrintFileWindowMode()
        {
            try
            {
                string[] sLines = File.ReadAllLines(FileToPrint);
                int iLine = 0;
                using (Font fnt = new Font(FontFamily.GenericMonospace, 10))
                using (PrintDocument pd = new PrintDocument())
                {
                    pd.DocumentName = Path.GetFileName(FileToPrint);
                    pd.PrintPage += (sender, e) =>
                    {
                        float fY = e.MarginBounds.Top;
                        float fLineHeight = fnt.GetHeight(e.Graphics);
                        while (iLine < sLines.Length && fY + fLineHeight <= e.MarginBounds.Bottom)
                        {
                            e.Graphics.DrawString(sLines[iLine++], fnt, Brushes.Black, e.MarginBounds.Left, fY);
                            fY += fLineHeight;
                        }
                        e.HasMorePages = iLine < sLines.Length;
                    };
                    pd.Print();
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }
    }
}
