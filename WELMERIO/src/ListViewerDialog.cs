/*
 * Shows a list of objects in a dialog and, when allowed, lets the user remove entries from it. The
 * caller's own list is bound to the ListBox, so each Remove edits that list directly, and the
 * removed objects are also recorded. OK empties that record before closing, which keeps the
 * removals. Any other close, such as Cancel, puts the recorded objects back into the list when the
 * form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.License;
using WELMERIO.Core.DocTran;
using WELMERIO.CReports.FinalAccount;

namespace WELMERIO.Forms
{
    public class ListViewerDialog : Form
    {
        #region Variables

        /// <summary>
        /// Objects taken out by Remove since the dialog opened. OK empties it; otherwise
        /// Form_Closed adds them back to the bound list.
        /// </summary>
        private List<object> lstRemovedItems;
        private IContainer components;
        private ListBox lstBox;
        private ButtonExtended cmdRemove;
        private ButtonExtended cmdOK;
        private PanelExtended panBottom;
        private ButtonExtended cmdCancel;

        #endregion

        #region Constructors

        public ListViewerDialog(string sTitle, List<object> lstObject, bool bolEnableRemove)
        {
            InitializeComponent();

            this.Text = sTitle;
            // The caller's list is bound as is, so removals change that same list object.
            this.lstBox.DataSource = lstObject;
            this.cmdRemove.Visible = bolEnableRemove;
            lstRemovedItems = new List<object>();
        }

        #endregion

        #region Event

        private void Form_Load(object sender, EventArgs e)
        {
            this.cmdOK.Select();
        }

        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
          if (lstRemovedItems.Count > 0)
          {
            var ds = lstBox.DataSource as List<object>;
            if (ds != null)
            {
              // Restored objects are appended after the remaining ones. Removing B from [A,B,C]
              // and then cancelling leaves [A,C,B].
              ds.AddRange(lstRemovedItems);
            }
          }
        }

        private void lstBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmdRemove.Enabled = (lstBox.SelectedIndex >= 0);
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            int iIndex = lstBox.SelectedIndex;
            if (iIndex < 0)
                return;

            object objRem = lstBox.Items[iIndex];

            List<object> lstObject = lstBox.DataSource as List<object>;
            lstObject.Remove(objRem);
            // Setting DataSource to null and back forces the ListBox to rebind, because a
            // List<object> raises no change notice of its own.
            lstBox.DataSource = null;
            lstRemovedItems.Add(objRem);
            lstBox.DataSource = lstObject;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // Clearing before Close keeps Form_Closed from restoring the removed objects.
            this.lstRemovedItems.Clear();
            this.Close();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lstBox = new ListBox();
            this.cmdRemove = new ButtonExtended();
            this.cmdOK = new ButtonExtended();
            this.panBottom = new PanelExtended(this.components);
            this.cmdCancel = new ButtonExtended();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstBox
            // 
            this.lstBox.BackColor = Color.WhiteSmoke;
            this.lstBox.Dock = DockStyle.Fill;
            this.lstBox.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lstBox.FormattingEnabled = true;
            this.lstBox.ItemHeight = 20;
            this.lstBox.Location = new Point(0, 0);
            this.lstBox.Name = "lstBox";
            this.lstBox.Size = new Size(434, 329);
            this.lstBox.TabIndex = 0;
            this.lstBox.SelectedIndexChanged += new EventHandler(this.lstBox_SelectedIndexChanged);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdRemove.Enabled = false;
            this.cmdRemove.Location = new Point(3, 4);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new Size(75, 23);
            this.cmdRemove.TabIndex = 2;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new EventHandler(this.cmdRemove_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cmdOK.Location = new Point(275, 4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // panBottom
            // 
            this.panBottom.BackColor = Color.DarkGray;
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Controls.Add(this.cmdRemove);
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Location = new Point(0, 329);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new Size(434, 32);
            this.panBottom.TabIndex = 1;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(356, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // ListViewerDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(434, 361);
            this.Controls.Add(this.lstBox);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListViewerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "List Viewer";
            this.FormClosed += new FormClosedEventHandler(this.Form_Closed);
            this.Load += new EventHandler(this.Form_Load);
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
