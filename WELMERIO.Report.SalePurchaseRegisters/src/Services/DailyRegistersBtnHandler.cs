/*
 * Handles clicks on register menu buttons for one main report type: sale, purchase, or their
 * returns. An entry with sub-labels hides the report controls and shows its child buttons in the
 * right panel. A leaf entry shows the report controls and maps its label ID to an eReportType, a
 * short title and a full title. The full title is prefixed with a bill name taken from the main
 * report type. Each report type set here has a matching case in CrystalReportCreator's switch,
 * which later picks the report layout from it.
 */
using System;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.SalePurchaseRegisters.Services
{
    class DailyRegistersBtnHandler : ReportButtonHandler
    {
        /// <summary>
        /// Forwards to ReportButtonHandler with the menu name fixed to "RegisterMenu". The base
        /// call takes its arguments in a different order: service, company, option display, then
        /// dbh.
        /// </summary>
        public DailyRegistersBtnHandler(eMainReportType mainReportType,
         string mnuXmlFile,ExReportOptionsDisplay exOptionDisplay,
            IReportService service, DBH dbh, ICompanySettings company)
            : base(mainReportType, service, company, exOptionDisplay,dbh, "RegisterMenu")
        { }

        protected override void HandleBtnClickHandler(MenuObj mnuObj)
        {
            // For a main report type other than the four below, the prefix stays empty, so a full
            // title such as " Date Wise Party Wise" begins with a space.
            string rptTitlePrefix = "";
            if (_xMainReportType == eMainReportType.SALE)
                rptTitlePrefix = "Sale Bill";
            else if (_xMainReportType == eMainReportType.PURCHASE)
                rptTitlePrefix = "Purchase Bill";
            else if (_xMainReportType == eMainReportType.SaleReturn)
                rptTitlePrefix = "Sale Return Bill";
            else if (_xMainReportType == eMainReportType.PurchaseReturn)
                rptTitlePrefix = "Purchase Return Bill";
            // Sub-labels mark a submenu. Hiding the report controls before loading child buttons
            // keeps the options of an earlier leaf from showing alongside the submenu.
            if (mnuObj.SubLabels.Count > 0)
            {
                _reportHostingCtrl.HostedReportPresenter.HideReportCtrls();
                base.LoadCorrespondingButtonsForRightLayout(mnuObj, _reportHostingCtrl.RightFlowPanel);
            }
            else
            {
                // Report controls are shown again before the option view for the leaf is set up.
                _reportHostingCtrl.HostedReportPresenter.ShowReportCtrls();
                LoadMenuBtnOptions(rptTitlePrefix, mnuObj.LabelNameID);
            }
        }


        /// <summary>
        /// The switch on sLabelID is exact and case-sensitive, and it has no default. An unknown ID
        /// makes no call and leaves the current view as it was. For each known ID, the second
        /// argument is the short title and the third is the bill prefix plus the full title.
        /// </summary>
        protected void LoadMenuBtnOptions(string sMainBillName, string sLabelID)
        {
            switch (sLabelID)
            {
                // For example, SALE with "Date_DocNo" gives the report type DocDate_DocNo, the
                // short title "Date Wise Doc-No Wise" and the full title "Sale Bill Date Wise
                // Doc-No Wise".
                case "Date_DocNo":

                    IniitializeUserSelectionView(eReportType.DocDate_DocNo
                        , "Date Wise Doc-No Wise"
                        , sMainBillName + " Date Wise Doc-No Wise");
                    break;
                case "Date_Party":
                    IniitializeUserSelectionView(eReportType.DocDate_Party
                        , "Date Wise Party Wise"
                        , sMainBillName + " Date Wise Party Wise");
                    break;
                // Caret tokens such as "^1", "^7" and "^8" are passed unchanged to
                // IniitializeUserSelectionView; no substitution is done here.
                case "Date_Product":
                    IniitializeUserSelectionView(eReportType.DocDate_Product
                        , "Date Wise ^1 Wise"
                        , sMainBillName + " Date Wise ^1 Wise");
                    break;
                // The short and full titles for one ID need not use the same tokens: this one
                // pairs "^7" with "^1 ^8". Keep each string as it is unless both are meant to
                // change.
                case "Date_PCategory":
                    IniitializeUserSelectionView(eReportType.DocDate_PCategory
                         , "Date Wise ^7 Wise"
                         , sMainBillName + " Date Wise ^1 ^8 Wise");
                    break;
                case "Date_PGroup":
                    IniitializeUserSelectionView(eReportType.DocDate_PGroup
                        , "Date Wise ^1 Group Wise"
                        , sMainBillName+" Date Wise ^1 ^7 Wise");
                    break;
                
                case "Date_Agent":
                    IniitializeUserSelectionView(eReportType.DocDate_Agent
                        , "Date Wise Agent Wise"
                        , sMainBillName + " Date Wise Agent Wise");
                    break;
                case "Date_Ledger":
                    IniitializeUserSelectionView(eReportType.DocDate_Ledger
                        , "Date Wise Ledger Wise"
                        , sMainBillName + " Date Wise Ledger Wise");
                    break;
                case "Date_User":
                    IniitializeUserSelectionView(eReportType.DocDate_User
                        , "Date Wise User Wise"
                        , sMainBillName + " Date Wise User Wise");
                    break;
                case "Date_Taxtype":
                    IniitializeUserSelectionView(eReportType.DocDate_Taxtype
                        , "Date Wise Tax Type Wise"
                        , sMainBillName + " Date Wise Tax Type Wise");
                    break;
                // The Product labels map to DateProduct types, for which CrystalReportCreator
                // always returns StringDateRAW_ITM_LVL.
                case "Product_Date":
                    IniitializeUserSelectionView(eReportType.DateProduct_Date
                        , "^1 Date Wise"
                        , sMainBillName + " ^1 Wise Date Wise");
                    break;
                case "Product_Party":
                    IniitializeUserSelectionView(eReportType.DateProduct_Party
                        , "^1 Party Wise"
                        , sMainBillName + " ^1 Wise Party Wise");
                    break;
                
                case "Product_Agent":
                    IniitializeUserSelectionView(eReportType.DateProduct_Agent
                        , "^1 Agent Wise"
                        , sMainBillName + " ^1 Wise Agent Wise");
                    break;
                // The product group (PG) and product category (PC) labels route to the DatePGrp
                // and DatePCategory report types. The label ID and enum names differ in spelling,
                // as in "PCParty_Category" to DatePCatgory_Pcategory.
                case "PGDate":

                    IniitializeUserSelectionView(eReportType.DatePGrp_date
                        , "^7 Date Wise"
                        , sMainBillName + "^1 ^7 Date Wise");
                    break;
                case "PGParty_Group":
                    IniitializeUserSelectionView(eReportType.DatePGROUP_PCategory
                        , "^7 Party Group Wise"
                        , sMainBillName + "^1 ^7 Party Group Wise");
                    break;
                case "PGParty_Category":
                    IniitializeUserSelectionView(eReportType.DatePGroup_Party
                        , "^7 Party Category Wise"
                        , sMainBillName + "^1 ^7 Party Category Wise");
                    break;
                case "PCDate":
                    IniitializeUserSelectionView(eReportType.DatePCategory_pDate
                        , "^8 Date Wise"
                        , sMainBillName + "^1 ^8 Date Wise");
                    break;
                case "PCParty_Group":
                    IniitializeUserSelectionView(eReportType.DatePCategory_Pgroup
                        , "^8 Party Group Wise"
                        , sMainBillName + "^1 ^8 Party Group Wise");
                    break;
                case "PCParty_Category":
                    IniitializeUserSelectionView(eReportType.DatePCatgory_Pcategory
                        , "^8 Party Category Wise"
                        , sMainBillName + "^1 ^8 Party Category Wise");
                    break;
                // From here the IDs mix case: "PartyDate" and "PartyAgent" start upper-case, while
                // the "partyProduct..." IDs start lower-case. The menu must send exactly these
                // spellings.
                case "PartyDate":
                    IniitializeUserSelectionView(eReportType.PartyDate
                        , "Party Wise Date Wise"
                        , sMainBillName + " Party Wise Date Wise");
                    break;
                // Party-by-product style types go to the item-level report classes in
                // CrystalReportCreator, unlike PartyDate.
                case "partyProduct":
                    IniitializeUserSelectionView(eReportType.PartyProductDate
                        , "Party Wise ^1 Wise"
                        , sMainBillName + " Party Wise ^1 Wise");
                    break;
                case "partyProductGroup":
                    IniitializeUserSelectionView(eReportType.PartyPGroupDate
                        , "Party Wise ^7 Wise"
                        , sMainBillName + " Party Wise ^1 ^7 Wise");
                    break;
                case "partyProductCategory":
                    IniitializeUserSelectionView(eReportType.PartyPCategoryDate
                        , "Party Wise ^8 Wise"
                        , sMainBillName + " Party Wise ^1 ^8 Wise");
                    break;
                case "PartyAgent":
                    IniitializeUserSelectionView(eReportType.PartyAgentDate
                        , "Party Wise Agent Wise"
                        , sMainBillName + " Party Wise Agent Wise");
                    break;
                // The party group (PAG) and party category (PAC) IDs cover the party-group and
                // party-category report types, each by date, product group or product category.
                case "PAGDate":
                    IniitializeUserSelectionView(eReportType.PartyPGrp_date
                        , "Party Group Date Wise"
                        , sMainBillName + " Party Group Date Wise");
                    break;
                case "PAGProduct_Group":
                    IniitializeUserSelectionView(eReportType.PartyPGroup_PGroup
                        , "Party Group ^7 Wise"
                        , sMainBillName + "Party Group ^1 ^7 Wise");
                    break;
                case "PAGProduct_Category":
                    IniitializeUserSelectionView(eReportType.PartyPGroup_PCategory
                        , "Party Group ^1 Category Wise"
                        , sMainBillName + " Party Group ^1 ^8 Wise");
                    break;
                case "PACDate":
                    IniitializeUserSelectionView(eReportType.PartyPCategory_Date
                        , "Party Category Date Wise"
                        , sMainBillName + " Party Category Date Wise");
                    break;
                case "PACProduct_Group":
                    IniitializeUserSelectionView(eReportType.PartyPCategory_PGroup
                        , "Party Category ^7 Wise"
                        , sMainBillName + " Party Category ^1 ^7 Wise");
                    break;
                case "PACProduct_Category":
                    IniitializeUserSelectionView(eReportType.PartyPCategory_Pcategory
                        , "Party Category ^8 Wise"
                        , sMainBillName + " Party Category ^1 ^8 Wise");
                    break;
                // Agent_Party and Agent_Product map to AgentParty and AgentProduct, which
                // CrystalReportCreator handles in the same group as AgentDate.
                case "Agent_Date":
                    IniitializeUserSelectionView(eReportType.AgentDate
                        , "Agent Wise Date Wise"
                        , sMainBillName + " Agent Wise Date Wise");
                    break;
                case "Agent_Party":
                    IniitializeUserSelectionView(eReportType.AgentParty
                        , "Agent Wise Party Wise"
                        , sMainBillName + " Agent Wise Party Wise");
                    break;
                case "Agent_Product":
                    IniitializeUserSelectionView(eReportType.AgentProduct
                        , "Agent Wise ^1 Wise"
                        , sMainBillName + " Agent Wise ^1 Wise");
                    break;
                // UserDate shares the String_DateRAW family with PartyDate in
                // CrystalReportCreator.
                case "User_Date":
                    IniitializeUserSelectionView(eReportType.UserDate
                        , "User Wise Date Wise"
                        , sMainBillName + " User Wise Date Wise");
                    break;
            }
        }
    }
}
