/*
 * Produces tax annexure lists of parties from purchase and sale bill data. Four SQL sources, for
 * purchases, sales and their returns, share the date and party settings that the setter methods
 * push into them, so the setters must be called before a report method. Each report method reads
 * the bills and, when returns are included, negates and merges the matching return bills. It then
 * totals the bills per party and filters on the amount limit and, for sales, on whether the party
 * has a TIN. The results are lazy LINQ queries, so filtering happens when the caller enumerates
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.TaxReport
{
    /// <summary>
    /// Holds one source per bill kind and the settings shared by the report methods. It keeps no
    /// results between calls, so each report method reads its sources again.
    /// </summary>
    public class TaxAnnexureReport
    {
        private DBH _dbh;
        /// <summary>
        /// Amount threshold for the over-limit and under-limit lists; stays at 50000 unless
        /// SetAmountCondition replaces it.
        /// </summary>
        private double _billLimit = 50000;
        /// <summary>
        /// The constructor argument replaces this default.
        /// </summary>
        private bool _withReturnBill = true;

        private PurchaseTaxAnnexureSQL _taxPurchaseAnnexureData = new PurchaseTaxAnnexureSQL();
        private SaleTaxAnnexureSQL _taxSaleAnnexureData = new SaleTaxAnnexureSQL();
        private PurchaseReturnTaxAnnexureSQL _taxPurchaseReturnAnnexureData = new PurchaseReturnTaxAnnexureSQL();
        private SaleReturnTaxAnnexureSQL _taxSaleReturnAnnexureData = new SaleReturnTaxAnnexureSQL();
        
        public TaxAnnexureReport(DBH dbh, bool includeReturn)
        {
            _dbh = dbh;
            _withReturnBill = includeReturn;
        }

        /// <summary>
        /// Sets the same range on all four sources, passing each bound on unchanged, null included.
        /// </summary>
        public void SetDateCondition(DateTime? from, DateTime? upto)
        {
            this._taxPurchaseAnnexureData.From = from;
            this._taxPurchaseAnnexureData.Upto = upto;

            this._taxSaleAnnexureData.From = from;
            this._taxSaleAnnexureData.Upto = upto;

            this._taxPurchaseReturnAnnexureData.From = from;
            this._taxSaleReturnAnnexureData.From = from;

            this._taxPurchaseReturnAnnexureData.Upto = upto;
            this._taxSaleReturnAnnexureData.Upto = upto;
        }

        /// <summary>
        /// The value is read when the returned queries are enumerated, not when a report method is
        /// called, so changing it in between changes the result.
        /// </summary>
        public void SetAmountCondition(double amount)
        {
            this._billLimit = amount;
        }

        /// <summary>
        /// Applies to all four sources alike, so purchase and sale lists follow the same party
        /// rule.
        /// </summary>
        public void SetPartyCondition(bool includeCashBankParty)
        {
            this._taxPurchaseAnnexureData.IncludeCashBankParty = includeCashBankParty;
            this._taxSaleAnnexureData.IncludeCashBankParty = includeCashBankParty;
            this._taxPurchaseReturnAnnexureData.IncludeCashBankParty = includeCashBankParty;
            this._taxSaleReturnAnnexureData.IncludeCashBankParty = includeCashBankParty;
        }

        /// <summary>
        /// Lists purchase parties whose total is at or above the limit; registration is not tested
        /// here. With limit 50000 and each row counting one bill, bills of 30000 and 25000 plus a
        /// return of 4000 give 30000 + 25000 - 4000 = 51000, so the party is listed with BillCount
        /// 2 - 1 = 1.
        /// </summary>
        public IEnumerable<CrystalTaxAnnexureDTO> PurchasesOverLimitOrToUnregDealers()
        {
            IEnumerable<TaxAnnexureDTO> purchaseAnnexureData = this._taxPurchaseAnnexureData.GetBillRegisterItemsData(_dbh);
            IEnumerable<CrystalTaxAnnexureDTO> rList = null;

            if (this._withReturnBill)
            {
                IEnumerable<TaxAnnexureDTO> returnBill = this._taxPurchaseReturnAnnexureData.GetBillRegisterItemsData(_dbh);
                // Must run before the union so that the return rows are already negative when the
                // totals are taken.
                ReturnBillAdjustment(returnBill);
                // TaxAnnexureDTO keeps object equality, so Union drops only the very same
                // instances, and two bills with equal values both count.
                purchaseAnnexureData = purchaseAnnexureData.Union<TaxAnnexureDTO>(returnBill);
            }

            // Groups by an anonymous key of six party fields compared by value, so parties that
            // differ in any of them, even by spacing, are totalled apart.
            rList = from it in purchaseAnnexureData.GroupBy(it => new
            {
                it.vContactName,
                it.vAddress,
                it.vCity,
                it.vEmail,
                it.vPhone,
                it.vTIN
            })
                    select new CrystalTaxAnnexureDTO()
                    {
                        Party = it.Key.vContactName,
                        Address = it.Key.vAddress.Trim() + it.Key.vCity + it.Key.vEmail.Trim() + it.Key.vPhone.Trim(),
                        RegCertificate = it.Key.vTIN,
                        TotalAmount = it.Sum(ac => ac.dNetBalance),
                        MajorGroup = "",
                        BillCount = it.Sum(ac => ac.iBillCount),
                        TotalTax = it.Sum(ac => ac.dTaxTotal)
                    };

            // Lazy filter: it runs, and reads _billLimit, only when the caller enumerates the
            // result.
            rList = rList.Where(ac => ac.TotalAmount >= _billLimit);

            if (rList == null)
            {
                return new List<CrystalTaxAnnexureDTO>() { new CrystalTaxAnnexureDTO() };
            }

            return rList;
        }

        /// <summary>
        /// Works like the over-limit purchase list but keeps totals at or below the limit, so a
        /// total exactly equal to the limit appears in both lists.
        /// </summary>
        public IEnumerable<CrystalTaxAnnexureDTO> PurchasesUnderLimitOrToUnregDealers()
        {
            IEnumerable<TaxAnnexureDTO> purchaseAnnexureData = this._taxPurchaseAnnexureData.GetBillRegisterItemsData(_dbh);


            if (this._withReturnBill)
            {
                IEnumerable<TaxAnnexureDTO> returnBill = this._taxPurchaseReturnAnnexureData.GetBillRegisterItemsData(_dbh);
                ReturnBillAdjustment(returnBill);
                purchaseAnnexureData = purchaseAnnexureData.Union<TaxAnnexureDTO>(returnBill);
            }

            IEnumerable<CrystalTaxAnnexureDTO> rList = null;

            rList = from it in purchaseAnnexureData.GroupBy(it => new
            {
                it.vContactName,
                it.vAddress,
                it.vCity,
                it.vEmail,
                it.vPhone,
                it.vTIN
            })
                    select new CrystalTaxAnnexureDTO()
                    {
                        Party = it.Key.vContactName,
                        Address = it.Key.vAddress.Trim() + it.Key.vCity + it.Key.vEmail.Trim() + it.Key.vPhone.Trim(),
                        RegCertificate = it.Key.vTIN,
                        TotalAmount = it.Sum(ac => ac.dNetBalance),
                        MajorGroup = "",
                        BillCount = it.Sum(ac => ac.iBillCount),
                        TotalTax = it.Sum(ac => ac.dTaxTotal)
                    };

            // A party whose returns exceed its purchases has a negative total and lands in this
            // list.
            rList = rList.Where(ac => ac.TotalAmount <= _billLimit);

            if (rList == null)
            {
                return new List<CrystalTaxAnnexureDTO>() {new CrystalTaxAnnexureDTO()};
            }

            return rList;
        }

        /// <summary>
        /// Sale parties with a non-empty TIN and a total at or above the limit.
        /// </summary>
        public IEnumerable<CrystalTaxAnnexureDTO> SaleOverLimitAndToRegDealers()
        {
            IEnumerable<TaxAnnexureDTO> saleAnnexureData = this._taxSaleAnnexureData.GetBillRegisterItemsData(_dbh);


            if (this._withReturnBill)
            {
                IEnumerable<TaxAnnexureDTO> returnBill = this._taxSaleReturnAnnexureData.GetBillRegisterItemsData(_dbh);
                ReturnBillAdjustment(returnBill);
                saleAnnexureData = saleAnnexureData.Union<TaxAnnexureDTO>(returnBill);
            }

            IEnumerable<CrystalTaxAnnexureDTO> rList = null;

            rList = from it in saleAnnexureData.GroupBy(it => new
            {
                it.vContactName,
                it.vAddress,
                it.vCity,
                it.vEmail,
                it.vPhone,
                it.vTIN
            })
                    select new CrystalTaxAnnexureDTO()
                    {
                        Party = it.Key.vContactName,
                        Address = it.Key.vAddress.Trim() + it.Key.vCity + it.Key.vEmail.Trim() + it.Key.vPhone.Trim(),
                        RegCertificate = it.Key.vTIN,
                        TotalAmount = it.Sum(ac => ac.dNetBalance),
                        MajorGroup = "",
                        BillCount = it.Sum(ac => ac.iBillCount),
                        TotalTax = it.Sum(ac => ac.dTaxTotal)
                    };

            // Registration is judged only by an empty vTIN, so a TIN made only of spaces counts as
            // registered because it is not trimmed.
            rList = rList.Where(ac => ac.RegCertificate != "" && ac.TotalAmount >= _billLimit);

            if (rList == null)
            {
                return new List<CrystalTaxAnnexureDTO>() { new CrystalTaxAnnexureDTO() };
            }

            return rList;
        }

        /// <summary>
        /// Sale parties with a non-empty TIN and a total at or below the limit.
        /// </summary>
        public IEnumerable<CrystalTaxAnnexureDTO> SaleUnderLimitAndToRegDealers()
        {
            IEnumerable<TaxAnnexureDTO> saleAnnexureData = this._taxSaleAnnexureData.GetBillRegisterItemsData(_dbh);

            if (this._withReturnBill)
            {
                IEnumerable<TaxAnnexureDTO> returnBill = this._taxSaleReturnAnnexureData.GetBillRegisterItemsData(_dbh);
                ReturnBillAdjustment(returnBill);
                saleAnnexureData = saleAnnexureData.Union<TaxAnnexureDTO>(returnBill);
            }

            IEnumerable<CrystalTaxAnnexureDTO> rList = null;

            rList = from it in saleAnnexureData.GroupBy(it => new
            {
                it.vContactName,
                it.vAddress,
                it.vCity,
                it.vEmail,
                it.vPhone,
                it.vTIN
            })
                    select new CrystalTaxAnnexureDTO()
                    {
                        Party = it.Key.vContactName,
                        Address = it.Key.vAddress.Trim() + it.Key.vCity + it.Key.vEmail.Trim() + it.Key.vPhone.Trim(),
                        RegCertificate = it.Key.vTIN,
                        TotalAmount = it.Sum(ac => ac.dNetBalance),
                        MajorGroup = "",
                        BillCount = it.Sum(ac => ac.iBillCount),
                        TotalTax = it.Sum(ac => ac.dTaxTotal)
                    };

            rList = rList.Where(ac => ac.RegCertificate != "" && ac.TotalAmount <= _billLimit);

            if (rList == null)
            {
                return new List<CrystalTaxAnnexureDTO>() { new CrystalTaxAnnexureDTO() };
            }

            return rList;
        }

        /// <summary>
        /// Sale parties with an empty vTIN and a total at or above the limit.
        /// </summary>
        public IEnumerable<CrystalTaxAnnexureDTO> SaleOverLimitAndToUnRegDealers()
        {
            IEnumerable<TaxAnnexureDTO> saleAnnexureData = this._taxSaleAnnexureData.GetBillRegisterItemsData(_dbh);


            if (this._withReturnBill)
            {
                IEnumerable<TaxAnnexureDTO> returnBill = this._taxSaleReturnAnnexureData.GetBillRegisterItemsData(_dbh);
                ReturnBillAdjustment(returnBill);
                saleAnnexureData = saleAnnexureData.Union<TaxAnnexureDTO>(returnBill);
            }

            IEnumerable<CrystalTaxAnnexureDTO> rList = null;

            rList = from it in saleAnnexureData.GroupBy(it => new
            {
                it.vContactName,
                it.vAddress,
                it.vCity,
                it.vEmail,
                it.vPhone,
                it.vTIN
            })
                    select new CrystalTaxAnnexureDTO()
                    {
                        Party = it.Key.vContactName,
                        Address = it.Key.vAddress.Trim() + it.Key.vCity + it.Key.vEmail.Trim() + it.Key.vPhone.Trim(),
                        RegCertificate = it.Key.vTIN,
                        TotalAmount = it.Sum(ac => ac.dNetBalance),
                        MajorGroup = "",
                        BillCount = it.Sum(ac => ac.iBillCount),
                        TotalTax = it.Sum(ac => ac.dTaxTotal)
                    };

            // With limit 50000, an unregistered party with sales of 60000 and a return of 15000
            // totals 45000 and fails this test, so it appears in the under-limit unregistered list
            // instead.
            rList = rList.Where(ac => ac.RegCertificate == "" && ac.TotalAmount >= _billLimit);

            if (rList == null)
            {
                return new List<CrystalTaxAnnexureDTO>() { new CrystalTaxAnnexureDTO() };
            }

            return rList;
        }

        /// <summary>
        /// Sale parties with an empty vTIN and a total at or below the limit; totals exactly at the
        /// limit also appear in the over-limit unregistered list.
        /// </summary>
        public IEnumerable<CrystalTaxAnnexureDTO> SaleUnderLimitAndToUnRegDealers()
        {
            IEnumerable<TaxAnnexureDTO> saleAnnexureData = this._taxSaleAnnexureData.GetBillRegisterItemsData(_dbh);


            if (this._withReturnBill)
            {
                IEnumerable<TaxAnnexureDTO> returnBill = this._taxSaleReturnAnnexureData.GetBillRegisterItemsData(_dbh);
                ReturnBillAdjustment(returnBill);
                saleAnnexureData = saleAnnexureData.Union<TaxAnnexureDTO>(returnBill);
            }

            IEnumerable<CrystalTaxAnnexureDTO> rList = null;

            rList = from it in saleAnnexureData.GroupBy(it => new
            {
                it.vContactName,
                it.vAddress,
                it.vCity,
                it.vEmail,
                it.vPhone,
                it.vTIN
            })
                    select new CrystalTaxAnnexureDTO()
                    {
                        Party = it.Key.vContactName,
                        Address = it.Key.vAddress.Trim() + it.Key.vCity + it.Key.vEmail.Trim() + it.Key.vPhone.Trim(),
                        RegCertificate = it.Key.vTIN,
                        TotalAmount = it.Sum(ac => ac.dNetBalance),
                        MajorGroup = "",
                        BillCount = it.Sum(ac => ac.iBillCount),
                        TotalTax = it.Sum(ac => ac.dTaxTotal)
                    };

            rList = rList.Where(ac => ac.RegCertificate == "" && ac.TotalAmount <= _billLimit);

            if (rList == null)
            {
                return new List<CrystalTaxAnnexureDTO>() { new CrystalTaxAnnexureDTO() };
            }

            return rList;
        }




        /// <param name="returnBill">Overwrites data into sender</param>
        private void ReturnBillAdjustment(IEnumerable<TaxAnnexureDTO> returnBill)
        {
            // Turns each positive amount and bill count negative and leaves zero or negative
            // values as they are. For example, dNetBalance 1200 becomes -1200 while -300 stays
            // -300. Each row is then marked with BillType "R", and the change is made on the
            // objects passed in.
            foreach (var it in returnBill)
            {
                it.dDiscountTotal = it.dDiscountTotal > 0 ? it.dDiscountTotal * -1 : it.dDiscountTotal;
                it.dNetBalance = it.dNetBalance > 0 ? it.dNetBalance * -1 : it.dNetBalance;
                it.dTaxTotal = it.dTaxTotal > 0 ? it.dTaxTotal * -1 : it.dTaxTotal;
                it.dTotalProductValue = it.dTotalProductValue > 0 ? it.dTotalProductValue * -1 : it.dTotalProductValue;
                it.iBillCount = it.iBillCount > 0 ? it.iBillCount * -1 : it.iBillCount;
                it.BillType = "R";
            }


        }
    }

    /// <summary>
    /// Bill data row used by the report methods; ReturnBillAdjustment changes its amounts in place.
    /// </summary>
    internal class TaxAnnexureDTO
    {
        public string vLedgerName { get; set; }
        public string vContactName { get; set; }
        public string vAddress { get; set; }
        public string vCity { get; set; }
        public string vPhone { get; set; }
        public string vEmail { get; set; }
        public string vProvinceName { get; set; }
        public string vTIN { get; set; }
        public string vCST { get; set; }
        public string vPAN { get; set; }
        public double dTotalProductValue { get; set; }
        public double dDiscountTotal { get; set; }
        public double dTaxTotal { get; set; }
        public double dNetBalance { get; set; }
        public string vFormType { get; set; }
        public string BillType { get; set; }
        public int iBillCount { get; set; }

        /// <summary>
        /// Strings start empty rather than null, so the Trim calls and the empty-vTIN test work for
        /// fields left unset; numbers start at zero.
        /// </summary>
        public TaxAnnexureDTO()
        {
            this.vLedgerName = "";
            this.vContactName = "";
            this.vAddress = "";
            this.vCity = "";
            this.vPhone = "";
            this.vEmail = "";
            this.vProvinceName = "";
            this.vTIN = "";
            this.vCST = "";
            this.vPAN = "";
            BillType = "";
        }
    }
}
