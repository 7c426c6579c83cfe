/*
 * Lets the user pick, for each tax head (IGST, CGST, SGST/UT and Cess), a ledger, an input tax
 * type and an output tax type, plus a reverse-charge ledger per head and one RCM payable ledger,
 * all held in a caller-supplied GSTLedgers object. On load, the IDs already stored in that object
 * are looked up in GLedger/LedgerType and TaxTypes so each combo opens showing a name, with the
 * numeric ID kept in its LabelText. Each combo is then bound to a query that lists only the
 * ledgers or tax types valid for its slot. Row-selection handlers write the chosen name and ID
 * back into the combo and raise a shared change flag. OK copies every LabelText back into the
 * GSTLedgers object only when that flag is set, and returns OK or Cancel to the caller
 * accordingly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class GSTConfigDialog : FormExtended
    {
        /// <summary>
        /// Shared by both RowSelected handlers and cmdOK_Click: it becomes true only when a user
        /// picks a row whose ID differs from the combo's current LabelText, and it decides whether
        /// OK writes values back and returns OK.
        /// </summary>
        private bool _bolSettingChanged = false;
        /// <summary>
        /// The object the caller passed in. It is a class instance, so the writes in cmdOK_Click
        /// are visible to the caller through its own reference once the dialog closes.
        /// </summary>
        private GSTLedgers _gstLedgers;

        /// <summary>
        /// Only stores the settings object and styles the captions; no database work happens here,
        /// it all waits for Form_Load.
        /// </summary>
        public GSTConfigDialog(GSTLedgers gstLedgers)
        {
            // The wait cursor set here is reset to Default both in Form_Load's finally block and
            // in Form_Shown.
            Cursor.Current = Cursors.WaitCursor;

            _gstLedgers = gstLedgers;

            InitializeComponent();

            // One bold copy of the form font is built once and assigned to every column and row
            // caption of both the regular and RCM sections.
            Font lblFont = new Font(this.Font, FontStyle.Bold);
            //// Ledger Captions
            lblGSTLedgerCaption.Font = lblFont;
            lblGSTInputTypeCaption.Font = lblFont;
            lblGSTOutputTypeCaption.Font = lblFont;
            lblIGSTCaption.Font = lblFont;
            lblCGSTCaption.Font = lblFont;
            lblSGSTCaption.Font = lblFont;
            lblGSTCessCaption.Font = lblFont;
            //// RCM
            lblIGSTRCMCaption.Font = lblFont;
            lblCGSTRCMCaption.Font = lblFont;
            lblSGSTRCMCaption.Font = lblFont;
            lblGSTCessRCMCaption.Font = lblFont;
        }

        // Form Events
        #region <Form Events>
        private void Form_Load(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can dispose it even when a query
            // throws partway through loading.
            DBH dbh = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // open connection
                dbh = new DBH(true);

                // Load Ledger and Types
                StringBuilder sb = new StringBuilder();

                #region <Ledger>

                //// Init Set GST Ledger by ID
                InitSetGSTSelectedLedgerFromDB(dbh);

                //// Input Ledger
                sb.Length = 0;
                // Lists ledgers whose LedgerType nature is Integrated Tax, with columns in the
                // order Ledger, Type, ID. The RowSelected handler depends on that order, reading
                // the name from index 0 and the ID from index 2.
                sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
                sb.AppendLine("       LT.vTypeName AS Type,");
                sb.AppendLine("       GL.iLedgerID AS ID");
                sb.AppendLine("FROM GLedger AS GL");
                sb.AppendLine("INNER JOIN LedgerType AS LT ");
                sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sb.AppendLine("WHERE(LT.vLedgerNature = N'Integrated Tax');");
                string queryString = sb.ToString();
                // IGST
                vcmbIGSTLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Ledger", "ID", Program.CacheSize);
                // The regular IGST combo and the IGST RCM combo receive the identical query
                // string, so both offer the same set of Integrated Tax ledgers. The CGST, SGST and
                // Cess pairs below follow the same pattern.
                vcmbIGSTRCMLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Ledger", "ID", Program.CacheSize);

                sb.Length = 0;
                sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
                sb.AppendLine("       LT.vTypeName AS Type,");
                sb.AppendLine("       GL.iLedgerID AS ID");
                sb.AppendLine("FROM GLedger AS GL");
                sb.AppendLine("INNER JOIN LedgerType AS LT ");
                sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sb.AppendLine("WHERE(LT.vLedgerNature = N'Central Tax');");
                queryString = sb.ToString();
                // CGST
                vcmbCGSTLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Ledger", "ID", Program.CacheSize);
                vcmbCGSTRCMLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Ledger", "ID", Program.CacheSize);

                sb.Length = 0;
                sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
                sb.AppendLine("       LT.vTypeName AS Type,");
                sb.AppendLine("       GL.iLedgerID AS ID");
                sb.AppendLine("FROM GLedger AS GL");
                sb.AppendLine("INNER JOIN LedgerType AS LT ");
                sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sb.AppendLine("WHERE(LT.vLedgerNature = N'State / UT Tax');");
                queryString = sb.ToString();
                // SGST
                vcmbSGSTLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Ledger", "ID", Program.CacheSize);
                vcmbSGSTRCMLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Ledger", "ID", Program.CacheSize);

                sb.Length = 0;
                sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
                sb.AppendLine("       LT.vTypeName AS Type,");
                sb.AppendLine("       GL.iLedgerID AS ID");
                sb.AppendLine("FROM GLedger AS GL");
                sb.AppendLine("INNER JOIN LedgerType AS LT ");
                sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sb.AppendLine("WHERE(LT.vLedgerNature = N'Cess');");
                queryString = sb.ToString();
                // Cess
                vcmbCessLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Ledger", "ID", Program.CacheSize);
                vcmbCessRCMLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Ledger", "ID", Program.CacheSize);

                #endregion

                //// Init Set Input/Output-Type combo
                InitSetGSTSelectedInputOutputTypeFromDB(dbh);

                //// Input Type
                sb.Length = 0;
                // Input tax types are the TaxTypes rows tagged GST with bolInputOutput = 0.
                // Columns are [Input-Type], ID, so the ID sits at index 1 and
                // vcmbGSTInputOutputType_RowSelected reads index 1.
                sb.AppendLine("SELECT vTaxType AS [Input-Type],");
                sb.AppendLine("       iTaxTypeID AS ID");
                sb.AppendLine("FROM TaxTypes");
                sb.AppendLine("WHERE(bolInputOutput = 0)");
                sb.AppendLine("  AND(vTag1 = N'GST');");
                queryString = sb.ToString();
                // IGST
                vcmbIGSTInputType.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Input-Type", "ID", Program.CacheSize);
                // CGST
                vcmbCGSTInputType.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Input-Type", "ID", Program.CacheSize);
                // SGST
                vcmbSGSTInputType.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Input-Type", "ID", Program.CacheSize);
                // Cess
                vcmbCessInputType.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Input-Type", "ID", Program.CacheSize);

                //// Output-Type
                sb.Length = 0;
                // Output types use the same table and tag but bolInputOutput = 1. All four output
                // combos share this one query.
                sb.AppendLine("SELECT vTaxType AS [Output-Type],");
                sb.AppendLine("       iTaxTypeID AS ID");
                sb.AppendLine("FROM TaxTypes");
                sb.AppendLine("WHERE(bolInputOutput = 1)");
                sb.AppendLine("  AND(vTag1 = N'GST');");
                queryString = sb.ToString();
                // IGST
                vcmbIGSTOutputType.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Output-Type", "ID", Program.CacheSize);
                // CGST
                vcmbCGSTOutputType.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Output-Type", "ID", Program.CacheSize);
                // SGST
                vcmbSGSTOutputType.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Output-Type", "ID", Program.CacheSize);
                // Cess
                vcmbCessOutputType.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Output-Type", "ID", Program.CacheSize);

                //// RCM Payable Ledger
                InitSetRCMProvisionLedgerFromDB(dbh);

                // Unlike the tax-head ledgers, the RCM payable list is filtered by LedgerType type
                // name rather than nature. InitSetRCMProvisionLedgerFromDB applies the same
                // filter, and so does the insert handler for this combo.
                sb.Length = 0;
                sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
                sb.AppendLine("       LT.vTypeName AS Type,");
                sb.AppendLine("       GL.iLedgerID AS ID");
                sb.AppendLine("FROM GLedger AS GL");
                sb.AppendLine("INNER JOIN LedgerType AS LT ");
                sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sb.AppendLine("WHERE(LT.vTypeName = N'Duties & Taxes')");
                queryString = sb.ToString();
                vcmbRCMPayableLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), queryString, "Ledger", "ID", Program.CacheSize);

                // Settings changed
                _bolSettingChanged = false;
                // OK is disabled in the designer and is enabled only here, after every lookup and
                // binding has succeeded. The flag is also reset here, so nothing done during
                // loading counts as a user change.
                cmdOK.Enabled = true;
            }
            catch (Exception ex)
            {
                // On any load failure the user sees the message and the log gets the message plus
                // the inner exception's message, tagged with this method and class name. OK stays
                // disabled, so the dialog can only be cancelled.
                Msg.ShowError(ex.Message);

                StringBuilder errToLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errToLog.AppendLine();
                    errToLog.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(errToLog.ToString(),
                    REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return;
            }
            finally
            {
                // Releases the connection opened for the initial-selection lookups. The combos get
                // their own connection string and do not use this handle.
                if (dbh != null) dbh.Dispose();

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the wait cursor set in the constructor once the form is visible.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees these keys before any child control. F10 or
            // Ctrl+S goes through cmdOK.PerformClick so the same save path runs, and the key press
            // is suppressed so the focused control does not also handle it.
            if (e.KeyCode == Keys.F10 ||
                (e.Control && e.KeyCode == Keys.S))
            {
                e.SuppressKeyPress = true;
                cmdOK.PerformClick();
            }
        }
        #endregion

        // Private Method
        #region <Private Method>
        private void InitSetGSTSelectedLedgerFromDB(DBH dbh)
        {
            // Ledger ID List
            List<long> ledgerIDList = new List<long>(8);
            // Gathers all eight ledger IDs, regular and RCM, so that one query can resolve every
            // name at once.
            ledgerIDList.Add(_gstLedgers.IGSTLedgerID);
            ledgerIDList.Add(_gstLedgers.CGSTLedgerID);
            ledgerIDList.Add(_gstLedgers.SGSTLedgerID);
            ledgerIDList.Add(_gstLedgers.CessLedgerID);
            ledgerIDList.Add(_gstLedgers.IGSTRCMLedgerID);
            ledgerIDList.Add(_gstLedgers.CGSTRCMLedgerID);
            ledgerIDList.Add(_gstLedgers.SGSTRCMLedgerID);
            ledgerIDList.Add(_gstLedgers.CessRCMLedgerID);
            // Any ID below 1 is treated as unset and dropped. If nothing is left, the method
            // returns and all eight ledger combos stay blank.
            ledgerIDList.RemoveAll(i => i < 1);
            if (ledgerIDList.Count == 0)
                return;

            // Query DB
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
            sb.AppendLine("       LT.vTypeName AS Type,");
            sb.AppendLine("       GL.iLedgerID AS ID");
            sb.AppendLine("FROM GLedger AS GL");
            sb.AppendLine("INNER JOIN LedgerType AS LT ");
            sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("WHERE(LT.vLedgerNature = N'Integrated Tax'");
            sb.AppendLine("   OR LT.vLedgerNature = N'Central Tax'");
            sb.AppendLine("   OR LT.vLedgerNature = N'State / UT Tax'");
            sb.AppendLine("   OR LT.vLedgerNature = N'Cess')");
            // Builds the IN list from the remaining IDs; for example {5, 7, 12} becomes "IN(5, 7,
            // 12)". An ID shared by two slots appears twice, which the IN test tolerates.
            sb.Append("  AND (GL.iLedgerID IN(");
            sb.Append(ledgerIDList[0].ToString());
            for (int i = 1; i < ledgerIDList.Count; i++)
            {
                sb.Append(", ");
                sb.Append(ledgerIDList[i].ToString());
            }
            sb.AppendLine("));");
            string queryString = sb.ToString();

            // The result holds one row per matching ledger, restricted to the four GST natures. A
            // stored ID that points to a ledger of another nature, or to a deleted one, returns no
            // row.
            DataTable gstLedgerDT = dbh.GetInitedDataTableObject(queryString, true);
            if (gstLedgerDT.Rows.Count == 0)
                return;

            // Each slot filters the in-memory table by its own ID. If IGSTLedgerID is 0, for
            // example, it was removed from the IN list, the filter "ID = 0" matches nothing, and
            // vcmbIGSTLedger is left empty.
            DataRow[] drs = gstLedgerDT.Select("ID = " + _gstLedgers.IGSTLedgerID);
            if (drs.Length != 0)
            {
                vcmbIGSTLedger.Text = drs[0]["Ledger"].ToString();
                // LabelText carries the ledger ID as a string; cmdOK_Click later converts it back
                // with MyCore.GetLong.
                vcmbIGSTLedger.LabelText = drs[0]["ID"].ToString();
            }
            drs = gstLedgerDT.Select("ID = " + _gstLedgers.CGSTLedgerID);
            if (drs.Length != 0)
            {
                vcmbCGSTLedger.Text = drs[0]["Ledger"].ToString();
                vcmbCGSTLedger.LabelText = drs[0]["ID"].ToString();
            }
            drs = gstLedgerDT.Select("ID = " + _gstLedgers.SGSTLedgerID);
            if (drs.Length != 0)
            {
                vcmbSGSTLedger.Text = drs[0]["Ledger"].ToString();
                vcmbSGSTLedger.LabelText = drs[0]["ID"].ToString();
            }
            drs = gstLedgerDT.Select("ID = " + _gstLedgers.CessLedgerID);
            if (drs.Length != 0)
            {
                vcmbCessLedger.Text = drs[0]["Ledger"].ToString();
                vcmbCessLedger.LabelText = drs[0]["ID"].ToString();
            }
            drs = gstLedgerDT.Select("ID = " + _gstLedgers.IGSTRCMLedgerID);
            if (drs.Length != 0)
            {
                vcmbIGSTRCMLedger.Text = drs[0]["Ledger"].ToString();
                vcmbIGSTRCMLedger.LabelText = drs[0]["ID"].ToString();
            }
            drs = gstLedgerDT.Select("ID = " + _gstLedgers.CGSTRCMLedgerID);
            if (drs.Length != 0)
            {
                vcmbCGSTRCMLedger.Text = drs[0]["Ledger"].ToString();
                vcmbCGSTRCMLedger.LabelText = drs[0]["ID"].ToString();
            }
            drs = gstLedgerDT.Select("ID = " + _gstLedgers.SGSTRCMLedgerID);
            if (drs.Length != 0)
            {
                vcmbSGSTRCMLedger.Text = drs[0]["Ledger"].ToString();
                vcmbSGSTRCMLedger.LabelText = drs[0]["ID"].ToString();
            }
            drs = gstLedgerDT.Select("ID = " + _gstLedgers.CessRCMLedgerID);
            if (drs.Length != 0)
            {
                vcmbCessRCMLedger.Text = drs[0]["Ledger"].ToString();
                vcmbCessRCMLedger.LabelText = drs[0]["ID"].ToString();
            }
        }

        private void InitSetGSTSelectedInputOutputTypeFromDB(DBH dbh)
        {
            // Input-Type ID List
            List<long> inputOutputTypeIDList = new List<long>(8);
            inputOutputTypeIDList.Add(_gstLedgers.IGSTInputTypeID);
            inputOutputTypeIDList.Add(_gstLedgers.CGSTInputTypeID);
            inputOutputTypeIDList.Add(_gstLedgers.SGSTInputTypeID);
            inputOutputTypeIDList.Add(_gstLedgers.CessInputTypeID);
            inputOutputTypeIDList.Add(_gstLedgers.IGSTOutputTypeID);
            inputOutputTypeIDList.Add(_gstLedgers.CGSTOutputTypeID);
            inputOutputTypeIDList.Add(_gstLedgers.SGSTOutputTypeID);
            inputOutputTypeIDList.Add(_gstLedgers.CessOutputTypeID);
            // Same rule as for ledgers: type IDs below 1 are unset, and if none remain the eight
            // type combos are left blank.
            inputOutputTypeIDList.RemoveAll(i => i < 1);
            if (inputOutputTypeIDList.Count == 0)
                return;

            // Query DB
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT iTaxTypeID,");
            sb.AppendLine("       vTaxType,");
            sb.AppendLine("       bolInputOutput");
            sb.AppendLine("FROM TaxTypes");
            sb.AppendLine("WHERE(vTag1 = N'GST')");
            sb.AppendLine("  AND(iTaxTypeID IN(");
            sb.Append(inputOutputTypeIDList[0].ToString());
            for (int i = 1; i < inputOutputTypeIDList.Count; i++)
            {
                sb.Append(", ");
                sb.Append(inputOutputTypeIDList[i].ToString());
            }
            sb.AppendLine("));");
            string queryString = sb.ToString();

            DataTable inputOutputTypeDT = dbh.GetInitedDataTableObject(queryString, true);
            if (inputOutputTypeDT.Rows.Count == 0)
                return;

            // The filter also checks bolInputOutput, so an ID stored in an input slot shows only
            // if that TaxTypes row really is an input type (0). Output slots below require 1.
            DataRow[] drs = inputOutputTypeDT.Select(string.Format("iTaxTypeID = {0} AND bolInputOutput = 0", _gstLedgers.IGSTInputTypeID));
            if (drs.Length != 0)
            {
                vcmbIGSTInputType.Text = drs[0]["vTaxType"].ToString();
                vcmbIGSTInputType.LabelText = drs[0]["iTaxTypeID"].ToString();
            }
            drs = inputOutputTypeDT.Select(string.Format("iTaxTypeID = {0} AND bolInputOutput = 0", _gstLedgers.CGSTInputTypeID));
            if (drs.Length != 0)
            {
                vcmbCGSTInputType.Text = drs[0]["vTaxType"].ToString();
                vcmbCGSTInputType.LabelText = drs[0]["iTaxTypeID"].ToString();
            }
            drs = inputOutputTypeDT.Select(string.Format("iTaxTypeID = {0} AND bolInputOutput = 0", _gstLedgers.SGSTInputTypeID));
            if (drs.Length != 0)
            {
                vcmbSGSTInputType.Text = drs[0]["vTaxType"].ToString();
                vcmbSGSTInputType.LabelText = drs[0]["iTaxTypeID"].ToString();
            }
            drs = inputOutputTypeDT.Select(string.Format("iTaxTypeID = {0} AND bolInputOutput = 0", _gstLedgers.CessInputTypeID));
            if (drs.Length != 0)
            {
                vcmbCessInputType.Text = drs[0]["vTaxType"].ToString();
                vcmbCessInputType.LabelText = drs[0]["iTaxTypeID"].ToString();
            }
            drs = inputOutputTypeDT.Select(string.Format("iTaxTypeID = {0} AND bolInputOutput = 1", _gstLedgers.IGSTOutputTypeID));
            if (drs.Length != 0)
            {
                vcmbIGSTOutputType.Text = drs[0]["vTaxType"].ToString();
                vcmbIGSTOutputType.LabelText = drs[0]["iTaxTypeID"].ToString();
            }
            drs = inputOutputTypeDT.Select(string.Format("iTaxTypeID = {0} AND bolInputOutput = 1", _gstLedgers.CGSTOutputTypeID));
            if (drs.Length != 0)
            {
                vcmbCGSTOutputType.Text = drs[0]["vTaxType"].ToString();
                vcmbCGSTOutputType.LabelText = drs[0]["iTaxTypeID"].ToString();
            }
            drs = inputOutputTypeDT.Select(string.Format("iTaxTypeID = {0} AND bolInputOutput = 1", _gstLedgers.SGSTOutputTypeID));
            if (drs.Length != 0)
            {
                vcmbSGSTOutputType.Text = drs[0]["vTaxType"].ToString();
                vcmbSGSTOutputType.LabelText = drs[0]["iTaxTypeID"].ToString();
            }
            drs = inputOutputTypeDT.Select(string.Format("iTaxTypeID = {0} AND bolInputOutput = 1", _gstLedgers.CessOutputTypeID));
            if (drs.Length != 0)
            {
                vcmbCessOutputType.Text = drs[0]["vTaxType"].ToString();
                vcmbCessOutputType.LabelText = drs[0]["iTaxTypeID"].ToString();
            }
        }

        private void InitSetRCMProvisionLedgerFromDB(DBH dbh)
        {
            // There is only one RCM payable ID, so a single equality test replaces the IN list
            // used by the other initialisers.
            if (_gstLedgers.RCMPayableLedgerID < 1)
                return;

            // Query DB
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
            sb.AppendLine("       LT.vTypeName AS Type,");
            sb.AppendLine("       GL.iLedgerID AS ID");
            sb.AppendLine("FROM GLedger AS GL");
            sb.AppendLine("INNER JOIN LedgerType AS LT ");
            sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("WHERE(LT.vTypeName = N'Duties & Taxes')");
            // Restricts the match to Duties & Taxes ledgers, matching the list query bound to
            // vcmbRCMPayableLedger in Form_Load.
            sb.AppendFormat(" AND (GL.iLedgerID = {0});", _gstLedgers.RCMPayableLedgerID);
            string queryString = sb.ToString();

            DataTable rcmPayableLedgerDT = dbh.GetInitedDataTableObject(queryString, true);
            if (rcmPayableLedgerDT.Rows.Count == 0)
                return;

            // At most one ledger can have this ID, so the first row is the match.
            vcmbRCMPayableLedger.Text = rcmPayableLedgerDT.Rows[0]["Ledger"].ToString();
            vcmbRCMPayableLedger.LabelText = rcmPayableLedgerDT.Rows[0]["ID"].ToString();
        }
        #endregion

        #region <Ledger/Input-OutputType Events>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Without a user change, the stored values are not rewritten and the dialog reports
            // Cancel, so the caller can skip saving.
            if (_bolSettingChanged)
            {
                // All 17 fields are copied from the combos' LabelText, including those the user
                // never touched; those still hold what the initialisers loaded.
                _gstLedgers.IGSTLedgerID = MyCore.GetLong(vcmbIGSTLedger.LabelText);
                _gstLedgers.CGSTLedgerID = MyCore.GetLong(vcmbCGSTLedger.LabelText);
                _gstLedgers.SGSTLedgerID = MyCore.GetLong(vcmbSGSTLedger.LabelText);
                _gstLedgers.CessLedgerID = MyCore.GetLong(vcmbCessLedger.LabelText);
                _gstLedgers.IGSTInputTypeID = MyCore.GetLong(vcmbIGSTInputType.LabelText);
                _gstLedgers.CGSTInputTypeID = MyCore.GetLong(vcmbCGSTInputType.LabelText);
                _gstLedgers.SGSTInputTypeID = MyCore.GetLong(vcmbSGSTInputType.LabelText);
                _gstLedgers.CessInputTypeID = MyCore.GetLong(vcmbCessInputType.LabelText);
                _gstLedgers.IGSTOutputTypeID = MyCore.GetLong(vcmbIGSTOutputType.LabelText);
                _gstLedgers.CGSTOutputTypeID = MyCore.GetLong(vcmbCGSTOutputType.LabelText);
                _gstLedgers.SGSTOutputTypeID = MyCore.GetLong(vcmbSGSTOutputType.LabelText);
                _gstLedgers.CessOutputTypeID = MyCore.GetLong(vcmbCessOutputType.LabelText);
                _gstLedgers.RCMPayableLedgerID = MyCore.GetLong(vcmbRCMPayableLedger.LabelText);
                _gstLedgers.IGSTRCMLedgerID = MyCore.GetLong(vcmbIGSTRCMLedger.LabelText);
                _gstLedgers.CGSTRCMLedgerID = MyCore.GetLong(vcmbCGSTRCMLedger.LabelText);
                _gstLedgers.SGSTRCMLedgerID = MyCore.GetLong(vcmbSGSTRCMLedger.LabelText);
                _gstLedgers.CessRCMLedgerID = MyCore.GetLong(vcmbCessRCMLedger.LabelText);

                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }

            // Cleared before closing so the flag never carries state past this dialog result.
            _bolSettingChanged = false;
            Close();
        }

        // VCB RowSelected
        private void vcmbGSTLedger_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            VComboBox vcmbGSTLedger = sender as VComboBox;
            // Ignores empty selections and re-selection of the row already shown. Index 2 is the
            // ID column of the ledger queries (Ledger, Type, ID).
            if (vcmbGSTLedger == null ||
                e.SelectedRowData == null ||
                e.SelectedRowData.Length == 0 ||
                vcmbGSTLedger.LabelText == e.SelectedRowData[2])
                return;

            // Shows the ledger name and keeps its ID in LabelText, then marks the settings as
            // changed for cmdOK_Click.
            vcmbGSTLedger.Text = e.SelectedRowData[0];
            vcmbGSTLedger.LabelText = e.SelectedRowData[2];
            _bolSettingChanged = true;
        }

        private void vcmbGSTLedger_InsertButtonClick(object sender, EventArgs e)
        {
            try
            {
                VComboBox vcmbGSTLedger = sender as VComboBox;
                if (vcmbGSTLedger == null)
                    return;

                // The combo's Tag, set in the designer, is the ledger nature passed to the ledger
                // master form: one of the four tax-head natures, or "Current Liabilities" for the
                // RCM payable combo.
                string[] ledgerNatures = new string[] { vcmbGSTLedger.Tag.ToString() };
                // Only the RCM payable combo also limits new ledgers to the Duties & Taxes type,
                // so a ledger created here fits that combo's list query; the others pass no type
                // limit.
                string[] ledgerTypes = (vcmbGSTLedger == vcmbRCMPayableLedger) ? new string[] { "Duties & Taxes" } : null;
                LedgerMasterForm masterForm = new LedgerMasterForm(true, ledgerNatures,
                    ledgerTypes, LedgerMasterForm.LedgerTypeOrder.BY_vDrCr_ASC);

                //     Assign GL Name from TextBox
                masterForm.LedgerName = vcmbGSTLedger.SearchText;
                // The text the user typed in the combo (its SearchText) was passed to the master
                // form above as the new ledger's name.
                if (masterForm.ShowDialog(this) == DialogResult.OK)
                {
                    string ledgerID = masterForm.LastSavedID.ToString();
                    // After a successful save, the combo's data is refreshed with a filter on the
                    // new ledger's ID, so the newly created ledger can be found and picked.
                    vcmbGSTLedger.RefreshGridData("ID = " + ledgerID, string.Empty);
                }

                // The selection popup is reopened whether the master form was saved or cancelled,
                // so the user is returned to choosing a ledger.
                vcmbGSTLedger.ShowSelectionPopup();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder errToLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errToLog.AppendLine();
                    errToLog.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(errToLog.ToString(),
                    REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // VCB RowSelected
        private void vcmbGSTInputOutputType_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            VComboBox vcmbGSTInputOutputType = sender as VComboBox;
            // Same guard as for ledgers, but index 1 is the ID here because the type queries
            // return only the type name and the ID.
            if (vcmbGSTInputOutputType == null ||
                e.SelectedRowData == null ||
                e.SelectedRowData.Length == 0 ||
                vcmbGSTInputOutputType.LabelText == e.SelectedRowData[1])
                return;

            // Stores the type name and its TaxTypes ID, then flags a change so OK saves the new
            // type.
            vcmbGSTInputOutputType.Text = e.SelectedRowData[0];
            vcmbGSTInputOutputType.LabelText = e.SelectedRowData[1];
            _bolSettingChanged = true;
        }
        #endregion

        /// <summary>
        /// Plain carrier for the 17 IDs the dialog edits: for each of the four tax heads a ledger,
        /// input type, output type and RCM ledger, plus one RCM payable ledger. A value below 1 is
        /// treated by the dialog as not set.
        /// </summary>
        public class GSTLedgers
        {
            public long IGSTLedgerID;
            public long CGSTLedgerID;
            public long SGSTLedgerID;
            public long CessLedgerID;
            public long IGSTInputTypeID;
            public long CGSTInputTypeID;
            public long SGSTInputTypeID;
            public long CessInputTypeID;
            public long IGSTOutputTypeID;
            public long CGSTOutputTypeID;
            public long SGSTOutputTypeID;
            public long CessOutputTypeID;
            public long RCMPayableLedgerID;
            public long IGSTRCMLedgerID;
            public long CGSTRCMLedgerID;
            public long SGSTRCMLedgerID;
            public long CessRCMLedgerID;

            /// <summary>
            /// A new instance starts from the values currently in CachedCompanySetting.Default, so
            /// the dialog opens with the company's cached GST settings unless the caller changes
            /// the fields first.
            /// </summary>
            public GSTLedgers()
            {
                IGSTLedgerID = CachedCompanySetting.Default.IGSTLedgerID;
                CGSTLedgerID = CachedCompanySetting.Default.CGSTLedgerID;
                SGSTLedgerID = CachedCompanySetting.Default.SGSTLedgerID;
                CessLedgerID = CachedCompanySetting.Default.CessLedgerID;
                IGSTInputTypeID = CachedCompanySetting.Default.IGSTInputTypeID;
                CGSTInputTypeID = CachedCompanySetting.Default.CGSTInputTypeID;
                SGSTInputTypeID = CachedCompanySetting.Default.SGSTInputTypeID;
                CessInputTypeID = CachedCompanySetting.Default.CessInputTypeID;
                IGSTOutputTypeID = CachedCompanySetting.Default.IGSTOutputTypeID;
                CGSTOutputTypeID = CachedCompanySetting.Default.CGSTOutputTypeID;
                SGSTOutputTypeID = CachedCompanySetting.Default.SGSTOutputTypeID;
                CessOutputTypeID = CachedCompanySetting.Default.CessOutputTypeID;
                RCMPayableLedgerID = CachedCompanySetting.Default.RCMPayableLedgerID;
                IGSTRCMLedgerID = CachedCompanySetting.Default.IGSTRCMLedgerID;
                CGSTRCMLedgerID = CachedCompanySetting.Default.CGSTRCMLedgerID;
                SGSTRCMLedgerID = CachedCompanySetting.Default.SGSTRCMLedgerID;
                CessRCMLedgerID = CachedCompanySetting.Default.CessRCMLedgerID;
            }
        }
    }
}
