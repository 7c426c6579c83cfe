/*
 * Handles clicks on batch-register menu buttons. A button with sub-labels acts as a submenu and
 * lays out its child buttons in the right panel. A leaf button shows the report controls and opens
 * the selection view for its report type. The main report type given to the base supplies the bill
 * name used as the title prefix.
 */
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.Services
{
    class DailyRegistersBtnHandler : ReportButtonHandler
    {

        public DailyRegistersBtnHandler(eMainReportType mainReportType, string mnuXmlFile, ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company)
            : base(mainReportType, service, company, exOptionDisplay, dbh, "BatchRegisterMenu")
        { }

        protected override void HandleBtnClickHandler(MenuObj mnuObj)
        {
            string sMainBillName = "";
            
            // Main report types other than these four leave the prefix empty.
            if (_xMainReportType == eMainReportType.SaleBill)
                sMainBillName = "Sale Bill";
            else if (_xMainReportType == eMainReportType.PurchaseBill)
                sMainBillName = "Purchase Bill";
            else if (_xMainReportType == eMainReportType.SaleReturn)
                sMainBillName = "Sale Return Bill";
            else if (_xMainReportType == eMainReportType.PurchaseReturn)
                sMainBillName = "Purchase Return Bill";

            // While child buttons are laid out, the report controls are hidden, and they are shown
            // again when a leaf is chosen.
            if (mnuObj.SubLabels.Count > 0)
            {
                _reportHostingCtrl.HostedReportPresenter.HideReportCtrls();
                LoadCorrespondingButtonsForRightLayout(mnuObj, _reportHostingCtrl.RightFlowPanel);
            }
            else
            {
                _reportHostingCtrl.HostedReportPresenter.ShowReportCtrls();
                LoadMenuBtnOptions(sMainBillName, mnuObj.LabelNameID);
            }
        }

        protected void LoadMenuBtnOptions(string sMainBillName, string sLabelID)
        {
            // Maps a leaf label ID to a sub-report type plus a short title and a full title, both
            // containing the ^1 marker where shown. The "docno" label opens the DateWise view. An
            // unrecognised label ID opens nothing.
            switch (sLabelID)
            {
                #region Batch Register Sale
                case "partyProduct":
                    IniitializeUserSelectionView(eReportType.PartyProductWise, "Party Wise ^1 Wise", sMainBillName + " Party Wise ^1 Wise");
                    break;
                case "productParty":
                    IniitializeUserSelectionView(eReportType.ProductPartyWise, "^1 Wise Party Wise", sMainBillName + "^1 Wise Party Wise");
                    break;
                case "docno":
                    IniitializeUserSelectionView(eReportType.DateWise, "Date Wise", sMainBillName + " Date Wise");
                    break;
                #endregion

            }
        }

    }
}
