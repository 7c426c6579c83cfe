/*
 * Sets up a preferences dialog whose document section pairs a tree of document types with a tab
 * control holding one settings page per type. The constructor first builds the controls through
 * InitializeComponent. It then registers twenty icons in imgLstDocument under string keys. Finally
 * it looks up twenty named child nodes under the first root of tvwDoc. For each one it stores, in
 * Tag, the position of its matching page in tabCtlDocumentSetting and, in ImageKey, one of the
 * icon keys just registered, each key used once. The two boolean fields and the control fields are
 * the only state the class holds.
 */
namespace WELMERIO.Forms
{
    using System;
    using System.Windows.Forms;
    using WELMERIO.Controls.Extended;
    using WELMERIO.Core.Util.Forms;

    public partial class UserPreferenceDialog : FormExtended
    {
        /// <summary>
        /// Neither flag has an initializer, so both start as false whenever a dialog is
        /// constructed; nothing in the constructor changes them.
        /// </summary>
        private bool _bolSettingChanged;
        private bool _bolCustomThemeAttribChanged;
        /// <summary>
        /// Like every control field below, this is declared without an initializer and stays null
        /// until assigned. The constructor dereferences imgLstDocument, tvwDoc and
        /// tabCtlDocumentSetting straight after InitializeComponent, so InitializeComponent must
        /// assign those three or construction throws.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabCtrl;
        private TabPage tpVisualStyle;
        private Label label3;
        private GroupBox gbPrimaryScreen;
        private ComboBoxExtended cmbImageLayout;
        private Label label1;
        private ButtonExtended cmdPrimaryScreenBrowseBackImage;
        private Label label2;
        private TextBoxExtended txtPrimaryScreenBackImagePath;
        private ButtonExtended cmdOK;
        private ButtonExtended cmdCancel;
        private OpenFileDialog openImageFileDlg;
        private ColorCombo ccmbPrimaryScreenBGColor1;
        private Label label4;
        private Label label9;
        private GroupBox gbDGV;
        private ColorCombo ccmbDGVAltRowColor;
        private ColorCombo ccmbDGVDefaultRowColor;
        private Label label5;
        private ColorCombo ccmbDGVTotalRowColor;
        private Label label7;
        private FontDialog fontDialog;
        private Label label10;
        private ButtonExtended cmdDGVFontBrowse;
        private TextBoxExtended txtDGVFont;
        private LinkLabelExtended linkResetDataGridView;
        private LinkLabelExtended linkResetPrimaryScreenBackground;
        private GroupBox gbFont;
        private LinkLabelExtended linkResetFont;
        private PanelExtended panBottom;
        private TableLayoutPanelExtended tlpMiddle;
        private TabPage tpDocument;
        /// <summary>
        /// Holds icons under string keys rather than only by position, so tree nodes can name their
        /// icon through ImageKey and stay correct if icons are added in a different order.
        /// </summary>
        private ImageList imgLstDocument;
        /// <summary>
        /// Its first root node must contain children whose Name keys run from ndDocCommonSetting to
        /// ndDocBar, because the constructor finds each one by key rather than by index.
        /// </summary>
        private TreeView tvwDoc;
        private GroupBox gbDocJournal;
        private GroupBox gbDocCashBook;
        private GroupBox gbDocOrderProcess;
        private GroupBox gbDocSaleRtn;
        private GroupBox gbDocPurcRtn;
        private GroupBox gbDocSale;
        private GroupBox gbDocPurc;
        private ComboBoxExtended cmbSaleDefautSaveAction;
        private Label label15;
        private ComboBoxExtended cmbPurchaseDefautSaveAction;
        private Label label14;
        private GroupBox gbDocOrderReceive;
        private ComboBoxExtended cmbOrderReceiveDefautSaveAction;
        private Label label16;
        private ComboBoxExtended cmbCashBookDefautSaveAction;
        private Label label13;
        private TabPage tpCustomTheme;
        private ComboBoxExtended cmbPurchaseTheme;
        private Label label17;
        private GroupBox gbFontPreview;
        private TableLayoutPanelExtended tlpFontPreview;
        private DataGridView dgvFontPreview;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private Label label19;
        private DataGridView dgvCustomTheme;
        private ButtonExtended button1;
        private CheckBoxExtended checkBox1;
        private ComboBoxExtended cmbFontPreview;
        private TextBoxExtended textBox1;
        private DataGridViewTextBoxColumn colCustomizableThemeName;
        private DataGridViewButtonColumn colCustomize;
        private DataGridViewTextBoxColumn colCustomizeValueChanged;
        private ComboBoxExtended cmbPurchaseReturnTheme;
        private Label label8;
        private ComboBoxExtended cmbOrderReceiveTheme;
        private Label label21;
        private ComboBoxExtended cmbJournalTheme;
        private Label label12;
        private ComboBoxExtended cmbCashBookTheme;
        private Label label18;
        private ComboBoxExtended cmbOrderProcessTheme;
        private Label label20;
        private ComboBoxExtended cmbSaleReturnTheme;
        private Label label11;
        private ComboBoxExtended cmbSaleTheme;
        private Label label6;
        private GroupBox gbDocProductionConsumption;
        private ComboBoxExtended cmbProductionConsumptionTheme;
        private Label label23;
        private GroupBox gbDocInterStock;
        private ComboBoxExtended cmbInterStockTheme;
        private Label label22;
        private ComboBoxExtended cmbSaleReturnDefautSaveAction;
        private Label label24;
        private TabPage tpMaster;
        private GroupBox gbMasterProduct;
        private ComboBoxExtended cmbProductMasterDefautSaveAction;
        private Label label26;
        private TreeView tvwMaster;
        /// <summary>
        /// The order of pages here decides the integers the constructor stores in the tree nodes'
        /// Tag values. Those values are computed once at construction, so pages added, removed or
        /// reordered later leave the Tags pointing at the old positions.
        /// </summary>
        private TabControlExtended tabCtlDocumentSetting;
        private TabPage tbpDocSettingPurchase;
        private TabPage tbpDocSettingPurchaseReturn;
        private TabPage tbpDocSettingSale;
        private TabPage tbpDocSettingSaleReturn;
        private TabPage tbpDocSettingCashBook;
        private TabPage tbpDocSettingJournal;
        private TabPage tbpDocSettingInterStock;
        private TabPage tbpDocSettingProdConsumption;
        private TabPage tbpDocSettingJobReceive;
        private TabPage tbpDocSettingJobProcess;
        private TabPage tbpDocSettingRestaurant;
        private TabPage tbpDocSettingBar;
        private TabControlExtended tabCtlMasterSetting;
        private TabPage tbpMasterProduct;
        private GroupBox gbDocRestaurant;
        private ComboBoxExtended cmbRestaurantKOTDefautSaveAction;
        private Label label25;
        private GroupBox gbDocBar;
        private ComboBoxExtended cmbBarBOTDefautSaveAction;
        private Label label28;
        private ComboBoxExtended cmbRestaurantBillingDefautSaveAction;
        private Label label30;
        private ComboBoxExtended cmbBarBillingDefautSaveAction;
        private Label label31;
        private Label label34;
        private NumericUpDown numudRestaurantHighlightRunningAfter;
        private Label label35;
        private Label label36;
        private NumericUpDown numudBarHighlightRunningAfter;
        private Label label37;
        private TabPage tbpDocSettingPurchaseChallan;
        private TabPage tbpDocSettingPurchaseOrder;
        private TabPage tbpDocSettingSaleChallan;
        private TabPage tbpDocSettingSaleOrder;
        private GroupBox gbDocPurcOrder;
        private ComboBoxExtended cmbPurchaseOrderTheme;
        private Label label38;
        private ComboBoxExtended cmbPurchaseOrderDefautSaveAction;
        private Label label39;
        private GroupBox gbDocSaleOrder;
        private ComboBoxExtended cmbSaleOrderTheme;
        private Label label40;
        private ComboBoxExtended cmbSaleOrderDefautSaveAction;
        private Label label41;
        private TabPage tbpDocSettingIssue;
        private GroupBox gbDocIssueVoucher;
        private ComboBoxExtended cmbIssueVoucherTheme;
        private Label label42;
        private CheckBoxExtended chkSaleSkipDocLevel;
        private ComboBoxExtended cmbPurchaseReturnDefautSaveAction;
        private Label label43;
        private ComboBoxExtended cmbJournalVoucherDefautSaveAction;
        private Label label44;
        private ComboBoxExtended cmbInterStockVoucherDefautSaveAction;
        private Label label45;
        private ComboBoxExtended cmbProductionConsumptionDefautSaveAction;
        private Label label46;
        private ComboBoxExtended cmbIssueVoucherDefautSaveAction;
        private Label label47;
        private ComboBoxExtended cmbOrderProcessDefautSaveAction;
        private Label label48;
        private Label lblBackColor1;
        private ComboBoxExtended cmbBackgroundMode;
        private Label lblBackColor2;
        private ColorCombo ccmbPrimaryScreenBGColor2;
        private ComboBoxExtended cmbPurchaseDefaultStoreLocation;
        private Label label27;
        private ComboBoxExtended cmbSaleDefaultStoreLocation;
        private Label label29;
        private CheckBoxExtended chkSaleEnableDocNoChangeOnEdit;
        private CheckBoxExtended chkSaleEnableDocNoChangeOnAdd;
        private CheckBoxExtended chkSaleEnableDocDateChange;
        private TabPage tbpDocSettingDebitNote;
        private TabPage tbpDocSettingCreditNote;
        private TabPage tbpDocSettingCommon;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private ComboBoxExtended cmbDebitNoteVoucherDefautSaveAction;
        private Label label32;
        private ComboBoxExtended cmbDebitNoteTheme;
        private Label label33;
        private ComboBoxExtended cmbCreditNoteVoucherDefautSaveAction;
        private Label label49;
        private ComboBoxExtended cmbCreditNoteTheme;
        private Label label50;
        private Label label51;

        /// <summary>
        /// Order matters here. InitializeComponent must run first because every later line
        /// dereferences controls it builds. The icons are registered before any node refers to
        /// their keys.
        /// </summary>
        public UserPreferenceDialog()
        {
            this.InitializeComponent();
            // Images.Add(key, image) stores each image under a string key. The keys added here are
            // the exact strings assigned to ImageKey further down, so changing one means changing
            // both places.
            this.imgLstDocument.Images.Add("AppIcon_Document16", Properties.Resources.Document16);
            this.imgLstDocument.Images.Add("AppIcon_PurchaseOrder16", Properties.Resources.PurchaseOrder16);
            this.imgLstDocument.Images.Add("AppIcon_PurchaseChallan16", Properties.Resources.PurchaseChallan16);
            this.imgLstDocument.Images.Add("AppIcon_Purchase16", Properties.Resources.Purchase16);
            this.imgLstDocument.Images.Add("AppIcon_PurchaseReturn16", Properties.Resources.PurchaseReturn16);
            this.imgLstDocument.Images.Add("AppIcon_SaleOrder16", Properties.Resources.SaleOrder16);
            this.imgLstDocument.Images.Add("AppIcon_SaleChallan16", Properties.Resources.SaleChallan16);
            this.imgLstDocument.Images.Add("AppIcon_Sale16", Properties.Resources.Sale16);
            this.imgLstDocument.Images.Add("AppIcon_SaleReturn16", Properties.Resources.SaleReturn16);
            this.imgLstDocument.Images.Add("AppIcon_CashBook16", Properties.Resources.CashBook16);
            this.imgLstDocument.Images.Add("AppIcon_Journal16", Properties.Resources.Journal16);
            this.imgLstDocument.Images.Add("AppIcon_DebitNote16", Properties.Resources.DebitNote16);
            this.imgLstDocument.Images.Add("AppIcon_CreditNote16", Properties.Resources.CreditNote16);
            this.imgLstDocument.Images.Add("AppIcon_JobReceive16", Properties.Resources.JobReceive16);
            this.imgLstDocument.Images.Add("AppIcon_JobProcess16", Properties.Resources.JobProcess16);
            this.imgLstDocument.Images.Add("AppIcon_StockTransfer16", Properties.Resources.StockTransfer16);
            this.imgLstDocument.Images.Add("AppIcon_ProdCon16", Properties.Resources.ProdCon16);
            // This key does not follow the resource name: AppIcon_Issue16 holds the StockIssue16
            // resource, and the ndDocStockIssue node below refers to it by this key.
            this.imgLstDocument.Images.Add("AppIcon_Issue16", Properties.Resources.StockIssue16);
            this.imgLstDocument.Images.Add("AppIcon_Restaurant16", Properties.Resources.Restaurant16);
            this.imgLstDocument.Images.Add("AppIcon_Bar16", Properties.Resources.Bar16);

            // ---- Document
            TreeNode tvwDocCommon = tvwDoc.Nodes[0].Nodes["ndDocCommonSetting"];
            // Nodes[0] throws ArgumentOutOfRangeException if tvwDoc has no root. The string
            // indexer searches only the direct children of that root and yields null when no child
            // has the key, so a renamed node would make this assignment throw
            // NullReferenceException. IndexOf gives the page's zero-based position, for example 0
            // when tbpDocSettingCommon is the first page, or -1 when the page is not in TabPages.
            // The int is boxed into Tag.
            tvwDocCommon.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingCommon);
            tvwDocCommon.ImageKey = "AppIcon_Document16";

            // Every block below repeats one pattern: find a node by key, store its page's index,
            // assign its icon key. Adding a document type therefore needs a child node with a new
            // key under the first root, a page in tabCtlDocumentSetting and an icon key registered
            // above.
            TreeNode tvwDocPurcOrder = tvwDoc.Nodes[0].Nodes["ndDocPurcOrder"];
            // Worked case: if tbpDocSettingPurchaseOrder is the second page in TabPages, IndexOf
            // returns 1 and this node's Tag becomes the boxed integer 1.
            tvwDocPurcOrder.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingPurchaseOrder);
            tvwDocPurcOrder.ImageKey = "AppIcon_PurchaseOrder16";

            TreeNode tvwDocPurcChallan = tvwDoc.Nodes[0].Nodes["ndDocPurcChallan"];
            tvwDocPurcChallan.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingPurchaseChallan);
            tvwDocPurcChallan.ImageKey = "AppIcon_PurchaseChallan16";

            TreeNode tvwDocPurc = tvwDoc.Nodes[0].Nodes["ndDocPurc"];
            tvwDocPurc.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingPurchase);
            tvwDocPurc.ImageKey = "AppIcon_Purchase16";

            // Node keys use short forms such as Rtn while page fields spell out Return. The
            // pairing comes only from what each line writes, not from any naming rule.
            TreeNode tvwDocPurcRtn = tvwDoc.Nodes[0].Nodes["ndDocPurcRtn"];
            tvwDocPurcRtn.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingPurchaseReturn);
            tvwDocPurcRtn.ImageKey = "AppIcon_PurchaseReturn16";

            TreeNode tvwDocSaleOrder = tvwDoc.Nodes[0].Nodes["ndDocSaleOrder"];
            tvwDocSaleOrder.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingSaleOrder);
            tvwDocSaleOrder.ImageKey = "AppIcon_SaleOrder16";

            TreeNode tvwDocSaleChallan = tvwDoc.Nodes[0].Nodes["ndDocSaleChallan"];
            tvwDocSaleChallan.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingSaleChallan);
            tvwDocSaleChallan.ImageKey = "AppIcon_SaleChallan16";

            TreeNode tvwDocSale = tvwDoc.Nodes[0].Nodes["ndDocSale"];
            tvwDocSale.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingSale);
            tvwDocSale.ImageKey = "AppIcon_Sale16";

            TreeNode tvwDocSaleRtn = tvwDoc.Nodes[0].Nodes["ndDocSaleRtn"];
            tvwDocSaleRtn.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingSaleReturn);
            tvwDocSaleRtn.ImageKey = "AppIcon_SaleReturn16";

            TreeNode tvwDocCashBook = tvwDoc.Nodes[0].Nodes["ndDocCashBook"];
            tvwDocCashBook.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingCashBook);
            tvwDocCashBook.ImageKey = "AppIcon_CashBook16";

            TreeNode tvwDocJournal = tvwDoc.Nodes[0].Nodes["ndDocJournal"];
            tvwDocJournal.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingJournal);
            tvwDocJournal.ImageKey = "AppIcon_Journal16";

            // The debit and credit note nodes each get their own page, tbpDocSettingDebitNote and
            // tbpDocSettingCreditNote, looked up the same way as the pages above.
            TreeNode tvwDocDebitNote = tvwDoc.Nodes[0].Nodes["ndDocDebitNote"];
            tvwDocDebitNote.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingDebitNote);
            tvwDocDebitNote.ImageKey = "AppIcon_DebitNote16";

            TreeNode tvwDocCreditNote = tvwDoc.Nodes[0].Nodes["ndDocCreditNote"];
            tvwDocCreditNote.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingCreditNote);
            tvwDocCreditNote.ImageKey = "AppIcon_CreditNote16";

            TreeNode tvwDocJobReceive = tvwDoc.Nodes[0].Nodes["ndDocJobReceive"];
            tvwDocJobReceive.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingJobReceive);
            tvwDocJobReceive.ImageKey = "AppIcon_JobReceive16";

            // This local is named tvwdoc with a lower-case d, as are the ones after it; the lookup
            // itself still goes through the tvwDoc field.
            TreeNode tvwdocJobProcess = tvwDoc.Nodes[0].Nodes["ndDocJobProcess"];
            tvwdocJobProcess.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingJobProcess);
            tvwdocJobProcess.ImageKey = "AppIcon_JobProcess16";

            TreeNode tvwdocStockTransfer = tvwDoc.Nodes[0].Nodes["ndDocStockTransfer"];
            // The node key and the page name differ here: ndDocStockTransfer is paired with
            // tbpDocSettingInterStock, and its icon key is AppIcon_StockTransfer16.
            tvwdocStockTransfer.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingInterStock);
            tvwdocStockTransfer.ImageKey = "AppIcon_StockTransfer16";

            TreeNode tvwdocProdCon = tvwDoc.Nodes[0].Nodes["ndDocProdCon"];
            // ndDocProdCon is paired with tbpDocSettingProdConsumption; the short key and the long
            // page name refer to the same entry only through this line.
            tvwdocProdCon.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingProdConsumption);
            tvwdocProdCon.ImageKey = "AppIcon_ProdCon16";

            TreeNode tvwdocStockIssue = tvwDoc.Nodes[0].Nodes["ndDocStockIssue"];
            // ndDocStockIssue is paired with tbpDocSettingIssue and the AppIcon_Issue16 key
            // registered earlier. All three names differ, so a rename in any of them has to be
            // matched here.
            tvwdocStockIssue.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingIssue);
            tvwdocStockIssue.ImageKey = "AppIcon_Issue16";

            TreeNode tvwdocRestaurant = tvwDoc.Nodes[0].Nodes["ndDocRestaurant"];
            tvwdocRestaurant.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingRestaurant);
            tvwdocRestaurant.ImageKey = "AppIcon_Restaurant16";

            TreeNode tvwdocBar = tvwDoc.Nodes[0].Nodes["ndDocBar"];
            // This is the last pair. Any other child under Nodes[0] that this sequence does not
            // name keeps whatever Tag and ImageKey it already had when the constructor ends.
            tvwdocBar.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingBar);
            tvwdocBar.ImageKey = "AppIcon_Bar16";

        }
    }
}
