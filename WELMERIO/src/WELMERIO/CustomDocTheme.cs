/*
 * Holds one set of document screen colors in private fields, fills them first from a default theme
 * and then from per-user settings, and writes them back to the settings store when asked. The
 * constructor runs ResetToDefault with a fresh DefaultTheme, then LoadThemeCacheFromUserSetting.
 * That second call looks up each color under the key prefix plus a fixed suffix and keeps the
 * current value when the entry is missing or cannot be parsed. The public Color properties only
 * read and write the fields, so edits made through them stay in memory until
 * UpdateThemeCacheToUserSetting stores every color as an HTML color string. The save and load
 * methods must use identical key suffixes for a color to survive a round trip.
 */
using System.ComponentModel;
using System.Drawing;

namespace WELMERIO
{
    /// <summary>
    /// Static theme is used in all documents.
    /// </summary>
    public class CustomDocTheme : IDocumentTheme
    {
        /// <summary>
        /// Create a UI theme prefixed with specified theme key
        /// </summary>
        /// <param name="sKeyPrefix"></param>
        public CustomDocTheme(string sKeyPrefix)
        {
            // The prefix is stored first because this load and every later save build each
            // settings key by putting it in front of a fixed suffix. Two instances with different
            // prefixes therefore read and write separate entries: prefix "A_" reads and writes
            // "A_GRID_BACK", while prefix "B_" uses "B_GRID_BACK".
            _sKeyPrefix = sKeyPrefix;
            // The DefaultTheme instance is only a source of starting values; nothing keeps a
            // reference to it once ResetToDefault has copied its colors.
            IDocumentTheme oTheme = new DefaultTheme();
            // This call must come before the load. LoadThemeCacheFromUserSetting passes each
            // property's current value as the fallback, so without this step a missing setting
            // would leave the field at default(Color), which is Color.Empty, instead of the
            // default theme's color.
            ResetToDefault(oTheme); //setup default values - for lazy initialization
            // Overwrites each default with the user's stored color where one exists and parses.
            // Every other field keeps the value just copied from the default theme.
            LoadThemeCacheFromUserSetting(); //then fire cache from use setting
        }

        #region Reset Behaviour
        /// <summary>
        /// Resets all theme parameter from specified source themes
        /// </summary>
        /// <param name="oThemeFrom"></param>
        public void ResetToDefault(IDocumentTheme oThemeFrom)
        {
            // Each cache field is assigned straight from the source theme's property, so the
            // GridBack setter's Transparent check is bypassed and a source GridBack of
            // Color.Transparent is accepted. Nothing is written to the settings store here; call
            // UpdateThemeCacheToUserSetting afterwards to make a reset last beyond this instance.
            // A null oThemeFrom throws NullReferenceException on this first read, before any field
            // has changed.
            _clrNavPanBack = oThemeFrom.NavPanBack;
            _clrNavPanNavigationButtonFore = oThemeFrom.NavPanNavigationButtonFore;
            _clrNavPanPositionTextFore = oThemeFrom.NavPanPositionTextFore;
            _clrNavPanDocTitleFore = oThemeFrom.NavPanDocTitleFore;
            _clrNavPanCommandButtonFore = oThemeFrom.NavPanCommandButtonFore;
            // The copies run in the same order as the numbered property categories: navigation
            // panel, top attributes, grid, round off, side info, balance info, save panel, loading
            // progress, then popups.
            _clrDocTopLevelBack = oThemeFrom.DocTopLevelBack;
            _clrDocTopLevelControlBack = oThemeFrom.DocTopLevelControlBack;
            _clrDocTopLevelControlBackReadOnly = oThemeFrom.DocTopLevelControlBackReadOnly;
            _clrDocTopLevelFore = oThemeFrom.DocTopLevelFore;
            // A new theme color needs four matching edits: a field, a line in this method, a
            // property, and one key used identically in both settings methods.
            _clrGridBack = oThemeFrom.GridBack;
            _clrGridDefaultRowColor = oThemeFrom.GridDefaultRowColor;
            _clrGridDefaultRowColorReadOnly = oThemeFrom.GridDefaultRowColorReadOnly;
            _clrGridAltRowColor = oThemeFrom.GridAltRowColor;
            _clrGridAltRowColorReadOnly = oThemeFrom.GridAltRowColorReadOnly;
            _clrGridCellColorReadOnly = oThemeFrom.GridCellColorReadOnly;
            _clrGridHeaderColor = oThemeFrom.GridHeaderColor;
            _clrGridLineColor = oThemeFrom.GridLineColor;
            _clrGridQtyColForeColor = oThemeFrom.GridQtyColForeColor;
            _clrGridAdjQtyColForeColor = oThemeFrom.GridAdjQtyColForeColor;
            _clrGridRateColForeColor = oThemeFrom.GridRateColForeColor;
            _clrGridProdValColForeColor = oThemeFrom.GridProdValColForeColor;
            _clrGridDiscountColForeColor = oThemeFrom.GridDiscountColForeColor;
            _clrGridTaxColForeColor = oThemeFrom.GridTaxColForeColor;
            _clrGridNetColForeColor = oThemeFrom.GridNetColForeColor;
            // Auto round off and side info panel colors are copied as plain pairs of back and fore
            // values.
            _clrAutoRoundOffBack = oThemeFrom.AutoRoundOffBack;
            _clrAutoRoundOffFore = oThemeFrom.AutoRoundOffFore;
            _clrSideInfoPanBack = oThemeFrom.SideInfoPanBack;
            _clrSideInfoPanFore = oThemeFrom.SideInfoPanFore;
            _clrBalanceInfoPanBack = oThemeFrom.BalanceInfoPanBack;
            _clrBalanceInfoTaxTypeFore = oThemeFrom.BalanceInfoTaxTypeFore;
            _clrBalanceInfoQtyTotalFore = oThemeFrom.BalanceInfoQtyTotalFore;
            _clrBalanceInfoProdValFore = oThemeFrom.BalanceInfoProdValFore;
            _clrBalanceInfoDiscFore = oThemeFrom.BalanceInfoDiscFore;
            _clrBalanceInfoTaxFore = oThemeFrom.BalanceInfoTaxFore;
            _clrBalanceInfoTermFore = oThemeFrom.BalanceInfoTermFore;
            // Save panel colors; like every other line here, these are direct assignments with no
            // validation or conversion.
            _clrSavePanBack = oThemeFrom.SavePanBack;
            _clrSavePanAlertFore = oThemeFrom.SavePanAlertFore;
            _clrSavePanUserFore = oThemeFrom.SavePanUserFore;
            _clrSavePanAdjFore = oThemeFrom.SavePanAdjFore;
            _clrSavePanNetBalFore = oThemeFrom.SavePanNetBalFore;
            _clrSavePanCommandButtonFore = oThemeFrom.SavePanCommandButtonFore;
            _clrLoadingBorder = oThemeFrom.LoadingBorder;
            _clrLoadingBody = oThemeFrom.LoadingBody;
            _clrLoadingFore = oThemeFrom.LoadingFore;
            // The popup footer colors are the last group, matching the last category on the
            // properties and the last keys in both settings methods.
            _clrDiscPopFooterBack = oThemeFrom.DiscPopFooterBack;
            _clrDiscPopFooterFore = oThemeFrom.DiscPopFooterFore;
            _clrTaxPopFooterBack = oThemeFrom.TaxPopFooterBack;
            _clrTaxPopFooterFore = oThemeFrom.TaxPopFooterFore;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// DebuggerNonUserCode lets a debugger set to show only user code step over this method, so
        /// it does not stop on the exceptions that the catch below swallows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private Color GetThemeColor(string sKey, Color clrDefault)
        {
            // Any exception, from the settings lookup or from parsing, lands in the bare catch and
            // yields clrDefault. A corrupt entry therefore never stops the theme from loading, but
            // it stays in the store until the next save overwrites that key.
            try
            {
                // The fallback is handed to the store in the same HTML form the store holds.
                // ColorTranslator.ToHtml gives a name for a named color and "#RRGGBB" otherwise;
                // for example, Color.FromArgb(30, 144, 255) becomes "#1E90FF".
                string sHtmlColor = WELMERIO.Core.SettingProvider.UserSetting.Setting.GetSetting(sKey,
                                ColorTranslator.ToHtml(clrDefault));
                // FromHtml reverses the conversion, so "#1E90FF" gives R 30, G 144 and B 255 with
                // alpha 255. An unnamed color with alpha below 255 is therefore read back as fully
                // opaque after a save and load.
                return ColorTranslator.FromHtml(sHtmlColor);
            }
            catch { return clrDefault; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Each property in this region only reads or writes its cache field, with no change
        /// notification and no store write. The attributes give a property grid its description,
        /// group and label. The numbers in front of the categories keep the groups in order when
        /// the grid sorts them alphabetically.
        /// </summary>
        [Description("Navigation panel back color")]
        [Category("1. Navigation Panel")]
        [DisplayName("Panel Back")]
        public Color NavPanBack
        {
            get { return _clrNavPanBack; }
            set { _clrNavPanBack = value; }
        }
        [Description("Navigation buttons fore color")]
        [Category("1. Navigation Panel")]
        [DisplayName("Navigation Buttons Fore")]
        public Color NavPanNavigationButtonFore
        {
            get { return _clrNavPanNavigationButtonFore; }
            set { _clrNavPanNavigationButtonFore = value; }
        }
        [Description("Navigation position, e.g., 1 of 1000 fore color")]
        [Category("1. Navigation Panel")]
        [DisplayName("Nav Position Fore")]
        public Color NavPanPositionTextFore
        {
            get { return _clrNavPanPositionTextFore; }
            set { _clrNavPanPositionTextFore = value; }
        }
        [Description("Document title fore color")]
        [Category("1. Navigation Panel")]
        [DisplayName("Doc Title Fore")]
        public Color NavPanDocTitleFore
        {
            get { return _clrNavPanDocTitleFore; }
            set { _clrNavPanDocTitleFore = value; }
        }
        [Description("Add, Edit, Delete and Cancel buttons fore color")]
        [Category("1. Navigation Panel")]
        [DisplayName("Doc Command Buttons Fore")]
        public Color NavPanCommandButtonFore
        {
            get { return _clrNavPanCommandButtonFore; }
            set { _clrNavPanCommandButtonFore = value; }
        }
        /// <summary>
        /// The top-attribute group keeps separate input back colors for editable and read-only
        /// mode, so a screen switching modes chooses between DocTopLevelControlBack and
        /// DocTopLevelControlBackReadOnly.
        /// </summary>
        [Description("Document top level attributes such as Doc. No, Date etc. container panel back color")]
        [Category("2. Document Top Attributes")]
        [DisplayName("Doc Attribute Panel Back")]
        public Color DocTopLevelBack
        {
            get { return _clrDocTopLevelBack; }
            set { _clrDocTopLevelBack = value; }
        }
        [Description("Document top level attributes such as Doc. No, Date etc. back color")]
        [Category("2. Document Top Attributes")]
        [DisplayName("Doc Attribute Input Back")]
        public Color DocTopLevelControlBack
        {
            get { return _clrDocTopLevelControlBack; }
            set { _clrDocTopLevelControlBack = value; }
        }
        [Description("Document top level attributes such as Doc. No, Date etc. back color in read only mode")]
        [Category("2. Document Top Attributes")]
        [DisplayName("Doc Attribute Input Read Back")]
        public Color DocTopLevelControlBackReadOnly
        {
            get { return _clrDocTopLevelControlBackReadOnly; }
            set { _clrDocTopLevelControlBackReadOnly = value; }
        }
        [Description("Document top level attributes such as Doc. No, Date etc. label fore color")]
        [Category("2. Document Top Attributes")]
        [DisplayName("Doc Attribute Label Fore")]
        public Color DocTopLevelFore
        {
            get { return _clrDocTopLevelFore; }
            set { _clrDocTopLevelFore = value; }
        }
        [Description("Product / Ledger data grid back color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Grid Back")]
        public Color GridBack
        {
            get { return _clrGridBack; }
            // This is the only setter in the class that checks its value; every other color setter
            // stores whatever it is given.
            set
            {
                // Color equality also compares a color's name and state, so only the named
                // Color.Transparent matches here. An unnamed Color.FromArgb(0, 255, 255, 255)
                // compares unequal and is stored.
                if (value == Color.Transparent)
                {
                    // The modal message box is raised from inside the setter, so any code that
                    // assigns Transparent, not only an editing screen, blocks the calling thread
                    // until the dialog is dismissed.
                    System.Windows.Forms.MessageBox.Show("Transparent color is not supported for grid background", "Theme", System.Windows.Forms.MessageBoxButtons.OK
                        , System.Windows.Forms.MessageBoxIcon.Exclamation);
                    // Returning without assigning keeps the previous grid back color. Nothing is
                    // thrown, so the caller gets no signal beyond the dialog.
                    return;
                }
                _clrGridBack = value;
            }
        }
        /// <summary>
        /// The grid has a default and an alternate row color, each with a read-only variant, plus a
        /// separate cell read-only color; together these give five row and cell back colors.
        /// </summary>
        [Description("Product / Ledger data grid default row back color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Default Row Back")]
        public Color GridDefaultRowColor
        {
            get { return _clrGridDefaultRowColor; }
            set { _clrGridDefaultRowColor = value; }
        }
        [Description("Product / Ledger data grid default row back color in read only mode")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Default Row Read Back")]
        public Color GridDefaultRowColorReadOnly
        {
            get { return _clrGridDefaultRowColorReadOnly; }
            set { _clrGridDefaultRowColorReadOnly = value; }
        }
        [Description("Product / Ledger data grid alternative row back color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Alternative Row Back")]
        public Color GridAltRowColor
        {
            get { return _clrGridAltRowColor; }
            set { _clrGridAltRowColor = value; }
        }
        [Description("Product / Ledger data grid alternative row back color in read only mode")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Alternative Row Read Back")]
        public Color GridAltRowColorReadOnly
        {
            get { return _clrGridAltRowColorReadOnly; }
            set { _clrGridAltRowColorReadOnly = value; }
        }
        [Description("Product / Ledger data grid cell back color in read only mode or state")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Cells Read Back")]
        public Color GridCellColorReadOnly
        {
            get { return _clrGridCellColorReadOnly; }
            set { _clrGridCellColorReadOnly = value; }
        }
        [Description("Product / Ledger data grid row and column header color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Grid Header Color")]
        public Color GridHeaderColor
        {
            get { return _clrGridHeaderColor; }
            set { _clrGridHeaderColor = value; }
        }
        [Description("Product / Ledger data grid line color that separating the cells")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Grid Line Color")]
        public Color GridLineColor
        {
            get { return _clrGridLineColor; }
            set { _clrGridLineColor = value; }
        }
        /// <summary>
        /// The per-column fore colors from here to GridNetColForeColor each map to their own
        /// settings key, so each column's color is saved independently.
        /// </summary>
        [Description("Product quantiry column fore color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Qty Column Fore")]
        public Color GridQtyColForeColor
        {
            get { return _clrGridQtyColForeColor; }
            set { _clrGridQtyColForeColor = value; }
        }
        [Description("Product adjustment quantity column fore color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Adj Qty Column Fore")]
        public Color GridAdjQtyColForeColor
        {
            get { return _clrGridAdjQtyColForeColor; }
            set { _clrGridAdjQtyColForeColor = value; }
        }
        [Description("Rate column fore color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Rate Column Fore")]
        public Color GridRateColForeColor
        {
            get { return _clrGridRateColForeColor; }
            set { _clrGridRateColForeColor = value; }
        }
        [Description("Product grid column fore color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Prod. Val Column Fore")]
        public Color GridProdValColForeColor
        {
            get { return _clrGridProdValColForeColor; }
            set { _clrGridProdValColForeColor = value; }
        }
        [Description("Discount column fore color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Discount Column Fore")]
        public Color GridDiscountColForeColor
        {
            get { return _clrGridDiscountColForeColor; }
            set { _clrGridDiscountColForeColor = value; }
        }
        [Description("Tax column fore color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Tax Column Fore")]
        public Color GridTaxColForeColor
        {
            get { return _clrGridTaxColForeColor; }
            set { _clrGridTaxColForeColor = value; }
        }
        [Description("Net column fore color")]
        [Category("3. Product / Ledger Data Grid")]
        [DisplayName("Net Column Fore")]
        public Color GridNetColForeColor
        {
            get { return _clrGridNetColForeColor; }
            set { _clrGridNetColForeColor = value; }
        }
        [Description("Auto round off in term back color")]
        [Category("4. Auto Round Off")]
        [DisplayName("Auto Round Off Back")]
        public Color AutoRoundOffBack
        {
            get { return _clrAutoRoundOffBack; }
            set { _clrAutoRoundOffBack = value; }
        }
        [Description("Auto round off in term fore color")]
        [Category("4. Auto Round Off")]
        [DisplayName("Auto Round Off Fore")]
        public Color AutoRoundOffFore
        {
            get { return _clrAutoRoundOffFore; }
            set { _clrAutoRoundOffFore = value; }
        }
        [Description("Side info panel back color")]
        [Category("5. Side Info Panel")]
        [DisplayName("Side Info Pan Back")]
        public Color SideInfoPanBack
        {
            get { return _clrSideInfoPanBack; }
            set { _clrSideInfoPanBack = value; }
        }
        [Description("Side info panel controls fore color")]
        [Category("5. Side Info Panel")]
        [DisplayName("Side Info Pan Fore")]
        public Color SideInfoPanFore
        {
            get { return _clrSideInfoPanFore; }
            set { _clrSideInfoPanFore = value; }
        }
        /// <summary>
        /// The balance info group holds one back color and six fore colors for the document totals,
        /// each stored under its own BALANCE_INFO_ key.
        /// </summary>
        [Description("Balance Info panel back color")]
        [Category("6. Balance Info Panel")]
        [DisplayName("Balance Info Pan Back")]
        public Color BalanceInfoPanBack
        {
            get { return _clrBalanceInfoPanBack; }
            set { _clrBalanceInfoPanBack = value; }
        }
        [Description("Document Tax type fore color")]
        [Category("6. Balance Info Panel")]
        [DisplayName("Tax Type Fore")]
        public Color BalanceInfoTaxTypeFore
        {
            get { return _clrBalanceInfoTaxTypeFore; }
            set { _clrBalanceInfoTaxTypeFore = value; }
        }
        [Description("Document quantity total fore color")]
        [Category("6. Balance Info Panel")]
        [DisplayName("Qty Total Fore")]
        public Color BalanceInfoQtyTotalFore
        {
            get { return _clrBalanceInfoQtyTotalFore; }
            set { _clrBalanceInfoQtyTotalFore = value; }
        }
        [Description("Document product value total fore color")]
        [Category("6. Balance Info Panel")]
        [DisplayName("Prod. Val Total Fore")]
        public Color BalanceInfoProdValFore
        {
            get { return _clrBalanceInfoProdValFore; }
            set { _clrBalanceInfoProdValFore = value; }
        }
        [Description("Document discount total fore color")]
        [Category("6. Balance Info Panel")]
        [DisplayName("Discount Total Fore")]
        public Color BalanceInfoDiscFore
        {
            get { return _clrBalanceInfoDiscFore; }
            set { _clrBalanceInfoDiscFore = value; }
        }
        [Description("Document tax total fore color")]
        [Category("6. Balance Info Panel")]
        [DisplayName("Tax Total Fore")]
        public Color BalanceInfoTaxFore
        {
            get { return _clrBalanceInfoTaxFore; }
            set { _clrBalanceInfoTaxFore = value; }
        }
        [Description("Document term total fore color")]
        [Category("6. Balance Info Panel")]
        [DisplayName("Term Total Fore")]
        public Color BalanceInfoTermFore
        {
            get { return _clrBalanceInfoTermFore; }
            set { _clrBalanceInfoTermFore = value; }
        }
        [Description("Save document panel back color")]
        [Category("7. Save Doc Panel")]
        [DisplayName("Save Doc Pan Back")]
        public Color SavePanBack
        {
            get { return _clrSavePanBack; }
            set { _clrSavePanBack = value; }
        }
        [Description("Alert check box fore color")]
        [Category("7. Save Doc Panel")]
        [DisplayName("Alert Checkbox Fore")]
        public Color SavePanAlertFore
        {
            get { return _clrSavePanAlertFore; }
            set { _clrSavePanAlertFore = value; }
        }
        [Description("Document User name fore color")]
        [Category("7. Save Doc Panel")]
        [DisplayName("User Name Fore")]
        public Color SavePanUserFore
        {
            get { return _clrSavePanUserFore; }
            set { _clrSavePanUserFore = value; }
        }
        [Description("Document adjusted amount fore color")]
        [Category("7. Save Doc Panel")]
        [DisplayName("Adjusted Amount Fore")]
        public Color SavePanAdjFore
        {
            get { return _clrSavePanAdjFore; }
            set { _clrSavePanAdjFore = value; }
        }
        [Description("Net document amount fore color")]
        [Category("7. Save Doc Panel")]
        [DisplayName("Net Doc Amount Fore")]
        public Color SavePanNetBalFore
        {
            get { return _clrSavePanNetBalFore; }
            set { _clrSavePanNetBalFore = value; }
        }
        [Description("Save and Print buttons fore color")]
        [Category("7. Save Doc Panel")]
        [DisplayName("Save Print Buttons Fore")]
        public Color SavePanCommandButtonFore
        {
            get { return _clrSavePanCommandButtonFore; }
            set { _clrSavePanCommandButtonFore = value; }
        }
        /// <summary>
        /// The three loading progress colors are only held here; none of them is validated, unlike
        /// GridBack.
        /// </summary>
        [Description("Document loading progress border color")]
        [Category("8. Document Loading Progress")]
        [DisplayName("Loading Border")]
        public Color LoadingBorder
        {
            get { return _clrLoadingBorder; }
            set { _clrLoadingBorder = value; }
        }
        [Description("Document loading progress body color")]
        [Category("8. Document Loading Progress")]
        [DisplayName("Loading Body")]
        public Color LoadingBody
        {
            get { return _clrLoadingBody; }
            set { _clrLoadingBody = value; }
        }
        [Description("Document loading progress fore color")]
        [Category("8. Document Loading Progress")]
        [DisplayName("Loading Text")]
        public Color LoadingFore
        {
            get { return _clrLoadingFore; }
            set { _clrLoadingFore = value; }
        }
        [Description("Discount popup footer back color")]
        [Category("9. Discount Tax Popup")]
        [DisplayName("Discount Footer Back")]
        public Color DiscPopFooterBack
        {
            get { return _clrDiscPopFooterBack; }
            set { _clrDiscPopFooterBack = value; }
        }
        [Description("Discount popup footer controls fore color")]
        [Category("9. Discount Tax Popup")]
        [DisplayName("Discount Footer Fore")]
        public Color DiscPopFooterFore
        {
            get { return _clrDiscPopFooterFore; }
            set { _clrDiscPopFooterFore = value; }
        }
        [Description("Tax popup footer back color")]
        [Category("9. Discount Tax Popup")]
        [DisplayName("Tax Footer Back")]
        public Color TaxPopFooterBack
        {
            get { return _clrTaxPopFooterBack; }
            set { _clrTaxPopFooterBack = value; }
        }
        [Description("Tax popup footer controls fore color")]
        [Category("9. Discount Tax Popup")]
        [DisplayName("Tax Footer Fore")]
        public Color TaxPopFooterFore
        {
            get { return _clrTaxPopFooterFore; }
            set { _clrTaxPopFooterFore = value; }
        }

        //Theme utility functions

        public void UpdateThemeCacheToUserSetting()
        {
            // Writes every cached color, read through its public property, under the prefix plus a
            // fixed suffix in ColorTranslator.ToHtml form. Each suffix must match the one read in
            // LoadThemeCacheFromUserSetting, otherwise the color is written but never read back.
            // There is no try/catch around these writes, so if one SetSetting throws, the keys
            // before it are already updated and the ones after it are not.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "NAV_PAN_BACK", ColorTranslator.ToHtml(NavPanBack));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "NAV_PAN_NAVIGATION_BUTTON_FORE", ColorTranslator.ToHtml(NavPanNavigationButtonFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "NAV_PAN_POSITION_TEXT_FORE", ColorTranslator.ToHtml(NavPanPositionTextFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "NAV_PAN_DOC_TITLE_FORE", ColorTranslator.ToHtml(NavPanDocTitleFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "NAV_PAN_COMMAND_BUTTON_FORE", ColorTranslator.ToHtml(NavPanCommandButtonFore));

            // The top-attribute keys follow the property order, but their names are not derived
            // from the property names.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "DOC_TOP_LEVEL_BACK", ColorTranslator.ToHtml(DocTopLevelBack));
            // The suffix here says ATTRIB where the property says Control, so a key cannot be
            // rebuilt from its property name. Copy the exact string from the load method when
            // adding or renaming one.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "DOC_TOP_LEVEL_ATTRIB_BACK", ColorTranslator.ToHtml(DocTopLevelControlBack));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "DOC_TOP_LEVEL_ATTRIB_BACK_READ_ONLY", ColorTranslator.ToHtml(DocTopLevelControlBackReadOnly));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "DOC_TOP_LEVEL_FORE", ColorTranslator.ToHtml(DocTopLevelFore));

            // The grid colors are saved in the same order as they are loaded; the order itself has
            // no effect beyond which keys are written before a failure.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_BACK", ColorTranslator.ToHtml(GridBack));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_DEFAULT_ROW_COLOR", ColorTranslator.ToHtml(GridDefaultRowColor));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_DEFAULT_ROW_COLOR_READ_ONLY", ColorTranslator.ToHtml(GridDefaultRowColorReadOnly));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_ALT_ROW_COLOR", ColorTranslator.ToHtml(GridAltRowColor));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_ALT_ROW_COLOR_READ_ONLY", ColorTranslator.ToHtml(GridAltRowColorReadOnly));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_CELL_COLOR_READ_ONLY", ColorTranslator.ToHtml(GridCellColorReadOnly));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_HEADER_COLOR", ColorTranslator.ToHtml(GridHeaderColor));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_LINE_COLOR", ColorTranslator.ToHtml(GridLineColor));
            // The column fore color keys end in _COL_FORE_COLOR, which keeps them apart from the
            // row and line color keys above.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_QTY_COL_FORE_COLOR", ColorTranslator.ToHtml(GridQtyColForeColor));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_ADJ_QTY_COL_FORE_COLOR", ColorTranslator.ToHtml(GridAdjQtyColForeColor));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_RATE_COL_FORE_COLOR", ColorTranslator.ToHtml(GridRateColForeColor));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_PROD_VAL_COL_FORE_COLOR", ColorTranslator.ToHtml(GridProdValColForeColor));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_DISCOUNT_COL_FORE_COLOR", ColorTranslator.ToHtml(GridDiscountColForeColor));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_TAX_COL_FORE_COLOR", ColorTranslator.ToHtml(GridTaxColForeColor));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "GRID_NET_COL_FORE_COLOR", ColorTranslator.ToHtml(GridNetColForeColor));

            // Auto round off and side info panel pairs are written as back and fore entries under
            // their own prefixed keys.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "AUTO_ROUND_OFF_BACK", ColorTranslator.ToHtml(AutoRoundOffBack));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "AUTO_ROUND_OFF_FORE", ColorTranslator.ToHtml(AutoRoundOffFore));

            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "SIDE_INFO_PAN_BACK", ColorTranslator.ToHtml(SideInfoPanBack));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "SIDE_INFO_PAN_FORE", ColorTranslator.ToHtml(SideInfoPanFore));

            // Seven balance info keys, one for the panel back color and six for the total fore
            // colors.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "BALANCE_INFO_PAN_BACK", ColorTranslator.ToHtml(BalanceInfoPanBack));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "BALANCE_INFO_TAX_TYPE_FORE", ColorTranslator.ToHtml(BalanceInfoTaxTypeFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "BALANCE_INFO_QTY_TOTAL_FORE", ColorTranslator.ToHtml(BalanceInfoQtyTotalFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "BALANCE_INFO_PROD_VAL_FORE", ColorTranslator.ToHtml(BalanceInfoProdValFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "BALANCE_INFO_DISC_FORE", ColorTranslator.ToHtml(BalanceInfoDiscFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "BALANCE_INFO_TAX_FORE", ColorTranslator.ToHtml(BalanceInfoTaxFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "BALANCE_INFO_TERM_FORE", ColorTranslator.ToHtml(BalanceInfoTermFore));

            // Save panel keys; SAVE_PAN_NET_BAL_FORE stores the value of the SavePanNetBalFore
            // property.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "SAVE_PAN_BACK", ColorTranslator.ToHtml(SavePanBack));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "SAVE_PAN_ALERT_FORE", ColorTranslator.ToHtml(SavePanAlertFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "SAVE_PAN_USER_FORE", ColorTranslator.ToHtml(SavePanUserFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "SAVE_PAN_ADJ_FORE", ColorTranslator.ToHtml(SavePanAdjFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "SAVE_PAN_NET_BAL_FORE", ColorTranslator.ToHtml(SavePanNetBalFore));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "SAVE_PAN_COMMAND_BUTTON_FORE", ColorTranslator.ToHtml(SavePanCommandButtonFore));

            // Loading progress border, body and text colors.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "LOADING_BORDER", ColorTranslator.ToHtml(LoadingBorder));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "LOADING_BODY", ColorTranslator.ToHtml(LoadingBody));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "LOADING_FORE", ColorTranslator.ToHtml(LoadingFore));

            // The discount and tax popup footers are stored as separate back and fore pairs, so
            // each popup can be themed on its own.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "DISC_POP_FOOTER_BACK", ColorTranslator.ToHtml(DiscPopFooterBack));
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "DISC_POP_FOOTER_FORE", ColorTranslator.ToHtml(DiscPopFooterFore));

            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "TAX_POP_FOOTER_BACK", ColorTranslator.ToHtml(TaxPopFooterBack));
            // This is the last key written, so it is updated only if every earlier SetSetting call
            // succeeded.
            WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting(_sKeyPrefix + "TAX_POP_FOOTER_FORE", ColorTranslator.ToHtml(TaxPopFooterFore));
        }
        /// <summary>
        /// Load user theme from UMSetting Store/Factory
        /// </summary>
        public void LoadThemeCacheFromUserSetting()
        {
            #region Get UMSetting
            // Each line passes the field's current value, read through its property, as the
            // fallback. A key with no stored or parsable value therefore keeps whatever
            // ResetToDefault or an earlier load put there. Calling this method again re-reads the
            // store on top of the current colors without resetting them first.
            _clrNavPanBack = GetThemeColor(_sKeyPrefix + "NAV_PAN_BACK", NavPanBack);
            _clrNavPanNavigationButtonFore = GetThemeColor(_sKeyPrefix + "NAV_PAN_NAVIGATION_BUTTON_FORE", NavPanNavigationButtonFore);
            _clrNavPanPositionTextFore = GetThemeColor(_sKeyPrefix + "NAV_PAN_POSITION_TEXT_FORE", NavPanPositionTextFore);
            _clrNavPanDocTitleFore = GetThemeColor(_sKeyPrefix + "NAV_PAN_DOC_TITLE_FORE", NavPanDocTitleFore);
            _clrNavPanCommandButtonFore = GetThemeColor(_sKeyPrefix + "NAV_PAN_COMMAND_BUTTON_FORE", NavPanCommandButtonFore);

            _clrDocTopLevelBack = GetThemeColor(_sKeyPrefix + "DOC_TOP_LEVEL_BACK", DocTopLevelBack);
            // Reads DOC_TOP_LEVEL_ATTRIB_BACK into the DocTopLevelControlBack field; the next line
            // reads the key with _READ_ONLY appended, so the two entries must stay distinct.
            _clrDocTopLevelControlBack = GetThemeColor(_sKeyPrefix + "DOC_TOP_LEVEL_ATTRIB_BACK", DocTopLevelControlBack);
            _clrDocTopLevelControlBackReadOnly = GetThemeColor(_sKeyPrefix + "DOC_TOP_LEVEL_ATTRIB_BACK_READ_ONLY", DocTopLevelControlBackReadOnly);
            _clrDocTopLevelFore = GetThemeColor(_sKeyPrefix + "DOC_TOP_LEVEL_FORE", DocTopLevelFore);

            // The field is assigned directly and not through the GridBack setter, so a stored
            // value naming Transparent is loaded without the setter's check or dialog.
            _clrGridBack = GetThemeColor(_sKeyPrefix + "GRID_BACK", GridBack);
            _clrGridDefaultRowColor = GetThemeColor(_sKeyPrefix + "GRID_DEFAULT_ROW_COLOR", GridDefaultRowColor);
            _clrGridDefaultRowColorReadOnly = GetThemeColor(_sKeyPrefix + "GRID_DEFAULT_ROW_COLOR_READ_ONLY", GridDefaultRowColorReadOnly);
            _clrGridAltRowColor = GetThemeColor(_sKeyPrefix + "GRID_ALT_ROW_COLOR", GridAltRowColor);
            _clrGridAltRowColorReadOnly = GetThemeColor(_sKeyPrefix + "GRID_ALT_ROW_COLOR_READ_ONLY", GridAltRowColorReadOnly);
            _clrGridCellColorReadOnly = GetThemeColor(_sKeyPrefix + "GRID_CELL_COLOR_READ_ONLY", GridCellColorReadOnly);
            _clrGridHeaderColor = GetThemeColor(_sKeyPrefix + "GRID_HEADER_COLOR", GridHeaderColor);
            _clrGridLineColor = GetThemeColor(_sKeyPrefix + "GRID_LINE_COLOR", GridLineColor);
            // The column fore colors load one by one, so a bad entry for one column falls back
            // only for that column and leaves the others as stored.
            _clrGridQtyColForeColor = GetThemeColor(_sKeyPrefix + "GRID_QTY_COL_FORE_COLOR", GridQtyColForeColor);
            _clrGridAdjQtyColForeColor = GetThemeColor(_sKeyPrefix + "GRID_ADJ_QTY_COL_FORE_COLOR", GridAdjQtyColForeColor);
            _clrGridRateColForeColor = GetThemeColor(_sKeyPrefix + "GRID_RATE_COL_FORE_COLOR", GridRateColForeColor);
            _clrGridProdValColForeColor = GetThemeColor(_sKeyPrefix + "GRID_PROD_VAL_COL_FORE_COLOR", GridProdValColForeColor);
            _clrGridDiscountColForeColor = GetThemeColor(_sKeyPrefix + "GRID_DISCOUNT_COL_FORE_COLOR", GridDiscountColForeColor);
            _clrGridTaxColForeColor = GetThemeColor(_sKeyPrefix + "GRID_TAX_COL_FORE_COLOR", GridTaxColForeColor);
            _clrGridNetColForeColor = GetThemeColor(_sKeyPrefix + "GRID_NET_COL_FORE_COLOR", GridNetColForeColor);

            // The remaining groups follow the same pattern: one GetThemeColor call per field,
            // keyed by the prefix plus the suffix used in UpdateThemeCacheToUserSetting.
            _clrAutoRoundOffBack = GetThemeColor(_sKeyPrefix + "AUTO_ROUND_OFF_BACK", AutoRoundOffBack);
            _clrAutoRoundOffFore = GetThemeColor(_sKeyPrefix + "AUTO_ROUND_OFF_FORE", AutoRoundOffFore);

            _clrSideInfoPanBack = GetThemeColor(_sKeyPrefix + "SIDE_INFO_PAN_BACK", SideInfoPanBack);
            _clrSideInfoPanFore = GetThemeColor(_sKeyPrefix + "SIDE_INFO_PAN_FORE", SideInfoPanFore);

            _clrBalanceInfoPanBack = GetThemeColor(_sKeyPrefix + "BALANCE_INFO_PAN_BACK", BalanceInfoPanBack);
            _clrBalanceInfoTaxTypeFore = GetThemeColor(_sKeyPrefix + "BALANCE_INFO_TAX_TYPE_FORE", BalanceInfoTaxTypeFore);
            _clrBalanceInfoQtyTotalFore = GetThemeColor(_sKeyPrefix + "BALANCE_INFO_QTY_TOTAL_FORE", BalanceInfoQtyTotalFore);
            _clrBalanceInfoProdValFore = GetThemeColor(_sKeyPrefix + "BALANCE_INFO_PROD_VAL_FORE", BalanceInfoProdValFore);
            _clrBalanceInfoDiscFore = GetThemeColor(_sKeyPrefix + "BALANCE_INFO_DISC_FORE", BalanceInfoDiscFore);
            _clrBalanceInfoTaxFore = GetThemeColor(_sKeyPrefix + "BALANCE_INFO_TAX_FORE", BalanceInfoTaxFore);
            _clrBalanceInfoTermFore = GetThemeColor(_sKeyPrefix + "BALANCE_INFO_TERM_FORE", BalanceInfoTermFore);

            // Save panel colors are restored from the same six SAVE_PAN_ keys written by the save
            // method.
            _clrSavePanBack = GetThemeColor(_sKeyPrefix + "SAVE_PAN_BACK", SavePanBack);
            _clrSavePanAlertFore = GetThemeColor(_sKeyPrefix + "SAVE_PAN_ALERT_FORE", SavePanAlertFore);
            _clrSavePanUserFore = GetThemeColor(_sKeyPrefix + "SAVE_PAN_USER_FORE", SavePanUserFore);
            _clrSavePanAdjFore = GetThemeColor(_sKeyPrefix + "SAVE_PAN_ADJ_FORE", SavePanAdjFore);
            _clrSavePanNetBalFore = GetThemeColor(_sKeyPrefix + "SAVE_PAN_NET_BAL_FORE", SavePanNetBalFore);
            _clrSavePanCommandButtonFore = GetThemeColor(_sKeyPrefix + "SAVE_PAN_COMMAND_BUTTON_FORE", SavePanCommandButtonFore);

            _clrLoadingBorder = GetThemeColor(_sKeyPrefix + "LOADING_BORDER", LoadingBorder);
            _clrLoadingBody = GetThemeColor(_sKeyPrefix + "LOADING_BODY", LoadingBody);
            _clrLoadingFore = GetThemeColor(_sKeyPrefix + "LOADING_FORE", LoadingFore);

            // The popup footer keys close the load. Any color added to the save method needs a
            // matching line in this block, or its stored value is ignored.
            _clrDiscPopFooterBack = GetThemeColor(_sKeyPrefix + "DISC_POP_FOOTER_BACK", DiscPopFooterBack);
            _clrDiscPopFooterFore = GetThemeColor(_sKeyPrefix + "DISC_POP_FOOTER_FORE", DiscPopFooterFore);
            _clrTaxPopFooterBack = GetThemeColor(_sKeyPrefix + "TAX_POP_FOOTER_BACK", TaxPopFooterBack);
            _clrTaxPopFooterFore = GetThemeColor(_sKeyPrefix + "TAX_POP_FOOTER_FORE", TaxPopFooterFore);
            #endregion Get UMSetting
        }

        #endregion
        //Begin Cache
        private string _sKeyPrefix;
        /// <summary>
        /// These fields are the live theme colors that every property returns. They start as
        /// default(Color) and get real values only through ResetToDefault or
        /// LoadThemeCacheFromUserSetting, which is why the constructor runs both before any
        /// property can be read.
        /// </summary>
        private Color _clrNavPanBack;
        private Color _clrNavPanNavigationButtonFore;
        private Color _clrNavPanPositionTextFore;
        private Color _clrNavPanDocTitleFore;
        private Color _clrNavPanCommandButtonFore;
        private Color _clrDocTopLevelBack;
        private Color _clrDocTopLevelControlBack;
        private Color _clrDocTopLevelControlBackReadOnly;
        private Color _clrDocTopLevelFore;
        /// <summary>
        /// _clrGridBack is the only field whose property setter filters values, but ResetToDefault
        /// and the load method write it directly and skip that filter.
        /// </summary>
        private Color _clrGridBack;
        private Color _clrGridDefaultRowColor;
        private Color _clrGridDefaultRowColorReadOnly;
        private Color _clrGridAltRowColor;
        private Color _clrGridAltRowColorReadOnly;
        private Color _clrGridCellColorReadOnly;
        private Color _clrGridHeaderColor;
        private Color _clrGridLineColor;
        private Color _clrGridQtyColForeColor;
        private Color _clrGridAdjQtyColForeColor;
        private Color _clrGridRateColForeColor;
        private Color _clrGridProdValColForeColor;
        private Color _clrGridDiscountColForeColor;
        private Color _clrGridTaxColForeColor;
        private Color _clrGridNetColForeColor;
        private Color _clrAutoRoundOffBack;
        private Color _clrAutoRoundOffFore;
        private Color _clrSideInfoPanBack;
        private Color _clrSideInfoPanFore;
        private Color _clrBalanceInfoPanBack;
        private Color _clrBalanceInfoTaxTypeFore;
        private Color _clrBalanceInfoQtyTotalFore;
        private Color _clrBalanceInfoProdValFore;
        private Color _clrBalanceInfoDiscFore;
        private Color _clrBalanceInfoTaxFore;
        private Color _clrBalanceInfoTermFore;
        private Color _clrSavePanBack;
        private Color _clrSavePanAlertFore;
        private Color _clrSavePanUserFore;
        private Color _clrSavePanAdjFore;
        private Color _clrSavePanNetBalFore;
        private Color _clrSavePanCommandButtonFore;
        private Color _clrLoadingBorder;
        private Color _clrLoadingBody;
        private Color _clrLoadingFore;
        private Color _clrDiscPopFooterBack;
        private Color _clrDiscPopFooterFore;
        private Color _clrTaxPopFooterBack;
        private Color _clrTaxPopFooterFore;
        //End Cache
    }
}
