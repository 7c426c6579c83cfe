/*
 * Runs the main MDI window of the application: it paints a product and licence banner on the MDI
 * client area, handles startup and shutdown, and opens and closes company databases. Form_Load
 * hooks the client-area painter, initialises the application and loads the recent-company menu.
 * Form_Shown then runs the beta and licence checks, sets the edition text the painter reads and
 * may open a company by itself. A company counts as open while DBH.OverwrittenSettingDBName holds
 * something other than the catalog database name, and the company, close and configuration
 * handlers all test that shared value. Most menu handlers record the item in the recent-menu list
 * and then show a child form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace WELMERIO.Forms
{
  public partial class MainMDIForm : WELMERIO.Core.Util.Forms.FormExtended
  {
    // Primary screen background, read from the user's preference setting (see MainMDIForm.MenusAndStartupChecks.cs).
    private WELMERIO.Data.Structure.BackgroundMode _primaryScreenBackgroundMode;
    /// <summary>
    /// Top colour of the vertical gradient drawn when the background mode is GradientColor.
    /// </summary>
    private System.Drawing.Color _colrBackground1;
    /// <summary>
    /// Bottom colour of the same vertical gradient.
    /// </summary>
    private System.Drawing.Color _colrBackground2;
    /// <summary>
    /// Base colour for the banner's divider lines; the painter halves each channel, so (200, 100,
    /// 50) gives a pen of (100, 50, 25).
    /// </summary>
    private System.Drawing.Color _colrBottomPaint;
    // Edition text drawn on the MDI client area.
    private string _sEdition;
    // Counts deactivations of the main window; every 101st flushes the user settings.
    private int _iDefocusCtrHelper;
    // Seller text drawn under "Marketed by:" on the MDI client area; no setting supplies it.
    private string _sMarketedBy = string.Empty;

    public MainMDIForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Paints the banner as a 100-pixel band sitting 7 pixels above the status strip and toolbar.
    /// From left to right it holds the logo, edition and version, "Marketed by", and licence
    /// details. Each column starts at a divider line, and text sits 10 pixels right of the line and
    /// 5 above its top.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    private void Form_MdiClient_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
    {
      System.Drawing.Graphics g = e.Graphics;

      // Draw gradient
      if (_primaryScreenBackgroundMode == WELMERIO.Data.Structure.BackgroundMode.GradientColor)
      {
        System.Drawing.Rectangle rBack = base.ClientRectangle;
        // Inflating by 2 pixels on every side lets the gradient cover the client edges with no
        // unfilled border.
        rBack.Inflate(2, 2);
        System.Drawing.Drawing2D.LinearGradientBrush bBack = new System.Drawing.Drawing2D.LinearGradientBrush(rBack, _colrBackground1, _colrBackground2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
        g.FillRectangle(bBack, rBack);
        bBack.Dispose();
      }

      // The band is lifted by the strip heights that occupy the bottom of the client area; a
      // hidden status strip counts as 0.
      int iStatusHeight = statusStrip.Visible ? statusStrip.Height : 0;
      // The toolbar height is counted when the toolbar is visible and docked at the top, or
      // whenever it is docked at the bottom.
      int iToolBarHeight = (((tsToolbar.Visible && tsToolbar.Dock == System.Windows.Forms.DockStyle.Top) || tsToolbar.Dock == System.Windows.Forms.DockStyle.Bottom)) ? tsToolbar.Height : 0;

      // Region where items drawn
      System.Drawing.RectangleF rTransparent = new System.Drawing.RectangleF(0, base.ClientRectangle.Height - 100 - 7 - iStatusHeight - iToolBarHeight, base.ClientRectangle.Width, 100);
      // Clipping to the band keeps every later draw call, including the trimmed "Marketed by"
      // text, inside it. Example: client height 600, status strip 22 and toolbar 25 put the band
      // top at 600-100-7-22-25 = 446.
      g.Clip = new System.Drawing.Region(rTransparent);
      // Draw background rectangle
      System.Drawing.Brush sBack = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(75, 255, 255, 255));
      // Alpha 75 makes the white band semi-transparent, so the gradient or background shows
      // through it.
      g.FillRectangle(sBack, rTransparent);
      sBack.Dispose();

      // Draw WELMERIO logo
      System.Drawing.RectangleF rPic = new System.Drawing.RectangleF(rTransparent.X, rTransparent.Y, 165, 72);
      // The logo fills a fixed 165x72 box at the band's top-left corner, and the first divider is
      // placed relative to its right edge.
      g.DrawImage(WELMERIO.Properties.Resources.WELMERIOSign, rPic);

      // Color of lines
      System.Drawing.Pen pLine = new System.Drawing.Pen(System.Drawing.Color.FromArgb(_colrBottomPaint.R >> 1, _colrBottomPaint.G >> 1, _colrBottomPaint.B >> 1));
      // Initializer bold font for heading
      System.Drawing.Font fHead = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
      // Initial points for lines
      System.Drawing.PointF ptLineTop = new System.Drawing.PointF(rPic.Right + 10, rPic.Top + 10);   // Top
      // Both divider ends hang off the logo box: they start 10 pixels right of it, running from 10
      // below its top to 5 above its bottom.
      System.Drawing.PointF ptLineBottom = new System.Drawing.PointF(rPic.Right + 10, rPic.Bottom - 5);   // Bottom

      System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
      // The ellipsis trimming only takes effect in the rectangle-bounded DrawString used for the
      // seller text.
      sf.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

      g.DrawLine(pLine, ptLineTop, ptLineBottom);

      // Heading
      System.Drawing.PointF ptDetail = new System.Drawing.PointF(ptLineTop.X + 10, ptLineTop.Y - 5);
      g.DrawString("Edition:", fHead, System.Drawing.Brushes.Black, ptDetail);
      // Each detail line is indented 5 pixels and dropped 15 below its heading; undoing the indent
      // and adding 20 more gives the next heading.
      ptDetail.X += 5;
      ptDetail.Y += 15;
      // Detail
      g.DrawString(_sEdition, this.Font, System.Drawing.Brushes.Black, ptDetail);
      ptDetail.X -= 5;
      ptDetail.Y += 20;
      // Heading
      g.DrawString("Version:", fHead, System.Drawing.Brushes.Black, ptDetail);
      ptDetail.X += 5;
      ptDetail.Y += 15;
      // Detail
      g.DrawString(Program.Version.ToString(), this.Font, System.Drawing.Brushes.Black, ptDetail);

      // The second divider sits a fixed 100 pixels right of the first, so edition and version text
      // wider than that runs past it.
      ptLineTop.X += 100;
      ptLineBottom.X += 100;
      g.DrawLine(pLine, ptLineTop, ptLineBottom);

      ptDetail.X = ptLineTop.X + 10;
      ptDetail.Y = ptLineTop.Y - 5;
      // Heading
      g.DrawString("Marketed by:", fHead, System.Drawing.Brushes.Black, ptDetail);
      ptDetail.X += 5;
      ptDetail.Y += 15;
      // Detail
      System.Drawing.RectangleF rMarketedBy = new System.Drawing.RectangleF(ptDetail.X, ptDetail.Y, 200, rTransparent.Bottom - ptDetail.Y - 30);
      g.DrawString(_sMarketedBy, this.Font, System.Drawing.Brushes.Black, rMarketedBy, sf);

      // The third divider sits the seller box width plus 20 pixels right of the second.
      ptLineTop.X += rMarketedBy.Width + 20;
      ptLineBottom.X += rMarketedBy.Width + 20;
      g.DrawLine(pLine, ptLineTop, ptLineBottom);
      ptDetail.X = ptLineTop.X + 10;
      ptDetail.Y = ptLineTop.Y - 5;
      // Heading
      g.DrawString("Licensed to:", fHead, System.Drawing.Brushes.Black, ptDetail);
      ptDetail.X += 5;
      ptDetail.Y += 15;

      // A non-empty ProductID counts as licensed; otherwise the column shows the trial notice in
      // place of organisation and licence type.
      if (WELMERIO.Core.SettingProvider.LicenseSetting.Default.ProductID.Length > 0)
      {
        // Draw organization name and license information
        // Detail
        g.DrawString(WELMERIO.Core.SettingProvider.LicenseSetting.Default.Organization, this.Font, System.Drawing.Brushes.Black, ptDetail);
        ptDetail.X -= 5;
        ptDetail.Y += 20;
        // Heading
        g.DrawString("License type:", fHead, System.Drawing.Brushes.Black, ptDetail);
        ptDetail.X += 5;
        ptDetail.Y += 15;
        string sText;
        // Multi-user licences show the node limit, for example 5 gives "5 User LAN", and a limit
        // of 0 or less gives "Unlimited User LAN".
        if (WELMERIO.Core.SettingProvider.LicenseSetting.Default.MultiUser)
        {
          // Detail
          sText = (WELMERIO.Core.SettingProvider.LicenseSetting.Default.NodeLimit > 0 ? WELMERIO.Core.SettingProvider.LicenseSetting.Default.NodeLimit.ToString() : "Unlimited") + " User LAN";
        }
        else
        {
          sText = "Single User";
        }

        g.DrawString(sText, this.Font, System.Drawing.Brushes.Black, ptDetail);
      }
      else
      {
        // Draw trial version message
        System.Drawing.Font fontTrialVersionNotice = new System.Drawing.Font(this.Font.FontFamily, 16, System.Drawing.FontStyle.Bold);
        // The 16-point bold blue notice takes the place of the organisation and licence type
        // lines.
        g.DrawString("TRIAL VERSION", fontTrialVersionNotice, System.Drawing.Brushes.Blue, ptDetail);
        fontTrialVersionNotice.Dispose();
      }


      // Pens and fonts hold GDI handles, so they are disposed at the end of every paint.
      pLine.Dispose();
      fHead.Dispose();
    }

    /// <summary>
    /// Counts deactivations of the main window and does periodic housekeeping on the
    /// hundred-and-first.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    private void Form_Deactivate(System.Object sender, System.EventArgs e)
    {
      try
      {
        _iDefocusCtrHelper++;

        if (_iDefocusCtrHelper > 100)
        {
          // Settings are saved only while a company database is selected (not the catalog) and the
          // user settings have been initialised.
          if (WELMERIO.Shared.SQLClient.DBH.OverwrittenSettingDBName != Program.CatalogDatabaseName && WELMERIO.Core.SettingProvider.UserSetting.IsSettingInitialized())
          {
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SaveSetting(true);   // Called to reduce memory footprint
          }

          // Forces a full garbage collection, then restarts the count whether or not settings were
          // saved.
          GC.Collect();
          _iDefocusCtrHelper = 0;
        }              // If
      }
      catch (Exception)
      {
        // Any failure while saving just restarts the count, so deactivation never raises an
        // exception.
        _iDefocusCtrHelper = 0;
      }
    }

    /// <summary>
    /// Startup order matters here: the painter is hooked before the first paint, and
    /// InitApplication must succeed before any company or MRU state is touched. The form closes
    /// when it fails.
    /// </summary>
    private void Form_Load(System.Object sender, System.EventArgs e)
    {
      // Tools > Options > "Show Debug Log Window on Startup"
      if (WELMERIO.Core.RUtil.MyCore.GetBool(WELMERIO.Core.RUtil.RegHandler.GetAppSetting("MiscSetting", "DebugWindowShowOnStartup", "False")))
        Program.ShowDebugLogWindow();

      // The window opens in the state it was closed in (saved by Form_FormClosed), never
      // minimized.
      System.Windows.Forms.FormWindowState fwsSaved;
      // A missing or unparsable value fails TryParse and keeps the designer's window state.
      if (System.Enum.TryParse(System.Convert.ToString(WELMERIO.Core.RUtil.RegHandler.GetAppSetting(this.Name, "WinState", "")), out fwsSaved)
        && fwsSaved != System.Windows.Forms.FormWindowState.Minimized)
        this.WindowState = fwsSaved;

      // The MDI client area paints the background and the product details.
      foreach (System.Windows.Forms.Control ctrl in this.Controls)
      {
        if (ctrl is System.Windows.Forms.MdiClient)
        {
          // Only the first MdiClient control gets the handler, as the loop stops once it is
          // hooked.
          ctrl.Paint += Form_MdiClient_Paint;
          break;
        }
      }
      InitBackgroudModeWithPaintColors();

      // The splash screen initialises the application; without it the program does not start.
      if (!InitApplication())
      {
        // Closing here fires FormClosing with a non-user reason, so no exit question is asked.
        this.Close();
        return;
      }

      // The program starts with no company: menus in that state, settings on the catalog database.
      CloseCompany();

      // The recent companies are kept under the database server, which InitApplication sets.
      LoadCompanyMRUListFromRegistry();

      // RunWorkerAsync throws if the worker is already running, hence the IsBusy guard.
      if (!bgwCrystalReportPreInit.IsBusy)
        bgwCrystalReportPreInit.RunWorkerAsync();
    }

    /// <summary>
    /// Runs after the window is first shown: expiry and licence checks, the edition text for the
    /// banner, the title, the notify worker, then the optional automatic company opening.
    /// </summary>
    private void Form_Shown(System.Object sender, System.EventArgs e)
    {
      mnuTestVersion.Visible = false;
      DateTime dtBetaExpiry = new DateTime(2019, 3, 31);

      mnuTestVersion.Text = "BETA EXP " + dtBetaExpiry.ToString("dd-MM-yyyy");
      // Builds with an odd build number are treated as betas. Once past the expiry date the menu
      // is disabled and the application exits; within the last 7 days before it, a warning is
      // shown and startup goes on.
      if (Program.Version.Build % 2 != 0 && DateTime.Today > dtBetaExpiry)
      {
        Core.Util.Msg.ShowError("Beta Version Expired\r\n\r\nPlease contact support to acquire release version");
        menuStrip.Enabled = false;
        System.Windows.Forms.Application.Exit();
        return;
      }
      else if (Program.Version.Build % 2 != 0 && DateTime.Today.AddDays(7) > dtBetaExpiry)
      {
        Core.Util.Msg.ShowError("Beta Version Expiring on " + dtBetaExpiry.ToString("dd/MM/yyyy") + ".\r\n\r\nPlease contact support to acquire release version");
      }

      PerformLicenseCheck();

      // The painter draws _sEdition, so the banner shows no edition text until this runs.
      _sEdition = WELMERIO.Core.SettingProvider.LicenseSetting.Default.AppEdition.ToString().ToUpper();

      this.Text = Program.Title;

      if (!bgwRESTNotify.IsBusy)
        bgwRESTNotify.RunWorkerAsync();

      // Activation comes before the trial notice and any company prompt, so these open over a
      // focused main window.
      this.Activate();
      
      ShowTrialIntimationIfApplicable();


      // Attempt commnand line company loading if required
      int iStartupCompanySelection = System.Convert.ToInt32(WELMERIO.Core.RUtil.RegHandler.GetAppSetting("MiscSetting", "StartupCompanySelection", "0"));

      // StartupCompanySelection 1 opens the select-company dialog, 2 opens the first recent
      // company, and 3 asks first with a 5-second countdown dialog. Any other value, or an empty
      // recent list for 2 and 3, leaves no company open.
      if (iStartupCompanySelection == 1)
      {
        // Evoke select company option
        mnuSelectCompany.PerformClick();
      }
      else if (iStartupCompanySelection == 2 && mnuRecentCompanies.DropDownItems.Count > 0)
      {
        mnuRecentCompanies.DropDownItems[0].PerformClick(); // Load Company
      }
      else if (iStartupCompanySelection == 3 && mnuRecentCompanies.DropDownItems.Count > 0)
      {
        // Prompt with COuntdown Dialog for open company
        if (WELMERIO.Core.Util.Forms.DialogBox.ShowInfo("Loading Company " + mnuRecentCompanies.DropDownItems[0].Text, 5, WELMERIO.Core.Util.Forms.DialogBox.ButtonType.OK) == System.Windows.Forms.DialogResult.OK)
          mnuRecentCompanies.DropDownItems[0].PerformClick(); // Load Company
      }
    }

    /// <summary>
    /// Only closes started by the user are questioned. Application.Exit, Windows shutdown and
    /// similar reasons pass straight through.
    /// </summary>
    private void Form_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
      {
        // Exit is refused while any running balance update is in progress, and the notification is
        // shown so the user can follow it.
        if (DBOperation.RunningBalanceUpdateCount > 0)
        {
          WELMERIO.Core.Util.Msg.ShowWarning("Running Balance Update is in progress\r\n\r\nPlease wait until it completes");

          ShowRunningBalanceUpdateNotification();


          e.Cancel = true;
          return;
        }

        // Only an explicit Yes lets the window close; No, Cancel or dismissing the box cancels the
        // close.
        if (WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to exit " + Program.AppShortName + "?", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
        {
          e.Cancel = true;
          return;
        }
      }
    }

    /// <summary>
    /// Saves the recent-company list, the window state and changed user settings, and asks an open
    /// update window to exit. Any exception is swallowed so closing always completes.
    /// </summary>
    private void Form_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      try
      {
        // Save Most Recently Used Company List
        string sPrevMRUCompaany;
        int iMRUCount = 0;
        // The section is deleted first so that entries dropped from the menu do not survive as
        // stale CompN values.
        WELMERIO.Core.RUtil.RegHandler.DelAppSetting(GetRecentCompanyMRURegSectionName());
        foreach (System.Windows.Forms.ToolStripItem item in mnuRecentCompanies.DropDownItems)
        {
          // The list ends at the first item without a database name in Tag, so items after it are
          // not saved.
          if (item.Tag == null)
            break;

          sPrevMRUCompaany = item.Tag.ToString();
          if (sPrevMRUCompaany.Length == 0)
            break;

          // Each entry is saved as "menu text|database name" under Comp1, Comp2 and so on in menu
          // order, for example "Shop A|DB_A" as Comp1.
          sPrevMRUCompaany = item.Text + "|" + sPrevMRUCompaany;
          iMRUCount += 1;
          WELMERIO.Core.RUtil.RegHandler.SaveAppSetting(GetRecentCompanyMRURegSectionName(), "Comp" + iMRUCount.ToString(), sPrevMRUCompaany);

        }       // For Each
        // Form_Load reads this value back through Enum.TryParse, and never restores Minimized.
        WELMERIO.Core.RUtil.RegHandler.SaveAppSetting(this.Name, "WinState", this.WindowState);

        // Check if update exe is running, if yes try to exit
        int iHWND = WELMERIO.Windows.Native.NativeMethods.FindWindowByTitle("WELMERIO Update");
        // FindWindowByTitle gives 0 when no window has that title, so nothing is sent.
        if (iHWND != 0)
        {
          WELMERIO.Windows.Native.NativeMethods.SendCommandToProcess(new IntPtr(iHWND), "Exit");

        }

        // Save Setting

        if (WELMERIO.Core.SettingProvider.UserSetting.IsSettingInitialized() && WELMERIO.Core.SettingProvider.UserSetting.Setting.IsSettingChanged)
        {
          // The window is hidden before the save so it does not linger on screen while settings
          // are written.
          this.Visible = false;
          WELMERIO.Core.SettingProvider.UserSetting.Setting.SaveSetting();  // Save user setting
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Asks first, then empties the stored recent-company section and reloads the menu from it.
    /// </summary>
    private void mnuCompanyMRUClearAll_Click(System.Object sender, System.EventArgs e)
    {
      if (WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to clear recently selected company list?", System.Windows.Forms.MessageBoxButtons.YesNoCancel) != System.Windows.Forms.DialogResult.Yes)
        return;
      WELMERIO.Core.RUtil.RegHandler.DelAppSetting(GetRecentCompanyMRURegSectionName());
      LoadCompanyMRUListFromRegistry();
    }



    /// <summary>
    /// Opens the company whose database name is the clicked item's Tag. It first confirms a switch,
    /// closes child forms and the current company, and checks that the database exists. It also
    /// reads the days since its last backup before loading.
    /// </summary>
    private void mnuCompanyMRU_Click(System.Object sender, System.EventArgs e)
    {
      System.Windows.Forms.ToolStripMenuItem mnuItem = (System.Windows.Forms.ToolStripMenuItem)sender;
      string sDatabaseName = mnuItem.Tag.ToString();

      // Clicking the company already open does nothing.
      if (WELMERIO.Shared.SQLClient.DBH.OverwrittenSettingDBName == sDatabaseName)
        return;

      // The confirmation is asked only when a company other than the catalog is open.
      if (WELMERIO.Shared.SQLClient.DBH.OverwrittenSettingDBName != Program.CatalogDatabaseName)
      {
        // If open, Close Company
        if (WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to change company to " + Environment.NewLine + mnuItem.Text + "?",
            System.Windows.Forms.MessageBoxButtons.YesNoCancel) != System.Windows.Forms.DialogResult.Yes)
          return;
      }

      // Switching stops if any child form refuses to close, and the current company stays open.
      if (!CloseAllOpenForms())
      {
        WELMERIO.Core.Util.Msg.ShowWarning("Please close all the open window and then try closing the company again");
        return;
      }

      CloseCompany();


      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.AppendLine("SELECT CASE ");
      sb.AppendLine("      WHEN EXISTS (");
      sb.AppendLine("            SELECT NAME");
      sb.AppendLine("            FROM sys.databases");
      sb.AppendLine("            WHERE NAME = @DB_NAME");
      sb.AppendLine("            )");
      sb.AppendLine("         THEN 1");
      sb.AppendLine("      ELSE 0");
      sb.AppendLine("      END AS bolDBExists,");
      sb.AppendLine("   (");
      sb.AppendLine("      SELECT DATEDIFF(dd, dteLastBackup, GETDATE())");
      // The catalog database name is inserted as the first part of a three-part name, while the
      // company name goes in as the @DB_NAME parameter.
      sb.AppendFormat("      FROM {0}.dbo.CatalogMaster\r\n", Program.CatalogDatabaseName);
      sb.AppendLine("      WHERE vDatabaseName = @DB_NAME");
      sb.AppendLine("      ) AS iBackupOldDay;");
      string sSQL = sb.ToString();

      // Check if the database exist or not
      WELMERIO.Shared.SQLClient.DBH dbCompanyExist = new WELMERIO.Shared.SQLClient.DBH("Company DB Exist Check from recent MRU connection");
      int iBackupOldDay = -1;
      try
      {
        System.Data.SqlClient.SqlCommand cmdExist = new SqlCommand(sSQL);
        // The parameter is NVarChar(50), matching the length given for database names in this
        // query.
        cmdExist.Parameters.Add("@DB_NAME", SqlDbType.NVarChar, 50).Value = sDatabaseName;
        System.Data.DataTable dtCount = dbCompanyExist.GetInitedDataTableObject(cmdExist, true);

        // Column 0 is 1 when sys.databases has the name. When it doesn't, the user may drop the
        // menu entry, and either way no load is attempted.
        if (!System.Convert.ToBoolean(dtCount.Rows[0][0]))
        {
          // Remove MRU entry.
          if (Core.Util.Msg.AskQuestion("The database for the company" + Environment.NewLine
                  + mnuItem.Text + Environment.NewLine + "is not exist or accessible" + Environment.NewLine + Environment.NewLine +
                  "Database Name: " + sDatabaseName + Environment.NewLine + Environment.NewLine
                  + "Would you like to remove the recent menu for this entry?",
                  System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
          {
            try
            {
              mnuRecentCompanies.DropDownItems.Remove(mnuItem);
            }
            catch
            {
            }
          }
          return;
        }

        // A NULL backup date, or no catalog row, gives an empty value, and iBackupOldDay then
        // stays -1.
        if (!string.IsNullOrEmpty(dtCount.Rows[0][1].ToString()))
          iBackupOldDay = Core.RUtil.MyCore.GetInt(dtCount.Rows[0][1]);

      }
      catch (System.Exception ex)
      {
        // The warning shows only the outer message; the inner exception message is appended
        // afterwards and goes only to the event log.
        System.Text.StringBuilder sbErrMsg = new System.Text.StringBuilder(ex.Message);

        WELMERIO.Core.Util.Msg.ShowWarning(sbErrMsg);
        if (ex.InnerException != null)
        {
          sbErrMsg.AppendLine();
          sbErrMsg.AppendLine(ex.InnerException.Message);
        }
        Program.LogEvent(sbErrMsg.ToString(), Core.RUtil.REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name,
                      System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
      }
      finally
      {
        if (dbCompanyExist != null)
          dbCompanyExist.Dispose();
      }

      // An error in the check above still falls through to loading, with iBackupOldDay left at -1.
      // A failed load closes the company again.
      if (!LoadCompany(sDatabaseName))
      {
        CloseCompany();
        return;
      }

      // Read-only mode skips the backup reminder entirely.
      if (!Program.IsProgramReadOnly)
        CheckAskDoIfBackupRequired(sDatabaseName, iBackupOldDay,
                                     WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.BackupNotificationFrequenceyDay);

    }

    /// <summary>
    /// Flips the View menu toolbar item and shows or hides the toolbar to match, without writing
    /// the ShowCommandPanel preference.
    /// </summary>
    private void mnuCtxCommandPanel_Click(System.Object sender, System.EventArgs e)
    {
      mnuToolbar.Checked = !mnuToolbar.Checked;
      tsToolbar.Visible = mnuToolbar.Checked;
    }

    /// <summary>
    /// Closes the open company after confirmation, then points the setting database back to the
    /// catalog.
    /// </summary>
    private void mnuCloseCompany_Click(System.Object sender, System.EventArgs e)
    {
      try
      {
        // Nothing happens when no company is open (empty name or the catalog) or the user does not
        // answer Yes.
        if (WELMERIO.Shared.SQLClient.DBH.OverwrittenSettingDBName.Length == 0
            || WELMERIO.Shared.SQLClient.DBH.OverwrittenSettingDBName == Program.CatalogDatabaseName
            || WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to close the current company?") != System.Windows.Forms.DialogResult.Yes)
          return;

        if (!CloseAllOpenForms())
        {
          WELMERIO.Core.Util.Msg.ShowWarning("Please close all the open window and then try closing the company again");
          return;
        }

        CloseCompany();

        // This reset is what later handlers treat as no company being open.
        WELMERIO.Shared.SQLClient.DBH.OverwrittenSettingDBName = Program.CatalogDatabaseName;
      }
      catch
      {
        // Any exception silently ends the close attempt.
        return;
      }
    }

    private void mnuExit_Click(System.Object sender, System.EventArgs e)
    {
      this.Close();
    }


    #region " Stock Master "

    /// <summary>
    /// The master and transaction handlers below follow one pattern: record the menu item in the
    /// recent list, then create a new form and show it through ShowChild.
    /// </summary>
    private void mnuUnit_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new UnitMasterForm();
      ShowChild(frm);
    }

    private void mnuProvinceMaster_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new ProvinceMaster();
      ShowChild(frm);
    }

    private void mnuTaxTypeMaster_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new TaxTypeMaster();
      ShowChild(frm);
    }

    private void mnuRegionalTaxType_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new RegionalTaxType();
      ShowChild(frm);
    }


    private void mnuPurchaseRate_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      ShowRateMasterForm(RateMaster.Operation.Purchase);
    }

    private void mnuSaleRate_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      ShowRateMasterForm(RateMaster.Operation.Sale);
    }


    /// <summary>
    /// Offers four choices and matches the result by exact text, so any change to an option string
    /// must also be made in its comparison below.
    /// </summary>
    private void mnuProductMasterPrice_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(mnuProductMasterPrice);
      List<string> listOption = new List<string> {
        "List Product with positive balance and undefined market price",
        "List Product with positive balance only",
        "List all Products",
        "Import Product Market Price from Excel"
      };

      Core.Util.Forms.OptionSelectionDialog odlg = new Core.Util.Forms.OptionSelectionDialog("Please select the stockable product filter condition", listOption);
      if (odlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        return;

      if (odlg.RetultOption == "List Product with positive balance and undefined market price")
      {
        // List Product with positive balance
        // Check MRP field is blank or zero
        Form frm = new ProductMarketPriceMaster(ProductMarketPriceMaster.FilterConditon.PositiveStockWithUndefinedMarketPrice);
        ShowChild(frm);
      }
      else if (odlg.RetultOption == "List Product with positive balance only")
      {
        // Product with positive balance only
        Form frm = new ProductMarketPriceMaster(ProductMarketPriceMaster.FilterConditon.PositiveStockOnly);
        ShowChild(frm);
      }
      else if (odlg.RetultOption == "List all Products")
      {
        // All product
        Form frm = new ProductMarketPriceMaster(ProductMarketPriceMaster.FilterConditon.AllProduct);
        ShowChild(frm);
      }
      else if (odlg.RetultOption == "Import Product Market Price from Excel")
      {
        MarketRateWithBarcodeImport dlg = new MarketRateWithBarcodeImport();
        // The import returns when the dialog is cancelled or yields no rows.
        if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK || dlg.ImportedData == null || dlg.ImportedData.Rows.Count == 0)
          return;

        System.Data.DataTable dtExcelData = dlg.ImportedData;
      }
    }

    /// <summary>
    /// The recent list is given the menu field itself rather than sender, so the same item is
    /// recorded whichever control raised the click.
    /// </summary>
    private void mnuBatchRateUpdate_Click(object sender, EventArgs e)
    {
      UpdateRecentMenuList(mnuBatchRateUpdate);
      Form frm = new WELMERIO.Forms.BatchMasterRateUpdate();
      ShowChild(frm);
    }

    private void mnuPurchaseDiscount_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      ShowDiscountMasterForm(DiscountMaster.Operation.Purchase);
    }

    private void mnuSaleDiscount_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      ShowDiscountMasterForm(DiscountMaster.Operation.Sale);
    }

    private void mnuPurchaseTax_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      ShowTaxMasterForm(TaxMaster.Operation.Purchase);
    }

    private void mnuSaleTax_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      ShowTaxMasterForm(TaxMaster.Operation.Sale);
    }

    private void mnuGSTTaxRule_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new GSTTaxRuleMaster();
      ShowChild(frm);
    }

    private void mnuProductGroup_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new ProductGroupMasterForm();
      ShowChild(frm);
    }

    private void mnuProductCategory_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new ProductCategoryMasterForm();
      ShowChild(frm);
    }

    #endregion

    #region " Account Master "

    private void mnuPartyGroup_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new PartyGroupMaster();
      ShowChild(frm);
    }

    private void mnuPartyCategory_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new PartyCategoryMaster();
      ShowChild(frm);
    }

    #region "Products "

    private void mnuProduct_Click(System.Object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new ProductMasterForm();
      ShowChild(frm);
    }

    private void mnuHSNSACMaster_Click(object sender, EventArgs e)
    {
      UpdateRecentMenuList(sender);
      Form frm = new HSNSACMaster();
      ShowChild(frm);

    }

    private void mnuBulkProductHSNSetting_Click(object sender, EventArgs e)
    {
      UpdateRecentMenuList(sender);
      Form frm = new ProductBulkHSNSettingWithTax();
      ShowChild(frm);

    }

    private void mnuUpdateProductHSNWithTaxRate_Click(object sender, EventArgs e)
    {
      UpdateRecentMenuList(sender);
      Form frm = new WELMERIO.Forms.Transaction.HSNWithTaxRateImportDialog();
      ShowChild(frm);
    }

    #endregion

    #region "Other Masters"

    private void mnuCostCenterMaster_Click(object sender, EventArgs e)
    {
      UpdateRecentMenuList(mnuCostCenterMaster);
      Form frm = new CostCenterMasterForm();
      ShowChild(frm);
    }

    private void mnuStoreLocationMaster_Click(object sender, EventArgs e)
    {
      UpdateRecentMenuList(sender);
      Form frm = new StoreLocationMaster();
      ShowChild(frm);
    }

    #endregion
    #endregion

    #region " Transactions "

    #region "Cash Book"

    private void mnuCashBookReceiptDoc_Click(object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(mnuCashBookReceiptDoc);
      Form frm = new WELMERIO.Forms.Transaction.CashBookDocument(WELMERIO.Forms.Transaction.CashBookDocument.DocumentMode.ReceiptOnly);
      ShowChild(frm);
    }

    private void mnuCashBookPaymentDoc_Click(object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(mnuCashBookPaymentDoc);
      Form frm = new WELMERIO.Forms.Transaction.CashBookDocument(WELMERIO.Forms.Transaction.CashBookDocument.DocumentMode.PaymentOnly);
      ShowChild(frm);
    }

    private void mnuCashBookDoc_Click(object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(mnuCashBookDoc);
      Form frm = new WELMERIO.Forms.Transaction.CashBookDocument();
      ShowChild(frm);
    }

    private void mnuMultiplePartyReceipts_Click(object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(mnuMultiplePartyReceipts);
      Form frm = new WELMERIO.Forms.Transaction.CashBookMultiParty(WELMERIO.Forms.Transaction.CashBookMultiParty.DocumentMode.MultiReceipt);
      ShowChild(frm);
    }

    private void mnuMultiplePartyPayments_Click(object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(mnuMultiplePartyPayments);
      System.Windows.Forms.Form frm = new WELMERIO.Forms.Transaction.CashBookMultiParty(WELMERIO.Forms.Transaction.CashBookMultiParty.DocumentMode.MultiPayment);
      ShowChild(frm);
    }

    #endregion

    #region "Purchase"

    private void mnuPurchaseOrder_Click(object sender, System.EventArgs e)
    {
      // This overload also receives the caption and image stored for the recent entry.
      UpdateRecentMenuList(mnuPurchaseOrder, "Purchase Order Document", mnuPurchaseOrder.Image);
      System.Windows.Forms.Form frm = new WELMERIO.Forms.Transaction.PurchaseOrderDoc();
      ShowChild(frm);
    }

    private void mnuPurchaseChallan_Click(object sender, System.EventArgs e)
    {
    }

    private void mnuPurchaseBill_Click(object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(mnuPurchaseBill, "Purchase Document", mnuPurchaseBill.Image);
      Form frm = new WELMERIO.Forms.Transaction.PurchaseDoc();
      ShowChild(frm);
    }

    #endregion

    #endregion

    #region " Advanced "

    /// <summary>
    /// Starts DBCommand.exe against the current setting connection's server and database.
    /// </summary>
    private void mnuDBCommand_Click(System.Object sender, System.EventArgs e)
    {
      try
      {
        System.Data.SqlClient.SqlConnectionStringBuilder csb = Shared.SQLClient.DBH.GetSettingConStringBuilder();
        string sArgument = string.Format("-Host=\"{0}\" -Database=\"{1}\"", csb.DataSource, csb.InitialCatalog);
        // Credentials are handed on only for SQL authentication. Windows authentication needs
        // just the host and database. The password goes in the tool's environment, which it
        // inherits at its start, as other local processes can read a command line.
        if (!csb.IntegratedSecurity)
        {
          sArgument += string.Format(" -UserID=\"{0}\"", csb.UserID);
          Environment.SetEnvironmentVariable("DBCOMMAND_PASSWORD", csb.Password);
        }

        try
        {
          Core.Util.OSUtil.ExecuteFile(System.IO.Path.Combine(Program.Path, "DBCommand.exe"), sArgument, true, Program.Path, true, System.Diagnostics.ProcessWindowStyle.Normal);
        }
        finally
        {
          // The finally clears the password from this process's environment even when the launch
          // throws.
          Environment.SetEnvironmentVariable("DBCOMMAND_PASSWORD", null);
        }
      }
      catch (Exception ex)
      {
        // Errors from reading the connection or starting the tool are shown as a message box
        // rather than thrown.
        Core.Util.Msg.ShowError(ex.Message);
      }
    }

    /// <summary>
    /// Runs DBConfig.exe, but only while no company database is open.
    /// </summary>
    private void mnuDBConfig_Click(System.Object sender, System.EventArgs e)
    {
      if (Shared.SQLClient.DBH.OverwrittenSettingDBName.Length != 0 && Shared.SQLClient.DBH.OverwrittenSettingDBName != Program.CatalogDatabaseName)
      {
        Core.Util.Msg.ShowWarning("Please close currently loaded company before changing database connection");
        return;
      }

      // Call Database Configuration      
      System.Data.SqlClient.SqlConnectionStringBuilder csb = new System.Data.SqlClient.SqlConnectionStringBuilder(WELMERIO.Shared.SQLClient.DBH.GetSettingConnectionString());
      _ = csb.DataSource.ToUpper();
      string sDatabaseVersion = Program.DefaultSupportedDBVersion.ToString();

      // A non-zero result from ExecuteFile just refocuses the window. Zero makes the application
      // exit, so the new connection is picked up on restart.
      if (Core.Util.OSUtil.ExecuteFile(System.IO.Path.Combine(Program.Path, "DBConfig.exe"), WELMERIO.Core.Util.OSUtil.GetFormattedArgument("support@vendor.example", sDatabaseVersion, Program.AppShortName, Program.ConnectionSettingXMLFilePath)
          , true, Program.Path, true) != 0)
      {
        this.Activate();
      }
      else
      {
        Core.Util.Forms.DialogBox.ShowInfo("The application will exit now" + "\r\nYou may restart it to apply connection change", 10);
        System.Windows.Forms.Application.Exit();
      }
    }

    /// <summary>
    /// Starts Activator.exe with the connection settings file path and the NODELICENSEMANAGEMENT
    /// argument.
    /// </summary>
    private void mnuNodeLicenseManagement_Click(object sender, EventArgs e)
    {
      Core.Util.OSUtil.ExecuteFile(System.IO.Path.Combine(Program.Path, "Activator.exe"), Core.Util.OSUtil.GetFormattedArgument(Program.ConnectionSettingXMLFilePath, "NODELICENSEMANAGEMENT"), true, Program.Path, true);
    }

    #endregion

    #region " Production Consumption "

    private void mnuProductionConsumptionDoc_Click(object sender, System.EventArgs e)
    {
      UpdateRecentMenuList(sender);
      System.Windows.Forms.Form frm = new ProductionConsumptionDoc();
      ShowChild(frm);
    }

    #endregion

    #region " Interstock Transfer"

    private void mnuInterStockTransfer_Click(object sender, System.EventArgs e)
    {
      this.UpdateRecentMenuList(sender);
      Form frm = new WELMERIO.Forms.Transaction.StockTransferDoc();
      ShowChild(frm);
    }

    #endregion

    #region " View Menu "

    private void mnuCtxRemoveBackground_Click(System.Object sender, System.EventArgs e)
    {
      // Clearing BackgroundImage leaves the client-area banner, which is painted on its own.
      this.BackgroundImage = null;
    }

    private void mnuCtxRefresh_Click(System.Object sender, System.EventArgs e)
    {
      // Repaints the window, which also redraws the banner, then forces a garbage collection.
      this.Refresh();
      GC.Collect();
    }

    /// <summary>
    /// Mirrors mnuToolbar's checked state, as it stands when the handler runs, to the context menu
    /// item by flipping it. It also shows or hides the toolbar and stores the ShowCommandPanel
    /// preference.
    /// </summary>
    private void mnuToolbar_Click(System.Object sender, System.EventArgs e)
    {
      mnuCtxCommandPanel.Checked = !mnuCtxCommandPanel.Checked;
      tsToolbar.Visible = mnuToolbar.Checked;
      Core.SettingProvider.PreferenceSetting.Default.ShowCommandPanel = mnuToolbar.Checked;
    }

    private void mnuStatusBar_Click(System.Object sender, System.EventArgs e)
    {
      // The status strip height feeds the banner position, so toggling it moves the band on the
      // next paint.
      statusStrip.Visible = mnuStatusBar.Checked;
      Core.SettingProvider.PreferenceSetting.Default.ShowStatusBar = mnuStatusBar.Checked;
    }

    /// <summary>
    /// Shows the "What's going on" dialog with the stored startup choice, which defaults to true
    /// when settings are not yet initialised.
    /// </summary>
    private void mnuWhatsGoingOn_Click(System.Object sender, System.EventArgs e)
    {
      bool bShowSplashAtStartup = true;
      if (Core.SettingProvider.UserSetting.IsSettingInitialized())
        bShowSplashAtStartup = System.Convert.ToBoolean(Core.SettingProvider.UserSetting.Setting.GetSetting("SHOW_WHATS_GOING_ON", true.ToString()));

      AdvertiseDialog frm = new AdvertiseDialog(bShowSplashAtStartup);
      System.Windows.Forms.DialogResult dr = frm.ShowDialog(this);
      if (Core.SettingProvider.UserSetting.IsSettingInitialized())
      {
        // Yes stores true and No stores false; any other result, or uninitialised settings, leaves
        // the setting unchanged.
        if (dr == System.Windows.Forms.DialogResult.Yes)
        {
          Core.SettingProvider.UserSetting.Setting.SetSetting("SHOW_WHATS_GOING_ON", true.ToString());
        }
        else if (dr == System.Windows.Forms.DialogResult.No)
        {
          Core.SettingProvider.UserSetting.Setting.SetSetting("SHOW_WHATS_GOING_ON", false.ToString());
        }
      }
    }

    #endregion
  }
}
