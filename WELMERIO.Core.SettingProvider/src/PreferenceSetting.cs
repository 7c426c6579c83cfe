/*
 * Holds user-interface and document-entry preferences in static fields, loads them all from
 * UserSetting.Setting in one pass, and writes each one back as soon as its property is set. The
 * single instance comes from Default, whose first access runs the private constructor and so
 * InitSettings; UnloadSetting drops that instance so the next Default access reads every key
 * again. Getters return the static fields, and setters assign the field and then call SetSetting
 * with the same key InitSettings reads, so the stored text must stay parseable by the matching
 * Convert or enum call. Colours are stored by Color.Name and rebuilt by GetColorFromName, and the
 * font is stored as its converter string. Listeners of ThemeChanged are told only when a caller
 * invokes NotifyChangeEvent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using WELMERIO.Core.License;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.SettingProvider
{
    /// <summary>
    /// Every field is static, so the instance and the static members share one copy of the
    /// settings; the instance exists to expose the properties and to act as the sender of
    /// ThemeChanged.
    /// </summary>
    public class PreferenceSetting
    {
        /// <summary>
        /// Cached instance returned by Default; it is null before the first access and again after
        /// UnloadSetting.
        /// </summary>
        private static PreferenceSetting _userpPreferenceSettingObj;
        /// <summary>
        /// Set in InitSettings from the stored BACKGROUND_MODE number, or, when that number is not
        /// a defined BackgroundMode member, from whether an image path is set.
        /// </summary>
        private static BackgroundMode _bmPrimaryScreenBackgroundMode;
        private static ImageLayout _ilPrimaryScreenBackgroundImageLayout;
        private static string _sPrimaryScreenBackgroundImagePath;
        private static Color _colorPrimaryScreenBackground;
        private static Color _colorPrimaryScreenBackgroundSecond;
        /// <summary>
        /// Grid row colours, each stored under its own key as Color.Name text and rebuilt through
        /// GetColorFromName.
        /// </summary>
        private static Color _colorDGVDefaultRow;
        private static Color _colorDGVAltRow;
        private static Color _colorDGVTotalRow;
        /// <summary>
        /// Converter text such as "Microsoft Sans Serif, 8.25pt"; _fontDefaultFont is rebuilt from
        /// it in InitSettings and in the DefaultFontTypeString setter, which keeps the two paired.
        /// </summary>
        private static string _sDefaultFontTypeString;
        private static Font _fontDefaultFont;
        /// <summary>
        /// Save action indexes are plain ints read with Convert.ToInt32, with "1" passed as the
        /// default text; this class stores and persists them without checking their range.
        /// </summary>
        private static int _iProductMasterDefaultSaveActionIndex;
        private static int _iPurchaseDefaultSaveActionIndex;
        private static int _iSaleDefaultSaveActionIndex;
        private static int _iCashBookDefaultSaveActionIndex;
        private static int _iOrderReceiveDefaultSaveActionIndex;
        private static int _iPurchaseOrderDefaultSaveActionIndex;
        private static int _iSaleOrderDefaultSaveActionIndex;
        private static int _iIssueVoucherDefaultSaveActionIndex;
        private static int _iPurchaseReturnDefaultSaveActionIndex;
        private static int _iJournalVoucherDefaultSaveActionIndex;
        private static int _iDebitNoteVoucherDefaultSaveActionIndex;
        private static int _iCreditNoteVoucherDefaultSaveActionIndex;
        private static int _iInterStockVoucherDefaultSaveActionIndex;
        private static int _iProdConsumVoucherDefaultSaveActionIndex;
        private static int _iOrderProcessVoucherDefaultSaveActionIndex;
        /// <summary>
        /// Location IDs are Int64 values read with Convert.ToInt64, with "0" passed as the default
        /// text.
        /// </summary>
        private static long _iPurchaseDocDefaultLocationID;
        private static long _iSaleDocDefaultLocationID;

        /// <summary>
        /// Sale document flags are read with Convert.ToBoolean, with "False" as the default text;
        /// their setters write "True" or "False", which reads back the same way.
        /// </summary>
        private static bool _bolSaleEnableDocNoChangeOnAdd;
        private static bool _bolSaleEnableDocNoChangeOnEdit;
        private static bool _bolSaleEnableDocDateChange;
        private static bool _bolSaleSkipDocLevelControls;

        /// <summary>
        /// Restaurant and bar save action indexes follow the same int rules as the other indexes,
        /// with the default text "1".
        /// </summary>
        private static int _iRestaurantKOTDefaultSaveActionIndex;
        private static int _iBarBOTDefaultSaveActionIndex;
        private static int _iRestaurantBillingDefaultSaveActionIndex;
        private static int _iBarBillingDefaultSaveActionIndex;
        /// <summary>
        /// Default text "0"; stored as an int with no range check.
        /// </summary>
        private static int _iRestaurantHighlightRunningTableAfter;
        private static int _iBarHighlightRunningTableAfter;

        /// <summary>
        /// Theme names default to the text "Default Theme", and their setters write to storage only
        /// when the new value differs from the current one.
        /// </summary>
        private static string _sPurchaseDocThemeName;
        private static string _sPurchaseOrderDocThemeName;
        private static string _sPurchaseReturnDocThemeName;
        private static string _sSaleDocThemeName;
        private static string _sSaleOrderDocThemeName;
        private static string _sSaleReturnDocThemeName;
        private static int _iSaleReturnDefaultSaveActionIndex;
        private static string _sCashBookDocThemeName;
        private static string _sJournalDocThemeName;
        private static string _sDebitNoteDocThemeName;
        private static string _sCreditNoteDocThemeName;
        private static string _sOrderReceiveDocThemeName;
        private static string _sOrderProcessDocThemeName;
        private static string _sInterStockDocThemeName;
        private static string _sProdConsumtionDocThemeName;
        private static string _sIssueVoucherDocThemeName;
            
        /// <summary>
        /// Both panel flags default to the text "True".
        /// </summary>
        private static bool _bolShowStatusBar;
        private static bool _bolShowCommandPanel;

        /// <summary>
        /// Free-text toolbar settings; nothing in this class checks them against a fixed list.
        /// </summary>
        private static string _sToolbarDockLocation;
        private static string _sToolbarIconStyle;

        /// <summary>
        /// Batch-selection flags, each under its own key and each defaulting to "True".
        /// </summary>
        private static bool _bolBatchSelectionGroupByBarcode;
        private static bool _bolBatchSelectionGroupByDate;
        private static bool _bolBatchSelectionGroupByMRP;
        private static bool _bolBatchSelectionGroupByPurcRate;
        private static bool _bolBatchSelectionGroupBySaleRate;
        private static bool _bolBatchSelectionListPositiveStockOnly;
        
        # region constructors and destructors

        /// <summary>
        /// Private, so Default is the only way to create the instance; building it reads every
        /// stored setting at once.
        /// </summary>
        private PreferenceSetting()
        {
            InitSettings();
        }
        # endregion
        #region THEME CHANGE EVENT

        /// <summary>
        /// Static, so a handler added here hears every raise from whatever instance is current,
        /// including one built after UnloadSetting. No setter in this class raises it.
        /// </summary>
        public static event EventHandler ThemeChanged;
        # endregion 

        # region properties

        # region static properties
        /// <summary>
        /// Creates the one instance lazily on first read. After UnloadSetting, the next read
        /// creates a new one, and its constructor reruns InitSettings, refreshing the shared static
        /// fields from storage.
        /// </summary>
        public static PreferenceSetting Default
        {
            get
            {
                if (_userpPreferenceSettingObj == null)
                {
                    _userpPreferenceSettingObj = new PreferenceSetting();
                }
                return _userpPreferenceSettingObj;
            }
        }       

        /// <summary>
        /// Static because InitSettings needs this colour's Name as the fallback text for
        /// BACKGROUND_COLOR; Color.DodgerBlue.Name gives "DodgerBlue", which GetColorFromName turns
        /// back into the known colour.
        /// </summary>
        public static Color PrimaryScreenBackgroundColor1_Default
        {
            get
            {
                return Color.DodgerBlue;
            }
        }

        /// <summary>
        /// Fallback for BACKGROUND_COLOR_SECOND, passed to the store as its Name, "White".
        /// </summary>
        public static Color PrimaryScreenBackgroundColor2_Default
        {
            get
            {
                return Color.White;
            }
        }
        # endregion
        
        #endregion

        #region private/public function members
       
        /// <summary>
        /// Clears only the cached instance. The static fields keep their values until a later
        /// Default access builds a new instance and reloads them.
        /// </summary>
        public static void UnloadSetting()
        {
            _userpPreferenceSettingObj = null;
        }

        /// <summary>
        /// Reads every setting in a fixed order inside one try block whose catch is empty. If any
        /// step throws, for example Convert.ToInt32 on text such as "abc", the method returns at
        /// once. Every field later in the order then keeps its previous value: either the value
        /// from an earlier load or, on a first load, the type default (0, false, null or
        /// Color.Empty). The method is public, so calling it again reloads the static fields
        /// without creating a new instance.
        /// </summary>
        public void InitSettings()
        {
            try
            {
                //PRIMARY_SCREEN_SETTINGS--
                _sPrimaryScreenBackgroundImagePath = UserSetting.Setting.GetSetting("BACKGROUND_IMAGE_PATH", this.PrimaryScreenBackgroundImagePath_Default);

                // The mode is stored as the enum's number; "-1" is the text passed for the case
                // where none is stored.
                string sBackgroundMode = UserSetting.Setting.GetSetting("BACKGROUND_MODE", "-1");
                // GetInt turns text that isn't an integer into 0, so stored junk is checked as if
                // it were 0. A value that is a defined member is cast and used as is.
                if (Enum.IsDefined(typeof(BackgroundMode), GetInt(sBackgroundMode)))
                {
                    // The same text is parsed a second time here; GetInt has no side effects, so
                    // both calls give the same number.
                    _bmPrimaryScreenBackgroundMode = (BackgroundMode)GetInt(sBackgroundMode);
                }
                else
                {
                    // Without a usable stored mode, a path that is non-empty and not the literal
                    // "_Default" selects Image.
                    if (_sPrimaryScreenBackgroundImagePath.Length > 0 && _sPrimaryScreenBackgroundImagePath != "_Default")
                    {
                        _bmPrimaryScreenBackgroundMode = BackgroundMode.Image;
                    }
                    else
                    {
                        // An empty path, as from PrimaryScreenBackgroundImagePath_Default, or the
                        // literal "_Default", leads here.
                        _bmPrimaryScreenBackgroundMode = BackgroundMode.GradientColor;
                    }
                }

                string sColor1Name = UserSetting.Setting.GetSetting("BACKGROUND_COLOR", PrimaryScreenBackgroundColor1_Default.Name);
                // GetColorFromName resolves a known colour name, or reads the hex ARGB text that
                // Color.Name gives for any other colour. The default
                // "DodgerBlue" resolves back to the same known colour.
                _colorPrimaryScreenBackground = GetColorFromName(sColor1Name);

                // Read the same way as the first colour, with "White" as the fallback name.
                string sColor2Name = UserSetting.Setting.GetSetting("BACKGROUND_COLOR_SECOND", PrimaryScreenBackgroundColor2_Default.Name);
                _colorPrimaryScreenBackgroundSecond = GetColorFromName(sColor2Name);

                // Starts from Center and replaces it only when the stored text is a defined
                // ImageLayout name.
                ImageLayout ilImageLayout = this.PrimaryScreenBackgroundImageLayout_Default;
                string sPrimaryScreenBackgroundImageLayout = UserSetting.Setting.GetSetting("BACKGROUND_IMAGE_LAYOUT", ilImageLayout.ToString());

                // Enum.IsDefined with a string matches member names exactly, including case. So
                // "Stretch" passes and is parsed, while "stretch" or a number such as "3" fails
                // and Center is kept.
                if (Enum.IsDefined(typeof(ImageLayout), sPrimaryScreenBackgroundImageLayout))
                {
                    ilImageLayout = (ImageLayout)Enum.Parse(typeof(ImageLayout), sPrimaryScreenBackgroundImageLayout, true);
                }
                // Assigned on both paths, so the field is always a defined layout once this line
                // runs.
                _ilPrimaryScreenBackgroundImageLayout = ilImageLayout;
                //PRIMARY_SCREEN_SETTINGS--

                //DATAGRID_VIEW_SETTINGS--
                _sDefaultFontTypeString = UserSetting.Setting.GetSetting("DEFAULT_FONT", this.DefaultFontTypeString_Default);
                // Must follow the read above, because it builds _fontDefaultFont from the text
                // just loaded; if the text can't be converted, it falls back to a fixed font.
                SetDGVDefaultFontFromTypeString(_sDefaultFontTypeString);

                // SystemColors.Window.Name is "Window", a known colour name, so the default row
                // colour round-trips as the system colour rather than as a fixed ARGB value.
                string sDefaultRowColor = UserSetting.Setting.GetSetting("DGV_DEFAULT_ROW_COLOR", this.DGVDefaultRowColor_Default.Name);
                _colorDGVDefaultRow = GetColorFromName(sDefaultRowColor);

                string sAltRowColor = UserSetting.Setting.GetSetting("DGV_ALT_ROW_COLOR", this.DGVAltRowColor_Default.Name);
                _colorDGVAltRow = GetColorFromName(sAltRowColor);

                // The total-row colour uses DGVBalanceRowColor_Default, Silver, as its fallback.
                string sBalanceRowColor = UserSetting.Setting.GetSetting("DGV_TOTAL_ROW_COLOR", this.DGVBalanceRowColor_Default.Name);
                _colorDGVTotalRow = GetColorFromName(sBalanceRowColor);

                // Each index is stored as decimal text. Convert.ToInt32 throws on text that isn't
                // a number in int range, and that ends the load through the catch below.
                _iProductMasterDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("PRODUCT_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iPurchaseDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("PURCHASE_DEFAULT_SAVE_ACTION_INDEX", "1"));

                _iSaleDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("SALE_DEFAULT_SAVE_ACTION_INDEX", "1"));
                // Convert.ToBoolean accepts "True" or "False" in any letter case; any other text
                // throws and ends the load.
                _bolSaleEnableDocNoChangeOnAdd = Convert.ToBoolean(UserSetting.Setting.GetSetting("SALE_ENABLE_DOC_NO_CHANGE_ON_ADD", "False"));
                _bolSaleEnableDocNoChangeOnEdit = Convert.ToBoolean(UserSetting.Setting.GetSetting("SALE_ENABLE_DOC_NO_CHANGE_ON_EDIT", "False"));
                _bolSaleEnableDocDateChange = Convert.ToBoolean(UserSetting.Setting.GetSetting("SALE_ENABLE_DOC_DATE_CHANGE", "False"));
                _bolSaleSkipDocLevelControls = Convert.ToBoolean(UserSetting.Setting.GetSetting("SALE_SKIP_DOC_LEVEL_CONTROLS", "False"));

                // The remaining document save action indexes share the same default text, "1", and
                // the same parsing rule.
                _iCashBookDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("CASH_BOOK_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iOrderReceiveDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("ORDER_RECEIVE_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iPurchaseOrderDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("PURCHASE_ORDER_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iSaleOrderDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("SALE_ORDER_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iIssueVoucherDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("ISSUE_VOUCHER_DEFAULT_SAVE_ACTION_INDEX", "1"));

                _iPurchaseReturnDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("PURCHASE_RETURN_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iJournalVoucherDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("JOURNAL_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iDebitNoteVoucherDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("DEBITNOTE_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iCreditNoteVoucherDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("CREDITNOTE_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iInterStockVoucherDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("INTER_STOCK_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iProdConsumVoucherDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("PRODUCTION_CONSUMPTION_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iOrderProcessVoucherDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("ORDER_PROCESS_DEFAULT_SAVE_ACTION_INDEX", "1"));

                // Location IDs use Convert.ToInt64, so values beyond int range still load.
                _iPurchaseDocDefaultLocationID = Convert.ToInt64(UserSetting.Setting.GetSetting("PURCHASE_DEFAULT_LOCATION_ID", "0"));
                _iSaleDocDefaultLocationID = Convert.ToInt64(UserSetting.Setting.GetSetting("SALE_DEFAULT_LOCATION_ID", "0"));

                // Restaurant KOT and bar BOT indexes are read here, before the billing indexes; a
                // bad value in one stops the reads after it.
                _iRestaurantKOTDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("RESTAURANT_KOT_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iBarBOTDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("BAR_BOT_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iRestaurantBillingDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("RESTAURANT_BILLING_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _iBarBillingDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("BAR_BILLING_DEFAULT_SAVE_ACTION_INDEX", "1"));

                // These default to "0", unlike the "1" used for save action indexes.
                _iRestaurantHighlightRunningTableAfter = Convert.ToInt32(UserSetting.Setting.GetSetting("RESTAURANT_HIGHLIGHT_RUNNING_TABLE_AFTER", "0"));
                _iBarHighlightRunningTableAfter = Convert.ToInt32(UserSetting.Setting.GetSetting("BAR_HIGHLIGHT_RUNNING_TABLE_AFTER", "0"));
                
                // Theme names are taken as stored with no conversion, so these reads cannot fail
                // in parsing.
                _sPurchaseDocThemeName = UserSetting.Setting.GetSetting("PURCHASE_DOC_THEME_NAME", "Default Theme");
                _sPurchaseOrderDocThemeName = UserSetting.Setting.GetSetting("PURCHASE_ORDER_DOC_THEME_NAME", "Default Theme");
                _sPurchaseReturnDocThemeName = UserSetting.Setting.GetSetting("PURCHASE_RETURN_DOC_THEME_NAME", "Default Theme");
                _sSaleDocThemeName = UserSetting.Setting.GetSetting("SALE_DOC_THEME_NAME", "Default Theme");
                _sSaleOrderDocThemeName = UserSetting.Setting.GetSetting("SALE_ORDER_DOC_THEME_NAME", "Default Theme");
                _sSaleReturnDocThemeName = UserSetting.Setting.GetSetting("SALE_RETURN_DOC_THEME_NAME", "Default Theme");
                // This int read sits among the theme names, so a bad stored value here also leaves
                // every later theme name, flag and toolbar setting unread.
                _iSaleReturnDefaultSaveActionIndex = Convert.ToInt32(UserSetting.Setting.GetSetting("SALE_RETURN_DEFAULT_SAVE_ACTION_INDEX", "1"));
                _sCashBookDocThemeName = UserSetting.Setting.GetSetting("CASH_BOOK_DOC_THEME_NAME", "Default Theme");
                _sJournalDocThemeName = UserSetting.Setting.GetSetting("JOURNAL_VOUCHER_DOC_THEME_NAME", "Default Theme");
                _sDebitNoteDocThemeName = UserSetting.Setting.GetSetting("DEBITNOTE_VOUCHER_DOC_THEME_NAME", "Default Theme");
                _sCreditNoteDocThemeName = UserSetting.Setting.GetSetting("CREDITNOTE_VOUCHER_DOC_THEME_NAME", "Default Theme");
                _sOrderReceiveDocThemeName = UserSetting.Setting.GetSetting("ORDER_RECEIVE_DOC_THEME_NAME", "Default Theme");
                _sOrderProcessDocThemeName = UserSetting.Setting.GetSetting("ORDER_PROCESS_DOC_THEME_NAME", "Default Theme");
                _sInterStockDocThemeName = UserSetting.Setting.GetSetting("INTER_STOCK_DOC_THEME_NAME", "Default Theme");
                _sProdConsumtionDocThemeName = UserSetting.Setting.GetSetting("PRODUCTION_CONSUMPTION_DOC_THEME_NAME", "Default Theme");
                _sIssueVoucherDocThemeName = UserSetting.Setting.GetSetting("ISSUE_VOUCHER_DOC_THEME_NAME", "Default Theme");

                // Status bar and command panel default to shown.
                _bolShowStatusBar = Convert.ToBoolean(UserSetting.Setting.GetSetting("SHOW_STATUS_BAR", "True"));
                _bolShowCommandPanel = Convert.ToBoolean(UserSetting.Setting.GetSetting("SHOW_COMMAND_PANEL", "True"));

                // Dock location and icon style have the default texts "Dock Top" and "Icon Only"
                // and are kept as plain strings.
                _sToolbarDockLocation = UserSetting.Setting.GetSetting("TOOLBAR_DOCK_LOCATION", "Dock Top");
                _sToolbarIconStyle = UserSetting.Setting.GetSetting("TOOLBAR_ICON_STYLE", "Icon Only");

                // The batch-selection flags are the last reads, so any earlier failure leaves all
                // six at their previous values.
                _bolBatchSelectionGroupByBarcode = Convert.ToBoolean(UserSetting.Setting.GetSetting("BATCH_SELECT_GROUPBY_BARCODE", "True"));
                _bolBatchSelectionGroupByDate = Convert.ToBoolean(UserSetting.Setting.GetSetting("BATCH_SELECT_GROUPBY_DATE", "True"));
                _bolBatchSelectionGroupByMRP = Convert.ToBoolean(UserSetting.Setting.GetSetting("BATCH_SELECT_GROUPBY_MRP", "True"));
                _bolBatchSelectionGroupByPurcRate = Convert.ToBoolean(UserSetting.Setting.GetSetting("BATCH_SELECT_GROUPBY_PURC_RATE", "True"));
                _bolBatchSelectionGroupBySaleRate = Convert.ToBoolean(UserSetting.Setting.GetSetting("BATCH_SELECT_GROUPBY_SALE_RATE", "True"));
                _bolBatchSelectionListPositiveStockOnly = Convert.ToBoolean(UserSetting.Setting.GetSetting("BATCH_SELECT_POSITIVE_STOCK_ONLY", "True"));
                //DATAGRID_VIEW_SETTINGS--
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the Font type converter to parse text such as "Microsoft Sans Serif, 8.25pt" into a
        /// Font.
        /// </summary>
        private void SetDGVDefaultFontFromTypeString(string sDGVDefaultFontTypeString)
        {
            try
            {
                // A malformed size, an unknown unit or other bad text makes the converter throw,
                // and control goes to the catch.
                _fontDefaultFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(sDGVDefaultFontTypeString);
            }
            catch
            {
                // The fallback is Microsoft Sans Serif at 8 points, so this method never leaves
                // _fontDefaultFont unset once it runs.
                _fontDefaultFont = new Font("Microsoft Sans Serif",8F);
            }
        }

        /// <summary>
        /// Returns the int value of obj's text, or 0 when obj is null or its text isn't an integer.
        /// For example, "3" gives 3, "-1" gives -1, and "x" gives 0.
        /// </summary>
        private static int GetInt(object obj)
        {
            if (obj == null)
            {
                return 0;
            }

            int iValue;
            if (int.TryParse(obj.ToString(), out iValue))
            {
                return iValue;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds a colour from a stored Color.Name: a known colour name, or the hex ARGB text
        /// that Color.Name gives for a colour without a known name.
        /// </summary>
        private static Color GetColorFromName(string sColorName)
        {
            // Color.FromName gives a known colour for a name such as "DodgerBlue" or "Window"; for
            // other text, it returns a colour that is not known and whose ARGB value is zero.
            Color color = Color.FromName(sColorName);
            int iArgb;
            // Hex text from Color.Name, such as "ff1e90ff" for Color.FromArgb(255, 30, 144, 255),
            // parses as HexNumber to the int -14774017, because eight hex digits fill all 32 bits
            // and a leading ff makes the number negative.
            if (!color.IsKnownColor && int.TryParse(sColorName, System.Globalization.NumberStyles.HexNumber, null, out iArgb))
            {
                // FromArgb splits that int back into alpha 255, red 30, green 144 and blue 255.
                // Text that is neither a known name nor hex skips this and keeps the zero-ARGB
                // colour from FromName.
                color = Color.FromArgb(iArgb);
            }
            return color;
        }
        # endregion

        # region theme change event

        protected virtual void OnChanged(EventArgs e)
        {
            // The null check skips the call when no handler is attached; the instance itself is
            // passed as the sender.
            if (ThemeChanged != null)
                ThemeChanged(this, e);
        }

        /// <summary>
        /// Public entry point for raising ThemeChanged. Setting a property does not raise the
        /// event, so code that wants listeners to refresh must call this after its changes.
        /// </summary>
        public void NotifyChangeEvent()
        {
            this.OnChanged(EventArgs.Empty);
        }

        # endregion

        # region object properties

        public BackgroundMode PrimaryScreenBackgroundMode
        {
            get { return _bmPrimaryScreenBackgroundMode; }
            set 
            { 
                _bmPrimaryScreenBackgroundMode = value;
                // Writes the numeric enum value, the same form InitSettings reads back through
                // GetInt and Enum.IsDefined.
                UserSetting.Setting.SetSetting("BACKGROUND_MODE", ((int)(value)).ToString());
            }
        }

        public ImageLayout PrimaryScreenBackgroundImageLayout
        {
            get { return _ilPrimaryScreenBackgroundImageLayout; }
            set
            {
                _ilPrimaryScreenBackgroundImageLayout = value;
                // Writes the enum name from ToString, in the exact case that the case-sensitive
                // check in InitSettings needs.
                UserSetting.Setting.SetSetting("BACKGROUND_IMAGE_LAYOUT", value.ToString());
            }
        }

        /// <summary>
        /// Used as the starting layout in InitSettings, and kept when the stored name is not a
        /// defined member.
        /// </summary>
        public ImageLayout PrimaryScreenBackgroundImageLayout_Default
        {
            get
            {
                return ImageLayout.Center;
            }
        }

        /// <summary>
        /// Setting the path leaves the mode unchanged; the path only decides the mode at load time
        /// when no defined mode number is stored.
        /// </summary>
        public string PrimaryScreenBackgroundImagePath
        {
            get { return _sPrimaryScreenBackgroundImagePath; }
            set
            {
                _sPrimaryScreenBackgroundImagePath = value;
                UserSetting.Setting.SetSetting("BACKGROUND_IMAGE_PATH", value);
            }
        }

        /// <summary>
        /// An empty path, so with no stored mode, the load picks GradientColor.
        /// </summary>
        public string PrimaryScreenBackgroundImagePath_Default
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Only Color.Name is written. InitSettings rebuilds the colour from that name with
        /// GetColorFromName.
        /// </summary>
        public Color PrimaryScreenBackgroundColor
        {
            get
            {
                return _colorPrimaryScreenBackground;
            }
            set
            {
                _colorPrimaryScreenBackground = value;
                // Color.Name of a colour built with FromArgb is hex text even when its ARGB
                // matches a named colour, so such a colour reloads as an unnamed colour with the
                // same ARGB.
                UserSetting.Setting.SetSetting("BACKGROUND_COLOR", _colorPrimaryScreenBackground.Name);
            }
        }

        public Color PrimaryScreenBackgroundSecondColor
        {
            get
            {
                return _colorPrimaryScreenBackgroundSecond;
            }
            set
            {
                _colorPrimaryScreenBackgroundSecond = value;
                // Stored and rebuilt the same way as PrimaryScreenBackgroundColor, but under
                // BACKGROUND_COLOR_SECOND.
                UserSetting.Setting.SetSetting("BACKGROUND_COLOR_SECOND", _colorPrimaryScreenBackgroundSecond.Name);
            }
        }

        public string DefaultFontTypeString
        {
            get
            {
                return _sDefaultFontTypeString;
            }
            set
            {
                _sDefaultFontTypeString = value;
                // The text is saved before it is converted, so text the Font converter rejects is
                // still persisted while DefaultFont becomes the fallback font; the next load
                // repeats that fallback.
                UserSetting.Setting.SetSetting("DEFAULT_FONT", _sDefaultFontTypeString);
                SetDGVDefaultFontFromTypeString(_sDefaultFontTypeString);
            }
        }

        /// <summary>
        /// Fallback converter text for DEFAULT_FONT when nothing is stored.
        /// </summary>
        public string DefaultFontTypeString_Default
        {
            get
            {
                return "Microsoft Sans Serif, 8.25pt";
            }
        }

        /// <summary>
        /// Read-only; it changes through DefaultFontTypeString. It stays null if InitSettings threw
        /// before reaching the font step on a first load.
        /// </summary>
        public Font DefaultFont
        {
            get
            {
                return _fontDefaultFont;
            }
        }

        public Color DGVDefaultRowColor
        {
            get
            {
                return _colorDGVDefaultRow;
            }
            set
            {
                _colorDGVDefaultRow = value;
                // Persisted as Color.Name under DGV_DEFAULT_ROW_COLOR and rebuilt by
                // GetColorFromName on the next load.
                UserSetting.Setting.SetSetting("DGV_DEFAULT_ROW_COLOR", _colorDGVDefaultRow.Name);
            }
        }

        /// <summary>
        /// Fallback for DGV_DEFAULT_ROW_COLOR; a system colour, so its stored Name is "Window".
        /// </summary>
        public Color DGVDefaultRowColor_Default
        {
            get
            {
                return SystemColors.Window;
            }
        }

        public Color DGVAltRowColor
        {
            get
            {
                return _colorDGVAltRow;
            }
            set
            {
                _colorDGVAltRow = value;
                // Persisted under DGV_ALT_ROW_COLOR; a known colour such as WhiteSmoke is written
                // by name, and an unnamed one as hex text.
                UserSetting.Setting.SetSetting("DGV_ALT_ROW_COLOR", _colorDGVAltRow.Name);
            }
        }

        /// <summary>
        /// Fallback for DGV_ALT_ROW_COLOR, passed as the known name "WhiteSmoke".
        /// </summary>
        public Color DGVAltRowColor_Default
        {
            get
            {
                return Color.WhiteSmoke;
            }
        }

        public Color DGVTotalRowColor
        {
            get
            {
                return _colorDGVTotalRow;
            }
            set
            {
                _colorDGVTotalRow = value;
                // Its key is DGV_TOTAL_ROW_COLOR, and its load-time fallback comes from
                // DGVBalanceRowColor_Default.
                UserSetting.Setting.SetSetting("DGV_TOTAL_ROW_COLOR", _colorDGVTotalRow.Name);
            }
        }

        public Color DGVBalanceRowColor_Default
        {
            get
            {
                return Color.Silver;
            }
        }

        public Color DGVReadOnlyCellColor_Default
        {
            get
            {
                return SystemColors.Control;
            }
        }

        public int ProductMasterDefaultSaveActionIndex
        {
            get
            {
                return _iProductMasterDefaultSaveActionIndex;
            }
            set
            {
                _iProductMasterDefaultSaveActionIndex = value;
                // Writes decimal text with no range check; any int, including a negative one, is
                // stored and reloads unchanged.
                UserSetting.Setting.SetSetting("PRODUCT_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public Int64 PurchaseDocDefaultLocationID
        {
            get
            {
                return _iPurchaseDocDefaultLocationID;
            }
            set
            {
                _iPurchaseDocDefaultLocationID = value;
                // Stored as Int64 text under PURCHASE_DEFAULT_LOCATION_ID and read back with
                // Convert.ToInt64.
                UserSetting.Setting.SetSetting("PURCHASE_DEFAULT_LOCATION_ID", value.ToString());
            }
        }

        public int PurchaseDefaultSaveActionIndex
        {
            get
            {
                return _iPurchaseDefaultSaveActionIndex;
            }
            set
            {
                _iPurchaseDefaultSaveActionIndex = value;
                // Always writes, even when the value equals the current one, unlike the theme name
                // setters.
                UserSetting.Setting.SetSetting("PURCHASE_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public string PurchaseDocThemeName
        {
            get
            {
                return _sPurchaseDocThemeName;
            }
            set
            {
                // String inequality compares by value, so assigning the current name writes
                // nothing; a different name updates the field and then the store.
                if (_sPurchaseDocThemeName != value)
                {
                    _sPurchaseDocThemeName = value;
                    UserSetting.Setting.SetSetting("PURCHASE_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string PurchaseOrderDocThemeName
        {
            get
            {
                return _sPurchaseOrderDocThemeName;
            }
            set
            {
                if (_sPurchaseOrderDocThemeName != value)
                {
                    _sPurchaseOrderDocThemeName = value;
                    // Key PURCHASE_ORDER_DOC_THEME_NAME, matching the read in InitSettings.
                    UserSetting.Setting.SetSetting("PURCHASE_ORDER_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string PurchaseReturnDocThemeName
        {
            get
            {
                return _sPurchaseReturnDocThemeName;
            }
            set
            {
                if (_sPurchaseReturnDocThemeName != value)
                {
                    _sPurchaseReturnDocThemeName = value;
                    UserSetting.Setting.SetSetting("PURCHASE_RETURN_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public Int64 SaleDocDefaultLocationID
        {
            get
            {
                return _iSaleDocDefaultLocationID;
            }
            set
            {
                _iSaleDocDefaultLocationID = value;
                // Stored under SALE_DEFAULT_LOCATION_ID; a load with the default text gives 0.
                UserSetting.Setting.SetSetting("SALE_DEFAULT_LOCATION_ID", value.ToString());
            }
        }

        public string SaleDocThemeName
        {
            get
            {
                return _sSaleDocThemeName;
            }
            set
            {
                if (_sSaleDocThemeName != value)
                {
                    _sSaleDocThemeName = value;
                    // Key SALE_DOC_THEME_NAME; as with the other theme names, an unchanged value
                    // is not rewritten.
                    UserSetting.Setting.SetSetting("SALE_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string SaleOrderDocThemeName
        {
            get
            {
                return _sSaleOrderDocThemeName;
            }
            set
            {
                if (_sSaleOrderDocThemeName != value)
                {
                    _sSaleOrderDocThemeName = value;
                    UserSetting.Setting.SetSetting("SALE_ORDER_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string SaleReturnDocThemeName
        {
            get
            {
                return _sSaleReturnDocThemeName;
            }
            set
            {
                if (_sSaleReturnDocThemeName != value)
                {
                    _sSaleReturnDocThemeName = value;
                    UserSetting.Setting.SetSetting("SALE_RETURN_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        /// <summary>
        /// Its InitSettings read sits among the theme names rather than with the other save action
        /// indexes, so a failure before that point leaves it at its previous value.
        /// </summary>
        public int SaleReturnDefaultSaveActionIndex
        {
            get
            {
                return _iSaleReturnDefaultSaveActionIndex;
            }
            set
            {
                _iSaleReturnDefaultSaveActionIndex = value;
                UserSetting.Setting.SetSetting("SALE_RETURN_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int PurchaseOrderDefaultSaveActionIndex
        {
            get
            {
                return _iPurchaseOrderDefaultSaveActionIndex;
            }
            set
            {
                _iPurchaseOrderDefaultSaveActionIndex = value;
                // Key PURCHASE_ORDER_DEFAULT_SAVE_ACTION_INDEX, read with Convert.ToInt32 on load.
                UserSetting.Setting.SetSetting("PURCHASE_ORDER_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int SaleOrderDefaultSaveActionIndex
        {
            get
            {
                return _iSaleOrderDefaultSaveActionIndex;
            }
            set
            {
                _iSaleOrderDefaultSaveActionIndex = value;
                UserSetting.Setting.SetSetting("SALE_ORDER_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public string CashBookDocThemeName
        {
            get
            {
                return _sCashBookDocThemeName;
            }
            set
            {
                if (_sCashBookDocThemeName != value)
                {
                    _sCashBookDocThemeName = value;
                    // Key CASH_BOOK_DOC_THEME_NAME.
                    UserSetting.Setting.SetSetting("CASH_BOOK_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string JournalDocThemeName
        {
            get
            {
                return _sJournalDocThemeName;
            }
            set
            {
                if (_sJournalDocThemeName != value)
                {
                    _sJournalDocThemeName = value;
                    // The key is JOURNAL_VOUCHER_DOC_THEME_NAME, not a name built from the
                    // property name; it must match the key read in InitSettings.
                    UserSetting.Setting.SetSetting("JOURNAL_VOUCHER_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string DebitNoteDocThemeName
        {
            get
            {
                return _sDebitNoteDocThemeName;
            }
            set
            {
                if (_sDebitNoteDocThemeName != value)
                {
                    _sDebitNoteDocThemeName = value;
                    // Key DEBITNOTE_VOUCHER_DOC_THEME_NAME, written without an underscore between
                    // the two words.
                    UserSetting.Setting.SetSetting("DEBITNOTE_VOUCHER_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string CreditNoteDocThemeName
        {
            get
            {
                return _sCreditNoteDocThemeName;
            }
            set
            {
                if (_sCreditNoteDocThemeName != value)
                {
                    _sCreditNoteDocThemeName = value;
                    // Key CREDITNOTE_VOUCHER_DOC_THEME_NAME, written in the same form as the debit
                    // note key.
                    UserSetting.Setting.SetSetting("CREDITNOTE_VOUCHER_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string OrderReceiveDocThemeName
        {
            get
            {
                return _sOrderReceiveDocThemeName;
            }
            set
            {
                if (_sOrderReceiveDocThemeName != value)
                {
                    _sOrderReceiveDocThemeName = value;
                    UserSetting.Setting.SetSetting("ORDER_RECEIVE_DOC_THEME_NAME", value.ToString());
                }
            }
        }
        
        public string OrderProcessDocThemeName
        {
            get
            {
                return _sOrderProcessDocThemeName;
            }
            set
            {
                if (_sOrderProcessDocThemeName != value)
                {
                    _sOrderProcessDocThemeName = value;
                    // Key ORDER_PROCESS_DOC_THEME_NAME.
                    UserSetting.Setting.SetSetting("ORDER_PROCESS_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string InterStockDocThemeName
        {
            get
            {
                return _sInterStockDocThemeName;
            }
            set
            {
                if (_sInterStockDocThemeName != value)
                {
                    _sInterStockDocThemeName = value;
                    UserSetting.Setting.SetSetting("INTER_STOCK_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string ProdConsumtionDocThemeName
        {
            get
            {
                return _sProdConsumtionDocThemeName;
            }
            set
            {
                if (_sProdConsumtionDocThemeName != value)
                {
                    _sProdConsumtionDocThemeName = value;
                    // The key spells out PRODUCTION_CONSUMPTION, while the property and field use
                    // ProdConsumtion.
                    UserSetting.Setting.SetSetting("PRODUCTION_CONSUMPTION_DOC_THEME_NAME", value.ToString());
                }
            }
        }

        public string IssueVoucherDocThemeName
        {
            get
            {
                return _sIssueVoucherDocThemeName;
            }
            set
            {
                if (_sIssueVoucherDocThemeName != value)
                {
                    _sIssueVoucherDocThemeName = value;
                    // Key ISSUE_VOUCHER_DOC_THEME_NAME; this is the last theme name InitSettings
                    // reads.
                    UserSetting.Setting.SetSetting("ISSUE_VOUCHER_DOC_THEME_NAME", value.ToString());
                }
            }
        }
        
        public int SaleDefaultSaveActionIndex
        {
            get
            {
                return _iSaleDefaultSaveActionIndex;
            }
            set
            {
                _iSaleDefaultSaveActionIndex = value;
                // Key SALE_DEFAULT_SAVE_ACTION_INDEX, read just before the four sale flags.
                UserSetting.Setting.SetSetting("SALE_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public bool SaleEnableDocNoChangeOnAdd
        {
            get
            {
                return _bolSaleEnableDocNoChangeOnAdd;
            }
            set
            {
                _bolSaleEnableDocNoChangeOnAdd = value;
                // bool.ToString writes "True" or "False", which Convert.ToBoolean reads back on
                // the next load.
                UserSetting.Setting.SetSetting("SALE_ENABLE_DOC_NO_CHANGE_ON_ADD", value.ToString());
            }
        }

        public bool SaleEnableDocNoChangeOnEdit
        {
            get
            {
                return _bolSaleEnableDocNoChangeOnEdit;
            }
            set
            {
                _bolSaleEnableDocNoChangeOnEdit = value;
                // Stored separately from the add-mode flag, so the two can differ.
                UserSetting.Setting.SetSetting("SALE_ENABLE_DOC_NO_CHANGE_ON_EDIT", value.ToString());
            }
        }

        public bool SaleEnableDocDateChange
        {
            get
            {
                return _bolSaleEnableDocDateChange;
            }
            set
            {
                _bolSaleEnableDocDateChange = value;
                // Key SALE_ENABLE_DOC_DATE_CHANGE; the load default text is "False".
                UserSetting.Setting.SetSetting("SALE_ENABLE_DOC_DATE_CHANGE", value.ToString());
            }
        }

        public bool SaleSkipDocLevelControls
        {
            get
            {
                return _bolSaleSkipDocLevelControls;
            }
            set
            {
                _bolSaleSkipDocLevelControls = value;
                // Key SALE_SKIP_DOC_LEVEL_CONTROLS; the load default text is "False".
                UserSetting.Setting.SetSetting("SALE_SKIP_DOC_LEVEL_CONTROLS", value.ToString());
            }
        }

        public int CashBookDefaultSaveActionIndex
        {
            get
            {
                return _iCashBookDefaultSaveActionIndex;
            }
            set
            {
                _iCashBookDefaultSaveActionIndex = value;
                // Key CASH_BOOK_DEFAULT_SAVE_ACTION_INDEX.
                UserSetting.Setting.SetSetting("CASH_BOOK_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int OrderReceiveDefaultSaveActionIndex
        {
            get
            {
                return _iOrderReceiveDefaultSaveActionIndex;
            }
            set
            {
                _iOrderReceiveDefaultSaveActionIndex = value;
                UserSetting.Setting.SetSetting("ORDER_RECEIVE_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int RestaurantKOTDefaultSaveActionIndex
        {
            get
            {
                return _iRestaurantKOTDefaultSaveActionIndex;
            }
            set
            {
                _iRestaurantKOTDefaultSaveActionIndex = value;
                // Key RESTAURANT_KOT_DEFAULT_SAVE_ACTION_INDEX.
                UserSetting.Setting.SetSetting("RESTAURANT_KOT_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int BarBOTDefaultSaveActionIndex
        {
            get
            {
                return _iBarBOTDefaultSaveActionIndex;
            }
            set
            {
                _iBarBOTDefaultSaveActionIndex = value;
                // Key BAR_BOT_DEFAULT_SAVE_ACTION_INDEX.
                UserSetting.Setting.SetSetting("BAR_BOT_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int RestaurantBillingDefaultSaveActionIndex
        {
            get
            {
                return _iRestaurantBillingDefaultSaveActionIndex;
            }
            set
            {
                _iRestaurantBillingDefaultSaveActionIndex = value;
                UserSetting.Setting.SetSetting("RESTAURANT_BILLING_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int BarBillingDefaultSaveActionIndex
        {
            get
            {
                return _iBarBillingDefaultSaveActionIndex;
            }
            set
            {
                _iBarBillingDefaultSaveActionIndex = value;
                UserSetting.Setting.SetSetting("BAR_BILLING_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int RestaurantHighlightRunningTableAfter
        {
            get
            {
                return _iRestaurantHighlightRunningTableAfter;
            }
            set
            {
                _iRestaurantHighlightRunningTableAfter = value;
                // Persisted with no check, so a negative number is stored and reloads as is.
                UserSetting.Setting.SetSetting("RESTAURANT_HIGHLIGHT_RUNNING_TABLE_AFTER", value.ToString());
            }
        }

        public int BarHighlightRunningTableAfter
        {
            get
            {
                return _iBarHighlightRunningTableAfter;
            }
            set
            {
                _iBarHighlightRunningTableAfter = value;
                // Key BAR_HIGHLIGHT_RUNNING_TABLE_AFTER; the load default text is "0".
                UserSetting.Setting.SetSetting("BAR_HIGHLIGHT_RUNNING_TABLE_AFTER", value.ToString());
            }
        }

        public int IssueVoucherDefaultSaveActionIndex
        {
            get
            {
                return _iIssueVoucherDefaultSaveActionIndex;
            }
            set
            {
                _iIssueVoucherDefaultSaveActionIndex = value;
                UserSetting.Setting.SetSetting("ISSUE_VOUCHER_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int PurchaseReturnDefaultSaveActionIndex
        {
            get
            {
                return _iPurchaseReturnDefaultSaveActionIndex;
            }
            set
            {
                _iPurchaseReturnDefaultSaveActionIndex = value;
                UserSetting.Setting.SetSetting("PURCHASE_RETURN_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int JournalVoucherDefaultSaveActionIndex
        {
            get
            {
                return _iJournalVoucherDefaultSaveActionIndex;
            }
            set
            {
                _iJournalVoucherDefaultSaveActionIndex = value;
                // The key is JOURNAL_DEFAULT_SAVE_ACTION_INDEX, without the VOUCHER part used in
                // the journal theme key.
                UserSetting.Setting.SetSetting("JOURNAL_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int DebitNoteVoucherDefaultSaveActionIndex
        {
            get
            {
                return _iDebitNoteVoucherDefaultSaveActionIndex;
            }
            set
            {
                _iDebitNoteVoucherDefaultSaveActionIndex = value;
                // Key DEBITNOTE_DEFAULT_SAVE_ACTION_INDEX.
                UserSetting.Setting.SetSetting("DEBITNOTE_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int CreditNoteVoucherDefaultSaveActionIndex
        {
            get
            {
                return _iCreditNoteVoucherDefaultSaveActionIndex;
            }
            set
            {
                _iCreditNoteVoucherDefaultSaveActionIndex = value;
                // Key CREDITNOTE_DEFAULT_SAVE_ACTION_INDEX.
                UserSetting.Setting.SetSetting("CREDITNOTE_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int InterStockVoucherDefaultSaveActionIndex
        {
            get
            {
                return _iInterStockVoucherDefaultSaveActionIndex;
            }
            set
            {
                _iInterStockVoucherDefaultSaveActionIndex = value;
                UserSetting.Setting.SetSetting("INTER_STOCK_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int ProdConsumVoucherDefaultSaveActionIndex
        {
            get
            {
                return _iProdConsumVoucherDefaultSaveActionIndex;
            }
            set
            {
                _iProdConsumVoucherDefaultSaveActionIndex = value;
                // Key PRODUCTION_CONSUMPTION_DEFAULT_SAVE_ACTION_INDEX, with the same prefix as
                // the production consumption theme key.
                UserSetting.Setting.SetSetting("PRODUCTION_CONSUMPTION_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public int OrderProcessVoucherDefaultSaveActionIndex
        {
            get
            {
                return _iOrderProcessVoucherDefaultSaveActionIndex;
            }
            set
            {
                _iOrderProcessVoucherDefaultSaveActionIndex = value;
                UserSetting.Setting.SetSetting("ORDER_PROCESS_DEFAULT_SAVE_ACTION_INDEX", value.ToString());
            }
        }

        public bool ShowStatusBar
        {
            get
            {
                return _bolShowStatusBar;
            }
            set
            {
                _bolShowStatusBar = value;
                // Always writes, even when the value is unchanged, unlike the theme name setters.
                UserSetting.Setting.SetSetting("SHOW_STATUS_BAR", value.ToString());
            }
        }

        public bool ShowCommandPanel
        {
            get
            {
                return _bolShowCommandPanel;
            }
            set
            {
                _bolShowCommandPanel = value;
                // Key SHOW_COMMAND_PANEL; a load with the default text gives true.
                UserSetting.Setting.SetSetting("SHOW_COMMAND_PANEL", value.ToString());
            }
        }

        public string ToolbarDockLocation
        {
            get
            {
                return _sToolbarDockLocation;
            }
            set
            {
                _sToolbarDockLocation = value;
                // Stores whatever text is given; InitSettings reads it back without checking it
                // against "Dock Top" or any other value.
                UserSetting.Setting.SetSetting("TOOLBAR_DOCK_LOCATION", value.ToString());
            }
        }

        public string ToolbarIconStyle
        {
            get
            {
                return _sToolbarIconStyle;
            }
            set
            {
                _sToolbarIconStyle = value;
                // Free text like the dock location, with "Icon Only" as the load default.
                UserSetting.Setting.SetSetting("TOOLBAR_ICON_STYLE", value.ToString());
            }
        }

        public bool BatchSelectionGroupByBarcode
        {
            get
            {
                return _bolBatchSelectionGroupByBarcode;
            }
            set
            {
                _bolBatchSelectionGroupByBarcode = value;
                // Each batch-selection flag has its own key, and setting one does not touch the
                // others.
                UserSetting.Setting.SetSetting("BATCH_SELECT_GROUPBY_BARCODE", value.ToString());
            }
        }

        public bool BatchSelectionGroupByDate
        {
            get
            {
                return _bolBatchSelectionGroupByDate;
            }
            set
            {
                _bolBatchSelectionGroupByDate = value;
                UserSetting.Setting.SetSetting("BATCH_SELECT_GROUPBY_DATE", value.ToString());
            }
        }

        public bool BatchSelectionGroupByMRP
        {
            get
            {
                return _bolBatchSelectionGroupByMRP;
            }
            set
            {
                _bolBatchSelectionGroupByMRP = value;
                UserSetting.Setting.SetSetting("BATCH_SELECT_GROUPBY_MRP", value.ToString());
            }
        }

        public bool BatchSelectionGroupByPurcRate
        {
            get
            {
                return _bolBatchSelectionGroupByPurcRate;
            }
            set
            {
                _bolBatchSelectionGroupByPurcRate = value;
                UserSetting.Setting.SetSetting("BATCH_SELECT_GROUPBY_PURC_RATE", value.ToString());
            }
        }

        public bool BatchSelectionGroupBySaleRate
        {
            get
            {
                return _bolBatchSelectionGroupBySaleRate;
            }
            set
            {
                _bolBatchSelectionGroupBySaleRate = value;
                UserSetting.Setting.SetSetting("BATCH_SELECT_GROUPBY_SALE_RATE", value.ToString());
            }
        }

        public bool BatchSelectionListPositiveStockOnly
        {
            get
            {
                return _bolBatchSelectionListPositiveStockOnly;
            }
            set
            {
                _bolBatchSelectionListPositiveStockOnly = value;
                // Key BATCH_SELECT_POSITIVE_STOCK_ONLY; a load with the default text gives true.
                UserSetting.Setting.SetSetting("BATCH_SELECT_POSITIVE_STOCK_ONLY", value.ToString());
            }
        }

        # endregion  
    }
}
