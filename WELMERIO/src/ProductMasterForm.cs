using System;
using System.Windows.Forms;
using System.ComponentModel;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using ClosedXML.Excel;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.CacheProviders;

namespace WELMERIO.Forms
{
    public partial class ProductMasterForm : FormExtended
	{
		private long _iLastProcessedID;
		
		private bool _bolLastProcessBatchable;
		
		private System.DateTime _dteDiscStartDate;
		
		private bool _bolDoNotReloadProductCacheValue;
		
		/// <summary>
		/// True when the form enters a single product without the product list, set once in the
		/// constructor.
		/// </summary>
		private bool _bolAddOneRecordOnly;
		
		private bool _bolProductOptionalInfoEnabled;
		
		private bool _bolProductAdditionalInfoEnabled;
		
		/// <summary>
		/// Opening quantity and opening rate changes are tracked separately.
		/// </summary>
		private bool _bolOpeningBalanceChanged;
		
		private bool _bolOpeningRateChanged;
		
		private OpenFileDialog _openFileDialogProductImage;
		
		private ProductCacheProvider _productCache;
		
		private bool _bolBoundRelationProductSizeWithCategory;
		
		private bool _bolBoundRelationProductNoteWithCategory;
		
		private string[] _sProductNamingFields;
		
		private bool _bolEditPrivilegeAvailable;
		
		/// <summary>
		/// Also decides whether the Opening tab is kept at all.
		/// </summary>
		private bool _bolEditOpeningPrivilegeAvailabe;
		
		private bool _bolDeletePrivilegeAvailable;
		
		private bool[] _bolArrTabPageSkip;

        /// <summary>
        /// Per-field skip flags for the Basic tab, keyed by control Name.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, bool> _dicBasicTabControlsSkipSetting;

        private bool _bolFieldPresentProductType;
        
        private bool _bolFieldPresentnumCode;
        
        private bool _bolFieldPresentAlias;
        
        private bool _bolFieldPresentBarcode;
        
        private bool _bolFieldPresentProductSize;
        
        private bool _bolFieldPresentProductNote;
        
        private bool _bolFieldPresentDefaultPurchaseCashDiscPercent;
        
        private bool _bolFieldPresentDefaultSaleCashDiscPercent;
        
        private bool _bolFieldPresentSecondUnit;
        
        private bool _bolFieldPresentTax;
		private IContainer components;
		private PanelExtended picHeader;
		private GroupBox gbEntryFormBasic;
		private ButtonExtended cmdDelete;
		private ButtonExtended cmdSave;
		private ButtonExtended cmdClose;
		private PanelExtended pbLogo;
		private ToolTip toolTip;
		private Label lblCapGroup;
		private NumberBox numSaleDefaultRate;
		private Label lblCapSaleRate;
		private TextBoxExtended txtAlias;
		private Label lblCapCategory;
		private NumberBox numCode;
		private GroupBox gbStockLevel;
		private CheckBoxExtended chkStockable;
		private NumberBox numUnitConvFactor;
		private Label lblCapConvFac;
		private ComboBoxExtended cmbSecondaryUnit;
		private Label lblCapUnit2;
		private ComboBoxExtended cmbPrimaryUnit;
		private Label lblCapUnit1;
		private GroupBox gbAvailableData;
		private Label lblUnitConvInfo;
		private ButtonExtended cmdSavePrintBarcode;
		private NumberBox numMRP;
		private Label lblCapMRP;
		private TabControl tabControl;
		private TabPage tbpBasic;
		private TabPage tbpOptional;
		private TabPage tbpAdditional;
		private ComboBoxExtended cmbProductTemplate;
		private Label label16;
		private GroupBox groupBox1;
		private DataGridViewFormInput dgvfiAdditionalData;
		private TextBoxExtended txtDescription;
		private Label label9;
		private GroupBox gbProductThumbnail;
		private ButtonExtended cmdClearImage;
		private ButtonExtended cmdBrowse;
		private PictureBox picProduct;
		private GroupBox gbEntryFormOptional;
		private GroupBox gbEntryFormAdditional;
		private CheckBoxExtended chkFormulaEnabled;
		private Controls.Custom.SearchGridView sgvProducts;
		private NumberBox numMaxQty;
		private Label label14;
		private NumberBox numReorderQty;
		private Label label15;
		private NumberBox numMinQty;
		private Label label13;
		private Label lblStockableWarningMsg;
		private Label lblStockableWarningPic;
		private Label label12;
		private PreferenceChangeNotifier preferenceChangeNotifier;
		private CheckBoxExtended chkBatchEnabled;
		private ComboBoxExtended cmbDefaultSaleUnit;
		private ComboBoxExtended cmbDefaultPurchaseUnit;
		private NumberBox numDefaultSaleQty;
		private Label lblCapSaleQty;
		private NumberBox numPurchaseDefaultRate;
		private Label lblCapPurcRate;
		private Label lblCapSaleUnit;
		private Label lblCapPurcUnit;
		private Label lblCapAlias;
		private Label lblCapNote;
		private Label lblCapSize;
		private Label lblCapCode;
		private Label lblCapProductName;
		private ComboBoxExtended cmbProductNote;
		private ComboBoxExtended cmbProductSize;
		private ButtonExtended cmdSetProductName;
		private Label lblSaleDiscPercent;
		private NumberBox numDefaultSaleCashDiscPercent;
		private BackgroundWorker bgwWinModeBarcodePrint;
		private TextBoxExtended txtProduct;
		private Controls.Custom.RComboBox rcmbProductCategoryFilter;
		private Controls.Custom.RComboBox rcmbProductGroupFilter;
		private TabPage tbpOpening;
		private GroupBox gbEntryFormOpening;
		private RDataGridView dgvProductOpening;
		private Label lblProdOpeningWarningText;
		private Label lblProdOpeningWarningIcon;
		private PanelExtended panel1;
		private Label lblOpeningUnitName;
		private NumberBox numOpeningCostRate;
		private Label label24;
		private TableLayoutPanelExtended tlpOpeningBalance;
		private PanelExtended panel2;
		private Label label26;
		private Label lblOpeningQtyTotal;
		private Label label20;
		private PanelExtended panOpeningBalanceWarning;
		private Label lblPurchaseDiscPercent;
		private NumberBox numDefaultPurchaseCashDiscPercent;
		private Label lblCapPurcQty;
		private NumberBox numDefaultPurchaseQty;
		private LinkLabelExtended lnkNewUnit1Master;
		private TableLayoutPanelExtended tlpBottom;
		private Label lblCapBarcode;
		private ComboBoxExtended cmbProductType;
		private Label lblCapType;
		private FlowLayoutPanel flpBasic;
		private FlowLayoutPanel flpAlias;
		private FlowLayoutPanel flpType;
		private FlowLayoutPanel flpCode;
		private FlowLayoutPanel flpNote;
		private LinkLabelExtended lnkNewUnit2Master;
		private FlowLayoutPanel flpBarcode;
		private FlowLayoutPanel flpSize;
		private FlowLayoutPanel flpGroup;
		private FlowLayoutPanel flpCategory;
		private TableLayoutPanelExtended tlpUnit;
		private TableLayoutPanelExtended tlpPurcDefault;
		private TableLayoutPanelExtended tlpSaleDefault;
		private TableLayoutPanelExtended tlpProduct;
		private ToolStripMenuItem mnuCtxPrintBarcode;
		private ContextMenuStrip ctxmnuTab;
		private ToolStripMenuItem tsmiTabSkipSetting;
		private Label lblPurcCashDiscStartDate;
		private Controls.Custom.DateTimeWriterPicker dtpPurcCashDiscStartDate;
		private Controls.Custom.DateTimeWriterPicker dtpSaleCashDiscStartDate;
		private Label lblSaleCashDiscStartDate;
		private DataGridViewTextBoxColumn colSL;
		private DataGridViewTextBoxColumn colLocation;
		private DataGridViewTextBoxColumn colQty;
		private TableLayoutPanelExtended tlpTax;
		private Label lblSTaxPercent;
		private Label lblPTaxPercent;
		private Label lblPTaxType;
		private Label lblPTaxLedger;
		private Label lblSTaxType;
		private Label lblSTaxLedger;
		private NumberBox numPTax;
		private NumberBox numSTax;
		private ComboBoxExtended cmbPTaxType;
		private ComboBoxExtended cmbPTaxLedger;
		private ComboBoxExtended cmbSTaxType;
		private ComboBoxExtended cmbSTaxLedger;
		private TextBoxExtended txtBarcode;
		private TableLayoutPanelExtended tlpStockLevel;
		private SplitContainerExtended splitContainer;
		private NumberBox numProfitMargin;
		private Label lblCapMargin;
		private FlowLayoutPanel flpHSNSAC;
		private Label label1;
		private Controls.Custom.VComboBox vcmbHSNCode;
		private FlowLayoutPanel flpFDB;
		private Label label2;
		private ComboBoxExtended cmbFBDType;
		
		/// <summary>
		/// Write-only; sets the product name box, letting a caller prefill the name before showing
		/// the form.
		/// </summary>
		internal string Product
		{
			set
			{
				this.txtProduct.Text = value;
			}
		}
		
		/// <summary>
		/// Full entry mode with the list shown and today's date as the discount start.
		/// </summary>
		public ProductMasterForm() : this(false, System.DateTime.Today)
		{
		}
		
		/// <summary>
		/// Chooses quick-add or full mode; the discount start date defaults to today.
		/// </summary>
		public ProductMasterForm(bool bolAddOneRecordOnly) : this(bolAddOneRecordOnly, System.DateTime.Today)
		{
		}
		
		
		
		public ProductMasterForm(bool bolAddOneRecordOnly, System.DateTime dteDiscStart) : base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			UserPrivilege objPrivilege = Program.CurrentUser;
			// Entry groups on every tab, Opening included, are enabled or disabled together by one
			// right; the list on the right is not governed by it.
			bool bolPrivilge = objPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster);
			this.gbEntryFormBasic.Enabled = bolPrivilge;
			this.gbEntryFormOptional.Enabled = bolPrivilge;
			this.gbEntryFormAdditional.Enabled = bolPrivilge;
			this.gbEntryFormOpening.Enabled = bolPrivilge;
			this._bolEditPrivilegeAvailable = objPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMasterEdit);
			this._bolEditOpeningPrivilegeAvailabe = objPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMasterEditOpening);
			this._bolDeletePrivilegeAvailable = objPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMasterDelete);
			// Without the opening-edit right the Opening tab is removed and its grid and page
			// disposed, so later code must not assume dgvProductOpening or tbpOpening still exist.
			if (!this._bolEditOpeningPrivilegeAvailabe)
			{
				this.tabControl.TabPages.Remove(this.tbpOpening);
				this.dgvProductOpening.Dispose();
				this.tbpOpening.Dispose();
			}
			// New group and category entries can be created from the filters only by users holding
			// the matching create right.
			this.rcmbProductGroupFilter.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductGroupMaster);
			this.rcmbProductCategoryFilter.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductCategoryMaster);
			// One unit-create right shows or hides both new-unit links.
			bool bolMasterPrivilege = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.UnitMaster);
			this.lnkNewUnit1Master.Visible = bolMasterPrivilege;
			this.lnkNewUnit2Master.Visible = bolMasterPrivilege;
			// The FBD type field appears only when the restaurant module is enabled for the
			// company.
			this.flpFDB.Visible = CachedCompanySetting.Default.IsRestobarModuleEnabled;
			// Maps a control's Name to whether the cursor skips that field, as chosen in company
			// settings. Keys are control names, so renaming a control in the designer silently
			// drops its skip setting.
			this._dicBasicTabControlsSkipSetting = new System.Collections.Generic.Dictionary<string, bool>(22)
			{
				{ this.txtProduct.Name, CachedCompanySetting.Default.ProductSkipNameField },
				{ this.txtAlias.Name, CachedCompanySetting.Default.ProductSkipAliasField },
				{ this.numCode.Name, CachedCompanySetting.Default.ProductSkipCodeField },
				{ this.rcmbProductGroupFilter.Name, CachedCompanySetting.Default.ProductSkipGroupField },
				{ this.rcmbProductCategoryFilter.Name, CachedCompanySetting.Default.ProductSkipCategoryField },
				{ this.cmbProductType.Name, CachedCompanySetting.Default.ProductSkipTypeField },
				{ this.cmbProductSize.Name, CachedCompanySetting.Default.ProductSkipSizeField },
				{ this.txtBarcode.Name, CachedCompanySetting.Default.ProductSkipBarcodeField },
				{ this.cmbProductNote.Name, CachedCompanySetting.Default.ProductSkipNoteField },
				{ this.cmbPrimaryUnit.Name, CachedCompanySetting.Default.ProductSkipUnit1Field },
				{ this.cmbSecondaryUnit.Name, CachedCompanySetting.Default.ProductSkipUnit2Field },
				{ this.numPurchaseDefaultRate.Name, CachedCompanySetting.Default.ProductSkipPurcRateField },
				{ this.cmbDefaultPurchaseUnit.Name, CachedCompanySetting.Default.ProductSkipPurcUnitField },
				{ this.numDefaultPurchaseQty.Name, CachedCompanySetting.Default.ProductSkipPurcQtyField },
				{ this.numDefaultPurchaseCashDiscPercent.Name, CachedCompanySetting.Default.ProductSkipPurcCashDiscField },
				{ this.dtpPurcCashDiscStartDate.Name, CachedCompanySetting.Default.ProductSkipPurcCashDiscField },
				{ this.numSaleDefaultRate.Name, CachedCompanySetting.Default.ProductSkipSaleRateField },
				{ this.numMRP.Name, CachedCompanySetting.Default.ProductSkipMRPField },
				{ this.cmbDefaultSaleUnit.Name, CachedCompanySetting.Default.ProductSkipSaleUnitField },
				{ this.numDefaultSaleQty.Name, CachedCompanySetting.Default.ProductSkipSaleQtyField },
				{ this.numDefaultSaleCashDiscPercent.Name, CachedCompanySetting.Default.ProductSkipSaleCashDiscField },
				{ this.dtpSaleCashDiscStartDate.Name, CachedCompanySetting.Default.ProductSkipSaleCashDiscField }
			};
			this._bolAddOneRecordOnly = bolAddOneRecordOnly;
			// Start date for cash discounts; it defaults to today when the one- or two-argument
			// constructors are used.
			this._dteDiscStartDate = dteDiscStart;
			// The HSN/SAC field appears only when GST is enabled for the company.
			this.flpHSNSAC.Visible = CachedCompanySetting.Default.IsGSTEnabled;
			// Quick-add mode: the product list is hidden, disabled and its panel collapsed so only
			// the entry side shows, and Close reads "Cancel".
			if (bolAddOneRecordOnly)
			{
				this.gbAvailableData.Visible = false;
				this.sgvProducts.Enabled = false;
				this.splitContainer.Panel2Collapsed = true;
				this.cmdClose.Text = "Cancel";
			}
			else
			{
				// Edit and delete options on the list follow the user's rights; the group caption
				// below advertises only the keys that are usable.
				this.sgvProducts.ShowEditOption = this._bolEditPrivilegeAvailable;
				this.sgvProducts.ShowDeleteOption = this._bolDeletePrivilegeAvailable;
				// With both rights the caption keeps whatever text the designer set.
				if (!this._bolEditPrivilegeAvailable && !this._bolDeletePrivilegeAvailable)
				{
					this.gbAvailableData.Text = "Product D&ata";
				}
				else if (!this._bolEditPrivilegeAvailable)
				{
					this.gbAvailableData.Text = "Product D&ata   [F3: Delete]";
				}
				else if (!this._bolDeletePrivilegeAvailable)
				{
					this.gbAvailableData.Text = "Product D&ata   [F2: Edit]";
				}
			}
		}
	}
}
