/*
 * Builds the bill-data objects a sale or purchase register report uses and hands the user's
 * selection to them. The constructors call InitializeBills, which picks the objects from the main
 * report type and stores them in the shared _bill and _returnBill fields.
 * SetRegisterUserParametters then passes the selection hoster to each object the same type uses,
 * so it depends on InitializeBills having run first.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.DayRegister;
using WELMERIO.Report.DBHelper.Classes.DayRegister.DocNo;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to Set common Parameters For all Register.
    /// </summary>
    internal class RegisterReporParamSetter:RegisterReport_Base
    {
        #region  member variables
        /// <summary>
        /// Bill data for sales or purchases; assigned only for the sale and purchase register
        /// types, and left null for every other type.
        /// </summary>
        protected DayRegisterBase _bill;
        /// <summary>
        /// Return bill data; assigned for all four register types that InitializeBills handles.
        /// </summary>
        protected DayRegisterBase _returnBill;
        #endregion //member variables
        #region constructors
        /// <summary>
        /// Initialize the instance of RegisterReporParamSetter.
        /// </summary>
        /// <param name="emainReportType"></param>
        /// <param name="settings"></param>
        public RegisterReporParamSetter(eMainReportType emainReportType, ICompanySettings settings) 
            : base(emainReportType, settings)
        {
            // Runs once the base constructor returns, so both fields are ready before any
            // parameter-setting call.
            InitializeBills();
        }
        /// <summary>
        /// Initialize the instance of RegisterReporParamSetter.
        /// </summary>
        /// <param name="emainReportType"></param>
        /// <param name="settings"></param>
        public RegisterReporParamSetter(eMainReportType emainReportType, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh) 
            : base(emainReportType, settings, dbh)
        {
            // Same setup as the other constructor; the database helper goes only to the base.
            InitializeBills();
        }
        #endregion //constructors
        #region protected methods
        /// <summary>
        /// Main register types fill both fields, return register types fill only _returnBill, and
        /// any other type leaves both null. For example, ePurchaseRegister gives
        /// PurchaseRegisterBillData plus PurchaseReturnRegisterBillData.
        /// </summary>
        protected void InitializeBills()
        {
            if (_mainReportType == eMainReportType.eSaleRegister)
            {
                _bill = new SaleRegisterBillData(eMainReportType.Sale);
                _returnBill = new SaleReturnRegisterBillData(eMainReportType.eSaleReturnRegister);
            }
            else if (_mainReportType == eMainReportType.eSaleReturnRegister)
            {
                _returnBill = new SaleReturnRegisterBillData(eMainReportType.eSaleReturnRegister);
            }
            else if (_mainReportType == eMainReportType.ePurchaseRegister)
            {
                _bill = new PurchaseRegisterBillData(eMainReportType.Purchase);
                _returnBill = new PurchaseReturnRegisterBillData(eMainReportType.ePurchaseReturnRegister);
            }
            else if (_mainReportType == eMainReportType.ePurchaseReturnRegister)
            {
                _returnBill = new PurchaseReturnRegisterBillData(eMainReportType.ePurchaseReturnRegister);
            }
        }

        protected void SetRegisterUserParametters(SelectionHoster hoster)
        {
            // Matches the branches in InitializeBills: main register types pass the hoster to the
            // bill object first and then to the return object.
            if(_mainReportType == eMainReportType.eSaleRegister || _mainReportType == eMainReportType.ePurchaseRegister)
            {
                 SetRegisterUserParametters(hoster, _bill);
                 SetRegisterUserParametters(hoster, _returnBill);
            }
            else
            {
                // Return register types reach here with only _returnBill assigned; other types
                // also land here, with _returnBill still null.
                SetRegisterUserParametters(hoster, _returnBill);
            }
        }
        #endregion //protected methods
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
        }
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster, string UOM, string sumdetail, string reportTot, string showItems, string AggTotalChoice)
        {
            
        }
    }
}
