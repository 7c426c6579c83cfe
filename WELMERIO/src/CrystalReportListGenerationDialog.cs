/*
 * Lets the user maintain a list of Crystal Report files, each with a display title, and returns
 * the edited list as text. The constructor splits the incoming text into title/path pairs and
 * fills the checkable list view. The link picks a .rpt file and proposes a title, Add appends the
 * row, Delete removes checked rows, and the context menu starts an in-place title edit. OK
 * rebuilds the same text format from the rows into Result; Cancel leaves Result as the string
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

using System.IO;
using System.Reflection;

namespace WELMERIO.Forms {
    public partial class CrystalReportListGenerationDialog : FormExtended {

        /// <summary>
        /// Ends every entry in the list text, including the last one written by OK.
        /// </summary>
        private const string _sLineSep = "\r\n";
        /// <summary>
        /// Separates a title from its file path inside one entry.
        /// </summary>
        private const string _sStrSep = "¶";

        #region Member Variables

        /// <summary>
        /// Holds the caller's list text until OK replaces it, so Result returns the original string
        /// if OK is never pressed.
        /// </summary>
        private string _sResult;
        /// <summary>
        /// Starting folder for the file picker; once non-null, even as an empty string, it is
        /// reused on every later pick.
        /// </summary>
        private string _sDefaultDir;
        private string _sSecondaryLookupDir; // If _sDefaultDir fails this direcotry will be use.
        /// <summary>
        /// Prompt shown in the read-only file box at start and after each add; Add skips the box
        /// only when it is blank or begins with "Click".
        /// </summary>
        private string _sBillFormatFileMsg = "";

        #endregion

        #region Constructor
        /// <summary>
        /// sDialogTitle becomes the caption, and sFileSelectLinkText becomes both the link text and
        /// the picker title.
        /// </summary>
        public CrystalReportListGenerationDialog(string sDialogTitle, string sFileMsg, string sFileSelectLinkText,
                                                    string sCurrentListDataParagraphs, string sSecondaryLookupDir) {
            InitializeComponent();

            this.Text = sDialogTitle;
            _sBillFormatFileMsg = sFileMsg;
            lnkAddNewTemplate.Text = sFileSelectLinkText;
            openTempleteFileDialog.Title = sFileSelectLinkText;
            _sResult = sCurrentListDataParagraphs;
            _sSecondaryLookupDir = sSecondaryLookupDir;

            // Each parsed pair becomes one row, with Str1 in the title column and Str2 in the path
            // column.
            List<StructUtil.StrStr> dataSet = StructUtil.GetStrStrList(sCurrentListDataParagraphs, _sLineSep, _sStrSep);
            txtBillFile.Text = _sBillFormatFileMsg;

            foreach (StructUtil.StrStr s in dataSet) {
                ListViewItem item = new ListViewItem(s.Str1);
                // Icons alternate by position, read before the add: rows 0, 2, 4 get image 0, and
                // rows 1, 3 get image 1.
                if (lstBillTemplete.Items.Count % 2 == 0) {
                    item.ImageIndex = 0;
                } else {
                    item.ImageIndex = 1;
                }
                item.SubItems.Add(s.Str2);
                lstBillTemplete.Items.Add(item);
            }
        }
        #endregion

        #region Form Event Handlers
        //Form
        private void Form_Load(object sender, EventArgs e) {
            try {
                Cursor.Current = Cursors.WaitCursor;
                // Uses the last saved size or 80 percent of the parent, then centres the form;
                // StartPosition is Manual, so these values stand.
                Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                Location = FormUtil.CenterParentLocation(this);
            } catch (Exception ex) {
                // A failure is only shown and logged, with the inner exception's message on its
                // own line; the form still opens.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            } finally {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Compares the path column ignoring case, so a path that differs only in letter case
        /// counts as already added.
        /// </summary>
        private bool IsFileAlreadyAdded(string sFilePath) {
            foreach (ListViewItem item in lstBillTemplete.Items) {
                // 2nd subitem is file path
                if (item.SubItems[1].Text.Equals(sFilePath, StringComparison.InvariantCultureIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        //Button
        public string Result {
            get { return _sResult; }
        }
        private void cmdOK_Click(object sender, EventArgs e) {
            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in lstBillTemplete.Items) {
                // Writes title, field separator, path and line separator for each row in list
                // order.
                sb.AppendFormat("{0}{1}{2}{3}", item.SubItems[0].Text, _sStrSep, item.SubItems[1].Text, _sLineSep);
            }
            _sResult = sb.ToString();
            // OK starts disabled and is enabled only by an add, a delete or a label edit.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdAddBillFormat_Click(object sender, EventArgs e) {
            string billFile = txtBillFile.Text.Trim();
            string title = txtBillFormatTitle.Text.Trim();

            // A blank box or the prompt text means no file was picked, so the click does nothing.
            if (billFile.Length == 0 || billFile.StartsWith("Click")) return;
            if (title.Length == 0) {
                Msg.ShowWarning("Title cannot be empty");
                txtBillFormatTitle.Select();
                return;
            }

            ListViewItem item = new ListViewItem(title);
            if (lstBillTemplete.Items.Count % 2 == 0) {
                item.ImageIndex = 0;
            } else {
                item.ImageIndex = 1;
            }
            item.SubItems.Add(billFile);
            lstBillTemplete.Items.Add(item);
            cmdOK.Enabled = true;

            // Resets the add area so another file must be picked before Add is enabled again.
            txtBillFile.Text = _sBillFormatFileMsg;
            txtBillFormatTitle.Text = "";
            txtBillFormatTitle.Enabled = false;
            cmdAddBillFormat.Enabled = false;
        }

        private void cmdDelete_Click(object sender, EventArgs e) {
            try {
                // Works on checked rows, not the selected one.
                if (lstBillTemplete.CheckedIndices.Count == 0) return;

                // Only Yes proceeds; No is the default button.
                if (Msg.AskQuestion("Are you sure to delete the selected file form the list?",
                            MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                    return;
                foreach (ListViewItem item in lstBillTemplete.CheckedItems) {
                    lstBillTemplete.Items.Remove(item);
                }
                cmdDelete.Enabled = lstBillTemplete.CheckedIndices.Count > 0;
                cmdOK.Enabled = true;

            } catch (Exception ex) {
                // Any exception here is only logged, with no message to the user.
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Fires whenever a title edit ends, so OK is enabled even if the text did not change.
        /// </summary>
        private void lstBillTemplete_AfterLabelEdit(object sender, LabelEditEventArgs e) {
            cmdOK.Enabled = true;
        }

        private void lstBillTemplete_ItemChecked(object sender, ItemCheckedEventArgs e) {
            // Delete is enabled exactly while at least one row is checked.
            cmdDelete.Enabled = lstBillTemplete.CheckedIndices.Count > 0;
        }
        private void lnkAddNewTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Check for the last added file directory and use it with openFileDialog
            try {
                // On the first pick, takes the folder of the last row's path.
                if (_sDefaultDir == null && lstBillTemplete.Items.Count > 0) {
                    FileInfo fi = new FileInfo(lstBillTemplete.Items[lstBillTemplete.Items.Count - 1].SubItems[1].Text);
                    DirectoryInfo di = fi.Directory;
                    _sDefaultDir = di.FullName;
                }
            } catch (DirectoryNotFoundException) {
                Msg.ShowWarning("You have unreachable file in the list");
            } catch {
            }

            // If DefaultDir not null then is not a directoryNotFound exception
            // so, check for secondary lookup
            try {
                // The secondary folder is used only if it exists and no folder came from the list.
                if (_sDefaultDir == null) {
                    DirectoryInfo di = new DirectoryInfo(_sSecondaryLookupDir);
                    if (di.Exists) _sDefaultDir = di.FullName;
                }
            } catch {
            }

            // If still not found then give an empty string
            if (_sDefaultDir == null) _sDefaultDir = "";

            // Now set openFileDialog
            openTempleteFileDialog.InitialDirectory = _sDefaultDir;
            // Cancelling the picker leaves the add area unchanged.
            if (openTempleteFileDialog.ShowDialog(this) != DialogResult.OK) return;

            // Check for already added file
            if (IsFileAlreadyAdded(openTempleteFileDialog.FileName)) {
                Msg.ShowWarning("File " + openTempleteFileDialog.FileName + "\r\nis already added");
                return;
            }
            txtBillFile.Text = openTempleteFileDialog.FileName;

            // Set the file name without _SALEBILL_ for result
            string sFileName = new FileInfo(openTempleteFileDialog.FileName).Name;
            // Cuts the name at the last dot; a name such as ".rpt", whose dot is at index 0, is
            // kept whole.
            int i = sFileName.LastIndexOf('.');
            if (i > 0) {
                sFileName = sFileName.Substring(0, i);
            }
            // An eight-letter "salebill" prefix in any case is dropped unless it is the whole
            // name, so "SALEBILL_Invoice" becomes "_Invoice" and "salebill" stays.
            string sLower = sFileName.ToLower();
            // Since _SALEBILL_ will be capital we did not care abt lower or upper
            if (sLower != "salebill" && sLower.StartsWith("salebill")) {
                sFileName = sFileName.Substring(8);
            }
            // The proposed title can still be changed before Add.
            txtBillFormatTitle.Text = DBH.GetUserFriendlyDBColName(sFileName);
            txtBillFormatTitle.Enabled = true;
            cmdAddBillFormat.Enabled = true;
            txtBillFormatTitle.Select();
        }
        #endregion

        #region Context Menu Event Handler
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // Suppresses the menu when no row is selected, so Edit Title always has a target.
            if (lstBillTemplete.SelectedIndices.Count == 0) {
                e.Cancel = true;
            }
        }

        private void mnuCtxEditTitle_Click(object sender, EventArgs e) {
            if (lstBillTemplete.SelectedIndices.Count == 0) return;
            // MultiSelect is off, so index 0 is the only selected row; the edit ends in
            // AfterLabelEdit.
            lstBillTemplete.SelectedItems[0].BeginEdit();
        }
        #endregion

        /// <summary>
        /// Leaves Result untouched; the button's DialogResult is Cancel.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e) {
            Close();
        }
    }
}
