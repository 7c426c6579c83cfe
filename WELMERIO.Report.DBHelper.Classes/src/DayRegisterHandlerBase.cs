/*
 * Builds the row sets for day-register reports of bills and returns. Each public method pairs a
 * layout (daily, monthly or group summary, bill details, or item details) with a NoReturn or
 * WithReturn form. It picks the bill or return register by the main report type and fetches bill
 * or item data through the DBH handle. Summaries pass through three overload levels: a
 * register-based one fetches the data, a generic one turns it into rows (this base returns null),
 * and a grouping one sums per key. In the WithReturn forms for bill kinds, return amounts are
 * negated through an inverse FieldMultipliyers and merged with the bill rows, and a null or empty
 * result becomes one blank row and clears IsDataPresent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// The registers, the DBH handle and both report types are set only in the constructors. After
    /// construction, the only state that changes is IsDataPresent, the two public flags, and the
    /// _mulobj and _billType pair written by detailsWithItems.
    /// </summary>
    public class DayRegisterHandlerBase
    {
        /// <summary>
        /// Selects which register each public method reads and whether returns are merged. A value
        /// outside the four bill kinds matches no branch and ends in the blank-row result.
        /// </summary>
        protected eMainReportType _eMainReportType;
        /// <summary>
        /// Read only by GetGroup1DetailsValue and GetGroup2DetailsValue, so it decides the grouping
        /// labels of item-detail rows.
        /// </summary>
        protected eReportType _eReportType;
        /// <summary>
        /// Read for the SaleBill and PurchaseBill kinds, and as the first half of their WithReturn
        /// merges.
        /// </summary>
        protected DayRegisterBase _billRegister;
        /// <summary>
        /// Read alone for the SaleReturn and PurchaseReturnBill kinds, and negated as the second
        /// half of the bill kinds' WithReturn merges.
        /// </summary>
        protected DayRegisterBase _returnBillRegister;
        /// <summary>
        /// Handed to every GetBillRegisterData and GetBillRegisterItemsData call, so each summary
        /// or detail call fetches its data again through it.
        /// </summary>
        protected DBH _dbh;
        /// <summary>
        /// When true, the register-based overloads feed item rows rather than bill rows to the
        /// generic summaries, and detailsWithItems rewrites each row's bill totals from its item
        /// values.
        /// </summary>
        protected bool _isItemLVL;
        /// <summary>
        /// Written at the start of detailsWithItems and read by the two-argument DetailsBillItem,
        /// which the join's select clause can call only with the item and bill rows.
        /// </summary>
        protected FieldMultipliyers _mulobj;
        /// <summary>
        /// Written together with _mulobj and copied into the BillType of every item-detail row.
        /// </summary>
        protected string _billType;

        #region Property(s)
        /// <summary>
        /// Reflects the isItemLVL flag given to the first constructor; it is always false after the
        /// second constructor.
        /// </summary>
        public bool IsItemLvlData { get { return _isItemLVL; } }

        /// <summary>
        /// Starts false in both constructors; nothing here reads it.
        /// </summary>
        public bool IsReportInSecUnit { get; set; }

        public DayRegisterBase BillRegister { get { return _billRegister; } }
        public DayRegisterBase ReturnBillRegister { get { return _returnBillRegister; } }

        /// <summary>
        /// Starts true and is set false by any public method whose result is null or empty. Nothing
        /// here sets it back to true, so after one empty result it stays false for later calls on
        /// the same instance.
        /// </summary>
        public bool IsDataPresent { get; private set; }
        /// <summary>
        /// Starts false in both constructors; nothing here reads it.
        /// </summary>
        public bool ForBatch { get; set; }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// bill and returnBill are stored as given. A method reaches a register only for the main
        /// report type that uses it, so a register that is never used is never dereferenced.
        /// </summary>
        public DayRegisterHandlerBase(eMainReportType mainReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, bool isItemLVL, DBH dbh)
        {
            this._eMainReportType = mainReportType;
            this._eReportType = reportType;
            this._billRegister = bill;
            this._returnBillRegister = returnBill;
            this._dbh = dbh;
            this._isItemLVL = isItemLVL;
            this.IsDataPresent = true;
            this.IsReportInSecUnit = false;
            this.ForBatch = false;
        }

        /// <summary>
        /// Same setup as the first constructor, except that item-level handling is off, so
        /// summaries are built from bill rows.
        /// </summary>
        public DayRegisterHandlerBase(eMainReportType mainReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
        {
            this._eMainReportType = mainReportType;
            this._eReportType = reportType;
            this._billRegister = bill;
            this._returnBillRegister = returnBill;
            this._dbh = dbh;
            this._isItemLVL = false;
            this.IsDataPresent = true;
            this.IsReportInSecUnit = false;
            this.ForBatch = false;
        }
        #endregion

        #region Summry Part(s)
        /// <summary>
        /// Uses default multipliers (every factor 1), so return registers report their own amounts
        /// unchanged. Each branch passes an empty bill type.
        /// </summary>
        public IEnumerable<CrystalRegisterBillDTO> BillRegister_Date_Group1_DailySummary__NoReturn()
        {
            IEnumerable<CrystalRegisterBillDTO> returnValue = null;
            if (_eMainReportType == eMainReportType.SaleBill)
            {
                string bt = "";
                returnValue = dailySummry(_billRegister, bt);
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                string bt = "";
                returnValue = dailySummry(_returnBillRegister, bt);
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                string bt = "";
                returnValue = dailySummry(_billRegister, bt);
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                string bt = "";
                returnValue = dailySummry(_returnBillRegister, bt);
            }

            // Both null and empty lead to a single default-constructed row, so callers always get
            // at least one element and must check IsDataPresent to tell real data from the
            // placeholder. If returnValue is a deferred query, as the grouping overloads return,
            // Count() runs it once here and the caller runs it again.
            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillDTO>();
                l.Add(new CrystalRegisterBillDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }
        /// <summary>
        /// For SaleBill and PurchaseBill, the return rows are summarised with every amount negated,
        /// merged with the bill rows, and grouped again so each day nets bills minus returns. For
        /// example, a bill Welmerio of 1000 and a return Welmerio of 200 on the same day and group give
        /// 1000 + (-200) = 800. The return report types show their returns unchanged.
        /// </summary>
        public IEnumerable<CrystalRegisterBillDTO> BillRegister_Date_Group1_DailySummary__WithReturn()
        {
            // Built on every call, although only the SaleBill and PurchaseBill branches pass it
            // on.
            var fObj = createInverseMultipliyer();
            IEnumerable<CrystalRegisterBillDTO> returnValue = null;
            IEnumerable<CrystalRegisterBillDTO> forBilledTo = null;

            if (_eMainReportType == eMainReportType.SaleBill)
            {
                // First pass over the bill register with the default factors of 1.
                var d1 = dailySummry(_billRegister, "");
                // The same summary over the return register, with every amount multiplied by -1
                // through fObj.
                forBilledTo = dailySummry(_returnBillRegister, "", fObj);
                // Union yields the bill rows first and then any return row not equal to one
                // already yielded, using the DTO's default equality.
                var d2 = d1.Union(forBilledTo);

                // The second pass regroups the merged rows by day and key, so a bill row and a
                // negated return row with the same key add into one net row.
                returnValue = dailySummry(d2);
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                // A return report shows its own returns only, with positive amounts; nothing is
                // negated or merged.
                returnValue = dailySummry(_returnBillRegister, "");
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                var d1 = dailySummry(_billRegister, "");
                forBilledTo = dailySummry(_returnBillRegister, "", fObj);
                var d2 = d1.Union(forBilledTo);
                returnValue = dailySummry(d2);
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                returnValue = dailySummry(_returnBillRegister, "");
            }

            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillDTO>();
                l.Add(new CrystalRegisterBillDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }

        /// <summary>
        /// Unlike the daily form, each branch passes a bill-type code to the generic summary: SB,
        /// SBR, PB or PBR.
        /// </summary>
        public IEnumerable<CrystalRegisterBillDTO> BillRegister_Date_Group1_MonthSummary__NoReturn()
        {
            IEnumerable<CrystalRegisterBillDTO> returnValue = null;
            if (_eMainReportType == eMainReportType.SaleBill)
            {
                returnValue = monthlySummry(_billRegister, "SB");
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                returnValue = monthlySummry(_returnBillRegister, "SBR");
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                returnValue = monthlySummry(_billRegister, "PB");
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                returnValue = monthlySummry(_returnBillRegister, "PBR");
            }

            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillDTO>();
                l.Add(new CrystalRegisterBillDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }
        /// <summary>
        /// Same flow as the daily WithReturn form, but rows are grouped by month. The regrouped
        /// rows are dated the first of the month and carry an empty BillType.
        /// </summary>
        public IEnumerable<CrystalRegisterBillDTO> BillRegister_Date_Group1_MonthSummary__WithReturn()
        {
            IEnumerable<CrystalRegisterBillDTO> returnValue = null;
            IEnumerable<CrystalRegisterBillDTO> forBilledTo = null;

            // Only the two bill branches use the inverse factors.
            var fObj = this.createInverseMultipliyer();

            if (_eMainReportType == eMainReportType.SaleBill)
            {
                var d1 = monthlySummry(_billRegister, "-");
                // Return rows for a sale bill report are summarised with the inverse factors, so
                // they subtract when regrouped.
                forBilledTo = monthlySummry(_returnBillRegister, "", fObj);
                var d2 = d1.Union(forBilledTo);

                // After the regroup, a bill total of 5000 and a return total of -600 for the same
                // month and key become one row of 4400.
                returnValue = monthlySummry(d2);
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                returnValue = monthlySummry(_returnBillRegister, "");
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                var d1 = monthlySummry(_billRegister, "");
                // Same negation for purchase returns before they are merged with the purchase
                // bills.
                forBilledTo = monthlySummry(_returnBillRegister, "", fObj);
                var d2 = d1.Union(forBilledTo);

                returnValue = monthlySummry(d2);
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                returnValue = monthlySummry(_returnBillRegister, "");
            }

            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillDTO>();
                l.Add(new CrystalRegisterBillDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }

        /// <summary>
        /// Same register choice as the daily NoReturn form, with an empty bill type and default
        /// factors. It is routed through the minimumSummry overloads.
        /// </summary>
        public IEnumerable<CrystalRegisterBillDTO> BillRegister_Group1_Group2_MinimunSummary__NoReturn()
        {
            IEnumerable<CrystalRegisterBillDTO> returnValue = null;
            if (_eMainReportType == eMainReportType.SaleBill)
            {
                var bt = "";
                returnValue = minimumSummry(_billRegister, bt);
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                var bt = "";
                returnValue = minimumSummry(_returnBillRegister, bt);
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                var bt = "";
                returnValue = minimumSummry(_billRegister, bt);
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                var bt = "";
                returnValue = minimumSummry(_returnBillRegister, bt);
            }
            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillDTO>();
                l.Add(new CrystalRegisterBillDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }
        /// <summary>
        /// Same flow as the daily WithReturn form, using minimumSummry for both passes.
        /// </summary>
        public IEnumerable<CrystalRegisterBillDTO> BillRegister_Group1_Group2_MinimunSummary__WithReturn()
        {
            var fObj = createInverseMultipliyer();
            IEnumerable<CrystalRegisterBillDTO> returnValue = null;
            IEnumerable<CrystalRegisterBillDTO> forBilledTo = null;


            if (_eMainReportType == eMainReportType.SaleBill)
            {
                var d1 = minimumSummry(_billRegister, "");
                forBilledTo = minimumSummry(_returnBillRegister, "", fObj);
                var d2 = d1.Union(forBilledTo);

                // Regrouping nets bill rows against negated return rows that share the same key.
                returnValue = minimumSummry(d2);
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                returnValue = minimumSummry(_returnBillRegister, "");
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                var d1 = minimumSummry(_billRegister, "");
                forBilledTo = minimumSummry(_returnBillRegister, "", fObj);
                var d2 = d1.Union(forBilledTo);

                returnValue = minimumSummry(d2);
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                returnValue = minimumSummry(_returnBillRegister, "");
            }
            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillDTO>();
                l.Add(new CrystalRegisterBillDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }

        /// <summary>
        /// Bill-level rows without a regrouping step. Each branch tags its rows with the code of
        /// the register it reads.
        /// </summary>
        public IEnumerable<CrystalRegisterBillDTO> BillRegister_Date_Group1_DetailsWithoutItems__NoReturn()
        {
            IEnumerable<CrystalRegisterBillDTO> returnValue = null;
            if (_eMainReportType == eMainReportType.SaleBill)
            {
                returnValue = detailsWithoutItems(_billRegister, "SB");
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                returnValue = detailsWithoutItems(_returnBillRegister, "SBR");
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                returnValue = detailsWithoutItems(_billRegister, "PB");
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                returnValue = detailsWithoutItems(_returnBillRegister, "PBR");
            }

            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillDTO>();
                l.Add(new CrystalRegisterBillDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }
        /// <summary>
        /// Unlike the summary forms, this does no second grouping pass. Bill rows and negated
        /// return rows stay side by side, told apart by their SB/SBR or PB/PBR bill type.
        /// </summary>
        public IEnumerable<CrystalRegisterBillDTO> BillRegister_Date_Group1_DetailsWithoutItems__WithReturn()
        {
            var fObj = createInverseMultipliyer();
            IEnumerable<CrystalRegisterBillDTO> returnValue = null;
            IEnumerable<CrystalRegisterBillDTO> forBilledTo = null;

            if (_eMainReportType == eMainReportType.SaleBill)
            {
                var d1 = detailsWithoutItems(_billRegister, "SB");
                forBilledTo = detailsWithoutItems(_returnBillRegister, "SBR", fObj);
                // Each return row keeps its own line, with negative amounts, after all the bill
                // rows.
                returnValue = d1.Union(forBilledTo);
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                returnValue = detailsWithoutItems(_returnBillRegister, "SBR");
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                var d1 = detailsWithoutItems(_billRegister, "PB");
                forBilledTo = detailsWithoutItems(_returnBillRegister, "PBR", fObj);
                returnValue = d1.Union(forBilledTo);
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                // A purchase-return report reads the return register with default factors, so its
                // amounts stay positive.
                forBilledTo = detailsWithoutItems(_returnBillRegister, "PBR");
                returnValue = forBilledTo;
            }

            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillDTO>();
                l.Add(new CrystalRegisterBillDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }

        /// <summary>
        /// Item-level rows, each formed by joining an item to its bill. The result element type is
        /// CrystalRegisterBillItemDTO, so the blank row below is of that type too.
        /// </summary>
        public IEnumerable<CrystalRegisterBillItemDTO> BillRegister_Date_Group1_DetailsWithItems__NoReturn()
        {
            IEnumerable<CrystalRegisterBillItemDTO> returnValue = null;
            if (_eMainReportType == eMainReportType.SaleBill)
            {
                returnValue = detailsWithItems(_billRegister, "SB");
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                returnValue = detailsWithItems(_returnBillRegister, "SBR");
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                returnValue = detailsWithItems(_billRegister, "PB");
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                returnValue = detailsWithItems(_returnBillRegister, "PBR");
            }
            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillItemDTO>();
                l.Add(new CrystalRegisterBillItemDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }
        /// <summary>
        /// Bill items and negated return items are concatenated without regrouping. Each keeps its
        /// own sort order from detailsWithItems, since Union does not reorder.
        /// </summary>
        public IEnumerable<CrystalRegisterBillItemDTO> BillRegister_Date_Group1_DetailsWithItems__WithReturn()
        {
            var fObj = createInverseMultipliyer();
            IEnumerable<CrystalRegisterBillItemDTO> returnValue = null;
            IEnumerable<CrystalRegisterBillItemDTO> forBilledTo = null;


            if (_eMainReportType == eMainReportType.SaleBill)
            {
                var d1 = detailsWithItems(_billRegister, "SB");
                forBilledTo = detailsWithItems(_returnBillRegister, "SBR", fObj);
                // The merged list holds the sorted bill rows first, then the sorted return rows.
                returnValue = d1.Union(forBilledTo);
            }
            else if (_eMainReportType == eMainReportType.SaleReturn)
            {
                returnValue = detailsWithItems(_returnBillRegister, "SBR");
            }
            else if (_eMainReportType == eMainReportType.PurchaseBill)
            {
                var d1 = detailsWithItems(_billRegister, "PB");
                forBilledTo = detailsWithItems(_returnBillRegister, "PBR", fObj);
                returnValue = d1.Union(forBilledTo);
            }
            else if (_eMainReportType == eMainReportType.PurchaseReturnBill)
            {
                returnValue = detailsWithItems(_returnBillRegister, "PBR");
            }

            if (returnValue == null || returnValue.Count() < 1)
            {
                var l = new List<CrystalRegisterBillItemDTO>();
                l.Add(new CrystalRegisterBillItemDTO());
                this.IsDataPresent = false;
                return l;
            }
            return returnValue;
        }
        #endregion

        #region Monthly Summry(s)
        /// <summary>
        /// Uses a fresh all-ones FieldMultipliyers, so amounts pass through with their stored
        /// signs.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> monthlySummry(DayRegisterBase drr, string billtype)
        {
            var mulobj = new FieldMultipliyers();

            if (!_isItemLVL)
            {
                // Bill-level data is fetched fresh from the register on every call; the generic
                // overload receives whatever type GetBillRegisterData returns.
                var dailyDto = drr.GetBillRegisterData(_dbh);
                return monthlySummry(dailyDto, billtype, mulobj);
            }
            else
            {
                // Item-level data goes through the same generic overload, whose type parameter now
                // follows the items data type.
                var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
                return monthlySummry(billItemsdto, billtype, mulobj);
            }
        }
        /// <summary>
        /// Same as the two-argument form, but the caller's factors are used. The WithReturn methods
        /// pass the inverse set through this overload.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> monthlySummry(DayRegisterBase drr, string billtype, FieldMultipliyers obj)
        {
            if (!_isItemLVL)
            {
                var dailyDto = drr.GetBillRegisterData(_dbh);
                return monthlySummry(dailyDto, billtype, obj);
            }
            else
            {
                var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
                return monthlySummry(billItemsdto, billtype, obj);
            }
        }
        /// <summary>
        /// This base version returns null, which the public methods turn into the blank placeholder
        /// row. The WithReturn bill branches pass its result straight to Union.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers obj)
        {
            return null;
        }
        virtual protected IEnumerable<CrystalRegisterBillDTO> monthlySummry(IEnumerable<CrystalRegisterBillDTO> dtoObject)
        {
            // Groups by year and month plus the same key fields as the daily pass, and dates each
            // group on day 1. Rows dated 17 March and 29 March land in one group dated 1 March.
            // Rate is total Welmerio over total Qty, e.g. 1200 / 40 = 30, or 0 when Qty sums to 0.
            return dtoObject.GroupBy(it => new
            {
                Month = it.DocDate.Month,
                Year = it.DocDate.Year,
                Group1 = it.Group1,
                Group2 = it.Group2,
                BatchName = it.BatchName,
                UnitName = it.UnitName,
                TaxType1 = it.TaxType1,
                TaxType2 = it.TaxType2,
                TaxType3 = it.TaxType3,
            }).Select(it => new CrystalRegisterBillDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.Group1,
                Group2 = it.Key.Group2,
                BatchName = it.Key.BatchName,
                TaxType1 = it.Key.TaxType1,
                TaxType2 = it.Key.TaxType2,
                TaxType3 = it.Key.TaxType3,
                BillType = "",
                Qty = it.Sum(ac => ac.Qty),

                #region Batch Calc
                BatchMainQty = it.Sum(ac => ac.BatchMainQty),
                BatchTotalQty = it.Sum(ac => ac.BatchTotalQty),
                #endregion

                Rate = it.Sum(ac => ac.Qty) == 0 ? 0 : it.Sum(ac => ac.Welmerio) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.Qty)),
                Welmerio = it.Sum(ac => ac.Welmerio),
                Discount = it.Sum(ac => ac.Discount),
                Taxable = it.Sum(ac => ac.Taxable),
                Tax = it.Sum(ac => ac.Tax),
                Term = it.Sum(ac => ac.Term),
                Net = it.Sum(ac => ac.Net),

                #region Calculated
                UnitName = it.Key.UnitName,
                #endregion

            });
        }

        #endregion

        #region Daily Summry(s)

        /// <summary>
        /// Default all-ones factors; used by the NoReturn forms and for the unnegated return
        /// registers.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> dailySummry(DayRegisterBase drr, string billtype)
        {
            var mulobj = new FieldMultipliyers();
            if (!_isItemLVL)
            {
                // The bill-row path, taken when item-level handling is off.
                var dailyDto = drr.GetBillRegisterData(_dbh);
                return dailySummry(dailyDto, billtype, mulobj);
            }
            else
            {
                var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
                return dailySummry(billItemsdto, billtype, mulobj);
            }
        }
        /// <summary>
        /// Takes caller-supplied factors; the WithReturn bill branches pass the inverse set here
        /// for the return register.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> dailySummry(DayRegisterBase drr, string billtype, FieldMultipliyers mulobj)
        {
            if (!_isItemLVL)
            {
                var dailyDto = drr.GetBillRegisterData(_dbh);
                return dailySummry(dailyDto, billtype, mulobj);
            }
            else
            {
                var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
                return dailySummry(billItemsdto, billtype, mulobj);
            }
        }
        /// <summary>
        /// This base version returns null, so without a replacement the daily methods end in the
        /// blank placeholder row.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            return null;
        }
        /// <summary>
        /// Second-pass grouping by calendar day together with the groups, batch, unit and the three
        /// tax types. Rate is total Welmerio divided by total Qty, for example 1500 / 30 = 50. When
        /// the total Qty is 0, Rate is 0 and no division is made.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> dailySummry(IEnumerable<CrystalRegisterBillDTO> dailyDto)
        {
            // The key takes only the day, month and year parts of DocDate, so two bills at 09:00
            // and 17:30 on one day share a group. The rebuilt DocDate is at midnight of that day.
            return dailyDto.GroupBy(it => new
            {
                Day = it.DocDate.Day,
                Month = it.DocDate.Month,
                Year = it.DocDate.Year,
                Group1 = it.Group1,
                Group2 = it.Group2,
                BatchName = it.BatchName,
                UnitName = it.UnitName,
                TaxType1 = it.TaxType1,
                TaxType2 = it.TaxType2,
                TaxType3 = it.TaxType3,
            }).Select(it => new CrystalRegisterBillDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.Group1,
                Group2 = it.Key.Group2,
                BatchName = it.Key.BatchName,
                TaxType1 = it.Key.TaxType1,
                TaxType2 = it.Key.TaxType2,
                TaxType3 = it.Key.TaxType3,

                BillType = "",
                #region Batch Calc
                BatchMainQty = it.Sum(ac => ac.BatchMainQty),
                BatchTotalQty = it.Sum(ac => ac.BatchTotalQty),
                #endregion
                Qty = it.Sum(ac => ac.Qty),
                Rate = it.Sum(ac => ac.Qty) == 0 ? 0 : it.Sum(ac =>ac.Welmerio) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.Qty)),
                Welmerio = it.Sum(ac => ac.Welmerio),
                Discount = it.Sum(ac => ac.Discount),
                Taxable = it.Sum(ac => ac.Taxable),
                Tax = it.Sum(ac =>  ac.Tax),
                Term = it.Sum(ac => ac.Term),
                Net = it.Sum(ac => ac.Net),

                #region Calculted
                UnitName = it.Key.UnitName,
                #endregion
            });
        }
        #endregion

        #region Minimum Summry(s)

        /// <summary>
        /// Default all-ones factors; the NoReturn forms and the unnegated return registers come
        /// through here.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> minimumSummry(DayRegisterBase drr, string billtype)
        {
            var mulobj = new FieldMultipliyers();
            if (!_isItemLVL)
            {
                var dailyDto = drr.GetBillRegisterData(_dbh);
                return minimumSummry(dailyDto, billtype, mulobj);
            }
            else
            {
                var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
                return minimumSummry(billItemsdto, billtype, mulobj);
            }
        }
        /// <summary>
        /// Caller-supplied factors, used with the inverse set for the return register in the
        /// WithReturn bill branches.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> minimumSummry(DayRegisterBase drr, string billtype, FieldMultipliyers mulobj)
        {
            if (!_isItemLVL)
            {
                var dailyDto = drr.GetBillRegisterData(_dbh);
                return minimumSummry(dailyDto, billtype, mulobj);
            }
            else
            {
                var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
                return minimumSummry(billItemsdto, billtype, mulobj);
            }
        }
        /// <summary>
        /// This base version returns null, which ends in the blank placeholder row.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            return null;
        }
        /// <summary>
        /// Same grouping key as the daily summary, with the same Rate rule: Welmerio / Qty, or 0 when
        /// Qty is 0.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> minimumSummry(IEnumerable<CrystalRegisterBillDTO> minimumDto)
        {
            // The key lists UnitName before BatchName, unlike the daily pass, but holds the same
            // fields. Grouping is the same, and the rows still split per calendar day.
            return minimumDto.GroupBy(it => new
            {
                Day = it.DocDate.Day,
                Month = it.DocDate.Month,
                Year = it.DocDate.Year,
                Group1 = it.Group1,
                Group2 = it.Group2,
                UnitName = it.UnitName,
                BatchName = it.BatchName,
                TaxType1 = it.TaxType1,
                TaxType2 = it.TaxType2,
                TaxType3 = it.TaxType3,
            }).Select(it => new CrystalRegisterBillDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.Group1,
                Group2 = it.Key.Group2,
                TaxType1 = it.Key.TaxType1,
                TaxType2 = it.Key.TaxType2,
                TaxType3 = it.Key.TaxType3,
                UnitName = it.Key.UnitName,
                BatchName = it.Key.BatchName,
                BillType = "",

                #region batch Calc
                BatchMainQty =it.Sum(ac => ac.BatchMainQty),
                BatchTotalQty = it.Sum(ac => ac.BatchTotalQty),
                #endregion
                Qty = it.Sum(ac => ac.Qty),
                Rate = it.Sum(ac => ac.Qty) == 0 ? 0 : it.Sum(ac => ac.Welmerio ) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.Qty)),
                Welmerio = it.Sum(ac => ac.Welmerio),
                Discount = it.Sum(ac => ac.Discount),
                Taxable = it.Sum(ac => ac.Taxable),
                Tax = it.Sum(ac => ac.Tax),
                Term = it.Sum(ac => ac.Term),
                Net = it.Sum(ac => ac.Net),
            });
        }

        #endregion
        #region Day Wise Bill Detail  Without Item-wize

        /// <summary>
        /// Default all-ones factors. The bill type given here is passed on for the generic overload
        /// to use.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems(DayRegisterBase drr, string billtype)
        {
            var mulobj = new FieldMultipliyers();
            if (!_isItemLVL)
            {
                // The bill-row path, taken when item-level handling is off.
                var billDTO = drr.GetBillRegisterData(_dbh);
                return detailsWithoutItems(billDTO, billtype, mulobj);
            }
            else
            {
                var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
                return detailsWithoutItems(billItemsdto, billtype, mulobj);
            }
        }
        /// <summary>
        /// Caller-supplied factors; the WithReturn bill branches pass the inverse set to negate
        /// return rows.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems(DayRegisterBase drr, string billtype, FieldMultipliyers mulobj)
        {
            if (!_isItemLVL)
            {
                var billDTO = drr.GetBillRegisterData(_dbh);
                return detailsWithoutItems(billDTO, billtype, mulobj);
            }
            else
            {
                var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
                return detailsWithoutItems(billItemsdto, billtype, mulobj);
            }
        }
        /// <summary>
        /// This base version returns null. The bill WithReturn branches pass its result to Union,
        /// and the other branches end in the blank placeholder row.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            return null;
        }

        #endregion

        #region Details with Items

        /// <summary>
        /// Fetches both bill rows and item rows on every call, whatever _isItemLVL is, because the
        /// join below needs both.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillItemDTO> detailsWithItems(DayRegisterBase drr, string billType)
        {
            var mulobj = new FieldMultipliyers();
            var billDto = drr.GetBillRegisterData(_dbh);
            var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
            return detailsWithItems(billDto, billItemsdto, billType, mulobj);
        }
        /// <summary>
        /// Same as the overload above but with caller factors; the WithReturn branches pass the
        /// inverse set for return items.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillItemDTO> detailsWithItems(DayRegisterBase drr, string billType, FieldMultipliyers mulobj)
        {
            var billDto = drr.GetBillRegisterData(_dbh);
            var billItemsdto = drr.GetBillRegisterItemsData(_dbh);
            return detailsWithItems(billDto, billItemsdto, billType, mulobj);
        }
        /// <summary>
        /// Builds one row per item that has a matching bill, sorts the rows, and at item level
        /// replaces each row's bill totals with per-document item sums.
        /// </summary>
        virtual protected IEnumerable<CrystalRegisterBillItemDTO> detailsWithItems(IEnumerable<BillDTO> billDto, IEnumerable<BillItemDTO> billItemsdto, string billType, FieldMultipliyers mulobj)
        {
            // These two fields must be set before the query runs at ToList, because the
            // two-argument DetailsBillItem called from the select clause reads them.
            this._mulobj = mulobj;
            this._billType = billType;

            // The inner join on iDocNo drops items whose bill is absent and bills that have no
            // items. Each bill's totals are copied onto every one of its item rows. Sorting uses
            // the custom comparers by date, Group1, Group2 and then DOC.
            var returnvalue = (from it in billItemsdto
                               join ac in billDto
                               on it.iDocNo equals ac.iDocNo
                               select DetailsBillItem(it, ac)).OrderBy(it => it.DocDate, new CrystalRegisterBillDateSorter())
                               .ThenBy(it=>it.Group1,new CrystalRegisterBillDTOGroupSorter()) 
                               .ThenBy(it => it.Group2, new CrystalRegisterBillDTOGroupSorter()) 
                               .ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter()).ToList();

            // At item level, each row's bill totals are replaced by the sums of the item values of
            // every row with the same DOC. For example, item welmerio values of 300 and 700 give
            // Welmerio 1000 on both rows. Rows that share a DOC are counted as one bill.
            if (_isItemLVL)
            {

                // Groups by DOC, the bill's iShowID, not by iDocNo. Two bills that share a show ID
                // would therefore be summed together.
                foreach (var item in returnvalue.GroupBy(it => it.DOC))
                {
                    // The rows are reference objects held in returnvalue, so the assignments below
                    // change the list that is returned.
                    var l = returnvalue.Where(it => it.DOC == item.Key).ToList();
                    foreach (var add in l)
                    {
                        add.Welmerio = l.Sum(it => it.ItemWelmerio);
                        add.Discount = l.Sum(it => it.ItemDiscount);
                        add.Taxable = l.Sum(it => it.ItemTaxable);
                        add.Tax = l.Sum(it => it.ItemTax);
                        // ItemTerm is always 0 in DetailsBillItem, so this sets Term to 0 on every
                        // row at item level.
                        add.Term = l.Sum(it => it.ItemTerm);
                        add.Net = l.Sum(it => it.ItemNet);
                    }
                }
            }

            // Already materialised by ToList, so later enumeration does not rerun the join or the
            // DB fetches.
            return returnvalue;
        }

        /// <summary>
        /// Lets the join's select clause, which has only the two rows, use the factors stored by
        /// detailsWithItems.
        /// </summary>
        private CrystalRegisterBillItemDTO DetailsBillItem(BillItemDTO it, BillDTO ac)
        {
            return DetailsBillItem(it, ac, _mulobj);
        }
        /// <summary>
        /// Each amount is multiplied by the factor its Func returns for that same amount. A
        /// dProductValue of 250 gives 250 under the default set and -250 under the inverse set. Qty
        /// and Rate are copied without a factor, so return rows keep positive Qty and Rate while
        /// their amounts turn negative. CalculatedTerm scales the item discount plus tax, e.g. 10 +
        /// 18 = 28.
        /// </summary>
        private CrystalRegisterBillItemDTO DetailsBillItem(BillItemDTO it, BillDTO ac, FieldMultipliyers mulobj)
        {
            return new CrystalRegisterBillItemDTO
            {
                DOC = ac.iShowID,
                DocDate = ac.dteDocDate,
                Group1 = GetGroup1DetailsValue(ac, it),
                Group2 = GetGroup2DetailsValue(ac, it),
                BatchName = it.vBatchName,

                ItemWelmerio = it.dProductValue * mulobj.Itm_WelmerioMultipliyer.Invoke(it.dProductValue),
                ItemDiscount = it.dDiscountTotal * mulobj.Itm_DiscountMultipliyer.Invoke(it.dDiscountTotal),
                ItemTaxable = it.dTaxableValue * mulobj.Itm_TaxableMultipliyer.Invoke(it.dTaxableValue),
                ItemTax = it.dTaxTotal * mulobj.Itm_TaxMultipliyer.Invoke(it.dTaxTotal),
                ItemNet = it.dNetTotal * mulobj.NetMultipliyer.Invoke(it.dNetTotal),
                ItemTerm = 0,

                Welmerio = ac.dTotalProductValue * mulobj.WelmerioMultipliyer.Invoke(ac.dTotalProductValue),
                Discount = ac.dDiscountTotal * mulobj.DiscountMultipliyer.Invoke(ac.dDiscountTotal),
                Taxable = ac.dTaxableTotal * mulobj.TaxableMultipliyer.Invoke(ac.dTaxableTotal),
                Tax = ac.dTaxTotal * mulobj.TaxMultipliyer.Invoke(ac.dTaxTotal),
                Term = ac.dTermTotal * mulobj.TermMultipliyer.Invoke(ac.dTermTotal),
                Net = ac.dNetBalance * mulobj.NetMultipliyer.Invoke(ac.dNetBalance),

                Item = it.vItemFullName,
                BillType = _billType,
                Remarks = ac.vRemarks,
                Qty = it.dMainQty,
                Rate = it.dRate,
                UnitName = it.vUnitName,

                TaxType1 = it.vTaxType1,
                TaxType2 = it.vTaxType2,
                TaxType3 = it.vTaxType3,

                TaxTypeID1 = it.iTaxTypeID1,
                TaxTypeID2 = it.iTaxTypeID2,
                TaxTypeID3 = it.iTaxTypeID3,

                CalculatedTerm = (it.dDiscountTotal + it.dTaxTotal) * mulobj.CalculatedTermMultipliyer.Invoke((it.dDiscountTotal + it.dTaxTotal)),
                CalculatedNet = (it.dNetTotal) * mulobj.CalculatedNetMultipliyer.Invoke((it.dNetTotal)),
            };
        }
        /// <summary>
        /// Chooses the first grouping label from the bill or item row according to _eReportType.
        /// Report types without a case keep the empty label, so all their rows share one Group1
        /// value.
        /// </summary>
        protected string GetGroup1DetailsValue(BillDTO dto, BillItemDTO billItemDto)
        {
            string returnValue = "";

            switch (_eReportType)
            {
                #region Invoice Page 5/62
                case eReportType.SaleDayRegisterSummary://0
                case eReportType.PurchaseDayRegisterSummary://1
                    // A ledger name starting with "cash" in any letter case, such as "CASH SALES",
                    // becomes "Cash Bill", so all cash bills group together. A null ledger gives
                    // an empty label.
                    returnValue = dto.vPartyLedger != null ? (dto.vPartyLedger.ToLower().StartsWith("cash") ? "Cash Bill" : dto.vPartyLedger) : "";
                    break;
                case eReportType.SaleReturnDayRegisterSummary://2
                case eReportType.SaleByPurchase_DayRegisterSummary://25
                    // Same cash rule as the two summary types above.
                    returnValue = dto.vPartyLedger != null ? (dto.vPartyLedger.ToLower().StartsWith("cash") ? "Cash Bill" : dto.vPartyLedger) : "";
                    break;
                case eReportType.SaleItemWise://6
                case eReportType.Sale_ItemWise_BilledTo_Salesman://30
                    returnValue = billItemDto.vAgentName;
                    break;
                case eReportType.SaleItemWiseDetails://3
                case eReportType.PurchaseItemWiseDetails://10
                    returnValue = billItemDto.vItemFullName;
                    break;
                case eReportType.SaleItemWise_PartyGroupWise://4
                    returnValue = billItemDto.vSGroupName;
                    break;
                case eReportType.SaleItemWise_LedgerGroupWise://5
                    returnValue = billItemDto.vPGroupName;
                    break;
                case eReportType.SaleInvoiceDayRegister://9;
                case eReportType.SaleByPurchase_InvoiceDayRegister://33;
                    // These invoice registers group by the bill's user ID rather than by party.
                    returnValue = dto.vUserID;
                    break;

                //ADDITIONAL LIST
                case eReportType.Sale_Bill_LedgerGroupWise: //7
                    returnValue = billItemDto.vBillLedger;
                    break;

                //24-09-2020 AGENT
                case eReportType.Agent_CategoryWise_Sale:
                case eReportType.Agent_CategoryWise_Puchase:
                case eReportType.Agent_CategoryWise_Return://19-20-21
                    // All three category reports take the party category from the bill row.
                    returnValue = dto.vPartyCategory;
                    break;
                case eReportType.Agent_AgentWise_Puchase://32
                case eReportType.Agent_AgentWise_Sale://31
                    returnValue = billItemDto.vAgentName;
                    break;
                case eReportType.Agent_AreaWise_Sale:
                case eReportType.Agent_AreaWise_Purchase:
                case eReportType.Agent_AreaWise_SaleReturn://22-23-24
                    // All three area reports take the party group from the bill row.
                    returnValue = dto.vPartyGroup;
                    break;


                case eReportType.SaleWise_ContraLedger_LedgerGroupWise:
                case eReportType.SaleWise_ContraLedger_PartyWise:
                case eReportType.PurchaseWise_ContraLedger_LedgerGroupWise:
                case eReportType.PurchaseWise_ContraLedger_PartyWise://26-27-28-29
                    // All four contra-ledger reports take the party ledger unchanged, without the
                    // cash rule.
                    returnValue = dto.vPartyLedger;
                    break;

                case eReportType.Register_Sale_ItemListWise:
                case eReportType.Register_Purchase_ItemListWise://11-12
                    returnValue = billItemDto.vItemFullName;
                    break;

                case eReportType.Register_Sale_PartyGroupWise:
                case eReportType.Register_Purchase_PartyGroupWise://14-15
                    returnValue = billItemDto.vPGroupName;
                    break;
                case eReportType.Register_Sale_ItemGroupWise:
                case eReportType.Register_Purchase_ItemGroupWise://17-18
                    returnValue = billItemDto.vSGroupName;
                    break;
                case eReportType.Register_Purchase_PartyListWise://13
                    // Takes the same value as the party-group registers.
                    returnValue = billItemDto.vPGroupName;break;
                    #endregion

            }

            return returnValue;
        }
        /// <summary>
        /// Second grouping label. It is empty for any report type not listed, including all the
        /// day-register summary types, so those rows differ only by Group1 within a date.
        /// </summary>
        protected string GetGroup2DetailsValue(BillDTO dto, BillItemDTO billItemDto)
        {
            string returnValue = "";
            switch (_eReportType)
            {
                #region Invoice Page 4/62

                //ADDITIONAL LIST
                case eReportType.Agent_AgentWise_Puchase://32
                    // For the purchase agent report, Group1 is the agent name and Group2 is the
                    // party ledger.
                    returnValue = dto.vPartyLedger;
                    break;
                case eReportType.Agent_AgentWise_Sale://31
                    // For the sale agent report, Group2 is the item name under the agent name in
                    // Group1.
                    returnValue = billItemDto.vItemFullName;
                    break;
                case eReportType.Agent_CategoryWise_Puchase://21
                    returnValue = billItemDto.vSGroupName;
                    break;
                case eReportType.Agent_CategoryWise_Sale://20
                    returnValue = billItemDto.vPGroupName;
                    break;

                case eReportType.Agent_AreaWise_SaleReturn://24
                    returnValue = billItemDto.vSGroupName;
                    break;
                case eReportType.Agent_AreaWise_Purchase://23
                    returnValue = billItemDto.vPGroupName;
                    break;
                case eReportType.PurchaseWise_ContraLedger_PartyWise://29
                    returnValue = billItemDto.vAgentName;
                    break;
                case eReportType.PurchaseWise_ContraLedger_LedgerGroupWise://28
                    returnValue = billItemDto.vSGroupName;
                    break;
                case eReportType.SaleWise_ContraLedger_PartyWise://27
                    returnValue = billItemDto.vPGroupName;
                    break;
                case eReportType.SaleWise_ContraLedger_LedgerGroupWise://26
                    returnValue = billItemDto.vItemFullName;
                    break;

                case eReportType.Register_Purchase_ItemListWise://12
                    returnValue = billItemDto.vAgentName;
                    break;
                case eReportType.Register_Sale_ItemListWise://11
                    returnValue = dto.vPartyLedger;
                    break;
                case eReportType.Register_Purchase_PartyGroupWise://15
                    returnValue = dto.vPartyCategory;
                    break;
                case eReportType.Register_Sale_PartyGroupWise://14
                    returnValue = dto.vPartyGroup;
                    break;
                case eReportType.Register_Purchase_ItemGroupWise://18
                    returnValue = dto.vPartyCategory;
                    break;
                case eReportType.Register_Sale_ItemGroupWise://17
                    returnValue = dto.vPartyGroup;
                    break;
                case eReportType.Register_Purchase_PartyListWise://13
                    // Same value as this report's Group1, so both levels carry one label.
                    returnValue = billItemDto.vPGroupName;
                    break;
                    #endregion
            }

            return returnValue;
        }

        #endregion

        #region Field Multipliyer Handling
        /// <summary>
        /// Every field set here returns -1 whatever the input, so each amount it scales changes
        /// sign. RateMultipliyer is not set and keeps the constructor's factor of 1, because the
        /// initializer runs after the constructor.
        /// </summary>
        private FieldMultipliyers createInverseMultipliyer()
        {
            return new FieldMultipliyers
            {
                WelmerioMultipliyer = (a) => -1,
                DiscountMultipliyer = (a) => -1,
                TaxableMultipliyer = (a) => -1,
                TaxMultipliyer = (a) => -1,
                TermMultipliyer = (a) => a < 1 ? -1 : -1,
                NetMultipliyer = (a) => -1,

                Itm_WelmerioMultipliyer = (a) => -1,
                Itm_DiscountMultipliyer = (a) => -1,
                Itm_TaxableMultipliyer = (a) => -1,
                Itm_TaxMultipliyer = (a) => -1,
                Itm_NetMultipliyer = (a) => -1,

                CalculatedNetMultipliyer = (a) => -1,
                CalculatedTermMultipliyer = (a) => -1,

                QtyMultipliyer = (a) => -1,
            };
        }

        /// <summary>
        /// Holds one Func per amount field. Each takes the amount and returns the factor it is
        /// multiplied by, which lets a factor depend on the value itself.
        /// </summary>
        protected class FieldMultipliyers
        {
            public Func<double, double> WelmerioMultipliyer;
            public Func<double, double> DiscountMultipliyer;
            public Func<double, double> TaxableMultipliyer;
            public Func<double, double> TaxMultipliyer;
            public Func<double, double> TermMultipliyer;
            public Func<double, double> NetMultipliyer;

            public Func<double, double> Itm_WelmerioMultipliyer;
            public Func<double, double> Itm_DiscountMultipliyer;
            public Func<double, double> Itm_TaxableMultipliyer;
            public Func<double, double> Itm_TaxMultipliyer;
            public Func<double, double> Itm_NetMultipliyer;

            #region calc
            public Func<double, double> CalculatedNetMultipliyer;
            public Func<double, double> CalculatedTermMultipliyer;
            #endregion

            public Func<double, double> QtyMultipliyer;
            public Func<double, double> RateMultipliyer;


            /// <summary>
            /// Every factor starts at 1, so a plain instance leaves all amounts unchanged. Callers
            /// override single fields through an object initializer.
            /// </summary>
            public FieldMultipliyers()
            {
                WelmerioMultipliyer = a => 1;
                DiscountMultipliyer = a => 1;
                TaxableMultipliyer = a => 1;
                TaxMultipliyer = a => 1;
                TermMultipliyer = a => 1;
                NetMultipliyer = a => 1;

                Itm_WelmerioMultipliyer = a => 1;
                Itm_DiscountMultipliyer = a => 1;
                Itm_TaxableMultipliyer = a => 1;
                Itm_TaxMultipliyer = a => 1;
                Itm_NetMultipliyer = a => 1;

                CalculatedNetMultipliyer = a => 1;
                CalculatedTermMultipliyer = a => 1;
                QtyMultipliyer = a => 1;
                RateMultipliyer = a => 1;
            }

            /// <summary>
            /// Each getter invokes the matching Func with the given value and returns the factor;
            /// it does not multiply the value.
            /// </summary>
            public double GetWelmerioMultipliyer(double mul) { return WelmerioMultipliyer(mul); }
            public double GetDiscountMultipliyer(double mul) { return DiscountMultipliyer(mul); }
            public double GetTaxableMultipliyer(double mul) { return TaxableMultipliyer(mul); }
            public double GetTaxMultipliyer(double mul) { return TaxMultipliyer(mul); }
            public double GetTermMultipliyer(double mul) { return TermMultipliyer(mul); }
            public double GetNetMultipliyer(double mul) { return NetMultipliyer(mul); }
            public double GetITM_WelmerioMultipliyer(double mul) { return Itm_WelmerioMultipliyer(mul); }
            public double GeITM_tDiscountMultipliyer(double mul) { return Itm_DiscountMultipliyer(mul); }
            public double GetITM_TaxableMultipliyer(double mul) { return Itm_TaxableMultipliyer(mul); }
            public double GetITM_TaxMultipliyer(double mul) { return Itm_TaxMultipliyer(mul); }
            public double GetITM_NetMultipliyer(double mul) { return Itm_NetMultipliyer(mul); }

            #region calc
            public double GetCalculatedNetMultipliyer(double mul) { return CalculatedNetMultipliyer(mul); }
            public double GetCalculatedTermMultipliyer(double mul) { return CalculatedTermMultipliyer(mul); }
            #endregion

            public double GetQtyMultipliyer(double mul) { return QtyMultipliyer(mul); }
        } 
        #endregion
    }
}
