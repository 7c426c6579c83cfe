/*
 * Turns batch stock query rows into CrystalBatchStockStatus rows for a report. Both public methods
 * set up a StockWithBatchWithTransactItem from the inherited filter properties: dates, items,
 * batches, groups, categories and locations. They run it through the DBH instance and map each
 * StockBatchDTO with CreateWithBillDetails. The summary method and the detail method differ in the
 * third constructor argument, and only the summary method passes SuppressZeroBalance. The report
 * type given at construction decides which group name fills Group1, and the primary-unit flag
 * decides which unit name becomes the report unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.CodeEngine.Enums;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    public class StockBatchReport : GenericReportBase
    {
        /// <summary>
        /// Passed as the first argument of the batch query constructor.
        /// </summary>
        private bool _groupLocation;
        /// <summary>
        /// Read only when choosing the Group1 text in CreateWithBillDetails.
        /// </summary>
        private eReportType _reportType;
        private DBH _dbh;
        private bool _inPrimaryUnit;
        public bool SupressNullTransaction { get; set; }
        public bool SuppressZeroBalance { get; set; }

        /// <summary>
        /// Both suppression flags start as false. A caller sets them after construction and before
        /// calling a Create method.
        /// </summary>
        public StockBatchReport(eReportType eValType, DBH dbh, bool withLocation, bool inPrimaryUnit)
        {
            _groupLocation = withLocation;
            _reportType = eValType;
            _dbh = dbh;
            _inPrimaryUnit = inPrimaryUnit;
            this.SupressNullTransaction = false;
            this.SuppressZeroBalance = false;
        }

        public IEnumerable<CrystalBatchStockStatus> CreateStockbatchSummaryReport()
        {
            // The third argument is false here and true in the details method. Otherwise the query
            // is built in the same way.
            StockWithBatchWithTransactItem stockobj = new StockWithBatchWithTransactItem(_groupLocation, true, false)
            {
                From = this.From,
                Upto = this.Upto,
                ItemBatchSelected = this.ItemsBatchSelected,
                ItemCategorySelected = this.ProductCategorySel,
                ItemGroupSelected = this.ProductGroupSel,
                ItemSelected = this.ItemsSelected,
                SelectedLocation = this.LocationSel,
                SuppressNullTransactionItems = this.SupressNullTransaction,
                SuppressZeroBalance = this.SuppressZeroBalance
            };

            // The results are read into a list before the mapping starts.
            var queryresults = stockobj.GetTableData<StockBatchDTO>(_dbh).ToList();

            List<CrystalBatchStockStatus> results = new List<CrystalBatchStockStatus>();
            foreach (var item in queryresults)
            {
                CrystalBatchStockStatus tmp = CreateWithBillDetails(item);
                results.Add(tmp);
            }

            results.NotEmptySet();
            return results;

        }

        public IEnumerable<CrystalBatchStockStatus> CreateStockbatchDetailsReport()
        {
            // SuppressZeroBalance is not copied here, so it has no effect on the detail report.
            StockWithBatchWithTransactItem stockobj = new StockWithBatchWithTransactItem(_groupLocation, true, true)
            {
                From = this.From,
                Upto = this.Upto,
                ItemBatchSelected = this.ItemsBatchSelected,
                ItemCategorySelected = this.ProductCategorySel,
                ItemGroupSelected = this.ProductGroupSel,
                ItemSelected = this.ItemsSelected,
                SelectedLocation = this.LocationSel,
                SuppressNullTransactionItems = this.SupressNullTransaction
            };

            // The sequence is not read into a list and is enumerated once by the loop below.
            var queryresults = stockobj.GetTableData<StockBatchDTO>(_dbh);

            List<CrystalBatchStockStatus> results = new List<CrystalBatchStockStatus>();
            foreach (var item in queryresults)
            {
                CrystalBatchStockStatus tmp = CreateWithBillDetails(item);
                results.Add(tmp);
            }

            results.NotEmptySet();
            return results;

        }

        /// <summary>
        /// Copies the DTO fields into a report row one by one. Only Group1, the batch date and the
        /// report unit involve a decision.
        /// </summary>
        private CrystalBatchStockStatus CreateWithBillDetails(Classes.StockBatchDTO aItem)
        {
            CrystalBatchStockStatus tmp = new CrystalBatchStockStatus();
            tmp.iLocationID = aItem.iLocationID;
            tmp.LocationName = aItem.vLocationName;
            tmp.iItemCode = aItem.iItemCode;
            tmp.Product = aItem.vItemFullName;
            tmp.vBatchName = aItem.vBatchName;

            // The two P-group report types take the product group name, and the two S-group types
            // take vSGroupName. Any other report type gets an empty string, not null.
            if (_reportType == eReportType.PrecisePrintStockBatchWithTransDetailPuPGroup || _reportType == eReportType.PrecisePrintStockBatch0WithTransDetailPuPGroup)
                tmp.Group1 = aItem.vPGroupName;
            else if (_reportType == eReportType.PrecisePrintStockBatchWithTransDetailPuSGroup || _reportType == eReportType.PrecisePrintStockBatch0WithTransDetailPuSGroup)
                tmp.Group1 = aItem.vSGroupName;
            else
                tmp.Group1 = "";

            tmp.PUnitName = aItem.vPUnitName;
            tmp.SUnitName = aItem.vSUnitName;
            tmp.dOpeningQty = aItem.dOpeningQty;
            tmp.dInwardQty = aItem.dInwardQty;
            tmp.dOutwardQty = aItem.dOutwardQty;
            tmp.dBalanceQty = aItem.dBalanceQty;
            tmp.dOpeningThirdQty = aItem.dOpeningThirdQty;
            tmp.dThirdInwardQty = aItem.dThirdInwardQty;
            tmp.dThirdOutwardQty = aItem.dThirdOutwardQty;
            tmp.dThirdBalanceQty = aItem.dThirdBalanceQty;

            tmp.iShowDocID = aItem.iShowDocID;
            tmp.dteTranDate = aItem.dteTranDate;
            // A batch without a date gets DateTime.MinValue, because the report field is not
            // nullable.
            tmp.dteBatchDate = aItem.dteBatchDate.HasValue ? aItem.dteBatchDate.Value : DateTime.MinValue;
            tmp.dDocInwardQty = aItem.dDocInwardQty;
            tmp.dDocOutwardQty = aItem.dDocOutwardQty;
            tmp.iShowDocID = aItem.iShowDocID;
            tmp.vDocType = aItem.vDocType;
            tmp.vParty = aItem.vDocParty;
            tmp.vDocRef = aItem.vDocRef;
            // With _inPrimaryUnit the primary unit name is shown. Otherwise the secondary unit
            // name is shown.
            if (_inPrimaryUnit)
                tmp.vReportUnit = aItem.vPUnitName;
            else
                tmp.vReportUnit = aItem.vSUnitName;

            return tmp;
        }
    }
}
