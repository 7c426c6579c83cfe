/*
 * Base implementation of ICrystalReportParam that report-specific setters derive from. It holds
 * the main report type and company settings given at construction. It also holds flags that a
 * worker sets to mark a report as a data-table report or a custom-object report.
 * SetReportCommonBasicInfo fills the header parameters that reports share: company details, a
 * title and a from/to date line. The other members are no-ops or permissive defaults, so a derived
 * class overrides only what its report needs.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows.Forms;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using CrystalDecisions.Shared;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls;

namespace WELMERIO.Report.ReportCtrls.Classes
{
    public class ReportParamSetterBase : ICrystalReportParam
    {
        protected eMainReportType _mainReportType;
        protected ICompanySettings _settings;
        protected bool _IsDataTableReport = false;
        protected bool _IsCustomObjReportWithCrystal = false;
        public IReportWorker ReportWorker { get; set; }

        public bool IsDataTableReport
        {
            get { return _IsDataTableReport; }
            set { _IsDataTableReport = value; }
        }

        public bool IsCustomObjReportWithCrystal
        {
            get { return _IsCustomObjReportWithCrystal; }
            set { _IsCustomObjReportWithCrystal = value; }
        }

        public ReportParamSetterBase(eMainReportType type, ICompanySettings settings)
        {
            this._mainReportType = type;
            this._settings = settings;
        }

        /// <summary>
        /// Writes the header into crReport, which must define the parameters CompanyName, ADDL1,
        /// ADDL2, EMAIL, COMPANYPHONE, ReportName and FromToDate and a text object txtApplication.
        /// When no settings were supplied, nothing at all is written.
        /// </summary>
        public virtual void SetReportCommonBasicInfo(ReportClass crReport, eStockValuationPriceType priceType, string reportName, string fromtodate)
        {
            if (_settings == null)
            {
                return;
            }

            crReport.SetParameterValue("CompanyName", _settings.CompanyName);
            // The address lines are joined with one space, so L1 'Main Rd' and L2 'Sector 4' give
            // 'Main Rd Sector 4'.
            crReport.SetParameterValue("ADDL1", _settings.CompanyAddressL1 + " " + _settings.CompanyAddressL2);
            crReport.SetParameterValue("ADDL2", _settings.CompanyState + " " + _settings.CompanyAddressPin);
            crReport.SetParameterValue("EMAIL", _settings.CompanyEmail);
            crReport.SetParameterValue("COMPANYPHONE", _settings.CompanyPhone);

            // For any price type other than CustomSelection, the title comes from the price type
            // and reportName is ignored. A price type matched by none of the branches leaves
            // ReportName unset.
            if (priceType != eStockValuationPriceType.CustomSelection)
            {
                if (priceType == eStockValuationPriceType.AverageRate)
                {
                    crReport.SetParameterValue("ReportName", "STOCK VALUATION (AVG RATE)");
                }
                else if (priceType == eStockValuationPriceType.MRPRate)
                {
                    crReport.SetParameterValue("ReportName", "STOCK VALUATION (MARKET PRICE)");
                }
                else if (priceType == eStockValuationPriceType.FullMRP)
                {
                    crReport.SetParameterValue("ReportName", "STOCK VALUATION (MRP)");
                }
                else if (priceType == eStockValuationPriceType.PurchaseRate)
                {
                    crReport.SetParameterValue("ReportName", "STOCK VALUATION (PURCHASE RATE)");
                }
                else if (priceType == eStockValuationPriceType.SaleRate)
                {
                    crReport.SetParameterValue("ReportName", "STOCK VALUATION (SALE RATE)");
                }
                else if (priceType == eStockValuationPriceType.FIFOCostRate)
                {
                    crReport.SetParameterValue("ReportName", "STOCK VALUATION (FIFO)");
                }
            }
            else
            {
                // Only under CustomSelection does the caller's reportName become the title,
                // upper-cased, so it must not be null here.
                crReport.SetParameterValue("ReportName", reportName.ToUpper());
            }

            // fromtodate is always upper-cased, so it must be non-null for every price type.
            crReport.SetParameterValue("FromToDate", fromtodate.ToUpper());

            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }

        /// <summary>
        /// Overload for reports without a price type; passing CustomSelection makes the given
        /// reportName the title.
        /// </summary>
        public virtual void SetReportCommonBasicInfo(ReportClass crReport, string reportName, string fromtodate)
        {
            SetReportCommonBasicInfo(crReport, eStockValuationPriceType.CustomSelection, reportName, fromtodate);
        }

        public virtual void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {

        }

        /// <summary>
        /// Returns null by default; ReportWorkerBaseDataTable returns whatever an override gives
        /// back here.
        /// </summary>
        public virtual DataTable GetReportDataTable(ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            return null;
        }

        public virtual void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster, string UOM, string sumdetail, string reportTot, string showItems, string AggTotalChoice)
        {

        }

        /// <summary>
        /// Validation and the data check both return true by default, so the worker proceeds unless
        /// a derived class objects.
        /// </summary>
        public virtual bool validateReportConditions(SelectionHoster hoster)
        {
            return true;
        }

        public virtual bool DataPresentinReport()
        {
            return true;
        }
    }
}
