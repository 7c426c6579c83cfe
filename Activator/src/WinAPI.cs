using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Activator
{
    /// <summary>
    /// Collection of API calls made to the OS.
    /// </summary>
    public static class WinAPI
    {
        private const Int32 GWL_STYLE = -16;
        private const Int32 WS_DISABLED = 0x08000000;

        /// <summary>
        /// This method is used to Windows to manipulate the state of different properties of a window.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <param name="nIndex">The index to change (here GWL_STYLE).</param>
        /// <param name="dwNewLong">The new value.</param>
        /// <returns>The previous value of the property.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 SetWindowLong(
          IntPtr hWnd,
          Int32 nIndex,
          Int32 dwNewLong
          );

        /// <summary>
        /// This call is used to determine a window's property.
        /// </summary>
        /// <param name="hWnd">The window handle.</param>
        /// <param name="nIndex">The index to query.</param>
        /// <returns>The index associated with the property requested.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 GetWindowLong(
          IntPtr hWnd,
          Int32 nIndex
          );

        /// <summary>
        /// This method is used to enable or disable a window.
        /// </summary>
        /// <param name="enabled">Whether the window should be enabled or not.</param>
        /// <param name="handle">The window handle.</param>
        public static void SetNativeEnabled(Boolean enabled, IntPtr handle)
        {
            // Mono has no SetWindowLong for the native WS_DISABLED style: the window's own Enabled
            // state stands in for it.
            Control ctrl = Control.FromHandle(handle);
            if (ctrl != null) ctrl.Enabled = enabled;
        }
    }
}
