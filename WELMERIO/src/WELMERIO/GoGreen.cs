/*
 * Gives IDocumentTheme a green-tinted palette built from two opaque ARGB shades plus named and
 * system colors. Each getter builds its Color on every read with no backing field, so values stay
 * the same between reads. The exception is the SystemColors.ControlText entries, which follow the
 * operating system's current control-text color. The shade (228, 255, 225) covers page-level
 * surfaces, and (198, 255, 191) covers controls, headers, the loading box and the popup footers.
 */
using System.Drawing;
namespace WELMERIO
{
    class GoGreen : IDocumentTheme
    {
        #region "Side Panel"
        /// <summary>
        /// FromArgb takes alpha first, so 255 makes the color fully opaque. This same value backs
        /// the page, the grid and every footer panel background.
        /// </summary>
        public Color NavPanBack { get { return Color.FromArgb(255, 228, 255, 225); } }
        /// <summary>
        /// SystemColors.ControlText tracks the Windows control-text setting, so these foregrounds
        /// can shift with the user's color scheme while the fixed backgrounds do not.
        /// </summary>
        public Color NavPanNavigationButtonFore { get { return SystemColors.ControlText; } }
        public Color NavPanPositionTextFore { get { return SystemColors.ControlText; } }
        public Color NavPanDocTitleFore { get { return Color.DarkGoldenrod; } }
        public Color NavPanCommandButtonFore { get { return SystemColors.ControlText; } }
        #endregion

        #region "Document Top Level"
        public Color DocTopLevelBack { get { return Color.FromArgb(255, 228, 255, 225); } }
        public Color DocTopLevelControlBack { get { return Color.FromArgb(255, 198, 255, 191); } }
        /// <summary>
        /// This differs from the page background (228, 255, 225) only in the blue component, 255
        /// instead of 225, so read-only fields are set apart from both the page and the editable
        /// (198, 255, 191) controls.
        /// </summary>
        public Color DocTopLevelControlBackReadOnly { get { return Color.FromArgb(255, 228, 255, 255); } }
        public Color DocTopLevelFore {get{ return SystemColors.ControlText; }}
        #endregion

        #region "Grid"
        public Color GridBack { get { return Color.FromArgb(255, 228, 255, 225); } }
        public Color GridDefaultRowColor { get { return Color.FromArgb(255, 198, 255, 191); } }
        /// <summary>
        /// Read-only default rows and both alternate-row getters share (228, 255, 225). Alternation
        /// therefore shows only on editable grids, where default rows use (198, 255, 191) against
        /// alternate rows at (228, 255, 225).
        /// </summary>
        public Color GridDefaultRowColorReadOnly { get { return Color.FromArgb(255, 228, 255, 225); } }
        public Color GridAltRowColor { get { return Color.FromArgb(255, 228, 255, 225); } }
        public Color GridAltRowColorReadOnly { get { return Color.FromArgb(255, 228, 255, 225); } }
        /// <summary>
        /// Read-only cells and the header reuse the editable default-row shade.
        /// </summary>
        public Color GridCellColorReadOnly { get { return Color.FromArgb(255, 198, 255, 191); } }
        public Color GridHeaderColor { get { return Color.FromArgb(255, 198, 255, 191); } }
        public Color GridLineColor { get { return Color.White; } }

        /// <summary>
        /// Qty and AdjQty share Maroon, and Rate, Discount and Tax each get their own color, while
        /// ProdVal and Net follow ControlText.
        /// </summary>
        public Color GridQtyColForeColor {get{ return Color.Maroon; }}
        public Color GridAdjQtyColForeColor { get { return Color.Maroon; } }
        public Color GridRateColForeColor {get{ return Color.Coral; }}
        public Color GridProdValColForeColor { get { return SystemColors.ControlText; } }
        public Color GridDiscountColForeColor { get { return Color.CornflowerBlue; } }
        public Color GridTaxColForeColor { get { return Color.SlateBlue; } }
        public Color GridNetColForeColor {get{ return SystemColors.ControlText; }}

        #endregion

        #region "Document Footer"
        public Color AutoRoundOffBack { get { return Color.FromArgb(255, 228, 255, 225); } }
        public Color AutoRoundOffFore { get { return SystemColors.ControlText; } }

        public Color SideInfoPanBack { get { return Color.FromArgb(255, 228, 255, 225); } }
        public Color SideInfoPanFore { get { return SystemColors.ControlText; } }

        public Color BalanceInfoPanBack { get { return Color.FromArgb(255, 228, 255, 225); } }
        /// <summary>
        /// Each balance total has a distinct color that does not reuse the grid column colors. For
        /// example, discount is CornflowerBlue in the grid but MediumVioletRed here.
        /// </summary>
        public Color BalanceInfoTaxTypeFore { get { return Color.Teal; } }
        public Color BalanceInfoQtyTotalFore { get { return Color.Olive; } }
        public Color BalanceInfoProdValFore { get { return Color.Purple; } }
        public Color BalanceInfoDiscFore { get { return Color.MediumVioletRed; } }
        public Color BalanceInfoTaxFore { get { return Color.ForestGreen; } }
        public Color BalanceInfoTermFore { get { return Color.Blue; } }

        public Color SavePanBack { get { return Color.FromArgb(255, 228, 255, 225); } }
        public Color SavePanAlertFore { get { return SystemColors.ControlText; } }
        public Color SavePanUserFore { get { return Color.DimGray; } }
        public Color SavePanAdjFore { get { return Color.SaddleBrown; } }
        public Color SavePanNetBalFore { get { return SystemColors.ControlText; } }
        public Color SavePanCommandButtonFore { get { return SystemColors.ControlText; } }
        #endregion

        #region "Loading"
        /// <summary>
        /// Border and body return the same value, so the loading frame's edge and fill are drawn in
        /// one color with Navy text.
        /// </summary>
        public Color LoadingBorder { get { return Color.FromArgb(255, 198, 255, 191); } }
        public Color LoadingBody { get { return Color.FromArgb(255, 198, 255, 191); } }
        public Color LoadingFore { get { return Color.Navy; } }
        #endregion

        #region "Discount Popup"
        public Color DiscPopFooterBack { get { return Color.FromArgb(255, 198, 255, 191); } }
        public Color DiscPopFooterFore { get { return SystemColors.ControlText; } }
        #endregion

        #region "Tax Popup"
        public Color TaxPopFooterBack { get { return Color.FromArgb(255, 198, 255, 191); } }
        public Color TaxPopFooterFore { get { return SystemColors.ControlText; } }
        #endregion

        /// <summary>
        /// Empty bodies and no backing fields mean neither call changes what any getter returns.
        /// </summary>
        public void UpdateThemeCacheToUserSetting(){ }
        public void LoadThemeCacheFromUserSetting(){ }
    }
}
