/*
 * Defines a warm palette for IDocumentTheme from named System.Drawing colors centred on
 * Color.SeaShell. AntiqueWhite marks editable controls and some footer panels, and PeachPuff marks
 * headers and read-only cells. Getters keep no state and return the same Color on every read,
 * apart from the ControlText entries, which follow the system's control-text color. Several
 * foregrounds repeat across regions, so a grid column and its footer total are drawn alike.
 */
using System.Drawing;
namespace WELMERIO
{
    class SeaShell : IDocumentTheme
    {
        #region "Side Panel"
        public Color NavPanBack { get { return Color.SeaShell; } }
        public Color NavPanNavigationButtonFore { get { return Color.DarkSlateGray; } }
        public Color NavPanPositionTextFore { get { return Color.Peru; } }
        public Color NavPanDocTitleFore { get { return Color.Peru; } }
        public Color NavPanCommandButtonFore { get { return Color.Black; } }
        #endregion

        #region "Document Top Level"

        public Color DocTopLevelBack { get { return Color.SeaShell; } }
        public Color DocTopLevelControlBack { get { return Color.AntiqueWhite; } }
        /// <summary>
        /// Read-only top-level controls take the page's own SeaShell, so only editable controls
        /// stand out in AntiqueWhite.
        /// </summary>
        public Color DocTopLevelControlBackReadOnly { get { return Color.SeaShell; } }
        public Color DocTopLevelFore {get{ return Color.DimGray; }}

        #endregion

        #region "Grid"
        public Color GridBack { get { return Color.SeaShell; } }
        public Color GridDefaultRowColor { get { return Color.AntiqueWhite; } }
        /// <summary>
        /// Read-only default rows and both alternate-row getters return SeaShell. Editable grids
        /// therefore alternate AntiqueWhite and SeaShell, while read-only grids show a single
        /// shade.
        /// </summary>
        public Color GridDefaultRowColorReadOnly { get { return Color.SeaShell; } }
        public Color GridAltRowColor { get { return Color.SeaShell; } }
        public Color GridAltRowColorReadOnly { get { return Color.SeaShell; } }
        /// <summary>
        /// Read-only cells share PeachPuff with the header, the darkest background in this
        /// palette's grid.
        /// </summary>
        public Color GridCellColorReadOnly { get { return Color.PeachPuff; } }
        public Color GridHeaderColor { get { return Color.PeachPuff; } }
        public Color GridLineColor { get { return Color.White; } }

        /// <summary>
        /// Qty and AdjQty use DarkGoldenrod, Discount uses IndianRed and Tax uses Brown. The
        /// balance totals below reuse these same colors, so a change here should be mirrored there
        /// to keep each column matching its total.
        /// </summary>
        public Color GridQtyColForeColor {get{ return Color.DarkGoldenrod; }}
        public Color GridAdjQtyColForeColor { get { return Color.DarkGoldenrod; } }
        public Color GridRateColForeColor {get{ return SystemColors.ControlText; }}
        public Color GridProdValColForeColor { get { return SystemColors.ControlText; } }
        public Color GridDiscountColForeColor { get { return Color.IndianRed; } }
        public Color GridTaxColForeColor { get { return Color.Brown; } }
        public Color GridNetColForeColor {get{ return Color.DarkSlateGray; }}

        #endregion

        #region "Document Footer"
        public Color AutoRoundOffBack { get { return Color.SeaShell; } }
        public Color AutoRoundOffFore { get { return SystemColors.ControlText; } }

        public Color SideInfoPanBack { get { return Color.SeaShell; } }
        public Color SideInfoPanFore { get { return SystemColors.ControlText; } }

        /// <summary>
        /// The balance and save panels use AntiqueWhite, while the round-off and side info panels
        /// stay on the SeaShell page color.
        /// </summary>
        public Color BalanceInfoPanBack { get { return Color.AntiqueWhite; } }
        public Color BalanceInfoTaxTypeFore { get { return Color.SaddleBrown; } }
        public Color BalanceInfoQtyTotalFore { get { return Color.DarkGoldenrod; } }
        public Color BalanceInfoProdValFore { get { return Color.SaddleBrown; } }
        public Color BalanceInfoDiscFore { get { return Color.IndianRed; } }
        public Color BalanceInfoTaxFore { get { return Color.Brown; } }
        public Color BalanceInfoTermFore { get { return Color.DarkGoldenrod; } }

        public Color SavePanBack { get { return Color.AntiqueWhite; } }
        public Color SavePanAlertFore { get { return Color.Sienna; } }
        public Color SavePanUserFore { get { return Color.DimGray; } }
        public Color SavePanAdjFore { get { return Color.SaddleBrown; } }
        public Color SavePanNetBalFore { get { return Color.DarkSlateGray; } }
        public Color SavePanCommandButtonFore { get { return Color.Black; } }
        #endregion

        #region "Loading"
        /// <summary>
        /// Peru draws both the border and the text on a SeaShell body.
        /// </summary>
        public Color LoadingBorder { get { return Color.Peru; } }
        public Color LoadingBody { get { return Color.SeaShell; } }
        public Color LoadingFore { get { return Color.Peru; } }
        #endregion

        #region "Discount Popup"
        public Color DiscPopFooterBack { get { return Color.SeaShell; } }
        public Color DiscPopFooterFore { get { return Color.Sienna; } }
        #endregion

        #region "Tax Popup"
        /// <summary>
        /// Unlike the discount popup footer, which sits on SeaShell, the tax popup footer uses
        /// AntiqueWhite with DarkOliveGreen text.
        /// </summary>
        public Color TaxPopFooterBack { get { return Color.AntiqueWhite; } }
        public Color TaxPopFooterFore { get { return Color.DarkOliveGreen; } }
        #endregion

        /// <summary>
        /// Both methods are empty and nothing is cached in fields, so calls have no effect on the
        /// colors returned.
        /// </summary>
        public void UpdateThemeCacheToUserSetting(){ }
        public void LoadThemeCacheFromUserSetting(){ }
    }
}
