/*
 * Builds register report rows from bill item rows, grouped by party group and by vSGroupName, at
 * three levels: one row per day, one per month, and one per document within a day. Each override
 * casts its input to a sequence of BillItemDTO and groups it with LINQ. It then fills one
 * CrystalRegisterBillDTO per group, whose amounts are group sums each scaled by a factor from the
 * FieldMultipliyers argument. IsReportInSecUnit from the base class picks which unit quantity
 * feeds Qty. The sums run only when the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
namespace WELMERIO.Report.DBHelper.Classes.DayRegister.PartyGroup
{
	public class PartyGroupProductCategory_Register
		: DayRegisterHandlerBase
	{
		/// <summary>
		/// Forwards every argument to DayRegisterHandlerBase together with a fixed true flag; the
		/// class keeps no state of its own.
		/// </summary>
		public PartyGroupProductCategory_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
			: base(eMReportType, reportType, bill, returnBill, true, dbh)
		{
		}

		/// <summary>
		/// Day-level summary: the key holds the calendar date and both group names, so all items of
		/// one party group and sub-group on one date merge into one row. If the input is not a
		/// BillItemDTO sequence, the as cast gives null and GroupBy throws ArgumentNullException.
		/// </summary>
		protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
		{
			return  (dailyDto as IEnumerable<BillItemDTO>)
				.GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyGroup, it.vSGroupName })
				.Select(it => {
					// DocDate is rebuilt from the key's date parts, so any time of day in
					// dteBillDocDate is dropped.
					CrystalRegisterBillDTO crystalDTO = new CrystalRegisterBillDTO()
						{
							DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
							Group1 = it.Key.vPartyGroup,
							Group2 = it.Key.vSGroupName,
							BillType = billtype
						};

						// The multiplier is looked up from the same sum it scales, so the factor
						// can depend on that value; for example, a PU sum of 12 with a returned
						// factor of 2 gives a Qty of 24.
						crystalDTO.Qty =
							(!IsReportInSecUnit ?
								(it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU))) :
								(it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))));

						// Rate divides by the summed dMainQty, not by the PU or SU quantity chosen
						// for Qty, so it can disagree with Qty / Welmerio. For example, a welmerio of
						// 1000 with a multiplier of 1 over a dMainQty of 4 gives 250. A zero
						// quantity yields a rate of 0 and avoids dividing by zero.
						crystalDTO.Rate = it.Sum(ac => ac.dMainQty) == 0 ?
								0 :
								(it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty);

						// This is the same scaled product-value figure that forms Rate's numerator
						// above.
						crystalDTO.Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue));
						crystalDTO.Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal));
						crystalDTO.Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue));
						crystalDTO.Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal));
						// Term combines the discount and tax sums before scaling; for example,
						// discount 50 and tax 30 give 80, then one multiplier chosen from 80 is
						// applied.
						crystalDTO.Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal));
						// Net comes from the summed dNetTotal values and is not derived from
						// Taxable, Tax or Term.
						crystalDTO.Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal));


					return crystalDTO;
				});
		}

		/// <summary>
		/// Month-level summary: the key leaves out Day, so items dated 3 March and 28 March with
		/// the same groups merge into one row dated 1 March.
		/// </summary>
		protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
		{
			return
				(dtoObject as IEnumerable<BillItemDTO>)
				.GroupBy(it => new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyGroup, it.vSGroupName })
				.Select(it =>
				{
					CrystalRegisterBillDTO crystalDTO = new CrystalRegisterBillDTO()
						{
							DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
							Group1 = it.Key.vPartyGroup,
							Group2 = it.Key.vSGroupName,
							BillType = billtype
						};
						crystalDTO.Qty =
							(!IsReportInSecUnit ?
								(it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU))) :
								(it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))));

						// Same zero-quantity guard as the daily rate, so a month whose dMainQty
						// sums to 0 shows a rate of 0.
						crystalDTO.Rate = it.Sum(ac => ac.dMainQty) == 0 ?
								0 :
								(it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty);

						crystalDTO.Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue));
						crystalDTO.Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal));
						crystalDTO.Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue));
						crystalDTO.Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal));
						crystalDTO.Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal));
						crystalDTO.Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal));


						return crystalDTO;
				});
		}

		/// <summary>
		/// Document-level rows: adding iShowID to the key gives each document on a date its own
		/// row, with DOC set from it.
		/// </summary>
		protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
		{
			return
				(billDTO as IEnumerable<BillItemDTO>)
				.GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyGroup, it.vSGroupName, it.iShowID })
				.Select(it => {
					CrystalRegisterBillDTO crystalDTO = new CrystalRegisterBillDTO()
					{
						DOC = it.Key.iShowID,
						DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
						Group1 = it.Key.vPartyGroup,
						Group2 = it.Key.vSGroupName,
						BillType = billtype
					};

					crystalDTO.Qty =
						(!IsReportInSecUnit ?
							(it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU))) :
							(it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))));

					crystalDTO.Rate = it.Sum(ac => ac.dMainQty) == 0 ?
							0 :
							(it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty);

					crystalDTO.Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue));
					crystalDTO.Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal));
					crystalDTO.Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue));
					crystalDTO.Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal));
					crystalDTO.Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal));
					crystalDTO.Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal));
							
					// Unlike the two summaries, these rows are then sorted by Group1 and then DOC,
					// using the two custom comparers rather than default ordering.
					return crystalDTO;
				}).OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter())
				.ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
		}
	}
}
