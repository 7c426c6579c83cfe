/*
 * Public fields for one product grid row; the empty constructor sets nothing, so numbers and flags
 * start at zero or false, and the strings and pbt stay null until assigned.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using System.Collections.Generic;

namespace WELMERIO.Core.DocTran
{
   public class PurcSaleOrderProductGridRowData
   {
      public string sOrderRowID;
      public int iSL;
      public long iProductID;
      public Dictionary<string, double> pbt;
      public bool bolBatchableProduct;
      public long iMainUnitID;
      public double dMainQuantityValue;
      public double dMainUnitConvFactor, dItemUnitConvFactor, dRate, dProductValue;
      public string sDescription;
      
      public PurcSaleOrderProductGridRowData ()
      {
      }   
   }
}
