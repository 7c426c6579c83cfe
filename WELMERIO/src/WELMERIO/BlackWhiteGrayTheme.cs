/*
 * Supplies a fixed grayscale palette to any code that reads colors through IDocumentTheme. Each
 * read-only property returns one named System.Drawing color for one region of the document screen:
 * the navigation panel, top-level fields, grid, footer panels, loading indicator, and the discount
 * and tax popups. No field backs any property, so every read returns the same constant and there
 * is nothing to initialize or keep in sync.
 */
using System.Drawing;
namespace WELMERIO
{
    class BlackWhiteGrayTheme : IDocumentTheme
    {
        #region "Navigation Panel"
        public Color NavPanBack { get { return Color.White; } }
        public Color NavPanNavigationButtonFore { get { return Color.Black; } }
        public Color NavPanPositionTextFore { get { return Color.Black; } }
        public Color NavPanDocTitleFore { get { return Color.Black; } }
        public Color NavPanCommandButtonFore { get { return Color.Black; } }
        #endregion

        #region "Document Top Level"
        public Color DocTopLevelBack { get { return Color.White; } }
        public Color DocTopLevelControlBack { get { return Color.White; } }
        /// <summary>
        /// Read-only top-level controls get WhiteSmoke instead of the White used for editable ones,
        /// so the read-only state shows as a slightly darker gray.
        /// </summary>
        public Color DocTopLevelControlBackReadOnly { get { return Color.WhiteSmoke; } }
        public Color DocTopLevelFore {get{ return Color.Black; }}

        #endregion
        
        #region "Grid"
        public Color GridBack { get { return Color.White; } }
        public Color GridDefaultRowColor { get { return Color.White; } }
        /// <summary>
        /// The read-only default row, the alternate row and the read-only alternate row all return
        /// WhiteSmoke. Rows therefore alternate White, WhiteSmoke, White only in the editable
        /// state, and read-only grids show one shade.
        /// </summary>
        public Color GridDefaultRowColorReadOnly { get { return Color.WhiteSmoke; } }
        public Color GridAltRowColor { get { return Color.WhiteSmoke; } }
        public Color GridAltRowColorReadOnly { get { return Color.WhiteSmoke; } }
        /// <summary>
        /// Gainsboro is darker than WhiteSmoke, so read-only cells and the header stand apart from
        /// both row shades.
        /// </summary>
        public Color GridCellColorReadOnly { get { return Color.Gainsboro; } }
        public Color GridHeaderColor { get { return Color.Gainsboro; } }
        public Color GridLineColor { get { return Color.LightGray; } }

        /// <summary>
        /// Qty, AdjQty and Rate draw in Black, while the four columns from ProdVal through Net use
        /// DimGray; this is the only foreground split in the grid.
        /// </summary>
        public Color GridQtyColForeColor {get{ return Color.Black; }}
        public Color GridAdjQtyColForeColor { get { return Color.Black; } }
        public Color GridRateColForeColor {get{ return Color.Black; }}
        public Color GridProdValColForeColor { get { return Color.DimGray; } }
        public Color GridDiscountColForeColor { get { return Color.DimGray; } }
        public Color GridTaxColForeColor { get { return Color.DimGray; } }
        public Color GridNetColForeColor { get { return Color.DimGray; } }
        #endregion

        #region "Document Footer"
        public Color AutoRoundOffBack { get { return Color.White; } }
        public Color AutoRoundOffFore { get { return Color.Black; } }

        public Color SideInfoPanBack { get { return Color.White; } }
        public Color SideInfoPanFore { get { return Color.Black; } }

        /// <summary>
        /// The balance and save panels sit on WhiteSmoke rather than the White used by the
        /// round-off and side info panels.
        /// </summary>
        public Color BalanceInfoPanBack { get { return Color.WhiteSmoke; } }
        public Color BalanceInfoTaxTypeFore { get { return Color.Black; } }
        public Color BalanceInfoQtyTotalFore { get { return Color.Black; } }
        public Color BalanceInfoProdValFore { get { return Color.Black; } }
        public Color BalanceInfoDiscFore { get { return Color.Black; } }
        public Color BalanceInfoTaxFore { get { return Color.Black; } }
        public Color BalanceInfoTermFore { get { return Color.Black; } }

        public Color SavePanBack { get { return Color.WhiteSmoke; } }
        public Color SavePanAlertFore { get { return Color.Black; } }
        public Color SavePanUserFore { get { return Color.Black; } }
        public Color SavePanAdjFore { get { return Color.Black; } }
        public Color SavePanNetBalFore { get { return Color.Black; } }
        public Color SavePanCommandButtonFore { get { return Color.Black; } }
        #endregion

        #region "Loading"
        public Color LoadingBorder { get { return Color.Gray; } }
        public Color LoadingBody { get { return Color.White; } }
        public Color LoadingFore { get { return Color.Black; } }
        #endregion

        #region "Discount Popup"
        public Color DiscPopFooterBack { get { return Color.White; } }
        public Color DiscPopFooterFore { get { return Color.Black; } }
        #endregion

        #region "Tax Popup"
        public Color TaxPopFooterBack { get { return Color.White; } }
        public Color TaxPopFooterFore { get { return Color.Black; } }
        #endregion

        /// <summary>
        /// Both bodies are empty and no color is held in a field, so calling either method, in any
        /// order, leaves every getter's result unchanged.
        /// </summary>
        public void UpdateThemeCacheToUserSetting(){ }
        public void LoadThemeCacheFromUserSetting(){ }
    }
}
