/*
 * Chooses which Crystal report layout class to create for a tax register report. The choice
 * depends on the report type given to the constructor and on the current values of summary
 * controls, which are looked up by name through the SelectionHoster. CreateCrystalReport switches
 * on the report type and, for some types, asks IsDetailWithItems and IsCompactSummary for a
 * decision. Those two helpers read the controls on every call, so the layout follows the user's
 * selection at creation time, not at construction. Report types that no case lists produce null.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.TaxRegister.CrystalRpt;

namespace WELMERIO.Report.TaxRegister.Services
{
    class CrystalReportCreator : ICrystalReportObject
    {
        eMainReportType _eMainReportType;
        eReportType _eReportType;

        /// <summary>
        /// Supplies the selection controls by name. Both helpers cast and dereference the
        /// "DSummary" control without a null check, so the hoster must contain it.
        /// </summary>
        SelectionHoster _hoster;
        public CrystalReportCreator(eMainReportType mainreportType, eReportType reportType, SelectionHoster hoster)
        {
            _eMainReportType = mainreportType;
            _eReportType = reportType;
            _hoster = hoster;
        }

        public CrystalDecisions.CrystalReports.Engine.ReportClass CreateCrystalReport()
        {
            switch (_eReportType)
            {
                case eReportType.PurchaseTaxRegisterDatewise:
                    return new TaxRegisterDateWise();

                case eReportType.PurchaseTaxRegisterProduct:
                    // The two checks cannot both be true, because one needs DSummary "d" and the
                    // other needs "s". For example, "D" with ShowItemDetail checked gives the
                    // With_Item layout, "S" with SummaryTotal "C" gives TAX_String_DateRAW, and
                    // any other combination gives TAX_Date_StringRAW.
                    if (IsDetailWithItems()) return new TAX_Date_StringRAW_With_Item();
                    else if (IsCompactSummary()) return new TAX_String_DateRAW();
                    return new TAX_Date_StringRAW();

                case eReportType.PurchaseTaxRegisterProductDetailed:
                    var canModule = IsCompactSummary();
                    return new TAX_StringDateRAW_ITM_LVL();

                case eReportType.PurchaseTaxRegisterDateProduct:
                    var candeModule = IsCompactSummary();
                    return new TAX_Date_StringRAW_ITM_LVL();

                case eReportType.PurchaseTaxRegisterDateProductGroup:
                    // For this type, and for the other grouped types below, the compact-summary
                    // branch returns the same class as the fallback. Only the detail-with-items
                    // selection changes the layout.
                    if (IsCompactSummary()) return new TAX_Date_StringRAW_ITM_LVL();
                    else if (IsDetailWithItems()) return new TAX_Date_StringRAW_With_Item_ITM_LVL();
                    return new TAX_Date_StringRAW_ITM_LVL();

                case eReportType.PurchaseTaxRegisterProductGroup:
                    if (IsCompactSummary()) return new TAX_StringDateRAW_ITM_LVL();
                    else if (IsDetailWithItems()) return new TAX_StringDateRAW_With_Item_ITM_LVL();
                    return new TAX_StringDateRAW_ITM_LVL();

                case eReportType.PurchaseTaxRegisterTaxType:
                    var ccanModule = IsCompactSummary();
                    return new TAX_DateStringRAW_ITM_LVL_TAXTYPE();

                case eReportType.PurchaseTaxRegisterProductCategory:

                    if (IsCompactSummary()) return new TAX_StringDateRAW_ITM_LVL();
                    else if (IsDetailWithItems()) return new TAX_StringDateRAW_With_Item_ITM_LVL();
                    return new TAX_StringDateRAW_ITM_LVL();

                case eReportType.PurchaseTaxRegisterDateProductCategory:
                    if (IsCompactSummary()) return new TAX_Date_StringRAW_ITM_LVL();
                    else if (IsDetailWithItems()) return new TAX_Date_StringRAW_With_Item_ITM_LVL();
                    return new TAX_Date_StringRAW_ITM_LVL();


            }
            // Reached for any report type without a case here, such as an unlisted eReportType
            // value. Callers receive null.
            return null;
        }

        /// <summary>
        /// Returns true only when DSummary's value lowercases to "d" and the ShowItemDetail
        /// checkbox exists with SelectedValue exactly "Checked". That comparison is case-sensitive.
        /// A missing checkbox gives false.
        /// </summary>
        private bool IsDetailWithItems()
        {
            var cboSummary = (ExMultipleChoiceBox)_hoster.GetUserCtrlFromName("DSummary");
            var chkShowItemDetail = (ExCheckBox)_hoster.GetUserCtrlFromName("ShowItemDetail");
            if (cboSummary.Value.ToString().ToLower() == "d")
            {
                if (chkShowItemDetail != null)
                {
                    if (chkShowItemDetail.SelectedValue == "Checked")
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;

        }
        /// <summary>
        /// Returns true only when DSummary's value lowercases to "s" and a SummaryTotal control
        /// exists whose value lowercases to "c". A missing SummaryTotal control gives false.
        /// </summary>
        private bool IsCompactSummary()
        {
            var cboSummary = (ExMultipleChoiceBox)_hoster.GetUserCtrlFromName("DSummary");
            var cboSummaryTotal = (ExMultipleChoiceBox)(_hoster.GetUserCtrlFromName("SummaryTotal"));
            var chkShowItemDetail = (ExCheckBox)(_hoster.GetUserCtrlFromName("ShowItemDetail"));
            if (cboSummary.Value.ToString().ToLower() == "s")
            {
                if (cboSummaryTotal != null)
                {
                    if (cboSummaryTotal.Value.ToLower() == "c")
                    {
                        return true;
                    }
                }
                return false;
            }

            return false;

        }



    }
}
