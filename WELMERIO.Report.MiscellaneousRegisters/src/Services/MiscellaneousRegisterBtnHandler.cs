/*
 * Maps each button of a miscellaneous register menu to the report it opens. The viewer services
 * each build one of these with their own menu name, which goes to the base class along with the
 * main type MiscellaneousRegisters. When a button's label ID reaches LoadMenuBtnOptions, the
 * switch hands the base a report type, a short caption and a heading through
 * IniitializeUserSelectionView.
 */
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.MiscellaneousRegisters.Services
{
    /// <summary>
    /// Button handler for the miscellaneous registers; menuxml selects the menu, so one handler
    /// serves every register's viewer service.
    /// </summary>
    class MiscellaneousRegisterBtnHandler : ReportButtonHandler
    {
        /// <summary>
        /// menuxml goes straight to the base as the menu name, and each viewer service in this
        /// folder passes a different one.
        /// </summary>
        public MiscellaneousRegisterBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company, string menuxml)
            : base(eMainReportType.MiscellaneousRegisters, service, company, exOptionDisplay, dbh, menuxml)
        {
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // Label IDs must match these case strings exactly; any other ID matches no case, and
            // the method does nothing.
            switch (sLabelID)
            {
                case "interStockTransfer":
                    IniitializeUserSelectionView(eReportType.InterStockTransferRegister, "Inter-stock Transfer", "Inter-stock Transfer Register"); break;
                case "storeIssue":
                    IniitializeUserSelectionView(eReportType.IssueRegister, "Store Issue", "Store Issue Register"); break;
                // The four production labels use the report types ending in Form, and the
                // consumption labels below use the same names without it. The captions repeat
                // between the two sets, so only the heading says Production or Consumption.
                case "productionDateWise":
                    IniitializeUserSelectionView(eReportType.ProductionConsumptionDateWiseForm, "Date Wise", "Production Register Date Wise"); break;
                case "productionProductWise":
                    IniitializeUserSelectionView(eReportType.ProductConsumtionProductWiseForm, "Product Wise", "Production Register Product Wise"); break;
                case "productionBatchDateWise":
                    IniitializeUserSelectionView(eReportType.ProductConsumptionBatchDateWiseForm, "Batch Date Wise", "Production Register Batch Date Wise"); break;
                case "productionBatchProductWise":
                    IniitializeUserSelectionView(eReportType.ProductConsumtionBatchProductWiseForm, "Batch Product Wise", "Production Register Batch Product Wise"); break;
                // For example, consumptionDateWise opens ProductionConsumptionDateWise with the
                // caption Date Wise, the same caption that productionDateWise shows.
                case "consumptionDateWise":
                    IniitializeUserSelectionView(eReportType.ProductionConsumptionDateWise, "Date Wise", "Consumption Register Date Wise"); break;
                case "consumptionProductWise":
                    IniitializeUserSelectionView(eReportType.ProductConsumtionProductWise, "Product Wise", "Consumption Register Product Wise"); break;
                case "consumptionBatchDateWise":
                    IniitializeUserSelectionView(eReportType.ProductConsumptionBatchDateWise, "Batch Date Wise", "Consumption Register Batch Date Wise"); break;
                case "consumptionBatchProductWise":
                    IniitializeUserSelectionView(eReportType.ProductConsumtionBatchProductWise, "Batch Product Wise", "Consumption Register Batch Product Wise"); break;
                case "collectionRegister":
                    IniitializeUserSelectionView(eReportType.CollectionRegister, "Collection Register", "Collection Register"); break;
                case "journalRegister":
                    IniitializeUserSelectionView(eReportType.JournalVoucher, "Journal Register", "Journal Voucher Register"); break;
                case "orderProcessRegister":
                    IniitializeUserSelectionView(eReportType.OrderProcessRegister, "Job Register", "Job Register"); break;
            }
        }
    }
}
