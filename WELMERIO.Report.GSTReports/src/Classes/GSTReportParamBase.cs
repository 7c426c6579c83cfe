/*
 * Sets up GST register reports from a selection screen. Controls found by name on a
 * SelectionHoster are read into a GSTRegisterBase filter object, into report parameters, and into
 * the choice of which IGSTReportRegister query supplies the rows. The parameterless
 * SetUserParametters works on the bill chosen by InitializeGSTRegisters, so that method must run
 * first. The same "DSummary", "SummaryTotal" and "ShowItemDetail" controls drive both
 * SetReportParametters, which sets layout flags and the grouping type for each report type, and
 * AssignDatabaseDataToReport, which picks the daily, monthly or detailed data set. Company header
 * text comes from the settings object held by the base class.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.GSTReports.Classes
{
    /// <summary>
    /// Holds the database helper, the filter bill and the report type shared by its methods, and
    /// adds selection-reading and parameter-setting helpers on top of ReportParamSetterBase.
    /// </summary>
    class GSTReportParamBase: ReportParamSetterBase
    {
        /// <summary>
        /// Database helper supplied at construction; it is protected, so derived types can reach
        /// it.
        /// </summary>
        protected DBH _dbh;
        /// <summary>
        /// Filter object for the current register. It is null until InitializeGSTRegisters assigns
        /// one, and the parameterless SetUserParametters writes into it.
        /// </summary>
        protected GSTRegisterBase _gstBill;
        /// <summary>
        /// Report type captured at construction; SetReportParametters takes its report type as an
        /// argument instead of reading this field.
        /// </summary>
        protected eReportType _reportType;
        /// <summary>
        /// Main report type and settings go to the base class, and the methods here read them back
        /// as _mainReportType and _settings.
        /// </summary>
        public GSTReportParamBase(eMainReportType mainreport,eReportType retype,ICompanySettings settings, DBH dbh) : base(mainreport, settings)
        {
            _dbh= dbh;
            _reportType = retype;
        }
        /// <summary>
        /// Chooses the concrete bill by main report type, and each match assigns and returns at
        /// once. For any other main report type _gstBill is left as it was. If it was never set it
        /// stays null, and SetUserParametters(hoster) would then throw on its first assignment.
        /// </summary>
        protected void InitializeGSTRegisters()
        {
            if(_mainReportType == eMainReportType.SaleBill)
            {
                _gstBill = new GSTSaleBill() ; return;
            }
            if (_mainReportType == eMainReportType.PurchaseBill)
            {
                _gstBill = new GSTPurchaseBill(); return;
            }
            if (_mainReportType == eMainReportType.SaleReturnBill)
            {
                _gstBill = new GSTSaleReturnBill(); return;
            }
            if (_mainReportType == eMainReportType.PurchaseReturnBill)
            {
                _gstBill = new GSTPurchaseReturnBill();return;
            }
        }
        /// <summary>
        /// Copies the selection screen into the bill's filter properties. The From and Upto
        /// controls are dereferenced without a null check, so they must exist as ExDateCtrl. Every
        /// other control is optional, and its property is left untouched when the control is
        /// absent. Choice-box values are lowered before comparing, so "R" and "r" behave alike.
        /// </summary>
        protected void SetUserParametters(GSTRegisterBase bill,SelectionHoster hoster)
        {
          
            var dtsql = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            var dtsqlTo = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            var partyTypebox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("partyType");
            var billTypebox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("BillType");
            var partyChk = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
            var itemChk = (ExCheckBox)hoster.GetUserCtrlFromName("itemChk");
            var itemGroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("itemGroupChk");
            var itemCategoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("itemCategoryChk");
            var gstBox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("gstpos");
            var dsummarybox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            var showItemChk = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            // Both date bounds are copied as they stand; nothing here checks that From is not
            // after Upto.
            bill.From = dtsql.DateValue;
            bill.Upto = dtsqlTo.DateValue;
            // Party type is a three-way setting: "r" sets GSTRegisteredPartyOnly to true, "u" sets
            // it to false, and any other value keeps whatever the bill already held. For example,
            // a value of "R" lowers to "r" and gives true.
            if (partyTypebox != null)
            {
               if( partyTypebox.Value.ToLower() == "r") 
                { 
                    bill.GSTRegisteredPartyOnly = true;
                }
               else if (partyTypebox.Value.ToLower() == "u") 
                {
                    bill.GSTRegisteredPartyOnly = false;
                }
            }
            // Same pattern for bill type: "c" sets IsCashBillOnly true, "d" sets it false, and
            // anything else leaves it unchanged.
            if (billTypebox != null)
            {
                if (billTypebox.Value.ToLower() == "c")
                {
                    bill.IsCashBillOnly = true;
                }
                else if (billTypebox.Value.ToLower() == "d")
                {
                    bill.IsCashBillOnly = false;
                }
            }
            
            // Party selection is taken from the check-box control's own parameter result; without
            // the control the bill keeps its current SelectedParty.
            if (partyChk!=null)
            {
                bill.SelectedParty = partyChk.exCheckBoxParametters();
            }
            // Place-of-supply choice: "o" sets GSTPOsOwnStateOnly true, "b" sets it false, and
            // other values leave it alone.
            if (gstBox != null)
            {
                if (gstBox.Value.ToLower() == "o")
                {
                    bill.GSTPOsOwnStateOnly = true;
                }
                else if(gstBox.Value.ToLower()=="b")
                {
                    bill.GSTPOsOwnStateOnly = false;
                }
            }
            // Item, product-group and product-category selections follow the party pattern, each
            // one only when its control exists.
            if (itemChk!=null)
            {
                bill.ItemsSelected = itemChk.exCheckBoxParametters();
            }
            if (itemGroupChk !=null)
            {
                bill.ProductGroupSel = itemGroupChk.exCheckBoxParametters();
            }
            if (itemCategoryChk!= null)
            {
                bill.ProductCategorySel = itemCategoryChk.exCheckBoxParametters();
            }
        }
        /// <summary>
        /// Fills _gstBill from the selection; InitializeGSTRegisters must have assigned it
        /// beforehand.
        /// </summary>
        protected void SetUserParametters(SelectionHoster hoster)
        {
            SetUserParametters(this._gstBill, hoster);
        }

        /// <summary>
        /// Sets the report's layout parameters from the report type and the DSummary, SummaryTotal
        /// and ShowItemDetail controls. Within each group of report types, DSummary "s" selects the
        /// summary layout and "d" the detailed one; any other value sets nothing for that group.
        /// DSummary, and in summary mode SummaryTotal, are dereferenced without null checks, so
        /// those controls must be present for the listed report types.
        /// </summary>
        protected  void SetReportParametters(SelectionHoster hoster, ReportClass crReport, eReportType reportType)
        {
            var dsummarybox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            var summaryTot = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            var showItemChk = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            switch (reportType)
            {
                // Summary mode here sets SUPPDATEHEAD true and groups with "D-SD". A monthly total
                // ("m") then overwrites DATEHEADASMONTH with true after the defaults are written,
                // so the later write wins.
                case eReportType.GSTRateDocNo:
                case eReportType.GSTExchangeTaxRegister:
                case eReportType.GSTSaleBillCashBillRegister:
                    if (dsummarybox.Value.ToLower() == "s")
                    {
                        crReport.SetParameterValue("DATEHEADASMONTH", false);
                        crReport.SetParameterValue("SUPPDATEHEAD", true);
                        crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                        crReport.SetParameterValue("SHOWITEMDETAILS", false);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                        crReport.SetParameterValue("SHOWDOCREMARKS", false);
                        crReport.SetParameterValue("Group1ValType", "D-SD");
                        if (summaryTot.Value.ToLower() == "m")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", true);
                        }
                    }
                    else if (dsummarybox.Value.ToLower() == "d")
                    {
                        // When the ShowItemDetail control is missing, or its SelectedValue is
                        // anything other than the exact strings "UnChecked" or "Checked", neither
                        // detail branch runs and no parameters are set. The two branches differ
                        // only in SHOWITEMDETAILS.
                        if (showItemChk != null && showItemChk.SelectedValue == "UnChecked")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                            crReport.SetParameterValue("Group1ValType", "D-DOC-PA");
                        }
                        else if (showItemChk != null && showItemChk.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                            crReport.SetParameterValue("Group1ValType", "D-DOC-PA");
                        }
                    }
                    break;
                // Return registers share one block. Summary mode sets SUPPDATEHEAD false, turns
                // SHOWDAILYTOTAL on and uses an empty grouping type. A monthly total changes only
                // DATEHEADASMONTH, so SHOWDAILYTOTAL stays true even for a monthly summary.
                case eReportType.GSTSaleReturnRegister: 
                case eReportType.LocalGSTSaleReturnRegister:
                case eReportType.GSTSaleReturnBillRegister:
                case eReportType.GSTPurchaseReturnRegister:
                case eReportType.GSTSaleReturnBillPonted:
                case eReportType.GSTSaleReturnBlRegisterRefered:
                    if (dsummarybox.Value.ToLower() == "s")
                    {
                        crReport.SetParameterValue("DATEHEADASMONTH", false);
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                        crReport.SetParameterValue("SHOWITEMDETAILS", false);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                        crReport.SetParameterValue("SHOWDOCREMARKS", false);
                        crReport.SetParameterValue("Group1ValType", "");
                        if (summaryTot.Value.ToLower() == "m")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", true);
                        }
                    }
                    else if(dsummarybox.Value.ToLower() == "d")
                    {
                        if (showItemChk != null && showItemChk.SelectedValue == "UnChecked")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                            crReport.SetParameterValue("Group1ValType", "D-DOC-REF");
                            // Two of the six return types get a different grouping.
                            // GSTSaleReturnBillRegister and LocalGSTSaleReturnRegister overwrite
                            // "D-DOC-REF" with "D-DOC-PA-G2" here, and with "D-DOC-PA" in the
                            // item-detail branch below.
                            if (reportType == eReportType.GSTSaleReturnBillRegister || reportType == eReportType.LocalGSTSaleReturnRegister)
                            {
                                crReport.SetParameterValue("Group1ValType", "D-DOC-PA-G2");
                            }
                        }
                        else if (showItemChk != null && showItemChk.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                            crReport.SetParameterValue("SHOWITEMDETAILS", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                            crReport.SetParameterValue("Group1ValType", "D-DOC-REF");
                            if (reportType == eReportType.GSTSaleReturnBillRegister || reportType == eReportType.LocalGSTSaleReturnRegister)
                            {
                                crReport.SetParameterValue("Group1ValType", "D-DOC-PA");
                            }
                        }
                    }
                    break;
                // These two types handle only summary mode; DSummary "d" falls through to break
                // without setting any parameter. With SummaryTotal "m", for example, the final
                // values are DATEHEADASMONTH true and SHOWDAILYTOTAL false, replacing the
                // daily-total default.
                case eReportType.GSTRateDateWiseBilling:
                case eReportType.GSTPartyDateHSNRegister:
                    if (dsummarybox.Value.ToLower() == "s")
                    {
                        crReport.SetParameterValue("DATEHEADASMONTH", false);
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                        crReport.SetParameterValue("SHOWITEMDETAILS", false);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                        crReport.SetParameterValue("SHOWDOCREMARKS", false);
                        crReport.SetParameterValue("Group1ValType", "");
                        if (summaryTot.Value.ToLower() == "m")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                        }
                    }
                    break;
                // Unlike the other groups, a monthly total here changes the grouping type from
                // "D-SD" to "D-SM", while DATEHEADASMONTH stays false.
                case eReportType.GSTRateDateWise:
                case eReportType.GSTDatePartyRegister:
                    if (dsummarybox.Value.ToLower() == "s")
                    {
                        crReport.SetParameterValue("DATEHEADASMONTH", false);
                        crReport.SetParameterValue("SUPPDATEHEAD", true);
                        crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                        crReport.SetParameterValue("SHOWITEMDETAILS", false);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                        crReport.SetParameterValue("SHOWDOCREMARKS", false);
                        crReport.SetParameterValue("Group1ValType", "D-SD");
                        if (summaryTot.Value.ToLower() == "m")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SM");
                        }
                    }
                    else if (dsummarybox.Value.ToLower() == "d")
                    {
                        if (showItemChk != null && showItemChk.SelectedValue == "UnChecked")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                            crReport.SetParameterValue("Group1ValType", "D-DOC-REF");
                            if (reportType == eReportType.GSTSaleReturnBillRegister || reportType == eReportType.LocalGSTSaleReturnRegister)
                            {
                                crReport.SetParameterValue("Group1ValType", "D-DOC-PA-G2");
                            }
                        }
                        else if (showItemChk != null && showItemChk.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                            crReport.SetParameterValue("SHOWITEMDETAILS", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                            crReport.SetParameterValue("Group1ValType", "D-DOC-REF");
                        }
                    }
                    break;
                // HSN registers group by "HSN-RATE" in summary mode. For DSummary "s" and
                // SummaryTotal "m", the defaults are written first, then DATEHEADASMONTH becomes
                // true and SHOWDAILYTOTAL false, leaving "HSN-RATE" grouping with DATEHEADASMONTH
                // set.
                case eReportType.GSTDateHSNRegister:
                case eReportType.GSTExchangeDateHSNRegister:
                    if (dsummarybox.Value.ToLower() == "s")
                    {
                        crReport.SetParameterValue("DATEHEADASMONTH", false);
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                        crReport.SetParameterValue("SHOWITEMDETAILS", false);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                        crReport.SetParameterValue("SHOWDOCREMARKS", false);
                        crReport.SetParameterValue("Group1ValType", "HSN-RATE");
                        if (summaryTot.Value.ToLower() == "m")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                        }
                    }
                    else if (dsummarybox.Value.ToLower() == "d")
                    {
                        // This is the only detail branch that treats a missing ShowItemDetail
                        // control as unchecked, and it uses "GROUP2" grouping. A checked box
                        // switches to item details with "D-DOC-PA".
                        if (showItemChk == null || showItemChk!=null && showItemChk.SelectedValue == "UnChecked")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                            crReport.SetParameterValue("Group1ValType", "GROUP2");
                        }
                        else if (showItemChk != null && showItemChk.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                            crReport.SetParameterValue("Group1ValType", "D-DOC-PA");
                        }
                        
                    }
                    break;
                // Any report type not listed above gets a fixed layout whatever the controls say:
                // SUPPDATEHEAD true, grouping "D-SD", and every other flag false.
                default:
                    crReport.SetParameterValue("DATEHEADASMONTH", false);
                    crReport.SetParameterValue("SUPPDATEHEAD", true);
                    crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                    crReport.SetParameterValue("SHOWITEMDETAILS", false);
                    crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                    crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    crReport.SetParameterValue("Group1ValType","D-SD");
                    break;
            }
        }

        /// <summary>
        /// Writes the company header and report title parameters. When no settings object is
        /// present it returns before touching the report, so none of these parameters and not the
        /// txtApplication text are set. Report name and date range are upper-cased. ADDL1 joins the
        /// two address lines and ADDL2 joins state and PIN, each with a single space. The
        /// txtApplication lookup casts to TextObject, so the report must hold a text object of that
        /// name.
        /// </summary>
        public override void SetReportCommonBasicInfo(ReportClass crReport, string reportName, string fromtodate)
        {
            if (_settings == null)
                return;
            crReport.SetParameterValue("CompanyName", _settings.CompanyName);
            crReport.SetParameterValue("ADDL1", _settings.CompanyAddressL1 + " " + _settings.CompanyAddressL2);
            crReport.SetParameterValue("ADDL2", _settings.CompanyState + " " + _settings.CompanyAddressPin);
            crReport.SetParameterValue("EMAIL", _settings.CompanyEmail);
            crReport.SetParameterValue("COMPANYPHONE", _settings.CompanyPhone);
            crReport.SetParameterValue("ReportName", reportName.ToUpper());
            crReport.SetParameterValue("FromToDate", fromtodate.ToUpper());
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }
        /// <summary>
        /// Picks the data set from the same controls SetReportParametters reads. Summary mode calls
        /// DailySummary for SummaryTotal "d" or MonthlySummary for "m". Detail mode calls
        /// DetailsWithItems only when ShowItemDetail exists and is "Checked"; otherwise it calls
        /// DetailsWithOutItems, so a missing control means no items.
        /// </summary>
        public void AssignDatabaseDataToReport(ReportClass crReport, SelectionHoster hoster,IGSTReportRegister dbreport)
        {
            var dsummarybox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            var summaryTot = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            var showItemChk = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            IEnumerable<CrystalRegisterBillWithGSTDTO> rptdata = null;
            // If DSummary is neither "s" nor "d", or SummaryTotal is neither "d" nor "m", no query
            // runs and rptdata stays null.
            if (dsummarybox.Value.ToLower()== "s")
            {
               if(summaryTot.Value.ToLower() == "d" )
                {
                    rptdata= dbreport.DailySummary();
                }
                else if(summaryTot.Value.ToLower() == "m")
                {
                    rptdata = dbreport.MonthlySummary();
                }
            }
            else if(dsummarybox.Value.ToLower() == "d")
            {
                if (showItemChk != null && showItemChk.SelectedValue == "Checked")
                {
                    rptdata = dbreport.DetailsWithItems();
                }
                else
                {
                    rptdata = dbreport.DetailsWithOutItems();
                }
            }
            // A null or empty result is replaced by a list holding one default-constructed DTO.
            // Either way SetDataSource is called, so the report always gets a source with at least
            // one row.
            if (rptdata == null || rptdata.Count() < 1)
            {
                var dummyRow = new CrystalRegisterBillWithGSTDTO();
                var alldata = new List<CrystalRegisterBillWithGSTDTO>();
                alldata.Add(dummyRow);
                crReport.SetDataSource(alldata);
            }
            else
            {
                crReport.SetDataSource(rptdata);
            }
        }
        /// <summary>
        /// Builds the period text as two dd/MM/yyyy dates joined by " TO ". The "/" in the format
        /// is replaced by the current culture's date separator. If either date control is missing
        /// it returns an empty string instead of throwing.
        /// </summary>
        protected string GetFromToDateUptoDateString(SelectionHoster hoster)
        {
            var dtsql = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            var dtsqlTo = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            if (dtsql != null && dtsqlTo != null)
            {
                return dtsql.DateValue.ToString("dd/MM/yyyy") + " TO " + dtsqlTo.DateValue.ToString("dd/MM/yyyy");
            }
            return "";
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            
        }
    }
}
