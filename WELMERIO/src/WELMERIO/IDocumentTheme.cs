/*
 * Defines the colours a document screen needs, grouped by area. The areas are the navigation
 * header, the top-level fields, the line-item grid, auto round-off, the side and balance info
 * panels, the save panel, the loading indicator, and the discount and tax popup footers. Every
 * colour is a read-only property, so callers cannot change a theme through this interface. The two
 * methods move theme values between the implementation's cache and a user setting.
 */
using System.Drawing;
using WELMERIO.Classes;
using System.Windows.Forms;

namespace WELMERIO
{
    public interface IDocumentTheme
    {
        #region Header
        /// <summary>
        /// Colours for the navigation header: its background, navigation and command buttons,
        /// position text and document title.
        /// </summary>
        Color NavPanBack { get; }
        Color NavPanNavigationButtonFore { get; }
        Color NavPanPositionTextFore { get; }
        Color NavPanDocTitleFore { get; }
        Color NavPanCommandButtonFore { get; }
        #endregion

        #region DocTopLevel
        Color DocTopLevelBack { get; }
        Color DocTopLevelControlBack { get; }
        /// <summary>
        /// Background used instead of DocTopLevelControlBack when a control is read-only.
        /// </summary>
        Color DocTopLevelControlBackReadOnly { get; }
        Color DocTopLevelFore { get; }
        #endregion

        #region Grid
        Color GridBack { get; }
        /// <summary>
        /// Normal and alternate row colours, each with a read-only variant, so a grid can stripe
        /// its rows and still mark locked rows.
        /// </summary>
        Color GridDefaultRowColor { get; }
        Color GridDefaultRowColorReadOnly { get; }
        Color GridAltRowColor { get; }
        Color GridAltRowColorReadOnly { get; }
        Color GridCellColorReadOnly { get; }
        Color GridHeaderColor { get; }
        Color GridLineColor { get; }
        /// <summary>
        /// Fore colours for individual grid columns, so each amount column can be told apart at a
        /// glance.
        /// </summary>
        Color GridQtyColForeColor { get; }
        Color GridAdjQtyColForeColor { get; }
        Color GridRateColForeColor { get; }
        Color GridProdValColForeColor { get; }
        Color GridDiscountColForeColor { get; }
        Color GridTaxColForeColor { get; }
        Color GridNetColForeColor { get; }
        #endregion

        #region AutoRoundOff
        Color AutoRoundOffBack { get; }
        Color AutoRoundOffFore { get; }
        #endregion

        #region SideInfo
        Color SideInfoPanBack { get; }
        Color SideInfoPanFore { get; }
        #endregion

        #region BalanceInfo
        /// <summary>
        /// Fore colours for each total shown in the balance panel, on its own background.
        /// </summary>
        Color BalanceInfoPanBack { get; }
        Color BalanceInfoTaxTypeFore { get; }
        Color BalanceInfoQtyTotalFore { get; }
        Color BalanceInfoProdValFore { get; }
        Color BalanceInfoDiscFore { get; }
        Color BalanceInfoTaxFore { get; }
        Color BalanceInfoTermFore { get; }
        #endregion

        #region SavePan
        Color SavePanBack { get; }
        Color SavePanAlertFore { get; }
        Color SavePanUserFore { get; }
        Color SavePanAdjFore { get; }
        Color SavePanNetBalFore { get; }
        Color SavePanCommandButtonFore { get; }
        #endregion

        #region Loading
        /// <summary>
        /// The loading indicator has separate border, body and text colours.
        /// </summary>
        Color LoadingBorder { get; }
        Color LoadingBody { get; }
        Color LoadingFore { get; }
        #endregion

        #region DiscPopFooter
        Color DiscPopFooterBack { get; }
        Color DiscPopFooterFore { get; }
        #endregion

        #region TaxPopFooter
        Color TaxPopFooterBack { get; }
        Color TaxPopFooterFore { get; }
        #endregion

        /// <summary>
        /// Takes no arguments and returns nothing, so an implementation works only on the values it
        /// already holds.
        /// </summary>
        void UpdateThemeCacheToUserSetting();
        void LoadThemeCacheFromUserSetting();
    }
}
