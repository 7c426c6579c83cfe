/*
 * Chooses which Crystal Reports layout to create for a ledger or outstanding report. The
 * constructor stores the report types and the selection hoster. CreateCrystalReport reads the
 * user's choices from the hoster's controls by name, then switches on the stored report type and
 * returns a new report object, or null for any type it does not cover.
 */
using System;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.LedgerReports;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.LedgerReports.CrystalRpt;

namespace WELMERIO.Report.LedgerReports.Services
{
    class CrystalReportCreator : ICrystalReportObject
    {
        private eMainReportType _eMainReportType;
        private eReportType _eReportType;
        /// <summary>
        /// The hoster is read on each CreateCrystalReport call, so the layout follows the control
        /// values at that moment, not at construction.
        /// </summary>
        private SelectionHoster _hoster;

        public CrystalReportCreator(eMainReportType mainreportType, eReportType reportType, SelectionHoster hoster)
        {
            _eMainReportType = mainreportType;
            _eReportType = reportType;
            _hoster = hoster;
        }

        public ReportClass CreateCrystalReport()
        {
            // The DSummary control is read for every report type, even those whose result does not
            // depend on it. Its value is compared with "d" after ToLower, so "D" also picks the
            // details layout.
            ExMultipleChoiceBox q1Cell = (ExMultipleChoiceBox)
                                        _hoster.GetUserCtrlFromName("DSummary");
            switch (_eReportType)
            {
                case eReportType.DebtorLdger:
                case eReportType.CreditorLdger:
                case eReportType.LedgerWiseCostCenter:
                    // Example: DSummary "D" gives LedgerDetailsBalance. Any other value moves on
                    // to the summarytype control.
                    if (q1Cell.Value.ToLower() == "d")
                        return new LedgerDetailsBalance();
                    else
                    {
                        // The summarytype control may be absent. A null control falls to the
                        // non-daily summary layout in the checks below.
                        ExMultipleChoiceBox summaryCell = (ExMultipleChoiceBox)
                            _hoster.GetUserCtrlFromName("summarytype");
                        // LedgerWiseCostCenter, the general ledger type, uses LedgerSummary for
                        // the non-daily case. Debtor and creditor ledgers use
                        // DebtorCreditorSummary.
                        if (_eReportType == eReportType.LedgerWiseCostCenter)
                        {
                            if (summaryCell != null && summaryCell.Value.ToLower() == "d")
                                return new LedgerDailySummary();
                            else
                                return new LedgerSummary();
                        }
                        if (summaryCell != null && summaryCell.Value.ToLower() == "d")
                             return new LedgerDailySummary();
                        else
                             return new DebtorCreditorSummary();
                    }
                case eReportType.DebtorLdgerWithGroup:
                case eReportType.DebtorLdgerWithCategory:
                case eReportType.CreditorLdgerWithGroup:
                case eReportType.CreditorLedgerWithCategory:
                    // Grouped and categorised variants make the same two-step choice but return
                    // the group-aware layouts.
                    if (q1Cell.Value.ToLower() == "d")
                        return new LedgerDetailsBalanceGroup();
                    else
                    {
                        ExMultipleChoiceBox summaryCell = (ExMultipleChoiceBox)
                            _hoster.GetUserCtrlFromName("summarytype");
                        if (_eReportType == eReportType.LedgerWiseCostCenter)
                        {
                            if (summaryCell != null && summaryCell.Value.ToLower() == "d")
                                return new LedgerDailySummaryWithGroup();
                            else
                                return new LedgerSummaryWithGroup();
                        }
                        if (summaryCell != null && summaryCell.Value.ToLower() == "d")
                            return new LedgerDailySummaryWithGroup();
                        else
                            return new DebtorCreditorSummaryGroup();
                    }
                // Cost-center reports look only at DSummary: "d" gives the details layout, and any
                // other value gives the summary.
                case eReportType.LedgerWithCostCenter:
                if (q1Cell.Value.ToLower() == "d")
                        return new LedgerWiseCostCenterDetails();
                else
                      return new LedgerWiseCostCenterSummary();
                case eReportType.CostCenterWiseLedger:
                 if (q1Cell.Value.ToLower() == "d")
                    return new CostCenterWiseLedgerDetails();
                 else
                    return new CostCenterWiseLedgerSummary();
                // Outstanding reports ignore the detail or summary choice and get one fixed layout
                // per family.
                case eReportType.DebitorOutstanding:
                case eReportType.CreditorOutstanding:
                return new BillOutstandingSummary();
                case eReportType.DebitorOutstandingWithGroup:
                case eReportType.DebitorOutstandingWithCategory:
                case eReportType.CreditorOutstandingWithGroup:
                case eReportType.CreditorOutstandingWithCategory:
                    return new BillOutstandingWithGroupCategory();
                case eReportType.DebitorOutstandingAgeingAnalysis:
                    return new BillOutstandlingWithDateRanges();

            }
            // A report type with no case here reaches this line, and the caller receives null
            // rather than an exception.
            return null;
        }

    }
}
