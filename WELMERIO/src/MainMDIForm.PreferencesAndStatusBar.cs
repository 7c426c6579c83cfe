/*
 * Drives the main MDI window's look and its company-dependent UI state. Background helpers paint
 * the MdiClient color and optional image from PreferenceSetting. LoadUserPreference copies saved
 * toolbar and status-bar choices into the menus and combos, then UpdateToolbarIconStyle applies
 * the style and writes it back. CloseCompany saves and unloads settings and resets every menu,
 * context menu and status label to a no-company state. The UpdateRecentMenuList overloads feed a
 * most-recent-first list under mnuRecent, capped by RecentMenuCacheSize. Several FormClosed
 * handlers reopen a master form on the next Application.Idle, and each idle handler unsubscribes
 * itself so it runs once per close.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Net;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.License;
using WELMERIO.Core.SettingProvider;

using WELMERIO.Controls.Extended;
using WELMERIO.Data.Structure;

using WELMERIO.Windows.Native;

using WELMERIO.Shared.SQLClient;

using WELMERIO.Shared.Encryption;

using WELMERIO.SQL.Script;
using WELMERIO.Core.Util.PrintSupport;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace WELMERIO.Forms
{
    #region Main MDI Form

    public partial class MainMDIForm : FormExtended
    {
        #region Extended Wrapper Methods for Designer

        /// <summary>
        /// Paints the MdiClient with the saved color in SolidColor or Image mode, then loads a
        /// bitmap from the saved path when the mode is Image and the file exists. Failures are
        /// logged rather than shown, so a bad image path leaves the form with no background image.
        /// </summary>
        private void SetBackgroundImageNColor()
        {
            try
            {
                InitBackgroudModeWithPaintColors();
                BackgroundMode bmBackImageMode = PreferenceSetting.Default.PrimaryScreenBackgroundMode;
                // Cleared first so that another mode, an empty path or a missing file leaves no
                // image from an earlier call.
                this.BackgroundImage = null;
                if (bmBackImageMode == BackgroundMode.SolidColor || bmBackImageMode == BackgroundMode.Image)
                {
                    // An MDI form's client area is drawn by its MdiClient control, so the color
                    // goes there rather than on the form; only the first MdiClient found is
                    // changed.
                    foreach (Control ctrl in this.Controls)
                    {
                        if (ctrl is MdiClient)
                        {
                            ctrl.BackColor = PreferenceSetting.Default.PrimaryScreenBackgroundColor;
                            break;
                        }
                    }
                }
                //apply if saved
                if (bmBackImageMode == BackgroundMode.Image && PreferenceSetting.Default.PrimaryScreenBackgroundImagePath.Length > 0)
                {
                    FileInfo fiBackgroundImage = new FileInfo(PreferenceSetting.Default.PrimaryScreenBackgroundImagePath);
                    if (fiBackgroundImage.Exists)
                    {
                        // The second argument turns on color correction while loading the file.
                        Bitmap bmpImg = new Bitmap(fiBackgroundImage.FullName, true);
                        this.BackgroundImage = bmpImg;
                        this.BackgroundImageLayout = PreferenceSetting.Default.PrimaryScreenBackgroundImageLayout;
                    }
                }
                this.Refresh();
            }
            catch (Exception ex)
            {
                // The log text is the outer message plus, when present, one level of inner
                // exception message on a new line.
                StringBuilder sbMsgMain = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsgMain.AppendLine();
                    sbMsgMain.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsgMain.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies saved preferences into the UI: the status bar and command panel visibility each
        /// drive both the check mark and the strip, and the two toolbar combos are selected by
        /// their saved text.
        /// </summary>
        private void LoadUserPreference()
        {
            bool bShowStatusBar = PreferenceSetting.Default.ShowStatusBar;
            mnuStatusBar.Checked = bShowStatusBar;
            statusStrip.Visible = bShowStatusBar;

            bool bViewCommandPanel = PreferenceSetting.Default.ShowCommandPanel;
            mnuToolbar.Checked = bViewCommandPanel;
            mnuCtxCommandPanel.Checked = bViewCommandPanel;
            tsToolbar.Visible = bViewCommandPanel;

            // FindString matches the first item that starts with the saved text. Unknown text
            // falls back to the first item, and an empty combo keeps -1, which leaves nothing
            // selected.
            int iFoundIndex = mnuCtxToolbarDockLocation.FindString(PreferenceSetting.Default.ToolbarDockLocation);
            if (iFoundIndex < 0 && mnuCtxToolbarDockLocation.Items.Count > 0)
                iFoundIndex = 0;
            mnuCtxToolbarDockLocation.SelectedIndex = iFoundIndex;

            iFoundIndex = mnuCtxToolbarIconStyle.FindString(PreferenceSetting.Default.ToolbarIconStyle);
            if (iFoundIndex < 0 && mnuCtxToolbarIconStyle.Items.Count > 0)
                iFoundIndex = 0;
            mnuCtxToolbarIconStyle.SelectedIndex = iFoundIndex;

            // Must run after the combo selection above, since it reads the combo text and saves it
            // back as the preference.
            UpdateToolbarIconStyle();
        }

        /// <summary>
        /// Returns the window to its no-company state. Settings and document terms are released,
        /// the default title and background are restored, company-specific items are disabled or
        /// hidden, and then only the items usable without a company are turned back on. Which
        /// company-management items appear depends on the licensed edition.
        /// </summary>
        private void CloseCompany()
        {
            // Only a signed-in session has user settings; they are saved before unload and logout
            // so current values are written first.
            if (UserSetting.IsSettingInitialized())
            {
                UserSetting.Setting.SaveSetting();
                PreferenceSetting.UnloadSetting();
                UserSetting.Logout();
            }
            CachedCompanySetting.UnloadSetting();
            RawCompanySetting.ClearSetting();

            DataPrinting.SaleDocTermConditon = "";
            DataPrinting.OrderDocTermCondition = "";
           
            this.Text = Program.Title;

            InitBackgroudModeWithPaintColors();
            ApplyDefaultBackground();

            // The toolbar is hidden whatever the ShowCommandPanel preference says; the status bar
            // is forced visible.
            statusStrip.Visible = true;tsToolbar.Visible = false;
            mnuRecent.DropDownItems.Clear();
            mnuRecent.Visible = false;
            // Example: the AddOns_REST_User edition gets no create-company or backup/restore
            // items, and delete-company appears only for Develop and Business_Manager.
            Edition appEdition = LicenseSetting.Default.AppEdition;
            bool bAllowCreateCompany = appEdition != Edition.AddOns_REST_User; ;
            bool bAllowDeleteCompany = appEdition == Edition.Develop || appEdition == Edition.Business_Manager;
            bool bAllowBackupRestore = appEdition != Edition.AddOns_REST_User;
            // Disables menu items in the first three dropdown levels under every top-level menu
            // except Windows and Help. Separators and other non-menu items are skipped, because
            // only ToolStripMenuItem has DropDownItems to walk.
            foreach (ToolStripItem menuItem in menuStrip.Items)
            {
                if (menuItem is ToolStripMenuItem && menuItem != mnuWindows && menuItem != mnuHelp)
                {
                    foreach (ToolStripItem parentItem in ((ToolStripMenuItem)menuItem).DropDownItems)
                    {
                        if (parentItem is ToolStripMenuItem)
                        {
                            ToolStripMenuItem tsParentMenuItem = (ToolStripMenuItem)parentItem;
                            tsParentMenuItem.Enabled = false;
                            foreach (ToolStripItem childMenuItem in tsParentMenuItem.DropDownItems)
                            {
                                if (childMenuItem is ToolStripMenuItem)
                                {
                                    ToolStripMenuItem tsChildMenuItem = (ToolStripMenuItem)childMenuItem;
                                    tsChildMenuItem.Enabled = false;
                                    foreach (ToolStripItem subChildMenuItem in tsChildMenuItem.DropDownItems)
                                        if (subChildMenuItem is ToolStripMenuItem)
                                            subChildMenuItem.Enabled = false;
                                }
                            }
                        }
                    }
                }
            }
            mnuAddOnTools.Enabled = false;
            mnuAddOnTools.Visible = false;

            // Blanket reset of both context menus; later lines re-enable and re-show chosen items,
            // so this must come before them.
            foreach (ToolStripItem menuItem in mnuCtxMDI.Items)
            {
                menuItem.Enabled = false;
                menuItem.Visible = false;
            }

            foreach (ToolStripItem menuItem in mnuCtxToolbar.Items)
            {
                menuItem.Enabled = false;
                menuItem.Visible = false;
            }

            tsllblPurchase.Enabled = false;
            tsllblPurchase.Visible = false;
            tsllblCashBook.Enabled = false;
            tsllblCashBook.Visible = false;
            tsllblSale.Enabled = false;
            tsllblSale.Visible = false;
            tslblCurrentFinancialYear.Visible = false;
            tslblCurrentFinancialYear.Text = "Financial Year";
            tslblCurrentFinancialYear.ToolTipText = "No Financial Year Loaded";
            tslblInfo.Visible = false;
            tslblInfo.Text = "No Comapany";
            tslblInfo.ToolTipText = "No Company Loaded";

            mnuCloseCompany.Visible = false;
            tssCloseCompany.Visible = false;
            mnuUserAccounts.Visible = false;
            mnuChangePassword.Visible = false;
            mnuSignout.Visible = false;
            tssUserGroup.Visible = false;

            mnuPOS.Enabled = false;
            mnuPOS.Visible = false;
            // Hides every Tools entry; items set visible further down override this.
            foreach (ToolStripItem mnuToolsItem in mnuTools.DropDownItems)
                mnuToolsItem.Visible = false;

            mnuSelectCompany.Enabled = true;
            mnuCreateCompany.Enabled = bAllowCreateCompany;mnuCreateCompany.Visible = bAllowCreateCompany;
            mnuDeleteCompany.Enabled = bAllowDeleteCompany;mnuDeleteCompany.Visible = bAllowDeleteCompany;
            // The recent-companies entry and its separator show only when it has entries. Its
            // children are re-enabled in case the loop above disabled them.
            if (mnuRecentCompanies.DropDownItems.Count == 0)
            {
                mnuRecentCompanies.Visible = false;
                tssRecentCompany.Visible = false;
            }
            else
            {
                mnuRecentCompanies.Enabled = true;
                mnuRecentCompanies.Visible = true;
                tssRecentCompany.Visible = true;

                foreach(ToolStripItem mnuRecentCompany in mnuRecentCompanies.DropDownItems)
                    mnuRecentCompany.Enabled = true;
            }
            mnuCompanyBackupRestore.Enabled = bAllowBackupRestore;mnuCompanyBackupRestore.Visible = bAllowBackupRestore; ttsBackupRestore.Visible = bAllowBackupRestore;
            mnuExit.Enabled = true;

            bool bAllowDBConfiguration = true;
            mnuDBCommand.Enabled = bAllowDBConfiguration;mnuDBCommand.Visible = bAllowDBConfiguration;
            mnuDBConfig.Enabled = bAllowDBConfiguration;mnuDBConfig.Visible = bAllowDBConfiguration;

            // Node license management needs a valid license, a multi-user license and a locally
            // hosted database all at once.
            bool bAllowNodeManagement = Program.IsLicenseValid && LicenseSetting.Default.MultiUser && Program.DBHostTopology == Topology.Local;
            mnuNodeLicenseManagement.Enabled = bAllowNodeManagement;mnuNodeLicenseManagement.Visible = bAllowNodeManagement;
            ttsSettingGroup.Visible = true;
            mnuDebugLogWindow.Enabled = true;mnuDebugLogWindow.Visible = true;
            mnuOptions.Enabled = true;mnuOptions.Visible = true;mnuCtxPreferenceSetting.Enabled = false;mnuCtxPreferenceSetting.Visible = false;
            mnuCtxRemoveBackground.Enabled = true;
            tssctxRefresh.Visible = true;
            mnuCtxRefresh.Enabled = true;mnuCtxRefresh.Visible = true;
            mnuCtxAbout.Enabled = true;mnuCtxAbout.Visible = true;

            mnuView.Visible = false;
            mnuMaster.Visible = false;
            mnuTransaction.Visible = false;
            mnuFrontDesk.Visible = false;
            mnuRestobar.Visible = false;
            mnuReports.Visible = false;
            mnuQuery.Visible = false;
            mnuAddOnTools.Visible = false;
            mnuRecent.Visible = false;

            mnuShowHideCommandPanel.Visible = false;

            DBH.OverwrittenSettingDBName = Program.CatalogDatabaseName;

            // Shown only for odd build numbers, e.g. build 3 shows it and build 4 hides it.
            mnuTestVersion.Visible = Program.Version.Build % 2 != 0;

            SetStatusBarMsg("Ready");
            // Forces a collection after the company data has been released.
            GC.Collect();
        }

        /// <summary>
        /// Maps the icon-style combo text onto every toolbar item's DisplayStyle and stores the
        /// text as the preference. Empty text returns before anything is changed or saved.
        /// </summary>
        private void UpdateToolbarIconStyle()
        {
            if (mnuCtxToolbarIconStyle.Text.Length == 0)
                return;
            // In icon-only mode, items without an image fall back to text so they still show
            // something.
            if (mnuCtxToolbarIconStyle.Text == "Icon Only")
            {
                foreach (ToolStripItem item in tsToolbar.Items)
                {
                    if (item.Image == null)
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    else
                        item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
            }
            else if (mnuCtxToolbarIconStyle.Text == "Text Only")
            {
                foreach (ToolStripItem item in tsToolbar.Items)
                    item.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            else
            {
                foreach (ToolStripItem item in tsToolbar.Items)
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            PreferenceSetting.Default.ToolbarIconStyle = mnuCtxToolbarIconStyle.Text;
        }

        /// <summary>
        /// Resets the MdiClient to the default color and removes the image without reading or
        /// changing the saved preference.
        /// </summary>
        private void ApplyDefaultBackground()
        {
            foreach (Control ctrl in Controls)
            {
                if (ctrl is MdiClient)
                {
                    ctrl.BackColor = PreferenceSetting.PrimaryScreenBackgroundColor1_Default;
                    break;
                }
            }
            BackgroundImage = null;
        }

        /// <summary>
        /// With bolWithParentText true, walks OwnerItem up to the top menu and prefixes each
        /// ancestor's text. Example: an item Save under File gives the prefix "File &gt; " and the
        /// label "File &gt; Save". A sender that is not a ToolStripMenuItem records nothing.
        /// </summary>
        private void UpdateRecentMenuList(object sender, bool bolWithParentText)
        {
            if (bolWithParentText == true)
            {
                ToolStripMenuItem mnuMenu = sender as ToolStripMenuItem;
                if (mnuMenu == null)
                    return;
                string mnuMenuTitlePrefix = "";
                ToolStripItem parent = mnuMenu;
                while (parent.OwnerItem != null)
                {
                    parent = parent.OwnerItem;
                    mnuMenuTitlePrefix = parent.Text + " > " + mnuMenuTitlePrefix;
                }
                UpdateRecentMenuList(sender, mnuMenuTitlePrefix);
            }
            else
                UpdateRecentMenuList(sender, "");
        }
        private void UpdateRecentMenuList(object sender)
        {
            UpdateRecentMenuList(sender, "");
        }
        /// <summary>
        /// Returns without recording when the cache size is below 1.
        /// </summary>
        private void UpdateRecentMenuList(object sender, string sMenuTitlePrefix)
        {
            ToolStripMenuItem mnuMenu = sender as ToolStripMenuItem;
            if (mnuMenu == null)
                return;            
            if (CachedCompanySetting.Default.RecentMenuCacheSize < 1)
                return;
            string sMenuText = sMenuTitlePrefix + mnuMenu.Text;
            // Removes mnemonic ampersands but keeps doubled ones, which display as one literal
            // ampersand: "&&" is swapped for a placeholder, single "&" are dropped, then the
            // placeholder is restored. Example: "&Sales && Returns" becomes "Sales && Returns".
            sMenuText = sMenuText.Replace("&&", "``~~");
            sMenuText = sMenuText.Replace("&", "");
            sMenuText = sMenuText.Replace("``~~", "&&");
            Image imgMenuIconImage = mnuMenu.Image;
            UpdateRecentMenuList(sender, sMenuText, imgMenuIconImage);
        }
        /// <summary>
        /// Keeps mnuRecent ordered most-recent-first and keyed by the source item's Name, so one
        /// source never appears twice. An entry already at the top is left alone, and one lower
        /// down is moved to the top with its existing text and icon.
        /// </summary>
        private void UpdateRecentMenuList(object sender, string sMenuText, Image imgMenuIconImage)
        {
            ToolStripMenuItem mnuMenu = sender as ToolStripMenuItem;
            if (mnuMenu == null)
                return;
            if (CachedCompanySetting.Default.RecentMenuCacheSize < 1)
                return;
            int FoundIndex = mnuRecent.DropDownItems.IndexOfKey(mnuMenu.Name);
            if (FoundIndex == 0)
                return;
            if (FoundIndex > 0)
            {
                ToolStripItem tsiRecentMenu = mnuRecent.DropDownItems[FoundIndex];
                mnuRecent.DropDownItems.RemoveAt(FoundIndex);
                mnuRecent.DropDownItems.Insert(0, tsiRecentMenu);
                return;
            }
            // When the list is full, the entry at the last allowed position is removed first.
            // Example: with a cache size of 5 and 5 entries, index 4 goes and the new entry takes
            // index 0, keeping the count at 5.
            if (mnuRecent.DropDownItems.Count >= CachedCompanySetting.Default.RecentMenuCacheSize)
                mnuRecent.DropDownItems.RemoveAt(CachedCompanySetting.Default.RecentMenuCacheSize - 1);
            ToolStripMenuItem newMenu = new ToolStripMenuItem(sMenuText, imgMenuIconImage, new EventHandler(mnuRecentMenuItem_Click), mnuMenu.Name);
            // Tag keeps the source menu item so the recent entry can refer back to it.
            newMenu.Tag = mnuMenu;
            mnuRecent.DropDownItems.Insert(0, newMenu);
            mnuRecent.Visible = true;
        }
        
        /// <summary>
        /// Closes every MDI child, then keeps closing the last form in Application.OpenForms other
        /// than this one. Returns true only when no MDI children remain and at most one extra form
        /// besides this one is still open, that extra form being allowed only when a form with
        /// ProductName "RUtil" was met.
        /// </summary>
        private bool CloseAllOpenForms()
        {
            int iLoopCount;
            foreach (Form frmChild in MdiChildren)
                frmChild.Close();
            iLoopCount = Application.OpenForms.Count;
            int iDecreaseCount = 0;
            // iLoopCount caps the attempts at the starting count of open forms. A form that
            // cancels its close, this form, or an RUtil form stays last in the list and would
            // otherwise be picked again forever.
            while (Application.OpenForms.Count > 1 && iLoopCount > 0)
            {
                Form frmOpen = Application.OpenForms[(Application.OpenForms.Count - 1)];
                if (frmOpen.ProductName == "RUtil")
                    iDecreaseCount = 1;
                else if (frmOpen != this)
                    frmOpen.Close();
                iLoopCount--;
            }
            if (MdiChildren.Length == 0 && Application.OpenForms.Count <= iDecreaseCount+1)
                return true;
            return false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs on the worker thread, polling every two seconds until DBOperation reports no
        /// pending running-balance updates. The argument is passed through as the result so the
        /// completed handler can close it.
        /// </summary>
        private void bgwRunningBalanceUpdateStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            while (DBOperation.RunningBalanceUpdateCount > 0)
            {
                System.Threading.Thread.Sleep(2000);
            }
            e.Result = e.Argument;
        }

        /// <summary>
        /// Runs back on the UI thread after the wait; a result that is not a LoadingDialog is
        /// ignored.
        /// </summary>
        private void bgwRunningBalanceUpdateStatus_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LoadingDialog loading = e.Result as LoadingDialog;
            if (loading != null)
                loading.Close();
        }

        /// <summary>
        /// Sends the app name, version and license key, each URL-escaped, as query parameters to a
        /// web service and disposes the response unread. Every error, such as no network, is
        /// swallowed so this background call cannot affect the UI.
        /// </summary>
        [DebuggerNonUserCode]
        private void bgwRESTNotify_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string sWebAPI = "http://licensing.example/clientcall";
                string sApp = "WELMERIO";
                string sVer = Uri.EscapeDataString(Program.Version.ToString());
                string sKey = Uri.EscapeDataString(LicenseSetting.Default.LicenseKey);
                HttpWebRequest request = WebRequest.Create(new Uri(string.Format("{0}/Authenticate?sApp={1}&sVer={2}&sKey={3}", sWebAPI, sApp, sVer, sKey))) as HttpWebRequest;
                request.UserAgent = string.Format("{0} v{1}", Program.Title, Program.Version);
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse) { };
            }
            catch
            {
                
            }
        }

        private void bgwCrystalReportPreInit_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Status-bar shortcuts reuse the menu item's click, so both paths run the same handler.
        /// </summary>
        private void tsllblPurchase_Click(object sender, EventArgs e)
        {
            mnuPurchaseBill.PerformClick();
        }

        private void tsllblCashBook_Click(object sender, EventArgs e)
        {
            mnuCashBookDoc.PerformClick();
        }

        private void tsllblSale_Click(object sender, EventArgs e)
        {
            mnuSaleBill.PerformClick();
        }

        /// <summary>
        /// Brings the first running calculator process to the front if there is one, otherwise
        /// starts a new one. Start or activation errors are shown and logged together with the
        /// program name.
        /// </summary>
        private void tslblCalc_Click(object sender, EventArgs e)
        {
            try
            {
                Process[] calcProcess = Process.GetProcessesByName("calc");
                if (calcProcess.Length > 0)
                {
                    NativeMethods.ActivateProcess(calcProcess[0].MainWindowHandle);
                    return;
                }
                Process pStartCalc = new Process();
                pStartCalc.StartInfo.FileName = "calc";
                // With no system error dialog, a failed start surfaces as an exception and reaches
                // the catch below.
                pStartCalc.StartInfo.ErrorDialog = false;
                pStartCalc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                pStartCalc.Start();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message + "\r\n" + "Application: Calculator (calc)", REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void tslblCurrentFinancialYear_Click(object sender, EventArgs e)
        {
            Msg.ShowInfo(tslblCurrentFinancialYear.ToolTipText);
        }

        /// <summary>
        /// Turns the info label's tooltip into a Property/Value table. Lines are split on CR and LF
        /// with blank lines dropped, each line is split on '#', and only lines giving exactly two
        /// non-empty parts are kept, with the value trimmed. Example: "Mode# Local" gives Mode and
        /// Local, while "Note" or "a#b#c" is skipped.
        /// </summary>
        private void tslblInfo_Click(object sender, EventArgs e)
        {
            try
            {
                string infoContent = tslblInfo.ToolTipText;
                if (infoContent.Length == 0)
                    return;

                char[] sepNewLine = { '\r', '\n' };
                string[] lstRows = infoContent.Split(sepNewLine, StringSplitOptions.RemoveEmptyEntries);
                if (lstRows.Length == 0)
                    return;

                DataTable dtInfo = new DataTable();
                dtInfo.Columns.Add("Property", typeof(string));
                dtInfo.Columns.Add("Value", typeof(string));
                char[] sepHash = { '#' };
                foreach (string row in lstRows)
                {
                    string[] lstCols = row.Split(sepHash, StringSplitOptions.RemoveEmptyEntries);
                    if (lstCols.Length == 2)
                    {
                        lstCols[1] = lstCols[1].Trim();
                        dtInfo.Rows.Add((object[])lstCols);
                    }
                }

                //display dialog
                DataDialogBox ddInfo = new DataDialogBox("Current Session Information", dtInfo, DataDialogBox.MessageType.Plain, DataDialogBox.ButtonType.OkOnly, true, false, FormUtil.GetNPercentScreenSize(this, 50), this.Font);
                // Cell selection lets a single value be picked instead of a whole row.
                ddInfo.CellSelectionMode = DataGridViewSelectionMode.CellSelect;
                ddInfo.ShowDialog(this);                
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsgMain = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsgMain.AppendLine();
                    sbMsgMain.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsgMain.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        //show 1/2
        private void RateMasterPurchase_FormClosed(object sender, EventArgs e)
        {
            // Reopening waits for the next Application.Idle, so the closing form finishes closing
            // before a new rate master form is shown.
            Application.Idle += new EventHandler(Application_Idle_ShowRateMasterPurchase);
        }
        private void RateMasterSale_FormClosed(object sender, EventArgs e)
        {
            Application.Idle += new EventHandler(Application_Idle_ShowRateMasterSale);
        }
        //impl 2/2
        private void Application_Idle_ShowRateMasterPurchase(object sender, EventArgs e)
        {
            // Unsubscribes before showing so the form opens once per close. Removing a newly built
            // delegate works because delegates to the same method on the same instance compare
            // equal.
            Application.Idle -= new EventHandler(Application_Idle_ShowRateMasterPurchase);
            ShowRateMasterForm(RateMaster.Operation.Purchase);
        }
        private void Application_Idle_ShowRateMasterSale(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle_ShowRateMasterSale);
            ShowRateMasterForm(RateMaster.Operation.Sale);
        }

        //show 1/2
        private void DiscountMasterPurchase_FormClosed(object sender, EventArgs e)
        {
            // Same deferred reopen as the rate master handlers, for the discount master.
            Application.Idle += new EventHandler(Application_Idle_ShowDiscountMasterPurchase);
        }
        private void DiscountMasterSale_FormClosed(object sender, EventArgs e)
        {
            Application.Idle += new EventHandler(Application_Idle_ShowDiscountMasterSale);
        }
        //impl
        private void Application_Idle_ShowDiscountMasterPurchase(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle_ShowDiscountMasterPurchase);
            ShowDiscountMasterForm(DiscountMaster.Operation.Purchase);
        }
        private void Application_Idle_ShowDiscountMasterSale(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle_ShowDiscountMasterSale);
            ShowDiscountMasterForm(DiscountMaster.Operation.Sale);
        }

        //show 1/2
        private void SaleDiscountScheme_FormClosed(object sender, EventArgs e)
        {
            // Same deferred reopen, for the sale discount scheme form.
            Application.Idle += new EventHandler(Application_Idle_ShowSaleDiscountScheme);
        }
        //impl
        private void Application_Idle_ShowSaleDiscountScheme(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle_ShowSaleDiscountScheme);
            ShowSaleDiscountSchemeForm();
        }

        //show 1/2
        private void TaxMasterPurchase_FormClosed(object sender, EventArgs e)
        {
            // Same deferred reopen, for the tax master.
            Application.Idle += new EventHandler(Application_Idle_ShowTaxMasterPurchase);
        }
        private void TaxMasterSale_FormClosed(object sender, EventArgs e)
        {
            Application.Idle += new EventHandler(Application_Idle_ShowTaxMasterSale);
        }
        //impl
        private void Application_Idle_ShowTaxMasterPurchase(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle_ShowTaxMasterPurchase);
            ShowTaxMasterForm(TaxMaster.Operation.Purchase);
        }
        private void Application_Idle_ShowTaxMasterSale(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle_ShowTaxMasterSale);
            ShowTaxMasterForm(TaxMaster.Operation.Sale);
        }
        #endregion
    }

    #endregion
}
