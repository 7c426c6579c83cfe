/*
 * Builds the WhereCondition parameter for the product group master from three check boxes. A
 * checked box keeps only the groups whose matching flag column is 0.
 */
using System;
using System.Collections.Generic;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;

namespace WELMERIO.Report.MasterReports.Classes
{
    class ProductGroupParam: MasterReportParamSetterBase
    {
        public ProductGroupParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.ProductGroupMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
            crReport.SetParameterValue("WhereCondition", GetProductGroupCondition(hoster));
        }
        /// <summary>
        /// Appends ' flag=0 AND' for each box whose SelectedValue is exactly "Checked", then cuts
        /// the text at the last AND and puts WHERE in front. Example: with formula and sale
        /// checked, ' bolFormula =0 AND bolSale=0 AND' becomes ' WHERE  bolFormula =0 AND bolSale=0
        /// '. With no box checked, the result is an empty string, so no WHERE is sent.
        /// </summary>
        private string GetProductGroupCondition(SelectionHoster hoster)
        {
            ExCheckBox chkSaleable = (ExCheckBox)hoster.GetUserCtrlFromName("saleableGroupChk");
            ExCheckBox chkPurchasable = (ExCheckBox)hoster.GetUserCtrlFromName("purchaseableGroupChk");
            ExCheckBox chkFormulable = (ExCheckBox)hoster.GetUserCtrlFromName("formulaableGroupChk");

            string strConditon = "";
            if (chkFormulable.SelectedValue == "Checked")
            {
                strConditon += " bolFormula =0 AND";
            }
            if (chkPurchasable.SelectedValue == "Checked")
            {
                strConditon += " bolPurchase=0 AND";
            }
            if (chkSaleable.SelectedValue == "Checked")
            {
                strConditon += " bolSale=0 AND";
            }
            if (strConditon.Length > 1 && strConditon.LastIndexOf("AND") > 0)
            {
                strConditon = " WHERE " + strConditon.Remove(strConditon.LastIndexOf("AND"));
            }
            return strConditon;
        }


    }
}
