/*
 * Edits two setting stores on one form: POSSetting holds the sale ledger, default party, store
 * location, four tender ledgers and options, and POSRegSetting holds the screen panels, font,
 * printer and bill template. Form_Load fills each ledger and location combo from the database and
 * selects the saved ID, then copies the stored flags into the check boxes. btnOK_Click refuses to
 * go on without a sale ledger, party ledger and location, writes every control back and saves
 * POSSetting. Rows are built in code by AddRow, so the order of its calls is their order on
 * screen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// POS configuration: the company-wide POS setting (sale ledger, default party, store
    /// location, tender ledgers and options) and this terminal's screen and printing setting.
    /// OK saves both; Cancel changes nothing.
    /// </summary>
    internal class ConfigurationDialogForm : FormExtended
    {
        private TableLayoutPanel tlpBase;
        private ComboBox cmbSaleLedger, cmbPartyLedger, cmbLocation;
        /// <summary>
        /// Four combos; index i is bound to TenderLedgerID(i+1) in both Form_Load and btnOK_Click.
        /// </summary>
        private ComboBox[] cmbTenderLedgers;
        private CheckBox chkAllowRateChange, chkEnableTenderOptions, chkAllowZeroValueMainPartyLedger, chkAcceptPartyDetails,
            chkEnableDiscountScheme, chkEnablePromotionalScheme;
        private CheckBox chkShowDocumentLedger, chkShowStoreLocation, chkShowProductDetailsPanel, chkShowPartyDetailsPanel;
        private TextBox txtFont, txtBillTemplate;
        private ComboBox cmbPrinter;
        private Button btnOK, btnCancel;

        public ConfigurationDialogForm()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                using (DBH dbh = new DBH("POS Configuration", true))
                {
                    FillLedgers(cmbSaleLedger, dbh, "N'Sales'", false, POSSetting.Default.SaleLedgerID);
                    FillLedgers(cmbPartyLedger, dbh, "N'Sundry Debtors', N'Sundry Creditors', N'Cash in Hand', N'Cash at Bank'", false, POSSetting.Default.PartyLedgerID);
                    // Must hold one saved ID per tender combo, because the loop indexes this array
                    // by the combo index.
                    long[] iTenderIDs = { POSSetting.Default.TenderLedgerID1, POSSetting.Default.TenderLedgerID2, POSSetting.Default.TenderLedgerID3, POSSetting.Default.TenderLedgerID4 };
                    for (int i = 0; i < cmbTenderLedgers.Length; i++)
                    {
                        FillLedgers(cmbTenderLedgers[i], dbh, "N'Cash in Hand', N'Cash at Bank'", true, iTenderIDs[i]);
                    }
                    // Locations are not filtered by any suspend flag, unlike the ledger lists.
                    Fill(cmbLocation, dbh.GetInitedDataTableObject("SELECT vLocationName, iLocationID FROM Location ORDER BY vLocationName", true), false, POSSetting.Default.LocationID);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message, this.Handle);
                Program.Logger.LogException(ex);
            }

            // Runs after the catch, so the flags still show the stored values when the database
            // lists fail to load.
            chkAllowRateChange.Checked = POSSetting.Default.AllowRateChange;
            chkEnableTenderOptions.Checked = POSSetting.Default.EnableTenderOptions;
            chkAllowZeroValueMainPartyLedger.Checked = POSSetting.Default.AllowZeroValueMainPartyLedger;
            chkAcceptPartyDetails.Checked = POSSetting.Default.AcceptPartyDetails;
            chkEnableDiscountScheme.Checked = POSSetting.Default.EnableDiscountScheme;
            chkEnablePromotionalScheme.Checked = POSSetting.Default.EnablePromotionalScheme;

            chkShowDocumentLedger.Checked = POSRegSetting.Default.ShowDocumentLedger;
            chkShowStoreLocation.Checked = POSRegSetting.Default.ShowStoreLocation;
            chkShowProductDetailsPanel.Checked = POSRegSetting.Default.ShowProductDetailsPanel;
            chkShowPartyDetailsPanel.Checked = POSRegSetting.Default.ShowPartyDetailsPanel;
            txtFont.Text = POSRegSetting.Default.DefaultFontTypeString;
            txtBillTemplate.Text = POSRegSetting.Default.POSBillTemplate;
            foreach (string sPrinter in PrinterSettings.InstalledPrinters)
            {
                cmbPrinter.Items.Add(sPrinter);
            }
            cmbPrinter.Text = POSRegSetting.Default.POSPrinter;
        }

        // Active ledgers of the given natures, by name.
        private void FillLedgers(ComboBox cmb, DBH dbh, string sNatures, bool bolAllowNone, long iSelectedID)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT GL.vLedgerName, GL.iLedgerID");
            sb.AppendLine("FROM GLedger AS GL");
            sb.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            // sNatures is pasted into the IN list as SQL text, so callers pass comma-separated
            // N'...' literals. bolSuspend = 0 drops suspended ledgers, so a saved ID that points
            // at one ends up unselected.
            sb.AppendLine("WHERE GL.bolSuspend = 0 AND LT.vLedgerNature IN (" + sNatures + ")");
            sb.AppendLine("ORDER BY GL.vLedgerName");
            Fill(cmb, dbh.GetInitedDataTableObject(sb.ToString(), true), bolAllowNone, iSelectedID);
        }

        private static void Fill(ComboBox cmb, DataTable dt, bool bolAllowNone, long iSelectedID)
        {
            // Clearing first lets the combo be filled again without doubled items.
            cmb.Items.Clear();
            if (bolAllowNone) cmb.Items.Add(new StringLong("(None)", 0));
            foreach (DataRow dr in dt.Rows)
            {
                StringLong slg = new StringLong(dr[0].ToString(), Convert.ToInt64(dr[1]));
                cmb.Items.Add(slg);
                // Selects the row whose ID equals the saved one; '(None)' is never matched here,
                // only by the fallback below.
                if (slg.Lng == iSelectedID) cmb.SelectedItem = slg;
            }
            // For example, a saved tender ID of 0, or one whose ledger is no longer listed, leaves
            // nothing selected, so '(None)' is chosen. Required combos stay blank instead, and
            // btnOK_Click rejects them.
            if (cmb.SelectedIndex < 0 && bolAllowNone) cmb.SelectedIndex = 0;
        }

        private static long SelectedID(ComboBox cmb)
        {
            // An empty selection and '(None)' both give 0, which is what a tender setting holds
            // when unused.
            return cmb.SelectedItem == null ? 0 : ((StringLong)cmb.SelectedItem).Lng;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Tender ledgers need no check, since Fill selects their '(None)' whenever nothing
            // else matches.
            if (cmbSaleLedger.SelectedItem == null || cmbPartyLedger.SelectedItem == null || cmbLocation.SelectedItem == null)
            {
                Msg.ShowWaring("Sale ledger, party ledger and store location must be selected", this.Handle);
                return;
            }
            // Assignments run in order, so an exception partway leaves the earlier values already
            // set on the Default objects and keeps the dialog open.
            try
            {
                POSSetting.Default.SaleLedgerID = SelectedID(cmbSaleLedger);
                POSSetting.Default.PartyLedgerID = SelectedID(cmbPartyLedger);
                POSSetting.Default.LocationID = SelectedID(cmbLocation);
                POSSetting.Default.TenderLedgerID1 = SelectedID(cmbTenderLedgers[0]);
                POSSetting.Default.TenderLedgerID2 = SelectedID(cmbTenderLedgers[1]);
                POSSetting.Default.TenderLedgerID3 = SelectedID(cmbTenderLedgers[2]);
                POSSetting.Default.TenderLedgerID4 = SelectedID(cmbTenderLedgers[3]);
                POSSetting.Default.AllowRateChange = chkAllowRateChange.Checked;
                POSSetting.Default.EnableTenderOptions = chkEnableTenderOptions.Checked;
                POSSetting.Default.AllowZeroValueMainPartyLedger = chkAllowZeroValueMainPartyLedger.Checked;
                POSSetting.Default.AcceptPartyDetails = chkAcceptPartyDetails.Checked;
                POSSetting.Default.EnableDiscountScheme = chkEnableDiscountScheme.Checked;
                POSSetting.Default.EnablePromotionalScheme = chkEnablePromotionalScheme.Checked;
                POSSetting.Default.Save();

                POSRegSetting.Default.ShowDocumentLedger = chkShowDocumentLedger.Checked;
                POSRegSetting.Default.ShowStoreLocation = chkShowStoreLocation.Checked;
                POSRegSetting.Default.ShowProductDetailsPanel = chkShowProductDetailsPanel.Checked;
                POSRegSetting.Default.ShowPartyDetailsPanel = chkShowPartyDetailsPanel.Checked;
                POSRegSetting.Default.DefaultFontTypeString = txtFont.Text.Trim();
                POSRegSetting.Default.POSPrinter = cmbPrinter.Text.Trim();
                POSRegSetting.Default.POSBillTemplate = txtBillTemplate.Text.Trim();

                // OK is set here rather than on the button, so a failed check or save keeps the
                // dialog open; Cancel closes through its own DialogResult.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message, this.Handle);
                Program.Logger.LogException(ex);
            }
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog())
            {
                // Opens at the saved font, not at the one last picked on this form.
                dlg.Font = POSRegSetting.Default.DefaultFont;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Stored as the text form from Font's type converter; txtFont is read-only, so
                    // this dialog is its only source.
                    txtFont.Text = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(dlg.Font);
                }
            }
        }

        private void btnTemplate_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Only the path is stored; POSSaleDoc.PrintOrDisplayBill checks that the file
                // exists when printing.
                dlg.Filter = "Crystal Report (*.rpt)|*.rpt";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtBillTemplate.Text = dlg.FileName;
                }
            }
        }

        private T AddRow<T>(string sCaption, T ctrl) where T : Control
        {
            // With two columns the table fills cells left to right, so each call makes one row:
            // caption first, then control.
            tlpBase.Controls.Add(new Label { Text = sCaption, AutoSize = true, Anchor = AnchorStyles.Left });
            ctrl.Dock = DockStyle.Fill;
            tlpBase.Controls.Add(ctrl);
            return ctrl;
        }

        private CheckBox AddCheck(string sCaption)
        {
            // The empty caption fills the left cell, so the box lines up with the other controls.
            return AddRow("", new CheckBox { Text = sCaption, AutoSize = true });
        }

        private Control WithButton(Control ctrl, EventHandler click)
        {
            Button btn = new Button { Text = "...", Width = 30, Dock = DockStyle.Right };
            btn.Click += click;
            Panel pan = new Panel { Height = 22 };
            ctrl.Dock = DockStyle.Fill;
            // ctrl is added before the button because docking runs from the last-added control.
            // The button therefore takes the right edge first, and ctrl fills what is left.
            pan.Controls.Add(ctrl);
            pan.Controls.Add(btn);
            return pan;
        }

        /// <summary>
        /// cmbPrinter keeps the editable style so a printer name can be typed, while the ledger and
        /// location combos are lists only.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpBase = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.SuspendLayout();

            cmbSaleLedger = AddRow("Sale Ledger", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbPartyLedger = AddRow("Party Ledger", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbLocation = AddRow("Store Location", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cmbTenderLedgers = new ComboBox[4];
            for (int i = 0; i < cmbTenderLedgers.Length; i++)
            {
                cmbTenderLedgers[i] = AddRow("Tender Ledger " + (i + 1), new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            }
            chkAllowRateChange = AddCheck("Allow rate change");
            chkEnableTenderOptions = AddCheck("Enable tender options");
            chkAllowZeroValueMainPartyLedger = AddCheck("Allow zero value on main party ledger");
            chkAcceptPartyDetails = AddCheck("Accept party details on tender");
            chkEnableDiscountScheme = AddCheck("Enable discount scheme");
            chkEnablePromotionalScheme = AddCheck("Enable promotional scheme");
            chkShowDocumentLedger = AddCheck("Show document ledger");
            chkShowStoreLocation = AddCheck("Show store location");
            chkShowProductDetailsPanel = AddCheck("Show product details panel");
            chkShowPartyDetailsPanel = AddCheck("Show party details panel");
            txtFont = new TextBox { ReadOnly = true };
            AddRow("Screen Font", WithButton(txtFont, new EventHandler(this.btnFont_Click)));
            cmbPrinter = AddRow("POS Printer", new ComboBox());
            txtBillTemplate = new TextBox();
            AddRow("POS Bill Template", WithButton(txtBillTemplate, new EventHandler(this.btnTemplate_Click)));

            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK = new Button { Text = "OK" };
            btnOK.Click += new EventHandler(this.btnOK_Click);
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);

            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(520, 560);
            this.Controls.Add(this.tlpBase);
            this.Controls.Add(flpButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationDialogForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "POS Configuration";
            this.Load += new EventHandler(this.Form_Load);
            this.ResumeLayout(false);
        }
    }
}
