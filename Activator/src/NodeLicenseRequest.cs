/*
 * Submits a node license request from a fixed dialog. When shown, the window is disabled and a
 * background worker builds the database handler `_dbh`. The Request button then starts a second
 * worker that reads hardware identifiers and the host and user names, and refuses to go on if
 * `HostAuthorizationRequest` already holds a row for this host and these IDs. Otherwise it inserts
 * a new row and stores the three IDs, encrypted, in the LocalMachine registry. Each worker's
 * completed handler re-enables the window, and after a request the Request button becomes Close.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Controls.Extended;
using Microsoft.Win32;
using WELMERIO.Shared.SQLClient;
using System.Data;
using WELMERIO.Shared.Encryption;

namespace Activator{
	public partial class NodeLicenseRequest : Form{
		#region Variables and Properties
			/// <summary>
			/// Set only by the connection worker; it stays null if the `DBH` constructor throws, in
			/// which case Request is disabled so the request worker never reads it.
			/// </summary>
			private DBH		_dbh;
		#endregion
		#region System
			public NodeLicenseRequest(){
				InitializeComponent();
			}
		#endregion
		#region Form Events
			private void Form_Load(object sender, EventArgs e){
				// The title joins the product name, the assembly version and the linker timestamp
				// formatted as day-month-year hour:minute.
				Text=Application.ProductName+" v."+Assembly.GetExecutingAssembly().GetName().Version.ToString()+" Build. "+Program.RetrieveLinkerTimestamp().ToString("dd-MM-yyyy HH:mm");

				// Reparenting onto the header picture lets the labels' Transparent back colour
				// show the header image instead of the form.
				lblMessage.Parent=picHeader;
				lblServerCaption.Parent=picHeader;
				lblServerName.Parent=picHeader;

				// With a null NullValue, result rows that carry no icon draw an empty cell.
				colIcon.DefaultCellStyle.NullValue=null;
				dgvResult.DefaultCellStyle.Font=new System.Drawing.Font("Courier New", 11.25F);

				panProgress.Location=Utility.CenterParentLocation(panProgress);

				// If reading either environment value throws, the failure is only logged and the
				// read-only box stays empty.
				try{
					txtSystemUserName.Text=Environment.UserName;
					txtNodeName.Text=Environment.MachineName;
				}catch(Exception exp){
					Program.Logger.LogEvent(exp.Message,REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
				}
			}
			private void Form_Shown(object sender, EventArgs e){
				//disable native window
				WinAPI.SetNativeEnabled(false,Handle);
				// The IsBusy check keeps `RunWorkerAsync` from being called on a running worker,
				// which would throw; the completed handler re-enables the window.
				if(!bgwConnectionInit.IsBusy){
					panProgress.Visible=true;
					bgwConnectionInit.RunWorkerAsync();
				}
			}
			/// <summary>
			/// Closes the connection only if initialization got as far as creating the handler.
			/// </summary>
			private void Form_Closed(object sender, FormClosedEventArgs e){
				if(_dbh!=null){
					_dbh.CloseConnection();
				}
			}
		#endregion
		#region Button Events
			private void cmdRequest_Click(object sender, EventArgs e){
				try{
					// After any finished request the completed handler relabels this button
					// "Close", so a second click ends the dialog with OK instead of submitting
					// again.
					if(cmdRequest.Text=="Close"){
						DialogResult=DialogResult.OK;
						Close();
						return;
					}
					// Old output is cleared and the result tab selected before the worker starts,
					// so its progress lines appear under the user and node names.
					dgvResult.Rows.Clear();
					StringBuilder msg= new StringBuilder();
					msg.AppendFormat("User Name : {0}\r\n",txtSystemUserName.Text);
					msg.AppendFormat("Node Name : {0}\r\n",txtNodeName.Text);
					Utility.ShowToResultGrid(msg.ToString(),GridMsgType.Info,dgvResult);
					tabMiddle.SelectedTab=tpFinish;
					if(!bgwRequestLicense.IsBusy){
						panProgress.Visible=true;
						WinAPI.SetNativeEnabled(false,Handle);
						// The message text is passed as the worker argument so the background
						// thread never reads the TextBox.
						bgwRequestLicense.RunWorkerAsync(txtRequestMsg.Text);
					}
				}catch(Exception exp){
					Utility.ShowWaringMsg(exp.Message);
					StringBuilder sbErr= new StringBuilder(exp.Message);
					if(exp.InnerException!=null){
						sbErr.AppendLine();
						sbErr.AppendLine(exp.InnerException.Message);
					}
					Program.Logger.LogEvent(sbErr.ToString(),REventType.iTWarning, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);
				}
			}
			private void cmdCancel_Click(object sender, EventArgs e){
				Close();
			}
		#endregion
		#region Controls Events
			private void AnyControlMoveFocusNext(object sender, KeyEventArgs e){
				if(e.KeyCode==Keys.Return){
					// Suppressing the key press stops Enter from beeping in a single-line box
					// while focus moves forward.
					e.SuppressKeyPress=true;
					SelectNextControl(ActiveControl,true,true,true,false);
				}
			}
			private void TextTrimOnLeave(object sender, EventArgs e){
				Control ctrl=(Control)sender;
				ctrl.Text=ctrl.Text.Trim();
			}
			private void dgvResult_SelectionChanged(object sender, EventArgs e){
				// Clearing the selection on every change keeps the result grid from showing
				// highlighted rows.
				dgvResult.ClearSelection();
			}
			private void mnuCtxSaveText_Click(object sender, EventArgs e){
				if(dgvResult.Rows.Count==0) return;
				StringBuilder sbData=new StringBuilder();
				for(int row=0;row<dgvResult.RowCount;row++){
					// Column 1 is `colValue`, so only the message text of each row is saved, one
					// row per line.
					sbData.AppendLine(dgvResult[1,row].Value.ToString());
				}
				if(sbData.Length==0) return;

				saveFileDialog.InitialDirectory=Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				if(saveFileDialog.ShowDialog()!=DialogResult.OK) return;

				string fileNameToSave=saveFileDialog.FileName;
				try{
					File.WriteAllText(fileNameToSave, sbData.ToString());
				}catch(Exception exp){
					Utility.ShowWaringMsg(exp.Message);
				}
			}
			private void txtRequestMsg_KeyDown(object sender, KeyEventArgs e){
				// The first Enter in the multiline box inserts a line break; a second Enter, once
				// the text ends with "\r\n", moves focus on instead, e.g. "hi\r\n" plus Enter
				// leaves the box.
				if(e.KeyCode==Keys.Return && txtRequestMsg.Text.EndsWith("\r\n")){
					e.SuppressKeyPress=true;
					SelectNextControl(ActiveControl,true,true,true,false);
				}
			}
		#endregion
		#region Background worker events
			/// <summary>
			/// The attribute makes the debugger treat this method as non-user code; an exception
			/// from the constructor reaches the completed handler as e.Error.
			/// </summary>
			[System.Diagnostics.DebuggerNonUserCode]
			private void bgwConnectionInit_DoWork(object sender, DoWorkEventArgs e){
				_dbh=new DBH("Node License Request Form",true);
			}
			private void bgwConnectionInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
				WinAPI.SetNativeEnabled(true,Handle);
				panProgress.Visible=false;
				if(e.Error!=null){
					StringBuilder sbErr= new StringBuilder(e.Error.Message);
					if(e.Error.InnerException!=null){
						sbErr.AppendLine();
						sbErr.AppendLine(e.Error.InnerException.Message);
					}
					Program.Logger.LogEvent(sbErr.ToString(),REventType.iTWarning, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType.Name);
					// Shows "Unknown" when there is no handler or no host, otherwise the host
					// marked "(Invalid)", then locks the inputs and Request.
					lblServerName.Text=(_dbh==null ||string.IsNullOrEmpty(_dbh.Host))?"Unknown":_dbh.Host+" (Invalid)";
					cmdRequest.Enabled=false;
					tlpCustomerInfo.Enabled=false;
					Utility.ShowWaringMsg(e.Error.Message);
					return;
				}
				lblServerName.Text=String.Format("{0}",_dbh.Host);
				// Focus goes to the message box because the other two inputs are read-only.
				ActiveControl=txtRequestMsg;
			}
			private void bgwRequestLicense_DoWork(object sender, DoWorkEventArgs e){
				// Each identifier is read in its own try block; a failure leaves it as an empty
				// string and the request still goes ahead with that blank.
				string ID1="";
				bgwRequestLicense.ReportProgress(0,"Generating License parameters...");
				try{
					ID1=SystemInfo.GetProcessorID();
				}catch{}

				string ID2="";
				try{
					ID2=SystemInfo.GetBaseBoardID();
				}catch{}
				
				string ID3="";
				string hostName="";
				try{
					// The trimmed upper-case machine name is the lookup key, the input for `ID3`,
					// and the second argument to every `EncryptStringAES` call.
					hostName=Environment.MachineName.Trim().ToUpper();
				}catch{}
				try{
					ID3=SystemInfo.GetMachineRTNSID(hostName);
				}catch{}

				string hostUserName="";
				try{
					hostUserName=Environment.UserName.Trim();
				}catch{}

				// `e.Argument` is the TextBox text handed over by `cmdRequest_Click`.
				string reqMessage= e.Argument.ToString();

				bgwRequestLicense.ReportProgress(0,"Checking for pervious request...");
				StringBuilder sQuery= new StringBuilder();
				sQuery.AppendLine("SELECT vHostUserName,");
				sQuery.AppendLine("       dteUTCRequest");
				sQuery.AppendLine("FROM HostAuthorizationRequest");
				sQuery.AppendLine("WHERE vHostName = @vHostName");
				sQuery.AppendLine("   AND vID1 = @vID1");
				sQuery.AppendLine("   AND vID2 = @vID2");
				sQuery.AppendLine("   AND vID3 = @vID3");
				SqlCommand sqlCmd = new SqlCommand(sQuery.ToString());
				
				sqlCmd.Parameters.Add("@vHostName",SqlDbType.NVarChar,255).Value=hostName;
				sqlCmd.Parameters.Add("@vID1",SqlDbType.NVarChar,255).Value=ID1;
				sqlCmd.Parameters.Add("@vID2",SqlDbType.NVarChar,255).Value=ID2;
				sqlCmd.Parameters.Add("@vID3",SqlDbType.NVarChar,255).Value=ID3;

				DataTable dt=_dbh.GetInitedDataTableObject(sqlCmd,true);
				// A match on host plus all three IDs throws; the worker records the exception as
				// e.Error, so the insert and registry writes are skipped and the first matching
				// user name is shown.
				if(dt.Rows.Count>0){
					throw new Exception(String.Format("There is already a license request given from this node by {0}",dt.Rows[0][0]));
				}

				bgwRequestLicense.ReportProgress(0,"Requesting node License...");
				// The same command is reused, and its parameters are cleared so the insert's
				// parameter list is built fresh rather than adding names that already exist.
				sQuery.Length=0;
				sQuery.AppendLine("INSERT INTO HostAuthorizationRequest (");
				sQuery.AppendLine("   vHostName,");
				sQuery.AppendLine("   vID1,");
				sQuery.AppendLine("   vID2,");
				sQuery.AppendLine("   vID3,");
				sQuery.AppendLine("   vHostUserName,");
				sQuery.AppendLine("   vNote, ");
				sQuery.AppendLine("   dteUTCRequest");
				sQuery.AppendLine("   )");
				sQuery.AppendLine("VALUES (");
				sQuery.AppendLine("   @vHostName,");
				sQuery.AppendLine("   @vID1,");
				sQuery.AppendLine("   @vID2,");
				sQuery.AppendLine("   @vID3,");
				sQuery.AppendLine("   @vHostUserName,");
				sQuery.AppendLine("   @vNote,");
				sQuery.AppendLine("   @dteUTCRequest");
				sQuery.AppendLine("   )");
				sqlCmd.CommandText=sQuery.ToString();

				sqlCmd.Parameters.Clear();
				sqlCmd.Parameters.Add("@vHostName",SqlDbType.NVarChar,255).Value=hostName;
				sqlCmd.Parameters.Add("@vID1",SqlDbType.NVarChar,255).Value=ID1;
				sqlCmd.Parameters.Add("@vID2",SqlDbType.NVarChar,255).Value=ID2;
				sqlCmd.Parameters.Add("@vID3",SqlDbType.NVarChar,255).Value=ID3;
				sqlCmd.Parameters.Add("@vHostUserName",SqlDbType.NVarChar,255).Value=hostUserName;
				sqlCmd.Parameters.Add("@vNote",SqlDbType.NVarChar,255).Value=reqMessage;
				// SmallDateTime holds the time only to the minute.
				sqlCmd.Parameters.Add("@dteUTCRequest",SqlDbType.SmallDateTime).Value=DateTime.UtcNow;
				_dbh.ExecuteNonQuery(sqlCmd,true);

				bgwRequestLicense.ReportProgress(0,"Persisting License parameters...");
				#region RegHandle
					// The registry is written only after the insert succeeded, since any earlier
					// exception ends `DoWork`.
					RegHandler.AppRootKey=@"Software\"+Application.CompanyName+@"\WELMERIO\";
					string regData=REncDec2011.EncryptStringAES(ID1,hostName);
					RegHandler.SaveAppSetting("License","ID1",regData,RegistryHive.LocalMachine);

					regData=REncDec2011.EncryptStringAES(ID2,hostName);
					RegHandler.SaveAppSetting("License","ID2",regData,RegistryHive.LocalMachine);

					regData=REncDec2011.EncryptStringAES(ID3,hostName);
					RegHandler.SaveAppSetting("License","ID3",regData,RegistryHive.LocalMachine);
				#endregion RegHandle
			}
			private void bgwRequestLicense_ProgressChanged(object sender, ProgressChangedEventArgs e){
				// ProgressChanged is raised on the UI thread, so it can add the status text as a
				// plain grid row.
				Utility.ShowToResultGrid(e.UserState.ToString(),GridMsgType.None,dgvResult);
			}
			private void bgwRequestLicense_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
				WinAPI.SetNativeEnabled(true,Handle);
				panProgress.Visible=false;
				// Cancel is hidden and Request becomes Close on both success and error, so this
				// dialog offers no retry.
				cmdCancel.Visible=false;
				cmdRequest.Text="Close";
				if(e.Error!=null){
					StringBuilder sbErr= new StringBuilder(e.Error.Message);
					if(e.Error.InnerException!=null){
						sbErr.AppendLine();
						sbErr.AppendLine(e.Error.InnerException.Message);
					}
					Program.Logger.LogEvent(sbErr.ToString(),REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
					Utility.ShowToResultGrid("Operation over with error",GridMsgType.Waring,dgvResult);
					Utility.ShowWaringMsg(e.Error.Message);
					return;
				}
				Utility.ShowToResultGrid("License request successfully submitted on "+DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt"), GridMsgType.Info, dgvResult);
			}
		#endregion
	}
}
