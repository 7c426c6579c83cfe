namespace WELMERIO.Forms
{
    partial class MainMDIForm
    {
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnuStatusBar;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuTools;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuWindows;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuHelp;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuDBConfig;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuTransaction;
        private System.Windows.Forms.ToolStripMenuItem mnuToolbar;
        private System.Windows.Forms.ToolStrip tsToolbar;
        private System.Windows.Forms.ToolStripMenuItem mnuUserAccounts;
        private System.Windows.Forms.ToolStripStatusLabel tslblInfo;
        private System.Windows.Forms.ContextMenuStrip mnuCtxToolbar;
        private System.Windows.Forms.ToolStripMenuItem mnuChangePassword;
        private System.Windows.Forms.ToolStripMenuItem mnuShowHideCommandPanel;
        private System.Windows.Forms.ContextMenuStrip mnuCtxMDI;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCommandPanel;
        private System.Windows.Forms.ToolStripStatusLabel tslblCurrentFinancialYear;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuQuery;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxRefresh;
        private System.Windows.Forms.ToolStripStatusLabel tsllblPurchase;
        private System.Windows.Forms.ToolStripStatusLabel tsllblSale;
        private System.Windows.Forms.ToolStripStatusLabel tsllblCashBook;
        private System.Windows.Forms.ToolStripMenuItem mnuSignout;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectCompany;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateCompany;
        private System.Windows.Forms.ToolStripSeparator tssCloseCompany;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuRestobar;
        private System.Windows.Forms.ToolStripSeparator tssUserGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuRecentCompanies;
        private System.Windows.Forms.ToolStripSeparator tssRecentCompany;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseCompany;
        private System.Windows.Forms.ToolStripMenuItem mnuCompanyBackupRestore;
        private System.Windows.Forms.ToolStripSeparator ttsBackupRestore;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxAbout;
        private System.Windows.Forms.ToolStripSeparator ttsSettingGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteCompany;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuAddOnTools;
        private System.Windows.Forms.ToolStripMenuItem mnuNodeLicenseManagement;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuRecent;
        private System.Windows.Forms.ToolStripMenuItem mnuDBCommand;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxPreferenceSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxRemoveBackground;
        private System.Windows.Forms.ToolStripSeparator tssctxRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnuTestVersion;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseBill;
        private System.Windows.Forms.ToolStripMenuItem mnuSaleBill;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuDebugLogWindow;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuFrontDesk;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuReports;
        private System.Windows.Forms.ToolStripComboBox mnuCtxToolbarDockLocation;
        private System.Windows.Forms.ToolStripComboBox mnuCtxToolbarIconStyle;
        private WELMERIO.Controls.Extended.ToolStripMenuItemExtended mnuPOS;
        private System.Windows.Forms.ToolStripMenuItem mnuCashBookDoc;
    }
}
