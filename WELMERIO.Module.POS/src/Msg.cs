using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// Utility class to show error, warning and information Message boxes.
    /// </summary>
    internal static class Msg
    {
        #region External Dll Declaration

        /// <summary>
        /// Find particular window handle by calling this function.
        /// </summary>
        /// <param name="classname"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(IntPtr classname, String title);

        /// <summary>
        /// Move Window of Paticular handle using this function.
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="nWidth"></param>
        /// <param name="nHeight"></param>
        /// <param name="rePaint"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        static extern void MoveWindow(System.IntPtr hwnd, int X, int Y, int nWidth, int nHeight, bool rePaint);

        /// <summary>
        /// Get Window bounds of particular window handle
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        static extern bool GetWindowRectUser32(System.IntPtr hwnd, out System.Drawing.Rectangle rect);

        // Mono has no user32 window functions: there the box is left where Mono shows it.
        static readonly bool _bolUser32 = Type.GetType("Mono.Runtime") == null;
        static bool GetWindowRect(IntPtr hwnd, out Rectangle rect) { rect = new Rectangle(); return _bolUser32 && GetWindowRectUser32(hwnd, out rect); }

        #endregion

        /// <summary>
        /// Show Generic information message box.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowInfo(object message)
        {
            // Every box uses the product name as its caption; the positioning helpers find the box
            // by this same title.
            MessageBox.Show(message.ToString(), Program.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Show Generic information message box.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowInfo(object message, IntPtr handle)
        {
            // The box is centred on the window whose handle is given, using that window's screen
            // bounds.
            System.Drawing.Rectangle rectOwner;

            rectOwner = new System.Drawing.Rectangle();
            GetWindowRect(handle, out rectOwner);
            // The mover must start before Show, because Show blocks until the box is closed; the
            // worker then finds the box once it appears.
            FindAndMoveMsgBox(rectOwner, true, Program.Title);

            MessageBox.Show(message.ToString(), Program.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Show Generic information message box.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowInfo(object message, System.Drawing.Point pnt)
        {
            // Places the box's top-left corner at the given screen point rather than centring it.
            FindAndMoveMsgBox(pnt.X, pnt.Y, true, Program.Title);
            MessageBox.Show(message.ToString(), Program.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Show Generic Error message box.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowError(object message)
        {
            MessageBox.Show(message.ToString(), Program.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Show Generic Error message box.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowError(object message, IntPtr handle)
        {
            System.Drawing.Rectangle rectOwner;

            rectOwner = new System.Drawing.Rectangle();
            GetWindowRect(handle, out rectOwner);
            FindAndMoveMsgBox(rectOwner, true, Program.Title);

            MessageBox.Show(message.ToString(), Program.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Show Generic warning message box.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowWaring(object message)
        {
            MessageBox.Show(message.ToString(), Program.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Show Generic warning message box.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowWaring(object message, IntPtr handle)
        {
            System.Drawing.Rectangle rectOwner;

            rectOwner = new System.Drawing.Rectangle();
            GetWindowRect(handle, out rectOwner);
            FindAndMoveMsgBox(rectOwner, true, Program.Title);

            MessageBox.Show(message.ToString(), Program.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Generic Ask Question popup message box.
        /// Returns DialogResult: Yes | No.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult AskQuestion(object message)
        {
            return MessageBox.Show(message.ToString(), Program.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Generic Ask Question popup message box.
        /// Returns DialogResult: Yes | No.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult AskQuestion(object message, IntPtr handle)
        {
            System.Drawing.Rectangle rectOwner;

            rectOwner = new System.Drawing.Rectangle();
            GetWindowRect(handle, out rectOwner);
            FindAndMoveMsgBox(rectOwner, true, Program.Title);

            return MessageBox.Show(message.ToString(), Program.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Generic Ask Question popup message box.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult AskQuestion(object message, MessageBoxButtons mbb)
        {
            return MessageBox.Show(message.ToString(), Program.Title, mbb, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Generic Ask Question popup message box.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult AskQuestion(object message, MessageBoxButtons mbb, MessageBoxDefaultButton mbdb)
        {
            return MessageBox.Show(message.ToString(), Program.Title, mbb, MessageBoxIcon.Question, mbdb);
        }

        /// <summary>
        /// Generic Ask Question popup message box.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult AskQuestion(object message, MessageBoxButtons mbb, MessageBoxDefaultButton mbdb, MessageBoxIcon mbi)
        {
            return MessageBox.Show(message.ToString(), Program.Title, mbb, mbi, mbdb);
        }

        /// <summary>
        /// Generic Ask Question popup message box.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult AskQuestion(object message, MessageBoxButtons mbb, MessageBoxDefaultButton mbdb, MessageBoxIcon mbi, IntPtr handle)
        {
            System.Drawing.Rectangle rectOwner;

            rectOwner = new System.Drawing.Rectangle();
            GetWindowRect(handle, out rectOwner);
            FindAndMoveMsgBox(rectOwner, true, Program.Title);

            return MessageBox.Show(message.ToString(), Program.Title, mbb, mbi, mbdb);
        }

        /// <summary>
        /// Moves Message box above center of the owner window, whose boundary rectangle is c
        /// </summary>
        /// <param name="c"></param>
        /// <param name="repaint"></param>
        /// <param name="title"></param>
        private static void FindAndMoveMsgBox(Rectangle c, bool repaint, string title)
        {
            if (!_bolUser32) return;
            // Runs on a separate thread because the calling thread is blocked inside
            // MessageBox.Show while the box is open.
            Thread t = new Thread(new ThreadStart(delegate
            {
                IntPtr hwnd = new IntPtr(0);

                // Polls until a top-level window with the given title exists; the loop has no
                // timeout or delay.
                do
                {
                    hwnd = FindWindow(new IntPtr(0), title);
                }
                while (hwnd == new IntPtr(0));

                // GetWindowRect fills a native RECT of left, top, right, bottom; marshalled into a
                // Rectangle, X and Y hold left and top, Width holds right and Height holds bottom.
                Rectangle rectBox = new Rectangle();
                GetWindowRect(hwnd, out rectBox);
                // The size is therefore right minus left, for example a RECT of 100, 50, 400, 250
                // gives width 300 and height 200.
                int width = rectBox.Width - rectBox.X;
                int height = rectBox.Height - rectBox.Y;
                // The owner's size is derived the same way, because its rectangle also came from
                // GetWindowRect.
                int ownerWidth = c.Width - c.X;
                int ownerHeight = c.Height - c.Y;
                int dx;

                // Centres horizontally: owner at X 0 and width 800 with a 300 wide box gives dx =
                // 0 + (800 - 300) / 2 = 250; a wider box starts left of the owner.
                if (ownerWidth >= width)
                    dx = c.X + ((ownerWidth - width) / 2);
                else
                    dx = c.X - ((width - ownerWidth) / 2);

                int dy;
                // Same rule vertically, so a taller box extends above and below the owner evenly.
                if (ownerHeight >= height)
                    dy = c.Y + ((ownerHeight - height) / 2);
                else
                    dy = c.Y - ((height - ownerHeight) / 2);

                // Only the position changes; passing the measured width and height keeps the box's
                // own size.
                MoveWindow(hwnd, dx, dy, width, height, repaint);

            }));
            t.Start();
        }

        /// <summary>
        /// Moves Message box to the point (x, y).
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="repaint"></param>
        /// <param name="title"></param>
        private static void FindAndMoveMsgBox(int x, int y, bool repaint, string title)
        {
            if (!_bolUser32) return;
            Thread t = new Thread(new ThreadStart(delegate
            {
                // Same title search as the centring overload, and it also keeps polling until the
                // box exists.
                IntPtr hwnd = new IntPtr(0);

                do
                {
                    hwnd = FindWindow(new IntPtr(0), title);
                }
                while (hwnd == new IntPtr(0));

                Rectangle rectBox = new Rectangle();
                GetWindowRect(hwnd, out rectBox);
                // Width and height come from right minus left and bottom minus top, as in the
                // centring overload.
                int width = rectBox.Width - rectBox.X;
                int height = rectBox.Height - rectBox.Y;

                MoveWindow(hwnd, x, y, width, height, repaint);

            }));
            t.Start();
        }

    }
}
