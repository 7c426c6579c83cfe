/*
 * Edits a product naming template in a dialog: fields move between an available list and a
 * selected list, the selected fields can be reordered, and a separator is chosen from a drop-down.
 * The caller passes in the current template string and separator. Form_Load splits the template,
 * and setListItems fills both lists, selects the separator and draws the preview. Add, Remove,
 * Move Up, Move Down and separator changes each alter the controls and then call showPreview,
 * which joins the selected codes. OK rebuilds the template the same way and writes it and the
 * separator into the fields that the two Result properties return.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;

namespace WELMERIO.Forms
{
    public class ProductNamingTemplateDialog : FormExtended
    {
        /// <summary>
        /// Holds the template passed in until OK replaces it with the rebuilt one. cmdOK_Click
        /// compares against it to decide between OK and Cancel.
        /// </summary>
        private string sSelectedProductNamingTemplateString;
        /// <summary>
        /// Holds the separator passed in. cmdOK_Click overwrites it from the combo before it checks
        /// whether the template changed.
        /// </summary>
        private string sSeparatorChar;

        private IContainer components;
        private GroupBox groupBox1;
        private ButtonExtended cmdAdd;
        private ButtonExtended cmdRemove;
        private ButtonExtended cmdOK;
        private ButtonExtended cmdReset;
        private ButtonExtended cmdMoveUp;
        private ButtonExtended cmdMoveDown;
        private GroupBox groupBox2;
        private ListBox lstBoxSrc;
        private ListBox lstBoxDest;
        private Label label1;
        private ComboBoxExtended cmbSeparator;
        private Label lblPreview;
        private ButtonExtended cmdCancel;

        /// <summary>
        /// The constructor only stores the two strings. The lists are filled later, in Form_Load,
        /// so the values passed here decide what is selected when the dialog opens.
        /// </summary>
        public ProductNamingTemplateDialog(string sSelectedProductNamingTemplateString, string sSeparatorChar)
        {
            InitializeComponent();
            this.sSelectedProductNamingTemplateString = sSelectedProductNamingTemplateString;
            this.sSeparatorChar = sSeparatorChar;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The saved template is split on the saved separator. With RemoveEmptyEntries an
                // empty template gives no selected fields, and doubled separators leave no blank
                // entries.
                string[] sSelectedList = sSelectedProductNamingTemplateString.Split(new string[] { sSeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
                // A null template fails in Split above and is reported by the catch block below.
                // In that case the lists stay as the designer left them.
                setListItems(sSelectedList);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // The inner exception's message goes into the log only, not into the message box.
                var errorMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errorMsg.AppendLine();
                    errorMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(errorMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds both lists from scratch and is called by Form_Load and Reset. For example, with
        /// ["CODE","SIZE"] the selected list gets the code label and then the size label, and the
        /// other ten fields go to the available list.
        /// </summary>
        private void setListItems(string[] sSelectedList)
        {
            try
            {
                lstBoxSrc.Items.Clear();
                lstBoxDest.Items.Clear();

                // The capacity matches the twelve fields added below. Each field pairs a display
                // label with the fixed code that is written into the template.
                var allItems = new List<ListItemStrStr>(12);
                // Only the display labels come from company settings. The template stores the
                // fixed codes, so renaming a label does not break saved templates.
                allItems.Add(new ListItemStrStr(CachedCompanySetting.Default.ProductAliasLabel, "ALIAS"));
                allItems.Add(new ListItemStrStr(CachedCompanySetting.Default.ProductCodeLabel, "CODE"));
                allItems.Add(new ListItemStrStr("Group", "GROUP"));
                allItems.Add(new ListItemStrStr("Category", "CATEGORY"));
                allItems.Add(new ListItemStrStr("Unit-1", "UNIT1"));
                allItems.Add(new ListItemStrStr("Unit-2", "UNIT2"));
                allItems.Add(new ListItemStrStr(CachedCompanySetting.Default.ProductSizeLabel, "SIZE"));
                allItems.Add(new ListItemStrStr("Barcode", "BARCODE"));
                allItems.Add(new ListItemStrStr(CachedCompanySetting.Default.ProductNoteLabel, "NOTE"));
                allItems.Add(new ListItemStrStr("Purchase Rate", "PRATE"));
                allItems.Add(new ListItemStrStr("Sale Rate", "SRATE"));
                allItems.Add(new ListItemStrStr("MRP", "MRP"));

                // The outer loop walks the saved template, so the selected list keeps the saved
                // order rather than the fixed order.
                foreach (string sItem in sSelectedList)
                {
                    foreach (ListItemStrStr itm in allItems)
                    {
                        if (itm.InnerValue == sItem)
                        {
                            lstBoxDest.Items.Add(itm);
                            // Breaking right after the Remove is required: the foreach enumerator
                            // must not advance once allItems has changed, or it throws. Because
                            // each match is removed, a code repeated in the saved template is
                            // added only once, and unknown codes are skipped.
                            allItems.Remove(itm);
                            break;
                        }
                    }
                }

                // The fields left over stay in the fixed order above, not in template order.
                foreach (ListItemStrStr itm in allItems)
                {
                    lstBoxSrc.Items.Add(itm);
                }

                // A space is stored as " " but listed as "Space", so it is mapped to entry 0 here.
                // Any other value is selected by matching its text.
                if (sSeparatorChar == " ")
                {
                    cmbSeparator.SelectedIndex = 0;
                }
                else
                {
                    // The combo is a DropDownList, so setting Text can only pick one of its listed
                    // symbols. A stored separator must equal one of them to appear selected.
                    cmbSeparator.Text = sSeparatorChar;
                }

                // The preview is drawn here because SelectionChangeCommitted fires only on user
                // choices, not on the selection made in code above.
                showPreview();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }

        }

        /// <summary>
        /// Called after every change to the selected list or the separator. With no selected fields
        /// the label reads just "Preview: ".
        /// </summary>
        private void showPreview()
        {
            string sSeparator;
            // Entry 0 is the word "Space", so its text cannot be used. Index 0, or -1 with nothing
            // selected, means an actual space.
            if (cmbSeparator.SelectedIndex > 0)
            {
                sSeparator = cmbSeparator.Text;
            }
            else
            {
                sSeparator = " ";
            }

            // The preview shows codes rather than labels. For example, CODE and SIZE with "-" show
            // "Preview: CODE-SIZE".
            var sPreview = new StringBuilder("Preview: ");
            if (lstBoxDest.Items.Count > 0)
            {
                sPreview.Append(((ListItemStrStr)lstBoxDest.Items[0]).InnerValue);

                // The separator is written only before the second and later codes, so there is no
                // separator at either end. A single field gives just its code.
                for (int ivar = 1; ivar < lstBoxDest.Items.Count; ivar++)
                {
                    sPreview.Append(sSeparator);
                    sPreview.Append(((ListItemStrStr)lstBoxDest.Items[ivar]).InnerValue);
                }
            }
            lblPreview.Text = sPreview.ToString();
        }

        /// <summary>
        /// The moved field is appended to the end of the selected list. If nothing is selected, the
        /// click does nothing.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            var selectedItem = lstBoxSrc.SelectedItem;
            if (selectedItem != null)
            {
                lstBoxSrc.Items.Remove(selectedItem);
                lstBoxDest.Items.Add(selectedItem);
                showPreview();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // cmdCancel's DialogResult is Cancel, so closing here reports Cancel.
            this.Close();
        }

        /// <summary>
        /// The field goes back to the end of the available list. The available list therefore
        /// drifts from the fixed order until Reset or the next time the dialog opens.
        /// </summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            var selectedItem = lstBoxDest.SelectedItem;
            if (selectedItem != null)
            {
                lstBoxDest.Items.Remove(selectedItem);
                lstBoxSrc.Items.Add(selectedItem);
                showPreview();
            }
        }

        /// <summary>
        /// Example: with [A,B,C] and index 2 selected, C is removed and inserted at 1, giving
        /// [A,C,B] with index 1 selected.
        /// </summary>
        private void cmdMoveUp_Click(object sender, EventArgs e)
        {
            int iSelectedIndex = lstBoxDest.SelectedIndex;
            // Index 0 cannot move up, and -1 means nothing is selected.
            if (iSelectedIndex > 0)
            {
                // BeginUpdate holds off repainting so the list is not redrawn between the remove
                // and the insert.
                lstBoxDest.BeginUpdate();

                var selectedItem = lstBoxDest.SelectedItem;
                lstBoxDest.Items.RemoveAt(iSelectedIndex);

                iSelectedIndex--;
                lstBoxDest.Items.Insert(iSelectedIndex, selectedItem);

                lstBoxDest.EndUpdate();
                // RemoveAt clears the selection, so the moved item is selected again so that
                // repeated clicks keep moving it.
                lstBoxDest.SelectedIndex = iSelectedIndex;

                showPreview();
            }
        }

        private void cmdMoveDown_Click(object sender, EventArgs e)
        {
            int iSelectedIndex = lstBoxDest.SelectedIndex;
            // The last item cannot move down.
            if (iSelectedIndex >= 0 && iSelectedIndex < lstBoxDest.Items.Count - 1)
            {
                lstBoxDest.BeginUpdate();

                var selectedItem = lstBoxDest.SelectedItem;
                lstBoxDest.Items.RemoveAt(iSelectedIndex);

                iSelectedIndex++;
                lstBoxDest.Items.Insert(iSelectedIndex, selectedItem);

                lstBoxDest.EndUpdate();
                lstBoxDest.SelectedIndex = iSelectedIndex;

                showPreview();
            }
        }

        private void cmdReset_Click(object sender, EventArgs e)
        {
            if (Msg.AskQuestion("Are you sure to reset setting?") == DialogResult.Yes)
            {
                // Reset returns every field to the available list and restores the separator
                // passed in, since sSeparatorChar changes only in OK.
                string[] sList = new string[] { };
                setListItems(sList);
            }
        }

        /// <summary>
        /// Example: CODE then SIZE with "-" selected builds "CODE-SIZE". If that equals the
        /// template passed in, the dialog closes with Cancel. Otherwise it closes with OK.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {

            // This uses the same separator rule as showPreview, so the result matches the preview.
            if (cmbSeparator.SelectedIndex > 0)
            {
                sSeparatorChar = cmbSeparator.Text;
            }
            else
            {
                sSeparatorChar = " ";
            }


            var sTemplateString = new StringBuilder();
            // With no selected fields the template is empty. That counts as unchanged only if the
            // template passed in was empty too; otherwise OK returns an empty template.
            if (lstBoxDest.Items.Count > 0)
            {
                sTemplateString.Append(((ListItemStrStr)lstBoxDest.Items[0]).InnerValue);

                for (int ivar = 1; ivar < lstBoxDest.Items.Count; ivar++)
                {
                    sTemplateString.Append(sSeparatorChar);
                    sTemplateString.Append(((ListItemStrStr)lstBoxDest.Items[ivar]).InnerValue);
                }
            }
            // With fewer than two fields the separator is not in the string, so changing only the
            // separator counts as unchanged and returns Cancel.
            if (sTemplateString.ToString() == sSelectedProductNamingTemplateString)
            {
                // DialogResult is set before Close so the caller of ShowDialog sees Cancel, even
                // though the OK button was pressed.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            else
            {
                // Stored here so ResultTemplateString returns the new string once ShowDialog
                // returns OK.
                sSelectedProductNamingTemplateString = sTemplateString.ToString();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// This is how a separator change reaches the preview. Choosing an item in the drop-down
        /// commits the change at once.
        /// </summary>
        private void cmbSeparator_SelectionChangeCommitted(object sender, EventArgs e)
        {
            showPreview();
        }

        /// <summary>
        /// Holds the new template only after OK. On Cancel it is the string passed in.
        /// </summary>
        public string ResultTemplateString
        {
            get
            {
                return sSelectedProductNamingTemplateString;
            }
        }

        /// <summary>
        /// The separator is assigned in cmdOK_Click before the change check. So after OK it holds
        /// the chosen separator even when the dialog returned Cancel because the template was
        /// unchanged. After the Cancel button it is still the value passed in.
        /// </summary>
        public string ResultSeparatorChar
        {
            get
            {
                return sSeparatorChar;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter run cmdOK_Click, and CancelButton makes Escape close with
        /// Cancel. Entry 0 of cmbSeparator must remain "Space", because showPreview, cmdOK_Click
        /// and setListItems all treat index 0 as a space character.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lstBoxSrc = new ListBox();
            this.cmdAdd = new ButtonExtended();
            this.cmdRemove = new ButtonExtended();
            this.cmdOK = new ButtonExtended();
            this.cmdReset = new ButtonExtended();
            this.cmdMoveUp = new ButtonExtended();
            this.cmdMoveDown = new ButtonExtended();
            this.groupBox2 = new GroupBox();
            this.lstBoxDest = new ListBox();
            this.label1 = new Label();
            this.cmbSeparator = new ComboBoxExtended();
            this.lblPreview = new Label();
            this.cmdCancel = new ButtonExtended();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstBoxSrc);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(153, 289);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "A&vailable Fields";
            // 
            // lstBoxSrc
            // 
            this.lstBoxSrc.Dock = DockStyle.Fill;
            this.lstBoxSrc.FormattingEnabled = true;
            this.lstBoxSrc.Location = new Point(3, 16);
            this.lstBoxSrc.Name = "lstBoxSrc";
            this.lstBoxSrc.Size = new Size(147, 270);
            this.lstBoxSrc.TabIndex = 0;
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new Point(171, 136);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new Size(75, 23);
            this.cmdAdd.TabIndex = 1;
            this.cmdAdd.Text = "&Add ->";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Location = new Point(171, 176);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new Size(75, 23);
            this.cmdRemove.TabIndex = 2;
            this.cmdRemove.Text = "<- &Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new EventHandler(this.cmdRemove_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new Point(411, 38);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdReset
            // 
            this.cmdReset.Location = new Point(410, 220);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new Size(75, 23);
            this.cmdReset.TabIndex = 6;
            this.cmdReset.Text = "R&eset";
            this.cmdReset.UseVisualStyleBackColor = true;
            this.cmdReset.Click += new EventHandler(this.cmdReset_Click);
            // 
            // cmdMoveUp
            // 
            this.cmdMoveUp.Location = new Point(410, 249);
            this.cmdMoveUp.Name = "cmdMoveUp";
            this.cmdMoveUp.Size = new Size(75, 23);
            this.cmdMoveUp.TabIndex = 7;
            this.cmdMoveUp.Text = "Move &Up";
            this.cmdMoveUp.UseVisualStyleBackColor = true;
            this.cmdMoveUp.Click += new EventHandler(this.cmdMoveUp_Click);
            // 
            // cmdMoveDown
            // 
            this.cmdMoveDown.Location = new Point(410, 278);
            this.cmdMoveDown.Name = "cmdMoveDown";
            this.cmdMoveDown.Size = new Size(75, 23);
            this.cmdMoveDown.TabIndex = 8;
            this.cmdMoveDown.Text = "Move &Down";
            this.cmdMoveDown.UseVisualStyleBackColor = true;
            this.cmdMoveDown.Click += new EventHandler(this.cmdMoveDown_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstBoxDest);
            this.groupBox2.Location = new Point(252, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(153, 289);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Selec&ted Fields";
            // 
            // lstBoxDest
            // 
            this.lstBoxDest.Dock = DockStyle.Fill;
            this.lstBoxDest.FormattingEnabled = true;
            this.lstBoxDest.Location = new Point(3, 16);
            this.lstBoxDest.Name = "lstBoxDest";
            this.lstBoxDest.Size = new Size(147, 270);
            this.lstBoxDest.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 311);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Separator";
            // 
            // cmbSeparator
            // 
            this.cmbSeparator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSeparator.FormattingEnabled = true;
            this.cmbSeparator.Items.AddRange(new object[] {
                "Space",
                "!",
                "@",
                "#",
                "$",
                "%",
                "&",
                "*",
                "-",
                "+",
                "=",
                "|",
                "\\",
                "/",
                ",",
                ".",
                "~"});
            this.cmbSeparator.Location = new Point(71, 308);
            this.cmbSeparator.Name = "cmbSeparator";
            this.cmbSeparator.Size = new Size(91, 21);
            this.cmbSeparator.TabIndex = 10;
            this.cmbSeparator.SelectionChangeCommitted += new EventHandler(this.cmbSeparator_SelectionChangeCommitted);
            // 
            // lblPreview
            // 
            this.lblPreview.AutoEllipsis = true;
            this.lblPreview.BorderStyle = BorderStyle.Fixed3D;
            this.lblPreview.Location = new Point(12, 341);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new Size(473, 20);
            this.lblPreview.TabIndex = 11;
            this.lblPreview.Text = "Preview: ";
            this.lblPreview.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPreview.UseMnemonic = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(411, 67);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // ProductNamingTemplateDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(497, 366);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblPreview);
            this.Controls.Add(this.cmbSeparator);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cmdMoveDown);
            this.Controls.Add(this.cmdMoveUp);
            this.Controls.Add(this.cmdReset);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductNamingTemplateDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Define Naming Template";
            this.Load += new EventHandler(this.Form_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// The ListBox shows ToString, which is the label. As a struct, Items.Remove matches any
        /// item with equal field values.
        /// </summary>
        private struct ListItemStrStr
        {
            /// <summary>
            /// The label shown in the lists. For several fields it comes from company settings.
            /// </summary>
            public string ShowValue;
            /// <summary>
            /// The fixed code written into the template and the preview. setListItems matches saved
            /// entries against it.
            /// </summary>
            public string InnerValue;

            public ListItemStrStr(string sShowValue, string sInnerValue)
            {
                this.ShowValue = sShowValue;
                this.InnerValue = sInnerValue;
            }

            public override string ToString()
            {
                return this.ShowValue;
            }
        }

    }
}
