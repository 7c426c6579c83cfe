/*
 * Turns the average-rate menu into report requests. The base is given the Stock main type and the
 * "StockValuationMenu" key. The AddButtonsToLayout override may drop the batch-MRP entry before
 * the base lays out the buttons, and LoadMenuBtnOptions maps a button's label ID to an eReportType
 * and titles, then opens the user selection view.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;

namespace WELMERIO.Report.StockReports.Services
{
    class StockAvgRateBtnHandler : ReportButtonHandler
    {
        public StockAvgRateBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings company)
            : base(eMainReportType.Stock, service, company, exOptionDisplay, dbh, "StockValuationMenu")
        { 
        }

        protected override void AddButtonsToLayout(FlowLayoutPanel layOutPanel, List<MenuObj> aLstOfObj)
        {                        
            // The list is edited in place before it is passed on, so the caller's list also loses
            // the entry. Example with batches disabled: for the labels [SValProduct,
            // SVProductBatchMRP, SVProductGroup], the loop matches at index 1, removes that entry
            // and stops, and the base lays out two buttons. Because of the break, only the first
            // match is removed. With batches enabled, the list passes through unchanged.
            if (!_companySettings.ProductBatchEnable)
            {                
                for(int iPos = 0; iPos < aLstOfObj.Count; iPos++)
                {
                    if (aLstOfObj[iPos].LabelNameID == "SVProductBatchMRP")
                    {
                        aLstOfObj.RemoveAt(iPos);
                        break;
                    }
                }
            }
            base.AddButtonsToLayout(layOutPanel, aLstOfObj);
        }
        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // Label IDs that match no case open nothing. The ^-prefixed tokens in the titles are
            // passed on exactly as written.
            switch (sLabelID)
            {
                case "SValProduct":
                    this.IniitializeUserSelectionView(eReportType.AVGRateProduct, "^1 Wise AVG Rate Calculation", "^1 Wise AVG Rate Calculation");
                    break;
                case "SVProductGroup":
                    this.IniitializeUserSelectionView(eReportType.AVGRatePG, "^1 Wise AVG Rate Calculation", "^1 Wise AVG Rate Calculation");
                    break;
                case "SVProductCategory":
                    this.IniitializeUserSelectionView(eReportType.AVGRatePC, "^1 Wise AVG Rate Calculation", "^1 Wise AVG Rate Calculation");
                    break;
                // This case uses Stock_ValuationWithBatchParam rather than an AVGRate type. Its
                // button is laid out only while product batches are enabled.
                case "SVProductBatchMRP":
                    this.IniitializeUserSelectionView(eReportType.Stock_ValuationWithBatchParam, "Stock AVG Rate Calculation ^1 Wise MRP Batch", "Stock AVG Rate Calculation ^1 Wise MRP Batch");
                    break;
                case "SVProductBarcode":                    
                    this.IniitializeUserSelectionView(eReportType.AVGRateBarcode, "^1 Wise AVG Rate Calculation " , "^1 Wise AVG Rate Calculation");
                    break;

                // The location cases map to the AVGRateLoc and AVGRateL types and reuse the titles
                // of their non-location counterparts.
                case "SValLocProduct":
                    this.IniitializeUserSelectionView(eReportType.AVGRateLocProduct, "^1 Wise AVG Rate Calculation", "^1 Wise AVG Rate Calculation");
                    break;
                case "SVLocProductGroup":
                    this.IniitializeUserSelectionView(eReportType.AVGRateLPG, "^1 Wise AVG Rate Calculation", "^1 Wise AVG Rate Calculation");
                    break;
                case "SVLocProductCategory":
                    this.IniitializeUserSelectionView(eReportType.AVGRateLPC, "^1 Wise AVG Rate Calculation", "^1 Wise AVG Rate Calculation");
                    break;
            }
        }
    }
}
