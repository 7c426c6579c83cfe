/*
 * Walks a user through activating the product license in a three-page wizard, then records the
 * result in a SQL Server Settings table and under the LocalMachine registry. When the form is
 * shown, a registry write checks for administrative rights. A background worker then opens the
 * database, classifies the host and prefills the fields from stored settings or a registry cache.
 * Next on page one validates the contact details and runs a second worker that derives a product
 * ID from the license key. Next on page two checks the activation medium and builds a review, and
 * Next on page three hands a snapshot of the fields to a third worker that obtains or checks the
 * activation code and saves everything. The connection in _dbh is shared by the workers, and
 * button captions double as wizard state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.Encryption;
using WELMERIO.Shared.SQLClient;
using Activator.Properties;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Activator{
	/// <summary>
	/// Three-step wizard: customer details, then product ID and activation media, then review and
	/// activate. Every background worker disables the native window before it starts, and its
	/// completion handler re-enables it.
	/// </summary>
	public class ActivatorForm : Form{
		/// <summary>
		/// This is a value type. The copy unboxed in bgwActivate_DoWork is separate from the form,
		/// so setting ActivationCode there changes only that worker's copy.
		/// </summary>
		private struct LicenseData{
			/// <summary>
			/// The seven contact fields are sent to the activation service on the online path and
			/// written to the Settings table under upper-case keys such as CONTACT_NAME.
			/// </summary>
			public string ContactName;
			public string Organization;
			public string City;
			public string State;
			public string Country;
			public string Email;
			public string Phone;
			/// <summary>
			/// Goes to the service, to the Settings table and, as plain text, to the LocalMachine
			/// registry.
			/// </summary>
			public string LicenseKey;
			/// <summary>
			/// Comes from RLicense.GetProductID via the read-only product ID box, so the user never
			/// types it.
			/// </summary>
			public string ProductID;
			/// <summary>
			/// Holds the typed code for offline activation; on the online path the worker replaces
			/// its own copy with the code the service returns.
			/// </summary>
			public string ActivationCode;
			/// <summary>
			/// Text of the deactivation-code box; it is sent to the service as DeactivationCode and
			/// is not written to the database or registry.
			/// </summary>
			public string SurrenderKey;
			/// <summary>
			/// True when the media combo is at index 0; it is stored in the Settings table as the
			/// string "True" or "False".
			/// </summary>
			public bool IsOnlineActivation;

			/// <summary>
			/// All but the last argument are strings taken by position, so swapping two of them
			/// compiles and silently moves data to the wrong setting.
			/// </summary>
			public LicenseData(string sContactName, string sOrganization, string sCity, string sState, string sCountry, string sEmail, string sPhone, string sLicenseKey, string sProductID, string sActivationCode, string sSurrenderKey, bool bolIsOnlineActivation){
				ContactName = sContactName;
				Organization = sOrganization;
				City = sCity;
				State = sState;
				Country = sCountry;
				Email = sEmail;
				Phone = sPhone;
				LicenseKey = sLicenseKey;
				ProductID = sProductID;
				ActivationCode = sActivationCode;
				SurrenderKey = sSurrenderKey;
				IsOnlineActivation = bolIsOnlineActivation;
			}
		}

		/// <summary>
		/// Created by the connection worker and used again by the activation worker; it stays null
		/// if the DBH constructor throws, a case that the completed handler and Form_Closed both
		/// test.
		/// </summary>
		private DBH _dbh;
		/// <summary>
		/// Starts as SystemHost and is overwritten in the connection worker with the location of
		/// the database host; any value other than Localhost or SystemHost blocks activation.
		/// </summary>
		private Topology _dbHostToplogy = Topology.SystemHost;

		/// <summary>
		/// Owns the context menu, which is constructed with it, and is disposed in Dispose.
		/// </summary>
		private IContainer components;
		private TableLayoutPanel tlpBase;
		private Panel panBottom;
		private Button cmdNext;
		private Label lblServerCaption;
		private Label lblServerName;
		private Label lblMessage;
		private PictureBox picHeader;
		private TableLayoutPanel tlpCustomerInfo;
		private Label lblCapLicenseKey;
		private Label lblCapContactName;
		private Label lblCapCity;
		private Label lblCapEmail;
		private Label lblCompLicenseKey;
		private Label lblCompContact;
		private Label lblCompEmail;
		private TextBox txtLicenseKey;
		private TextBox txtContactName;
		private TextBox txtCity;
		private TextBox txtEmail;
		private Label lblCapPhone;
		private TextBox txtPhone;
		private Label lblCapOrganization;
		private TextBox txtOrganization;
		private Label lblCapState;
		private Label lblCapCountry;
		private Label lblCompPhone;
		private ComboBox cmbState;
		private ComboBox cmbCountry;
		private Label lblCompCountry;
		private Label lblCompState;
		private Button cmdCancel;
		private Button cmdPrevious;
		/// <summary>
		/// The wizard moves between pages by setting SelectedTab, in the order tpPhase1, tpPhase2,
		/// tpPhase3.
		/// </summary>
		private TabControlExtended tabMiddle;
		private TabPage tpPhase1;
		private TabPage tpPhase2;
		private TabPage tpPhase3;
		private TableLayoutPanel tlpProductID;
		private Label lblCapActiMedia;
		private Label lblCompActivationCode;
		private TextBox txtProductID;
		private Label lblCapProdID;
		private Label lblCapActiCode;
		private TextBox txtActivationCode;
		private ComboBox cmbActivationMedia;
		private Label lblInfoActivationCode;
		/// <summary>
		/// Shared by all three workers as the wait indicator; it appears above the other controls
		/// because it is added to the form's Controls first.
		/// </summary>
		private Panel panProgress;
		private Label lblProductIDGenMsg;
		private ProgressBar progBarGenProductID;
		/// <summary>
		/// Receives the license key text as its argument and returns the product ID string as its
		/// result.
		/// </summary>
		private BackgroundWorker bgwGenProductID;
		private RDataGridView dgvResult;
		private DataGridViewImageColumn colIcon;
		private DataGridViewTextBoxColumn colValue;
		/// <summary>
		/// Takes no argument; its result is the DataTable of Settings rows.
		/// </summary>
		private BackgroundWorker bgwConnectionInit;
		/// <summary>
		/// Takes a boxed LicenseData and reports progress once, on the online path, with the
		/// received code.
		/// </summary>
		private BackgroundWorker bgwActivate;
		private ContextMenuStrip mnuCtx;
		private ToolStripMenuItem mnuCtxSaveText;
		private SaveFileDialog saveFileDialog;
		private TextBox txtDeactivationCode;
		private Label label1;
		private Label label2;
		private TextBox txtResponseCode;
		private Label lblCompResponseCode;
		private Label lblCapResponseCode;

		/// <summary>
		/// Only builds the controls; loading data waits for the Load and Shown events.
		/// </summary>
		public ActivatorForm(){
			InitializeComponent();
		}

		/// <summary>
		/// The title combines the product name, the assembly version and the linker timestamp,
		/// formatted as day-month-year hours:minutes.
		/// </summary>
		private void Form_Load(object sender, EventArgs e){
			Text = Application.ProductName + " v." + Assembly.GetExecutingAssembly().GetName().Version + " Build. " + Program.RetrieveLinkerTimestamp().ToString("dd-MM-yyyy HH:mm");
			// Reparenting onto the header image lets the transparent label backgrounds show the
			// picture instead of the form colour.
			lblMessage.Parent = picHeader;
			lblServerCaption.Parent = picHeader;
			lblServerName.Parent = picHeader;

			// The designer leaves a string as the icon column's null value. Clearing it keeps rows
			// without an icon blank.
			colIcon.DefaultCellStyle.NullValue = null;
			// A fixed-width font lets the padded labels of the review text line up in the grid.
			dgvResult.DefaultCellStyle.Font = new Font("Courier New", 11.25f);

			// The country and state defaults are set after the list is filled, and the connection
			// worker may later overwrite them from stored settings.
			PopulateIndianProvinces();
			cmbCountry.Text = "India";
			cmbState.Text = "West Bengal";

			cmbActivationMedia.SelectedIndex = 0;

			// Positions the wait panel from its parent's size at load time.
			panProgress.Location = Utility.CenterParentLocation(panProgress);
		}

		/// <summary>
		/// Runs once the form is visible, so the wait panel and any warning appear over it.
		/// </summary>
		private void Form_Shown(object sender, EventArgs e){
			// Sets the registry root that every later RegHandler call uses, including the form
			// cache and the license values, so it must come before them.
			RegHandler.AppRootKey = "Software\\" + Application.CompanyName + "\\WELMERIO\\";
			// Writing a value under LocalMachine doubles as a rights check. If it fails, the
			// wizard stays disabled and no database connection is attempted.
			if (RegHandler.SaveAppSetting("License", "LAST_ACTIVATION_REQ_DATE", DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt"), RegistryHive.LocalMachine) != REvementLogResult.Success){
				Utility.ShowWaringMsg("You must be an administrator in your operating system to perform the requested operation");
				tabMiddle.Enabled = false;
				cmdNext.Enabled = false;
				lblServerName.Text = "Authentication error";
				return;
			}

			WinAPI.SetNativeEnabled(false, this.Handle);
			if (!bgwConnectionInit.IsBusy){
				panProgress.Visible = true;
				bgwConnectionInit.RunWorkerAsync();
			}
		}

		/// <summary>
		/// The connection is closed only here, not after each worker, because the activation worker
		/// reuses the one opened at start-up.
		/// </summary>
		private void Form_Closed(object sender, FormClosedEventArgs e){
			if (_dbh != null)
				_dbh.CloseConnection();
		}

		/// <summary>
		/// Repopulates the state list from application settings. Any earlier items are removed
		/// first.
		/// </summary>
		private void PopulateIndianProvinces(){
			cmbState.Items.Clear();
			foreach (string sProvnc in Settings.Default.IndianProvinces){
				cmbState.Items.Add(sProvnc);
			}
		}

		/// <summary>
		/// Shows the code inputs only for offline activation. Online activation receives its code
		/// from the service.
		/// </summary>
		private void ActivationCodeInputDisplay(bool bolDisplay){
			lblCapActiCode.Visible = bolDisplay;
			txtActivationCode.Visible = bolDisplay;
			lblCompActivationCode.Visible = bolDisplay;
            lblCapResponseCode.Visible = bolDisplay;
            txtResponseCode.Visible = bolDisplay;
            lblCompResponseCode.Visible = bolDisplay;
			lblInfoActivationCode.Visible = bolDisplay;
		}

		/// <summary>
		/// Needs at least 5 characters, an optional leading '+', and then only digits and hyphens.
		/// For example, "+12-345" passes and "12 345" fails on the space.
		/// </summary>
		private bool BasicPhoneNoValication(){
			// Trimmed before measuring, so surrounding spaces neither count toward the length nor
			// fail the pattern.
			string sPhoneNo = txtPhone.Text.Trim();
			int nPhoneNoLen = sPhoneNo.Length;
			if (nPhoneNoLen == 0){
				Utility.ShowWaringMsg("Phone No. cannot be empty");
				return false;
			}
			// One to four characters fail here even if they fit the pattern; for example, "1234"
			// is rejected for length.
			if (nPhoneNoLen < 5){
				Utility.ShowWaringMsg("Phone No. is invalid");
				return false;
			}
			// '+' is allowed only as the first character, so "12+345" fails while "+12345" passes.
			if (!Regex.IsMatch(sPhoneNo, @"^\+?[0-9-]+$")){
				Utility.ShowWaringMsg("Phone No. pattern is invalid");
				return false;
			}
			return true;
		}

		private static bool IsEmailIDValid(String emailID){
			// Accepts a dotted domain with a 2–4 letter suffix, or a bracketed numeric address.
			return Regex.IsMatch(emailID, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
		}

		/// <summary>
		/// Every field goes in the query string through EscapeDataString. The body is read as a
		/// JSON RWebResponse, so a non-OK status becomes an error response rather than an exception
		/// here.
		/// </summary>
		private RWebResponse ActivateWELMERIO(string contactName, string organization, string city, string state, string country, string email, string phone, string licenseKey, string productID, string surrenderKey, string CPUID, string boardID, string diskSignature, string diskSL, string MAC, string OS, string requestIdentity){
			// The method path is appended after a '/', so a base URL that already ends in '/'
			// produces a double slash.
			string serviceURL = Settings.Default.ServiceURL;
			// Escaping keeps '&', '=' or spaces in user input from breaking the query; for
			// example, the phone "+12-345" is sent as "%2B12-345". The request uses the default
			// GET method.
			HttpWebRequest httpRequest = WebRequest.Create(new Uri(String.Format("{0}/ActivateWELMERIO?ContactName={1}&Organization={2}&City={3}&State={4}&Country={5}&Email={6}&Phone={7}&LicenseKey={8}&ProductID={9}&DeactivationCode={10}&CPUID={11}&BoardID={12}&DiskSignature={13}&DiskSL={14}&MAC={15}&OS={16}&RequestIdentity={17}", serviceURL, Uri.EscapeDataString(contactName), Uri.EscapeDataString(organization), Uri.EscapeDataString(city), Uri.EscapeDataString(state), Uri.EscapeDataString(country), Uri.EscapeDataString(email), Uri.EscapeDataString(phone), Uri.EscapeDataString(licenseKey), Uri.EscapeDataString(productID), Uri.EscapeDataString(surrenderKey), Uri.EscapeDataString(CPUID), Uri.EscapeDataString(boardID), Uri.EscapeDataString(diskSignature), Uri.EscapeDataString(diskSL), Uri.EscapeDataString(MAC), Uri.EscapeDataString(OS), Uri.EscapeDataString(requestIdentity)))) as HttpWebRequest;
			httpRequest.UserAgent = "Activator";
			// Statuses of 400 and above make GetResponse throw a WebException, which reaches
			// bgwActivate_RunWorkerCompleted; the check below covers other non-OK codes that still
			// return a response, such as 204.
			using (HttpWebResponse response = httpRequest.GetResponse() as HttpWebResponse){
				if (response.StatusCode != HttpStatusCode.OK){
					// Returned in place of a deserialized body, so the caller handles it through
					// the same Error and Result checks.
					return new RWebResponse(String.Format("Server error (HTTP {0}: {1}).", response.StatusCode, response.StatusDescription), true);
				}

				// The serializer maps the JSON body onto RWebResponse through its data contract; a
				// body that does not fit makes ReadObject throw.
				DataContractJsonSerializer jsonResponse = new DataContractJsonSerializer(typeof(RWebResponse));
				return jsonResponse.ReadObject(response.GetResponseStream()) as RWebResponse;
			}
		}

		/// <summary>
		/// One handler drives all three pages and picks the step from the selected tab. An
		/// exception in the synchronous part is shown as a warning and leaves the page unchanged.
		/// </summary>
		private void cmdNext_Click(object sender, EventArgs e){
			try{
				// After a successful activation the Next button is relabelled "Close". That label
				// is the only signal that the wizard is finished.
				if (cmdNext.Text == "Close"){
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
					this.Close();
					return;
				}

				if (tabMiddle.SelectedTab == tpPhase1){
					if (!Utility.SystemDateCheck()){
						Utility.ShowWaringMsg("Your system date is invalid");
						return;
					}
					// Validation stops at the first failing check and focuses that field, so the
					// user fixes one problem at a time.
					if (txtContactName.Text.Length == 0){
						txtContactName.Focus();
						Utility.ShowWaringMsg("Contact name cannot be empty");
						return;
					}
					if (cmbState.Text.Length == 0){
						cmbState.Focus();
						Utility.ShowWaringMsg("State / Province name cannot be empty");
						return;
					}
					if (cmbCountry.Text.Length == 0){
						cmbCountry.Focus();
						Utility.ShowWaringMsg("Country name cannot be empty");
						return;
					}
					if (txtEmail.Text.Length == 0){
						txtEmail.Focus();
						Utility.ShowWaringMsg("Email ID name cannot be empty");
						return;
					}
					if (!IsEmailIDValid(txtEmail.Text)){
						txtEmail.Focus();
						Utility.ShowWaringMsg("Email ID is invalid");
						return;
					}
					if (!BasicPhoneNoValication()){
						txtPhone.Focus();
						return;
					}
					// Usually sees the text after txtLicenseKey_Leave has trimmed, upper-cased and
					// grouped it, because clicking Next moves the focus off the box.
					if (!Utility.LicenseKeyTextValidation(txtLicenseKey.Text)){
						Utility.ShowWaringMsg("License key is invalid");
						txtLicenseKey.Focus();
						return;
					}

					// Details are cached in the registry before the product ID is generated. They
					// survive even if generation or activation later fails.
					SaveActivationFormCache();

					// The IsBusy guard prevents a second generation when Next is clicked again
					// while the first is still running.
					if (!bgwGenProductID.IsBusy){
						WinAPI.SetNativeEnabled(false, this.Handle);
						panProgress.Visible = true;
						// The key is passed as the argument so the worker does not read the text
						// box from its own thread.
						bgwGenProductID.RunWorkerAsync(txtLicenseKey.Text);
					}
				}
				else if (tabMiddle.SelectedTab == tpPhase2){
					// The box is read-only and is filled only when generation succeeds, so it is
					// empty here only if no product ID was produced.
					if (txtProductID.Text.Length == 0){
						txtProductID.Focus();
						Utility.ShowWaringMsg("Cannot activate product without Product ID");
						return;
					}
					
					// Index 0 is online and 1 is offline. The same index decides
					// IsOnlineActivation further down.
					if (cmbActivationMedia.SelectedIndex == 1){  // if Offline Activation is selected
						if (txtActivationCode.Text.Length == 0){
							txtActivationCode.Focus();
							Utility.ShowWaringMsg("Cannot activate product without Activation Code");
							return;
						}
						// Checking the code here catches a wrong code before the review page; the
						// worker checks it again along with its date.
						if (!RLicense.ValidateActivationCode(txtProductID.Text, txtActivationCode.Text)){
							txtActivationCode.Focus();
							Utility.ShowWaringMsg("Invalid Activation Code");
							return;
						}
                        // The response code is checked only on the offline path. It is never
                        // stored or sent.
                        if (!RLicense.ValidateResponseCode(txtProductID.Text, txtResponseCode.Text))
                        {
                            txtResponseCode.Focus();
                            Utility.ShowWaringMsg("Invalid Response Code");
                            return;
                        }
					}

					// cmdPrevious_Click puts back the "&Next" caption and the original message
					// when the user steps back.
					lblMessage.Text = "Please varify the information provided";
					cmdNext.Text = "&Activate";
					// Clearing first stops an earlier review or result from staying above the new
					// text.
					dgvResult.Rows.Clear();

					// Only the offline path adds the activation code line, because the online code
					// does not exist until the service returns it.
					StringBuilder sbReview = new StringBuilder();
					sbReview.AppendFormat("Contact Name : {0}\r\n", txtContactName.Text);
					sbReview.AppendFormat("Organization : {0}\r\n", txtOrganization.Text);
					sbReview.AppendFormat("Address/City : {0}\r\n", txtCity.Text);
					sbReview.AppendFormat("State/Provnc : {0}\r\n", cmbState.Text);
					sbReview.AppendFormat("Country      : {0}\r\n", cmbCountry.Text);
					sbReview.AppendFormat("Email ID     : {0}\r\n", txtEmail.Text);
					sbReview.AppendFormat("Phone No.    : {0}\r\n", txtPhone.Text);
					sbReview.AppendLine();
					sbReview.AppendFormat("License Key  : {0}\r\n", txtLicenseKey.Text);
					sbReview.AppendFormat("Deact. Code  : {0}\r\n", txtDeactivationCode.Text);
					sbReview.AppendFormat("Product ID   : {0}\r\n", txtProductID.Text);
					sbReview.AppendFormat("Actv. Media  : {0}\r\n", cmbActivationMedia.Text);
					if (cmbActivationMedia.SelectedIndex == 1){
						sbReview.AppendFormat("Actv. Code   : {0}\r\n", txtActivationCode.Text);
					}

					Utility.ShowToResultGrid(sbReview.ToString(), GridMsgType.Info, dgvResult);
					// Page three only shows the review; nothing is sent or saved until Next is
					// pressed again on this page.
					tabMiddle.SelectedTab = tpPhase3;
				}
				else if (tabMiddle.SelectedTab == tpPhase3){
					// Ignores repeat clicks while an activation is still running.
					if (bgwActivate.IsBusy)
						return;

					panProgress.Visible = true;
					dgvResult.Rows.Clear();
					Utility.ShowToResultGrid("Activation process started on " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt"), GridMsgType.Waring, dgvResult);
					Utility.ShowToResultGrid("Please wait...", GridMsgType.None, dgvResult);

					// A snapshot of the controls is taken here because the worker thread must not
					// read them.
					LicenseData licData = new LicenseData(txtContactName.Text, txtOrganization.Text, txtCity.Text, cmbState.Text, cmbCountry.Text, txtEmail.Text, txtPhone.Text, txtLicenseKey.Text, txtProductID.Text, txtActivationCode.Text, txtDeactivationCode.Text, cmbActivationMedia.SelectedIndex == 0);
					WinAPI.SetNativeEnabled(false, this.Handle);
					panProgress.Visible = true;
					bgwActivate.RunWorkerAsync(licData);
				}
			}
			catch (Exception ex){
				Utility.ShowWaringMsg(ex.Message);
			}
		}

		/// <summary>
		/// Writes five contact fields only; state, country and the license key are not cached, so
		/// LoadActivationFormCache restores just these five.
		/// </summary>
		private void SaveActivationFormCache(){
			RegHandler.SaveAppSetting("ActivationFormCache", "Contact", txtContactName.Text);
			RegHandler.SaveAppSetting("ActivationFormCache", "Organization", txtOrganization.Text);
			RegHandler.SaveAppSetting("ActivationFormCache", "City", txtCity.Text);
			RegHandler.SaveAppSetting("ActivationFormCache", "Email", txtEmail.Text);
			RegHandler.SaveAppSetting("ActivationFormCache", "Phone", txtPhone.Text);
		}

		/// <summary>
		/// Each read falls back to an empty string, so on a first run the boxes stay blank. It is
		/// called only when the Settings table has fewer than three rows.
		/// </summary>
		private void LoadActivationFormCache(){
			txtContactName.Text = RegHandler.GetAppSetting("ActivationFormCache", "Contact", "").ToString();
			txtOrganization.Text = RegHandler.GetAppSetting("ActivationFormCache", "Organization", "").ToString();
			txtCity.Text = RegHandler.GetAppSetting("ActivationFormCache", "City", "").ToString();
			txtEmail.Text = RegHandler.GetAppSetting("ActivationFormCache", "Email", "").ToString();
			txtPhone.Text = RegHandler.GetAppSetting("ActivationFormCache", "Phone", "").ToString();
		}

		/// <summary>
		/// Stepping back from page two or three resets the header message and the Next caption. The
		/// button starts disabled and is enabled only once a product ID has been generated.
		/// </summary>
		private void cmdPrevious_Click(object sender, EventArgs e){
			// After success this button is relabelled "&Save" and reuses the context-menu save
			// handler.
			if (cmdPrevious.Text == "&Save"){
				mnuCtxSaveText.PerformClick();
				return;
			}

			lblMessage.Text = "Please provide the following information carefully";
			cmdNext.Text = "&Next";

			if (tabMiddle.SelectedTab == tpPhase3)
				tabMiddle.SelectedTab = tpPhase2;
			else if (tabMiddle.SelectedTab == tpPhase2)
				tabMiddle.SelectedTab = tpPhase1;
		}

		/// <summary>
		/// The button is also the form's CancelButton, so Esc closes the wizard the same way.
		/// </summary>
		private void cmdCancel_Click(object sender, EventArgs e){
			this.Close();
		}

		/// <summary>
		/// This also runs when Form_Load sets the index to 0, which hides the offline inputs at
		/// start.
		/// </summary>
		private void cmbActivationMedia_SelectedIndexChanged(object sender, EventArgs e){
			ActivationCodeInputDisplay(cmbActivationMedia.SelectedIndex == 1);
		}

		/// <summary>
		/// Wired to the KeyDown of every input. Enter moves the focus to the next tab stop without
		/// wrapping past the last one, and SuppressKeyPress discards the key so the box does not
		/// handle Enter itself.
		/// </summary>
		private void AnyControlMoveFocusNext(object sender, KeyEventArgs e){
			if (e.KeyCode == Keys.Return){
				e.SuppressKeyPress = true;
				SelectNextControl(ActiveControl, true, true, true, false);
			}
		}

		/// <summary>
		/// Shared Leave handler for the plain text boxes and both combos; each of them is a
		/// Control, so the cast always succeeds for the senders it is wired to.
		/// </summary>
		private void TextTrimOnLeave(object sender, EventArgs e){
			Control c = sender as Control;
			c.Text = c.Text.Trim();
		}

		private void txtLicenseKey_Leave(object sender, EventArgs e){
			string sLicenseKey = txtLicenseKey.Text.Trim().ToUpper();
			// A key that is shorter than 25 characters or already hyphenated is only trimmed and
			// upper-cased.
			if (sLicenseKey.Length < 25 || sLicenseKey.Contains("-")){
				txtLicenseKey.Text = sLicenseKey;
				return;
			}

			// Splits the key into five 5-character groups plus the remainder. For example, 30
			// characters "AAAAABBBBBCCCCCDDDDDEEEEEFFFFF" become
			// "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-FFFFF", which is 35 characters and matches the box's
			// MaxLength. Exactly 25 characters leaves an empty group after a trailing hyphen.
			sLicenseKey = string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
				sLicenseKey.Substring(0, 5), sLicenseKey.Substring(5, 5), sLicenseKey.Substring(10, 5),
				sLicenseKey.Substring(15, 5), sLicenseKey.Substring(20, 5), sLicenseKey.Substring(25));
			txtLicenseKey.Text = sLicenseKey;
		}

		/// <summary>
		/// This follows the license key rule: fewer than 25 characters, or a code that already has
		/// hyphens, is only trimmed and upper-cased. For example, the 25 characters
		/// "AAAAABBBBBCCCCCDDDDDEEEEE" become "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE".
		/// </summary>
		private void txtDeactivationCode_Leave(object sender, EventArgs e){
			string sSurrenderKey = txtDeactivationCode.Text.Trim().ToUpper();
			if (sSurrenderKey.Length < 25 || sSurrenderKey.Contains("-")){
				txtDeactivationCode.Text = sSurrenderKey;
				return;
			}

			// Uses four 5-character groups plus the remainder, one group fewer than the license
			// key.
			sSurrenderKey = string.Format("{0}-{1}-{2}-{3}-{4}",
				sSurrenderKey.Substring(0, 5), sSurrenderKey.Substring(5, 5), sSurrenderKey.Substring(10, 5),
				sSurrenderKey.Substring(15, 5), sSurrenderKey.Substring(20));
			txtDeactivationCode.Text = sSurrenderKey;
		}

		private void dgvResult_SelectionChanged(object sender, EventArgs e){
			// Selection is cleared on every change, so result rows never show highlighted.
			dgvResult.ClearSelection();
		}

		/// <summary>
		/// Also reached from cmdPrevious after success through PerformClick. An empty grid returns
		/// before the dialog opens.
		/// </summary>
		private void mnuCtxSaveText_Click(object sender, EventArgs e){
			if (dgvResult.Rows.Count == 0)
				return;

			StringBuilder sbResult = new StringBuilder();
			for (int r = 0; r < dgvResult.RowCount; r++){
				// Column 1 holds the message text and column 0 only the icon.
				sbResult.AppendLine(dgvResult[1, r].Value.ToString());
			}

			if (sbResult.Length == 0)
				return;

			// The dialog opens on the desktop and proposes the file name set in the designer, with
			// a .txt default extension.
			saveFileDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
			if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			string sFile = saveFileDialog.FileName;
			try{
				// WriteAllText replaces an existing file; the dialog's default overwrite prompt
				// asks the user first.
				File.WriteAllText(sFile, sbResult.ToString());
			}
			catch (Exception ex){
				Utility.ShowWaringMsg(ex.Message);
			}
		}

		#region Backgound Task: Connecting to..
		/// <summary>
		/// Runs off the UI thread. The settings table it returns is applied in the completed
		/// handler.
		/// </summary>
		private void bgwConnectionInit_DoWork(object sender, DoWorkEventArgs e){
			// Creating DBH on the worker thread keeps a slow connection from freezing the form. If
			// it throws, _dbh stays null and the completed handler shows "Unknown".
			_dbh = new DBH("Activation Form", true);
			var sHostName = _dbh.Host;
			// Cuts the host at the first ',', ':', '\' or '/', dropping a port, instance or path. For
			// example, "DBSRV\SQLEXPRESS" becomes "DBSRV" and "127.0.0.1,1433" becomes "127.0.0.1".
			// A separator at position 0 is left in place because the test is > 0.
			int nSS2K = sHostName.IndexOf(',');
			if (nSS2K > 0) sHostName = sHostName.Substring(0, nSS2K);
			nSS2K = sHostName.IndexOf(':');
			if (nSS2K > 0) sHostName = sHostName.Substring(0, nSS2K);
			nSS2K = sHostName.IndexOf('\\');
			if (nSS2K > 0) sHostName = sHostName.Substring(0, nSS2K);
			nSS2K = sHostName.IndexOf('/');
			if (nSS2K > 0) sHostName = sHostName.Substring(0, nSS2K);
			// RLicense.GetHostLocation classifies the bare name. The result is shown next to the
			// host and decides in the completed handler whether activation is allowed.
			_dbHostToplogy = RLicense.GetHostLocation(sHostName);
			// Reads every key/value pair in key order; the completed handler reads vValue by
			// column index 1.
			DataTable dt = _dbh.GetInitedDataTableObject("SELECT vKey, vValue FROM Settings ORDER BY vKey", true);
			e.Result = dt;
		}

		private void bgwConnectionInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
			WinAPI.SetNativeEnabled(true, this.Handle);
			panProgress.Visible = false;
			if (e.Error != null){
				var eMessage = new StringBuilder(e.Error.Message);
				if (e.Error.InnerException != null){
					eMessage.AppendLine();
					eMessage.AppendLine(e.Error.InnerException.Message);
				}
				Program.Logger.LogEvent(eMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
				// Shows the host with "(Invalid)" when a connection object exists but setup
				// failed, and "Unknown" when there is none or its host is empty.
				lblServerName.Text = _dbh == null || String.IsNullOrEmpty(_dbh.Host) ? "Unknown" : _dbh.Host + " (Invalid)";
				// Disables Next and the customer fields but not the whole form, so the user can
				// still cancel.
				cmdNext.Enabled = false;
				tlpCustomerInfo.Enabled = false;
				Utility.ShowWaringMsg(e.Error.Message);
				return;
			}
			lblServerName.Text = String.Format("{0} [{1}]",  _dbh.Host, _dbHostToplogy.ToString());
			// Only a local or system host may activate. Other hosts disable input, but the form
			// stays open.
			if (_dbHostToplogy != Topology.Localhost && _dbHostToplogy != Topology.SystemHost){
				Utility.ShowWaringMsg("Activation is only allowed in localhost connection\r\n\r\nPlease ensure that you are activating the software in database server computer");
				cmdNext.Enabled = false;
				tlpCustomerInfo.Enabled = false;
			}
			this.ActiveControl = txtContactName;

			var dt = e.Result as DataTable;
			// Fewer than three settings rows is treated as a database without stored details. The
			// fields are then filled from the registry cache instead.
			if (dt.Rows.Count < 3){
				LoadActivationFormCache();
				return;
			}

			// A missing key leaves the box's current text, such as the state and country defaults
			// from Form_Load. Only the contact fields and the license key are restored; the
			// product ID and activation code are always produced again.
			DataRow[] drSelected = dt.Select("vKey='CONTACT_NAME'");
			if (drSelected.Length > 0) txtContactName.Text = drSelected[0][1].ToString().Trim();
			drSelected = dt.Select("vKey='ORGANIZATION'");
			if (drSelected.Length > 0) txtOrganization.Text = drSelected[0][1].ToString().Trim();
			drSelected = dt.Select("vKey='CITY'");
			if (drSelected.Length > 0) txtCity.Text = drSelected[0][1].ToString().Trim();
			drSelected = dt.Select("vKey='STATE'");
			if (drSelected.Length > 0) cmbState.Text = drSelected[0][1].ToString().Trim();
			drSelected = dt.Select("vKey='COUNTRY'");
			if (drSelected.Length > 0) cmbCountry.Text = drSelected[0][1].ToString().Trim();
			drSelected = dt.Select("vKey='EMAIL'");
			if (drSelected.Length > 0) txtEmail.Text = drSelected[0][1].ToString().Trim();
			drSelected = dt.Select("vKey='PHONE'");
			if (drSelected.Length > 0) txtPhone.Text = drSelected[0][1].ToString().Trim();
			drSelected = dt.Select("vKey='LICENSE_KEY'");
			if (drSelected.Length > 0) txtLicenseKey.Text = drSelected[0][1].ToString().Trim();
		}
		#endregion

		#region Background Task: Generating ProductID
		/// <summary>
		/// An exception thrown by RLicense.GetProductID reaches the completed handler as e.Error
		/// instead of crashing the worker.
		/// </summary>
		private void bgwGenProductID_DoWork(object sender, DoWorkEventArgs e){
			string sProductID = RLicense.GetProductID(e.Argument.ToString());
			e.Result = sProductID;
		}

		private void bgwGenProductID_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
			WinAPI.SetNativeEnabled(true, this.Handle);
			panProgress.Visible = false;
			// Logs the message plus one level of inner exception, then puts the focus back on the
			// license key, which is the only input to generation.
			if (e.Error != null){
				var eMessage = new StringBuilder(e.Error.Message);
				if (e.Error.InnerException != null){
					eMessage.AppendLine();
					eMessage.AppendLine(e.Error.InnerException.Message);
				}
				Program.Logger.LogEvent(eMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
				Utility.ShowWaringMsg(e.Error.Message);
				txtLicenseKey.Focus();
				return;
			}
			string prodID = e.Result.ToString();
			// An empty ID is treated as a failure without an exception. The wizard stays on the
			// first page.
			if (prodID.Length == 0){
				Utility.ShowWaringMsg("Failed to generate Product ID\r\n\r\nYou may try again or contact support");
				return;
			}

			// Filling the ID box and moving to page two is also the point where Previous is first
			// enabled.
			txtProductID.Text = prodID;
			tabMiddle.SelectedTab = tpPhase2;
			cmdPrevious.Enabled = true;
		}
		#endregion

		#region Background Task: Activate
		/// <summary>
		/// Each hardware lookup swallows its own failure and leaves an empty string. That value is
		/// then sent to the service and stored like any other.
		/// </summary>
		private void bgwActivate_DoWork(object sender, DoWorkEventArgs e){
			LicenseData licData = (LicenseData)e.Argument;

			// Hardware identifiers are gathered before the two paths split, so both online and
			// offline activations store them; only the online path also sends them to the service.
			string cpuID = "";
			try{
				cpuID = SystemInfo.GetProcessorID();
			} catch { }
			string boardID = "";
			try{
				boardID = SystemInfo.GetBaseBoardID(); 
			} catch { }
			string diskSignature = "";
			try{
				diskSignature = SystemInfo.GetDiskSignature();
			} catch { }
			string MAC = "";
			try{
				MAC = SystemInfo.GetMACAddress();
			} catch { }
			string diskSL = "";
			try{
				diskSL = SystemInfo.GetDiskSerialNo(); 
			} catch { }
			string OS = "";
			try{
				OS = SystemInfo.GetOperatingSystemIdentity();
			} catch { }
			string hostName = ""; 
			try{
				// Trimmed and upper-cased so that the encryption key used for the registry values
				// does not depend on letter case or stray spaces.
				hostName = Environment.MachineName.Trim().ToUpper();
			}
			catch{
				hostName = "";
			}

			
			if (licData.IsOnlineActivation){
				string activationCode = "";

				// The request identity comes from Program and is sent with the call unchanged.
				string sRequestIdentity = Program.GetRequestIdentity();
				// Blocks this worker thread until the service replies; network failures surface as
				// exceptions in bgwActivate_RunWorkerCompleted.
				RWebResponse wr = ActivateWELMERIO(licData.ContactName, licData.Organization, licData.City, licData.State, licData.Country, licData.Email, licData.Phone, licData.LicenseKey, licData.ProductID, licData.SurrenderKey, cpuID, boardID, diskSignature, diskSL, MAC, OS, sRequestIdentity);
				// A service error aborts with the server's message. RunWorkerCompleted then
				// reports it.
				if (wr.Error)
					throw new Exception(wr.Result);
				activationCode = wr.Result;

				// If the returned text does not validate, the text itself becomes the error
				// message shown to the user.
				if (!RLicense.ValidateActivationCode(licData.ProductID, activationCode)){
					throw new Exception(activationCode);
				}

				// ReportProgress hands the text to the UI thread, so the code appears in the
				// result grid before the database writes start.
				bgwActivate.ReportProgress(0, "Activation code recived: " + activationCode + "\r\nYou may keep it for offline activation if needed later");
				licData.ActivationCode = activationCode;
			}
			else{
				// The offline code is checked twice: again here against the product ID, then below
				// for its date.
				if (!RLicense.ValidateActivationCode(licData.ProductID, licData.ActivationCode)){
					throw new Exception("Invalid activation code");
				}

				// The offline code also carries a date check. The first six characters are
				// reversed, then digits 1–4 are raised by 5 and 6–9 lowered by 5, while 0, 5 and
				// non-digits stay the same. For example, "123450" reverses to "054321" and maps to
				// "059876". The result must equal today's UTC date as yyMMdd, so a code is
				// accepted only on the UTC day it encodes.
				char[] bActCode = licData.ActivationCode.Substring(0, 6).ToArray();
				char[] bActCodeR = Enumerable.Reverse(bActCode).ToArray();
				for (int i = 0; i < bActCodeR.Length; i++){
					if (bActCodeR[i] >= '1' && bActCodeR[i] <= '4'){
						bActCode[i] = (char)(bActCodeR[i] + 5);
					}
					else if (bActCodeR[i] >= '6' && bActCodeR[i] <= '9'){
						bActCode[i] = (char)(bActCodeR[i] - 5);
					}
					else
						bActCode[i] = bActCodeR[i];
				}

				// Because UtcNow is used, the accepted day can differ from the local calendar; for
				// example, 01:00 local time at UTC+5:30 still falls on the previous UTC day.
				if (DateTime.UtcNow.ToString("yyMMdd") != new string(bActCode)){
					throw new Exception("Invalid or expired activation code");
				}
			}

			// All settings rows are written in one transaction, so a failure part-way through
			// rolls back every row.
			SqlTransaction tr = null;
			try{
				// Reuses the connection opened by the connection worker; BeginTransaction needs it
				// to be open.
				SqlConnection myConnection = _dbh.GetConnection();
				SqlCommand myCommand = myConnection.CreateCommand();
				tr = myConnection.BeginTransaction();
				myCommand.Connection = myConnection;
				myCommand.Transaction = tr;
				// One command is reused for every row. Only the two parameter values change
				// between executions.
				myCommand.CommandText = "SaveSetting";
				myCommand.CommandType = CommandType.StoredProcedure;
				// The declared sizes allow keys of up to 100 characters and values of up to 255,
				// which matches the City box's MaxLength of 255.
				myCommand.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 100);
				myCommand.Parameters.Add("@i_vSettingValue", SqlDbType.NVarChar, 255);

				myCommand.Parameters["@i_vSettingKey"].Value = "CONTACT_NAME";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.ContactName;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "ORGANIZATION";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.Organization;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "CITY";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.City;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "STATE";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.State;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "COUNTRY";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.Country;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "EMAIL";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.Email;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "PHONE";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.Phone;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "LICENSE_KEY";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.LicenseKey;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "PRODUCT_ID";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.ProductID;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "ACTIVATION_CODE";
				myCommand.Parameters["@i_vSettingValue"].Value = licData.ActivationCode;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "IS_ONLINE_ACTIVATION";
				// bool.ToString stores "True" or "False".
				myCommand.Parameters["@i_vSettingValue"].Value = licData.IsOnlineActivation.ToString();
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "CPU_ID";
				myCommand.Parameters["@i_vSettingValue"].Value = cpuID;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "BOARD_ID";
				myCommand.Parameters["@i_vSettingValue"].Value = boardID;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "DISK_SIGNATURE";
				myCommand.Parameters["@i_vSettingValue"].Value = diskSignature;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "DISK_SL";
				myCommand.Parameters["@i_vSettingValue"].Value = diskSL;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "MAC";
				myCommand.Parameters["@i_vSettingValue"].Value = MAC;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "OS";
				myCommand.Parameters["@i_vSettingValue"].Value = OS;
				myCommand.ExecuteNonQuery();

				myCommand.Parameters["@i_vSettingKey"].Value = "HOST_NAME";
				myCommand.Parameters["@i_vSettingValue"].Value = hostName;
				myCommand.ExecuteNonQuery();

				// Commits all eighteen SaveSetting calls at once. The disk signature, disk serial
				// and OS go only to the database, while the CPU, board and MAC identifiers are
				// also kept in the registry below.
				tr.Commit();

				// Registry values are written only after the database commit. Encrypted values are
				// keyed by the upper-cased machine name, which ties them to that name.
				RegHandler.SaveAppSetting("License", "LICENSE_KEY", licData.LicenseKey, RegistryHive.LocalMachine);
				// The license key above is stored as plain text, the activation code and three
				// hardware IDs are encrypted with the host name as key, and the license date uses
				// local time.
				string validationKey = REncDec2011.EncryptStringAES(licData.ActivationCode, hostName);
				RegHandler.SaveAppSetting("License", "VALIDATION_KEY", validationKey, RegistryHive.LocalMachine);
				RegHandler.SaveAppSetting("License", "LICENSE_DATE", DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt"), RegistryHive.LocalMachine);
				validationKey = REncDec2011.EncryptStringAES(cpuID, hostName);
				RegHandler.SaveAppSetting("License", "ID1", validationKey, RegistryHive.LocalMachine);
				validationKey = REncDec2011.EncryptStringAES(boardID, hostName);
				RegHandler.SaveAppSetting("License", "ID2", validationKey, RegistryHive.LocalMachine);
				validationKey = REncDec2011.EncryptStringAES(MAC, hostName);
				RegHandler.SaveAppSetting("License", "ID3", validationKey, RegistryHive.LocalMachine);
				// The transaction is cleared only after the registry writes. If one of them
				// throws, Rollback is attempted on a committed transaction, and the empty catch
				// absorbs that so the original exception still reaches RunWorkerCompleted.
				tr = null;
			}
			finally{
				if (tr != null)
				try{
					tr.Rollback();
				}
				catch{
				}
			}
		}

		private void bgwActivate_ProgressChanged(object sender, ProgressChangedEventArgs e){
			// This runs on the UI thread, so it can write to the grid directly.
			Utility.ShowToResultGrid(e.UserState.ToString(), GridMsgType.None, dgvResult);
		}

		/// <summary>
		/// On error the wizard stays on page three with Next still captioned "&amp;Activate", so
		/// pressing it again retries the whole activation.
		/// </summary>
		private void bgwActivate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
			WinAPI.SetNativeEnabled(true, this.Handle);
			panProgress.Visible = false;
			if (e.Error != null){
				var eMessage = new StringBuilder(e.Error.Message);
				if (e.Error.InnerException != null){
					eMessage.AppendLine();
					eMessage.AppendLine(e.Error.InnerException.Message);
				}
				Program.Logger.LogEvent(eMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
				Utility.ShowToResultGrid("Operation over with error on " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt"), GridMsgType.Waring, dgvResult);
				Utility.ShowWaringMsg(e.Error.Message);
				return;
			}
			// After success, Cancel disappears and the other two buttons take new roles: Previous
			// saves the grid text and Next closes with DialogResult.OK, because the click handlers
			// test these captions.
			Utility.ShowToResultGrid("Application License successfully on " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt"), GridMsgType.Info, dgvResult);
			cmdCancel.Visible = false;
			cmdPrevious.Text = "&Save";
			cmdNext.Text = "Close";
			// Exit code 0 is set only on success.
			Environment.ExitCode = 0;
		}
		#endregion

		/// <summary>
		/// Disposing the components container also disposes the context menu; the base Form
		/// disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing){
			if (disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out every control and wires all event handlers, including the three
		/// workers, of which only bgwActivate reports progress. It must run before any handler
		/// touches a control, and the constructor calls it first.
		/// </summary>
		private void InitializeComponent(){
			components = new Container();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivatorForm));
			tlpBase = new TableLayoutPanel();
			panBottom = new Panel();
			cmdCancel = new Button();
			cmdPrevious = new Button();
			cmdNext = new Button();
			tabMiddle = new TabControlExtended();
			tpPhase1 = new TabPage();
			tlpCustomerInfo = new TableLayoutPanel();
			txtDeactivationCode = new TextBox();
			label1 = new Label();
			lblCompCountry = new Label();
			lblCompState = new Label();
			lblCapOrganization = new Label();
			txtOrganization = new TextBox();
			lblCapLicenseKey = new Label();
			lblCapContactName = new Label();
			lblCapCity = new Label();
			lblCapEmail = new Label();
			lblCompLicenseKey = new Label();
			lblCompContact = new Label();
			lblCompEmail = new Label();
			txtLicenseKey = new TextBox();
			txtContactName = new TextBox();
			txtCity = new TextBox();
			txtEmail = new TextBox();
			lblCapPhone = new Label();
			txtPhone = new TextBox();
			lblCompPhone = new Label();
			lblCapState = new Label();
			lblCapCountry = new Label();
			cmbState = new ComboBox();
			cmbCountry = new ComboBox();
			label2 = new Label();
			tpPhase2 = new TabPage();
			tlpProductID = new TableLayoutPanel();
			txtResponseCode = new TextBox();
			lblCompResponseCode = new Label();
			lblCapResponseCode = new Label();
			lblCapActiMedia = new Label();
			lblCompActivationCode = new Label();
			txtProductID = new TextBox();
			lblCapProdID = new Label();
			lblCapActiCode = new Label();
			txtActivationCode = new TextBox();
			cmbActivationMedia = new ComboBox();
			lblInfoActivationCode = new Label();
			tpPhase3 = new TabPage();
			dgvResult = new RDataGridView();
			colIcon = new DataGridViewImageColumn();
			colValue = new DataGridViewTextBoxColumn();
			mnuCtx = new ContextMenuStrip(components);
			mnuCtxSaveText = new ToolStripMenuItem();
			panProgress = new Panel();
			lblProductIDGenMsg = new Label();
			progBarGenProductID = new ProgressBar();
			lblServerCaption = new Label();
			lblServerName = new Label();
			lblMessage = new Label();
			bgwGenProductID = new BackgroundWorker();
			picHeader = new PictureBox();
			bgwConnectionInit = new BackgroundWorker();
			bgwActivate = new BackgroundWorker();
			saveFileDialog = new SaveFileDialog();
			tlpBase.SuspendLayout();
			panBottom.SuspendLayout();
			tabMiddle.SuspendLayout();
			tpPhase1.SuspendLayout();
			tlpCustomerInfo.SuspendLayout();
			tpPhase2.SuspendLayout();
			tlpProductID.SuspendLayout();
			tpPhase3.SuspendLayout();
			((ISupportInitialize)dgvResult).BeginInit();
			mnuCtx.SuspendLayout();
			panProgress.SuspendLayout();
			((ISupportInitialize)picHeader).BeginInit();
			this.SuspendLayout();
			// tlpBase
			tlpBase.AutoSize = true;
			tlpBase.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlpBase.ColumnCount = 1;
			tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlpBase.Controls.Add(panBottom, 0, 1);
			tlpBase.Controls.Add(tabMiddle, 0, 0);
			tlpBase.Dock = DockStyle.Fill;
			tlpBase.Location = new Point(0, 44);
			tlpBase.Margin = new Padding(4);
			tlpBase.Name = "tlpBase";
			tlpBase.RowCount = 2;
			tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 36f));
			tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tlpBase.Size = new Size(690, 403);
			tlpBase.TabIndex = 0;
			// panBottom
			panBottom.BackColor = Color.Silver;
			panBottom.Controls.Add(cmdCancel);
			panBottom.Controls.Add(cmdPrevious);
			panBottom.Controls.Add(cmdNext);
			panBottom.Dock = DockStyle.Fill;
			panBottom.Location = new Point(0, 367);
			panBottom.Margin = new Padding(0);
			panBottom.Name = "panBottom";
			panBottom.Size = new Size(690, 36);
			panBottom.TabIndex = 1;
			// cmdCancel
			cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cmdCancel.Location = new Point(7, 5);
			cmdCancel.Margin = new Padding(4);
			cmdCancel.Name = "cmdCancel";
			cmdCancel.Size = new Size(75, 26);
			cmdCancel.TabIndex = 2;
			cmdCancel.Text = "Cancel";
			cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
			cmdCancel.UseVisualStyleBackColor = true;
			cmdCancel.Click += new EventHandler(cmdCancel_Click);
			// cmdPrevious
			cmdPrevious.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmdPrevious.Enabled = false;
			cmdPrevious.Location = new Point(525, 5);
			cmdPrevious.Margin = new Padding(4);
			cmdPrevious.Name = "cmdPrevious";
			cmdPrevious.Size = new Size(75, 26);
			cmdPrevious.TabIndex = 1;
			cmdPrevious.Text = "&Previous";
			cmdPrevious.TextImageRelation = TextImageRelation.ImageBeforeText;
			cmdPrevious.UseVisualStyleBackColor = true;
			cmdPrevious.Click += new EventHandler(cmdPrevious_Click);
			// cmdNext
			cmdNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmdNext.Location = new Point(605, 5);
			cmdNext.Margin = new Padding(4);
			cmdNext.Name = "cmdNext";
			cmdNext.Size = new Size(75, 26);
			cmdNext.TabIndex = 0;
			cmdNext.Text = "&Next";
			cmdNext.TextImageRelation = TextImageRelation.ImageBeforeText;
			cmdNext.UseVisualStyleBackColor = true;
			cmdNext.Click += new EventHandler(cmdNext_Click);
			// tabMiddle
			tabMiddle.Controls.Add(tpPhase1);
			tabMiddle.Controls.Add(tpPhase2);
			tabMiddle.Controls.Add(tpPhase3);
			tabMiddle.Dock = DockStyle.Fill;
			tabMiddle.Location = new Point(3, 3);
			tabMiddle.Name = "tabMiddle";
			tabMiddle.SelectedIndex = 0;
			tabMiddle.Size = new Size(684, 361);
			tabMiddle.TabIndex = 0;
			// tpPhase1
			tpPhase1.Controls.Add(tlpCustomerInfo);
			tpPhase1.Location = new Point(4, 25);
			tpPhase1.Name = "tpPhase1";
			tpPhase1.Padding = new Padding(3);
			tpPhase1.Size = new Size(676, 332);
			tpPhase1.TabIndex = 0;
			// tlpCustomerInfo
			tlpCustomerInfo.AutoSize = true;
			tlpCustomerInfo.ColumnCount = 3;
			tlpCustomerInfo.ColumnStyles.Add(new ColumnStyle());
			tlpCustomerInfo.ColumnStyles.Add(new ColumnStyle());
			tlpCustomerInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlpCustomerInfo.Controls.Add(txtDeactivationCode, 1, 8);
			tlpCustomerInfo.Controls.Add(label1, 0, 8);
			tlpCustomerInfo.Controls.Add(lblCompCountry, 2, 4);
			tlpCustomerInfo.Controls.Add(lblCompState, 2, 3);
			tlpCustomerInfo.Controls.Add(lblCapOrganization, 0, 1);
			tlpCustomerInfo.Controls.Add(txtOrganization, 1, 1);
			tlpCustomerInfo.Controls.Add(lblCapLicenseKey, 0, 7);
			tlpCustomerInfo.Controls.Add(lblCapContactName, 0, 0);
			tlpCustomerInfo.Controls.Add(lblCapCity, 0, 2);
			tlpCustomerInfo.Controls.Add(lblCapEmail, 0, 5);
			tlpCustomerInfo.Controls.Add(lblCompLicenseKey, 2, 7);
			tlpCustomerInfo.Controls.Add(lblCompContact, 2, 0);
			tlpCustomerInfo.Controls.Add(lblCompEmail, 2, 5);
			tlpCustomerInfo.Controls.Add(txtLicenseKey, 1, 7);
			tlpCustomerInfo.Controls.Add(txtContactName, 1, 0);
			tlpCustomerInfo.Controls.Add(txtCity, 1, 2);
			tlpCustomerInfo.Controls.Add(txtEmail, 1, 5);
			tlpCustomerInfo.Controls.Add(lblCapPhone, 0, 6);
			tlpCustomerInfo.Controls.Add(txtPhone, 1, 6);
			tlpCustomerInfo.Controls.Add(lblCompPhone, 2, 6);
			tlpCustomerInfo.Controls.Add(lblCapState, 0, 3);
			tlpCustomerInfo.Controls.Add(lblCapCountry, 0, 4);
			tlpCustomerInfo.Controls.Add(cmbState, 1, 3);
			tlpCustomerInfo.Controls.Add(cmbCountry, 1, 4);
			tlpCustomerInfo.Controls.Add(label2, 1, 9);
			tlpCustomerInfo.Dock = DockStyle.Fill;
			tlpCustomerInfo.Location = new Point(3, 3);
			tlpCustomerInfo.Margin = new Padding(4);
			tlpCustomerInfo.Name = "tlpCustomerInfo";
			tlpCustomerInfo.RowCount = 10;
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.RowStyles.Add(new RowStyle());
			tlpCustomerInfo.Size = new Size(670, 326);
			tlpCustomerInfo.TabIndex = 0;
			// txtDeactivationCode
			txtDeactivationCode.Dock = DockStyle.Fill;
			txtDeactivationCode.Location = new Point(131, 256);
			txtDeactivationCode.Margin = new Padding(4, 10, 4, 4);
			txtDeactivationCode.MaxLength = 60;
			txtDeactivationCode.Name = "txtDeactivationCode";
			txtDeactivationCode.Size = new Size(405, 22);
			txtDeactivationCode.TabIndex = 23;
			txtDeactivationCode.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			txtDeactivationCode.Leave += new EventHandler(txtDeactivationCode_Leave);
			// label1
			label1.AutoSize = true;
			label1.Dock = DockStyle.Fill;
			label1.Location = new Point(4, 250);
			label1.Margin = new Padding(4, 4, 4, 0);
			label1.Name = "label1";
			label1.Size = new Size(119, 32);
			label1.TabIndex = 22;
			label1.Text = "Deactivation Code";
			label1.TextAlign = ContentAlignment.MiddleLeft;
			// lblCompCountry
			lblCompCountry.AutoSize = true;
			lblCompCountry.Dock = DockStyle.Fill;
			lblCompCountry.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCompCountry.ForeColor = Color.Red;
			lblCompCountry.Location = new Point(544, 120);
			lblCompCountry.Margin = new Padding(4, 0, 4, 0);
			lblCompCountry.Name = "lblCompCountry";
			lblCompCountry.Size = new Size(122, 30);
			lblCompCountry.TabIndex = 12;
			lblCompCountry.Text = "*";
			lblCompCountry.TextAlign = ContentAlignment.MiddleLeft;
			// lblCompState
			lblCompState.AutoSize = true;
			lblCompState.Dock = DockStyle.Fill;
			lblCompState.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCompState.ForeColor = Color.Red;
			lblCompState.Location = new Point(544, 90);
			lblCompState.Margin = new Padding(4, 0, 4, 0);
			lblCompState.Name = "lblCompState";
			lblCompState.Size = new Size(122, 30);
			lblCompState.TabIndex = 9;
			lblCompState.Text = "*";
			lblCompState.TextAlign = ContentAlignment.MiddleLeft;
			// lblCapOrganization
			lblCapOrganization.AutoSize = true;
			lblCapOrganization.Dock = DockStyle.Fill;
			lblCapOrganization.Location = new Point(4, 30);
			lblCapOrganization.Margin = new Padding(4, 0, 4, 0);
			lblCapOrganization.Name = "lblCapOrganization";
			lblCapOrganization.Size = new Size(119, 30);
			lblCapOrganization.TabIndex = 3;
			lblCapOrganization.Text = "Organization";
			lblCapOrganization.TextAlign = ContentAlignment.MiddleLeft;
			// txtOrganization
			txtOrganization.Dock = DockStyle.Fill;
			txtOrganization.Location = new Point(131, 34);
			txtOrganization.Margin = new Padding(4);
			txtOrganization.MaxLength = 60;
			txtOrganization.Name = "txtOrganization";
			txtOrganization.Size = new Size(405, 22);
			txtOrganization.TabIndex = 4;
			txtOrganization.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			txtOrganization.Leave += new EventHandler(TextTrimOnLeave);
			// lblCapLicenseKey
			lblCapLicenseKey.AutoSize = true;
			lblCapLicenseKey.Dock = DockStyle.Fill;
			lblCapLicenseKey.Location = new Point(4, 214);
			lblCapLicenseKey.Margin = new Padding(4, 4, 4, 0);
			lblCapLicenseKey.Name = "lblCapLicenseKey";
			lblCapLicenseKey.Size = new Size(119, 32);
			lblCapLicenseKey.TabIndex = 19;
			lblCapLicenseKey.Text = "License Key";
			lblCapLicenseKey.TextAlign = ContentAlignment.MiddleLeft;
			// lblCapContactName
			lblCapContactName.AutoSize = true;
			lblCapContactName.Dock = DockStyle.Fill;
			lblCapContactName.Location = new Point(4, 0);
			lblCapContactName.Margin = new Padding(4, 0, 4, 0);
			lblCapContactName.Name = "lblCapContactName";
			lblCapContactName.Size = new Size(119, 30);
			lblCapContactName.TabIndex = 0;
			lblCapContactName.Text = "Contact Name";
			lblCapContactName.TextAlign = ContentAlignment.MiddleLeft;
			// lblCapCity
			lblCapCity.AutoSize = true;
			lblCapCity.Dock = DockStyle.Fill;
			lblCapCity.Location = new Point(4, 60);
			lblCapCity.Margin = new Padding(4, 0, 4, 0);
			lblCapCity.Name = "lblCapCity";
			lblCapCity.Size = new Size(119, 30);
			lblCapCity.TabIndex = 5;
			lblCapCity.Text = "Address / City";
			lblCapCity.TextAlign = ContentAlignment.MiddleLeft;
			// lblCapEmail
			lblCapEmail.AutoSize = true;
			lblCapEmail.Dock = DockStyle.Fill;
			lblCapEmail.Location = new Point(4, 150);
			lblCapEmail.Margin = new Padding(4, 0, 4, 0);
			lblCapEmail.Name = "lblCapEmail";
			lblCapEmail.Size = new Size(119, 30);
			lblCapEmail.TabIndex = 13;
			lblCapEmail.Text = "Email ID";
			lblCapEmail.TextAlign = ContentAlignment.MiddleLeft;
			// lblCompLicenseKey
			lblCompLicenseKey.AutoSize = true;
			lblCompLicenseKey.Dock = DockStyle.Fill;
			lblCompLicenseKey.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCompLicenseKey.ForeColor = Color.Red;
			lblCompLicenseKey.Location = new Point(544, 214);
			lblCompLicenseKey.Margin = new Padding(4, 4, 4, 0);
			lblCompLicenseKey.Name = "lblCompLicenseKey";
			lblCompLicenseKey.Size = new Size(122, 32);
			lblCompLicenseKey.TabIndex = 21;
			lblCompLicenseKey.Text = "*";
			lblCompLicenseKey.TextAlign = ContentAlignment.MiddleLeft;
			// lblCompContact
			lblCompContact.AutoSize = true;
			lblCompContact.Dock = DockStyle.Fill;
			lblCompContact.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCompContact.ForeColor = Color.Red;
			lblCompContact.Location = new Point(544, 0);
			lblCompContact.Margin = new Padding(4, 0, 4, 0);
			lblCompContact.Name = "lblCompContact";
			lblCompContact.Size = new Size(122, 30);
			lblCompContact.TabIndex = 2;
			lblCompContact.Text = "*";
			lblCompContact.TextAlign = ContentAlignment.MiddleLeft;
			// lblCompEmail
			lblCompEmail.AutoSize = true;
			lblCompEmail.Dock = DockStyle.Fill;
			lblCompEmail.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCompEmail.ForeColor = Color.Red;
			lblCompEmail.Location = new Point(544, 150);
			lblCompEmail.Margin = new Padding(4, 0, 4, 0);
			lblCompEmail.Name = "lblCompEmail";
			lblCompEmail.Size = new Size(122, 30);
			lblCompEmail.TabIndex = 15;
			lblCompEmail.Text = "*";
			lblCompEmail.TextAlign = ContentAlignment.MiddleLeft;
			// txtLicenseKey
			txtLicenseKey.Dock = DockStyle.Fill;
			txtLicenseKey.Location = new Point(131, 220);
			txtLicenseKey.Margin = new Padding(4, 10, 4, 4);
			txtLicenseKey.MaxLength = 35;
			txtLicenseKey.Name = "txtLicenseKey";
			txtLicenseKey.Size = new Size(405, 22);
			txtLicenseKey.TabIndex = 20;
			txtLicenseKey.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			txtLicenseKey.Leave += new EventHandler(txtLicenseKey_Leave);
			// txtContactName
			txtContactName.Dock = DockStyle.Fill;
			txtContactName.Location = new Point(131, 4);
			txtContactName.Margin = new Padding(4);
			txtContactName.MaxLength = 60;
			txtContactName.Name = "txtContactName";
			txtContactName.Size = new Size(405, 22);
			txtContactName.TabIndex = 1;
			txtContactName.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			txtContactName.Leave += new EventHandler(TextTrimOnLeave);
			// txtCity
			txtCity.Dock = DockStyle.Fill;
			txtCity.Location = new Point(131, 64);
			txtCity.Margin = new Padding(4);
			txtCity.MaxLength = 255;
			txtCity.Name = "txtCity";
			txtCity.Size = new Size(405, 22);
			txtCity.TabIndex = 6;
			txtCity.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			txtCity.Leave += new EventHandler(TextTrimOnLeave);
			// txtEmail
			txtEmail.Dock = DockStyle.Fill;
			txtEmail.Location = new Point(131, 154);
			txtEmail.Margin = new Padding(4);
			txtEmail.MaxLength = 60;
			txtEmail.Name = "txtEmail";
			txtEmail.Size = new Size(405, 22);
			txtEmail.TabIndex = 14;
			txtEmail.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			txtEmail.Leave += new EventHandler(TextTrimOnLeave);
			// lblCapPhone
			lblCapPhone.AutoSize = true;
			lblCapPhone.Dock = DockStyle.Fill;
			lblCapPhone.Location = new Point(4, 180);
			lblCapPhone.Margin = new Padding(4, 0, 4, 0);
			lblCapPhone.Name = "lblCapPhone";
			lblCapPhone.Size = new Size(119, 30);
			lblCapPhone.TabIndex = 16;
			lblCapPhone.Text = "Phone No.";
			lblCapPhone.TextAlign = ContentAlignment.MiddleLeft;
			// txtPhone
			txtPhone.Dock = DockStyle.Fill;
			txtPhone.Location = new Point(131, 184);
			txtPhone.Margin = new Padding(4);
			txtPhone.MaxLength = 60;
			txtPhone.Name = "txtPhone";
			txtPhone.Size = new Size(405, 22);
			txtPhone.TabIndex = 17;
			txtPhone.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			txtPhone.Leave += new EventHandler(TextTrimOnLeave);
			// lblCompPhone
			lblCompPhone.AutoSize = true;
			lblCompPhone.Dock = DockStyle.Fill;
			lblCompPhone.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCompPhone.ForeColor = Color.Red;
			lblCompPhone.Location = new Point(543, 180);
			lblCompPhone.Name = "lblCompPhone";
			lblCompPhone.Size = new Size(124, 30);
			lblCompPhone.TabIndex = 18;
			lblCompPhone.Text = "*";
			lblCompPhone.TextAlign = ContentAlignment.MiddleLeft;
			// lblCapState
			lblCapState.AutoSize = true;
			lblCapState.Dock = DockStyle.Fill;
			lblCapState.Location = new Point(3, 90);
			lblCapState.Name = "lblCapState";
			lblCapState.Size = new Size(121, 30);
			lblCapState.TabIndex = 7;
			lblCapState.Text = "State / Province";
			lblCapState.TextAlign = ContentAlignment.MiddleLeft;
			// lblCapCountry
			lblCapCountry.AutoSize = true;
			lblCapCountry.Dock = DockStyle.Fill;
			lblCapCountry.Location = new Point(3, 120);
			lblCapCountry.Name = "lblCapCountry";
			lblCapCountry.Size = new Size(121, 30);
			lblCapCountry.TabIndex = 10;
			lblCapCountry.Text = "Country";
			lblCapCountry.TextAlign = ContentAlignment.MiddleLeft;
			// cmbState
			cmbState.Dock = DockStyle.Fill;
			cmbState.FormattingEnabled = true;
			cmbState.Location = new Point(130, 93);
			cmbState.MaxLength = 60;
			cmbState.Name = "cmbState";
			cmbState.Size = new Size(407, 24);
			cmbState.TabIndex = 8;
			cmbState.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			cmbState.Leave += new EventHandler(TextTrimOnLeave);
			// cmbCountry
			cmbCountry.Dock = DockStyle.Fill;
			cmbCountry.FormattingEnabled = true;
			cmbCountry.Items.AddRange(new object[]{"Bangladesh", "Bhutan", "India", "Nepal", "Sri Lanka"});
			cmbCountry.Location = new Point(130, 123);
			cmbCountry.MaxLength = 60;
			cmbCountry.Name = "cmbCountry";
			cmbCountry.Size = new Size(407, 24);
			cmbCountry.TabIndex = 11;
			cmbCountry.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			cmbCountry.Leave += new EventHandler(TextTrimOnLeave);
			// label2
			label2.AutoSize = true;
			label2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Italic, GraphicsUnit.Point, 0);
			label2.ForeColor = Color.Silver;
			label2.Location = new Point(130, 282);
			label2.Name = "label2";
			label2.Size = new Size(396, 16);
			label2.TabIndex = 24;
			label2.Text = "Deactivation Code should be supplied incase of reactivation only.";
			// tpPhase2
			tpPhase2.Controls.Add(tlpProductID);
			tpPhase2.Location = new Point(4, 25);
			tpPhase2.Name = "tpPhase2";
			tpPhase2.Padding = new Padding(3);
			tpPhase2.Size = new Size(676, 332);
			tpPhase2.TabIndex = 1;
			// tlpProductID
			tlpProductID.AutoSize = true;
			tlpProductID.ColumnCount = 3;
			tlpProductID.ColumnStyles.Add(new ColumnStyle());
			tlpProductID.ColumnStyles.Add(new ColumnStyle());
			tlpProductID.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tlpProductID.Controls.Add(txtResponseCode, 1, 3);
			tlpProductID.Controls.Add(lblCompResponseCode, 2, 3);
			tlpProductID.Controls.Add(lblCapResponseCode, 0, 3);
			tlpProductID.Controls.Add(lblCapActiMedia, 0, 1);
			tlpProductID.Controls.Add(lblCompActivationCode, 2, 2);
			tlpProductID.Controls.Add(txtProductID, 1, 0);
			tlpProductID.Controls.Add(lblCapProdID, 0, 0);
			tlpProductID.Controls.Add(lblCapActiCode, 0, 2);
			tlpProductID.Controls.Add(txtActivationCode, 1, 2);
			tlpProductID.Controls.Add(cmbActivationMedia, 1, 1);
			tlpProductID.Controls.Add(lblInfoActivationCode, 1, 4);
			tlpProductID.Dock = DockStyle.Fill;
			tlpProductID.Location = new Point(3, 3);
			tlpProductID.Margin = new Padding(4);
			tlpProductID.Name = "tlpProductID";
			tlpProductID.RowCount = 5;
			tlpProductID.RowStyles.Add(new RowStyle());
			tlpProductID.RowStyles.Add(new RowStyle());
			tlpProductID.RowStyles.Add(new RowStyle());
			tlpProductID.RowStyles.Add(new RowStyle());
			tlpProductID.RowStyles.Add(new RowStyle());
			tlpProductID.Size = new Size(670, 326);
			tlpProductID.TabIndex = 35;
			// txtResponseCode
			txtResponseCode.Dock = DockStyle.Fill;
			txtResponseCode.Location = new Point(119, 100);
			txtResponseCode.Margin = new Padding(4);
			txtResponseCode.MaxLength = 100;
			txtResponseCode.Name = "txtResponseCode";
			txtResponseCode.Size = new Size(431, 22);
			txtResponseCode.TabIndex = 8;
			txtResponseCode.Visible = false;
			txtResponseCode.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			// lblCompResponseCode
			lblCompResponseCode.AutoSize = true;
			lblCompResponseCode.Dock = DockStyle.Fill;
			lblCompResponseCode.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCompResponseCode.ForeColor = Color.Red;
			lblCompResponseCode.Location = new Point(557, 96);
			lblCompResponseCode.Name = "lblCompResponseCode";
			lblCompResponseCode.Size = new Size(110, 30);
			lblCompResponseCode.TabIndex = 9;
			lblCompResponseCode.Text = "*";
			lblCompResponseCode.TextAlign = ContentAlignment.MiddleLeft;
			lblCompResponseCode.Visible = false;
			// lblCapResponseCode
			lblCapResponseCode.AutoSize = true;
			lblCapResponseCode.Dock = DockStyle.Fill;
			lblCapResponseCode.Location = new Point(4, 96);
			lblCapResponseCode.Margin = new Padding(4, 0, 4, 0);
			lblCapResponseCode.Name = "lblCapResponseCode";
			lblCapResponseCode.Size = new Size(107, 30);
			lblCapResponseCode.TabIndex = 7;
			lblCapResponseCode.Text = "Response Code";
			lblCapResponseCode.TextAlign = ContentAlignment.MiddleLeft;
			lblCapResponseCode.Visible = false;
			// lblCapActiMedia
			lblCapActiMedia.AutoSize = true;
			lblCapActiMedia.Dock = DockStyle.Fill;
			lblCapActiMedia.Location = new Point(4, 36);
			lblCapActiMedia.Margin = new Padding(4, 0, 4, 0);
			lblCapActiMedia.Name = "lblCapActiMedia";
			lblCapActiMedia.Size = new Size(107, 30);
			lblCapActiMedia.TabIndex = 2;
			lblCapActiMedia.Text = "Activation Media";
			lblCapActiMedia.TextAlign = ContentAlignment.MiddleLeft;
			// lblCompActivationCode
			lblCompActivationCode.AutoSize = true;
			lblCompActivationCode.Dock = DockStyle.Fill;
			lblCompActivationCode.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCompActivationCode.ForeColor = Color.Red;
			lblCompActivationCode.Location = new Point(557, 66);
			lblCompActivationCode.Name = "lblCompActivationCode";
			lblCompActivationCode.Size = new Size(110, 30);
			lblCompActivationCode.TabIndex = 6;
			lblCompActivationCode.Text = "*";
			lblCompActivationCode.TextAlign = ContentAlignment.MiddleLeft;
			lblCompActivationCode.Visible = false;
			// txtProductID
			txtProductID.Dock = DockStyle.Fill;
			txtProductID.Location = new Point(119, 4);
			txtProductID.Margin = new Padding(4, 4, 4, 10);
			txtProductID.Name = "txtProductID";
			txtProductID.ReadOnly = true;
			txtProductID.Size = new Size(431, 22);
			txtProductID.TabIndex = 1;
			txtProductID.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			// lblCapProdID
			lblCapProdID.AutoSize = true;
			lblCapProdID.Dock = DockStyle.Fill;
			lblCapProdID.Location = new Point(4, 0);
			lblCapProdID.Margin = new Padding(4, 0, 4, 6);
			lblCapProdID.Name = "lblCapProdID";
			lblCapProdID.Size = new Size(107, 30);
			lblCapProdID.TabIndex = 0;
			lblCapProdID.Text = "Product ID";
			lblCapProdID.TextAlign = ContentAlignment.MiddleLeft;
			// lblCapActiCode
			lblCapActiCode.AutoSize = true;
			lblCapActiCode.Dock = DockStyle.Fill;
			lblCapActiCode.Location = new Point(4, 66);
			lblCapActiCode.Margin = new Padding(4, 0, 4, 0);
			lblCapActiCode.Name = "lblCapActiCode";
			lblCapActiCode.Size = new Size(107, 30);
			lblCapActiCode.TabIndex = 4;
			lblCapActiCode.Text = "Activation Code";
			lblCapActiCode.TextAlign = ContentAlignment.MiddleLeft;
			lblCapActiCode.Visible = false;
			// txtActivationCode
			txtActivationCode.Dock = DockStyle.Fill;
			txtActivationCode.Location = new Point(119, 70);
			txtActivationCode.Margin = new Padding(4);
			txtActivationCode.MaxLength = 100;
			txtActivationCode.Name = "txtActivationCode";
			txtActivationCode.Size = new Size(431, 22);
			txtActivationCode.TabIndex = 5;
			txtActivationCode.Visible = false;
			txtActivationCode.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			// cmbActivationMedia
			cmbActivationMedia.Dock = DockStyle.Fill;
			cmbActivationMedia.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbActivationMedia.FormattingEnabled = true;
			cmbActivationMedia.Items.AddRange(new object[]{"Online Activation", "Offline Activation"});
			cmbActivationMedia.Location = new Point(118, 39);
			cmbActivationMedia.Name = "cmbActivationMedia";
			cmbActivationMedia.Size = new Size(433, 24);
			cmbActivationMedia.TabIndex = 3;
			cmbActivationMedia.SelectedIndexChanged += new EventHandler(cmbActivationMedia_SelectedIndexChanged);
			cmbActivationMedia.KeyDown += new KeyEventHandler(AnyControlMoveFocusNext);
			// lblInfoActivationCode
			lblInfoActivationCode.AutoSize = true;
			lblInfoActivationCode.Dock = DockStyle.Fill;
			lblInfoActivationCode.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Italic, GraphicsUnit.Point, 0);
			lblInfoActivationCode.ForeColor = Color.Silver;
			lblInfoActivationCode.Location = new Point(118, 126);
			lblInfoActivationCode.Name = "lblInfoActivationCode";
			lblInfoActivationCode.Size = new Size(433, 200);
			lblInfoActivationCode.TabIndex = 10;
			lblInfoActivationCode.Text = "Note: You may get the activation and Response code through phone by calling \r\nthe product support with the information in this page.";
			lblInfoActivationCode.Visible = false;
			// tpPhase3
			tpPhase3.Controls.Add(dgvResult);
			tpPhase3.Location = new Point(4, 25);
			tpPhase3.Name = "tpPhase3";
			tpPhase3.Padding = new Padding(3);
			tpPhase3.Size = new Size(676, 332);
			tpPhase3.TabIndex = 2;
			// dgvResult
			dgvResult.AllowUserToAddRows = false;
			dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
			dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			dgvResult.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			dgvResult.BackgroundColor = SystemColors.Window;
			dgvResult.BorderStyle = BorderStyle.None;
			dgvResult.ColumnHeadersVisible = false;
			dgvResult.Columns.AddRange(new DataGridViewColumn[]{colIcon, colValue});
			dgvResult.ContextMenuStrip = mnuCtx;
			dgvResult.Dock = DockStyle.Fill;
			dgvResult.GridColor = SystemColors.Window;
			dgvResult.Location = new Point(3, 3);
			dgvResult.Name = "dgvResult";
			dgvResult.ReadOnly = true;
			dgvResult.RowHeadersVisible = false;
			dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
			dgvResult.Size = new Size(670, 326);
			dgvResult.StandardTab = true;
			dgvResult.TabIndex = 3;
			dgvResult.SelectionChanged += new EventHandler(dgvResult_SelectionChanged);
			// colIcon
			colIcon.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.NullValue = "System.Drawing.Bitmap";
			colIcon.DefaultCellStyle = dataGridViewCellStyle2;
			colIcon.HeaderText = "";
			colIcon.Name = "colIcon";
			colIcon.ReadOnly = true;
			colIcon.Width = 5;
			// colValue
			colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colValue.HeaderText = "";
			colValue.Name = "colValue";
			colValue.ReadOnly = true;
			colValue.SortMode = DataGridViewColumnSortMode.NotSortable;
			// mnuCtx
			mnuCtx.Items.AddRange(new ToolStripItem[]{mnuCtxSaveText});
			mnuCtx.Name = "mnuCtx";
			mnuCtx.Size = new Size(123, 26);
			// mnuCtxSaveText
			mnuCtxSaveText.Name = "mnuCtxSaveText";
			mnuCtxSaveText.Size = new Size(122, 22);
			mnuCtxSaveText.Text = "Save Text";
			mnuCtxSaveText.Click += new EventHandler(mnuCtxSaveText_Click);
			// panProgress
			panProgress.BackColor = Color.LightGoldenrodYellow;
			panProgress.BorderStyle = BorderStyle.FixedSingle;
			panProgress.Controls.Add(lblProductIDGenMsg);
			panProgress.Controls.Add(progBarGenProductID);
			panProgress.Location = new Point(200, 220);
			panProgress.Margin = new Padding(6);
			panProgress.Name = "panProgress";
			panProgress.Padding = new Padding(6);
			panProgress.Size = new Size(269, 54);
			panProgress.TabIndex = 22;
			panProgress.Visible = false;
			// lblProductIDGenMsg
			lblProductIDGenMsg.AutoSize = true;
			lblProductIDGenMsg.Dock = DockStyle.Fill;
			lblProductIDGenMsg.Location = new Point(6, 6);
			lblProductIDGenMsg.Name = "lblProductIDGenMsg";
			lblProductIDGenMsg.Size = new Size(90, 16);
			lblProductIDGenMsg.TabIndex = 0;
			lblProductIDGenMsg.Text = "Please Wait...";
			// progBarGenProductID
			progBarGenProductID.Dock = DockStyle.Bottom;
			progBarGenProductID.Location = new Point(6, 23);
			progBarGenProductID.Name = "progBarGenProductID";
			progBarGenProductID.Size = new Size(255, 23);
			progBarGenProductID.Style = ProgressBarStyle.Marquee;
			progBarGenProductID.TabIndex = 1;
			// lblServerCaption
			lblServerCaption.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblServerCaption.AutoSize = true;
			lblServerCaption.BackColor = Color.Transparent;
			lblServerCaption.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblServerCaption.ForeColor = Color.Gold;
			lblServerCaption.Location = new Point(639, 5);
			lblServerCaption.Margin = new Padding(4, 0, 4, 0);
			lblServerCaption.Name = "lblServerCaption";
			lblServerCaption.Size = new Size(44, 13);
			lblServerCaption.TabIndex = 34;
			lblServerCaption.Text = "Server";
			// lblServerName
			lblServerName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblServerName.BackColor = Color.Transparent;
			lblServerName.ForeColor = Color.White;
			lblServerName.Location = new Point(427, 23);
			lblServerName.Margin = new Padding(4, 0, 4, 0);
			lblServerName.Name = "lblServerName";
			lblServerName.Size = new Size(256, 16);
			lblServerName.TabIndex = 33;
			lblServerName.Text = "Initializing...";
			lblServerName.TextAlign = ContentAlignment.MiddleRight;
			// lblMessage
			lblMessage.AutoSize = true;
			lblMessage.BackColor = Color.Transparent;
			lblMessage.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblMessage.ForeColor = Color.White;
			lblMessage.Location = new Point(17, 14);
			lblMessage.Margin = new Padding(4, 0, 4, 0);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new Size(285, 13);
			lblMessage.TabIndex = 32;
			lblMessage.Tag = "Unknown";
			lblMessage.Text = "Please provide the following information carefully";
			// bgwGenProductID
			bgwGenProductID.DoWork += new DoWorkEventHandler(bgwGenProductID_DoWork);
			bgwGenProductID.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwGenProductID_RunWorkerCompleted);
			// picHeader
			picHeader.Dock = DockStyle.Top;
			picHeader.Image = Resources.DialogHeader;
			picHeader.Location = new Point(0, 0);
			picHeader.Margin = new Padding(4);
			picHeader.Name = "picHeader";
			picHeader.Size = new Size(690, 44);
			picHeader.SizeMode = PictureBoxSizeMode.StretchImage;
			picHeader.TabIndex = 31;
			picHeader.TabStop = false;
			// bgwConnectionInit
			bgwConnectionInit.DoWork += new DoWorkEventHandler(bgwConnectionInit_DoWork);
			bgwConnectionInit.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwConnectionInit_RunWorkerCompleted);
			// bgwActivate
			bgwActivate.WorkerReportsProgress = true;
			bgwActivate.DoWork += new DoWorkEventHandler(bgwActivate_DoWork);
			bgwActivate.ProgressChanged += new ProgressChangedEventHandler(bgwActivate_ProgressChanged);
			bgwActivate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwActivate_RunWorkerCompleted);
			// saveFileDialog
			saveFileDialog.DefaultExt = "txt";
			saveFileDialog.FileName = "WELMERIO Activation Result";
			saveFileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			saveFileDialog.Title = "Save Activation Result";
			// ActivatorForm
			this.AutoScaleDimensions = new SizeF(8f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = cmdCancel;
			this.ClientSize = new Size(690, 447);
			this.Controls.Add(panProgress);
			this.Controls.Add(tlpBase);
			this.Controls.Add(lblServerCaption);
			this.Controls.Add(lblServerName);
			this.Controls.Add(lblMessage);
			this.Controls.Add(picHeader);
			this.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Margin = new Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivatorForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Activate WELMERIO";
			this.FormClosed += new FormClosedEventHandler(Form_Closed);
			this.Load += new EventHandler(Form_Load);
			this.Shown += new EventHandler(Form_Shown);
			tlpBase.ResumeLayout(false);
			panBottom.ResumeLayout(false);
			tabMiddle.ResumeLayout(false);
			tpPhase1.ResumeLayout(false);
			tpPhase1.PerformLayout();
			tlpCustomerInfo.ResumeLayout(false);
			tlpCustomerInfo.PerformLayout();
			tpPhase2.ResumeLayout(false);
			tpPhase2.PerformLayout();
			tlpProductID.ResumeLayout(false);
			tlpProductID.PerformLayout();
			tpPhase3.ResumeLayout(false);
			((ISupportInitialize)dgvResult).EndInit();
			mnuCtx.ResumeLayout(false);
			panProgress.ResumeLayout(false);
			panProgress.PerformLayout();
			((ISupportInitialize)picHeader).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
