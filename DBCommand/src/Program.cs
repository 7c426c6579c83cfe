using System;
using System.Windows.Forms;

namespace DBCommand
{
    static class Program
    {
        private static Arguments _args;

        /// <summary>
        /// Started by the main program as: DBCommand -Host="..." -Database="..." [-UserID="..."], with the password, if any, in
        /// the environment variable DBCOMMAND_PASSWORD
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            _args = new Arguments(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CommandWindow());
        }

        /// <summary>
        /// The command line the program was started with.
        /// </summary>
        public static Arguments Args
        {
            get { return _args ?? new Arguments(new string[0]); }
        }

        public static string Title
        {
            get { return "WELMERIO DB Command"; }
        }
    }
}
