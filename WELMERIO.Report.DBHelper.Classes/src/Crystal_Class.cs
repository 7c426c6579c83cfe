/*
 * Plain data holders for report rows: bill item lines, tax annexure summaries, item master fields
 * and stock valuation lines, plus an ascending integer comparer. They hold no logic beyond
 * constructor defaults and, in the stock valuation row, properties that share or copy a value.
 * Where a constructor sets fields, strings start empty and numbers at zero, so a fresh row reads
 * as blank rather than null.
 */
using System;
using System.Collections.Generic;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Orders integers ascending by value; Compare(3, 7) is negative and Compare(7, 7) is zero, so
    /// a sort using it puts 3 before 7.
    /// </summary>
    public class CrystalRegisterBillDTO_DOCSorter : IComparer<int>
    {
        public int Compare(int x, int y)
        {
            return x.CompareTo(y);
        }
    }

    public class CrystalRegisterBillItemDTO : CrystalRegisterBillDTO
    {
        public string Item { get; set; }
        public double DutyTotal { get; set; }
        public double DutyPerQty { get; set; }
        public double ItemWelmerio { get; set; }
        public double ItemDiscount { get; set; }
        public double ItemTaxable { get; set; }
        public double ItemTax { get; set; }
        public double ItemTerm { get; set; }
        public double ItemNet { get; set; }
        /// <summary>
        /// Blanks every field, including Qty and Rate inherited from CrystalRegisterBillDTO, so a
        /// new object reads as an empty item line.
        /// </summary>
        public CrystalRegisterBillItemDTO()
        {
            Item = "";
            Qty = 0;
            Rate = 0;
            DutyTotal = 0;
            DutyPerQty = 0;
            ItemWelmerio = 0;
            ItemDiscount = 0;
            ItemTaxable = 0;
            ItemTax = 0;
            ItemTerm = 0;
            ItemNet = 0;
        }
    }

    public class CrystalTaxAnnexureDTO
    {
        public string Party { get; set; }
        public string Address { get; set; }
        public string RegCertificate { get; set; }
        public double TotalAmount { get; set; }
        public string MajorGroup { get; set; }
        public int BillCount { get; set; }
        public double TotalTax { get; set; }


        /// <summary>
        /// An annexure row built from no bills shows a zero count and zero amounts rather than
        /// nulls.
        /// </summary>
        public CrystalTaxAnnexureDTO()
        {
            Party = "";
            Address = "";
            RegCertificate = "";
            TotalAmount = 0;
            MajorGroup = "";
            BillCount = 0;
            TotalTax = 0;
        }
    }


    public class ItemsDTO
    {
        public int iItemCode { set; get; }
        public string vItemFullName { set; get; }
        public int iPGroupCode { set; get; }
        public string vPGroupName { set; get; }
        public int iSGroupCode { set; get; }
        public string vSGroupName { set; get; }
        public string vBarcode { set; get; }
        public string vItemSize { set; get; }
        public double dItemMRP { set; get; }
        public double dItemRate { set; get; }
        public double dPurchaseRate { set; get; }
        public double dOpeningQty { set; get; }
        public double dOpeningRate { set; get; }
        public double dBalanceQty { set; get; }
        public double dMaxQty { set; get; }
        public double dMinQty { set; get; }
        public double dReorderLevel { set; get; }
        public double dMarketPrice { set; get; }
        public string vPUnitName { set; get; }
        public string vSUnitName { set; get; }
        public int iPUnitCode { set; get; }
        public int iSUnitCode { set; get; }

        /// <summary>
        /// Only dMarketPrice is set here; string fields such as vItemFullName and vBarcode stay
        /// null until assigned, and the other numbers stay zero.
        /// </summary>
        public ItemsDTO()
        {
            dMarketPrice = 0;

        }

    }

    internal class StockValuationDTO
    {         
        private string _sLoc = "";
        /// <summary>
        /// Setting vLocationName also copies the value into Location, but setting Location alone
        /// leaves vLocationName unchanged, so the two can differ.
        /// </summary>
        public string vLocationName {
            get { return _sLoc; }
            set { _sLoc = value; Location = value; }
        }

        public string Location { set; get; }

        private string _batchName = "";
        /// <summary>
        /// Uses the same _batchName field as BatchName, so both properties always read and write
        /// one value.
        /// </summary>
        public string vBatchName {
            get { return _batchName; }
            set { _batchName = value; }
        }

        public int iLocationID { set; get; }
        public int DOCSL { set; get; }
        public DateTime dteDocDate { set; get; }
        public int iItemCode { set; get; }
        public string vItemFullName { set; get; }
        public string vBarcode { set; get; }
        public double dQtyPU { set; get; }
        public double dCalRate { set; get; }
        public double dAmountValue { set; get; }
        public string vDocType { set; get; }
        public int iShowDoc { set; get; }
        public string BatchName { 
            get { return _batchName; }
            set { _batchName = value; }
        }
        public int BatchID { set; get; }
        public string TextExpDate { set; get; }
        public DateTime BatchDate { set; get; }
        
        /// <summary>
        /// Location and batch IDs start at -1 rather than 0, and BatchDate takes the clock time
        /// when the object is built unless it is assigned later.
        /// </summary>
        public StockValuationDTO()
        {
            vLocationName = "";
            iLocationID = -1;
            BatchName = "";
            BatchID = -1;
            TextExpDate = "";
            DOCSL = 0;
            BatchDate = DateTime.Now;
        }   

    }

}
