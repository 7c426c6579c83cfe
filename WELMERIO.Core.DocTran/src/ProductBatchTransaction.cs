/*
 * Collects the batch rows for one product at one location and keeps a link to a grid cell, whose
 * position it reports. It also stores totals and averages that callers set.
 * GetDispalyInfoDataTable merges rows with the same batch name and shown date into a three-column
 * display table.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.DocTran
{
   public class ProductBatchTransaction
   {
      /// <summary>
      /// These totals and averages are only stored here; nothing in this class works them out from
      /// the batch rows.
      /// </summary>
      double dQtyTotal, dAdjQtyTotal, _dProdValTotal, _dAvgRate, _dAvgMRP;
      List<BatchRow> _lstBatchRows;
      DataGridViewCell _dgvcTaggedCell;
      long _iProductID, _iLocationID;
      string _sProductName;

      public ProductBatchTransaction(DataGridViewCell dgvcTaggedCell, long iItemCode, string sProductName, long iLocationID)
      {
         _dgvcTaggedCell = dgvcTaggedCell; _iProductID = iItemCode; _iLocationID = iLocationID; _sProductName = sProductName;
         _lstBatchRows = new List<BatchRow>();
      }

      /// <summary>
      /// Returns the list itself, so callers add or remove batch rows through it.
      /// </summary>
      public List<BatchRow> BatchRows { get { return this._lstBatchRows; } }

      public long ProductID { get { return this._iProductID; } }
      public long LocationID { get { return this._iLocationID; } }
      public string ProductName { get { return _sProductName; } }
      public double QuantityTotal { get { return this.dQtyTotal; } set { this.dQtyTotal = value; } }
      public double AdjQuantityTotal
      {
         get { return this.dAdjQtyTotal; }
         set { this.dAdjQtyTotal = value; }
      }
      public double ProductValueTotal { get { return this._dProdValTotal; } set { this._dProdValTotal = value; } }
      public double AverageRate { get { return this._dAvgRate; } set { this._dAvgRate = value; } }
      public double AverageMRP { get { return this._dAvgMRP; } set { this._dAvgMRP = value; } }
      
      /// <summary>
      /// Read from the tagged cell on each call rather than saved when the object is built.
      /// </summary>
      public int CellRowIndex { get { return this._dgvcTaggedCell.RowIndex; } }
      public int CellColIndex { get { return this._dgvcTaggedCell.ColumnIndex; } }

      public DataTable GetDispalyInfoDataTable()
      {
         DataTable dt = new DataTable();
         dt.Columns.Add(CachedCompanySetting.Default.BatchNameColumnLabel, typeof(string) );
         dt.Columns.Add("Qty",typeof(double));
         dt.Columns.Add(CachedCompanySetting.Default.BatchDateColumnLabel, typeof(string));

         // With no batch rows, the table has headers only and the date settings are never read.
         if (this._lstBatchRows.Count == 0) return dt;

         bool bolBatchInputDate = CachedCompanySetting.Default.BatchInputDate;
         bool bolBatchDateMMYY = CachedCompanySetting.Default.BatchDateFormatMMYY;

         string sBatchDate;
         Dictionary<string, StrStrDbl> dicBatch = new Dictionary<string,StrStrDbl>();
         
         foreach(BatchRow br in this._lstBatchRows)
         {
            // The date is blank when date input is turned off or the row has no date, so those
            // rows group by batch name alone.
            if (!bolBatchInputDate || br.BatchDate == null || br.BatchDate == System.DBNull.Value) sBatchDate = "";
            else sBatchDate = br.BatchDate.ToString();
            // If the MMYY formatter returns null, the date falls back to blank.
            if (bolBatchDateMMYY && sBatchDate.Length > 0) sBatchDate = (string)RUtility.GetMMYYFormattedDate(sBatchDate) ?? "";

            // Example: rows ("B1", no date, 3) and ("B1", no date, 2) both get key "B1" and become
            // one row with Qty 5.
            string sKey = br.BatchName + sBatchDate;
            StrStrDbl ssd;
            if (dicBatch.TryGetValue(sKey, out ssd))
            {
               ssd.Qty = ssd.Qty + br.TranQuantityTotal;
            }
            else
            {
               ssd = new StrStrDbl(br.BatchName, sBatchDate, br.TranQuantityTotal);
               dicBatch.Add(sKey, ssd);
            }
         }
          foreach (StrStrDbl ssd in dicBatch.Values)
         {
            DataRow dtrInfo = dt.NewRow();
            dtrInfo[0] = ssd.Batch; dtrInfo[1] = ssd.Qty; dtrInfo[2] = ssd.Date; 
            dt.Rows.Add(dtrInfo);
         }
         return dt;
      }

      /// <summary>
      /// One merged display row; Qty is added to in place while the row sits in the dictionary.
      /// </summary>
      class StrStrDbl { public string Batch, Date; public double Qty;

      public StrStrDbl(string sBatchName, string sDate, double dQty)
      {
         Batch = sBatchName; Date = sDate; Qty = dQty;
      } }
   }
}
