/*
 * Applies buy-X-get-Y-free promotion schemes to the rows of a point-of-sale item grid by rewriting
 * quantities and rates and adding copied rows. The product-wise pass handles each matching row
 * separately. The group, category and group-plus-category passes pool the matching rows and pass
 * them to ApplyPromotionSchemeBulkProduct, which hands out free units across them. Every pass
 * selects only rows whose bolPromotionApplied is 0 and sets the flag on the rows it consumes, so a
 * row handled by one scheme is skipped by later selections. Rows left with the flag false stay
 * open to those selections.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Module.POS.Controls;
using static WELMERIO.Module.POS.Controls.GridDataDS;



namespace WELMERIO.Module.POS
{
    internal partial class MainForm : FormExtended 
    {
        /// <summary>
        /// For each scheme row, finds unpromoted rows of that product and splits each one into a
        /// buy row, a zero-rate free row and possibly a leftover row.
        /// </summary>
        private void ApplyPromotionSchemeProductWise(ItemGridDataTable itemGridDT, DataTable dtScheme)
        {
            long iBuyQty, iFree, iBuyFree, iScheme_BuyPrescribe, iScheme_FreePrescribe, iRemainningBuyFree;
            double iExtraQty, dUpdatedExtraQty, dConvertionFactor;

            foreach(DataRow drScheme in dtScheme.Rows)
            {
                iBuyQty = Convert.ToInt64(drScheme["iQtyPUBuy"]);
                iFree = Convert.ToInt64(drScheme["iQtyPUFree"]);

                // The filter is rebuilt from each scheme's iItemCode. Rows added during the loop
                // carry bolPromotionApplied true, so they do not match later filters.
                foreach(ItemGridRow eachItemRow in itemGridDT.Select(String.Format("iProductID={0} AND bolPromotionApplied=0", drScheme["iItemCode"])))
                {
                    // Only whole units take part in the scheme. For a quantity of 7.25, iBuyFree
                    // is 7 and iExtraQty is 0.25.
                    iBuyFree = Convert.ToInt64(Math.Floor(Convert.ToDouble(eachItemRow["dMainQuantityPU"])));
                    
                    iExtraQty = Math.Round((Convert.ToDouble(eachItemRow["dMainQuantityPU"]) - iBuyFree), 2);

                    dConvertionFactor = Convert.ToDouble(eachItemRow["dItemUnitConvFactor"]);

                    // The three outputs are used as the quantity kept on the original row, the
                    // free quantity, and a leftover that rejoins iExtraQty.
                    GenerateSchemeValues(iBuyQty, iFree, iBuyFree, out iScheme_BuyPrescribe, out iScheme_FreePrescribe, out iRemainningBuyFree);

                    // If either output is zero, the row is left untouched and unflagged.
                    if(iScheme_BuyPrescribe != 0 && iScheme_FreePrescribe != 0)
                    {
                        ItemGridRow eachSchemeRow = itemGridDT.NewItemGridRow();
                        // Copying ItemArray carries every column, including the rate and the
                        // still-false flag, before the fields below overwrite them.
                        eachSchemeRow.ItemArray = eachItemRow.ItemArray;

                        // dMainQuantityValue is the PU quantity divided by the unit conversion
                        // factor, rounded to 3 places. For example, 2 free units with a factor of
                        // 12 give 0.167.
                        eachSchemeRow["dMainQuantityValue"] = Math.Round((iScheme_FreePrescribe / dConvertionFactor), 3);
                        eachSchemeRow["dMainQuantityPU"] = iScheme_FreePrescribe;

                        eachSchemeRow["dRate"] = 0;

                        eachSchemeRow["sSchemeDetails"] = String.Format("P-{0}-Scheme: Buy {1} Get {2} Free", drScheme["iSchemeID"], iBuyQty, iFree);
                        eachSchemeRow["bolPromotionApplied"] = true;
                        itemGridDT.AddItemGridRow(eachSchemeRow);

                        // The leftover whole units plus the fractional part make up the quantity
                        // not covered by the scheme.
                        dUpdatedExtraQty = (iRemainningBuyFree + iExtraQty);

                        if(dUpdatedExtraQty > 0 && POSSetting.Default.EnableDiscountScheme)
                        {
                            ItemGridRow eachSchemeRemainningRow = itemGridDT.NewItemGridRow();
                            eachSchemeRemainningRow.ItemArray = eachItemRow.ItemArray;
                            eachSchemeRemainningRow["dMainQuantityValue"] = Math.Round((dUpdatedExtraQty / dConvertionFactor), 3);
                            eachSchemeRemainningRow["dMainQuantityPU"] = dUpdatedExtraQty;
                            itemGridDT.AddItemGridRow(eachSchemeRemainningRow);
                            // Setting this to zero keeps the split-off quantity from also being
                            // added back to the original row below.
                            dUpdatedExtraQty = 0;
                        }

                        // The original row keeps its own rate and is flagged, so it is not matched
                        // again by this or later passes.
                        eachItemRow["dMainQuantityValue"] = Math.Round((iScheme_BuyPrescribe + dUpdatedExtraQty) / dConvertionFactor, 3);
                        eachItemRow["dMainQuantityPU"] = iScheme_BuyPrescribe + dUpdatedExtraQty;

                        eachItemRow["bolPromotionApplied"] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Each scheme row matches items on both the primary group and the secondary group code,
        /// and tags its rows with the "GC" prefix.
        /// </summary>
        private void ApplyPromotionSchemeGroupPlusCategoryWise(ItemGridDataTable itemGridDT, DataTable dtScheme)
        {
            foreach(DataRow drScheme in dtScheme.Rows)
            {
                DataRow[] drItems = itemGridDT.Select(String.Format("iPGroupID={0} AND iSGroupID={1} AND bolPromotionApplied=0",
                    drScheme["iPGroupCode"], drScheme["iSGroupCode"]));
                ApplyPromotionSchemeBulkProduct(itemGridDT, drItems, drScheme, "GC");
            }
        }

        /// <summary>
        /// Matches items on the primary group code only and tags its rows with the "G" prefix.
        /// </summary>
        private void ApplyPromotionSchemeGroupWise(ItemGridDataTable itemGridDT, DataTable dtScheme)
        {
            foreach(DataRow drScheme in dtScheme.Rows)
            {
                DataRow[] drItems = itemGridDT.Select(String.Format("iPGroupID={0} AND bolPromotionApplied=0", drScheme["iPGroupCode"]));
                ApplyPromotionSchemeBulkProduct(itemGridDT, drItems, drScheme, "G");
            }
        }

        /// <summary>
        /// Matches items on the secondary group code only and tags its rows with the "C" prefix.
        /// </summary>
        private void ApplyPromotionSchemeCategoryWise(ItemGridDataTable itemGridDT, DataTable dtScheme)
        {
            foreach(DataRow drScheme in dtScheme.Rows)
            {
                DataRow[] drItems = itemGridDT.Select(String.Format("iSGroupID={0} AND bolPromotionApplied=0", drScheme["iSGroupCode"]));
                ApplyPromotionSchemeBulkProduct(itemGridDT, drItems, drScheme, "C");
            }
        }

        /// <summary>
        /// Pools the quantities of the given rows and makes the free quantity out of the cheapest
        /// rows first. Uncovered quantity is split off into rows left unflagged, and the rest is
        /// flagged as consumed. Rows created here are not in drsItems, so this loop never visits
        /// them.
        /// </summary>
        private void ApplyPromotionSchemeBulkProduct(ItemGridDataTable itemGridDT, DataRow[] drsItems, DataRow drScheme,
            string sTypePrefix)
        {
            long iBuyQty = Convert.ToInt64(drScheme["iQtyPUBuy"]);
            long iFree = Convert.ToInt64(drScheme["iQtyPUFree"]);
            // For rows with quantities 3 and 2.5, iTotalQty is 5.5, so iBuyFree is 5 and iExtraQty
            // is 0.5.
            double iTotalQty = drsItems.Sum(row => row.Field<double>("dMainQuantityPU"));
            long iBuyFree = Convert.ToInt64(Math.Floor(iTotalQty));
            double iExtraQty = Math.Round((iTotalQty - iBuyFree), 2);
            long iScheme_BuyPrescribe, iScheme_FreePrescribe, iRemainningBuyFree;

            GenerateSchemeValues(iBuyQty, iFree, iBuyFree, out iScheme_BuyPrescribe, out iScheme_FreePrescribe,
                out iRemainningBuyFree);

            // With no free or no buy quantity, no row is changed or flagged.
            if(iScheme_BuyPrescribe == 0 || iScheme_FreePrescribe == 0)
                return;

            double dConvertionFactor;

            // iUsable counts the free units still to hand out.
            double iUsable = iScheme_FreePrescribe;
            // iRemainningQty counts the quantity that must stay outside the scheme.
            double iRemainningQty = iExtraQty + iRemainningBuyFree;


            // Ordering by ascending dRate puts the free units on the lowest-priced rows.
            foreach(ItemGridRow eachItem in drsItems.OrderBy(qty => qty.Field<double>("dRate")))
            {
                double iRow_AvailableQty = Convert.ToDouble(eachItem["dMainQuantityPU"]);

                // Once the free units are used up, later rows only give back uncovered quantity or
                // are flagged as consumed.
                if(iUsable == 0)
                {
                    if(iRemainningQty > 0)
                    {
                        // A row that fits wholly within the uncovered quantity is left unflagged
                        // at its full rate.
                        if (iRemainningQty >= iRow_AvailableQty)
                        {
                            // The row is explicitly left unflagged so later selections can pick it
                            // up.
                            eachItem["bolPromotionApplied"] = false;
                            iRemainningQty -= iRow_AvailableQty;
                        }
                        else
                        {
                            // Otherwise the row is split into an unflagged copy holding the
                            // uncovered part and the flagged original holding the rest.
                            dConvertionFactor = Convert.ToDouble(eachItem["dItemUnitConvFactor"]);

                            ItemGridRow eachNewItem = itemGridDT.NewItemGridRow();
                            eachNewItem.ItemArray = eachItem.ItemArray;
                            eachNewItem["dMainQuantityValue"] = Math.Round((iRemainningQty / dConvertionFactor), 3);
                            eachNewItem["dMainQuantityPU"] = iRemainningQty;
                            itemGridDT.AddItemGridRow(eachNewItem);

                            eachItem["dMainQuantityValue"] = Math.Round((iRow_AvailableQty - iRemainningQty)/dConvertionFactor, 3);
                            eachItem["dMainQuantityPU"] = (iRow_AvailableQty - iRemainningQty);

                            // The original row is marked consumed, while the split-off copy keeps
                            // the false flag it copied.
                            eachItem["bolPromotionApplied"] = true;

                            iRemainningQty = 0;
                        }
                    }
                    else
                    {
                        // With nothing left to free or to give back, the row counts as consumed by
                        // the scheme.
                        eachItem["bolPromotionApplied"] = true;
                    }

                    continue;
                }

                // The whole row fits in the remaining free units, so it becomes free and iUsable
                // shrinks by its quantity.
                if(iUsable >= iRow_AvailableQty)
                {
                    eachItem["dRate"] = 0;
                    eachItem["sSchemeDetails"] = String.Format("{0}-{1}-Scheme: Buy {2} Get {3} Free", sTypePrefix, drScheme["iSchemeID"],
                        iBuyQty, iFree);

                    eachItem["bolPromotionApplied"] = true;

                    iUsable = iUsable - iRow_AvailableQty;
                }
                else
                {
                    // Only part of the row is free. Its surplus first goes to the uncovered
                    // quantity, and anything left after that becomes a flagged paid row.
                    dConvertionFactor = Convert.ToDouble(eachItem["dItemUnitConvFactor"]);

                    double iLocalRemainningQty = iRow_AvailableQty - iUsable;

                    if (iRemainningQty > 0)
                    {
                        // Example: with iUsable 2, a row of 3 and iRemainningQty 0.5,
                        // iLocalRemainningQty is 1. That takes the else branch and yields an
                        // unflagged 0.5 row, a flagged 0.5 row and the original cut to 2 at rate
                        // 0.
                        if (iRemainningQty >= iLocalRemainningQty)
                        {
                            ItemGridRow eachNewItem = itemGridDT.NewItemGridRow();
                            eachNewItem.ItemArray = eachItem.ItemArray;
                            eachNewItem["dMainQuantityValue"] = Math.Round((iLocalRemainningQty / dConvertionFactor), 3);
                            eachNewItem["dMainQuantityPU"] = iLocalRemainningQty;
                            iRemainningQty -= iLocalRemainningQty;
                            iLocalRemainningQty = 0;
                            itemGridDT.AddItemGridRow(eachNewItem);
                        }
                        else
                        {
                            ItemGridRow eachNewItem = itemGridDT.NewItemGridRow();
                            eachNewItem.ItemArray = eachItem.ItemArray;
                            eachNewItem["dMainQuantityValue"] = Math.Round((iRemainningQty / dConvertionFactor), 3);
                            eachNewItem["dMainQuantityPU"] = iRemainningQty;
                            itemGridDT.AddItemGridRow(eachNewItem);

                            iLocalRemainningQty = iLocalRemainningQty - iRemainningQty;

                            // This part is paid but counts as covered by the scheme, so it is
                            // flagged.
                            ItemGridRow eachNewItem2 = itemGridDT.NewItemGridRow();
                            eachNewItem2.ItemArray = eachItem.ItemArray;
                            eachNewItem2["dMainQuantityValue"] = Math.Round((iLocalRemainningQty / dConvertionFactor), 3);
                            eachNewItem2["dMainQuantityPU"] = iLocalRemainningQty;
                            eachNewItem2["bolPromotionApplied"] = true;
                            itemGridDT.AddItemGridRow(eachNewItem2);

                            iRemainningQty = 0;
                            iLocalRemainningQty = 0;
                        }
                    }

                    // Reached when there was no uncovered quantity left. The whole surplus becomes
                    // a flagged paid row.
                    if(iLocalRemainningQty > 0)
                    {
                        ItemGridRow eachNewItem = itemGridDT.NewItemGridRow();
                        eachNewItem.ItemArray = eachItem.ItemArray;
                        eachNewItem["dMainQuantityValue"] = Math.Round((iLocalRemainningQty / dConvertionFactor), 3);
                        eachNewItem["dMainQuantityPU"] = iLocalRemainningQty;
                        eachNewItem["bolPromotionApplied"] = true;
                        itemGridDT.AddItemGridRow(eachNewItem);
                    }

                    // The original row keeps exactly the free units at rate 0, and the free
                    // allowance is then exhausted.
                    eachItem["dMainQuantityValue"] = Math.Round((iUsable / dConvertionFactor), 3);
                    eachItem["dMainQuantityPU"] = iUsable;
                    eachItem["dRate"] = 0;
                    eachItem["sSchemeDetails"] = String.Format("{0}-{1}-Scheme: Buy {2} Get {3} Free", sTypePrefix, drScheme["iSchemeID"],
                        iBuyQty, iFree);
                    eachItem["bolPromotionApplied"] = true;

                    iUsable = 0;
                }
            }
        }

        /// <summary>
        /// Releases the components container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
