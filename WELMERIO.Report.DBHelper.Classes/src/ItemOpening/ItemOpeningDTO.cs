/*
 * Row types for the opening-stock reports: ItemOpeningDTO holds an item's opening quantity, rate
 * and value with optional location and group names, and ItemBatchOpeningDTO adds batch fields for
 * the per-batch report.
 */
using System;

namespace WELMERIO.Report.DBHelper.Classes.ItemOpening
{
    class ItemOpeningDTO
    {
        #region Properties

        public int iItemCode { get; set; }
        public string vItemFullName { get; set; }
        public string vPGroupName { get; set; }
        public string vSGroupName { get; set; }
        public int iLocationID { get; set; }
        public string vLocationName { get; set; }
        public double dQtyPU { get; set; }
        public double dOpeningRate { get; set; }
        public double dOpeningValue { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Location defaults to -1 and an empty name, the same values the queries return for rows
        /// without a location.
        /// </summary>
        public ItemOpeningDTO()
        {
            vLocationName = "";
            iLocationID = -1;

        }
        #endregion
    }

    class ItemBatchOpeningDTO : ItemOpeningDTO
    {
        #region Properties

        public string vBatchName { get; set; }
        public DateTime dteDate { get; set; }
        public double dBatchOpeningRate { get; set; }
        public int iBatchID { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Batch defaults follow the same pattern: -1 for no batch id and an empty name.
        /// </summary>
        public ItemBatchOpeningDTO()
        {
            iBatchID = -1;
            vBatchName = "";
        }

        #endregion
    }
}
