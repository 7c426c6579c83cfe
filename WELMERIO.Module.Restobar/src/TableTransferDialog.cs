/*
 * Lets the user transfer or merge a source table into a destination table picked from the combo
 * list or typed in. The caller builds the dialog with the candidate table items and a mode, then
 * calls SetTableTransferMergeData to fill in the source table, service place and default operation
 * before showing it. The source service place ID is kept in lblServicePlace.Tag and compared with
 * each item's MyLong, both when the combo loses focus and again on OK. FormClosed resets the
 * fields so the same instance can be shown again.
 */
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;

namespace WELMERIO.Module.Restobar {

	public partial class TableTransferDialog : WELMERIO.Core.Util.Forms.FormExtended {

		/// <summary>
		/// Every element must be a MyItem, because the handlers cast SelectedItem to it and compare
		/// its MyLong with the service place ID.
		/// </summary>
		public TableTransferDialog(object[] myiTableRef, RestobarMode restobarMode){

			InitializeComponent();

			_restobarMode = restobarMode;

			cmbTableRef.Items.Clear();
			cmbTableRef.Items.AddRange(myiTableRef);
		}

		private void Form_Load(object sender, EventArgs e){

			SetPreferenceStyle();
		}

		private void Form_Shown(object sender, EventArgs e){

			cmbTableRef.Select();
		}

		/// <summary>
		/// Tag becomes a boxed int 0 here rather than an Int64, which Convert.ToInt64 still reads
		/// as 0.
		/// </summary>
		private void Form_FormClosed(object sender, FormClosedEventArgs e){

			lblServicePlace.Text = "Unknown";
			lblServicePlace.Tag = 0;
			lblFromTableRef.Text = "Unknown";

			cmbTableRef.SelectedIndex = -1;
			cmbTableRef.Text = "";
		}

		private void SetPreferenceStyle(){

			Font fontDefault = PreferenceSetting.Default.DefaultFont;
			
			this.Font = fontDefault;
			cmbTableRef.Font = new Font(fontDefault, FontStyle.Bold);
		}

		public void SetTableTransferMergeData(string sFromTableRef, string sFromServicePlaceName, Int64 iServicePlaceID, bool bolDefaultOperationTransfer){

			lblServicePlace.Text = sFromServicePlaceName;
			lblServicePlace.Tag = iServicePlaceID;

			lblFromTableRef.Text = sFromTableRef;
			// Index 0 is "Table Transfer" and 1 is "Table Merge", in the order the designer adds
			// them.
			cmbOperation.SelectedIndex = bolDefaultOperationTransfer ? 0 : 1;
		}

		private void cmdOK_Click(object sender, EventArgs e){

			DBH myDBH = null;

			try{

				// The comparison with the source below ignores case, so a typed "a1 " is rejected
				// when the source is "A1".
				String sTableRef = cmbTableRef.Text.Trim().ToUpper();

				if(sTableRef.Length == 0){

					Msg.ShowWarning("Please select or enter the Table Ref.");
					cmbTableRef.Select();
					return;
				}
				else if(lblFromTableRef.Text.Equals(sTableRef, StringComparison.InvariantCultureIgnoreCase)){

					Msg.ShowWarning("Please select or enter a different Table Ref.");
					cmbTableRef.Select();
					return;
				}

				Int64 servicePlaceID = Convert.ToInt64(lblServicePlace.Tag);

				// When the text was typed and matches no list item, SelectedItem is null and this
				// check is skipped.
				if(cmbTableRef.SelectedItem != null && ((MyItem)cmbTableRef.SelectedItem).MyLong != servicePlaceID){

					Msg.ShowWarning("Please select or enter the Table Ref. in same Service Place");
					cmbTableRef.Select();
					lblServicePlaceWarning.Visible = true;
					return;
				}

				// If the Perform call returns false the dialog stays open; the finally block
				// closes the connection either way.
				myDBH = new DBH("Trable Transfer", true);

				if(cmbOperation.SelectedIndex == 0){

					if(RestobarUtil.PerformTableTransfer(myDBH, _restobarMode, lblFromTableRef.Text, cmbTableRef.Text, servicePlaceID)){

						this.DialogResult = DialogResult.OK;
						this.Close();
					}
				}
				else if(RestobarUtil.PerformTableMerge(myDBH, _restobarMode, lblFromTableRef.Text, cmbTableRef.Text, servicePlaceID)){

					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			finally{

				if(myDBH != null){

					myDBH.CloseConnection();
				}
			}
		}

		private void cmbTableRef_KeyDown(object sender, KeyEventArgs e){

			if(e.KeyCode == Keys.Enter){

				// Empty text lets Enter through untouched; otherwise focus moves to OK, which
				// fires Leave and its validation first.
				if(cmbTableRef.Text.Trim().Length == 0){

					return;
				}

				e.SuppressKeyPress = true;
				cmdOK.Focus();
			}
		}

		private void cmbTableRef_Enter(object sender, EventArgs e){

			cmbTableRef.ForeColor = SystemColors.WindowText;
			lblServicePlaceWarning.Visible = false;
		}

		// If typed item exists in the combobox the font will be black, else reddish
		private void cmbTableRef_Leave(object sender, EventArgs e){

			String sTableRef = cmbTableRef.Text.Trim().ToUpper();

			if(sTableRef.Length == 0){

				lblServicePlaceWarning.Visible = false;
				cmbTableRef.ForeColor = SystemColors.WindowText;
				return;
			}

			if(cmbTableRef.SelectedItem != null){

				cmbTableRef.ForeColor = SystemColors.WindowText;

				MyItem myiTable = (MyItem) cmbTableRef.SelectedItem;
				Int64 servicePlaceID = Convert.ToInt64(lblServicePlace.Tag);

				if(myiTable.MyLong == servicePlaceID){

					lblServicePlaceWarning.Visible = false;
				}
				else{

					lblServicePlaceWarning.Visible = true;
				}
			}
			else{

				// FindStringExact ignores case. With no match the upper-cased text is shown in
				// red, and OK still accepts it as the destination.
				Int32 iSelIndex = cmbTableRef.FindStringExact(sTableRef);

				if(iSelIndex < 0){

					lblServicePlaceWarning.Visible = false;
					cmbTableRef.Text = sTableRef;
					cmbTableRef.ForeColor = Color.Red;
				}
				else{

					cmbTableRef.SelectedIndex = iSelIndex;
					cmbTableRef.ForeColor = SystemColors.WindowText;

					MyItem myiTable = (MyItem) cmbTableRef.SelectedItem;
					Int64 servicePlaceID = Convert.ToInt64(lblServicePlace.Tag);

					if(myiTable.MyLong == servicePlaceID){

						lblServicePlaceWarning.Visible = false;
					}
					else{

						lblServicePlaceWarning.Visible = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Reapplies the default font and bold combo font after a theme change.
		/// </summary>
		private void preferenceChangeNotifier_ThemeChanged(object sender, EventArgs e){
			SetPreferenceStyle();
		}
	}
}
