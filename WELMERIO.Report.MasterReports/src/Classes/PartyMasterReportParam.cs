/*
 * Turns the party master selections into report parameters. Party and state picks become condition
 * strings on party.iLedgerID and Province.iProvinceID, the ledger type choice becomes
 * LedgerTypeID, and the suspended choice becomes Suspended. ContactName, Address and City always
 * get '%'. Choice values are lowercased before they are compared, so 'D' and 'd' act the same.
 */
using System;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;

namespace WELMERIO.Report.MasterReports.Classes
{
    class PartyMasterReportParam: MasterReportParamSetterBase
    {
        public PartyMasterReportParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.PartyMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
            
            ExCheckBox chkParty = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
            ExCheckBox stateParty = (ExCheckBox)hoster.GetUserCtrlFromName("stateChk");
            
            string strPartyCondt = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "partyChk", "party.iLedgerID");
            string strProvinceCondt = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "stateChk", "Province.iProvinceID");

            ExMultipleChoiceBox rdOnlyLedger = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("rdOnlyLedger");

            // Stays '%' unless the ledgerType choice is 'd', which gives "3", or 'c', which gives
            // "4"; every other value keeps '%'.
            string LedgerTypeID = "%";
            ExMultipleChoiceBox ledgerTypeChk = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("ledgerType");
            if (ledgerTypeChk.Value.ToLower() == "d")
            {
                LedgerTypeID = "3";
            }
            else if (ledgerTypeChk.Value.ToLower() == "c")
            {
                LedgerTypeID = "4";
            }

            crReport.SetParameterValue("LedgerID", strPartyCondt);
            crReport.SetParameterValue("ContactName", "%");
            crReport.SetParameterValue("Address", "%");
            crReport.SetParameterValue("City", "%");
            crReport.SetParameterValue("LedgerTypeID", LedgerTypeID);
            crReport.SetParameterValue("ProvinceID", strProvinceCondt);

            // rdOnlyLedger maps 'y' to "1" and 'n' to "0", and anything else to '%'. A value is
            // set in each case, so the Suspended parameter is never left unset.
            string sus = rdOnlyLedger.Value.ToLower();
            if (sus == "y")
            {
                crReport.SetParameterValue("Suspended", "1");
            }
            else if (sus == "n")
            {
                crReport.SetParameterValue("Suspended", "0");
            }
            else
            {
                crReport.SetParameterValue("Suspended", "%");
            }
        }
    }
}
