/*
 * Fills Crystal GST reports: each class here picks a GST register, applies the user's selections,
 * and hands the resulting data and parameters to the report. Most classes follow one sequence: set
 * `_gstBill`, call `SetUserParametters`, build a register query over `_gstBill` and `_dbh`, pass
 * it to `AssignDatabaseDataToReport`, call `SetReportParametters`, then write the heading and
 * period. The purchase–sale comparison builds two registers and binds their combined summary
 * directly. The HSN rate report binds no data here and only passes parameters, one of them a SQL
 * filter fragment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.DBHelper.Classes.DayRegister.GST;
using WELMERIO.Report.DBHelper.Classes.DayRegister.GST.HSN;
using WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo;



namespace WELMERIO.Report.GSTReports.Classes
{
    class GSTDateProductWise : GSTReportParamBase
    {
        public GSTDateProductWise(eMainReportType mainReportType, eReportType eReportType, ICompanySettings settings, DBH dbh)
            : base(mainReportType, eReportType, settings, dbh)
        {
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // The register is set up first because `_gstBill` is handed to the register query
            // built below, after the user's selections have been applied.
            InitializeGSTRegisters();
            SetUserParametters(hoster);

            // Same flow as the party-wise class below; only the register query type differs, which
            // groups the register by date and product.
            Date_ProductRegisterWithGST date_ProductRegisterWithGST = new Date_ProductRegisterWithGST(this._gstBill, this._dbh);

            this.AssignDatabaseDataToReport(crReport, hoster, date_ProductRegisterWithGST);
            this.SetReportParametters(hoster, crReport, _reportType);
            // The heading is upper-cased and trimmed before use, and the period text comes from
            // the hoster's from/to or up-to date selection.
            base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }

    class GSTDateParty_PartyDateWise : GSTReportParamBase
    {
        public GSTDateParty_PartyDateWise(eMainReportType mainReportType, eReportType eReportType, ICompanySettings settings, DBH dbh)
            : base(mainReportType, eReportType, settings, dbh)
        {
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            InitializeGSTRegisters();
            SetUserParametters(hoster);

            Date_PartyRegisterWithGST Date_PartyRegisterWithGST = new Date_PartyRegisterWithGST(this._gstBill, this._dbh);

            this.AssignDatabaseDataToReport(crReport, hoster, Date_PartyRegisterWithGST);
            this.SetReportParametters(hoster, crReport, _reportType);
            base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }

    class GSTExchangeDocNoWise : GSTReportParamBase
    {
        public GSTExchangeDocNoWise(eMainReportType mainReportType, eReportType eReportType, ICompanySettings settings, DBH dbh)
            : base(mainReportType, eReportType, settings, dbh)
        {
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {

            // Uses the sale exchange register directly instead of calling
            // `InitializeGSTRegisters`, so this report always reads exchange data.
            this._gstBill = new GSTSaleExchange();

            SetUserParametters(hoster);

            Date_DocNoRegisterExchangeWithGST date_DocNoRegisterWithGST = new Date_DocNoRegisterExchangeWithGST(this._gstBill, this._dbh);

            this.AssignDatabaseDataToReport(crReport, hoster, date_DocNoRegisterWithGST);
            this.SetReportParametters(hoster, crReport, _reportType);
            base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }

    class GSTPurchaseSaleComparison : GSTReportParamBase
    {
        /// <summary>
        /// The two registers being compared; `SetParametters` creates both before applying user
        /// selections to them.
        /// </summary>
        GSTRegisterBase _gstPurchase;
        GSTRegisterBase _gstSale;
        public GSTPurchaseSaleComparison(eMainReportType mainReportType, eReportType eReportType, ICompanySettings settings, DBH dbh)
            : base(mainReportType, eReportType, settings, dbh)
        {
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            this._gstPurchase = new GSTPurchaseBill();
            this._gstSale = new GSTSaleBill();

            // The same hoster is applied to both registers, so purchase and sale use identical
            // filters and period and the comparison lines up.
            SetUserParametters(this._gstPurchase, hoster);
            SetUserParametters(this._gstSale, hoster);

            PurchaseSaleHSN purchaseSaleHSN = new PurchaseSaleHSN(this._gstPurchase, this._gstSale, this._dbh);

            // The summary collection is bound with `SetDataSource` instead of
            // `AssignDatabaseDataToReport`, and `SetReportParametters` is not called, so every
            // layout parameter the report needs is set by hand below.
            IEnumerable<CrystalRegisterBillWithGSTDTO> items = purchaseSaleHSN.Summary();

            crReport.SetDataSource(items);

            // Fixed layout for the comparison: dates are not headed as months, supplier date and
            // group-1 heads are shown, item details, daily totals and document remarks are hidden,
            // and the group-1 value type is empty.
            crReport.SetParameterValue("DATEHEADASMONTH", false);
            crReport.SetParameterValue("SUPPDATEHEAD", true);
            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
            crReport.SetParameterValue("SHOWITEMDETAILS", false);
            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
            crReport.SetParameterValue("SHOWDOCREMARKS", false);
            crReport.SetParameterValue("Group1ValType", "");

            base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));

        }
    }

    class GSTHSNDateDocNo : GSTReportParamBase
    {
        public GSTHSNDateDocNo(eMainReportType mainReportType, eReportType eReportType, ICompanySettings settings, DBH dbh)
            : base(mainReportType, eReportType, settings, dbh)
        {
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            InitializeGSTRegisters();
            // The exchange register's date-wise HSN report takes the exchanged lines only.
            if (_reportType == eReportType.GSTExchangeDateHSNRegister)
            {
                // Replaces whatever register `InitializeGSTRegisters` chose. Other HSN report
                // types keep the initialised one.
                this._gstBill = new GSTSaleExchange();
            }
            SetUserParametters(hoster);

            Date_DocNoRegisterWithGSTHSN date_DocNoRegisterWithGSTHSN = new Date_DocNoRegisterWithGSTHSN(this._gstBill, this._dbh);

            this.AssignDatabaseDataToReport(crReport, hoster, date_DocNoRegisterWithGSTHSN);
            this.SetReportParametters(hoster, crReport, _reportType);
            base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }

    class GSTHSNRate : GSTReportParamBase
    {
        public GSTHSNRate(eMainReportType mainReportType, eReportType eReportType, ICompanySettings settings, DBH dbh)
            : base(mainReportType, eReportType, settings, dbh)
        {
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // Both controls are looked up by name and cast, so a control with a different type
            // under either name throws at the cast.
            ExMultipleChoiceBox exMultipleChoiceBox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("hsnReportType");
            ExMultipleChoiceBox exMultipleChoiceBoxHSN = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("hsnTaxBasedOn");

            // No data source is set in this method; the report is driven only by the parameters
            // below.
            IsCustomObjReportWithCrystal = false;

            string wherecondition = "";

            // Values are compared lower-cased, so "S" and "s" both give ASSIGNED; any value other
            // than s or u, including empty, gives ALL.
            if (exMultipleChoiceBox.Value.ToLower() == "s")
            {
                crReport.SetParameterValue("REPORTTYPE", "ASSIGNED");
            }
            else if (exMultipleChoiceBox.Value.ToLower() == "u")
            {
                crReport.SetParameterValue("REPORTTYPE", "UNASSIGNED");
            }
            else
            {
                crReport.SetParameterValue("REPORTTYPE", "ALL");
            }

            // The tax-basis filter is skipped for the unassigned view. For example, hsnReportType
            // "u" with hsnTaxBasedOn "t" leaves the condition empty.
            if (exMultipleChoiceBox.Value.ToLower() != "u")
            {
                if (exMultipleChoiceBoxHSN.Value.ToLower() == "t")
                {
                    // Each fragment starts with AND, so it is meant to be appended after an
                    // existing condition. A tax-basis value other than t, p or c adds no filter.
                    wherecondition = " AND TaxRule.vBasedOn ='Taxable Value' ";
                }
                else if (exMultipleChoiceBoxHSN.Value.ToLower() == "p")
                {
                    wherecondition = " AND TaxRule.vBasedOn='Product Value' ";
                }
                else if (exMultipleChoiceBoxHSN.Value.ToLower() == "c")
                {
                    wherecondition = " AND TaxRule.vBasedOn='cess' ";
                }
            }

            // Always set, even when empty, so the report never runs with this parameter
            // unassigned.
            crReport.SetParameterValue("WHERECONDITION", wherecondition);
            base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }
}
