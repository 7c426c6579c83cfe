/*
 * Four report-summary overrides that turn bill item rows into CrystalRegisterBillDTO rows, one for
 * each party and item, each at a different grain. Each one casts the generic input to
 * IEnumerable<BillItemDTO>, groups it and projects summed, scaled totals. Every amount is scaled
 * by a multiplier that mulobj returns for that amount's sum. The inherited IsReportInSecUnit flag
 * picks the secondary or primary unit for both the quantity and the unit name. Each method returns
 * a deferred LINQ query, so nothing is grouped until the caller enumerates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.Dapper;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Party
{
	/// <summary>
	/// In every summary, Rate is the scaled welmerio divided by the summed dMainQty, not by the shown
	/// Qty. A group with zero dMainQty gets a Rate of 0 instead of a division by zero. For example,
	/// a welmerio of 500 with multiplier 1 over a dMainQty of 20 gives a Rate of 25. Each multiplier
	/// is chosen from the group's own summed value. Term is the discount total plus the tax total,
	/// scaled by the term multiplier.
	/// </summary>
	public class PartyProduct_Register : DayRegisterHandlerBase
	{

		/// <summary>
		/// Forwards every argument unchanged to the base handler and passes a fixed true as its
		/// fifth argument.
		/// </summary>
		public PartyProduct_Register(eMainReportType eMReportType, eReportType reportType
			, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
			: base(eMReportType, reportType, bill, returnBill, true, dbh)
		{

		}

		// [customised override] adds up party and calculates average qty rate
		protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
		{
			// The as cast yields null for any input that is not a BillItemDTO sequence, and
			// GroupBy then throws ArgumentNullException, so callers must pass bill item sequences.
			var d = dailyDto as IEnumerable<BillItemDTO>;
			// Grouping on Day, Month and Year rather than the full DateTime drops the time of day,
			// so lines at 09:00 and 17:00 on one day fall into one row. Both unit names are part
			// of the key, so the same item for the same party on one day splits into separate rows
			// when its unit pairs differ.
			var q = d.GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyLedger, it.vItemFullName, it.vSUnitName, it.vPUnitName })
				.Select(it => new CrystalRegisterBillDTO()
				{
					DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
					Group1 = it.Key.vPartyLedger,
					Group2 = it.Key.vItemFullName,
					BillType = billtype,
					Qty = this.IsReportInSecUnit ? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))
							: it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
					UnitName = this.IsReportInSecUnit ? it.Key.vSUnitName : it.Key.vPUnitName,
					Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty)),
					Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
					Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
					Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
					Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
					Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer((it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal))),
					Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
				});

			// The query is lazy: it reads the sums, mulobj and IsReportInSecUnit each time it is
			// enumerated, not when it is returned.
			return q;
		}

		// [customised override] adds up party and calculates average qty rate
		protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
		{
			// As in the daily summary, a non-BillItemDTO input becomes null here and makes GroupBy
			// throw.
			var billDTO = dtoObject as IEnumerable<BillItemDTO>;
			// Day is left out of the key, so bills on the 3rd and the 28th of one month for the
			// same party, item and units merge into a single row dated the 1st of that month.
			var q = billDTO.GroupBy(it => new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vItemFullName, it.vPartyLedger,it.vPUnitName , it.vSUnitName })
				.Select(it => new CrystalRegisterBillDTO()
				{
					DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
					Group1 = it.Key.vPartyLedger,
					Group2 = it.Key.vItemFullName,
					BillType = billtype,
					Qty = this.IsReportInSecUnit ? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))
							: it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
					UnitName = this.IsReportInSecUnit ? it.Key.vSUnitName : it.Key.vPUnitName,
					Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : 
								((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty)),
					Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
					Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
					Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
					Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
					Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer((it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal))),
					Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
				});
			// The rows are unsorted; they appear in the order in which each group's key is first
			// met in the input.
			return q;
		}

		// [customised override]
		protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
		{
			// This method needs a BillItemDTO sequence in the same way as the other three.
			var d = dailyDto as IEnumerable<BillItemDTO>;
			// The key holds the same fields as the daily summary in a different order, so it
			// yields the same groups; the field order does not change the output.
			var q = d.GroupBy(it => new { it.vPartyLedger, it.vItemFullName, it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPUnitName, it.vSUnitName })
				.Select(it => new CrystalRegisterBillDTO()
				{
					DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
					Group1 = it.Key.vPartyLedger,
					Group2 = it.Key.vItemFullName,
					BillType = billtype,
					Qty = this.IsReportInSecUnit ? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))
							: it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
					UnitName = this.IsReportInSecUnit ? it.Key.vSUnitName : it.Key.vPUnitName,
					Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : 
						((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty)),
					Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
					Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
					Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
					Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
					Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer((it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal))),
					Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
				});

			// As with the other summaries, the query is deferred, and rows follow the order in
			// which keys first appear.
			return q;
		}


		// [customised override]
		protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
		{
			// This method also needs a BillItemDTO sequence.
			var d = billDTO as IEnumerable<BillItemDTO>;
			// Adding iShowID to the key gives every document its own row for each party, item and
			// day, and DOC carries that id onward for the later sort.
			var q = d.GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vItemFullName, it.vPartyLedger, it.iShowID, it.vSUnitName, it.vPUnitName })
				.Select(it => new CrystalRegisterBillDTO()
				{
					DOC = it.Key.iShowID,
					DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
					Group1 = it.Key.vPartyLedger,
					Group2 = it.Key.vItemFullName,
					BillType = billtype,
					Qty = this.IsReportInSecUnit ? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))
							: it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
					UnitName = this.IsReportInSecUnit ? it.Key.vSUnitName : it.Key.vPUnitName,
					Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : 
						((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty)),
					Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
					Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
					Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
					Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
					Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer((it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal))),
					Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
				})
				.OrderBy(it=>it.Group1,new CrystalRegisterBillDTOGroupSorter())
				.ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
			// This is the only one of the four queries that is sorted: by party through
			// CrystalRegisterBillDTOGroupSorter, then by document through
			// CrystalRegisterBillDTO_DOCSorter. Rows whose party and document compare equal keep
			// their input order, because OrderBy is stable.
			return q;
		}


	}
}
