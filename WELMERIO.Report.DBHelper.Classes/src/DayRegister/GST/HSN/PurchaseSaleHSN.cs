/*
 * Produces an HSN-wise comparison, setting purchase figures beside sale figures on one row per HSN
 * code. Purchase and sale item rows are first summed per HSN code into two separate sets that fill
 * different columns of the DTO. These sets are then merged and regrouped by HSN code so both sides
 * land on one row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.HSN
{

    public class PurchaseSaleHSN
    {
        /// <summary>
        /// Source of the purchase item rows, summed into Qty, Taxable and the other unsuffixed
        /// columns.
        /// </summary>
        GSTRegisterBase _purchasebill;
        /// <summary>
        /// Source of the sale item rows, summed into the columns ending in 2.
        /// </summary>
        GSTRegisterBase _salebill;

        private readonly WELMERIO.Shared.SQLClient.DBH _dbh;
        public PurchaseSaleHSN(GSTRegisterBase purchasebill, GSTRegisterBase salebill, WELMERIO.Shared.SQLClient.DBH dbh)
        {
            _purchasebill = purchasebill;
            _salebill = salebill;
            _dbh = dbh;
        }

        public IEnumerable<CrystalRegisterBillWithGSTDTO> Summary()
        {
            var purchasedata = _purchasebill.GetGSTBillRegisteredDataWithItemDetails(_dbh);
            var saledata = _salebill.GetGSTBillRegisteredDataWithItemDetails(_dbh);
            // TOTAL is taxable value plus the four tax amounts, so taxable 1000, CGST 90 and SGST
            // 90 give 1180; the sale columns stay at their defaults here.
            var purchase = purchasedata.GroupBy(it => new
            {
                it.vHSNCode,
            }).Select(it=>new CrystalRegisterBillWithGSTDTO 
            {
                 Group1 = it.Key.vHSNCode,
                 BillType = "PB",
                 Qty = it.Sum(ac=>ac.dQty),
                 Taxable = it.Sum(ac=>ac.dTaxableValue),
                 CGST = it.Sum(ac=>ac.dCGSTAmount),
                 SGST = it.Sum(ac=>ac.dSGSTAmount),
                 IGST = it.Sum(ac=>ac.dIGSTAmount),
                 CESS = it.Sum(ac=>ac.dCessAmount),
                 TOTAL = it.Sum(ac=>ac.dTaxableValue) + it.Sum(ac => ac.dCGSTAmount) + it.Sum(ac => ac.dSGSTAmount) + it.Sum(ac => ac.dIGSTAmount) + it.Sum(ac => ac.dCessAmount)
            });
            var sales = saledata.GroupBy(it => new
            {
                it.vHSNCode,
            }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                Group1 = it.Key.vHSNCode,
                BillType = "SB",
                Qty2 = it.Sum(ac => ac.dQty),
                Taxable2 = it.Sum(ac => ac.dTaxableValue),
                CGST2 = it.Sum(ac => ac.dCGSTAmount),
                SGST2 = it.Sum(ac => ac.dSGSTAmount),
                IGST2 = it.Sum(ac => ac.dIGSTAmount),
                CESS2 = it.Sum(ac => ac.dCessAmount),
                TOTAL2 = it.Sum(ac => ac.dTaxableValue) + it.Sum(ac => ac.dCGSTAmount) + it.Sum(ac => ac.dSGSTAmount) + it.Sum(ac => ac.dIGSTAmount) + it.Sum(ac => ac.dCessAmount)
            });

            // Regrouping by HSN code sums every column over both sides. Purchase rows leave the
            // sale columns at their defaults and sale rows do the reverse, so an HSN code bought
            // for 1000 and sold for 600 gives Taxable 1000 and Taxable2 600. A code on only one
            // side shows zero on the other, and DocDate is the day the report runs.
            var final = from p in purchase.Union(sales) group p by new {p.Group1} into its select new CrystalRegisterBillWithGSTDTO
            {
                Group1 =its.Key.Group1,
                BillType = "",
                DocDate = DateTime.Today,
                Qty = its.Sum(ac => ac.Qty),
                Taxable = its.Sum(ac => ac.Taxable),
                CGST = its.Sum(ac => ac.CGST),
                SGST = its.Sum(ac => ac.SGST),
                IGST = its.Sum(ac => ac.IGST),
                CESS = its.Sum(ac => ac.CESS),
                TOTAL = its.Sum(ac => ac.Taxable) + its.Sum(ac => ac.CGST) + its.Sum(ac => ac.SGST) + its.Sum(ac => ac.IGST) + its.Sum(ac => ac.CESS),

                Qty2 = its.Sum(ac => ac.Qty2),
                Taxable2 = its.Sum(ac => ac.Taxable2),
                CGST2 = its.Sum(ac => ac.CGST2),
                SGST2 = its.Sum(ac => ac.SGST2),
                IGST2 = its.Sum(ac => ac.IGST2),
                CESS2 = its.Sum(ac => ac.CESS2),
                TOTAL2 = its.Sum(ac => ac.Taxable2) + its.Sum(ac => ac.CGST2) + its.Sum(ac => ac.SGST2) + its.Sum(ac => ac.IGST2) + its.Sum(ac => ac.CESS2)
            };

            // With no rows on either side, a list holding one default DTO is returned instead of
            // an empty sequence.
            if (final != null && final.Count() < 1)
            { return new List<CrystalRegisterBillWithGSTDTO>() { new CrystalRegisterBillWithGSTDTO() }; }
            else
            { return final; }

        }
    }
}
