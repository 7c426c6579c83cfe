/*
 * Creates a new company database on SQL Server in one of two ways: by running a template script,
 * or by building an empty schema and copying selected tables from an existing company database.
 * `_navigationPhase` drives the wizard. `cmdNext_Click` dispatches to one
 * `ProcessNextFromPhase...` method per phase; each validates or summarizes the input, switches the
 * visible tab and advances the phase, and `cmdPrevious_Click` steps back. The last confirmation
 * step packs every input into a parameter struct and passes it to one of two BackgroundWorkers.
 * Their DoWork handlers share the one `_dbh` connection to create, fill and register the database
 * and to store its name in `_sNewDBNameCreated`. The RunWorkerCompleted handlers then write
 * success or error text into the result grid, while checkbox handlers on the copy tab keep
 * dependent copy options consistent beforehand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Forms
{
    public partial class CreateCompanyDialog : FormExtended
    {
        /// <summary>
        /// Combo box item that pairs the text shown to the user with the value the code acts on.
        /// `cmbTemplate` holds only these, so code unboxes `SelectedItem` to this struct to read
        /// `ValueString`.
        /// </summary>
        private struct StringString
        {
            /// <summary>
            /// Text the ComboBox draws, because `ToString` returns it; for templates it is the
            /// script name with underscores turned into spaces and then trimmed.
            /// </summary>
            public string DisplayString;
            /// <summary>
            /// Value compared and passed on: the raw template name for `CompanyTemplate.GetScript`,
            /// or the "#Copy" sentinel for the copy path.
            /// </summary>
            public string ValueString;
            public StringString(string sDisplayString, string sValueString)
            {
                this.DisplayString = sDisplayString;
                this.ValueString = sValueString;
            }

            /// <summary>
            /// The ComboBox calls `ToString` to render items, so `cmbTemplate.Text` in the
            /// confirmation summary is this display text, not the value.
            /// </summary>
            public override string ToString()
            {
                return this.DisplayString;
            }
        }

        /// <summary>
        /// Everything the template worker needs, captured on the UI thread before `RunWorkerAsync`.
        /// `DoWork` then reads only this copy and the shared connection, never the form's controls.
        /// </summary>
        private struct TemplateDBCreateParam
        {
            public string CompanyName;
            public string CompanyAlias;
            public string CompanyID;
            public string Edition;
            public string FinancialYear;
            /// <summary>
            /// True when `cmbFinancialYearType` has index 1 ("January - December"). The worker
            /// writes it into the new database's Settings table under IS_JAN_DEC_FINANCIAL_YEAR.
            /// </summary>
            public bool JanDecFinancialYear;
            /// <summary>
            /// `ValueString` of the chosen template item; the worker passes it with `DBVersion` to
            /// `CompanyTemplate.GetScript` to get the DDL script.
            /// </summary>
            public string TemplateID;
            /// <summary>
            /// Name of the database to create; the worker uses it for CREATE DATABASE, for
            /// `ChangeDatabase`, for the drop on failure and for the CatalogMaster row.
            /// </summary>
            public string CompanyDBName;
            /// <summary>
            /// Database that holds CatalogMaster; the worker switches to it after the company
            /// database is finished, to register the new company.
            /// </summary>
            public string CatalogMasterDBName;
            /// <summary>
            /// Schema version used to pick the script; it is also stored as text in
            /// CatalogMaster.vDBVer.
            /// </summary>
            public int DBVersion;

            /// <summary>
            /// Field-by-field constructor; assignment order differs from declaration order, which
            /// has no effect since each field is set once.
            /// </summary>
            public TemplateDBCreateParam(string sCompanyName, string sCompanyAlias, string sCompanyID, string sEdition, string sFinancialYear,
                bool bolJanDecFinancialYear, string sTemplateID, string sCompanyDBName, string sCatalogMasterDBName, int iDBVersion)
            {
                this.CompanyName = sCompanyName;
                this.CompanyAlias = sCompanyAlias;
                this.FinancialYear = sFinancialYear;
                this.TemplateID = sTemplateID;
                this.CompanyDBName = sCompanyDBName;
                this.CompanyID = sCompanyID;
                this.Edition = sEdition;
                this.CatalogMasterDBName = sCatalogMasterDBName;
                this.JanDecFinancialYear = bolJanDecFinancialYear;
                this.DBVersion = iDBVersion;
            }
        }

        /// <summary>
        /// Everything the copy worker needs, built on the UI thread by
        /// `ProcessNextFromPhaseFinishConfirmationWhenCopy` from the copy-tab checkboxes and
        /// combos. The worker never reads controls.
        /// </summary>
        private struct CopyDBCreateParam
        {
            public string CompanyName;
            public string CompanyAlias;
            public string CompanyID;
            public string Edition;
            public string FinancialYear;
            public bool JanDecFinancialYear;
            /// <summary>
            /// Existing company database that table rows and, for average rates, purchase history
            /// are read from through three-part names.
            /// </summary>
            public string SourceDBName;
            public string CompanyDBName;
            public string CatalogMasterDBName;
            public int DBVersion;
            /// <summary>
            /// Tables copied one after another, in array order, from `SourceDBName` into the
            /// same-named table in the new database.
            /// </summary>
            public string[] TablesToCopy;
            /// <summary>
            /// Optional filter per table name; when a table has an entry, its text is appended
            /// after WHERE in that table's INSERT…SELECT, and tables without an entry are copied
            /// whole.
            /// </summary>
            public Dictionary<string, string> WhereClause;
            /// <summary>
            /// Statements run in list order against the new database after all tables are copied
            /// and the settings are saved, so they see the copied rows.
            /// </summary>
            public string[] AdditionalFullSQLToExecute;
            /// <summary>
            /// When true, the worker recomputes each stockable item's opening rate as a weighted
            /// average of the source's opening stock and purchases.
            /// </summary>
            public bool bolUpdateOpeningRate;

            public CopyDBCreateParam(string sCompanyName, string sCompanyAlias, string sCompanyID, string sEdition, string sFinancialYear,
                bool bolJanDecFinancialYear, string sSourceDBName, string sCompanyDBName, string sCatalogMasterDBName, int iDBVersion,
                string[] sarrTablesToCopy, Dictionary<string, string> dicWhereClause, string[] sarrAdditionalFullSQLToExecute, bool bolUpdateOpeningRate)
            {
                this.CompanyName = sCompanyName;
                this.CompanyAlias = sCompanyAlias;
                this.CompanyID = sCompanyID;
                this.Edition = sEdition;
                this.FinancialYear = sFinancialYear;
                this.SourceDBName = sSourceDBName;
                this.CompanyDBName = sCompanyDBName;
                this.CatalogMasterDBName = sCatalogMasterDBName;
                this.JanDecFinancialYear = bolJanDecFinancialYear;
                this.DBVersion = iDBVersion;
                this.TablesToCopy = sarrTablesToCopy;
                this.WhereClause = dicWhereClause;
                this.AdditionalFullSQLToExecute = sarrAdditionalFullSQLToExecute;
                this.bolUpdateOpeningRate = bolUpdateOpeningRate;
            }
        }

        /// <summary>
        /// Source of a copy, filled in two steps in `ProcessNextFromPhaseCompanyBasicInfo`:
        /// `DatabaseName` from the company picker, then Name, Alias and ID from `LoadingDialog`.
        /// </summary>
        private struct CopySourceCompany
        {
            public string Name;
            public string Alias;
            public string ID;
            public string DatabaseName;
        }

        /// <summary>
        /// Current wizard step. `cmdNext_Click` and `cmdPrevious_Click` branch on it, and
        /// `Form_KeyDown` uses it to decide whether Escape closes the form or steps back.
        /// </summary>
        private enum NavigationPhase
        {
            CompanyBasicInfo,
            CompanyCopyParameter,
            /// <summary>
            /// Confirmation tab reached from the first step when a template is chosen; Previous
            /// goes straight back to the first step.
            /// </summary>
            FinishConfirmationWhenTemplate,
            /// <summary>
            /// Confirmation tab reached from the copy-parameter tab; Previous returns to that tab,
            /// not to the first step.
            /// </summary>
            FinishConfirmationWhenCopy,
            /// <summary>
            /// Set just before a worker starts; `cmdNext_Click` has no branch for it, so Next does
            /// nothing from here on.
            /// </summary>
            Finish
        }

        /// <summary>
        /// Chooses the icon placed in the first grid column for every non-blank line of a message;
        /// `None` leaves the icon cell empty.
        /// </summary>
        private enum GridMsgType
        {
            Info,
            Error,
            Waring,
            None
        }


        /// <summary>
        /// One connection shared by the UI thread and both workers. It is opened on the catalog
        /// database in `Form_Load`, and the workers move it between databases with
        /// `ChangeDatabase`. It is disposed only when the form actually closes.
        /// </summary>
        private DBH _dbh;
        /// <summary>
        /// Dirty flag: `txtCompanyName_TextChanged` sets it and both RunWorkerCompleted handlers
        /// clear it. While it is set, closing asks for confirmation.
        /// </summary>
        private bool _bolShowWaringOnClose;
        /// <summary>
        /// Empty until a worker has built the database. It is assigned inside the build step,
        /// before the catalog insert, so a later catalog or registration error still leaves it set.
        /// `cmdCancel_Click` and `NewDBNameCreated` read it.
        /// </summary>
        private string _sNewDBNameCreated;
        private CopySourceCompany _CopySourceDBInfo;
        /// <summary>
        /// Starts at the enum's first value and is set again explicitly in `Form_Load`.
        /// </summary>
        private NavigationPhase _navigationPhase;
        /// <summary>
        /// True for the Basic edition. It controls the name warning label, how the copy path picks
        /// the name and alias, and whether the workers call `RegisterBasicEdition`.
        /// </summary>
        private bool _bolLimitSingleCompany;


        /// <summary>
        /// Sets up the Basic edition case before the form loads; other editions leave the name box
        /// empty and editable.
        /// </summary>
        public CreateCompanyDialog()
        {
            InitializeComponent();
            _sNewDBNameCreated = "";
            // Computed once, so changing the license edition while the dialog is open has no
            // effect on it.
            _bolLimitSingleCompany = LicenseSetting.Default.AppEdition == WELMERIO.Core.License.Edition.Basic;
            lblCompanyNameWarning.Visible = _bolLimitSingleCompany;
            if(_bolLimitSingleCompany)
            {
                // The name becomes read-only only when a Basic edition name is already stored; an
                // empty stored name leaves the box editable.
                txtCompanyName.ReadOnly = (LicenseSetting.Default.BasicEditionCompanyName.Length > 0);
                // Assigning a non-empty name raises `TextChanged`, which is wired by
                // `InitializeComponent`, so `_bolShowWaringOnClose` is already true when the form
                // opens.
                txtCompanyName.Text = LicenseSetting.Default.BasicEditionCompanyName;
            }
        }


        /// <summary>
        /// Doubles each closing bracket so a name can sit between [ and ] in dynamic SQL. For
        /// example, "A]B" becomes "A]]B", written as [A]]B]. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlName(string sName)
        {
            return sName == null ? sName : sName.Replace("]", "]]");
        }


        /// <summary>
        /// Sizes and centres the form, fills the combos, and opens the catalog connection; `_dbh`
        /// is only usable after this runs.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            Location = FormUtil.CenterParentLocation(this);
            // The designer sets a non-null `NullValue` on the icon column; clearing it makes rows
            // whose icon is null, such as blank message lines, show nothing.
            colIcon.DefaultCellStyle.NullValue = null;

            // Resets the wizard to its first step each time the form loads.
            _navigationPhase = NavigationPhase.CompanyBasicInfo;
            // Setting the index raises `cmbFinancialYearType_SelectedIndexChanged`, which fills
            // `cmbFinancialYearValue`; the year combo is empty until this line runs.
            cmbFinancialYearType.SelectedIndex = 0;

            // Lists the templates available for the default schema version; underscores are shown
            // as spaces and the raw name is kept as the value.
            foreach(string sTemplate in WELMERIO.SQL.Script.CompanyTemplate.GetTemplateList(Program.DefaultSupportedDBVersion))
            {
                StringString ssItem = new StringString(sTemplate.Replace('_', ' ').Trim(), sTemplate);
                cmbTemplate.Items.Add(ssItem);
            }
            // The copy option is always added last, so index 0 is the first template whenever at
            // least one template exists. The "#Copy" value is the sentinel the rest of the class
            // tests for.
            cmbTemplate.Items.Add(new StringString("Copy from Existing Company", "#Copy"));
            // A programmatic selection does not raise `SelectionChangeCommitted`, so the name and
            // alias boxes keep their designer state until the user picks an entry.
            cmbTemplate.SelectedIndex = 0;
            // All three opening-balance combos start at index 0, "Set to Zero (0.00)".
            cmbGeneralLedgerOpeningBalance.SelectedIndex = 0;
            cmbPartyLedgerOpeningBalance.SelectedIndex = 0;
            cmbProductOpeningBalance.SelectedIndex = 0;

            // Takes the settings connection string and replaces only its initial catalog with the
            // catalog database, keeping server and credentials.
            string sConnectionString = DBH.GetSettingConnectionString();
            sConnectionString = new SqlConnectionStringBuilder(sConnectionString) { InitialCatalog = Program.CatalogDatabaseName }.ConnectionString;
            _dbh = new DBH("Select Company Dialog Connection", sConnectionString);
        }


        /// <summary>
        /// Gives the template combo focus once the form is visible, since it is the first choice of
        /// the wizard.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            this.cmbTemplate.Select();
        }


        /// <summary>
        /// Receives Escape before child controls because the designer sets `KeyPreview`.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // While either worker runs, Escape is ignored, so the user cannot leave the Finish
                // step mid-operation.
                if (bgwCreateDBWithTemplate.IsBusy || bgwCreateDBFromCopy.IsBusy) { return; }
                // On the first step or after the run, Escape closes the form through
                // `Form_FormClosing`; on any other step it behaves like Previous.
                if (_navigationPhase == NavigationPhase.CompanyBasicInfo || _navigationPhase == NavigationPhase.Finish)
                {
                    this.Close();
                }
                else
                {
                    this.cmdPrevious.PerformClick();
                }
            }
        }


        /// <summary>
        /// Runs for every close path: Escape, the Cancel or Done button, and the window's close
        /// box.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Refuses to close while a worker is running, because the workers use `_dbh`, which is
            // disposed further down.
            if (bgwCreateDBWithTemplate.IsBusy || bgwCreateDBFromCopy.IsBusy)
            {
                Msg.ShowWarning("Please wait while the background operation completes");
                e.Cancel = true;
                return;
            }
            if (_bolShowWaringOnClose)
            {
                // Any answer other than Yes, including Cancel, keeps the form open.
                if (Msg.AskQuestion("Are you sure to cancel company creation?", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Reached only when the close goes ahead, so the connection stays usable when the
            // close is cancelled.
            if (_dbh != null)
            {
                _dbh.Dispose();
            }
        }


        /// <summary>
        /// Appends each line of `sMessage` as one grid row, with an icon chosen by `gmt`, and
        /// scrolls to the last new row.
        /// </summary>
        private void ShowToResultGrid(string sMessage, GridMsgType gmt)
        {
            // AppendLine ends lines with "\r\n" ("\n" under Mono), so a trailing newline gives an
            // empty last element and a blank row; e.g. "A\r\nB\r\n" makes three rows.
            string[] sarr = sMessage.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            // `Split` always returns at least one element, so at least one row is added, even for
            // an empty message.
            int iNoOfRow = sarr.Length;

            // `Rows.Add(count)` returns the index of the last row added. With 4 existing rows and
            // a 3-line message it returns 6, and the loop fills rows 4 to 6.
            int iLastIndex = this.dgvResult.Rows.Add(iNoOfRow);
            int iMesageIndex = 0;
            for (int i = iLastIndex - iNoOfRow + 1; i <= iLastIndex; i++)
            {
                // Lines that are blank after trimming get no icon, but their untrimmed text is
                // still written, keeping visual gaps between blocks.
                if (sarr[iMesageIndex].Trim().Length == 0)
                {
                    this.dgvResult[0, i].Value = null;
                }
                else if (gmt == GridMsgType.Info)
                {
                    this.dgvResult[0, i].Value = Properties.Resources.OK16;
                }
                else if (gmt == GridMsgType.Error)
                {
                    this.dgvResult[0, i].Value = Properties.Resources.Delete16;
                }
                else if (gmt == GridMsgType.Waring)
                {
                    this.dgvResult[0, i].Value = Properties.Resources.Warning16;
                }
                else
                {
                    this.dgvResult[0, i].Value = null;
                }
                this.dgvResult[1, i].Value = sarr[iMesageIndex];

                iMesageIndex++;
            }

            // Scrolls so the newest message is at the top of the visible area.
            this.dgvResult.FirstDisplayedScrollingRowIndex = iLastIndex;
        }


        /// <summary>
        /// Sets all 17 copy checkboxes to one value. Each assignment can raise that box's
        /// `CheckedChanged` handler and cascade. When selecting, the three master boxes are set
        /// before discount, tax and rate, so `SetDiscountTaxRateCheckValue` has re-enabled those
        /// before they are checked.
        /// </summary>
        private void SelectUnselectCompyCopyParam(bool bolSelected)
        {
            this.chkGeneralLedgerMaster.Checked = bolSelected;
            this.chkCostCenterMaster.Checked =bolSelected;
            this.chkNoCarryNominalACBalance.Checked =bolSelected;
            // The party ledger box may be disabled at this point, because the group and category
            // handlers disable it; `Checked` still changes, since `Enabled` only blocks the user.
            this.chkPartyLedgerMaster.Checked =bolSelected;
            this.chkPartyGroup.Checked =bolSelected;
            this.chkPartyCategory.Checked =bolSelected;
            this.chkProductMaster.Checked =bolSelected;
            this.chkProductGroup.Checked =bolSelected;
            this.chkProductCategory.Checked =bolSelected;
            this.chkProductionFormula.Checked =bolSelected;
            // Included here, although `chkNewCompFromSameComp` and the opening-balance combos are
            // left alone.
            this.chkUpdateAverageRate.Checked = bolSelected;
            this.chkPurchaseDiscountMaster.Checked =bolSelected;
            this.chkPurchaseTaxMaster.Checked =bolSelected;
            this.chkPurchaseRateMaster.Checked =bolSelected;
            this.chkSaleDiscountMaster.Checked =bolSelected;
            this.chkSaleTaxMaster.Checked =bolSelected;
            this.chkSaleRateMaster.Checked =bolSelected;
        }


        /// <summary>
        /// Keeps purchase and sale masters consistent with what they depend on. Discount and tax
        /// need all three of general ledger, party ledger and product; rate needs product and party
        /// ledger. A missing dependency forces the box unchecked and disabled; restoring it
        /// re-enables the box but does not re-check it.
        /// </summary>
        private void SetDiscountTaxRateCheckValue()
        {
            bool bolPSGeneralLedger = this.chkGeneralLedgerMaster.Checked;
            bool bolPSPartyLedger = this.chkPartyLedgerMaster.Checked;
            bool bolPSProduct = this.chkProductMaster.Checked;
            // Example: general ledger off, party ledger and product on makes this false, so
            // discount and tax are cleared and disabled.
            bool bolPSDependent = bolPSGeneralLedger && bolPSPartyLedger && bolPSProduct;
            this.chkPurchaseDiscountMaster.Checked = this.chkPurchaseDiscountMaster.Checked && bolPSDependent;
            this.chkPurchaseDiscountMaster.Enabled = bolPSDependent;
            this.chkPurchaseTaxMaster.Checked = this.chkPurchaseTaxMaster.Checked && bolPSDependent;
            this.chkPurchaseTaxMaster.Enabled = bolPSDependent;
            this.chkSaleDiscountMaster.Checked = this.chkSaleDiscountMaster.Checked && bolPSDependent;
            this.chkSaleDiscountMaster.Enabled = bolPSDependent;
            this.chkSaleTaxMaster.Checked = this.chkSaleTaxMaster.Checked && bolPSDependent;
            this.chkSaleTaxMaster.Enabled = bolPSDependent;

            // Recomputed for rate masters, which ignore the general ledger; in the example above,
            // rate stays enabled and keeps its checked state.
            bolPSDependent = bolPSProduct && bolPSPartyLedger;
            this.chkPurchaseRateMaster.Checked = this.chkPurchaseRateMaster.Checked && bolPSDependent;
            this.chkPurchaseRateMaster.Enabled = bolPSDependent;
            this.chkSaleRateMaster.Checked = this.chkSaleRateMaster.Checked && bolPSDependent;
            this.chkSaleRateMaster.Enabled = bolPSDependent;
        }

        #region Next Click

        /// <summary>
        /// Handles Next on the first tab. It validates the name and alias, then either asks for a
        /// copy source and moves to the copy tab, or builds the confirmation summary for the
        /// template path.
        /// </summary>
        private void ProcessNextFromPhaseCompanyBasicInfo()
        {
            // Checks only enabled boxes. In copy mode with "Set New Company Name and Alias"
            // unchecked, both boxes are disabled and may stay empty, because the source company's
            // values are used instead.
            if (this.txtCompanyName.Enabled && this.txtCompanyName.Text.Length == 0)
            {
                Msg.ShowWarning("Company Name cannot be empty");
                this.txtCompanyName.Select();
                return;
            }
            if (this.txtCompanyAlias.Enabled && this.txtCompanyAlias.Text.Length == 0)
            {
                Msg.ShowWarning("Company Alias cannot be empty");
                this.txtCompanyAlias.Select();
                return;
            }

            // Every item added in `Form_Load` is a `StringString`, so the unboxing cast matches
            // the stored type.
            StringString ssValue = (StringString)this.cmbTemplate.SelectedItem;
            if (ssValue.ValueString == "#Copy")
            {
                // An empty result means no company was chosen in the picker, and the wizard stays
                // on this step.
                _CopySourceDBInfo.DatabaseName = PrivateUtility.GetSelectedCompanyDatabaseName("Please select the company to copy");
                if (_CopySourceDBInfo.DatabaseName.Length == 0) { return; }

                // Fetches the source company's name, alias and ID through `_dbh`. Any result other
                // than OK also keeps the wizard on the first tab.
                LoadingDialog loadingDialog = new LoadingDialog(LoadingDialog.LoadingAction.FetchCompanyInfo, _dbh, _CopySourceDBInfo.DatabaseName);
                if (loadingDialog.ShowDialog() != DialogResult.OK) { return; }

                _CopySourceDBInfo.Name = loadingDialog.CompanyInfoFetched.Name;
                _CopySourceDBInfo.Alias = loadingDialog.CompanyInfoFetched.Alias;
                _CopySourceDBInfo.ID = loadingDialog.CompanyInfoFetched.ID;

                // The copy path moves to the parameter tab; its summary is built later by
                // `ProcessNextFromPhaseCompanyCopyParam`.
                this.tabMiddle.SelectedTab = this.tpCopyInfo;
                this.cmdPrevious.Visible = true;
                this.lblMessage.Text = "Please Provide Company Copy Parameter";
                chkNewCompFromSameComp.Select();

                _navigationPhase = NavigationPhase.CompanyCopyParameter;
            }
            else
            {
                // The template path skips the copy tab and goes straight to confirmation with a
                // summary of the inputs.
                StringBuilder sb = new StringBuilder();
                sb.Append("Company Name     : "); sb.AppendLine(this.txtCompanyName.Text);
                sb.Append("Company Alias    : "); sb.AppendLine(this.txtCompanyAlias.Text);
                sb.Append("Accounting Year  : "); sb.AppendLine(this.cmbFinancialYearType.Text);
                sb.Append("Financial Year   : "); sb.AppendLine(this.cmbFinancialYearValue.Text);
                sb.Append("Template         : "); sb.AppendLine(this.cmbTemplate.Text.Trim());
                // Produces a blank row without an icon, separating the version line from the
                // company details.
                sb.AppendLine();
                sb.Append("Database Version : "); sb.AppendLine(Program.DefaultSupportedDBVersion.ToString());

                // Cleared before each summary, so going back and forward does not stack old
                // summaries.
                this.dgvResult.Rows.Clear();
                ShowToResultGrid(sb.ToString(), GridMsgType.Info);

                this.tabMiddle.SelectedTab = this.tpConfirmation;
                // The "&" makes Alt+R the access key for Create. `cmdPrevious_Click` restores the
                // "&Next" label.
                this.cmdNext.Text = "C&reate";
                this.cmdPrevious.Visible = true;
                this.lblMessage.Text = "Please Confirm Company Information Provided to Create New Company";
                this.cmdNext.Focus();
                _navigationPhase = NavigationPhase.FinishConfirmationWhenTemplate;
            }
        }


        /// <summary>
        /// Builds the copy confirmation summary. Name and alias come from the text boxes when those
        /// are enabled and from the fetched source company otherwise.
        /// </summary>
        private void ProcessNextFromPhaseCompanyCopyParam()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Company Name     : "); sb.AppendLine(this.txtCompanyName.Enabled ? this.txtCompanyName.Text : _CopySourceDBInfo.Name);
            sb.Append("Company Alias    : "); sb.AppendLine(this.txtCompanyAlias.Enabled ? this.txtCompanyAlias.Text : _CopySourceDBInfo.Alias);
            sb.Append("Accounting Year  : "); sb.AppendLine(this.cmbFinancialYearType.Text);
            sb.Append("Financial Year   : "); sb.AppendLine(this.cmbFinancialYearValue.Text);
            // The source database name picked in the first step is shown so the user can confirm
            // which company is copied.
            sb.Append("Source Database  : "); sb.AppendLine(_CopySourceDBInfo.DatabaseName);
            sb.AppendLine();
            sb.Append("Database Version : "); sb.AppendLine(Program.DefaultSupportedDBVersion.ToString());

            this.dgvResult.Rows.Clear();
            ShowToResultGrid(sb.ToString(), GridMsgType.Info);

            this.tabMiddle.SelectedTab = this.tpConfirmation;
            this.cmdNext.Text = "C&reate";
            this.cmdPrevious.Visible = true;
            this.lblMessage.Text = "Please Confirm Company Information Provided to Create New Company";
            this.cmdNext.Focus();
            _navigationPhase = NavigationPhase.FinishConfirmationWhenCopy;
        }


        /// <summary>
        /// Starts the template build. It hides Next and Previous, leaving only Cancel, which
        /// `Form_FormClosing` blocks while the worker runs.
        /// </summary>
        private void ProcessNextFromPhaseFinishConfirmationWhenTemplate()
        {
            this.progBar.Visible = true;
            this.cmdPrevious.Visible = false;
            this.cmdNext.Visible = false;
            this.lblMessage.Text = "Company Creation in progress…";

            // Values are read on the UI thread here because the worker must not touch controls.
            string sCompName = this.txtCompanyName.Text;
            string sCompAlias = this.txtCompanyAlias.Text;
            string sFinancialYear = this.cmbFinancialYearValue.Text;
            // The database name is derived by `EditionUtil` from the edition, company name and
            // financial year text.
            string sCompanyDBName = EditionUtil.GetNewCompanyDBName(LicenseSetting.Default.AppEdition, sCompName, sFinancialYear);

            string sEdition = LicenseSetting.Default.AppEdition.ToString().ToUpper();
            string sNewComID;
            // A stored Basic edition company ID takes precedence; otherwise a new ID is generated
            // from the company name.
            if (string.IsNullOrEmpty(LicenseSetting.Default.BasicEditionCompanyID))
            {
                sNewComID = DBUtil.GetNewCompanyID(sCompName);
            }
            else
            {
                // for basic edition we already got the company code from the server
                sNewComID = LicenseSetting.Default.BasicEditionCompanyID;
            }

            // Appended under the summary already in the grid, since the grid is not cleared here.
            StringBuilder sb = new StringBuilder();
            sb.Append("Operation started on "); sb.Append(System.DateTime.Today.ToShortDateString()); sb.Append(" "); sb.AppendLine(System.DateTime.Now.ToLongTimeString()); sb.AppendLine();
            sb.Append("Database Name: "); sb.AppendLine(sCompanyDBName);
            sb.Append("Company ID   : "); sb.AppendLine(sNewComID);
            sb.Append("WELMERIO Edition: "); sb.AppendLine(sEdition);
            ShowToResultGrid(sb.ToString(), GridMsgType.Info);

            StringString ssTemplate = (StringString)this.cmbTemplate.SelectedItem;
            // Index 1 of `cmbFinancialYearType` is "January - December", so this flag is true
            // exactly for that choice.
            TemplateDBCreateParam tdcp = new TemplateDBCreateParam(sCompName, sCompAlias, sNewComID, sEdition, sFinancialYear,
                (this.cmbFinancialYearType.SelectedIndex == 1), ssTemplate.ValueString, sCompanyDBName, Program.CatalogDatabaseName, Program.DefaultSupportedDBVersion);

            // Turns on the wait cursor for the whole application; both RunWorkerCompleted handlers
            // turn it off.
            System.Windows.Forms.Application.UseWaitCursor = true;
            // Set before the worker starts, so Escape and Next act on the Finish step right away.
            _navigationPhase = NavigationPhase.Finish;
            bgwCreateDBWithTemplate.RunWorkerAsync(tdcp);
        }


        /// <summary>
        /// Starts the copy build. It picks name, alias and ID, then translates every copy-tab
        /// choice into a table list, per-table WHERE filters and follow-up SQL, all packed into a
        /// `CopyDBCreateParam` for the worker.
        /// </summary>
        private void ProcessNextFromPhaseFinishConfirmationWhenCopy()
        {
            this.progBar.Visible = true;
            this.cmdPrevious.Visible = false;
            this.cmdNext.Visible = false;
            this.lblMessage.Text = "Company Creation in progress…";

            string sCompName, sCompAlias;
            // In the Basic edition the name always comes from the text box, which the constructor
            // may have locked to the registered name; only the alias follows the checkbox.
            if (_bolLimitSingleCompany)     // Limited to create only one company
            {
                sCompName = this.txtCompanyName.Text;
                if (chkUseNewCompNameAlias.Checked)
                {
                    sCompAlias = this.txtCompanyAlias.Text;
                }
                else
                {
                    sCompAlias = _CopySourceDBInfo.Alias;
                }
            }
            else
            {
                // In other editions, name and alias both come either from the text boxes or from
                // the source company.
                if (this.chkUseNewCompNameAlias.Checked)
                {
                    sCompName = this.txtCompanyName.Text;
                    sCompAlias = this.txtCompanyAlias.Text;
                }
                else
                {
                    sCompName = _CopySourceDBInfo.Name;
                    sCompAlias = _CopySourceDBInfo.Alias;
                }
            }

            string sCompanyDBName, sFinancialYear;
            string sEdition = LicenseSetting.Default.AppEdition.ToString().ToUpper();

            string sNewComID;
            // ID choice: a stored Basic edition ID always wins. Otherwise a new financial year of
            // the same company reuses the source ID, and an unrelated company gets an ID generated
            // from the chosen name.
            if (chkNewCompFromSameComp.Checked)
            {
                if (string.IsNullOrEmpty(LicenseSetting.Default.BasicEditionCompanyID))
                {
                    // if we are in professional edition then we can use the copy source
                    sNewComID = _CopySourceDBInfo.ID;
                }
                else
                {
                    // for basic edition we already got the company code from the server
                    sNewComID = LicenseSetting.Default.BasicEditionCompanyID;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(LicenseSetting.Default.BasicEditionCompanyID))
                {
                    // this is a new company
                    sNewComID = DBUtil.GetNewCompanyID(sCompName);
                }
                else
                {
                    // for basic edition we already got the company code from the server
                    sNewComID = LicenseSetting.Default.BasicEditionCompanyID;
                }
            }

            // The database name is derived after the name is chosen, so copying under the source's
            // name with a new year gives a name built from the source name and that year.
            sFinancialYear = this.cmbFinancialYearValue.Text;
            sCompanyDBName = EditionUtil.GetNewCompanyDBName(LicenseSetting.Default.AppEdition, sCompName, sFinancialYear);
            // Same rule as the template path: index 1 means a January to December financial year.
            bool bolJanDecFinacialYear = (this.cmbFinancialYearType.SelectedIndex == 1);

            StringBuilder sb = new StringBuilder();
            sb.Append("Operation started on "); sb.Append(System.DateTime.Today.ToShortDateString()); sb.Append(" "); sb.AppendLine(System.DateTime.Now.ToLongTimeString()); sb.AppendLine();
            sb.Append("Database Name: "); sb.AppendLine(sCompanyDBName);
            sb.Append("Company ID   : "); sb.AppendLine(sNewComID);
            sb.Append("WELMERIO Edition: "); sb.AppendLine(sEdition);
            ShowToResultGrid(sb.ToString(), GridMsgType.Info);

            // Collects the three outputs: filters by table, statements run after copying, and
            // table names copied in list order.
            Dictionary<string, string> dicWhereClause = new Dictionary<string, string>();
            List<string> lstFullSQLToExecute = new List<string>();
            List<string> lstTablesToCopy = new List<string>();
            bool bolUpdateOpeningRate = false;

            // These tables are copied on every copy run, whatever the checkboxes say.
            lstTablesToCopy.Add("BigSettings");
            lstTablesToCopy.Add("LedgerType");
            lstTablesToCopy.Add("Country");
            lstTablesToCopy.Add("Province");
            lstTablesToCopy.Add("GSTChapter");
            lstTablesToCopy.Add("HSNMaster");
            lstTablesToCopy.Add("GSTTaxRule");
            lstTablesToCopy.Add("Settings");
            lstTablesToCopy.Add("TaxTypes");
            lstTablesToCopy.Add("TempleteDataType");
            lstTablesToCopy.Add("TempleteMap");
            lstTablesToCopy.Add("TempleteField");
            lstTablesToCopy.Add("ProvinceTaxType");
            lstTablesToCopy.Add("Users");
            lstTablesToCopy.Add("UserPrivilege");
            lstTablesToCopy.Add("Location");
            lstTablesToCopy.Add("Units");

            // Each checked box adds its master table; a table is added at most once per run.
            if (this.chkCostCenterMaster.Checked)
            {
                lstTablesToCopy.Add("CostCenters");
            }

            if (this.chkPartyGroup.Checked)
            {
                lstTablesToCopy.Add("PartyPGroup");
            }

            if (this.chkPartyCategory.Checked)
            {
                lstTablesToCopy.Add("PartySGroup");
            }

            if (this.chkProductGroup.Checked)
            {
                lstTablesToCopy.Add("PGroup");
            }

            if (this.chkProductCategory.Checked)
            {
                lstTablesToCopy.Add("SGroup");
            }

            // When both ledger kinds are wanted, GLedger is copied without a filter. If both
            // opening-balance choices match, one unfiltered update covers all ledgers; otherwise
            // separate updates target party ledgers (ledger natures "Sundry Debtors" and "Sundry
            // Creditors") and all other ledgers.
            if (this.chkGeneralLedgerMaster.Checked && this.chkPartyLedgerMaster.Checked)
            {
                lstTablesToCopy.Add("GLedger");
                lstTablesToCopy.Add("ServicePlace");

                // Combo indices map to 0 = set to zero, 1 = current opening, 2 = current closing,
                // matching the designer's item order.
                int iGLOBType = this.cmbGeneralLedgerOpeningBalance.SelectedIndex;
                int iPLOBType = this.cmbPartyLedgerOpeningBalance.SelectedIndex;

                // Same choice for both kinds, so a single statement over the whole GLedger table
                // is enough.
                if (iGLOBType == iPLOBType)
                {
                    // "Current Opening" keeps dOpening and resets dBalance to it, so the new year
                    // starts with no movement.
                    if (iGLOBType == 1)     // Opening to balance
                    {
                        lstFullSQLToExecute.Add("UPDATE GLedger SET dBalance = dOpening");
                    }
                    else if (iGLOBType == 2)    // Balance to opening
                    {
                        // "Current Closing" carries the old balance forward as the new opening.
                        lstFullSQLToExecute.Add("UPDATE GLedger SET dOpening = dBalance");
                    }
                    else    // Set to zero
                    {
                        lstFullSQLToExecute.Add("UPDATE GLedger SET dOpening = 0, dBalance = 0");
                    }
                }
                else
                {
                    // Different choices: the first statement touches only non-party ledgers,
                    // through the join on LedgerType. For example, general ledger = 2 and party =
                    // 0 carries non-party balances forward, and the second statement then zeroes
                    // debtors and creditors.
                    if (iGLOBType == 1)     // Opening to balance
                    {
                        sb.Length = 0;
                        sb.AppendLine("UPDATE GLedger");
                        sb.AppendLine("SET dBalance = dOpening");
                        sb.AppendLine("FROM GLedger");
                        sb.AppendLine("INNER JOIN LedgerType ON ");
                        sb.AppendLine("GLedger.iLedgerTypeID = LedgerType.iLedgerTypeID");
                        sb.AppendLine("WHERE(LedgerType.vLedgerNature <> N'Sundry Debtors'");
                        sb.AppendLine("  AND LedgerType.vLedgerNature <> N'Sundry Creditors')");
                        lstFullSQLToExecute.Add(sb.ToString());
                    }
                    else if (iGLOBType == 2)    // Balance to opening
                    {
                        sb.Length = 0;
                        sb.AppendLine("UPDATE GLedger");
                        sb.AppendLine("SET dOpening = dBalance");
                        sb.AppendLine("FROM GLedger");
                        sb.AppendLine("INNER JOIN LedgerType ON ");
                        sb.AppendLine("GLedger.iLedgerTypeID = LedgerType.iLedgerTypeID");
                        sb.AppendLine("WHERE(LedgerType.vLedgerNature <> N'Sundry Debtors'");
                        sb.AppendLine("  AND LedgerType.vLedgerNature <> N'Sundry Creditors')");
                        lstFullSQLToExecute.Add(sb.ToString());
                    }
                    else    // Set to zero
                    {
                        sb.Length = 0;
                        sb.AppendLine("UPDATE GLedger");
                        sb.AppendLine("SET dOpening = 0, dBalance = 0");
                        sb.AppendLine("FROM GLedger");
                        sb.AppendLine("INNER JOIN LedgerType ON ");
                        sb.AppendLine("GLedger.iLedgerTypeID = LedgerType.iLedgerTypeID");
                        sb.AppendLine("WHERE(LedgerType.vLedgerNature <> N'Sundry Debtors'");
                        sb.AppendLine("  AND LedgerType.vLedgerNature <> N'Sundry Creditors')");
                        lstFullSQLToExecute.Add(sb.ToString());
                    }

                    // Second statement for party ledgers only; it is queued after the general
                    // ledger one and works on disjoint rows.
                    if (iPLOBType == 1)     // Opening to balance
                    {
                        sb.Length = 0;
                        sb.AppendLine("UPDATE GLedger");
                        sb.AppendLine("SET dBalance = dOpening");
                        sb.AppendLine("FROM GLedger");
                        sb.AppendLine("INNER JOIN LedgerType ON ");
                        sb.AppendLine("GLedger.iLedgerTypeID = LedgerType.iLedgerTypeID");
                        sb.AppendLine("WHERE(LedgerType.vLedgerNature = N'Sundry Debtors'");
                        sb.AppendLine("   OR LedgerType.vLedgerNature = N'Sundry Creditors')");
                        lstFullSQLToExecute.Add(sb.ToString());
                    }
                    else if (iPLOBType == 2)    // Balance to opening
                    {
                        sb.Length = 0;
                        sb.AppendLine("UPDATE GLedger");
                        sb.AppendLine("SET dOpening = dBalance");
                        sb.AppendLine("FROM GLedger");
                        sb.AppendLine("INNER JOIN LedgerType ON ");
                        sb.AppendLine("GLedger.iLedgerTypeID = LedgerType.iLedgerTypeID");
                        sb.AppendLine("WHERE(LedgerType.vLedgerNature = N'Sundry Debtors'");
                        sb.AppendLine("   OR LedgerType.vLedgerNature = N'Sundry Creditors')");
                        lstFullSQLToExecute.Add(sb.ToString());
                    }
                    else    // Set to zero
                    {
                        sb.Length = 0;
                        sb.AppendLine("UPDATE GLedger");
                        sb.AppendLine("SET dOpening = 0, dBalance = 0");
                        sb.AppendLine("FROM GLedger");
                        sb.AppendLine("INNER JOIN LedgerType ON ");
                        sb.AppendLine("GLedger.iLedgerTypeID = LedgerType.iLedgerTypeID");
                        sb.AppendLine("WHERE(LedgerType.vLedgerNature = N'Sundry Debtors'");
                        sb.AppendLine("   OR LedgerType.vLedgerNature = N'Sundry Creditors')");
                        lstFullSQLToExecute.Add(sb.ToString());
                    }
                }
            }
            else if (this.chkGeneralLedgerMaster.Checked)
            {
                // General ledger only: the WHERE filter reads the source database's LedgerType to
                // leave out party ledger types during the copy.
                lstTablesToCopy.Add("GLedger");

                sb.Length = 0;
                sb.AppendLine("iLedgerTypeID NOT IN (SELECT iLedgerTypeID FROM ");
                sb.AppendFormat("[{0}].[dbo].[LedgerType] ", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                sb.Append("WHERE vLedgerNature = N'Sundry Debtors' OR vLedgerNature = N'Sundry Creditors')");
                // At most one filter per table; the three ledger branches are exclusive, so
                // GLedger is added at most once.
                dicWhereClause.Add("GLedger", sb.ToString());

                // ServicePlace is copied whenever the general ledger is copied; the party-only
                // branch leaves it out.
                lstTablesToCopy.Add("ServicePlace");

                int iGLOBType = this.cmbGeneralLedgerOpeningBalance.SelectedIndex;
                // No join is needed, because only non-party ledgers were copied.
                if (iGLOBType == 1)     // Opening to balance
                {
                    lstFullSQLToExecute.Add("UPDATE GLedger SET dBalance = dOpening");
                }
                else if (iGLOBType == 2)    // Balance to opening
                {
                    lstFullSQLToExecute.Add("UPDATE GLedger SET dOpening = dBalance");
                }
                else    // Set to zero
                {
                    lstFullSQLToExecute.Add("UPDATE GLedger SET dOpening = 0, dBalance = 0");
                }
            }
            else if (this.chkPartyLedgerMaster.Checked)
            {
                // Party ledger only: the filter is the inverse of the one above, so only debtor
                // and creditor ledgers are copied.
                lstTablesToCopy.Add("GLedger");

                sb.Length = 0;
                sb.AppendLine("iLedgerTypeID IN (SELECT iLedgerTypeID FROM ");
                sb.AppendFormat("[{0}].[dbo].[LedgerType] ", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                sb.Append("WHERE vLedgerNature = N'Sundry Debtors' OR vLedgerNature = N'Sundry Creditors')");
                dicWhereClause.Add("GLedger", sb.ToString());

                // This update is unfiltered as well, since GLedger holds only party ledgers here.
                int iPLOBType = this.cmbPartyLedgerOpeningBalance.SelectedIndex;
                if (iPLOBType == 1)     // Opening to balance
                {
                    lstFullSQLToExecute.Add("UPDATE GLedger SET dBalance = dOpening");
                }
                else if (iPLOBType == 2)    // Balance to opening
                {
                    lstFullSQLToExecute.Add("UPDATE GLedger SET dOpening = dBalance");
                }
                else    // Set to zero
                {
                    lstFullSQLToExecute.Add("UPDATE GLedger SET dOpening = 0, dBalance = 0");
                }
            }

            // Zeroes opening and balance of ledgers whose type has cFinalAccountID other than 'B'.
            // It is queued after the balance updates, so it overrides them for those ledgers. It
            // is skipped when general ledger balances are already set to zero (index 0).
            if (this.chkNoCarryNominalACBalance.Checked && chkGeneralLedgerMaster.Checked && this.cmbGeneralLedgerOpeningBalance.SelectedIndex > 0)
            {
                sb.Length = 0;
                sb.AppendLine("UPDATE G");
                sb.AppendLine("SET dOpening = 0,");
                sb.AppendLine("    dBalance = 0");
                sb.AppendLine("FROM GLedger AS G");
                sb.AppendLine("INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID");
                sb.AppendLine("WHERE (T.cFinalAccountID <> 'B')");
                lstFullSQLToExecute.Add(sb.ToString());
            }

            // Items and their template data are copied; what happens to stock then depends on the
            // product opening-balance choice.
            if (this.chkProductMaster.Checked)
            {
                lstTablesToCopy.Add("Items");
                lstTablesToCopy.Add("ItemsTempleteData");

                int iPOBType = this.cmbProductOpeningBalance.SelectedIndex;

                // "Current Opening": copies the item opening rows and only the batches referenced
                // by opening-batch transactions, together with those transactions.
                if (iPOBType == 1)   // Opening to balance
                {
                    lstTablesToCopy.Add("ItemOpening");
                    lstTablesToCopy.Add("ItemsBatch");

                    sb.Length = 0;
                    sb.Append("iBatchID IN (SELECT DISTINCT iBatchID ");
                    sb.AppendFormat("FROM [{0}].[dbo].[ItemBatchTransaction] ", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                    sb.Append("WHERE vDocType = N'");
                    sb.Append(DocumentType.ProductBatchOpen.ToString());
                    sb.Append("')");
                    dicWhereClause.Add("ItemsBatch", sb.ToString());

                    lstTablesToCopy.Add("ItemBatchTransaction");

                    // Only transactions whose vDocType is the `ProductBatchOpen` document type are
                    // copied.
                    dicWhereClause.Add("ItemBatchTransaction", "vDocType = N'" + DocumentType.ProductBatchOpen.ToString() + "'");

                    // Moves the copied opening-batch transactions to the first day of the new
                    // financial year, formatted as yyyy-MM-dd at midnight.
                    sb.Length = 0;
                    sb.Append("UPDATE ItemBatchTransaction SET dteTranDate = CONVERT(SMALLDATETIME, N'");
                    sb.Append(SettingUtility.GetFirstDateOfFinancialYear(sFinancialYear, bolJanDecFinacialYear).ToString("yyyy-MM-dd"));
                    sb.Append(" 00:00:00')");
                    lstFullSQLToExecute.Add(sb.ToString());

                    // Resets each item's balance quantity to its opening quantity, so none of the
                    // old year's movement is carried.
                    lstFullSQLToExecute.Add("UPDATE Items SET dBalanceQty = dOpeningQty");
                }
                else if (iPOBType == 2)   // Balance to Opening
                {
                    // "Current Closing": ItemOpening is not copied. Instead it is filled with, per
                    // item and location, the sum of source opening quantities plus all source
                    // transaction quantities. For example, opening 10 plus transactions +5 and −3
                    // gives 12.
                    sb.Length = 0;
                    sb.AppendLine("INSERT INTO ItemOpening (iItemCode, iLocationID, dQtyPU)");
                    sb.AppendLine("SELECT iItemCode, iLocationID, ISNULL(SUM(dQtyPU), 0) AS dQtyPU ");
                    sb.AppendLine("FROM ");
                    sb.AppendLine("( ");
                    sb.AppendFormat("  SELECT iItemCode, iLocationID, dQtyPU FROM [{0}].[dbo].[ItemOpening]\r\n", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                    sb.AppendLine("  UNION ALL");
                    sb.AppendFormat("  SELECT iItemCode, iLocationID, dQtyPU FROM [{0}].[dbo].[ItemTransaction]\r\n", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                    sb.AppendLine(" ) Item_Tran");
                    sb.AppendLine("GROUP BY iItemCode, iLocationID");
                    lstFullSQLToExecute.Add(sb.ToString());

                    // Only batches whose summed quantity across source batch transactions is
                    // non-zero, grouped by batch, location and purchase unit, are copied.
                    lstTablesToCopy.Add("ItemsBatch");
                    sb.Length = 0;
                    sb.AppendLine("iBatchID IN (SELECT BT.iBatchID");
                    sb.AppendFormat("FROM [{0}].[dbo].[ItemBatchTransaction] AS BT ", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                    sb.AppendFormat("INNER JOIN [{0}].[dbo].[ItemsBatch] ", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                    sb.AppendLine("   ON BT.iBatchID = ItemsBatch.iBatchID");
                    sb.AppendFormat("INNER JOIN [{0}].[dbo].[Items] AS I ", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                    sb.AppendLine("   ON ItemsBatch.iItemCode = I.iItemCode");
                    sb.AppendLine("GROUP BY BT.iBatchID,");
                    sb.AppendLine("   BT.iLocationID,");
                    sb.AppendLine("   I.iPUnitCode");
                    sb.AppendLine("HAVING (SUM(BT.dTotalQtyPU) <> 0))");
                    dicWhereClause.Add("ItemsBatch", sb.ToString());

                    // Inserts one opening-batch transaction per batch and location with the summed
                    // quantity, dated the first day of the new year, with amount zero.
                    sb.Length = 0;
                    sb.AppendLine("INSERT INTO ItemBatchTransaction (");
                    sb.AppendLine("   iSL, iBatchID, iDocRowSL, dteTranDate, dMainQty, iMainUnitCode, ");
                    sb.AppendLine("   dAdjQty, iAdjUnitCode, dTotalQtyPU, dThirdQty, dAmount, ");
                    sb.AppendLine("   vDocType, iDocIDRef, iShowDocID, iLocationID");
                    sb.AppendLine("   )");
                    sb.AppendLine("SELECT 0 AS iSL,");
                    sb.AppendLine("   BT.iBatchID,");
                    sb.AppendLine("   0 AS iDocRowSL,");
                    sb.AppendFormat("   CONVERT(SMALLDATETIME, N'{0} 00:00:00') AS dteTranDate,\r\n", SettingUtility.GetFirstDateOfFinancialYear(sFinancialYear, bolJanDecFinacialYear).ToString("yyyy-MM-dd"));
                    sb.AppendLine("   SUM(BT.dTotalQtyPU) AS dMainQty,");
                    sb.AppendLine("   I.iPUnitCode AS iMainUnitCode,");
                    sb.AppendLine("   0 AS dAdjQty,");
                    sb.AppendLine("   I.iPUnitCode AS iAdjUnitCode,");
                    sb.AppendLine("   SUM(BT.dTotalQtyPU) AS dTotalQtyPU,");
                    sb.AppendLine("   SUM(BT.dThirdQty) AS dThirdQty,");
                    sb.AppendLine("   0 AS dAmount,");
                    sb.AppendFormat("   N'{0}' AS vDocType,\r\n", DocumentType.ProductBatchOpen.ToString());
                    sb.AppendLine("   0 AS iDocIDRef,");
                    sb.AppendLine("   0 AS iShowDocID,");
                    sb.AppendLine("   BT.iLocationID");
                    sb.AppendFormat("FROM [{0}].[dbo].[ItemBatchTransaction] AS BT\r\n", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                    sb.AppendFormat("INNER JOIN [{0}].[dbo].[ItemsBatch]\r\n", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                    sb.AppendLine("   ON BT.iBatchID = ItemsBatch.iBatchID");
                    sb.AppendFormat("INNER JOIN [{0}].[dbo].[Items] AS I\r\n", EscapeSqlName(_CopySourceDBInfo.DatabaseName));
                    sb.AppendLine("   ON ItemsBatch.iItemCode = I.iItemCode");
                    sb.AppendLine("GROUP BY BT.iBatchID,");
                    sb.AppendLine("   BT.iLocationID,");
                    sb.AppendLine("   I.iPUnitCode");
                    sb.AppendLine("HAVING (SUM(BT.dTotalQtyPU) <> 0)");
                    lstFullSQLToExecute.Add(sb.ToString());

                    // Runs after the opening rows exist; this branch relies on that procedure in
                    // the new database, instead of a direct update, to set item balances.
                    lstFullSQLToExecute.Add("EXECUTE [dbo].[UpdateAllProductBalances]");
                }
                else    // Set to zero
                {
                    // "Set to Zero" clears opening quantity, balance quantity and opening rate; no
                    // opening or batch tables are copied.
                    lstFullSQLToExecute.Add("UPDATE Items SET dOpeningQty = 0, dBalanceQty = 0, dOpeningRate = 0");
                }

                // The average-rate step runs only when stock is carried over (choice 1 or 2); with
                // zero stock there is nothing to value.
                if (this.chkUpdateAverageRate.Checked && iPOBType > 0)
                {
                    bolUpdateOpeningRate = true;
                }

                // The production formula table is copied only together with products;
                // `chkProductMaster_CheckedChanged` also clears and disables this box without
                // products.
                if (this.chkProductionFormula.Checked)
                {
                    lstTablesToCopy.Add("ProductionFormula");
                }
            }

            // These boxes can only be checked when their masters are copied, because
            // `SetDiscountTaxRateCheckValue` clears them otherwise.
            if (this.chkPurchaseDiscountMaster.Checked)
            {
                lstTablesToCopy.Add("PurchaseDiscountMaster");
            }
            if (this.chkPurchaseRateMaster.Checked)
            {
                lstTablesToCopy.Add("PurchaseRateMaster");
            }
            if (this.chkPurchaseTaxMaster.Checked)
            {
                lstTablesToCopy.Add("PurchaseTaxMaster");
            }

            if (this.chkSaleDiscountMaster.Checked)
            {
                lstTablesToCopy.Add("SaleDiscountMaster");
            }
            if (this.chkSaleRateMaster.Checked)
            {
                lstTablesToCopy.Add("SaleRateMaster");
            }
            if (this.chkSaleTaxMaster.Checked)
            {
                lstTablesToCopy.Add("SaleTaxMaster");
            }

            // Creates one opening adjustment document per party ledger in the new database with a
            // non-zero opening. It is dated the first day of the new year and takes its Dr/Cr side
            // from the ledger type. It is always queued; with no party ledgers copied it inserts
            // nothing.
            sb.Length = 0;
            sb.AppendLine("INSERT INTO PartyAdjustable");
            sb.AppendLine("(");
            sb.AppendLine(" iPartyLedgerID,");
            sb.AppendLine(" vDocType,");
            sb.AppendLine(" iDocSrcID,");
            sb.AppendLine(" dteDocDate,");
            sb.AppendLine(" dteDueDate,");
            sb.AppendLine(" iShowDocID,");
            sb.AppendLine(" vRefNo,");
            sb.AppendLine(" vTranDrCr,");
            sb.AppendLine(" dPartyAmount,");
            sb.AppendLine(" dUnAdjAmount,");
            sb.AppendLine(" bolOpeningDoc");
            sb.AppendLine(")");
            sb.AppendLine("SELECT PL.iLedgerID AS iPartyLedgerID,");
            sb.AppendLine("       N'LedgerOpening' AS vDocType,");
            sb.AppendLine("       CONVERT( BIGINT, 0) AS iDocSrcID,");
            sb.AppendFormat("       CONVERT( SMALLDATETIME, '{0}') AS dteDocDate, \r\n", SettingUtility.GetFirstDateOfFinancialYear(sFinancialYear, bolJanDecFinacialYear).ToString("yyyy-MM-dd"));
            sb.AppendFormat("       CONVERT( DATE, '{0}') AS dteDueDate, \r\n", SettingUtility.GetFirstDateOfFinancialYear(sFinancialYear, bolJanDecFinacialYear).ToString("yyyy-MM-dd"));
            sb.AppendLine("       CONVERT( BIGINT, 0) AS iShowDocID,");
            sb.AppendLine("       CONVERT( NVARCHAR(50), N'') AS vRefNo,");
            sb.AppendLine("       LT.vDrCr AS vTranDrCr,");
            sb.AppendLine("       PL.dOpening AS dPartyAmount,");
            sb.AppendLine("       PL.dOpening AS dUnAdjAmount,");
            sb.AppendLine("       CONVERT( BIT, 1) AS bolOpeningDoc");
            sb.AppendLine("FROM GLedger AS PL");
            sb.AppendLine("     INNER JOIN LedgerType AS LT ON PL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("WHERE(LT.vLedgerNature = N'Sundry Debtors'");
            sb.AppendLine("      OR LT.vLedgerNature = N'Sundry Creditors')");
            sb.AppendLine("  AND PL.dOpening <> 0;");
            lstFullSQLToExecute.Add(sb.ToString());

            // Flips sign-reversed entries: a row with a negative amount gets the opposite Dr/Cr
            // side and absolute amounts. For example, a Dr ledger with opening −500 becomes Cr
            // 500. Rows whose two amounts differ are left alone.
            sb.Length = 0;
            sb.AppendLine("UPDATE PartyAdjustable");
            sb.AppendLine("SET vTranDrCr = CASE WHEN vTranDrCr = N'Dr' THEN N'Cr' ELSE N'Dr' END,");
            sb.AppendLine("    dPartyAmount = ABS(dPartyAmount),");
            sb.AppendLine("    dUnAdjAmount = ABS(dUnAdjAmount)");
            sb.AppendLine("WHERE dPartyAmount = dUnAdjAmount");
            sb.AppendLine("AND dPartyAmount < 0;");
            lstFullSQLToExecute.Add(sb.ToString());

            // The lists become arrays here, so later UI changes cannot affect what the worker
            // runs.
            CopyDBCreateParam cdcp = new CopyDBCreateParam(sCompName, sCompAlias, sNewComID, sEdition, sFinancialYear, bolJanDecFinacialYear,
                _CopySourceDBInfo.DatabaseName, sCompanyDBName, Program.CatalogDatabaseName, Program.DefaultSupportedDBVersion, 
                lstTablesToCopy.ToArray(), dicWhereClause, lstFullSQLToExecute.ToArray(), bolUpdateOpeningRate);
            System.Windows.Forms.Application.UseWaitCursor = true;
            _navigationPhase = NavigationPhase.Finish;
            // The phase is already Finish when the worker starts; the completion handler does not
            // change it.
            bgwCreateDBFromCopy.RunWorkerAsync(cdcp);
        }

        #endregion


        /// <summary>
        /// Read by the caller after the dialog closes. It is empty unless a worker got past the
        /// build step.
        /// </summary>
        public string NewDBNameCreated
        {
            get { return _sNewDBNameCreated; }
        }


        /// <summary>
        /// Routes Next to the handler for the current step; the Finish step has no branch, and the
        /// button is hidden there.
        /// </summary>
        private void cmdNext_Click(object sender, EventArgs e)
        {
            if (_navigationPhase == NavigationPhase.CompanyBasicInfo)
            {
                ProcessNextFromPhaseCompanyBasicInfo();
            }
            else if (_navigationPhase == NavigationPhase.CompanyCopyParameter)
            {
                ProcessNextFromPhaseCompanyCopyParam();
            }
            else if (_navigationPhase == NavigationPhase.FinishConfirmationWhenTemplate)
            {
                ProcessNextFromPhaseFinishConfirmationWhenTemplate();
            }
            else if (_navigationPhase == NavigationPhase.FinishConfirmationWhenCopy)
            {
                ProcessNextFromPhaseFinishConfirmationWhenCopy();
            }
        }


        /// <summary>
        /// From copy confirmation goes back to the copy tab and keeps Previous visible. From
        /// template confirmation or the copy tab goes back to the first step and hides Previous.
        /// </summary>
        private void cmdPrevious_Click(object sender, EventArgs e)
        {
            if (_navigationPhase == NavigationPhase.FinishConfirmationWhenCopy)
            {
                this.cmdNext.Text = "&Next";
                this.lblMessage.Text = "Please Choose What to Copy from Selected Company";
                this.tabMiddle.SelectedTab = this.tpCopyInfo;
                chkNewCompFromSameComp.Select();

                _navigationPhase = NavigationPhase.CompanyCopyParameter;
            }
            else if (_navigationPhase == NavigationPhase.FinishConfirmationWhenTemplate || _navigationPhase == NavigationPhase.CompanyCopyParameter)
            {
                this.cmdNext.Text = "&Next";
                this.cmdPrevious.Visible = false;
                this.lblMessage.Text = "Please Provide New Company Information";
                this.tabMiddle.SelectedTab = this.tpCompInfo;
                this.txtCompanyName.Select();
                _navigationPhase = NavigationPhase.CompanyBasicInfo;
            }
        }


        /// <summary>
        /// Returns OK once a database exists, so the caller knows to read `NewDBNameCreated`. The
        /// close still passes through `Form_FormClosing`, which may block or cancel it.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // After a failed run this can still be non-empty if the failure came after the build
            // step, such as a catalog error.
            if (_sNewDBNameCreated.Length > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }


        /// <summary>
        /// Offers three financial years around today (last, current and next) for the chosen year
        /// type, and selects the current one.
        /// </summary>
        private void cmbFinancialYearType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bolIsJanDecSelected = (this.cmbFinancialYearType.SelectedIndex == 1);
            // Cleared first so switching the type does not append a second set of years.
            this.cmbFinancialYearValue.Items.Clear();
            this.cmbFinancialYearValue.Items.Add(DateUtil.GetFinancialYear(System.DateTime.Today.AddYears(-1), bolIsJanDecSelected));
            // `Items.Add` returns the new item's index (1 here), so the current year is selected
            // as it is added.
            this.cmbFinancialYearValue.SelectedIndex = this.cmbFinancialYearValue.Items.Add(DateUtil.GetFinancialYear(System.DateTime.Today, bolIsJanDecSelected));
            this.cmbFinancialYearValue.Items.Add(DateUtil.GetFinancialYear(System.DateTime.Today.AddYears(1), bolIsJanDecSelected));
        }


        /// <summary>
        /// Runs only on user selection. For copy it shows the name/alias checkbox and ties both
        /// text boxes to it; for templates it hides the checkbox and enables both boxes.
        /// </summary>
        private void cmbTemplate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            StringString ssValue = (StringString)this.cmbTemplate.SelectedItem;
            if (ssValue.ValueString == "#Copy")
            {
                this.chkUseNewCompNameAlias.Visible = true;
                this.txtCompanyName.Enabled = this.chkUseNewCompNameAlias.Checked;
                this.txtCompanyAlias.Enabled = this.chkUseNewCompNameAlias.Checked;
            }
            else
            {
                this.chkUseNewCompNameAlias.Visible = false;
                this.txtCompanyName.Enabled = true;
                this.txtCompanyAlias.Enabled = true;
            }
        }


        /// <summary>
        /// Unchecking disables the name and alias boxes and checks "same company". That checkbox's
        /// handler then selects all copy options and sets all balances to closing; checking
        /// reverses this.
        /// </summary>
        private void chkUseNewCompNameAlias_CheckedChanged(object sender, EventArgs e)
        {
            this.txtCompanyName.Enabled = chkUseNewCompNameAlias.Checked;
            this.txtCompanyAlias.Enabled = chkUseNewCompNameAlias.Checked;
            this.chkNewCompFromSameComp.Checked = !chkUseNewCompNameAlias.Checked;
        }


        /// <summary>
        /// Trims the name and, when the alias is still empty, proposes one from the name's start
        /// passed through `MyCore.SubString` with length 3, plus two year digits.
        /// </summary>
        private void txtCompanyName_Leave(object sender, EventArgs e)
        {
            string sTemp = this.txtCompanyName.Text.Trim();
            this.txtCompanyName.Text = sTemp;
            // An empty name proposes nothing, and a typed alias is never overwritten.
            if (sTemp.Length == 0) { return; }
            if (this.txtCompanyAlias.Text.Length > 0) { return; }

            sTemp = MyCore.SubString(sTemp, 3);
            // Appends the third and fourth characters of the year text; a year text starting with
            // "2024" adds "24".
            if (this.cmbFinancialYearValue.Text.Length >= 4)
            {
                sTemp += this.cmbFinancialYearValue.Text.Substring(2, 2);
            }
            this.txtCompanyAlias.Text = sTemp;
        }


        /// <summary>
        /// Shared Leave handler that trims surrounding spaces; only the alias box is wired to it,
        /// while the name box trims in its own handler.
        /// </summary>
        private void TextBoxLeaveTrim(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            txt.Text = txt.Text.Trim();
        }


        /// <summary>
        /// Shared KeyDown handler: Enter moves focus to the next tab stop, wrapping around, and
        /// `SuppressKeyPress` keeps the key from reaching the control.
        /// </summary>
        private void AnyControl_MoveFocusNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)   // Enter key
            {
                e.SuppressKeyPress = true;
                SelectNextControl(this.ActiveControl, true, true, true, false);
            }
        }


        /// <summary>
        /// Any change, including the constructor's prefill, marks the dialog as having unsaved
        /// input for `Form_FormClosing`.
        /// </summary>
        private void txtCompanyName_TextChanged(object sender, EventArgs e)
        {
            _bolShowWaringOnClose = true;
        }

        #region Copy Parameter Checks

        /// <summary>
        /// Selects every copy option; the combos and the "same company" box are left as they are.
        /// </summary>
        private void lnkCompCopyParamSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectUnselectCompyCopyParam(true);
        }


        /// <summary>
        /// Clears every copy option. The cascade also disables the party ledger, product and
        /// dependent masters.
        /// </summary>
        private void lnkCompCopyParamSelectNone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectUnselectCompyCopyParam(false);
        }


        /// <summary>
        /// Recomputes the discount, tax and rate boxes, which depend on the general ledger master.
        /// </summary>
        private void chkGeneralLedgerMaster_CheckedChanged(object sender, EventArgs e)
        {
            SetDiscountTaxRateCheckValue();
        }


        /// <summary>
        /// A party ledger needs its groups and categories, so checking it forces both on before the
        /// dependents are recomputed.
        /// </summary>
        private void chkPartyLedgerMaster_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkPartyLedgerMaster.Checked)
            {
                this.chkPartyGroup.Checked = true;
                this.chkPartyCategory.Checked = true;
            }
            SetDiscountTaxRateCheckValue();
        }


        /// <summary>
        /// Party group off unchecks the party ledger, whose handler then recomputes the dependents.
        /// The ledger box is enabled only while both group and category are checked.
        /// </summary>
        private void chkPartyGroup_CheckedChanged(object sender, EventArgs e)
        {
            bool bolPSGroup = this.chkPartyGroup.Checked;
            this.chkPartyLedgerMaster.Enabled = (bolPSGroup && this.chkPartyCategory.Checked);

            if (!bolPSGroup)
            {
                this.chkPartyLedgerMaster.Checked = false;
            }
        }


        /// <summary>
        /// Mirror of the group handler for categories, with the same rule: the ledger needs both.
        /// </summary>
        private void chkPartyCategory_CheckedChanged(object sender, EventArgs e)
        {
            bool bolPSCategory = this.chkPartyCategory.Checked;
            this.chkPartyLedgerMaster.Enabled = (bolPSCategory && this.chkPartyGroup.Checked);

            if (!bolPSCategory)
            {
                this.chkPartyLedgerMaster.Checked = false;
            }
        }


        /// <summary>
        /// Product master on forces group and category on and enables the production formula; off
        /// clears and disables the formula before the dependents are recomputed.
        /// </summary>
        private void chkProductMaster_CheckedChanged(object sender, EventArgs e)
        {
            bool bolPSProduct = this.chkProductMaster.Checked;
            this.chkProductionFormula.Enabled = bolPSProduct;
            if (bolPSProduct)
            {
                this.chkProductGroup.Checked = true;
                this.chkProductCategory.Checked = true;
            }
            else
            {
                this.chkProductionFormula.Checked = false;
            }
            SetDiscountTaxRateCheckValue();
        }


        /// <summary>
        /// Product group off unchecks the product master, which cascades to the formula and
        /// dependents. The master is enabled only while both group and category are checked.
        /// </summary>
        private void chkProductGroup_CheckedChanged(object sender, EventArgs e)
        {
            bool bolPSGroup = this.chkProductGroup.Checked;
            this.chkProductMaster.Enabled = (bolPSGroup && this.chkProductCategory.Checked);

            if (!bolPSGroup)
            {
                this.chkProductMaster.Checked = false;
            }
        }


        /// <summary>
        /// Mirror of the group handler for product categories.
        /// </summary>
        private void chkProductCategory_CheckedChanged(object sender, EventArgs e)
        {
            bool bolPSCategory = this.chkProductCategory.Checked;
            this.chkProductMaster.Enabled = (bolPSCategory && this.chkProductGroup.Checked);

            if (!bolPSCategory)
            {
                this.chkProductMaster.Checked = false;
            }
        }

        #endregion


        #region bgwCreateDBWithTemplate Funcs

        /// <summary>
        /// Worker thread. It creates the database, runs the template script, writes company
        /// settings, drops the marker table, then registers the company in the catalog and, for the
        /// Basic edition, with the license. Any exception surfaces in `RunWorkerCompleted` as
        /// `e.Error`.
        /// </summary>
        private void bgwCreateDBWithTemplate_DoWork(object sender, DoWorkEventArgs e)
        {
            TemplateDBCreateParam tdcParams = (TemplateDBCreateParam)e.Argument;
            SqlCommand cmdToExecute = new SqlCommand();
            // Each statement may run for up to 180 seconds; the same command object is reused for
            // every step.
            cmdToExecute.CommandTimeout = 180;

            // CREATE DATABASE runs from master, since the new database does not exist yet.
            _dbh.GetConnection().ChangeDatabase("master");

            bgwCreateDBWithTemplate.ReportProgress(5);
            // Collation is fixed for every new company database; the name is bracket-escaped.
            string sSQL = "CREATE DATABASE [" + EscapeSqlName(tdcParams.CompanyDBName) + "] COLLATE SQL_Latin1_General_CP1_CI_AS";
            cmdToExecute.CommandText = sSQL;
            _dbh.ExecuteNonQuery(cmdToExecute, true);

            // Set Simple Recovery to stop creating log while running DDL query
            sSQL = "ALTER DATABASE [" + EscapeSqlName(tdcParams.CompanyDBName) + "] SET RECOVERY SIMPLE ";
            cmdToExecute.CommandText = sSQL;
            _dbh.ExecuteNonQuery(cmdToExecute, true);
            // Failures before this point are outside the try below, so the database is not dropped
            // for them.
            bgwCreateDBWithTemplate.ReportProgress(10); 

            // From here on any failure drops the half-built database in the catch block.
            try
            {
                _dbh.GetConnection().ChangeDatabase(tdcParams.CompanyDBName);
                bgwCreateDBWithTemplate.ReportProgress(15);

                // Marker table that exists until the very last build step; a database that still
                // has it was left unfinished.
                cmdToExecute.CommandText = "CREATE TABLE Wizard_Temp_Table(the_Database_is_incomplete_and_require_recreation int NULL)";
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                bgwCreateDBWithTemplate.ReportProgress(20);

                sSQL = WELMERIO.SQL.Script.CompanyTemplate.GetScript(tdcParams.TemplateID, tdcParams.DBVersion);
                // An empty script is treated as failure, so the database gets dropped, not left
                // with no schema.
                if (sSQL.Length == 0)
                {
                    throw new Exception("No script returned by script host");
                }

                // Splits the script into batches at lines that start with optional whitespace and
                // "GO", discarding the rest of such lines. `Regex.Split` also returns captured
                // group text, which is whitespace and is skipped after trimming.
                Regex regSplitter = new Regex(@"^(\s|\t)*GO(\s\t)?.*", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                string[] sarrSplit = regSplitter.Split(sSQL);
                int iSplitCount = sarrSplit.Length;

                for (int i = 0; i < iSplitCount; i++)
                {
                    int iProgress = i + 1;
                    // Maps batches onto 20–95 percent. With 4 pieces, i = 0 gives 75 × 1 / 4 + 20
                    // = 38 and i = 3 gives 95.
                    bgwCreateDBWithTemplate.ReportProgress(75 * iProgress / iSplitCount + 20);
                    sSQL = sarrSplit[i].Trim();
                    if (sSQL.Length > 0)
                    {
                        cmdToExecute.CommandText = sSQL;
                        _dbh.ExecuteNonQuery(cmdToExecute, true);
                    }
                }
                bgwCreateDBWithTemplate.ReportProgress(97);

                // One NVarChar parameter reused for every settings insert, so each value is sent
                // as text.
                cmdToExecute.Parameters.Add("@SettingValue", SqlDbType.NVarChar, 255);

                cmdToExecute.CommandText = "INSERT [dbo].[Settings] ([vKey], [vUserID], [vValue]) VALUES (N'IS_JAN_DEC_FINANCIAL_YEAR', N'', @SettingValue)";
                // The bool is sent through the NVarChar parameter, so the setting is stored as
                // text.
                cmdToExecute.Parameters["@SettingValue"].Value = tdcParams.JanDecFinancialYear;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                cmdToExecute.CommandText = "INSERT [dbo].[Settings] ([vKey], [vUserID], [vValue]) VALUES (N'CURRENT_FINANCIAL_YEAR', N'', @SettingValue)";
                cmdToExecute.Parameters["@SettingValue"].Value = tdcParams.FinancialYear;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                cmdToExecute.CommandText = "INSERT [dbo].[Settings] ([vKey], [vUserID], [vValue]) VALUES (N'COMPANY_NAME', N'', @SettingValue)";
                cmdToExecute.Parameters["@SettingValue"].Value = tdcParams.CompanyName;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                cmdToExecute.CommandText = "INSERT [dbo].[Settings] ([vKey], [vUserID], [vValue]) VALUES (N'COMPANY_ALIAS', N'', @SettingValue)";
                cmdToExecute.Parameters["@SettingValue"].Value = tdcParams.CompanyAlias;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                cmdToExecute.CommandText = "INSERT [dbo].[Settings] ([vKey], [vUserID], [vValue]) VALUES (N'COMPANY_ID', N'', @SettingValue)";
                cmdToExecute.Parameters["@SettingValue"].Value = tdcParams.CompanyID;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                cmdToExecute.CommandText = "INSERT [dbo].[Settings] ([vKey], [vUserID], [vValue]) VALUES (N'WELMERIO_EDITION', N'', @SettingValue)";
                cmdToExecute.Parameters["@SettingValue"].Value = tdcParams.Edition;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                // The create date comes from the server clock; this statement uses no parameter.
                cmdToExecute.CommandText = "INSERT [dbo].[Settings] ([vKey], [vUserID], [vValue]) VALUES (N'CREATE_DATE', N'', (SELECT CONVERT(NVARCHAR, GETDATE())))";
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                // Parameters are cleared so the DROP and the catalog insert start without the
                // settings parameter.
                cmdToExecute.Parameters.Clear();

                cmdToExecute.CommandText = "DROP TABLE Wizard_Temp_Table";
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                bgwCreateDBWithTemplate.ReportProgress(99);

                // Recorded before catalog registration, so the caller can find the database even
                // if a later step fails.
                _sNewDBNameCreated = tdcParams.CompanyDBName;
            }
            catch (Exception exOperation)
            {
                // Switches to master because a database cannot be dropped while the connection
                // uses it, then drops it. If the drop also fails, both messages are combined with
                // the original inner exception.
                try
                {
                    _dbh.GetConnection().ChangeDatabase("master");
                    _dbh.ExecuteNonQuery("DROP DATABASE [" + EscapeSqlName(tdcParams.CompanyDBName) + "]", true);
                }
                catch(Exception exDeleteDB)
                {
                    throw new Exception(exOperation.Message + "\r\nAlso failed to drop the inconsistent database created\r\n" + exDeleteDB.Message, exOperation.InnerException);
                }
                // Rethrown after a successful drop, so the completion handler reports the original
                // error.
                throw exOperation;
            }

            // Catalog step, run only after the company database is complete; errors here do not
            // drop the database.
            try
            {
                // Moves the connection to the catalog, where the CatalogMaster insert below runs
                // unqualified.
                _dbh.GetConnection().ChangeDatabase(tdcParams.CatalogMasterDBName);
                cmdToExecute.Parameters.Clear();

                // Set back to Full recovery after done with DDL operation
                sSQL = "ALTER DATABASE [" + EscapeSqlName(tdcParams.CompanyDBName) + "] SET RECOVERY FULL ";
                // The ALTER works from the catalog database because it names the company database
                // explicitly.
                cmdToExecute.CommandText = sSQL;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("INSERT INTO CatalogMaster (");
                sb.AppendLine("   vDatabaseName,");
                sb.AppendLine("   vDBVer,");
                sb.AppendLine("   vCompanyID,");
                sb.AppendLine("   vCompanyName,");
                sb.AppendLine("   vCompanyAlias,");
                sb.AppendLine("   vFinancialYear,");
                sb.AppendLine("   bolEnableSelection,");
                sb.AppendLine("   dteLastBackup");
                sb.AppendLine("   )");
                sb.AppendLine("VALUES (");
                sb.AppendLine("   @vDatabaseName,");
                sb.AppendLine("   @vDBVer,");
                sb.AppendLine("   @vCompanyID,");
                sb.AppendLine("   @vCompanyName,");
                sb.AppendLine("   @vCompanyAlias,");
                sb.AppendLine("   @vFinancialYear,");
                sb.AppendLine("   @bolEnableSelection,");
                sb.AppendLine("   GETDATE()");
                sb.AppendLine("   )");
                sSQL = sb.ToString();

                cmdToExecute.CommandText = sSQL;
                // Parameters with explicit sizes; longer values are cut to these sizes by the
                // client, for example to 50 characters for the database name.
                cmdToExecute.Parameters.Add("@vDatabaseName", SqlDbType.NVarChar, 50).Value = tdcParams.CompanyDBName;
                // The integer version is sent through an NVarChar parameter and stored as text.
                cmdToExecute.Parameters.Add("@vDBVer", SqlDbType.NVarChar, 50).Value = tdcParams.DBVersion;
                cmdToExecute.Parameters.Add("@vCompanyID", SqlDbType.NVarChar, 255).Value = tdcParams.CompanyID;
                cmdToExecute.Parameters.Add("@vCompanyName", SqlDbType.NVarChar, 255).Value = tdcParams.CompanyName;
                cmdToExecute.Parameters.Add("@vCompanyAlias", SqlDbType.NVarChar, 100).Value = tdcParams.CompanyAlias;
                cmdToExecute.Parameters.Add("@vFinancialYear", SqlDbType.NVarChar, 15).Value = tdcParams.FinancialYear;
                // New companies are registered as selectable right away.
                cmdToExecute.Parameters.Add("@bolEnableSelection", SqlDbType.Bit).Value = true;
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                bgwCreateDBWithTemplate.ReportProgress(100);
            }
            catch (Exception ex)
            {
                throw new Exception("Company database successfully created but catalog update failed\r\n" + ex.Message, ex.InnerException);
            }

            // Only the Basic edition registers the company with the license; other editions skip
            // this step.
            try
            {
                if (_bolLimitSingleCompany)
                {
                    LicenseSetting.Default.RegisterBasicEdition(tdcParams.CompanyID, tdcParams.CompanyName);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Company database successfully created but company registration failed\r\n" + ex.Message, ex.InnerException);
            }
        }


        /// <summary>
        /// UI thread: moves the progress bar to the percentage the worker reported.
        /// </summary>
        private void bgwCreateDBWithTemplate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progBar.Value = e.ProgressPercentage;
        }


        /// <summary>
        /// UI thread, after DoWork returns or throws. It resets the cursor, dirty flag and progress
        /// bar, relabels Cancel as "Done" and writes the outcome to the grid.
        /// </summary>
        private void bgwCreateDBWithTemplate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Windows.Forms.Application.UseWaitCursor = false;
            _bolShowWaringOnClose = false;
            this.cmdCancel.Text = "Done";
            this.progBar.Value = 0;
            this.progBar.Visible = false;

            StringBuilder sb = new StringBuilder();
            sb.Append("Operation over on "); sb.Append(System.DateTime.Today.ToShortDateString()); sb.Append(" "); sb.AppendLine(System.DateTime.Now.ToLongTimeString());
            ShowToResultGrid(sb.ToString(), GridMsgType.Info);
            sb.Length = 0;

            // Shows the outer message and, when present, the inner exception's message as details.
            if (e.Error != null)
            {
                this.lblMessage.Text = "Error!";
                sb.AppendLine("Error occured while creating company!");
                sb.AppendLine(e.Error.Message);
                sb.AppendLine();
                if (e.Error.InnerException != null)
                {
                    sb.AppendLine("Details: ");
                    sb.AppendLine(e.Error.InnerException.Message);
                }
                ShowToResultGrid(sb.ToString(), GridMsgType.Error);
                sb.Length = 0;
            }
            else
            {
                this.lblMessage.Text = "Company Created Successfully";
                ShowToResultGrid("Company created and catalog updated successfully.", GridMsgType.Info);
            }
        }
        #endregion


        #region bgwCreateDBFromCopy Funcs

        /// <summary>
        /// Worker thread. It creates the database, runs the empty-schema script, copies each listed
        /// table from the source, saves company settings, runs the queued statements, optionally
        /// recomputes opening rates, and then registers the company just like the template worker.
        /// </summary>
        private void bgwCreateDBFromCopy_DoWork(object sender, DoWorkEventArgs e)
        {
            CopyDBCreateParam cdcParams = (CopyDBCreateParam)e.Argument;
            SqlCommand cmdToExecute = new SqlCommand();
            // A timeout of 0 lets each statement run without a time limit, since copying large
            // tables can take long.
            cmdToExecute.CommandTimeout = 0;

            _dbh.GetConnection().ChangeDatabase("master");

            bgwCreateDBFromCopy.ReportProgress(1);
            string sSQL = "CREATE DATABASE [" + EscapeSqlName(cdcParams.CompanyDBName) + "] COLLATE SQL_Latin1_General_CP1_CI_AS";
            cmdToExecute.CommandText = sSQL;
            _dbh.ExecuteNonQuery(cmdToExecute, true);

            // Set Simple Recovery to stop creating log while running DDL query
            sSQL = "ALTER DATABASE [" + EscapeSqlName(cdcParams.CompanyDBName) + "] SET RECOVERY SIMPLE ";
            cmdToExecute.CommandText = sSQL;
            _dbh.ExecuteNonQuery(cmdToExecute, true);
            bgwCreateDBFromCopy.ReportProgress(3);

            try
            {
                _dbh.GetConnection().ChangeDatabase(cdcParams.CompanyDBName);
                bgwCreateDBFromCopy.ReportProgress(4);

                cmdToExecute.CommandText = "CREATE TABLE Wizard_Temp_Table(the_Database_is_incomplete_and_require_recreation int NULL)";
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                bgwCreateDBFromCopy.ReportProgress(5);

                // Only the empty schema is created; all data comes from the table copy and the
                // queued statements.
                sSQL = WELMERIO.SQL.Script.CompanyTemplate.GetEmptyDBScript(cdcParams.DBVersion);
                if (sSQL.Length == 0)
                {
                    throw new Exception("No script returned by script host");
                }

                Regex regSplitter = new Regex(@"^(\s|\t)*GO(\s\t)?.*", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                string[] sarrSplit = regSplitter.Split(sSQL);
                int iSplitCount = sarrSplit.Length;

                for (int i = 0; i < iSplitCount; i++)
                {
                    int iProgress = i + 1;
                    // Maps batches onto 5–40 percent; the last batch reports 35 × n / n + 5 = 40.
                    bgwCreateDBFromCopy.ReportProgress(35 * iProgress / iSplitCount + 5);
                    sSQL = sarrSplit[i].Trim();
                    if (sSQL.Length > 0)
                    {
                        cmdToExecute.CommandText = sSQL;
                        _dbh.ExecuteNonQuery(cmdToExecute, true);
                    }
                }

                // Reads column names and identity flags from the new database's catalog views, so
                // column lists follow the new schema and the source must have columns of the same
                // names.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT c.name,");
                sb.AppendLine("   c.is_identity");
                sb.AppendLine("FROM sys.tables AS t");
                sb.AppendLine("INNER JOIN sys.columns AS c");
                sb.AppendLine("   ON t.object_id = c.object_id");
                sb.AppendLine("WHERE (t.NAME = @TableName)");
                string sGetTableColumnSQL = sb.ToString();

                iSplitCount = cdcParams.TablesToCopy.Length;
                int iTableCount = 0;
                foreach (string sTableName in cdcParams.TablesToCopy)
                {
                    iTableCount++;
                    // Maps tables onto 40–85 percent; the last table reports 45 + 40 = 85.
                    bgwCreateDBFromCopy.ReportProgress(45 * iTableCount / iSplitCount + 40);

                    cmdToExecute.Parameters.Clear();
                    cmdToExecute.CommandText = sGetTableColumnSQL;
                    cmdToExecute.Parameters.AddWithValue("@TableName", sTableName);
                    DataTable dtTableColumn = _dbh.GetInitedDataTableObject(cmdToExecute, true);

                    sb.Length = 0;
                    int iColCount = dtTableColumn.Rows.Count;
                    // Each listed table has to exist in the new schema; a table with no columns
                    // returned makes `Rows[0]` throw, which lands in the catch and drops the
                    // database.
                    sb.AppendFormat("[{0}]", dtTableColumn.Rows[0][0]);
                    for (int i = 1; i < iColCount; i++)
                    {
                        sb.AppendFormat(", [{0}]", dtTableColumn.Rows[i][0]);
                    }
                    string sColumns = sb.ToString();
                    // IDENTITY_INSERT is switched on only for tables with an identity column, so
                    // copied key values are kept as in the source.
                    bool bolIdentitySpecs = dtTableColumn.Select("is_identity = 1").Length >= 1;

                    sb.Length = 0;
                    if (bolIdentitySpecs) 
                    {
                        sb.AppendFormat("SET IDENTITY_INSERT [dbo].[{0}] ON \r\n", sTableName);
                    }
                    sb.AppendFormat("INSERT INTO [dbo].[{0}] ({1}) \r\n", sTableName, sColumns);
                    // Table names come from the fixed list built on the UI thread; only the source
                    // database name is bracket-escaped.
                    sb.AppendFormat("SELECT {0} \r\nFROM [{1}].[dbo].[{2}] \r\n", sColumns, EscapeSqlName(cdcParams.SourceDBName), sTableName);
                    // A filter from `WhereClause` limits which source rows are copied for that
                    // table.
                    if (cdcParams.WhereClause.ContainsKey(sTableName))
                    {
                        sb.AppendFormat("WHERE {0} \r\n", cdcParams.WhereClause[sTableName]);
                    }
                    if (bolIdentitySpecs)
                    {
                        sb.AppendFormat("SET IDENTITY_INSERT [dbo].[{0}] OFF \r\n", sTableName);
                    }
                    sSQL = sb.ToString();

                    // Parameters are cleared because the column query left @TableName on the
                    // reused command.
                    cmdToExecute.Parameters.Clear();
                    cmdToExecute.CommandText = sSQL;
                    _dbh.ExecuteNonQuery(cmdToExecute, true);
                }

                // Saves settings through the new database's SaveSetting procedure, reusing one
                // command with three parameters and an empty user ID.
                cmdToExecute.CommandText = "SaveSetting";
                cmdToExecute.CommandType = CommandType.StoredProcedure;
                cmdToExecute.Parameters.Clear();
                cmdToExecute.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 100);
                cmdToExecute.Parameters.Add("@i_vSettingValue", SqlDbType.NVarChar, 255);
                cmdToExecute.Parameters.Add("@i_vUserID", SqlDbType.NVarChar, 15).Value = "";

                cmdToExecute.Parameters["@i_vSettingKey"].Value = "COMPANY_NAME";
                cmdToExecute.Parameters["@i_vSettingValue"].Value = cdcParams.CompanyName;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                cmdToExecute.Parameters["@i_vSettingKey"].Value = "COMPANY_ALIAS";
                cmdToExecute.Parameters["@i_vSettingValue"].Value = cdcParams.CompanyAlias;
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                bgwCreateDBFromCopy.ReportProgress(86);

                cmdToExecute.Parameters["@i_vSettingKey"].Value = "COMPANY_ID";
                cmdToExecute.Parameters["@i_vSettingValue"].Value = cdcParams.CompanyID;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                cmdToExecute.Parameters["@i_vSettingKey"].Value = "WELMERIO_EDITION";
                cmdToExecute.Parameters["@i_vSettingValue"].Value = cdcParams.Edition;
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                bgwCreateDBFromCopy.ReportProgress(87);

                cmdToExecute.Parameters["@i_vSettingKey"].Value = "CURRENT_FINANCIAL_YEAR";
                cmdToExecute.Parameters["@i_vSettingValue"].Value = cdcParams.FinancialYear;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                cmdToExecute.Parameters["@i_vSettingKey"].Value = "IS_JAN_DEC_FINANCIAL_YEAR";
                // The bool is passed through an NVarChar parameter, so it is stored as text.
                cmdToExecute.Parameters["@i_vSettingValue"].Value = cdcParams.JanDecFinancialYear;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                cmdToExecute.Parameters["@i_vSettingKey"].Value = "CREATE_DATE";
                // Formatted on the client from the local clock, unlike the template path, which
                // uses the server's GETDATE.
                cmdToExecute.Parameters["@i_vSettingValue"].Value = DateTime.Now.ToString("MMM dd yyyy  hh:MMtt");
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                bgwCreateDBFromCopy.ReportProgress(88);

                // Switches back to plain text before the queued statements run.
                cmdToExecute.CommandType = CommandType.Text;
                cmdToExecute.Parameters.Clear();
                iSplitCount = cdcParams.AdditionalFullSQLToExecute.Length;
                int iAddSQLCount = 0;
                foreach (string sFullQuery in cdcParams.AdditionalFullSQLToExecute)
                {
                    iAddSQLCount++;
                    cmdToExecute.CommandText = sFullQuery;
                    _dbh.ExecuteNonQuery(cmdToExecute, true);
                    // Maps the queued statements onto 89–94 percent; the list always holds at
                    // least the two party adjustment statements, so the divisor is never zero.
                    bgwCreateDBFromCopy.ReportProgress(5 * iAddSQLCount / iSplitCount + 89);
                }

                // Reads the source's stock valuation settings; each option stays true unless the
                // stored text equals "False".
                if (cdcParams.bolUpdateOpeningRate)
                {
                    bool bolAvgWithTax = true;
                    bool bolAvgWithIncludeReturn = true;
                    object oValue = null;

                    cmdToExecute.CommandText = string.Format("SELECT vValue FROM [{0}].[dbo].[Settings] WHERE vKey = N'STOCK_VALUATION_BEFORE_TAX'", EscapeSqlName(cdcParams.SourceDBName));
                    if (_dbh.ExecuteScalar(cmdToExecute, true, out oValue) && oValue != null)
                    {
                        if (oValue.ToString() == bool.FalseString)
                            bolAvgWithTax = false;
                    }

                    cmdToExecute.CommandText = string.Format("SELECT vValue FROM [{0}].[dbo].[Settings] WHERE vKey = N'STOCK_VALUATION_INCLUDE_RETURN'", EscapeSqlName(cdcParams.SourceDBName));
                    if (_dbh.ExecuteScalar(cmdToExecute, true, out oValue) && oValue != null)
                    {
                        if (oValue.ToString() == bool.FalseString)
                            bolAvgWithIncludeReturn = false;
                    }

                    bgwCreateDBFromCopy.ReportProgress(95);
                    // The temporary table belongs to the connection's session, so it can be filled
                    // while the connection is in the source database and read after switching to
                    // the new one; the random suffix gives each run its own name.
                    string OldOpeningYearAverageRate = "#RateBuff_" + RUtility.GetRandomAlphaString(10);

                    sb.Length = 0;

                    // Four variants: taxable value or net total, and with or without purchase
                    // returns subtracted. Each averages opening stock with purchases: (purchase
                    // value + opening rate × opening qty) / (purchase qty + opening qty), rounded
                    // to two places, for stockable items with a positive total quantity. For
                    // example, 10 at 5 plus 30 bought for 180 gives 230 / 40 = 5.75.
                    if (bolAvgWithTax)
                    {
                        if (bolAvgWithIncludeReturn)
                        {
                            sb.AppendLine("SELECT I.iItemCode,  ");
                            sb.AppendLine("       ROUND((ISNULL(SUM(DT.dTaxableValue), 0) + I.dOpeningRate * I.dOpeningQty) /");
                            sb.AppendLine("       (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty), 2) AS dAVGRate");
                            sb.AppendFormat("INTO ");
                            sb.AppendLine(OldOpeningYearAverageRate);
                            sb.AppendLine("FROM   Items AS I LEFT OUTER JOIN");
                            sb.AppendLine("(  ");
                            sb.AppendLine("       SELECT PI.iItemCode, PI.dMainQtyPU, PI.dTaxableValue");
                            sb.AppendLine("       FROM   PurchaseItems AS PI INNER JOIN");
                            sb.AppendLine("              PurchaseBill AS PB ON PI.iDocNo = PB.iDocNo");
                            sb.AppendLine("       UNION ALL");
                            sb.AppendLine("       SELECT RI.iItemCode, RI.dMainQtyPU * (- 1) AS dMainQtyPU, RI.dTaxableValue * (- 1) AS dTaxableValue");
                            sb.AppendLine("       FROM   PurchaseReturnItems AS RI INNER JOIN");
                            sb.AppendLine("              PurchaseReturnBill AS PB ON RI.iDocNo = PB.iDocNo");
                            sb.AppendLine(") AS DT ON I.iItemCode = DT.iItemCode");
                            sb.AppendLine("WHERE (I.bolStockable= 1)");
                            sb.AppendLine("GROUP BY I.iItemCode, I.dOpeningQty, I.dOpeningRate");
                            // HAVING keeps only items whose total quantity is positive, so the
                            // division never sees zero or a negative divisor.
                            sb.AppendLine("HAVING (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty > 0)");
                        }
                        else
                        {
                            sb.AppendLine("SELECT I.iItemCode,");
                            sb.AppendLine("       ROUND((ISNULL(SUM(PI.dTaxableValue), 0) + (I.dOpeningRate * I.dOpeningQty)) /");
                            sb.AppendLine("       (ISNULL(SUM(PI.dMainQtyPU), 0)+ I.dOpeningQty), 2) AS dAVGRate");
                            sb.AppendFormat("INTO ");
                            sb.AppendLine(OldOpeningYearAverageRate);
                            sb.AppendLine("FROM PurchaseBill AS PB INNER JOIN");
                            sb.AppendLine("PurchaseItems AS PI ON PB.iDocNo = PI.iDocNo RIGHT OUTER JOIN");
                            sb.AppendLine("Items AS I ON PI.iItemCode = I.iItemCode");
                            sb.AppendLine("WHERE (I.bolStockable= 1)");
                            sb.AppendLine("GROUP BY I.iItemCode, I.dOpeningQty, I.dOpeningRate");
                            sb.AppendLine("HAVING ((ISNULL(SUM(PI.dMainQtyPU), 0)+ I.dOpeningQty) > 0)");
                        }
                    }
                    else
                    {
                        if (bolAvgWithIncludeReturn)
                        {
                            sb.AppendLine("SELECT I.iItemCode,");
                            sb.AppendLine("       ROUND((ISNULL(SUM(DT.dNetTotal), 0) + I.dOpeningRate * I.dOpeningQty) /");
                            sb.AppendLine("       (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty), 2) AS dAVGRate");
                            sb.AppendFormat("INTO ");
                            sb.AppendLine(OldOpeningYearAverageRate);
                            sb.AppendLine("FROM   Items AS I LEFT OUTER JOIN");
                            sb.AppendLine("(");
                            sb.AppendLine("       SELECT PI.iItemCode, PI.dMainQtyPU, PI.dNetTotal");
                            sb.AppendLine("       FROM   PurchaseItems AS PI INNER JOIN");
                            sb.AppendLine("              PurchaseBill AS PB ON PI.iDocNo = PB.iDocNo");
                            sb.AppendLine("       UNION ALL");
                            sb.AppendLine("       SELECT RI.iItemCode, RI.dMainQtyPU * (- 1) AS dMainQtyPU, RI.dNetTotal * (- 1) AS dNetTotal");
                            sb.AppendLine("       FROM   PurchaseReturnItems AS RI INNER JOIN");
                            sb.AppendLine("              PurchaseReturnBill AS PB ON RI.iDocNo = PB.iDocNo");
                            sb.AppendLine(") AS DT ON I.iItemCode = DT.iItemCode");
                            sb.AppendLine("WHERE (I.bolStockable= 1)");
                            sb.AppendLine("GROUP BY I.iItemCode, I.dOpeningQty, I.dOpeningRate");
                            sb.AppendLine("HAVING (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty > 0)");
                        }
                        else
                        {
                            sb.AppendLine("SELECT I.iItemCode,");
                            sb.AppendLine("       ROUND((ISNULL(SUM(PI.dNetTotal), 0) + (I.dOpeningRate * I.dOpeningQty)) /");
                            sb.AppendLine("       (ISNULL(SUM(PI.dMainQtyPU), 0)+ I.dOpeningQty), 2) AS dAVGRate");
                            sb.AppendFormat("INTO ");
                            sb.AppendLine(OldOpeningYearAverageRate);
                            sb.AppendLine("FROM PurchaseBill AS PB INNER JOIN");
                            sb.AppendLine("PurchaseItems AS PI ON PB.iDocNo = PI.iDocNo RIGHT OUTER JOIN");
                            sb.AppendLine("Items AS I ON PI.iItemCode = I.iItemCode");
                            sb.AppendLine("WHERE (I.bolStockable= 1)");
                            sb.AppendLine("GROUP BY I.iItemCode, I.dOpeningQty, I.dOpeningRate");
                            sb.AppendLine("HAVING ((ISNULL(SUM(PI.dMainQtyPU), 0)+ I.dOpeningQty) > 0)");
                        }
                    }

                    sSQL = sb.ToString();
                    // Runs in the source database, because the query reads the source's Items and
                    // purchase tables unqualified.
                    _dbh.GetConnection().ChangeDatabase(cdcParams.SourceDBName);
                    cmdToExecute.CommandText = sSQL;
                    _dbh.ExecuteNonQuery(cmdToExecute, true);

                    // Switches back so the update below hits the new database's Items.
                    _dbh.GetConnection().ChangeDatabase(cdcParams.CompanyDBName);
                    bgwCreateDBFromCopy.ReportProgress(96);

                    // Sets the opening rate only for items present in the temporary table; other
                    // items keep the rate they were copied with.
                    sb.Length = 0;
                    sb.AppendLine("UPDATE NW");
                    sb.AppendLine("SET dOpeningRate = OY.dAVGRate");
                    sb.AppendFormat("FROM {0} AS OY\r\n", OldOpeningYearAverageRate);
                    sb.AppendLine("INNER JOIN Items AS NW ON OY.iItemCode = NW.iItemCode");
                    sSQL = sb.ToString();
                    cmdToExecute.CommandText = sSQL;
                    _dbh.ExecuteNonQuery(cmdToExecute, true);
                    bgwCreateDBFromCopy.ReportProgress(97);
                }

                cmdToExecute.Parameters.Clear();
                // The marker table is dropped last, after every step succeeded.
                cmdToExecute.CommandText = "DROP TABLE Wizard_Temp_Table";
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                bgwCreateDBFromCopy.ReportProgress(98);

                // Recorded before catalog registration, as in the template worker.
                _sNewDBNameCreated = cdcParams.CompanyDBName;
            }
            catch (Exception exOperation)
            {
                // Same cleanup as the template worker: switch to master, drop the new database,
                // combine messages if the drop fails.
                try
                {
                    _dbh.GetConnection().ChangeDatabase("master");
                    _dbh.ExecuteNonQuery("DROP DATABASE [" + EscapeSqlName(cdcParams.CompanyDBName) + "]", true);
                }
                catch (Exception exDeleteDB)
                {
                    throw new Exception(exOperation.Message + "\r\nAlso failed to drop the inconsistent database created\r\n" + exDeleteDB.Message, exOperation.InnerException);
                }
                throw exOperation;
            }

            // Catalog and license registration, identical to the template worker; errors here
            // leave the copied database in place.
            try
            {
                _dbh.GetConnection().ChangeDatabase(cdcParams.CatalogMasterDBName);
                cmdToExecute.Parameters.Clear();

                // Set back to Full Recovery after DDL operation
                sSQL = "ALTER DATABASE [" + EscapeSqlName(cdcParams.CompanyDBName) + "] SET RECOVERY FULL ";
                cmdToExecute.CommandText = sSQL;
                _dbh.ExecuteNonQuery(cmdToExecute, true);

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("INSERT INTO CatalogMaster (");
                sb.AppendLine("   vDatabaseName,");
                sb.AppendLine("   vDBVer,");
                sb.AppendLine("   vCompanyID,");
                sb.AppendLine("   vCompanyName,");
                sb.AppendLine("   vCompanyAlias,");
                sb.AppendLine("   vFinancialYear,");
                sb.AppendLine("   bolEnableSelection,");
                sb.AppendLine("   dteLastBackup");
                sb.AppendLine("   )");
                sb.AppendLine("VALUES (");
                sb.AppendLine("   @vDatabaseName,");
                sb.AppendLine("   @vDBVer,");
                sb.AppendLine("   @vCompanyID,");
                sb.AppendLine("   @vCompanyName,");
                sb.AppendLine("   @vCompanyAlias,");
                sb.AppendLine("   @vFinancialYear,");
                sb.AppendLine("   @bolEnableSelection,");
                sb.AppendLine("   GETDATE()");
                sb.AppendLine("   )");
                sSQL = sb.ToString();

                cmdToExecute.CommandText = sSQL;
                cmdToExecute.Parameters.Add("@vDatabaseName", SqlDbType.NVarChar, 50).Value = cdcParams.CompanyDBName;
                cmdToExecute.Parameters.Add("@vDBVer", SqlDbType.NVarChar, 50).Value = cdcParams.DBVersion;
                cmdToExecute.Parameters.Add("@vCompanyID", SqlDbType.NVarChar, 255).Value = cdcParams.CompanyID;
                cmdToExecute.Parameters.Add("@vCompanyName", SqlDbType.NVarChar, 255).Value = cdcParams.CompanyName;
                cmdToExecute.Parameters.Add("@vCompanyAlias", SqlDbType.NVarChar, 100).Value = cdcParams.CompanyAlias;
                cmdToExecute.Parameters.Add("@vFinancialYear", SqlDbType.NVarChar, 15).Value = cdcParams.FinancialYear;
                cmdToExecute.Parameters.Add("@bolEnableSelection", SqlDbType.Bit).Value = true;
                _dbh.ExecuteNonQuery(cmdToExecute, true);
                bgwCreateDBFromCopy.ReportProgress(100);
            }
            catch (Exception ex)
            {
                throw new Exception("Company database successfully created but catalog update failed\r\n" + ex.Message, ex.InnerException);
            }

            try
            {
                if (_bolLimitSingleCompany)
                {
                    LicenseSetting.Default.RegisterBasicEdition(cdcParams.CompanyID, cdcParams.CompanyName);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Company database successfully created but company registration failed\r\n" + ex.Message, ex.InnerException);
            }
        }


        /// <summary>
        /// UI thread: shows the reported percentage on the shared progress bar.
        /// </summary>
        private void bgwCreateDBFromCopy_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progBar.Value = e.ProgressPercentage;
        }


        /// <summary>
        /// UI thread completion handler with the same steps and messages as the template one.
        /// </summary>
        private void bgwCreateDBFromCopy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Windows.Forms.Application.UseWaitCursor = false;
            _bolShowWaringOnClose = false;
            this.cmdCancel.Text = "Done";
            this.progBar.Value = 0;
            this.progBar.Visible = false;

            StringBuilder sb = new StringBuilder();
            sb.Append("Operation over on "); sb.Append(System.DateTime.Today.ToShortDateString()); sb.Append(" "); sb.AppendLine(System.DateTime.Now.ToLongTimeString());
            ShowToResultGrid(sb.ToString(), GridMsgType.Info);
            sb.Length = 0;

            if (e.Error != null)
            {
                this.lblMessage.Text = "Error!";
                sb.AppendLine("Error occured while creating company!");
                sb.AppendLine(e.Error.Message);
                sb.AppendLine();
                if (e.Error.InnerException != null)
                {
                    sb.AppendLine("Details: ");
                    sb.AppendLine(e.Error.InnerException.Message);
                }
                ShowToResultGrid(sb.ToString(), GridMsgType.Error);
                sb.Length = 0;
            }
            else
            {
                this.lblMessage.Text = "Company Created Successfully";
                ShowToResultGrid("Company created and catalog updated successfully.", GridMsgType.Info);
            }
        }
        #endregion


        /// <summary>
        /// Clears any selection as soon as it changes, so rows never appear highlighted in the
        /// read-only log.
        /// </summary>
        private void dgvResult_SelectionChanged(object sender, EventArgs e)
        {
            this.dgvResult.ClearSelection();
        }


        /// <summary>
        /// Hands the grid to `DGVUtil.ExportGridData`; it is reached through the grid's context
        /// menu.
        /// </summary>
        private void mnuCtxExport_Click(object sender, EventArgs e)
        {
            WELMERIO.Core.RUtil.DGVUtil.ExportGridData(this.dgvResult);
        }


        /// <summary>
        /// Checking selects every copy option and sets all three opening balances to index 2, "Set
        /// to Current Closing", to carry the old year's closing forward. Unchecking resets only the
        /// balances to zero and leaves the checkboxes as they are.
        /// </summary>
        private void chkNewCompFromSameComp_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkNewCompFromSameComp.Checked)
            {
                SelectUnselectCompyCopyParam(true);
                cmbGeneralLedgerOpeningBalance.SelectedIndex = 2;
                cmbPartyLedgerOpeningBalance.SelectedIndex = 2;
                cmbProductOpeningBalance.SelectedIndex = 2;
            }
            else
            {
                cmbGeneralLedgerOpeningBalance.SelectedIndex = 0;
                cmbPartyLedgerOpeningBalance.SelectedIndex = 0;
                cmbProductOpeningBalance.SelectedIndex = 0;
            }
        }
    }
}
