/*
 * Runs a deactivation wizard as a fixed dialog. When the form is shown, it checks that it can
 * write under HKEY_LOCAL_MACHINE, then a background worker opens the database, finds where the
 * host is and reads the stored product ID. The Next button moves from the input page to a summary
 * page, then hands a DeactivationData snapshot to a second worker. That worker may first ask a web
 * service to deactivate, then deletes the activation rows, records the surrender time, blanks the
 * registry validation key and returns the grouped code. Both workers disable the native window
 * while they run, and their completion handlers enable it again; the button captions carry the
 * wizard's state from one click to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using Microsoft.Win32;
using System.Linq;
using System.Net;
using Activator.Properties;

namespace Activator
{
    /// <summary>
    /// Two-page wizard. tpPhase2 takes the product ID and deactivation media, and tpPhase3 shows
    /// first the summary, then the outcome and the deactivation code.
    /// </summary>
    public class DeactivatorForm : Form
    {
        #region Private Variables

        /// <summary>
        /// Created in bgwConnectionInit_DoWork and used again by bgwDeactivate_DoWork and
        /// Form_Closed. If the connection worker fails, cmdNext is disabled, so the deactivation
        /// worker never runs without a working instance.
        /// </summary>
        private DBH _dbh;
        /// <summary>
        /// Written by the connection worker from the stripped host name and read by its completion
        /// handler on the UI thread to decide whether the wizard may go on.
        /// </summary>
        private Topology _dbHostToplogy = Topology.Unknown;

        #endregion

        #region Constructors

        public DeactivatorForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handling Methods

        private void Form_Load(object sender, EventArgs e)
        {
            // The caption is the product name, then "v." with the assembly version, then "Build. "
            // with the link time as day-month-year and 24-hour hours:minutes.
            this.Text = Application.ProductName + " v."
                + Assembly.GetExecutingAssembly().GetName().Version.ToString() + " Build. "
                + Program.RetrieveLinkerTimestamp().ToString("dd-MM-yyyy HH:mm");

            // Reparented so their transparent backgrounds show the header image rather than the
            // form.
            lblMessage.Parent = picHeader;
            lblServerCaption.Parent = picHeader;
            lblServerName.Parent = picHeader;

            // Rows added without an icon show blank instead of the image column's default
            // placeholder.
            colIcon.DefaultCellStyle.NullValue = null;
            // A fixed-width font keeps the padded labels of the summary, such as "Product ID
            // :", lined up with each other.
            dgvResult.DefaultCellStyle.Font = new Font("Courier New", 11.25F);

            // Setting index 0 raises SelectedIndexChanged, which hides the phone note, since only
            // index 1 shows it.
            cmbDeactivationMedia.SelectedIndex = 0;

            // The progress panel is placed once at load and stays hidden until a worker starts.
            panProgress.Location = Utility.CenterParentLocation(panProgress);
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Must be set before any RegHandler call, including the one in bgwDeactivate_DoWork.
            RegHandler.AppRootKey = @"Software\" + Application.CompanyName + @"\WELMERIO\";
            // Writing under HKEY_LOCAL_MACHINE doubles as the administrator check. Any nonzero
            // result locks the wizard and never starts the connection worker.
            if (RegHandler.SaveAppSetting("License", "LAST_DEACTIVATION_REQ_DATE", DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt"), RegistryHive.LocalMachine) != 0)
            {
                Utility.ShowWaringMsg("You must be an administrator in your operating system to perform the requested operation");
                // With the tab control and Next disabled, only Cancel is left working, and the
                // header shows the failure where the server name would go.
                tabMiddle.Enabled = false;
                cmdNext.Enabled = false;
                lblServerName.Text = "Authentication error";
                return;
            }

            // Disables the window while the worker runs. bgwConnectionInit_RunWorkerCompleted
            // enables it again on both success and error.
            WinAPI.SetNativeEnabled(false, this.Handle);
            // The IsBusy guard matters because RunWorkerAsync throws InvalidOperationException on
            // a worker that is already running.
            if (!bgwConnectionInit.IsBusy)
            {
                panProgress.Visible = true;
                bgwConnectionInit.RunWorkerAsync();
            }
        }

        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            // _dbh is still null if the window closes before the connection worker has created it.
            if (_dbh != null)
            {
                _dbh.CloseConnection();
            }
        }

        #endregion

        /// <summary>
        /// Called with true only when the media box is at index 1, the offline choice.
        /// </summary>
        private void DeactivationCodeInputDisplay(bool bolDisplay)
        {
            lblInfoDeactivationCode.Visible = bolDisplay;
        }
        
        /// <summary>
        /// Sends the code and request identity as escaped query values to the configured service
        /// and reads the JSON reply as an RWebResponse. Runs on the worker thread.
        /// </summary>
        private RWebResponse DeactivateWELMERIO(string sDeactivationCode, string sRequestIdentity)
        {
            string sServiceURL = Settings.Default.ServiceURL;

            // Each value is escaped separately, so characters such as '&', '=' or a space in the
            // code or identity cannot break the query. A space, for example, is sent as %20.
            Uri requestUri = new Uri(string.Format(
                    "{0}/DeactivateWELMERIO?DeactivationCode={1}&RequestIdentity={2}",
                    sServiceURL, Uri.EscapeDataString(sDeactivationCode), Uri.EscapeDataString(sRequestIdentity))
                );

            HttpWebRequest webRequest = WebRequest.Create(requestUri) as HttpWebRequest;
            webRequest.UserAgent = "Activator";

            // The using block disposes the response after ReadObject has read its stream. An
            // exception from GetResponse or from the serializer goes up to the worker and arrives
            // as e.Error.
            using (HttpWebResponse response = webRequest.GetResponse() as HttpWebResponse)
            {
                // HTTP error statuses normally surface as a WebException from GetResponse and
                // reach RunWorkerCompleted as e.Error. This check covers any other reply that is
                // not 200.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return new RWebResponse(
                        string.Format(
                            "Server error (HTTP {0}: {1}).",
                            response.StatusCode,
                            response.StatusDescription),
                        true);
                }

                DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(RWebResponse));
                // The body must be JSON that fits RWebResponse; bgwDeactivate_DoWork then checks
                // its Error flag and its Result text.
                return jsonSerializer.ReadObject(response.GetResponseStream()) as RWebResponse;
            }
        }

        #region Control Events

        /// <summary>
        /// Works in three modes, checked in order: closing after success, moving from input to
        /// summary, and starting the deactivation worker from the summary page. Exceptions thrown
        /// here directly are shown as a warning. Failures inside the worker arrive later in
        /// bgwDeactivate_RunWorkerCompleted.
        /// </summary>
        private void cmdNext_Click(object sender, EventArgs e)
        {
            try
            {

                // The button caption doubles as wizard state. "Close" is set only after a
                // successful deactivation, so this comparison must match that text exactly.
                if (cmdNext.Text == "Close")
                {
                    // DialogResult is set to OK before Close, so OK is the result the form reports
                    // when it closes.
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                if (tabMiddle.SelectedTab == tpPhase2)
                {
                    // The box is read-only and filled by the connection worker, so an empty value
                    // means no PRODUCT_ID row was found.
                    if (txtProductID.Text.Length == 0)
                    {
                        txtProductID.Focus();
                        Utility.ShowWaringMsg("Cannot deactivate product without Product ID");
                        return;
                    }

                    lblMessage.Text = "Please varify the information provided";
                    // The &Deactivate caption marks the summary step; cmdPrevious_Click puts back
                    // &Next when the user goes back.
                    cmdNext.Text = "&Deactivate";

                    // The grid is cleared first, so going back and forward again shows one fresh
                    // summary instead of piling them up.
                    dgvResult.Rows.Clear();
                    StringBuilder sbDeactivateMsg = new StringBuilder();
                    // For product ID P-1 with the first media choice, this gives "Product ID     :
                    // P-1" and "Deactv. Media  : Online Deactivation".
                    sbDeactivateMsg.AppendFormat("Product ID     : {0}\r\n", txtProductID.Text);
                    sbDeactivateMsg.AppendFormat("Deactv. Media  : {0}\r\n", cmbDeactivationMedia.Text);

                    Utility.ShowToResultGrid(sbDeactivateMsg.ToString(), GridMsgType.Info, dgvResult);

                    // Previous starts disabled in the designer and is enabled only once there is a
                    // summary page to go back from.
                    cmdPrevious.Enabled = true;

                    tabMiddle.SelectedTab = tpPhase3;
                }
                else if (tabMiddle.SelectedTab == tpPhase3)
                {
                    // Send a request for deactivation
                    if (bgwDeactivate.IsBusy)
                        return;

                    panProgress.Visible = true;

                    // From here the grid holds the progress log instead of the summary, and the
                    // completion handler adds the outcome below these lines.
                    dgvResult.Rows.Clear();
                    Utility.ShowToResultGrid("Deactivation process started on " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt"), GridMsgType.Waring, dgvResult);
                    Utility.ShowToResultGrid("Please wait...", GridMsgType.None, dgvResult);

                    // The window stays disabled until bgwDeactivate_RunWorkerCompleted enables it
                    // again, whether the work succeeded or failed.
                    WinAPI.SetNativeEnabled(false, this.Handle);

                    panProgress.Visible = true;

                    // Index 0 is "Online Deactivation" in the designer item list. Reordering the
                    // items inverts this flag and also the note shown for index 1.
                    DeactivationData data = new DeactivationData(txtProductID.Text, cmbDeactivationMedia.SelectedIndex == 0);

                    // Only this snapshot passes to the worker thread.
                    bgwDeactivate.RunWorkerAsync(data);
                }
            }
            catch (Exception ex)
            {
                Utility.ShowWaringMsg(ex.Message);
            }
        }

        private void cmdPrevious_Click(object sender, EventArgs e)
        {
            // "&Save" is set together with "Close" after success, so from then on this button
            // saves the result instead of going back.
            if (cmdPrevious.Text == "&Save")
            {
                mnuCtxSaveText.PerformClick();
                return;
            }

            // Going back puts back the input-page message and the &Next caption. If the input page
            // is already showing, the tab does not change.
            lblMessage.Text = "Please provide the following information carefully";
            cmdNext.Text = "&Next";

            if (tabMiddle.SelectedTab == tpPhase3)
            {
                tabMiddle.SelectedTab = tpPhase2;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The designer also makes this button the form's CancelButton with
            // DialogResult.Cancel, so pressing Escape runs this handler too.
            Close();
        }

        private void cmbDeactivationMedia_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeactivationCodeInputDisplay(cmbDeactivationMedia.SelectedIndex == 1);
        }

        /// <summary>
        /// Moves forward in tab order through nested containers and passes over controls whose
        /// TabStop is false. Wrapping is off, so at the last control focus does not go back to the
        /// first.
        /// </summary>
        private void AnyControlMoveFocusNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Stops the Enter key from reaching the control, so it only moves focus.
                e.SuppressKeyPress = true;
                this.SelectNextControl(this.ActiveControl, true, true, true, false);
            }
        }

        private void TextTrimOnLeave(object sender, EventArgs e)
        {
            Control ctlRef = (Control)sender;
            // A pasted value such as " ABC " is stored as "ABC".
            ctlRef.Text = ctlRef.Text.Trim();
        }

        private void dgvResult_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing every selection keeps rows from being highlighted, since the grid is
            // display-only.
            dgvResult.ClearSelection();
        }

        private void mnuCtxSaveText_Click(object sender, EventArgs e)
        {
            // With no rows there is nothing to save, and no dialog opens.
            if (dgvResult.Rows.Count == 0)
                return;

            StringBuilder resultBuilder = new StringBuilder();

            // Each row becomes one line. A row whose text has line breaks of its own, such as the
            // reactivation notice, writes those breaks as well.
            for (int i = 0; i < dgvResult.RowCount; i++)
            {
                // Column 1 holds the message text. The icon column is left out of the saved file.
                resultBuilder.AppendLine(dgvResult[1, i].Value.ToString());
            }

            if (resultBuilder.Length == 0)
                return;

            // Each save starts in the Desktop folder, whatever folder was used last.
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            string filePath = saveFileDialog.FileName;

            try
            {
                // WriteAllText replaces any existing file of that name; the dialog's default
                // overwrite prompt asks the user first.
                File.WriteAllText(filePath, resultBuilder.ToString());
            }
            catch (Exception ex)
            {
                // Write errors such as access denied are shown to the user but not logged.
                Utility.ShowWaringMsg(ex.Message);
                return;
            }
        }

        #endregion

        #region BackgroundWorker Event Handling Methods

        private void bgwConnectionInit_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and touches no controls. _dbh and _dbHostToplogy are written
            // here and read by the completion handler on the UI thread. Any exception, whether
            // from the constructor or from the query, ends the worker with e.Error.
            _dbh = new DBH("Deactivation Form", true);

            string sHost = _dbh.Host;

            // Get host part if port number is included
            sHost = _dbh.Host;
            // Strips a port, then an instance name, then a slash suffix, so "dbsrv,1433", "dbsrv:1433"
            // and "dbsrv\SQLEXPRESS" all become "dbsrv". A separator at position 0 is left in place.
            int iPos = sHost.IndexOf(',');
            if (iPos > 0) { sHost = sHost.Substring(0, iPos); }
            iPos = sHost.IndexOf(':');
            if (iPos > 0) { sHost = sHost.Substring(0, iPos); }

            // Get host stripped from SQL instance name
            iPos = sHost.IndexOf('\\');
            if (iPos > 0) { sHost = sHost.Substring(0, iPos); }

            // Get host only from IP address
            iPos = sHost.IndexOf('/');
            if (iPos > 0) { sHost = sHost.Substring(0, iPos); }

            // Get topology
            _dbHostToplogy = RLicense.GetHostLocation(sHost);

            // Only the first column of the first row of this result is used later.
            const string PRODUCT_ID_SQL = "SELECT vValue FROM Settings WHERE vKey = N'PRODUCT_ID'";
            DataTable dt = _dbh.GetInitedDataTableObject(PRODUCT_ID_SQL, true);

            // The table goes back through e.Result. The completion handler reads it only when
            // there is no error, because reading e.Result when e.Error is set throws.
            e.Result = dt;
        }

        private void bgwConnectionInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The window is enabled again first, so it is usable even when the handler returns
            // early on an error.
            WinAPI.SetNativeEnabled(true, this.Handle);
            panProgress.Visible = false;

            if (e.Error != null)
            {
                // For example, an outer message with an inner network message logs both, on
                // separate lines.
                StringBuilder sbErrMsg = new StringBuilder(e.Error.Message);
                if (e.Error.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(e.Error.InnerException.Message);
                }
                // Logs the inner exception message as well as the outer one. The dialog shows only
                // the outer message.
                Program.Logger.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                // _dbh is null when the DBH constructor itself threw.
                lblServerName.Text = (_dbh == null || string.IsNullOrEmpty(_dbh.Host)) ? "Unknown" : _dbh.Host + " (Invalid)";
                // With Next disabled, the wizard can only be cancelled.
                cmdNext.Enabled = false;

                Utility.ShowWaringMsg(e.Error.Message);
                return;
            }

            // The label shows the full configured host, for example "dbsrv\SQLEXPRESS
            // [Localhost]", and not the stripped name used for the topology lookup.
            lblServerName.Text = string.Format("{0} [{1}]", _dbh.Host, _dbHostToplogy.ToString());
            // Unknown topology is let through. Only a host recognised as something other than
            // localhost blocks the wizard.
            if (_dbHostToplogy != Topology.Unknown && _dbHostToplogy != Topology.Localhost)
            {
                Utility.ShowWaringMsg("Deactivation is only allowed in localhost connection\r\n\r\nPlease ensure that you are deactivating the software in database server computer");
                cmdNext.Enabled = false;
            }

            // Focus goes to the media box, since the product ID box is read-only.
            this.ActiveControl = cmbDeactivationMedia;

            DataTable dt = (DataTable)e.Result;
            // With no PRODUCT_ID row the box stays empty, and the Next click then refuses to go
            // on.
            if (dt.Rows.Count == 0)
                return;

            // Any rows after the first are ignored.
            txtProductID.Text = dt.Rows[0][0].ToString().Trim();
        }

        private void bgwDeactivate_DoWork(object sender, DoWorkEventArgs e)
        {
            #region Get Product ID and Deactive Media Info

            // The cast matches the object cmdNext_Click passes to RunWorkerAsync.
            DeactivationData data = (DeactivationData)e.Argument;

            // The code derived from the product ID is both sent to the service and shown to the
            // user in grouped form.
            string sActivationCode = RLicense.GetDeactivationCodeFromProductID(data.ProductID);
            // Codes shorter than 20 characters are rejected here because the Substring calls that
            // format the result need at least 20 characters.
            if (sActivationCode.Length < 20)
            {
                throw new Exception("Invalid product ID");
            }

            #endregion

            // The service is told before anything local is removed, so a failed or refused online
            // request throws and leaves the database and registry records in place.
            if (data.IsOnlineDeactivation)
            {
                string sRequestIdentity = Program.GetRequestIdentity();

                RWebResponse response = DeactivateWELMERIO(sActivationCode, sRequestIdentity);
                // Error is true for a non-200 reply built in DeactivateWELMERIO or for a reply the
                // service marks as failed; in both cases Result holds the message the user sees.
                if (response.Error)
                {
                    throw new Exception(response.Result);
                }

                string sResult = response.Result;
                // A reply that arrives without error can still carry a refusal in its text.
                // Results starting with "Error:" or "Warning:" both stop the deactivation.
                if (sResult.StartsWith("Error:") || sResult.StartsWith("Warning:"))
                {
                    throw new Exception(sResult);
                }
            }

            #region Delete Product activation info from database

            // Removes the product ID together with the activation code, so at the next start the
            // init query finds no row and the product ID box stays empty.
            const string PID_DEACTIVATE_SQL = "DELETE FROM Settings WHERE vKey IN (N'ACTIVATION_CODE', N'PRODUCT_ID')";
            // The rows are deleted before LAST_SURRENDER is saved. If SaveSetting fails, the
            // activation rows are already gone while the registry key is left as it was.
            _dbh.ExecuteNonQuery(PID_DEACTIVATE_SQL, true);

            // Save last surrender to database
            SqlCommand cmdSaveLastSurrender = new SqlCommand("SaveSetting");
            // The stored procedure is called with one key and value pair, sized 100 and 255
            // characters.
            cmdSaveLastSurrender.CommandType = CommandType.StoredProcedure;
            cmdSaveLastSurrender.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 100).Value = "LAST_SURRENDER";
            cmdSaveLastSurrender.Parameters.Add("@i_vSettingValue", SqlDbType.NVarChar, 255).Value = DateTime.Now;
            _dbh.ExecuteNonQuery(cmdSaveLastSurrender, true);

            #endregion

            #region Delete Validation key from HLM

            const string REG_APP_NAME = "License";
            const string VAL_KEY_REG_SET_NAME = "VALIDATION_KEY";

            // Overwrites the validation key with an empty string rather than removing the value.
            // This relies on AppRootKey having been set in Form_Shown.
            RegHandler.SaveAppSetting(REG_APP_NAME, VAL_KEY_REG_SET_NAME, "", RegistryHive.LocalMachine);

            #endregion

            #region Show the deactivation code to user

            // Groups the code five characters at a time, with everything from index 20 on in the
            // last group. A 23-character code becomes 5-5-5-5-3, and one of exactly 20 characters
            // ends with an empty group after the last hyphen.
            string deactivationCode = string.Format("{0}-{1}-{2}-{3}-{4}", sActivationCode.Substring(0, 5),
                sActivationCode.Substring(5, 5), sActivationCode.Substring(10, 5), sActivationCode.Substring(15, 5), sActivationCode.Substring(20));
            
            // The grouped string goes through e.Result to bgwDeactivate_RunWorkerCompleted, which
            // adds it as the last row of the grid.
            e.Result = deactivationCode;

            #endregion
        }

        private void bgwDeactivate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Utility.ShowToResultGrid(e.UserState.ToString(), GridMsgType.None, dgvResult);
        }

        private void bgwDeactivate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // As in the connection handler, the window is enabled again before the error check.
            WinAPI.SetNativeEnabled(true, this.Handle);
            panProgress.Visible = false;

            if (e.Error != null)
            {
                StringBuilder sbErrMsg = new StringBuilder(e.Error.Message);
                if (e.Error.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(e.Error.InnerException.Message);
                }
                Program.Logger.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                // After an error the button captions stay as they were, so Next on tpPhase3 can
                // start another attempt. If the failure came from the online step, the local
                // records are still in place.
                Utility.ShowToResultGrid("Operation over with error on " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt"), GridMsgType.Waring, dgvResult);
                Utility.ShowWaringMsg(e.Error.Message);
                return;
            }

            // Three rows are added in order: the timestamp, the notice, then the code. The Save
            // action later writes them one per line.
            Utility.ShowToResultGrid("Deactivation successfully on " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt"), GridMsgType.Info, dgvResult);
            Utility.ShowToResultGrid("\r\n\r\nYou must keep the following deactivation code \r\nin safe for future reactivation", GridMsgType.None, dgvResult);
            Utility.ShowToResultGrid(e.Result.ToString(), GridMsgType.Info, dgvResult);

            // Hiding Cancel and renaming the other two buttons switches them to the roles after
            // success that cmdNext_Click and cmdPrevious_Click check by caption.
            cmdCancel.Visible = false;
            cmdPrevious.Text = "&Save";
            cmdNext.Text = "Close";

            // Exit code 0 marks a completed deactivation for whatever launched the tool.
            Environment.ExitCode = 0;
        }

        #endregion

        #region Dispose Method

        protected override void Dispose(bool disposing)
        {
            // The context menu was created with this container, so disposing components releases
            // it as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private TableLayoutPanel tlpBase;
        private Panel panBottom;
        private Button cmdNext;
        private Label lblServerCaption;
        private Label lblServerName;
        private Label lblMessage;
        private PictureBox picHeader;
        private Button cmdCancel;
        private Button cmdPrevious;
        private TabControlExtended tabMiddle;
        private TabPage tpPhase2;
        private TabPage tpPhase3;
        private TableLayoutPanel tlpProductID;
        private Label lblCapActiMedia;
        private Label lblCompDeactivationCode;
        private TextBox txtProductID;
        private Label lblCapProdID;
        private ComboBox cmbDeactivationMedia;
        private Label lblInfoDeactivationCode;
        private Panel panProgress;
        private Label lblProductIDGenMsg;
        private ProgressBar progBarGenProductID;
        /// <summary>
        /// Declared internal rather than private, so other types in the same assembly can reach the
        /// grid.
        /// </summary>
        internal RDataGridView dgvResult;
        private DataGridViewImageColumn colIcon;
        private DataGridViewTextBoxColumn colValue;
        private BackgroundWorker bgwConnectionInit;
        private BackgroundWorker bgwDeactivate;
        private ContextMenuStrip mnuCtx;
        private ToolStripMenuItem mnuCtxSaveText;
        private SaveFileDialog saveFileDialog;

        /// <summary>
        /// Builds the header image with its labels, the two-page tab control holding the read-only
        /// Product ID box, the drop-down list with the online and offline items, and the result
        /// grid, plus the bottom bar of three buttons. It also wires the form, button, combo box,
        /// grid, menu and worker events used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle iconCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeactivatorForm));
            this.tlpBase = new TableLayoutPanel();
            this.panBottom = new Panel();
            this.cmdCancel = new Button();
            this.cmdPrevious = new Button();
            this.cmdNext = new Button();
            this.tabMiddle = new TabControlExtended();
            this.tpPhase2 = new TabPage();
            this.tlpProductID = new TableLayoutPanel();
            this.lblCapActiMedia = new Label();
            this.lblCompDeactivationCode = new Label();
            this.txtProductID = new TextBox();
            this.lblCapProdID = new Label();
            this.cmbDeactivationMedia = new ComboBox();
            this.lblInfoDeactivationCode = new Label();
            this.tpPhase3 = new TabPage();
            this.dgvResult = new RDataGridView();
            this.colIcon = new DataGridViewImageColumn();
            this.colValue = new DataGridViewTextBoxColumn();
            this.mnuCtx = new ContextMenuStrip(this.components);
            this.mnuCtxSaveText = new ToolStripMenuItem();
            this.panProgress = new Panel();
            this.lblProductIDGenMsg = new Label();
            this.progBarGenProductID = new ProgressBar();
            this.lblServerCaption = new Label();
            this.lblServerName = new Label();
            this.lblMessage = new Label();
            this.picHeader = new PictureBox();
            this.bgwConnectionInit = new BackgroundWorker();
            this.bgwDeactivate = new BackgroundWorker();
            this.saveFileDialog = new SaveFileDialog();
            this.tlpBase.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tabMiddle.SuspendLayout();
            this.tpPhase2.SuspendLayout();
            this.tlpProductID.SuspendLayout();
            this.tpPhase3.SuspendLayout();
            ((ISupportInitialize)(this.dgvResult)).BeginInit();
            this.mnuCtx.SuspendLayout();
            this.panProgress.SuspendLayout();
            ((ISupportInitialize)(this.picHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.AutoSize = true;
            this.tlpBase.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.panBottom, 0, 1);
            this.tlpBase.Controls.Add(this.tabMiddle, 0, 0);
            this.tlpBase.Dock = DockStyle.Fill;
            this.tlpBase.Location = new Point(0, 44);
            this.tlpBase.Margin = new Padding(4);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 2;
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpBase.Size = new Size(690, 403);
            this.tlpBase.TabIndex = 30;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = Color.Silver;
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Controls.Add(this.cmdPrevious);
            this.panBottom.Controls.Add(this.cmdNext);
            this.panBottom.Dock = DockStyle.Fill;
            this.panBottom.Location = new Point(0, 367);
            this.panBottom.Margin = new Padding(0);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new Size(690, 36);
            this.panBottom.TabIndex = 1;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(7, 5);
            this.cmdCancel.Margin = new Padding(4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 26);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdPrevious
            // 
            this.cmdPrevious.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdPrevious.Enabled = false;
            this.cmdPrevious.Location = new Point(513, 5);
            this.cmdPrevious.Margin = new Padding(4);
            this.cmdPrevious.Name = "cmdPrevious";
            this.cmdPrevious.Size = new Size(80, 26);
            this.cmdPrevious.TabIndex = 1;
            this.cmdPrevious.Text = "&Previous";
            this.cmdPrevious.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdPrevious.UseVisualStyleBackColor = true;
            this.cmdPrevious.Click += new EventHandler(this.cmdPrevious_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdNext.Location = new Point(598, 5);
            this.cmdNext.Margin = new Padding(4);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new Size(85, 26);
            this.cmdNext.TabIndex = 0;
            this.cmdNext.Text = "&Next";
            this.cmdNext.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new EventHandler(this.cmdNext_Click);
            // 
            // tabMiddle
            // 
            this.tabMiddle.Controls.Add(this.tpPhase2);
            this.tabMiddle.Controls.Add(this.tpPhase3);
            this.tabMiddle.Dock = DockStyle.Fill;
            this.tabMiddle.Location = new Point(3, 3);
            this.tabMiddle.Name = "tabMiddle";
            this.tabMiddle.SelectedIndex = 0;
            this.tabMiddle.Size = new Size(684, 361);
            this.tabMiddle.TabIndex = 0;
            // 
            // tpPhase2
            // 
            this.tpPhase2.Controls.Add(this.tlpProductID);
            this.tpPhase2.Location = new Point(4, 25);
            this.tpPhase2.Name = "tpPhase2";
            this.tpPhase2.Padding = new Padding(3);
            this.tpPhase2.Size = new Size(676, 332);
            this.tpPhase2.TabIndex = 1;
            // 
            // tlpProductID
            // 
            this.tlpProductID.AutoSize = true;
            this.tlpProductID.ColumnCount = 3;
            this.tlpProductID.ColumnStyles.Add(new ColumnStyle());
            this.tlpProductID.ColumnStyles.Add(new ColumnStyle());
            this.tlpProductID.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpProductID.Controls.Add(this.lblCapActiMedia, 0, 1);
            this.tlpProductID.Controls.Add(this.lblCompDeactivationCode, 2, 1);
            this.tlpProductID.Controls.Add(this.txtProductID, 1, 0);
            this.tlpProductID.Controls.Add(this.lblCapProdID, 0, 0);
            this.tlpProductID.Controls.Add(this.cmbDeactivationMedia, 1, 1);
            this.tlpProductID.Controls.Add(this.lblInfoDeactivationCode, 1, 2);
            this.tlpProductID.Dock = DockStyle.Fill;
            this.tlpProductID.Location = new Point(3, 3);
            this.tlpProductID.Margin = new Padding(4);
            this.tlpProductID.Name = "tlpProductID";
            this.tlpProductID.RowCount = 3;
            this.tlpProductID.RowStyles.Add(new RowStyle());
            this.tlpProductID.RowStyles.Add(new RowStyle());
            this.tlpProductID.RowStyles.Add(new RowStyle());
            this.tlpProductID.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpProductID.Size = new Size(670, 326);
            this.tlpProductID.TabIndex = 35;
            // 
            // lblCapActiMedia
            // 
            this.lblCapActiMedia.AutoSize = true;
            this.lblCapActiMedia.Dock = DockStyle.Fill;
            this.lblCapActiMedia.Location = new Point(4, 36);
            this.lblCapActiMedia.Margin = new Padding(4, 0, 4, 0);
            this.lblCapActiMedia.Name = "lblCapActiMedia";
            this.lblCapActiMedia.Size = new Size(124, 30);
            this.lblCapActiMedia.TabIndex = 2;
            this.lblCapActiMedia.Text = "Deactivation Media";
            this.lblCapActiMedia.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCompDeactivationCode
            // 
            this.lblCompDeactivationCode.AutoSize = true;
            this.lblCompDeactivationCode.Dock = DockStyle.Fill;
            this.lblCompDeactivationCode.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCompDeactivationCode.ForeColor = Color.Red;
            this.lblCompDeactivationCode.Location = new Point(548, 36);
            this.lblCompDeactivationCode.Name = "lblCompDeactivationCode";
            this.lblCompDeactivationCode.Size = new Size(119, 30);
            this.lblCompDeactivationCode.TabIndex = 4;
            this.lblCompDeactivationCode.Text = "*";
            this.lblCompDeactivationCode.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCompDeactivationCode.Visible = false;
            // 
            // txtProductID
            // 
            this.txtProductID.Dock = DockStyle.Fill;
            this.txtProductID.Location = new Point(136, 4);
            this.txtProductID.Margin = new Padding(4, 4, 4, 10);
            this.txtProductID.Name = "txtProductID";
            this.txtProductID.ReadOnly = true;
            this.txtProductID.Size = new Size(405, 22);
            this.txtProductID.TabIndex = 1;
            // 
            // lblCapProdID
            // 
            this.lblCapProdID.AutoSize = true;
            this.lblCapProdID.Dock = DockStyle.Fill;
            this.lblCapProdID.Location = new Point(4, 0);
            this.lblCapProdID.Margin = new Padding(4, 0, 4, 6);
            this.lblCapProdID.Name = "lblCapProdID";
            this.lblCapProdID.Size = new Size(124, 30);
            this.lblCapProdID.TabIndex = 0;
            this.lblCapProdID.Text = "Product ID";
            this.lblCapProdID.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbDeactivationMedia
            // 
            this.cmbDeactivationMedia.Dock = DockStyle.Fill;
            this.cmbDeactivationMedia.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDeactivationMedia.FormattingEnabled = true;
            this.cmbDeactivationMedia.Items.AddRange(new object[] {
            "Online Deactivation",
            "Offline Deactivation"});
            this.cmbDeactivationMedia.Location = new Point(135, 39);
            this.cmbDeactivationMedia.Name = "cmbDeactivationMedia";
            this.cmbDeactivationMedia.Size = new Size(407, 24);
            this.cmbDeactivationMedia.TabIndex = 3;
            this.cmbDeactivationMedia.SelectedIndexChanged += new EventHandler(this.cmbDeactivationMedia_SelectedIndexChanged);
            // 
            // lblInfoDeactivationCode
            // 
            this.lblInfoDeactivationCode.AutoSize = true;
            this.lblInfoDeactivationCode.Dock = DockStyle.Fill;
            this.lblInfoDeactivationCode.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoDeactivationCode.ForeColor = Color.Silver;
            this.lblInfoDeactivationCode.Location = new Point(135, 66);
            this.lblInfoDeactivationCode.Name = "lblInfoDeactivationCode";
            this.lblInfoDeactivationCode.Size = new Size(407, 260);
            this.lblInfoDeactivationCode.TabIndex = 5;
            this.lblInfoDeactivationCode.Text = "Note: You may deactivate through phone by calling \r\nthe product support with the information in this page.";
            this.lblInfoDeactivationCode.Visible = false;
            // 
            // tpPhase3
            // 
            this.tpPhase3.Controls.Add(this.dgvResult);
            this.tpPhase3.Location = new Point(4, 25);
            this.tpPhase3.Name = "tpPhase3";
            this.tpPhase3.Padding = new Padding(3);
            this.tpPhase3.Size = new Size(676, 332);
            this.tpPhase3.TabIndex = 2;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            alternatingRowStyle.BackColor = Color.WhiteSmoke;
            this.dgvResult.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvResult.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvResult.BackgroundColor = SystemColors.Window;
            this.dgvResult.BorderStyle = BorderStyle.None;
            this.dgvResult.ColumnHeadersVisible = false;
            this.dgvResult.Columns.AddRange(new DataGridViewColumn[] {
            this.colIcon,
            this.colValue});
            this.dgvResult.ContextMenuStrip = this.mnuCtx;
            this.dgvResult.Dock = DockStyle.Fill;
            this.dgvResult.GridColor = SystemColors.Window;
            this.dgvResult.Location = new Point(3, 3);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvResult.Size = new Size(670, 326);
            this.dgvResult.StandardTab = true;
            this.dgvResult.TabIndex = 3;
            this.dgvResult.SelectionChanged += new EventHandler(this.dgvResult_SelectionChanged);
            // 
            // colIcon
            // 
            this.colIcon.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            iconCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            iconCellStyle.NullValue = "System.Drawing.Bitmap";
            this.colIcon.DefaultCellStyle = iconCellStyle;
            this.colIcon.HeaderText = "";
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Width = 5;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "";
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // mnuCtx
            // 
            this.mnuCtx.Items.AddRange(new ToolStripItem[] {
            this.mnuCtxSaveText});
            this.mnuCtx.Name = "mnuCtx";
            this.mnuCtx.Size = new Size(123, 26);
            // 
            // mnuCtxSaveText
            // 
            this.mnuCtxSaveText.Name = "mnuCtxSaveText";
            this.mnuCtxSaveText.Size = new Size(122, 22);
            this.mnuCtxSaveText.Text = "Save Text";
            this.mnuCtxSaveText.Click += new EventHandler(this.mnuCtxSaveText_Click);
            // 
            // panProgress
            // 
            this.panProgress.BackColor = Color.LightGoldenrodYellow;
            this.panProgress.BorderStyle = BorderStyle.FixedSingle;
            this.panProgress.Controls.Add(this.lblProductIDGenMsg);
            this.panProgress.Controls.Add(this.progBarGenProductID);
            this.panProgress.Location = new Point(155, 152);
            this.panProgress.Margin = new Padding(6);
            this.panProgress.Name = "panProgress";
            this.panProgress.Padding = new Padding(6);
            this.panProgress.Size = new Size(269, 54);
            this.panProgress.TabIndex = 22;
            this.panProgress.Visible = false;
            // 
            // lblProductIDGenMsg
            // 
            this.lblProductIDGenMsg.AutoSize = true;
            this.lblProductIDGenMsg.Dock = DockStyle.Fill;
            this.lblProductIDGenMsg.Location = new Point(6, 6);
            this.lblProductIDGenMsg.Name = "lblProductIDGenMsg";
            this.lblProductIDGenMsg.Size = new Size(90, 16);
            this.lblProductIDGenMsg.TabIndex = 0;
            this.lblProductIDGenMsg.Text = "Please Wait...";
            // 
            // progBarGenProductID
            // 
            this.progBarGenProductID.Dock = DockStyle.Bottom;
            this.progBarGenProductID.Location = new Point(6, 23);
            this.progBarGenProductID.Name = "progBarGenProductID";
            this.progBarGenProductID.Size = new Size(255, 23);
            this.progBarGenProductID.Style = ProgressBarStyle.Marquee;
            this.progBarGenProductID.TabIndex = 1;
            // 
            // lblServerCaption
            // 
            this.lblServerCaption.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblServerCaption.AutoSize = true;
            this.lblServerCaption.BackColor = Color.Transparent;
            this.lblServerCaption.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblServerCaption.ForeColor = Color.Gold;
            this.lblServerCaption.Location = new Point(639, 5);
            this.lblServerCaption.Margin = new Padding(4, 0, 4, 0);
            this.lblServerCaption.Name = "lblServerCaption";
            this.lblServerCaption.Size = new Size(44, 13);
            this.lblServerCaption.TabIndex = 34;
            this.lblServerCaption.Text = "Server";
            // 
            // lblServerName
            // 
            this.lblServerName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblServerName.BackColor = Color.Transparent;
            this.lblServerName.ForeColor = Color.White;
            this.lblServerName.Location = new Point(427, 23);
            this.lblServerName.Margin = new Padding(4, 0, 4, 0);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new Size(256, 16);
            this.lblServerName.TabIndex = 33;
            this.lblServerName.Text = "Initializing...";
            this.lblServerName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = Color.Transparent;
            this.lblMessage.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = Color.White;
            this.lblMessage.Location = new Point(17, 14);
            this.lblMessage.Margin = new Padding(4, 0, 4, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(285, 13);
            this.lblMessage.TabIndex = 32;
            this.lblMessage.Tag = "Unknown";
            this.lblMessage.Text = "Please provide the following information carefully";
            // 
            // picHeader
            // 
            this.picHeader.Dock = DockStyle.Top;
            this.picHeader.Image = Resources.DialogHeader;
            this.picHeader.Location = new Point(0, 0);
            this.picHeader.Margin = new Padding(4);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new Size(690, 44);
            this.picHeader.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picHeader.TabIndex = 31;
            this.picHeader.TabStop = false;
            // 
            // bgwConnectionInit
            // 
            this.bgwConnectionInit.DoWork += new DoWorkEventHandler(this.bgwConnectionInit_DoWork);
            this.bgwConnectionInit.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwConnectionInit_RunWorkerCompleted);
            // 
            // bgwDeactivate
            // 
            this.bgwDeactivate.WorkerReportsProgress = true;
            this.bgwDeactivate.DoWork += new DoWorkEventHandler(this.bgwDeactivate_DoWork);
            this.bgwDeactivate.ProgressChanged += new ProgressChangedEventHandler(this.bgwDeactivate_ProgressChanged);
            this.bgwDeactivate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwDeactivate_RunWorkerCompleted);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "txt";
            this.saveFileDialog.FileName = "WELMERIO Deactivation Result";
            this.saveFileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            this.saveFileDialog.Title = "Save Activation Result";
            // 
            // DeactivatorForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(690, 447);
            this.Controls.Add(this.panProgress);
            this.Controls.Add(this.tlpBase);
            this.Controls.Add(this.lblServerCaption);
            this.Controls.Add(this.lblServerName);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.picHeader);
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeactivatorForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Deactivate WELMERIO";
            this.FormClosed += new FormClosedEventHandler(this.Form_Closed);
            this.Load += new EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.Form_Shown);
            this.tlpBase.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.tabMiddle.ResumeLayout(false);
            this.tpPhase2.ResumeLayout(false);
            this.tpPhase2.PerformLayout();
            this.tlpProductID.ResumeLayout(false);
            this.tlpProductID.PerformLayout();
            this.tpPhase3.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvResult)).EndInit();
            this.mnuCtx.ResumeLayout(false);
            this.panProgress.ResumeLayout(false);
            this.panProgress.PerformLayout();
            ((ISupportInitialize)(this.picHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Carries the form values into the worker so DoWork never reads controls from the
        /// background thread.
        /// </summary>
        private class DeactivationData
        {
            /// <summary>
            /// Copied from txtProductID.Text on the UI thread just before the worker starts.
            /// </summary>
            public string ProductID;
            /// <summary>
            /// True only when the media box is at index 0.
            /// </summary>
            public bool IsOnlineDeactivation;

            public DeactivationData(string sProductID, bool bolOnlineDeactivation)
            {
                ProductID = sProductID;
                IsOnlineDeactivation = bolOnlineDeactivation;
            }
        }
    }
}
