/*
 * Picks which Crystal Reports report class to create for a stock report, from the report type
 * given at construction and the current values of named option controls read through the
 * SelectionHoster. CreateCrystalReport switches on the report type. Simple types map straight to
 * one class. The ledger, group/category, location and batch families go to private helpers that
 * read controls such as the DSummary choice box and various check boxes. Controls are looked up by
 * name each time a report is created, so the result follows whatever the user has set at that
 * moment. A report type that matches no case yields null.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.StockReports.CrystalRpt;
using WELMERIO.Report.StockReports.CrystalRpt.StockLedger;
using WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch;
using WELMERIO.Report.StockReports.CrystalRpt.StockVal;
using WELMERIO.Report.StockReports.CrystalRpt.GroupCategory;
using WELMERIO.Report.StockReports.CrystalRpt.stockprofit;

namespace WELMERIO.Report.StockReports.Services
{
    /// <summary>
    /// Holds its three constructor arguments for its whole life and creates a new report instance,
    /// or null, on each call to CreateCrystalReport.
    /// </summary>
    class CrystalReportCreator : ICrystalReportObject
    {
        eMainReportType _eMainReportType;
        eReportType _eReportType;
        /// <summary>
        /// Every control lookup goes through GetUserCtrlFromName with a fixed name and is cast with
        /// 'as', so a control of another type comes back as null.
        /// </summary>
        SelectionHoster _hoster;

        public CrystalReportCreator(eMainReportType mainreportType, eReportType reportType, SelectionHoster hoster)
        {
            _eMainReportType = mainreportType;
            _eReportType = reportType;
            _hoster = hoster;
        }

        /// <summary>
        /// Returns a new report object for the stored report type, or null when the type is not
        /// listed in the switch, so callers must allow for null.
        /// </summary>
        public ReportClass CreateCrystalReport()
        {
            switch (_eReportType)
            {
                case eReportType.StockLedgerRP:
                    return GetCrystalObjForStockLedger();

                case eReportType.StockGroupCategoryGDLRP:
                case eReportType.StockGroupCategoryCDLRP:
                    return GetCrystalReportForStockGroupCategory();

                case eReportType.StockLOC_StockLedgerProductRP:
                case eReportType.StockLOC_StockLedgerProductCategoryRP:
                case eReportType.StockLOC_StockLedgerProductGroupRP:
                    return GetCrystalObjLocationWiseStockLedger();

                case eReportType.StockBatchProductRP:
                return GetCrystalReportObjForProductBatch();

                case eReportType.StockBatchProductGroupRP:
                case eReportType.StockBatchProductCategoryRP:
                return GetCrystalReportObjForProductGroupCategoryBatch();

                case eReportType.StockBatchLocationProductRP:
                return GetCrystalReportForLocationBatchProductWise();

                case eReportType.StockBatchLocationGroupRP:
                case eReportType.StockBatchLocationCategoryRP:
                return GetCrystalReportForLocationBatchGroupCategoryWise();

                // Both expiry summary types share one report class, and no option control affects
                // the choice.
                case eReportType.BatchWiseExpSummaryP:
                case eReportType.BatchWiseExpSummaryG:
                return new StockBatchExpSummaryReport();

                case eReportType.StockValuationWithoutMRP:
                case eReportType.StockValuationWithMRPNew:
                case eReportType.StockValuationBatchOpening:
                case eReportType.StockValuationWithoutBatchNew:
                case eReportType.StockWithBatchWithMRPNew:
                case eReportType.StockWithBatchWithoutDetailMRPNew:
                case eReportType.Stock_ValuationWithTransferProductWise:
                case eReportType.Stock_ValuationWithTransferGroupCategoryWise:
                case eReportType.Stock_ValuationWithTransferCategoryGroupWise:
                case eReportType.Stock_ValuationWithTransferBarcodeWise:
                case eReportType.Stock_ValuationWithTransferLocationWiseProductWise:
                case eReportType.Stock_ValuationWithTransferLocationWiseProductGroupCategoryWise:
                case eReportType.Stock_ValuationWithTransferLocationWiseProductCategoryGroupWise:
                {
                    ExCheckBox hatchchk = ((ExCheckBox)_hoster.GetUserCtrlFromName("detChk")as ExCheckBox);
                    ExCheckBox openChkPr = (_hoster.GetUserCtrlFromName("wOpeningRateChk") as ExCheckBox);
                    // A missing opening-rate box counts as unchecked, which sends the choice on to
                    // the valuation-method check.
                    bool isOpen = (openChkPr != null) ? openChkPr.SelectedValue == "Checked" : false;
                    ExCheckBox chkOnlyOpening = (_hoster.GetUserCtrlFromName("chkOnlyOpening") as ExCheckBox);
                     // This is tested before isOpen is used, so only-opening overrides the
                     // opening-rate option.
                     if( chkOnlyOpening != null && chkOnlyOpening.SelectedValue == "Checked")
                    {
                        return new StockValuationNEW_ONLYOP();
                    }
                    if (!isOpen)
                    {
                        var MethodSelStockBox = _hoster.GetUserCtrlFromName("ValMethod") as ExMultipleChoiceBox;
                        // ToUpper makes the "F" match case-insensitive. A missing ValMethod box
                        // falls to StockValuationNEW.
                        if (MethodSelStockBox != null && MethodSelStockBox.Value.ToUpper() == "F")
                        {
                            return new StockValuationFIFO();
                        }
                        else
                        {
                            return new StockValuationNEW();
                        }
                    }
                    else
                    {
                        return new StockValuationNEWOP();
                    }
                }
                case eReportType.StockValuationWithBatchNew:
                case eReportType.Stock_BatchValuationWithTransferProductWise:
                case eReportType.Stock_BatchValuationWithTransferGroupCategoryWise:
                case eReportType.Stock_BatchValuationWithTransferCategoryGroupWise:
                case eReportType.Stock_BatchValuationWithTransferBarCodeWise:
                case eReportType.Stock_BatchValuationWithTransferLocationWiseProductWise:
                case eReportType.Stock_BatchValuationWithTransferLocationWiseProductGroupCategoryWise:
                case eReportType.Stock_BatchValuationWithTransferLocationWiseProductCategoryGroupWise:
                case eReportType.Stock_ValuationWithBatchParam:
                case eReportType.Stock_ValuationWithTransferBatchParam:
                    {
                        // The batch valuation types have only two outcomes:
                        // StockValuationNEW_ONLYOP_BATCH when only-opening is Checked, otherwise
                        // StockWithBatchValuation. A missing box counts as unchecked.
                        ExCheckBox chkOnlyOpening = (_hoster.GetUserCtrlFromName("chkOnlyOpening") as ExCheckBox);
                        if (chkOnlyOpening != null && chkOnlyOpening.SelectedValue == "Checked")
                        {
                            return new StockValuationNEW_ONLYOP_BATCH();
                        }
                        else
                        {
                            return new StockWithBatchValuation();
                        }
                }

                // These opening and bill-detail types go straight to StockWithBatchValuation
                // without reading any control. This is the same class the batch branch above uses
                // when only-opening is not checked.
                case eReportType.StockValuationWithBillDetails:
                case eReportType.StockValuationWithMRPOpeningNew: 
                case eReportType.StockValuationWithoutMRPOpeningNew:
                case eReportType.StockValuationMRPBatchOpening:
                case eReportType.StockValuationWithoutMRPBatchOpening:
                return new StockWithBatchValuation();

                // Bill-detail, bill-adjust and average-rate types, product, group, category,
                // barcode and location-wise alike, all share StockValuation_WithBill.
                case eReportType.StockValuationWithBillDetailsP:
                case eReportType.StockValuationWithBillDetailsM:
                case eReportType.StockValuationWithBillDetailsN:
                case eReportType.StockValuationWitBilladjust:
                case eReportType.StockValuationWitBilladjustP:
                case eReportType.StockValuationWitBilladjustMP:
                case eReportType.Stock_ShowAverageRateProductWise:
                case eReportType.Stock_ShowAverageRateGroupCategoryWise:
                case eReportType.Stock_ShowAverageRateCategoryGroupWise:
                case eReportType.Stock_ShowAverageRateBarcodeWise:
                case eReportType.Stock_ShowAverageRateLocationWiseProductWise:
                case eReportType.Stock_ShowAverageRateLocationWiseProductGroupCategoryWise:
                case eReportType.Stock_ShowAverageRateLocationWiseProductCategoryGroupWise:
                return new StockValuation_WithBill();

                case eReportType.StockValuationMRPBatchPur:
                return new StockValuationMRPBatchPU();

                // The product, group and category profit types set up by
                // ItemWiseProfitReportBtnHandler all resolve to SoldProductProfit.
                case eReportType.StockProfitAnylisisProductPur:
                case eReportType.StockProfitAnylisisProductGroupPur:
                case eReportType.StockProfitAnylisisProductCategoryPur:
                    return new SoldProductProfit();

                case eReportType.StockStatus:
                return new StockStatusReport();

                case eReportType.StockNegativeAnalysis:
                    {
                        // A missing detChk box or the value "UnChecked" gives the plain report.
                        // Any other value, including "Checked", gives the with-bill variant.
                        ExCheckBox detailedChk = (_hoster.GetUserCtrlFromName("detChk") as ExCheckBox);
                        if (detailedChk == null || detailedChk.SelectedValue == "UnChecked")
                        {
                            return new StockNegativeAnalysisReport();
                        }
                        else
                        {
                            return new StockNegativeAnalysisReportWithBill();
                        }
                    }

            }
            // Reached only for report types with no case above.
            return null;
        }

        /// <summary>
        /// The daily-balance box, when Checked, overrides everything else. After that, a DSummary
        /// value of "s" (any case) picks the summary reports and any other value picks
        /// StockLedgerDetailsReport. Within summary, StockLedgerSummaryReport_MSBN is returned in
        /// two cases: OnlyBal Checked with MBSN State "Disable", or OnlyBal UnChecked with MBSN
        /// State "Enable" and MBSN Checked. Every other combination, including a missing OnlyBal or
        /// MBSN box, returns StockLedgerSummaryReport.
        /// </summary>
        private ReportClass GetCrystalObjForStockLedger()
        {
            var DSummaryBox = (_hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox);
            var onlybal = (_hoster.GetUserCtrlFromName("OnlyBal") as ExCheckBox);
            var MBSN = (_hoster.GetUserCtrlFromName("MBSN") as ExCheckBox);
            var showDailyBal = (_hoster.GetUserCtrlFromName("ShowDaliyBalChk") as ExCheckBox);

            ReportClass rptClassObject = null;
            string sRptSource = string.Empty;
          
            if (showDailyBal != null && showDailyBal.SelectedValue == "Checked")
            {
                return new StockDailyBalanceReport();
            }
            // Unlike the other controls, DSummary is read without a null check, so this path
            // expects the host to provide it.
            if (DSummaryBox.Value.ToLower() == "s")
            {
                // Example: OnlyBal = "Checked" and MBSN.State = "Disable" satisfies this test,
                // giving the MSBN summary no matter what MBSN's checked value is.
                if ((onlybal != null) && (MBSN != null) && onlybal.SelectedValue == "Checked" && MBSN.State == "Disable")
                {
                    rptClassObject = new StockLedgerSummaryReport_MSBN();
                }
                else  if ((onlybal != null) && (MBSN != null) && onlybal.SelectedValue == "UnChecked" && MBSN.State == "Enable" && MBSN.SelectedValue == "Checked")
                {
                    rptClassObject = new StockLedgerSummaryReport_MSBN();
                   
                }
                else if ((onlybal != null) && (MBSN!=null) && onlybal.SelectedValue == "UnChecked" && MBSN.State == "Enable" )
                {
                    if (MBSN.SelectedValue=="UnChecked")
                    {
                        return new StockLedgerSummaryReport();
                    }
                    return new StockLedgerSummaryReport();
                   

                  
                }
                else 
                {
                    return new StockLedgerSummaryReport();
                }
            }
            else
            {
                rptClassObject = new StockLedgerDetailsReport();
            }

            return rptClassObject;
        }

        /// <summary>
        /// The daily-balance box overrides everything else, as in the stock ledger. When
        /// chkCategoryBreakDown is Checked, only the tag box matters, in both summary and detail
        /// mode: Checked gives StockGroupCategoryBreakDown, otherwise StockCategoryGroupBreakDown.
        /// Without the breakdown, summary mode returns StockLedgerSummaryReport and detail mode
        /// returns StockLedgerDetailsReport, the same classes the plain stock ledger uses.
        /// </summary>
        private ReportClass GetCrystalReportForStockGroupCategory() 
        {
            var displaycodeChk = (_hoster.GetUserCtrlFromName("UOMChk") as ExCheckBox);
            var DSummaryBox = (_hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox);
            var catBreakDownBox = (_hoster.GetUserCtrlFromName("chkCategoryBreakDown") as ExCheckBox);
            var showDailyBal = (_hoster.GetUserCtrlFromName("ShowDaliyBalChk") as ExCheckBox);
            var showTag = (_hoster.GetUserCtrlFromName("tag") as ExCheckBox);

            ReportClass rptClassObject = null;
            // A missing tag box counts as false, which selects StockCategoryGroupBreakDown
            // whenever the breakdown is on.
            bool showTags = (showTag != null && showTag.SelectedValue == "Checked") ? true : false;
            string sRptSource = string.Empty;

            if (showDailyBal != null && showDailyBal.SelectedValue == "Checked")
            {
                return new StockDailyBalanceReport();
            }
            if (DSummaryBox.Value.ToLower() == "s")
            {
                // chkCategoryBreakDown is read without a null check here and in the detail branch,
                // so both modes expect the box to exist.
                if (catBreakDownBox.SelectedValue == "Checked")
                {
                    //show category Break DOwn
                    if (showTags)
                    {
                        rptClassObject = new StockGroupCategoryBreakDown();
                    }
                    else
                    {
                        rptClassObject = new StockCategoryGroupBreakDown();
                    }
                }
                else
                {
                    return new StockLedgerSummaryReport();
                }
            }
            else
            {
                if (catBreakDownBox.SelectedValue == "Checked")
                {
                    //show Category BReak down
                    if (showTags)
                    {
                        rptClassObject = new StockGroupCategoryBreakDown();
                    }
                    else
                    {
                        rptClassObject = new StockCategoryGroupBreakDown();
                    }
                }
                else
                {
                    rptClassObject = new StockLedgerDetailsReport();
                }
            }
            return rptClassObject;
        }

        /// <summary>
        /// The daily-balance box overrides everything else. Otherwise DSummary picks summary or
        /// detail, and UOMChk picks the variant: "Checked" gives the LOC_…Product class and
        /// "UnChecked" gives the LOC_…ProductSU class.
        /// </summary>
        private ReportClass GetCrystalObjLocationWiseStockLedger()
        {
            var displaycodeChk = (_hoster.GetUserCtrlFromName("UOMChk") as ExCheckBox);
            var DSummaryBox = (_hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox);
            var showDailyBal = (_hoster.GetUserCtrlFromName("ShowDaliyBalChk") as ExCheckBox);

            ReportClass rptClassObject = null;
            string sRptSource = string.Empty;

            if (showDailyBal != null && showDailyBal.SelectedValue == "Checked")
            {
                return new StockDailyBalanceReport();
            }

            if (DSummaryBox.Value.ToLower() == "s")
            {
                /* loc - wise */
                if (displaycodeChk.SelectedValue == "Checked")
                {
                    rptClassObject = new LOC_StockSummaryReportProduct();
                }
                else if (displaycodeChk.SelectedValue == "UnChecked")
                {
                    rptClassObject = new LOC_StockSummaryReportProductSU();
                }
            }
            else
            {
                if (displaycodeChk.SelectedValue == "Checked")
                {
                    rptClassObject = new LOC_StockDetailsReportProduct();
                }
                else if (displaycodeChk.SelectedValue == "UnChecked")
                {
                    rptClassObject = new LOC_StockDetailsReportProductSU();
                }
            }
            return rptClassObject;
        }

        /// <summary>
        /// Summary mode chooses by IFBChk. StockBatchSummaryLocationWiseNEW is returned only when
        /// its SelectedValue is "UnChecked" and IsValueSelected is false, and
        /// StockBatchSummaryReportB is returned otherwise. Detail mode always returns
        /// StockBatchDetailsLocationWiseNEW.
        /// </summary>
        private ReportClass GetCrystalReportObjForProductBatch()
        {
            var unitchk = (_hoster.GetUserCtrlFromName("unitChk") as ExCheckBox);
            var DSummaryBox = (_hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox);
            var IFB = (_hoster.GetUserCtrlFromName("IFBChk") as ExCheckBox); 

            ReportClass rptClassObject = null;
            string sRptSource = string.Empty;

            if (DSummaryBox.Value.ToLower() == "s")
            {
                // Both conditions must hold. For example, "UnChecked" with IsValueSelected true
                // still gives StockBatchSummaryReportB.
                if (IFB.SelectedValue == "UnChecked" && !IFB.IsValueSelected)
                {
                    rptClassObject = new StockBatchSummaryLocationWiseNEW();
                }
                else
                {
                    rptClassObject = new StockBatchSummaryReportB();
                }
            }
            else
            {
                rptClassObject = new StockBatchDetailsLocationWiseNEW();
            }
            return rptClassObject;
        }

        /// <summary>
        /// The group and category batch types map "s" to StockBatchSummaryLocationWiseNEW and any
        /// other DSummary value to StockBatchDetailsLocationWiseNEW, with no further option checks.
        /// </summary>
        private ReportClass GetCrystalReportObjForProductGroupCategoryBatch()
        {
            var unitchk = (_hoster.GetUserCtrlFromName("unitChk") as ExCheckBox);
            var DSummaryBox = (_hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox);

            ReportClass rptClassObject = null;
            string sRptSource = string.Empty;

            if (DSummaryBox.Value.ToLower() == "s")
            {
                rptClassObject = new StockBatchSummaryLocationWiseNEW();
            }
            else
            {
                rptClassObject = new StockBatchDetailsLocationWiseNEW();
            }
            return rptClassObject;
        }

        /// <summary>
        /// Uses the same summary/detail mapping as the group/category batch helper, for the
        /// location-wise product batch type.
        /// </summary>
        private ReportClass GetCrystalReportForLocationBatchProductWise()
        {
            var unitchk = (_hoster.GetUserCtrlFromName("unitChk") as ExCheckBox);
            var DSummaryBox = (_hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox);
             ReportClass rptClassObject = null;
            if (DSummaryBox.Value.ToLower() == "s")
            {
                rptClassObject = new StockBatchSummaryLocationWiseNEW();
            }
            else
            {
                rptClassObject = new StockBatchDetailsLocationWiseNEW();
            }
            return rptClassObject;
        }

        /// <summary>
        /// Uses the same summary/detail mapping again, for the location-wise group and category
        /// batch types.
        /// </summary>
        private ReportClass GetCrystalReportForLocationBatchGroupCategoryWise()
        {
            var unitchk = (_hoster.GetUserCtrlFromName("unitChk") as ExCheckBox);
            var DSummaryBox = (_hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox);
            ReportClass rptClassObject = null;
            string sRptSource = string.Empty;

          
            if (DSummaryBox.Value.ToLower() == "s")
            {
                rptClassObject = new StockBatchSummaryLocationWiseNEW();
            }
            else
            {
                rptClassObject = new StockBatchDetailsLocationWiseNEW();
            }
            return rptClassObject;
        }


    }
}
