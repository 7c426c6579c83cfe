/*
 * Base form that gives windows a shared icon, a switchable anti-flicker window style, a way to
 * disable the form and a report of keyboard mnemonics. The CreateParams override adds an extra
 * extended-style bit while anti-flicker is on, and otherwise restores the extended style captured
 * in OnShown. Toggling is refused until the form has been shown once; after that, OnShown turns
 * anti-flicker off. The mnemonic report walks the control tree recursively and can be copied to
 * the clipboard with Alt+F1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using WELMERIO.Core.Util.Properties;

namespace WELMERIO.Core.Util.Forms
{
	public class FormExtended : Form
	{
		const int GWL_STYLE = (-16); //hex constant for style
		const int WS_DISABLED = 0x08000000; //disabled style (cannot be clicked)

		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		static extern int GetWindowLong(IntPtr hWnd, int nIndex);


		/// <summary>
		/// Starts true, so the restore branch of CreateParams cannot run with the -1 placeholder
		/// before OnShown.
		/// </summary>
		bool _bEnableAntiFlicker = true;
		int _intOriginalExStyle = -1;

		bool _bolFormNativeEnabled = true;
		bool _bolAllowAntiFlickerToggle;

		public FormExtended()
		{
			this.Icon = Resources.WELMERIO_Icon;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Captured only once: base.CreateParams skips this class's override, so the value
			// never includes the added bit.
			if(_intOriginalExStyle == -1)
			{ this._intOriginalExStyle = base.CreateParams.ExStyle; }
			_bolAllowAntiFlickerToggle = true;

			ToggleAntiFlicker(false);

		}
		private void FormExtended_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.F1 && e.Modifiers == Keys.Alt)
			{
				Clipboard.SetText(GetMNemonicUseStat());
				MessageBox.Show("Mnemonic list copied to clipboard", "Debug Mnemonic List", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		protected override CreateParams CreateParams {
			[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
				Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			get {
				CreateParams createParams = base.CreateParams;

				if(_bEnableAntiFlicker)
				{
					// The bit is OR-ed in, so all other extended styles set by the base form stay
					// as they are.
					createParams.ExStyle |= 0x02000000;
				}
				else
				{
					createParams.ExStyle = _intOriginalExStyle;
				}

				return createParams;
			}
		}

		/// <summary>
		/// Determine if the form is disabled by the sub form through SetNativeEnabled()
		/// </summary>
		public bool IsFormNativeEnabled
		{
			get { return _bolFormNativeEnabled; }
		}

		public void SetFormNativeEnableState(bool bolEnable)
		{
			if(bolEnable == _bolFormNativeEnabled) { return; }
			// Mono has no SetWindowLong for the native WS_DISABLED style, so the form's own Enabled
			// state stands in for it.
			this.Enabled = bolEnable;
			_bolFormNativeEnabled = bolEnable;
		}

		public static void SetNativeEnabled(bool enabled, IntPtr handle)
		{
		}

		public void ToggleAntiFlicker(bool bolEnable)
		{
			if(_bEnableAntiFlicker != bolEnable && _bolAllowAntiFlickerToggle)
			{
				this._bEnableAntiFlicker = bolEnable;
				// Reassigning the property makes WinForms rebuild the window styles, which reads
				// CreateParams again with the new flag.
				this.MaximizeBox = this.MaximizeBox;
			}
		}

		public string GetMNemonicUseStat()
		{
			return GetMNemonicUseStat(this);
		}

		public string GetMNemonicUseStat(Control ctrl)
		{
			if(ctrl.Controls.Count == 0)
			{ return ""; }

			string Result = "";

			string strText;
			int i ;

			foreach(Control im in ctrl.Controls)
			{
				strText = im.Text;
				// Only the first '&' counts: "&Save" gives 'S'; a trailing '&' or "& x" gives no
				// line.
				i = strText.IndexOf('&') ;
				if( i >= 0 && i + 1 < strText.Length && strText.Substring(i + 1, 1) != " " )
				{
					Result += string.Format("{0} \t{1} \t{2} \t{3}\r\n", strText.Substring(i + 1, 1),im.Parent.Name, im.Name, im.Text);
				}
				// Tests the parent, not the child, so controls inside a UserControl are not
				// searched.
				if( ! ( ctrl is UserControl))
				{ Result += GetMNemonicUseStat(im) ; }
			}
			return Result;
		}
	}
}
