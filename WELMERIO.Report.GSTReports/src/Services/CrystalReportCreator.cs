/*
 * Chooses the Crystal Reports layout for a GST report. The constructor keeps the main bill type,
 * the report type and the selection host. CreateCrystalReport reads the DSummary choice and the
 * ShowItemDetail checkbox from that host, switches on the report type and returns a new layout
 * instance. It uses the main bill type only for computation reports, and returns null when no
 * branch applies.
 */
using System;

using WELMERIO.Report.ReportingBase.Interfaces;

using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using System.Data.SqlClient;
using WELMERIO.Report.GSTReports.CrystalRpt;

namespace WELMERIO.Report.GSTReports.Services

{
    internal class CrystalReportCreator : ICrystalReportObject
    {
        #region Local Members

        /// <summary>
        /// Read only in the GSTComputation case, to pick sale or purchase layouts.
        /// </summary>
        eMainReportType _eMainReportType;
        eReportType _eReportType;
        /// <summary>
        /// Queried by name for both option controls on every CreateCrystalReport call.
        /// </summary>
        SelectionHoster _hoster;

        #endregion

        public CrystalReportCreator(eMainReportType mainreportType, eReportType reportType, SelectionHoster hoster)
        {
            _eMainReportType=mainreportType;
            _eReportType=reportType;
            _hoster = hoster;

        }
   


        public CrystalDecisions.CrystalReports.Engine.ReportClass CreateCrystalReport()
        {
            // This is a hard cast, so the DSummary control must be an ExMultipleChoiceBox. Its
            // Value is lower-cased before each comparison, so "S" and "s" both select summary.
            ExMultipleChoiceBox searchBaseOption = (ExMultipleChoiceBox)_hoster.GetUserCtrlFromName("DSummary");
            // This control is tested for null below. Its SelectedValue is compared with the exact
            // strings "Checked" and "UnChecked".
            ExCheckBox exCheckbox = (ExCheckBox)_hoster.GetUserCtrlFromName("ShowItemDetail");

            switch (this._eReportType)
            {
                // For doc-number and date-wise party registers, summary or an unchecked item box
                // gives the bill layout. Detail with the box checked gives the item layout.
                case eReportType.GSTRateDocNo:
                case eReportType.GSTRateDateWise:
                    if (searchBaseOption.Value.ToLower() == "s")
                    {
                        return new TAX_Date_String_GST_Bill();

                    }
                    else if ((searchBaseOption.Value.ToLower() == "d") && exCheckbox == null || (exCheckbox != null && exCheckbox.SelectedValue == "UnChecked"))
                    {
                        return new TAX_Date_String_GST_Bill();
                    }
                    else if ((searchBaseOption.Value.ToLower() == "d") && exCheckbox != null && exCheckbox.SelectedValue == "Checked")
                    {
                        return new TAX_Date_String_GST_ITEM();

                    }
                    break;
                // These registers use the plain GST layout for summary or an unchecked box, and
                // the item layout for detail with the box checked. For example, Value "D" with
                // "Checked" yields TAX_Date_String_GST_ITEM.
                case eReportType.GSTProductRegister:
                case eReportType.GSTProductGroupRegister:
                case eReportType.GSTProductCategoryRegister:
                case eReportType.GSTExchangeTaxRegister:
                case eReportType.GSTDatePartyRegister:
                case eReportType.GSTProductRegisterRemarks:
                case eReportType.GSTProductGroupRegisterRemarks:
                case eReportType.GSTProductCategoryRegisterRemarks:
                    if (searchBaseOption.Value.ToLower() == "s")
                    {
                        return new TAX_Date_String_GST();

                    }
                    else if ((searchBaseOption.Value.ToLower() == "d") && exCheckbox == null || (exCheckbox != null && exCheckbox.SelectedValue == "UnChecked"))
                    {
                        return new TAX_Date_String_GST();
                    }
                    else if ((searchBaseOption.Value.ToLower() == "d") && exCheckbox != null && exCheckbox.SelectedValue == "Checked")
                    {
                        return new TAX_Date_String_GST_ITEM();

                    }
                    break;
                // Unlike the groups above, HSN registers split summary and detail. "s" gives the
                // HSN layout, while an unchecked detail gives the HSN details layout.
                case eReportType.GSTDateHSNRegister:
                case eReportType.GSTExchangeDateHSNRegister:
                    if (searchBaseOption.Value.ToLower() == "s")
                    {
                        return new TAX_Date_String_GSTHSN();

                    }
                    else if ((searchBaseOption.Value.ToLower() == "d") && exCheckbox == null || (exCheckbox != null && exCheckbox.SelectedValue == "UnChecked"))
                    {
                        return new TAX_Date_String_GSTHSN_DETAILS();
                    }
                    else if ((searchBaseOption.Value.ToLower() == "d") && exCheckbox != null && exCheckbox.SelectedValue == "Checked")
                    {
                        return new TAX_Date_String_GST_ITEM();

                    }
                    break;

                // Main types other than SaleBill and PurchaseBill match neither test, so they
                // reach break and the method returns null. Any Value other than "s" takes the
                // with-rate layouts.
                case eReportType.GSTComputation:
                    if (searchBaseOption.Value.ToLower() == "s")
                    {
                        if(this._eMainReportType == eMainReportType.SaleBill) return new GSTSaleComputationSummary();
                        else if(this._eMainReportType == eMainReportType.PurchaseBill) return new GSTPurchaseComputationSummary();

                    }
                    else
                    {
                        if (this._eMainReportType == eMainReportType.SaleBill) return new GSTSaleComputationWithRate();
                        else if (this._eMainReportType == eMainReportType.PurchaseBill) return new GSTPurchaseComputationWithRate();

                    }
                    break;
                // This report type always gets the same layout, and neither option control affects
                // it.
                case eReportType.GSTHSN:
                    return new HSNWithRate();
                // These follow the same summary and detail rule as the doc-number group, but use
                // the string-date layouts.
                case eReportType.GSTRateDateWiseBilling:
                case eReportType.GSTPartyDateHSNRegister:
                    if (searchBaseOption.Value.ToLower() == "s")
                    {
                        return new TAX_String_Date_GST_Bill();

                    }
                    else if ((searchBaseOption.Value.ToLower() == "d") && exCheckbox == null || (exCheckbox != null && exCheckbox.SelectedValue == "UnChecked"))
                    {
                        return new TAX_String_Date_GST_Bill();
                    }
                    else if ((searchBaseOption.Value.ToLower() == "d") && exCheckbox != null && exCheckbox.SelectedValue == "Checked")
                    {
                        return new TAX_String_Date_GST_ITEM();

                    }
                    break;
                // This layout is also fixed, whatever options were read above.
                case eReportType.GSTHSNPurchaseSale:
                    return new TAX_Purchase_Sale_HSN_Compare();
            }


            // Reached by break from a case whose branches all failed, or by a report type with no
            // case.
            return null;
        }

    }
}
