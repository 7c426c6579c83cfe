/*
 * Builds the batch-wise stock report for a Crystal report, choosing its data source from the
 * options the user picked on the selection form. SetParametters reads the form controls and copies
 * the date range and filters onto a StockBatchReport. The details view and the plain summary bind
 * that object's rows. A summary with batch fields picked instead runs a hand-built SQL query from
 * GetBatchStockQueryForSummaryReportB and binds the resulting DataTable. AdjustColumnCrystalReport
 * then moves the report's batch-field columns to match. Both of those helpers ask
 * IsBatchFiledSelected which batch fields are ticked, so the SQL columns and the layout follow the
 * same selection.
 */
using System.Collections.Generic;
using System.Data;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using CrystalDecisions.CrystalReports.Engine;
using System.Text;

namespace WELMERIO.Report.StockReports.Classes.Batch
{
   public class StockProductBatchWise : StockReportparamSetterBase
   {
      /// <summary>
      /// Database helper passed in through the constructor; it is handed to StockBatchReport and
      /// runs the summary SQL.
      /// </summary>
      private DBH _dbh;     
      /// <summary>
      /// Left positions in report units for the batch-field columns, each 1120 apart.
      /// AdjustColumnCrystalReport hands out only the first five.
      /// </summary>
      private const int _1stLeftPos = 3130;
      private const int _2ndLeftPos = 4250;
      private const int _3rdLeftPos = 5370;
      private const int _4thLeftPos = 6490;
      private const int _5thLeftPos = 7610;
      private const int _6thLeftPos = 8730;

      public StockProductBatchWise(DBH dbh,ICompanySettings companyInformation) : base(eMainReportType.STOCK_PRODUCT_BATCH_WISE, companyInformation)
      {
         _dbh = dbh;
         // Set again to false at the start of SetParametters, so this value holds only until
         // parameters are applied.
         base.IsCustomObjReportWithCrystal = true;
      }

      /// <summary>
      /// Reads the form, fills a StockBatchReport, and picks one of three paths: details, plain
      /// summary, or SQL summary with batch fields. The two object-bound paths call
      /// SetBasicReportParametters and return early; only the SQL path calls base.SetParametters.
      /// </summary>
      public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportCtrls.ExCtrls.ReportPresenter reportPresenter, SelectionHoster hoster)
      {
         base.IsCustomObjReportWithCrystal = false;

         ExCheckBox unit = (ExCheckBox) hoster.GetUserCtrlFromName("unitChk");
         ExMultipleChoiceBox display = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
         ExCheckBox products = (ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");
         ExCheckBox productBatch = (ExCheckBox)hoster.GetUserCtrlFromName("ProductBatchChk");
         ExCheckBox IFBChk = (ExCheckBox)hoster.GetUserCtrlFromName("IFBChk");
         ExCheckBox IFSuppressNullTransaction = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressNullTransaction");
         ExCheckBox thirdQty = (ExCheckBox)hoster.GetUserCtrlFromName("ThirdQtyChk");
         ExDateCtrl From = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
         ExDateCtrl Upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
         ExCheckBox thirdQtyChk = (ExCheckBox)hoster.GetUserCtrlFromName("ThirdQtyChk");
         ExCheckBox suppressZeroBalance = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressZero");
         string reportUnit = "";
         bool isItemSelected = true;
         // A checked unit box means primary units; this flag goes into the StockBatchReport
         // constructor and, on the SQL path, chooses PriUnit over SecUnit.
         if (unit.SelectedValue == "Checked")
         {
            isItemSelected = true;
         }
         else
         {
            isItemSelected = false;
         }

         StockBatchReport objStockReport = new StockBatchReport(
                 eReportType.STOCK_PRODUCT_BATCH_WISE,this._dbh, false, isItemSelected);
         objStockReport.From = From.DateValue;
         // One day is added so that transactions on the Upto date itself are counted.
         objStockReport.Upto = Upto.DateValue.AddDays(1);
         objStockReport.ItemsSelected = UtlityFunctions.exCheckBoxParametters(products);
         objStockReport.ItemsBatchSelected = UtlityFunctions.exCheckBoxStringParametters(productBatch);

         if(IFSuppressNullTransaction.SelectedValue == "Checked")
         {
            objStockReport.SupressNullTransaction = true;
         }
         else
         {
            objStockReport.SupressNullTransaction = false;
         }

         if (suppressZeroBalance.SelectedValue == "Checked")
         {
            objStockReport.SuppressZeroBalance = true;
         }
         else
         {
            objStockReport.SuppressZeroBalance = false;
         }

         // Only a display value of "s", in any letter case, counts as summary; any other value
         // gives the details report.
         if (display.Value.ToLower() == "s")
         {
            IEnumerable<CrystalBatchStockStatus> report = null;
            // The plain summary is used only when the batch-field box is unchecked and nothing is
            // picked in it. Otherwise the SQL query is needed to add the chosen batch columns.
            if (IFBChk.SelectedValue == "UnChecked" && IFBChk.IsValueSelected == false)
            {
               report = objStockReport.CreateStockbatchSummaryReport();
               crReport.SetDataSource(report);
               crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);
               crReport.SetParameterValue("hideCategory", true);
               crReport.SetParameterValue("hideGroup1", true);
               crReport.SetParameterValue("hideLocation", true);

               // The third-quantity column is shown only when its box is checked; the details path
               // never sets this parameter.
               if (thirdQtyChk.SelectedValue == "Checked")
               {
                  crReport.SetParameterValue("hideThirdQty", false);
               }
               else
               {
                  crReport.SetParameterValue("hideThirdQty", true);
               }
               SetBasicReportParametters(crReport, reportPresenter, hoster);
               return;
            }

            // This unit string decides which unit name, balance formula and rate columns the query
            // selects.
            if (unit.SelectedValue == "Checked")
            {
               reportUnit = "PriUnit";
            }
            else
            {
               reportUnit = "SecUnit";
            }

            base.IsCustomObjReportWithCrystal = false;
            string batchSummarySQL = GetBatchStockQueryForSummaryReportB(hoster,reportUnit);
            // The SQL path binds a DataTable rather than objects, so the column layout is fixed in
            // code afterwards.
            DataTable dt = _dbh.GetInitedDataTableObject(batchSummarySQL);
            crReport.SetDataSource(dt);
            AdjustColumnCrystalReport(hoster, crReport);
            base.SetParametters(crReport, reportPresenter, hoster);
         }
         else
         {
            IEnumerable<CrystalBatchStockStatus> report = objStockReport.CreateStockbatchDetailsReport();
            crReport.SetDataSource(report);
            crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);
            crReport.SetParameterValue("hideCategory", true);
            crReport.SetParameterValue("hideGroup1", true);
            crReport.SetParameterValue("hideLocation", true);           
            SetBasicReportParametters(crReport, reportPresenter, hoster);
            return;
         }
      }

      /// <summary>
      /// Tells whether the batch field fName is ticked in the IFBChk box. It matches the first cell
      /// of each selection row against codes 0 to 4. For example, a row whose first cell is "2"
      /// makes a call with "MRP" return true. The result is false when nothing is selected, or when
      /// fName is not one of the five names.
      /// </summary>
      private bool IsBatchFiledSelected(SelectionHoster hoster, string fName)
      {
         ExCheckBox other = (ExCheckBox)hoster.GetUserCtrlFromName("IFBChk");
         if (other.IsValueSelected == false)
         {
            return false;
         }

         foreach (DataRow  row in other.SelectionGui.SelectionTable.Rows)
         {
            switch (row[0].ToString())
            {
               case "0":
                  if (fName == "Barcode") { return true; } 
                  break;
               case "1":
                  if (fName == "Date") { return true; }                  
                  break;
               case "2":
                  if (fName == "MRP") { return true; }                  
                  break;
               case "3":
                  if (fName == "PRate") { return true; }                  
                  break;
               case "4":
                  if (fName == "SRate") { return true; }                 
                  break;
            }
         }

         return false;
      }

      /// <summary>
      /// Lays out the batch-field columns on the report from right to left. They are taken in the
      /// order SRate, PRate, MRP, Date, Barcode, and each ticked field pops the next position. The
      /// last column placed is then widened and shifted left to fill the gap, and the batch-name
      /// column's width is set.
      /// </summary>
      private void AdjustColumnCrystalReport(SelectionHoster hoster, ReportClass crReport)
      {
         // Positions are pushed from left to right, so the pops run 7610, 6490, 5370, 4250, 3130.
         // The first ticked field therefore gets the rightmost slot.
         Stack<int> seq = new Stack<int>();
         seq.Push(_1stLeftPos);
         seq.Push(_2ndLeftPos);
         seq.Push(_3rdLeftPos);
         seq.Push(_4thLeftPos);
         seq.Push(_5thLeftPos);

         FieldObject fo = null;
         TextObject to = null;
         int leftPos = -1;
         if (IsBatchFiledSelected(hoster, "SRate") == true)
         {
            leftPos = seq.Pop();
            fo = (FieldObject)crReport.ReportDefinition.ReportObjects["IFSaleRate"];
            to = (TextObject)crReport.ReportDefinition.ReportObjects["txtSaleRate"];
            fo.Left = leftPos;
            to.Left = leftPos;
         }

         if (IsBatchFiledSelected(hoster, "PRate") == true)
         {
            leftPos = seq.Pop();
            fo = (FieldObject)crReport.ReportDefinition.Sections["dataSec"].ReportObjects["IFPurchaseRate"];
            to = (TextObject)crReport.ReportDefinition.ReportObjects["txtPurchaseRate"];
            fo.Left = leftPos;
            to.Left = leftPos;            
         }

         if (IsBatchFiledSelected(hoster, "MRP") == true)
         {
            leftPos = seq.Pop();
            fo = (FieldObject)crReport.ReportDefinition.Sections["dataSec"].ReportObjects["IFMRP"];
            to = (TextObject)crReport.ReportDefinition.ReportObjects["txtMRP"];
            fo.Left = leftPos;
            to.Left = leftPos;
         }

         if (IsBatchFiledSelected(hoster, "Date") == true)
         {
            leftPos = seq.Pop();
            fo = (FieldObject)crReport.ReportDefinition.Sections["dataSec"].ReportObjects["IFDate"];
            to = (TextObject)crReport.ReportDefinition.ReportObjects["txtDate"];
            // With no configured label the date header falls back to "BATCH DT.".
            if (_settings.BatchDateColumnLabel == null)
            {
               to.Text = "BATCH DT.";
            }
            else
            {
               to.Text = _settings.BatchDateColumnLabel;
            }

            fo.Left = leftPos;
            to.Left = leftPos;
         }

         if (IsBatchFiledSelected(hoster, "Barcode") == true)
         {
            leftPos = seq.Pop();
            fo = (FieldObject)crReport.ReportDefinition.Sections["dataSec"].ReportObjects["IFBarcode"];
            to = (TextObject)crReport.ReportDefinition.ReportObjects["txtBarcode"];        
            fo.Left = leftPos;
            to.Left = leftPos;
         }

         // fo and to now hold the last, leftmost column placed, and seq.Count is 5 minus the
         // number of ticked fields.
         if (fo != null && to != null)
         {

            FieldObject foBatch = (FieldObject)crReport.ReportDefinition.Sections["dataSec"].ReportObjects["IFBatch"];
            TextObject toBatch = (TextObject)crReport.ReportDefinition.ReportObjects["txtBatchName"];

            // One or two fields ticked leaves at least three positions. For example, with SRate
            // and MRP ticked, SRate sits at 7610 and MRP moves from 6490 to 5370 and gains 1100
            // width. The batch column is set to 2210.
            if (seq.Count >= 3)
            {
               foBatch.Width = 2210;
               toBatch.Width = foBatch.Width;

               fo.Width = fo.Width + 1100;
               to.Width = to.Width + 1100;
               // Updating left to 3rd position
               fo.Left = _3rdLeftPos;
               to.Left = _3rdLeftPos;
               return;
            }

            // Three fields ticked: the batch column grows by 1090 and the leftmost field moves to
            // 4250, 1100 wider.
            if (seq.Count == 2)
            {
               foBatch.Width = foBatch.Width + 1090;
               toBatch.Width = foBatch.Width;

               fo.Width = fo.Width + 1100;
               to.Width = to.Width + 1100;
               // Updating left to 2nd position
               fo.Left = _2ndLeftPos;
               to.Left = _2ndLeftPos;
               return;
            }

            // Four fields ticked: the leftmost field moves to 3130, and the batch column keeps its
            // width. With all five ticked, none of these branches run.
            if (seq.Count == 1)
            {
               fo.Width = fo.Width + 1100;
               to.Width = to.Width + 1100;
               // Updating left to 1st position
               fo.Left = _1stLeftPos;
               to.Left = _1stLeftPos;
               return;
            }
         }
         else if(seq.Count == 5)
         {
            FieldObject foBatch = (FieldObject)crReport.ReportDefinition.Sections["dataSec"].ReportObjects["IFBatch"];
            TextObject toBatch = (TextObject)crReport.ReportDefinition.ReportObjects["txtBatchName"];        
            foBatch.Width = 2210;
            toBatch.Width = foBatch.Width;
         }
      }

      /// <summary>
      /// Builds the summary query one batch at a time. Each optional column is added to the SELECT
      /// list and to a matching GROUP BY builder, so every non-aggregated column is also grouped.
      /// PriUnit or SecUnit picks one unit column and one balance. Any other value adds both unit
      /// names, the PU balance as BalancePU and the converted balance as Balance.
      /// </summary>
      private string GetBatchStockQueryForSummaryReportB(SelectionHoster hoster,string ReportUnit)
      {
         StringBuilder sb = new StringBuilder("SELECT IT.vItemFullName " +
            " ,  PG.vPGroupName " + 
            " ,IB.vBatchName ");

            StringBuilder groupByBuilder = new StringBuilder("GROUP BY IT.vItemFullName " +
               " , PG.vPGroupName " + 
               " ,IB.vBatchName ");

         string dateQuery = "";
         ExCheckBox pChk = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressNullTransaction");
         ExDateCtrl from = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
         ExDateCtrl upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

         // With Suppress Null Transaction unchecked, rows with a NULL transaction date are kept
         // too. These come from the LEFT OUTER JOIN on ItemBatchTransaction, for batches with no
         // transactions. The upper bound is Upto plus one day, as in SetParametters.
         if (pChk.SelectedValue == "UnChecked")
         {
             dateQuery = " AND ( dteTranDate BETWEEN '" + from.DateValue.ToString("yyyy/MM/dd") + "' AND '" + upto.DateValue.AddDays(1).ToString("yyyy/MM/dd") + "' OR ( dteTranDate IS NULL ) )";
         }
         else
         {
             dateQuery = " AND ( dteTranDate BETWEEN '" + from.DateValue.ToString("yyyy/MM/dd") + "' AND '" + upto.DateValue.AddDays(1).ToString("yyyy/MM/dd") + "' ) ";
         }
         
         if (ReportUnit == "PriUnit")
         {
            sb.Append(" , PU.vUnitName AS Unit ");
            groupByBuilder.Append(" , PU.vUnitName ");
         }
         else if (ReportUnit=="SecUnit")
         {
            sb.Append(" , SU.vUnitName AS Unit ");
            groupByBuilder.Append(" , SU.vUnitName ");
         }
         else
         {
            sb.Append(" , PU.vUnitName AS Unit ");
            groupByBuilder.Append(" , PU.vUnitName ");

            sb.Append(" , SU.vUnitName AS Unit ");
            groupByBuilder.Append(" , SU.vUnitName ");
         }

         if (IsBatchFiledSelected(hoster, "Barcode") == true)
         {
            sb.Append(",   IB.vBarcode AS Barcode");
            groupByBuilder.Append(", IB.vBarcode");
         }

         if (IsBatchFiledSelected(hoster, "Date") == true)
         {
            // Style 103 prints the batch date as dd/mm/yyyy, and a NULL date becomes a single
            // space. Grouping is still on the raw date column.
            sb.Append(",   ISNULL(convert(nvarchar,IB.dteDate,103),' ') AS [Date] ");
            groupByBuilder.Append(", IB.dteDate");
         }

         if (IsBatchFiledSelected(hoster, "MRP") == true)
         {
            sb.Append(",   IB.dMRP AS MRP");
            groupByBuilder.Append(", IB.dMRP");
         }

         if (IsBatchFiledSelected(hoster, "PRate") == true)
         {
            // Any unit value other than PriUnit takes the secondary-unit rate, including the
            // both-units case.
            if (ReportUnit == "PriUnit")
            {
               sb.Append(",   IB.dPurRatePU AS [Purc.-Rate]");
               groupByBuilder.Append(", IB.dPurRatePU");
            }
            else
            {
               sb.Append(",   IB.dPurRateSU AS [Purc.-Rate]");
               groupByBuilder.Append(", IB.dPurRateSU");

            }
         }

         if (IsBatchFiledSelected(hoster, "SRate") == true)
         {
            if (ReportUnit == "PriUnit")
            {
               sb.Append(",   IB.dSalRatePU AS [Sale-Rate]");
               groupByBuilder.Append(", IB.dSalRatePU");
            }
            else
            {
               sb.Append(",   IB.dSalRateSU AS [Sale-Rate]");
               groupByBuilder.Append(", IB.dSalRateSU");
            }
         }

         if (ReportUnit == "PriUnit")
         {
            sb.AppendLine(",  SUM(ISNULL(IBT.dTotalQtyPU,0)) AS Balance ");            
         }
         else if (ReportUnit == "SecUnit")
         {
            // Quantities are stored in primary units and divided by the item's conversion factor.
            // For example, 24 with a factor of 12 gives a balance of 2.
            sb.AppendLine(",  SUM(ISNULL(IBT.dTotalQtyPU,0) / IT.dUnitConvFactor) AS Balance ");              
         }
         else
         {
            sb.AppendLine(",  SUM(ISNULL(IBT.dTotalQtyPU,0)) AS BalancePU ");
            sb.AppendLine(",  SUM(ISNULL(IBT.dTotalQtyPU,0) / IT.dUnitConvFactor) AS Balance ");
         }
         

         // Items are the left side, so batch-enabled items with no batch rows still appear. Their
         // batch and transaction columns are NULL, and the balance counts as 0 through ISNULL.
         sb.Append(" FROM       Items AS IT LEFT OUTER JOIN ");
         sb.Append(" ItemsBatch AS IB ON IT.iItemCode = IB.iItemCode INNER JOIN ");
         sb.Append(" Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
         sb.Append(" Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
         sb.Append(" PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode INNER JOIN ");
         sb.Append(" SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode LEFT OUTER JOIN ");
         sb.Append(" ItemBatchTransaction AS IBT ON IB.iBatchID = IBT.iBatchID ");

         // The always-true 1=1 lets every later condition begin with AND.
         sb.Append(" WHERE 1=1 ");
         sb.Append(" AND IT.bolBatchEnabled =1 ");
         sb.Append(dateQuery);
         // Product and batch-name filters from the form's ProductChk and ProductBatchChk
         // selections are added after the date condition.
         sb.Append(StockReportUserSelectionSupport.GetItemCondition(hoster));
         sb.Append(UserSelectionSupport.GetSimpleStringSelectionCondition(hoster, "ProductBatchChk", "IB.vBatchName"));

         sb.AppendLine(groupByBuilder.ToString());
         ExCheckBox zeroChk = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressZero");
         if (zeroChk.SelectedValue == "Checked")
         {
            // Suppress Zero keeps only groups whose summed primary-unit quantity is positive, so
            // negative balances are also left out.
            sb.AppendLine(" HAVING SUM(IBT.dTotalQtyPU) > 0 ");
         }

         sb.AppendLine(" ORDER BY vItemFullName , IB.vBatchName ");
         return sb.ToString();
      }      
   }
}
