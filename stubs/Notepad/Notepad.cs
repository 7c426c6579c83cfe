// Stand-in for Windows Notepad (a host program not on this machine), which the program starts by file name to show a
// draft bill (DataPrinting.ExecuteBillFile): a window that shows the text file it is given, read-only.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Notepad
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Notepad takes its whole command line as the file name, spaces included.
            string sFile = string.Join(" ", args);
            Form frm = new Form { Text = Path.GetFileName(sFile) + " - Notepad", Size = new Size(800, 600) };
            frm.Controls.Add(new TextBox
            {
                Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 10), Text = File.ReadAllText(sFile)
            });
            Application.Run(frm);
        }
    }
}
