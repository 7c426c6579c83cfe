using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.Restobar
{
    partial class TableToRoomTransferDialog
    {
        private WELMERIO.Data.Structure.RestobarMode _restobarMode;
        private long _iFrontDeskMappedServicePlaceID;
        private WELMERIO.Core.RUtil.RLogHandler _logHandler;
        private const string _sDefault_Guest_Identity_Text = "Please enter room number or name and then press Enter key";

        #region Constructors 
        public TableToRoomTransferDialog(WELMERIO.Core.RUtil.RLogHandler logHandler, WELMERIO.Data.Structure.RestobarMode restobarMode, long iFrontDeskMappedServicePlaceID, string sFrontDeskMappedServicePlaceName)
        {
            this.InitializeComponent();

            _logHandler = logHandler;
            _restobarMode = restobarMode;
            _iFrontDeskMappedServicePlaceID = iFrontDeskMappedServicePlaceID;

            this.lblDestRoomServicePlace.Text = sFrontDeskMappedServicePlaceName;
        }
        #endregion

        #region UI Action Methods
        private void Form_Load(object sender, EventArgs e)
        {
            SetPreferenceStyle();

            lblRoomGuestIdentityValue.Text = _sDefault_Guest_Identity_Text;
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            this.txtRoomNoOrName.Select();
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.lblSrcServicePlace.Text = "Unknown";
            this.lblSrcServicePlace.Tag = 0;
            this.lblSrcTableRef.Text = "Unknown";
            this.lblRoomGuestIdentityValue.Text = _sDefault_Guest_Identity_Text;
            this.lblRoomGuestIdentityValue.Tag = null;
            this.txtRoomNoOrName.Text = "";
        }
        #endregion

        #region General methods
        private void SetPreferenceStyle()
        {
            // default font
            Font fntDefault = PreferenceSetting.Default.DefaultFont;
            this.Font = fntDefault;

            Font fntPropeties = new Font(fntDefault, FontStyle.Bold);
            this.txtRoomNoOrName.Font = fntPropeties;
            this.lblRoomGuestIdentityValue.Font = fntPropeties;
        }

        public void SetTableToRoomTransferData(string sSrcTableRef, string sSrcServicePlaceName, long iSrcServicePlaceID)
        {
            this.lblSrcServicePlace.Text = sSrcServicePlaceName;
            this.lblSrcServicePlace.Tag = iSrcServicePlaceID;
            this.lblSrcTableRef.Text = sSrcTableRef;
        }

        private bool GetTableRefForFrontDeskSupport()
        {
            lblRoomGuestIdentityValue.Text = "Searching...";
            lblRoomGuestIdentityValue.Tag = null;

            string key = this.txtRoomNoOrName.Text;
            DBH objHoteldata = null;

            try
            {
                objHoteldata = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                bool bIsRoomNo = MyCore.IsLong(key);

                SqlCommand objCommand = new SqlCommand();
                StringBuilder sbSQL = new StringBuilder();

                sbSQL.AppendLine("SELECT RV.vReservationNo,");
                sbSQL.AppendLine("       GM.vGRCNo,");
                sbSQL.AppendLine("       RTRIM(LTRIM(GM.vSalutation+N' '+GM.vFirstName)+N' '+GM.vLastName) AS vGuest,");
                sbSQL.AppendLine("       RM.iRoomNo");
                sbSQL.AppendLine("FROM BookCheckInOut AS BCIO");
                sbSQL.AppendLine("     INNER JOIN Reservation AS RV ON BCIO.vReservationNo = RV.vReservationNo");
                sbSQL.AppendLine("     INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbSQL.AppendLine("     INNER JOIN RoomMaster AS RM ON BCIO.iRoomNo = RM.iRoomNo");
                sbSQL.AppendLine("WHERE BCIO.dteCheckIn IS NOT NULL");
                sbSQL.AppendLine("      AND BCIO.dteCheckOut IS NULL");

                if (bIsRoomNo)
                {
                    sbSQL.AppendLine("      AND RM.iRoomNo = @iRoomNo");
                    objCommand.Parameters.Add("@iRoomNo", SqlDbType.BigInt).Value = key;
                }
                else
                {
                    sbSQL.AppendLine("      AND RM.vRoomName = @vRoomName");
                    objCommand.Parameters.Add("@vRoomName", SqlDbType.NVarChar, 20).Value = key;
                }

                string strSQL = sbSQL.ToString();
                objCommand.CommandText = strSQL;

                DataTable dtblGuestList = objHoteldata.GetInitedDataTableObject(objCommand, true);
                if (dtblGuestList.Rows.Count == 0)
                {
                    sbSQL.Length = 0;
                    sbSQL.Append("No checked-in guest found for the ");

                    if (bIsRoomNo)
                    {
                        sbSQL.Append("Room No. ");
                        sbSQL.Append(key);
                    }
                    else
                    {
                        sbSQL.Append("Room Name ");
                        sbSQL.Append(key);
                    }

                    strSQL = sbSQL.ToString();
                    Msg.ShowWarning(strSQL);

                    lblRoomGuestIdentityValue.Text = _sDefault_Guest_Identity_Text;
                    return false;
                }

                //  Guest Name | Reservation # | GRC # | Room #
                strSQL = string.Format("{0} | Registration No. {1} | GRC No. {2} | Room No. {3}",
                    dtblGuestList.Rows[0]["vGuest"],
                    dtblGuestList.Rows[0]["vReservationNo"],
                    dtblGuestList.Rows[0]["vGRCNo"],
                    dtblGuestList.Rows[0]["iRoomNo"]);

                lblRoomGuestIdentityValue.Text = strSQL;

                strSQL = FrontDeskShared.GetTableRefForFrontDeskSupport(Convert.ToInt64(dtblGuestList.Rows[0]["iRoomNo"]), dtblGuestList.Rows[0]["vReservationNo"].ToString());
                lblRoomGuestIdentityValue.Tag = strSQL;

                return true;
            }
            catch (Exception ex)
            {
                lblRoomGuestIdentityValue.Text = "Error in Guest Searching!";
                lblRoomGuestIdentityValue.Tag = null;

                Msg.ShowError(ex.Message);

                StringBuilder ErrorMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    ErrorMessage.AppendLine();
                    ErrorMessage.AppendLine(ex.InnerException.Message);
                }

                _logHandler.LogEvent(ErrorMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            finally
            {
                if (objHoteldata != null)
                {
                    objHoteldata.CloseConnection();
                }
            }
        }
        #endregion

        #region Button Events
        private void cmdOK_Click(object sender, EventArgs e)
        {
            DBH objDBH = null;

            try
            {
                if (lblRoomGuestIdentityValue.Tag == null || lblRoomGuestIdentityValue.Tag.ToString().Length == 0)
                {
                    if (txtRoomNoOrName.TextLength == 0)
                    {
                        txtRoomNoOrName.Select();
                        return;
                    }

                    bool bStatus = GetTableRefForFrontDeskSupport();
                    if (bStatus == false)
                        return;
                }

                string strDestTableRef = lblRoomGuestIdentityValue.Tag.ToString();
                if (strDestTableRef.Length == 0)
                    return;

                long lSrcServicePlaceID = Convert.ToInt64(this.lblSrcServicePlace.Tag);

                objDBH = new DBH("Table to Room Transfer", true);
                if (RestobarUtil.PerformTableToRoomTransferOrMerge(objDBH, _restobarMode, lblSrcTableRef.Text, strDestTableRef, lSrcServicePlaceID, _iFrontDeskMappedServicePlaceID))
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            finally
            {
                if (objDBH != null)
                {
                    objDBH.CloseConnection();
                }
            }
        }
        #endregion

        #region Event Notifier Events
        private void preferenceChangeNotifier_ThemeChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }
        #endregion

        private void txtRoomNoOrName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                if (txtRoomNoOrName.TextLength > 0)
                {
                    if (GetTableRefForFrontDeskSupport())
                    {
                        this.cmdOK.Focus();
                    }
                }
            }
        }

        private void txtRoomNoOrName_TextChanged(object sender, EventArgs e)
        {
            lblRoomGuestIdentityValue.Tag = null;
            lblRoomGuestIdentityValue.Text = _sDefault_Guest_Identity_Text;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private PanelExtended panTop;
        private PanelExtended panMiddle;
        private PanelExtended panBottom;
        private ButtonExtended cmdOK;
        private ButtonExtended cmdCancel;
        private Label label4;
        private Label label3;
        private Label lblSrcServicePlace;
        private Label label1;
        private Label lblSrcTableRef;
        private Label lblRoomGuestIdentityValue;
        private Label lblDestRoomServicePlace;
        private Label label5;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private TextBoxExtended txtRoomNoOrName;
        private TableLayoutPanelExtended tlpBase;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panTop = new PanelExtended(this.components);
            this.panMiddle = new PanelExtended(this.components);
            this.txtRoomNoOrName = new TextBoxExtended();
            this.lblDestRoomServicePlace = new Label();
            this.label5 = new Label();
            this.lblRoomGuestIdentityValue = new Label();
            this.lblSrcTableRef = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.lblSrcServicePlace = new Label();
            this.label1 = new Label();
            this.panBottom = new PanelExtended(this.components);
            this.cmdCancel = new ButtonExtended();
            this.cmdOK = new ButtonExtended();
            this.preferenceChangeNotifier = new PreferenceChangeNotifier(this.components);
            this.tlpBase = new TableLayoutPanelExtended(this.components);
            this.panMiddle.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.BackgroundImage = Properties.Resources.DialogHeader;
            this.panTop.BackgroundImageLayout = ImageLayout.Stretch;
            this.panTop.Dock = DockStyle.Top;
            this.panTop.Location = new Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new Size(571, 37);
            this.panTop.TabIndex = 0;
            // 
            // panMiddle
            // 
            this.panMiddle.Controls.Add(this.tlpBase);
            this.panMiddle.Dock = DockStyle.Fill;
            this.panMiddle.Location = new Point(0, 37);
            this.panMiddle.Name = "panMiddle";
            this.panMiddle.Size = new Size(571, 127);
            this.panMiddle.TabIndex = 1;
            // 
            // txtRoomNoOrName
            // 
            this.txtRoomNoOrName.Location = new Point(298, 60);
            this.txtRoomNoOrName.MaxLength = 20;
            this.txtRoomNoOrName.Name = "txtRoomNoOrName";
            this.txtRoomNoOrName.Size = new Size(270, 20);
            this.txtRoomNoOrName.TabIndex = 7;
            this.txtRoomNoOrName.TrimTextOnLeave = true;
            this.txtRoomNoOrName.KeyDown += new KeyEventHandler(this.txtRoomNoOrName_KeyDown);
            this.txtRoomNoOrName.TextChanged += new EventHandler(this.txtRoomNoOrName_TextChanged);
            // 
            // lblDestRoomServicePlace
            // 
            this.lblDestRoomServicePlace.BorderStyle = BorderStyle.Fixed3D;
            this.lblDestRoomServicePlace.Location = new Point(3, 57);
            this.lblDestRoomServicePlace.Name = "lblDestRoomServicePlace";
            this.lblDestRoomServicePlace.Size = new Size(269, 21);
            this.lblDestRoomServicePlace.TabIndex = 5;
            this.lblDestRoomServicePlace.Tag = "0";
            this.lblDestRoomServicePlace.Text = "Unknown";
            this.lblDestRoomServicePlace.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(3, 44);
            this.label5.Name = "label5";
            this.label5.Size = new Size(104, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Room Service Place";
            // 
            // lblRoomGuestIdentityValue
            // 
            this.lblRoomGuestIdentityValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblRoomGuestIdentityValue.BackColor = Color.Transparent;
            this.lblRoomGuestIdentityValue.BorderStyle = BorderStyle.Fixed3D;
            this.tlpBase.SetColumnSpan(this.lblRoomGuestIdentityValue, 3);
            this.lblRoomGuestIdentityValue.ForeColor = Color.DarkGreen;
            this.lblRoomGuestIdentityValue.Location = new Point(3, 93);
            this.lblRoomGuestIdentityValue.Name = "lblRoomGuestIdentityValue";
            this.lblRoomGuestIdentityValue.Size = new Size(565, 20);
            this.lblRoomGuestIdentityValue.TabIndex = 8;
            this.lblRoomGuestIdentityValue.Text = _sDefault_Guest_Identity_Text;
            this.lblRoomGuestIdentityValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSrcTableRef
            // 
            this.lblSrcTableRef.BorderStyle = BorderStyle.Fixed3D;
            this.lblSrcTableRef.Location = new Point(298, 13);
            this.lblSrcTableRef.Name = "lblSrcTableRef";
            this.lblSrcTableRef.Size = new Size(270, 21);
            this.lblSrcTableRef.TabIndex = 3;
            this.lblSrcTableRef.Text = "Unknown";
            this.lblSrcTableRef.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(298, 44);
            this.label4.Name = "label4";
            this.label4.Size = new Size(94, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Room No. / Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(298, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(94, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Source Table Ref.";
            // 
            // lblSrcServicePlace
            // 
            this.lblSrcServicePlace.BorderStyle = BorderStyle.Fixed3D;
            this.lblSrcServicePlace.Location = new Point(3, 13);
            this.lblSrcServicePlace.Name = "lblSrcServicePlace";
            this.lblSrcServicePlace.Size = new Size(269, 21);
            this.lblSrcServicePlace.TabIndex = 1;
            this.lblSrcServicePlace.Tag = "0";
            this.lblSrcServicePlace.Text = "Unknown";
            this.lblSrcServicePlace.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(110, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source Service Place";
            // 
            // panBottom
            // 
            this.panBottom.BackColor = Color.Silver;
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Location = new Point(0, 164);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new Size(571, 30);
            this.panBottom.TabIndex = 1;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(489, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdOK.Image = Properties.Resources.OK;
            this.cmdOK.Location = new Point(409, 3);
            this.cmdOK.Margin = new Padding(4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new EventHandler(this.preferenceChangeNotifier_ThemeChanged);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 3;
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpBase.Controls.Add(this.label1, 0, 0);
            this.tlpBase.Controls.Add(this.lblRoomGuestIdentityValue, 0, 6);
            this.tlpBase.Controls.Add(this.txtRoomNoOrName, 2, 4);
            this.tlpBase.Controls.Add(this.lblSrcServicePlace, 0, 1);
            this.tlpBase.Controls.Add(this.lblDestRoomServicePlace, 0, 4);
            this.tlpBase.Controls.Add(this.label4, 2, 3);
            this.tlpBase.Controls.Add(this.label3, 2, 0);
            this.tlpBase.Controls.Add(this.label5, 0, 3);
            this.tlpBase.Controls.Add(this.lblSrcTableRef, 2, 1);
            this.tlpBase.Dock = DockStyle.Fill;
            this.tlpBase.Location = new Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 8;
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpBase.Size = new Size(571, 127);
            this.tlpBase.TabIndex = 0;
            // 
            // TableToRoomTransferDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(571, 194);
            this.Controls.Add(this.panMiddle);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 230);
            this.Name = "TableToRoomTransferDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Room Transfer Dialog";
            this.FormClosed += new FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.Form_Shown);
            this.panMiddle.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
