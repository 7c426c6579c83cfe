/*
 * Drives the building of a report from the user's selections. A worker is built with company
 * settings, a factory that creates the Crystal report object, and a parameter setter.
 * CreateCrystalObjFromParam then runs fixed steps: stop if the report is flagged unavailable, ask
 * the setter to validate, create the report, let the setter fill parameters, check for data, and
 * finally save the user's options. ReportWorkerBaseDataTable takes the data-table path instead: it
 * marks its setter as a data-table report and returns the setter's DataTable after saving the
 * options.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using System.Windows.Forms;
using System.Data;

namespace WELMERIO.Report.ReportCtrls.Classes
{
    public class ReportWorkerBase : IReportWorker
    {
        protected ICompanySettings _settings;
        protected ICrystalReportParam _reportParamSetter;
        protected ICrystalReportObject _report;
        
        /// <summary>
        /// Set only by SaveSettingsUsing; when true, the presenter's options are saved under
        /// _keySaveName.
        /// </summary>
        protected bool _saveSettings=false;
        protected string _keySaveName = string.Empty;
        
        private bool _dontShow = false;

        public ReportWorkerBase(ICompanySettings settings, ICrystalReportObject reportFactory, ICrystalReportParam reportParamSetter)
        {
            this._settings = settings;
            this._report = reportFactory;
            this._reportParamSetter = reportParamSetter;
        }

        public virtual void SaveSettingsUsing(string sKeyName)
        {
            this._saveSettings = true;
            this._keySaveName = sKeyName;
        }

        /// <summary>
        /// When true, CreateCrystalObjFromParam returns null at once, with no validation and no
        /// report built.
        /// </summary>
        public bool ReportNotAvilable { get { return this._dontShow; } set { this._dontShow = value; } }

        public ICrystalReportParam CrystalReportParamSetter
        { 
            get { return this._reportParamSetter; }
            set { this._reportParamSetter = value; }
        }

        public virtual void SetAppSetting(ICompanySettings setting)
        {
 
        }

        /// <summary>
        /// Returns null when the report is unavailable, when validation fails or when no data
        /// results, so callers must check for null. Options are saved only after a report with data
        /// is built, so a rejected selection is not remembered.
        /// </summary>
        public virtual ReportClass CreateCrystalObjFromParam(ReportPresenter reportPresenter,SelectionHoster selectionHoster)
        {
            if (ReportNotAvilable)
            {
                return null;
            }

            //1.) validation should be done at report instance level
            
            if (!this._reportParamSetter.validateReportConditions(selectionHoster) )
            {
                return null;
            }

            //2.) report basic instantiation
            ReportClass rep = CreateCrystalReportObj();

            //3.) setting paramter as mentioned at the time of selection
            this._reportParamSetter.SetParametters( rep,reportPresenter,selectionHoster);

            //4.) check whether the report has any data or not
            if (!this._reportParamSetter.DataPresentinReport())
            {
                // Of the three null returns, only the no-data case shows a message from this
                // method.
                MessageBox.Show("Selected Report Conditions does not Produce any Data !!", "RENBEVO", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }

            //saving user settings...
            if (_saveSettings)
            {
                reportPresenter.SaveUserReportOptions(_keySaveName);
            }

            // When the remember-last-date setting is on, options are also saved under that
            // setting's own key, whether or not _saveSettings is set.
            if (ConfigrationSettings.Default.GetSpecialSettingValue<bool>(ConfigrationSettings.SplSettingType.RememberLastDateVal))
            {
                reportPresenter.SaveUserReportOptions(ConfigrationSettings.SplSettingType.RememberLastDateVal);
            }

            return rep;
        }

        /// <summary>
        /// This base version only saves options and returns null; ReportWorkerBaseDataTable's
        /// override supplies the actual table.
        /// </summary>
        public virtual System.Data.DataTable CreateDataTableFromParam(ReportPresenter reportPresenter, SelectionHoster selectionHoster)
        {
            //saving user settings...
            if (_saveSettings)
            {
                reportPresenter.SaveUserReportOptions(_keySaveName);
            }

            if (ConfigrationSettings.Default.GetSpecialSettingValue<bool>(ConfigrationSettings.SplSettingType.RememberLastDateVal))
            {
                reportPresenter.SaveUserReportOptions(ConfigrationSettings.SplSettingType.RememberLastDateVal);
            }

            return null;
        }
        
        #region NormalReportFactoryBase

        protected ReportClass CreateCrystalReportObj()
        {
           return this._report.CreateCrystalReport();
        }

        #endregion

    }//end of class

    public class ReportWorkerBaseDataTable : ReportWorkerBase
    {
        public ReportWorkerBaseDataTable(ICompanySettings settings, ICrystalReportObject reportFactory, ICrystalReportParam reportParamSetter) : base(settings, reportFactory, reportParamSetter)
        {
            // Marks the setter as serving a data-table report at construction, so
            // reportParamSetter must not be null.
            reportParamSetter.IsDataTableReport = true;
        }

        public override System.Data.DataTable CreateDataTableFromParam(ReportPresenter reportPresenter, SelectionHoster selectionHoster)
        {
            // Called only to save the options; its null result is discarded.
            base.CreateDataTableFromParam(reportPresenter, selectionHoster);

            return this._reportParamSetter.GetReportDataTable(reportPresenter, selectionHoster);
        }
    }
}
