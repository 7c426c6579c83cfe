/*
 * Serves as the base for the batch register parameter setters by choosing the bill and return-bill
 * data sources from the main report type, which subclasses then pass into their register objects.
 * Both constructors run the base constructor first and then InitializeBills, which reads
 * _mainReportType. SetRegisterUserParametters applies the user's selections to one or both sources
 * depending on the register type. The two SetParametters overrides here do nothing, so the
 * three-argument one is left for subclasses to fill.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System.Windows.Forms;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.Classes
{
    class BatchRegisterReporParamSetter : BatchRegisterReport_Base
    {
        /// <summary>
        /// Data source for the main documents; it stays null when the main report type matches none
        /// of the four register types.
        /// </summary>
        protected DayRegisterBase _bill;
        protected DayRegisterBase _returnBill;
        #region Constructor

        public BatchRegisterReporParamSetter(eMainReportType emainReportType, ICompanySettings settings)
            : base(emainReportType, settings)
        {
            InitializeBills();
        }

        public BatchRegisterReporParamSetter(eMainReportType emainReportType, ICompanySettings settings, DBH dbh)
            : base(emainReportType, settings, dbh)
        {
            InitializeBills();
        }
        protected void InitializeBills()
        {
            // For return registers, each field gets its own return-data object of the same kind,
            // so _returnBill alone can serve as the source.
            if (_mainReportType == eMainReportType.SaleRegister)
            {
                _bill = new SaleRegisterBillDataWithBatch(eMainReportType.Sale);
                _returnBill = new SaleReturnRegisterBillDataWithBatch(eMainReportType.SaleReturnRegister);
            }
            else if (_mainReportType == eMainReportType.PurchaseRegister)
            {
                _bill = new PurchaseRegisterBillDataWithBatch(eMainReportType.Purchase);
                _returnBill = new PurchaseReturnRegisterBillDataWithBatch(eMainReportType.PurchaseReturnRegister);
            }
            else if (_mainReportType == eMainReportType.SaleReturnRegister)
            {
                _bill = new SaleReturnRegisterBillDataWithBatch(eMainReportType.SaleReturnRegister);
                _returnBill = new SaleReturnRegisterBillDataWithBatch(eMainReportType.SaleReturnRegister);
            }
            else if (_mainReportType == eMainReportType.PurchaseReturnRegister)
            {
                _bill = new PurchaseReturnRegisterBillDataWithBatch(eMainReportType.PurchaseReturnRegister);
                _returnBill = new PurchaseReturnRegisterBillDataWithBatch(eMainReportType.PurchaseReturnRegister);
            }
        }
        #endregion

        #region ICrystalReportParameters Members

        protected void SetRegisterUserParametters(SelectionHoster hoster)
        {
            // Sale and purchase registers cover documents and their returns, so both sources get
            // the selections; return registers use only _returnBill.
            if (_mainReportType == eMainReportType.SaleRegister || _mainReportType == eMainReportType.PurchaseRegister)
            {
                SetRegisterUserParametters(hoster, _bill);
                SetRegisterUserParametters(hoster, _returnBill);
            }
            else
            {
                SetRegisterUserParametters(hoster, _returnBill);
            }
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {

        }
        /// <summary>
        /// Empty overload, so calls that pass unit, summary, total, item and aggregate choices have
        /// no effect here.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster, string UOM, string sumdetail, string reportTot, string showItems, string AggTotalChoice)
        {

        }
        #endregion
    }
}
