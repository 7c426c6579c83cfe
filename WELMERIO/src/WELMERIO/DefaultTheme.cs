/*
 * Supplies the default color set for documents. Each property returns either a SystemColors entry,
 * which follows the Windows color scheme, or a fixed named color. Nothing is stored, so every
 * instance gives the same answers and the cache load and save methods have nothing to do.
 * DocumentThemes registers this class under the default key with no constructor argument, and
 * ControlPreference reads its grid and control colors to style combo box popups.
 */
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
namespace WELMERIO
{
    class DefaultTheme : IDocumentTheme
    {
        #region NavPan Theme Components
        /// <summary>
        /// Navigation panel colors: only the document title uses a fixed color, and the rest follow
        /// the system control colors.
        /// </summary>
        public Color NavPanBack { get { return SystemColors.Control; } }
        public Color NavPanNavigationButtonFore { get { return SystemColors.ControlText; } }
        public Color NavPanPositionTextFore { get { return SystemColors.ControlText; } }
        public Color NavPanDocTitleFore { get { return Color.DarkGoldenrod; } }
        public Color NavPanCommandButtonFore { get { return SystemColors.ControlText; } }
        #endregion

        #region Document Level (Main Controls)
        /// <summary>
        /// Editable controls use the system window color, while read-only ones take the same
        /// control color as the panel behind them.
        /// </summary>
        public Color DocTopLevelBack { get { return SystemColors.Control; } }
        public Color DocTopLevelControlBack { get { return SystemColors.Window; } }
        public Color DocTopLevelControlBackReadOnly { get { return SystemColors.Control; } }
        public Color DocTopLevelFore { get { return SystemColors.ControlText; } }

        #endregion

        #region Grid
        /// <summary>
        /// GridBack, GridHeaderColor and GridLineColor are among the values ControlPreference
        /// applies to RComboBox grids. Every read-only grid color below equals GridBack, so
        /// read-only rows and cells match the empty grid area.
        /// </summary>
        public Color GridBack { get { return SystemColors.Control; } }
        public Color GridDefaultRowColor { get { return SystemColors.Window; } }
        public Color GridDefaultRowColorReadOnly { get { return SystemColors.Control; } }
        /// <summary>
        /// WhiteSmoke is fixed while GridDefaultRowColor follows the system window color, so the
        /// row striping depends on the system palette.
        /// </summary>
        public Color GridAltRowColor { get { return Color.WhiteSmoke; } }
        public Color GridAltRowColorReadOnly { get { return SystemColors.Control; } }
        public Color GridCellColorReadOnly { get { return SystemColors.Control; } }
        public Color GridHeaderColor { get { return SystemColors.MenuBar; } }
        public Color GridLineColor { get { return SystemColors.ControlDark; } }

        /// <summary>
        /// Per-column fore colors: the quantity and adjusted quantity columns share ForestGreen,
        /// and rate, product value and net follow the system text color.
        /// </summary>
        public Color GridQtyColForeColor { get { return Color.ForestGreen; } }
        public Color GridAdjQtyColForeColor { get { return Color.ForestGreen; } }
        public Color GridRateColForeColor { get { return SystemColors.ControlText; } }
        public Color GridProdValColForeColor { get { return SystemColors.ControlText; } }
        public Color GridDiscountColForeColor { get { return Color.CornflowerBlue; } }
        public Color GridTaxColForeColor { get { return Color.SaddleBrown; } }
        public Color GridNetColForeColor { get { return SystemColors.ControlText; } }
        #endregion

        #region AutoRoundOff
        /// <summary>
        /// The back and fore round-off colors sit in two separate regions that share the same name.
        /// </summary>
        public Color AutoRoundOffBack { get { return SystemColors.Control; } }
        #endregion

        #region AutoRoundOff
        public Color AutoRoundOffFore { get { return SystemColors.ControlText; } }
        #endregion

        #region SideInfoPan
        public Color SideInfoPanBack { get { return SystemColors.Control; } }
        public Color SideInfoPanFore { get { return SystemColors.ControlText; } }
        #endregion

        #region BalanceInfoPan
        /// <summary>
        /// Each balance figure has its own fixed color, while the panel back follows the system
        /// control color.
        /// </summary>
        public Color BalanceInfoPanBack { get { return SystemColors.Control; } }
        public Color BalanceInfoTaxTypeFore { get { return Color.Teal; } }
        public Color BalanceInfoQtyTotalFore { get { return Color.Olive; } }
        public Color BalanceInfoProdValFore { get { return Color.Purple; } }
        public Color BalanceInfoDiscFore { get { return Color.MediumVioletRed; } }
        public Color BalanceInfoTaxFore { get { return Color.ForestGreen; } }
        public Color BalanceInfoTermFore { get { return Color.Blue; } }
        #endregion

        #region SavePan
        public Color SavePanBack { get { return SystemColors.Control; } }
        public Color SavePanAlertFore { get { return SystemColors.ControlText; } }
        public Color SavePanUserFore { get { return Color.DimGray; } }
        public Color SavePanAdjFore { get { return Color.SaddleBrown; } }
        public Color SavePanNetBalFore { get { return SystemColors.ControlText; } }
        public Color SavePanCommandButtonFore { get { return SystemColors.ControlText; } }
        #endregion

        #region LoadingPan
        /// <summary>
        /// Border and body are the same SteelBlue, with AliceBlue text drawn over them.
        /// </summary>
        public Color LoadingBorder { get { return Color.SteelBlue; } }
        public Color LoadingBody { get { return Color.SteelBlue; } }
        public Color LoadingFore { get { return Color.AliceBlue; } }
        #endregion

        #region Discount Breakup Popup
        /// <summary>
        /// The discount and tax popup footers use different fixed backs but both keep the system
        /// text color.
        /// </summary>
        public Color DiscPopFooterBack { get { return Color.Beige; } }
        public Color DiscPopFooterFore { get { return SystemColors.ControlText; } }
        #endregion

        #region Tax Breakup Popup
        public Color TaxPopFooterBack { get { return Color.AntiqueWhite; } }
        public Color TaxPopFooterFore { get { return SystemColors.ControlText; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Empty: with no stored colors there is nothing to save or load.
        /// </summary>
        public void UpdateThemeCacheToUserSetting()
        {
        }

        public void LoadThemeCacheFromUserSetting()
        {
        }
        #endregion
    }
}
