/*
 * Chooses which Crystal Reports report class to create for a register, from the report type fixed
 * at construction and the option controls the SelectionHoster currently holds, looked up by name.
 * CreateCrystalReport switches on the report type, and within most groups two helpers pick a
 * compact summary, item-detail or plain layout. IsCompactSummary needs DSummary "s" and
 * IsDetailWithItems needs DSummary "d", so at most one of them is true. Controls are looked up
 * again on every call, so the result follows the selections at the moment of the call.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.SalePurchaseRegisters.CrystalRpt;
using WELMERIO.Report.SalePurchaseRegisters.CrystalRpt.Date_String;
using WELMERIO.Report.SalePurchaseRegisters.CrystalRpt.String_Date;


namespace WELMERIO.Report.SalePurchaseRegisters.Services
{
    class CrystalReportCreator : ICrystalReportObject
    {
        eMainReportType _eMainReportType;
        eReportType _eReportType;
        /// <summary>
        /// Source of the option controls; each lookup is by control name, such as "DSummary",
        /// "SummaryTotal", "ShowItemDetail", "DocTaxTermDetail" and "DocTermPaSumm".
        /// </summary>
        SelectionHoster _hoster;

        public CrystalReportCreator(eMainReportType mainreportType, eReportType reportType,SelectionHoster hoster)
        {
            _eMainReportType = mainreportType;
            _eReportType = reportType;
            _hoster = hoster;
        }

        /// <summary>
        /// Returns a new report instance on each call, or null for a report type with no case
        /// below.
        /// </summary>
        public ReportClass CreateCrystalReport()
        {
            // DSummary is read without a null check here and in both helpers, so the hoster must
            // supply it. Its value is lower-cased before comparing, so "S" and "s" select the same
            // branches.
            ExMultipleChoiceBox ExSummary = _hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox;
            ExMultipleChoiceBox ExSummaryTotal = _hoster.GetUserCtrlFromName("SummaryTotal") as ExMultipleChoiceBox;
            ExCheckBox xitemDetailChkBox = _hoster.GetUserCtrlFromName("ShowItemDetail") as ExCheckBox;
            ExCheckBox xDocTermDetail = _hoster.GetUserCtrlFromName("DocTaxTermDetail")as ExCheckBox;
            switch (_eReportType)
            {
                // The two doc-term reports are chosen only when DSummary is "s" and DocTermPaSumm
                // reads exactly "Checked". DocTaxTermDetail then selects between them: DSummary
                // "S", DocTermPaSumm "Checked" and DocTaxTermDetail "Checked" give
                // RegisterDateDocTerm_VATCOL_sp. These checkbox comparisons are case-sensitive.
                // Any other DocTaxTermDetail value falls through to the general branches.
                case eReportType.DocDate:
                case eReportType.DocDate_DocNo:
                    ExCheckBox DocTerm_PaySumm = _hoster.GetUserCtrlFromName("DocTermPaSumm") as ExCheckBox;
                    
                    if (ExSummary.Value.ToLower() == "s" && DocTerm_PaySumm.SelectedValue == "Checked" && xDocTermDetail.SelectedValue=="UnChecked")
                    {
                        return new RegisterDateDocTermSP();
                    }
                    else if (ExSummary.Value.ToLower() == "s" && DocTerm_PaySumm.SelectedValue == "Checked" && xDocTermDetail.SelectedValue == "Checked")
                    {
                        return new RegisterDateDocTerm_VATCOL_sp();
                    }
                    else
                    {
                        // Testing item detail before compact summary does not change the outcome,
                        // because the two helpers cannot both be true.
                        if (IsDetailWithItems())
                            return new Date_StringRAW_With_Item();
                        else if (IsCompactSummary())
                            return new String_DateRAW();
                        else
                            return new Date_StringRAW();
                    }
                // Uses the same three report classes as the DocDate fallback. Here the compact
                // summary is tested first.
                case eReportType.DocDate_Party:
                case eReportType.DocDate_User:
                    if (IsCompactSummary())
                        return new String_DateRAW();
                    else
                    {
                        if (IsDetailWithItems())
                            return new Date_StringRAW_With_Item();
                        else
                            return new Date_StringRAW();
                    }
                // This group has no item-detail variant, so ShowItemDetail has no effect on it.
                case eReportType.DocDate_Product:
                    if (IsCompactSummary())
                        return new StringDateRAW_ITM_LVL();
                    else
                        return new Date_StringRAW_ITM_LVL();
                // Like the party and user group, but all three outcomes use the item-level
                // (ITM_LVL) report classes.
                case eReportType.DocDate_PCategory:
                case eReportType.DocDate_PGroup:
                case eReportType.DocDate_Agent:
                case eReportType.DocDate_Ledger:
                case eReportType.DocDate_Taxtype:
                    if (IsCompactSummary())
                        return new StringDateRAW_ITM_LVL();
                    else
                    {
                        if (IsDetailWithItems())
                            return new Date_StringRAW_With_Item_ITM_LVL();
                        else
                            return new Date_StringRAW_ITM_LVL();
                    }
                // Both paths return StringDateRAW_ITM_LVL, so these report types get that class
                // whatever the option controls hold.
                case eReportType.DateProduct_Date:
                case eReportType.DateProduct_Party:
                case eReportType.DateProduct_Agent:
                    if (IsCompactSummary())
                        return new StringDateRAW_ITM_LVL();
                    return new StringDateRAW_ITM_LVL();

                case eReportType.DatePGrp_date:
                case eReportType.DatePGROUP_PCategory:
                case eReportType.DatePGroup_Party:
                case eReportType.DatePCategory_pDate:
                case eReportType.DatePCategory_Pgroup:
                case eReportType.DatePCatgory_Pcategory:
                    if (IsCompactSummary())
                        return new StringDateRAW_ITM_LVL();
                    else
                    {
                        if (IsDetailWithItems())
                            return new StringDateRAW_With_Item_ITM_LVL();
                        else
                            return new StringDateRAW_ITM_LVL();
                    }
                // These report types stay on the String_DateRAW family rather than the item-level
                // classes.
                case eReportType.PartyPCategory_Date:
                case eReportType.PartyPGrp_date:
                case eReportType.PartyDate:
                case eReportType.UserDate:

                    if (IsCompactSummary())
                        return new String_DateRAW();
                    else
                    {
                        if (IsDetailWithItems())
                            return new String_DateRAW_With_Item();
                        else
                            return new String_DateRAW();
                    }
                case eReportType.PartyPCategory_PGroup:
                case eReportType.PartyPCategory_Pcategory:
                case eReportType.PartyPGroup_PGroup:
                case eReportType.PartyPGroup_PCategory:
                case eReportType.PartyProductDate:
                case eReportType.PartyPGroupDate:
                case eReportType.PartyPCategoryDate:
                case eReportType.PartyAgentDate:
                    if (IsCompactSummary())
                        return new StringDateRAW_ITM_LVL();
                    else
                    {
                        if (IsDetailWithItems())
                            return new StringDateRAW_With_Item_ITM_LVL();
                        else
                            return new StringDateRAW_ITM_LVL();
                    }
                // A compact summary gives String_DateRAW, while the detail and plain outcomes use
                // the item-level StringDateRAW classes.
                case eReportType.AgentDate:
                case eReportType.AgentProduct:
                case eReportType.AgentParty:
                    if (IsCompactSummary())
                        return new String_DateRAW();
                    else
                    {
                        if (IsDetailWithItems())
                            return new StringDateRAW_With_Item_ITM_LVL();
                        else
                            return new StringDateRAW_ITM_LVL();
                    }
                // Any report type not listed above, including DocDate variants not named here,
                // yields null.
                default:
                    return null;
            }
        }
        /// <summary>
        /// True only when DSummary is "d" (any case) and a ShowItemDetail control exists and reads
        /// exactly "Checked". A missing checkbox gives false.
        /// </summary>
        private bool IsDetailWithItems()
        {
            ExMultipleChoiceBox ExSummary = _hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox;
            ExCheckBox xchkBox = _hoster.GetUserCtrlFromName("ShowItemDetail") as ExCheckBox;
            if (ExSummary.Value.ToString().ToLower() == "d")
            {
                if (xchkBox != null && xchkBox.SelectedValue == "Checked")
                    return true;
                else
                    return false;
            }
            return false;
        }
        /// <summary>
        /// True only when DSummary is "s" (any case) and a SummaryTotal control exists whose value,
        /// lower-cased, is "c". For example, "S" with "C" gives true, and "S" with SummaryTotal
        /// missing gives false.
        /// </summary>
        private bool IsCompactSummary()
        {
            ExMultipleChoiceBox ExSummary = _hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox;
            ExMultipleChoiceBox ExSummaryTotal = _hoster.GetUserCtrlFromName("SummaryTotal") as ExMultipleChoiceBox;
            ExCheckBox xitemDetailChkBox = _hoster.GetUserCtrlFromName("ShowItemDetail") as ExCheckBox;

            if (ExSummary.Value.ToString().ToLower()=="s")
            {
                if (ExSummaryTotal != null && ExSummaryTotal.Value.ToLower() == "c")
                    return true;
                else
                    return false;
            }
            return false;
        }
    }
}
