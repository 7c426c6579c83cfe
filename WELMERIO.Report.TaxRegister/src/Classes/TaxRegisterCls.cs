/*
 * Builds tax register reports through three report classes that derive from
 * TaxRegisterReport_Base, one each for product category, product group and single product, plus a
 * plain row type, TaxRegisterDTO. Each report class keeps the sub-report type it is given at
 * construction and hands the main type, settings and database handle to the base. When
 * SetParametters runs, it creates the matching day-register database helper from the main and
 * sub-report types, the base's bill and return-bill values and its handle. It then passes that
 * helper to the base's parpreCrystalReport along with the hoster, Crystal report and presenter.
 */
using System;
using System.Data.SqlClient;
using WELMERIO.Report.ReportingBase.Classes;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.TaxRegister.Classes
{
    //Product Category
    class TaxProductCategoryDateWise : TaxRegisterReport_Base
    {
        /// <summary>
        /// Goes both into the database helper and into parpreCrystalReport, so the query and the
        /// report layout use the same variant.
        /// </summary>
        private eReportType _subReportType;

        public TaxProductCategoryDateWise(eMainReportType type, eReportType report, WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            this._subReportType = report;
        }

        public override void SetParametters(ReportClass crReport, ReportCtrls.ExCtrls.ReportPresenter reportPresenter, ReportCtrls.SelectionHoster hoster)
        {
            // The helper is built anew on each call, so it takes base._bill and base._returnBill
            // as they stand when SetParametters runs, not as they stood at construction.
            DBHelper.Classes.DayRegister.Date_Product_Category.Day_ProductCategoryRegister dbHelper = new DBHelper.Classes.DayRegister.Date_Product_Category.Day_ProductCategoryRegister(this._mainReportType, this._subReportType, base._bill, base._returnBill,base._dbh);
            parpreCrystalReport(hoster, crReport, dbHelper, reportPresenter, this._subReportType, true);
            
        } 
    }

    //Product Group
    class TaxProductGroupDateWise : TaxRegisterReport_Base
    {
        private eReportType _subReportType;

        public TaxProductGroupDateWise(eMainReportType type, eReportType report, WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            this._subReportType = report;
        }

        public override void SetParametters(ReportClass crReport, ReportCtrls.ExCtrls.ReportPresenter reportPresenter, ReportCtrls.SelectionHoster hoster)
        {
            DBHelper.Classes.DayRegister.Date_Product_Group.Day_ProductGroupRegister dbHelper = new DBHelper.Classes.DayRegister.Date_Product_Group.Day_ProductGroupRegister(this._mainReportType, this._subReportType, base._bill, base._returnBill, base._dbh);
            parpreCrystalReport(hoster, crReport, dbHelper, reportPresenter, this._subReportType, true);
            
        }
    }

    //Tax DTO
    public class TaxRegisterDTO
    {
        public DateTime dteDocDate { get; set; }
        public int iSBNO { get; set; }
        public int iMBNO { get; set; }
        public string vTypeAMT { get; set; }
        public string vBillType { get; set; }
        public double dAmount { get; set; }
        public string vTaxLedger { get; set; }

        /// <summary>
        /// Only the date is set, to the current local time; the numbers stay zero and the strings
        /// stay null.
        /// </summary>
        public TaxRegisterDTO()
        {
            dteDocDate = DateTime.Now;
        }

        /// <summary>
        /// The amount type is fixed to "C" and the ledger to "~", and vBillType stays null; for
        /// example, (date, 5, 0, 120.5) gives iSBNO 5, iMBNO 0 and dAmount 120.5.
        /// </summary>
        public TaxRegisterDTO(DateTime dDate,int sBill,int mBill, double amount)
        {
            this.dteDocDate = dDate;
            this.iSBNO = sBill;
            this.iMBNO = mBill;
            this.vTypeAMT = "C";
            this.dAmount = amount;
            this.vTaxLedger = "~";
        }
    }

    class TaxRegisterProductDateWise : TaxRegisterReport_Base
    {
        private eReportType _subReportType;

        /// <summary>
        /// Unlike the other two classes, this constructor takes settings before the sub-report
        /// type, so callers must pass its arguments in that order.
        /// </summary>
        public TaxRegisterProductDateWise(eMainReportType type, WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings settings, eReportType subreport, DBH dbh)
            : base(type, settings, dbh)
        {
            this._subReportType = subreport;
        }

        public override void SetParametters(ReportClass crReport, ReportCtrls.ExCtrls.ReportPresenter reportPresenter, ReportCtrls.SelectionHoster hoster)
        {
            // Follows the same steps as the category and group classes; only the helper type
            // differs.
            DBHelper.Classes.DayRegister.Date_Product.Day_ProductRegister dbHelper = new DBHelper.Classes.DayRegister.Date_Product.Day_ProductRegister(this._mainReportType, this._subReportType, base._bill, base._returnBill,base._dbh);
            parpreCrystalReport(hoster, crReport, dbHelper, reportPresenter, this._subReportType, true);
        }

    }

}
