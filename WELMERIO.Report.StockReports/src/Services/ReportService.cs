/*
 * Connects stock report types to their selection screens and to the objects that run them.
 * Construction reads the embedded XML layouts named in Initialize from this assembly and stores
 * each one under a string key in the shared GuiDefinations.Default store. GetSelectionHoster takes
 * a report type, fetches one stored layout by key, builds its controls in a new SelectionHoster,
 * and gives named picker checkboxes fresh selection objects. GetReportWorkerObj takes the same
 * report type and that hoster, reads the breakdown checkbox from it, chooses a parameter producer,
 * and wraps it with the settings and a CrystalReportCreator in a ReportWorkerBase. The key strings
 * and control names link these steps, so each must agree with the layout files and with the other
 * method.
 */
using System;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.StockReports.Classes;
using WELMERIO.Report.StockReports.Classes.Handlers;
using WELMERIO.Report.StockReports.Classes.Batch;
using WELMERIO.Report.ReportingBase.Classes.SelectionHandler;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.StockReports.Classes.StockValuation;
using WELMERIO.Report.StockReports.Classes.StockProfit;

namespace WELMERIO.Report.StockReports.Services
{
    /// <summary>
    /// Stock report service. It registers the embedded XML screen layouts under lookup keys, builds
    /// the selection screen for a report type, and picks the producer and worker that run it.
    /// </summary>
    public class ReportService:IReportService
    {
        /// <summary>
        /// The class has no fields, so loading the layouts is the constructor's only work. A second
        /// instance reads every resource again and calls AddXMLString again with the same keys.
        /// What happens to a key that is already stored is up to AddXMLString, so code that adds
        /// keys here should not rely on a later instance replacing an earlier entry.
        /// </summary>
        public ReportService()
        {
            // Registration runs in the constructor, so GuiDefinations.Default holds these keys
            // once any ReportService has been created.
            Initialize();
        }

        /// <summary>
        /// Registers every embedded layout in the shared GuiDefinations.Default store, under the
        /// key GetSelectionHoster later looks up. The key is not always the file name:
        /// StockLedger_Product_Wise.xml is stored as Stock_ProductWise. Any key changed here must
        /// also change in the matching branch of GetSelectionHoster.
        /// </summary>
        public void Initialize()
        {
            //STOCK_LEDGER
            string ResourceXMLdefination=GetResourceTextFile("StockLedger_Product_Wise.xml");
            // The ledger keys are shorter than their file names. For example,
            // StockLedger_Location_Product_Group_Category.xml is stored as
            // Stock_LocationGroupCategory.
            GuiDefinations.Default.AddXMLString("Stock_ProductWise", ResourceXMLdefination);
            // Each pair below reads one file into ResourceXMLdefination and then stores it. One
            // variable is reused for all the layouts, so within a pair the read must come before
            // the add. Reversing a pair would store the previous layout's text under the new key,
            // and the next pair would then be one file behind.
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Group_Category_Wise.xml");
            GuiDefinations.Default.AddXMLString("Stock_GroupCategoryWise", ResourceXMLdefination);
            // The group-category and category-group orders are separate files under separate keys,
            // even though both screens are wired with the same GroupChk and CategoryChk names. A
            // change to one layout's pickers has to be made in the other layout too, because the
            // same branch code expects both names in each.
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Category_Group_Wise.xml");
            GuiDefinations.Default.AddXMLString("Stock_CategoryGroupWise", ResourceXMLdefination);
            // The Stock_LocationProduct layout must contain checkboxes named ProductChk and
            // LocationChk, the two names its branch in GetSelectionHoster looks up. Renaming
            // either control in the XML breaks the screen only when that branch runs, because
            // registration here stores the text without looking at control names.
            ResourceXMLdefination=GetResourceTextFile("StockLedger_LocationProduct.xml");
            GuiDefinations.Default.AddXMLString("Stock_LocationProduct",ResourceXMLdefination);
            // Both location group-category layouts are looked up for LocationChk, GroupChk and
            // CategoryChk. Neither branch that reads them looks up ProductChk, so a product picker
            // placed in these layouts would get no selection object from this class.
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Location_Product_Group_Category.xml");
            GuiDefinations.Default.AddXMLString("Stock_LocationGroupCategory", ResourceXMLdefination);
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Location_Product_Category_Group.xml");
            GuiDefinations.Default.AddXMLString("Stock_LocationCategoryGroup", ResourceXMLdefination);
            // Stock_Status is read by the eReportType.Stock_ValuationWithBatch branch, not by a
            // report type of that name.
            ResourceXMLdefination = GetResourceTextFile("Stock_Status.xml");
            // The Stock_Status layout needs GroupChk and CategoryChk, the only pickers its branch
            // wires. Any other picker in this XML is built with no selection object from this
            // class.
            GuiDefinations.Default.AddXMLString("Stock_Status", ResourceXMLdefination);
            //BATCH
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Product_BatchWise.xml");
            // Batch keys place their underscores differently from their files, as in
            // StockGroup_CategoryBatchWise and StockLocation_ProductBatchWise. GetSelectionHoster
            // uses these exact strings.
            GuiDefinations.Default.AddXMLString("Stock_ProductBatchWise", ResourceXMLdefination);
            // The StockGroup_CategoryBatchWise and StockCategory_GroupBatchWise layouts each need
            // GroupChk, CategoryChk and ProductBatchChk. Neither branch that reads them looks up
            // ProductChk, so these batch screens carry no product picker wired here.
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Group_Category_BatchWise.xml");
            GuiDefinations.Default.AddXMLString("StockGroup_CategoryBatchWise", ResourceXMLdefination);
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Category_Group_BatchWise.xml");
            GuiDefinations.Default.AddXMLString("StockCategory_GroupBatchWise", ResourceXMLdefination);
            // The location batch layout is looked up for ProductChk, LocationChk and
            // ProductBatchChk. All three must exist as ExCheckBox controls, or the matching
            // assignment in GetSelectionHoster throws.
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Location_Product_Batch.xml");
            GuiDefinations.Default.AddXMLString("StockLocation_ProductBatchWise",ResourceXMLdefination);
            // The two location group-category batch layouts carry four named pickers: LocationChk,
            // GroupChk, CategoryChk and ProductBatchChk. They are the widest ledger screens this
            // class wires.
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Location_Product_Group_CategoryBatch.xml");
            GuiDefinations.Default.AddXMLString("Stock_Location_GroupCategoryBatchWise", ResourceXMLdefination);
            ResourceXMLdefination=GetResourceTextFile("StockLedger_Location_Product_Category_GroupBatch.xml");
            GuiDefinations.Default.AddXMLString("Stock_Location_CategoryGroupBatchWise",ResourceXMLdefination);

            //STOCK_VALUATION
            ResourceXMLdefination=GetResourceTextFile("StockAVGRateCal_ProductWise.xml");
            // From here on, each key is its file name without the .xml extension.
            GuiDefinations.Default.AddXMLString("StockAVGRateCal_ProductWise", ResourceXMLdefination);


            // Seven average-rate layouts are registered, one for each Stock_ShowAverageRate report
            // type. GetSelectionHoster reads each of these keys in exactly one branch, so renaming
            // a key here needs one matching edit there.
            ResourceXMLdefination=GetResourceTextFile("StockAVGRateCal_LocationWiseProductWise.xml");
            GuiDefinations.Default.AddXMLString("StockAVGRateCal_LocationWiseProductWise", ResourceXMLdefination);
            ResourceXMLdefination=GetResourceTextFile("StockAVGRateCal_LocationWiseProductGroupCategoryWise.xml");
            GuiDefinations.Default.AddXMLString("StockAVGRateCal_LocationWiseProductGroupCategoryWise", ResourceXMLdefination);
            ResourceXMLdefination = GetResourceTextFile("StockAVGRateCal_LocationWiseProductCategoryGroupWise.xml");
            GuiDefinations.Default.AddXMLString("StockAVGRateCal_LocationWiseProductCategoryGroupWise", ResourceXMLdefination);

            // The group-category and category-group average-rate layouts are wired only with
            // GroupChk and CategoryChk. Their branches look up no product or location picker.
            ResourceXMLdefination=GetResourceTextFile("StockAVGRateCal_GroupCategoryWise.xml");
            GuiDefinations.Default.AddXMLString("StockAVGRateCal_GroupCategoryWise", ResourceXMLdefination);
            ResourceXMLdefination=GetResourceTextFile("StockAVGRateCal_CategoryGroupWise.xml");
            GuiDefinations.Default.AddXMLString("StockAVGRateCal_CategoryGroupWise", ResourceXMLdefination);
            // The barcode average-rate layout is wired with ProductChk and LocationChk only. Its
            // branch is the only average-rate branch that makes no RemoveCtrlIfTag call, so this
            // layout's return controls reach the screen unchanged.
            ResourceXMLdefination=GetResourceTextFile("StockAVGRateCal_BarcodeWise.xml");
            GuiDefinations.Default.AddXMLString("StockAVGRateCal_BarcodeWise", ResourceXMLdefination);

            // The transfer valuation keys are each read by one Stock_ValuationWithTransfer branch.
            // Each of those branches removes the incSaleReturn and incPurchaseReturn controls
            // after the layout is built, so those two names may appear in these files without
            // showing on the finished screen.
            ResourceXMLdefination = GetResourceTextFile("StockValuation_ProductWise.xml");
            GuiDefinations.Default.AddXMLString("StockValuation_ProductWise", ResourceXMLdefination);
            // The barcode valuation layout must contain LocationChk as well as ProductChk, like
            // the location-wise valuation layouts. GetReportWorkerObj gives this type the true
            // flag that the location-wise types get.
            ResourceXMLdefination = GetResourceTextFile("StockValuation_BarcodeWise.xml");
            GuiDefinations.Default.AddXMLString("StockValuation_BarcodeWise", ResourceXMLdefination);
            // The group-category and category-group valuation layouts are wired with GroupChk and
            // CategoryChk only, and their producers take the false flag.
            ResourceXMLdefination = GetResourceTextFile("StockValuation_GroupCategoryWise.xml");
            GuiDefinations.Default.AddXMLString("StockValuation_GroupCategoryWise", ResourceXMLdefination);
            ResourceXMLdefination = GetResourceTextFile("StockValuation_CategoryGroupWise.xml");
            GuiDefinations.Default.AddXMLString("StockValuation_CategoryGroupWise", ResourceXMLdefination);

            // Location-wise valuation layouts need LocationChk plus either ProductChk or the
            // GroupChk and CategoryChk pair, depending on the key. The location picker in these
            // branches is looked up and cast on the same line as its assignment.
            ResourceXMLdefination = GetResourceTextFile("StockValuation_LocationWiseProductWise.xml");
            GuiDefinations.Default.AddXMLString("StockValuation_LocationWiseProductWise", ResourceXMLdefination);
            ResourceXMLdefination = GetResourceTextFile("StockValuation_LocationWiseProductCategoryGroupWise.xml");
            GuiDefinations.Default.AddXMLString("StockValuation_LocationWiseProductCategoryGroupWise", ResourceXMLdefination);
            ResourceXMLdefination = GetResourceTextFile("StockValuation_LocationWiseProductGroupCategoryWise.xml");
            GuiDefinations.Default.AddXMLString("StockValuation_LocationWiseProductGroupCategoryWise", ResourceXMLdefination);

            //STOCK_BATCH_VALUATION 
            ResourceXMLdefination = GetResourceTextFile("StockBatchValuation_ProductWise.xml");
            // ResourceXMLdefination is not reassigned between this add and the next, and that is
            // how the second key receives the same text. A read inserted between the two adds
            // would give StockValuation_ProductWithBatchWise a different layout from the
            // product-wise batch valuation screen.
            GuiDefinations.Default.AddXMLString("StockBatchValuation_ProductWise", ResourceXMLdefination);
            // The batch MRP button's screen (Stock_ValuationWithBatchParam) is the product-wise batch valuation screen.
            GuiDefinations.Default.AddXMLString("StockValuation_ProductWithBatchWise", ResourceXMLdefination);

            // Batch valuation layouts pair with the Stock_BatchValuationWithTransfer branches.
            // Each of those branches wires a ProductBatchChk with a
            // BatchSelectionWithNameAndProductID, so every layout in this group must contain a
            // checkbox of that name.
            ResourceXMLdefination = GetResourceTextFile("StockBatchValuation_GroupCategoryWise.xml");
            GuiDefinations.Default.AddXMLString("StockBatchValuation_GroupCategoryWise", ResourceXMLdefination);
            ResourceXMLdefination = GetResourceTextFile("StockBatchValuation_CategoryGroupWise.xml");
            GuiDefinations.Default.AddXMLString("StockBatchValuation_CategoryGroupWise", ResourceXMLdefination);

            // StockBatchValuation_LocationWiseProductWise serves two report types through a single
            // branch: the location-wise product type and the barcode type. A change to this layout
            // changes both screens at once.
            ResourceXMLdefination = GetResourceTextFile("StockBatchValuation_LocationWiseProductWise.xml");
            GuiDefinations.Default.AddXMLString("StockBatchValuation_LocationWiseProductWise", ResourceXMLdefination);
            ResourceXMLdefination = GetResourceTextFile("StockBatchValuation_LocationWiseProductCategoryGroupWise.xml");
            GuiDefinations.Default.AddXMLString("StockBatchValuation_LocationWiseProductCategoryGroupWise", ResourceXMLdefination);
            ResourceXMLdefination = GetResourceTextFile("StockBatchValuation_LocationWiseProductGroupCategoryWise.xml");
            GuiDefinations.Default.AddXMLString("StockBatchValuation_LocationWiseProductGroupCategoryWise", ResourceXMLdefination);


            //Report Profit
            ResourceXMLdefination = GetResourceTextFile("StockProfit_ProductWise.xml");
            // The three profit layouts are read by the three
            // Stock_ShowWelmerioProfitAnalysisWithTransfer branches. Each branch builds its own
            // screen, even though GetReportWorkerObj handles all three types in one case.
            GuiDefinations.Default.AddXMLString("StockProfit_ProductWise", ResourceXMLdefination);

            // The group-category and category-group profit layouts both need GroupChk and
            // CategoryChk, and the product profit layout needs ProductChk.
            ResourceXMLdefination = GetResourceTextFile("StockProfit_GroupCategoryWise.xml");
            GuiDefinations.Default.AddXMLString("StockProfit_GroupCategoryWise", ResourceXMLdefination);
            ResourceXMLdefination = GetResourceTextFile("StockProfit_CategoryGroupWise.xml");
            GuiDefinations.Default.AddXMLString("StockProfit_CategoryGroupWise", ResourceXMLdefination);


            //Negative Analysis
            ResourceXMLdefination = GetResourceTextFile("Stock_NegativeAnalysis.xml");
            // Stock_NegativeAnalysis is read by the branch of the same name. That branch wires
            // three pickers, and GetReportWorkerObj gives the type a
            // StockNegativeAnalysisParamSetter.
            GuiDefinations.Default.AddXMLString("Stock_NegativeAnalysis", ResourceXMLdefination);


            //STOCK_REPORTS_MENU

            ResourceXMLdefination = GetResourceTextFile("StockLevelMenu.xml");
            // Menu layouts go into the same store as the selection screens, so their keys share
            // one key space with the screen keys.
            GuiDefinations.Default.AddXMLString("StockLevelMenu", ResourceXMLdefination);

            // None of the menu keys registered here is read anywhere in ReportService, because
            // GetSelectionHoster asks only for screen keys. A menu key must still differ from
            // every screen key, since all of them share GuiDefinations.Default.
            ResourceXMLdefination = GetResourceTextFile("StockValuationMenu.xml");
            GuiDefinations.Default.AddXMLString("StockValuationMenu", ResourceXMLdefination);

            ResourceXMLdefination = GetResourceTextFile("StockWithBatchValuationMenu.xml");
            GuiDefinations.Default.AddXMLString("StockWithBatchValuationMenu", ResourceXMLdefination);

            ResourceXMLdefination = GetResourceTextFile("StockLedgerMenu.xml");
            GuiDefinations.Default.AddXMLString("StockLedgerMenu", ResourceXMLdefination);

            ResourceXMLdefination = GetResourceTextFile("StockBatchMenu.xml");
            GuiDefinations.Default.AddXMLString("StockBatchMenu", ResourceXMLdefination);

            ResourceXMLdefination = GetResourceTextFile("ItemWiseProfitMenu.xml");
            GuiDefinations.Default.AddXMLString("ItemWiseProfitMenu", ResourceXMLdefination);

            ResourceXMLdefination = GetResourceTextFile("StockNegativeAnalysisMenu.xml");
            GuiDefinations.Default.AddXMLString("StockNegativeAnalysisMenu", ResourceXMLdefination);

            ResourceXMLdefination = GetResourceTextFile("StockEXPMenu.xml");
            // StockEXPMenu is the last menu key registered. The StockLedgerProduct_Expiry
            // registration below is a selection screen layout, read by two branches in
            // GetSelectionHoster.
            GuiDefinations.Default.AddXMLString("StockEXPMenu", ResourceXMLdefination);


            // One layout serves both expiry report types, product-wise and group-category-wise.
            // Both branches in GetSelectionHoster read this key and wire the same four pickers.
            ResourceXMLdefination = GetResourceTextFile("StockLedgerProduct_Expiry.xml");
            GuiDefinations.Default.AddXMLString("StockLedgerProduct_Expiry", ResourceXMLdefination);


        }



        #region  IReportService Members

        /// <summary>
        /// Builds the selection screen for eSubReportType. It creates the controls from the
        /// registered layout, then gives each picker checkbox its selection object. Each call makes
        /// a new hoster and new selection objects, so no two screens share a selection object.
        /// </summary>
        public SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType)
        {
            //Creating Places for Where Selections can go

            SelectionHoster pHoster = new SelectionHoster();

            // The branches test eSubReportType in an if-else chain, so at most one runs. Most
            // follow the same steps: fetch the layout by key, build the controls, for some types
            // remove the return controls, then look up checkboxes by name and give each a new
            // selection object. The Stock_ValuationWithBatchParam and
            // Stock_ValuationWithTransferBatchParam branch stops after building the layout and
            // wires no picker. Two branches each serve two report types through ||.
            if (eSubReportType == eReportType.Stock_ProductWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_ProductWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // The name given to GetUserCtrlFromName must match a control in the layout XML,
                // and that control must be an ExCheckBox. Otherwise the as cast yields null and
                // the assignment below throws NullReferenceException.
                ExCheckBox item = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection sItemSel = new ProductSelection();
                // If this lookup found nothing, the NullReferenceException leaves
                // GetSelectionHoster, so the caller gets no hoster rather than a half-wired one.
                // The same holds in every branch that assigns SelectionLogic.
                item.SelectionLogic = sItemSel;
            }
            else if (eSubReportType == eReportType.Stock_GroupCategoryWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_GroupCategoryWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // The group-category and category-group screens wire the same two pickers. The
                // order differs only in the layout and in the flag the producer gets in
                // GetReportWorkerObj.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                // Both lookups finish before either assignment. If only CategoryChk is missing,
                // GroupChk has already been given its selection when the second assignment throws,
                // but the exception still escapes and this hoster is never returned.
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                // ProductCategorySelection belongs on CategoryChk and ProductGroupSelection on
                // GroupChk. SelectionLogic accepts both types, so swapping the targets would still
                // compile. The correct pairing is kept only by matching the variable names to the
                // control names, and that holds in every group-category branch below.
                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_CategoryGroupWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_CategoryGroupWise");
                //---------------------------------------------


                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Same two lookups as the group-category branch, so the category-group layout must
                // use the same control names, GroupChk and CategoryChk.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();
                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_LocationProduct)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_LocationProduct");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // The location product screen wires a product picker and a location picker.
                // ProductChk is assigned first, so a missing LocationChk throws after the product
                // picker has already been set.
                ExCheckBox ProductChk = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ExCheckBox LocationChk = pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox;

                // Location screens add a LocationSelection on LocationChk alongside the product
                // picker, or the group and category pickers.
                ProductSelection pProductSel = new ProductSelection();
                // ProductChk gets a ProductSelection here just as on the product-only ledger
                // screen. Only the added location picker makes this screen different.
                ProductChk.SelectionLogic = pProductSel;

                LocationSelection pLocationSel = new LocationSelection();
                LocationChk.SelectionLogic = pLocationSel;
            }
            else if (eSubReportType == eReportType.Stock_LocationGroupCategory)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_LocationGroupCategory");
                //---------------------------------------------


                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Three lookups run before any selection object is built. The location picker is a
                // third checkbox alongside the group and category pair that the non-location
                // ledger screens use.
                ExCheckBox LocationChk = pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox;
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();
                LocationSelection pLocationSel = new LocationSelection();

                // The location, group and category assignments are independent of one another.
                // Their order decides only which pickers are already set if a later lookup
                // returned no ExCheckBox.
                LocationChk.SelectionLogic = pLocationSel;
                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_LocationCategoryGroup)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_LocationCategoryGroup");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // This wiring is identical to the Stock_LocationGroupCategory branch, and only the
                // key differs. The category-group location layout must therefore reuse
                // LocationChk, GroupChk and CategoryChk.
                ExCheckBox LocationChk = pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox;
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();
                LocationSelection pLocationSel = new LocationSelection();

                LocationChk.SelectionLogic = pLocationSel;
                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_ProductBatchWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_ProductBatchWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                ExCheckBox item = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                // Every batch screen in this class gives its batch picker a
                // BatchSelectionWithNameAndProductID.
                ExCheckBox ItemBatch = pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox;
                // Only the product-wise batch ledger layout carries IFBChk. Its selection object
                // is StockReportABatchFields.
                ExCheckBox IFBBoxObj = pHoster.GetUserCtrlFromName("IFBChk") as ExCheckBox;
                
                
                // ProductChk gets a ProductSelection and ProductBatchChk a
                // BatchSelectionWithNameAndProductID, as two separate objects. Nothing in this
                // method connects the chosen batch to the chosen product.
                ProductSelection sItemSel = new ProductSelection();
                item.SelectionLogic = sItemSel;
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                ItemBatch.SelectionLogic = sBatchSel;

                //Setting IFBB
                StockReportABatchFields pIFBBsel = new StockReportABatchFields();
                // IFBChk is wired last, after the product and batch pickers. If the layout lacks
                // it, those two assignments have already run when this line throws.
                IFBBoxObj.SelectionLogic = pIFBBsel;

            }
            else if (eSubReportType == eReportType.Stock_Group_CategoryBatchWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockGroup_CategoryBatchWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // This screen wires group, category and batch pickers and looks up no ProductChk.
                // The batch picker is the one element it adds to the plain group-category ledger
                // screen.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;
                ExCheckBox ProductBatchChk = pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();

                // Here the batch picker is assigned before the group and category pair. The three
                // assignments do not depend on one another, so changing their order changes
                // nothing when all three controls exist.
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                ProductBatchChk.SelectionLogic = sBatchSel;

                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_Category_GroupBatchWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockCategory_GroupBatchWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Same wiring as the group-category batch branch, over the
                // StockCategory_GroupBatchWise layout.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;
                ExCheckBox ProductBatchChk = pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();

                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                ProductBatchChk.SelectionLogic = sBatchSel;

                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_LocationProductBatch)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockLocation_ProductBatchWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // The location batch screen has product, location and batch pickers, and the batch
                // picker is wired first.
                ExCheckBox ProductChk = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ExCheckBox LocationChk = pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox;
                ExCheckBox ProductBatchChk = pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox;

                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                // BatchSelectionWithNameAndProductID is created fresh here, as in each batch
                // branch, so the batch picker on this screen shares no state with any other
                // screen.
                ProductBatchChk.SelectionLogic = sBatchSel;

                ProductSelection pProductSel = new ProductSelection();
                ProductChk.SelectionLogic = pProductSel;

                LocationSelection pLocationSel = new LocationSelection();
                LocationChk.SelectionLogic = pLocationSel;
            }
            else if (eSubReportType == eReportType.Stock_Location_GroupCategoryBatch)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_Location_GroupCategoryBatchWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Four lookups are made here: location, group, category and batch. All four must
                // exist as ExCheckBox controls in the Stock_Location_GroupCategoryBatchWise
                // layout.
                ExCheckBox LocationChk = pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox;
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;
                ExCheckBox ProductBatchChk = pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();
                LocationSelection pLocationSel = new LocationSelection();
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();

                // The batch picker is given its selection before the location, group and category
                // pickers.
                ProductBatchChk.SelectionLogic = sBatchSel;

                LocationChk.SelectionLogic = pLocationSel;
                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;

                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }

            else if (eSubReportType == eReportType.Stock_Location_CategoryGroupBatch)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_Location_CategoryGroupBatchWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Same four pickers and the same selection types as the
                // Stock_Location_GroupCategoryBatch branch, over the category-group layout.
                ExCheckBox LocationChk = pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox;
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;
                ExCheckBox ProductBatchChk = pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();
                LocationSelection pLocationSel = new LocationSelection();
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();

                ProductBatchChk.SelectionLogic = sBatchSel;

                LocationChk.SelectionLogic = pLocationSel;
                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;

                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_ValuationWithTransferProductWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockValuation_ProductWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // The sale-return and purchase-return controls are dropped through the
                // REMOVE_IF_AUTO tag. This acts on controls created by the call above. None of the
                // pickers wired in these screens is one of those two controls, so the removal may
                // come before or after the lookups, as it does across the branches.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                // Product valuation wires only ProductChk. The location-wise and barcode valuation
                // branches add LocationChk, and the group and category ones replace the product
                // picker with the GroupChk and CategoryChk pair.
                ExCheckBox item = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection sItemSel = new ProductSelection();
                item.SelectionLogic = sItemSel;
            }
            else if (eSubReportType == eReportType.Stock_ValuationWithTransferGroupCategoryWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockValuation_GroupCategoryWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);
                // Every transfer valuation, batch valuation, profit and expiry branch removes
                // these same two controls, as do six of the seven average-rate branches. The
                // barcode average-rate branch and the ledger, batch ledger, stock status, negative
                // analysis and batch-param branches make no RemoveCtrlIfTag call.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                // The group-category valuation screen has group and category pickers only, with no
                // product or location picker wired.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;

                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_ValuationWithTransferCategoryGroupWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockValuation_CategoryGroupWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                // Category-group valuation uses the same two pickers as group-category valuation,
                // and only the layout key changes.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_ValuationWithTransferLocationWiseProductWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockValuation_LocationWiseProductWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                // The location-wise product valuation screen wires its product picker through a
                // named local and its location picker inline.
                ExCheckBox ItemChk = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection pProdSelection = new ProductSelection();
                ItemChk.SelectionLogic = pProdSelection;

                // The location picker is looked up and cast inline. The same rule applies as for
                // named locals: a missing or differently typed control throws on assignment.
                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
            }
            else if (eSubReportType == eReportType.Stock_ValuationWithTransferLocationWiseProductGroupCategoryWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockValuation_LocationWiseProductGroupCategoryWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                // For location-wise group-category valuation, the group and category pickers are
                // wired first and LocationChk last.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
                
                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
    
            }
            else if (eSubReportType == eReportType.Stock_ValuationWithTransferLocationWiseProductCategoryGroupWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockValuation_LocationWiseProductCategoryGroupWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                // Same steps as the location-wise group-category branch, over the category-group
                // layout key.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;

                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
    
            }
            else if (eSubReportType == eReportType.Stock_ValuationWithTransferBarcodeWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockValuation_BarcodeWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Here the product picker is wired before the two removals. The barcode valuation
                // screen has a product picker and a location picker but no group or category
                // picker.
                ExCheckBox ItemChk = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection pProdSelection = new ProductSelection();
                ItemChk.SelectionLogic = pProdSelection;

                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");
  

                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
     
            }
            else if (eSubReportType == eReportType.Stock_BatchValuationWithTransferProductWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockBatchValuation_ProductWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Product batch valuation removes the return controls, then wires the product
                // picker and the batch picker in that order.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                ExCheckBox item = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection sItemSel = new ProductSelection();
                item.SelectionLogic = sItemSel;


                ExCheckBox ItemBatch = pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox;
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                ItemBatch.SelectionLogic = sBatchSel;
            }
            else if (eSubReportType == eReportType.Stock_BatchValuationWithTransferGroupCategoryWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockBatchValuation_GroupCategoryWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                // For group-category batch valuation, group and category are wired through locals
                // and the batch picker is wired inline at the end.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;

                CategoryChk.SelectionLogic = pCategory;

                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                (pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox).SelectionLogic = sBatchSel;

            }
            else if (eSubReportType == eReportType.Stock_BatchValuationWithTransferCategoryGroupWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockBatchValuation_CategoryGroupWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");


                // Same as the group-category batch valuation branch, over the category-group
                // layout.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;

                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                (pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox).SelectionLogic = sBatchSel;

            }
            else if (eSubReportType == eReportType.Stock_BatchValuationWithTransferLocationWiseProductWise || eSubReportType == eReportType.Stock_BatchValuationWithTransferBarCodeWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockBatchValuation_LocationWiseProductWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Because this branch is shared, the location-wise product and barcode batch
                // valuation screens come out identical. GetReportWorkerObj tells the two types
                // apart by the eProductWise or eBarCodeWise value it passes.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                ExCheckBox ItemChk = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection pProdSelection = new ProductSelection();
                ItemChk.SelectionLogic = pProdSelection;

                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
                
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                (pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox).SelectionLogic = sBatchSel;
            }
            else if (eSubReportType == eReportType.Stock_BatchValuationWithTransferLocationWiseProductGroupCategoryWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockBatchValuation_LocationWiseProductGroupCategoryWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);
                // Location-wise group-category batch valuation wires the most pickers of the batch
                // valuation screens: group, category, location and batch.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();
                
                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;

                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
                
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                (pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox).SelectionLogic = sBatchSel;
            }
            else if (eSubReportType == eReportType.Stock_BatchValuationWithTransferLocationWiseProductCategoryGroupWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockBatchValuation_LocationWiseProductCategoryGroupWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);
                // Same four pickers as the location-wise group-category batch valuation branch,
                // over the category-group layout.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;

                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
                
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                (pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox).SelectionLogic = sBatchSel;
            }
            else if (eSubReportType == eReportType.Stock_ShowAverageRateProductWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockAVGRateCal_ProductWise");
                //---------------------------------------------


                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Product average rate removes the return controls first and then wires the
                // product picker. This matches the product valuation screen except for the layout
                // key.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                ExCheckBox item = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection sItemSel = new ProductSelection();
                item.SelectionLogic = sItemSel;
            }
            else if (eSubReportType == eReportType.Stock_ShowAverageRateGroupCategoryWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockAVGRateCal_GroupCategoryWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // The group-category average-rate screen wires only group and category pickers.
                // Here the lookups run before the removals.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();

                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_ShowAverageRateCategoryGroupWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockAVGRateCal_CategoryGroupWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Same pickers as the group-category average-rate branch, over the category-group
                // layout key.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_ShowAverageRateLocationWiseProductWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockAVGRateCal_LocationWiseProductWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // The location-wise product average-rate branch wires the product picker, then
                // removes the return controls, then wires the location picker.
                ExCheckBox ItemChk = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection pProdSelection = new ProductSelection();
                ItemChk.SelectionLogic = pProdSelection;


                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
            }
            else if (eSubReportType == eReportType.Stock_ShowAverageRateLocationWiseProductGroupCategoryWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockAVGRateCal_LocationWiseProductGroupCategoryWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // For location-wise group-category average rate, the group and category pickers
                // are wired before the removals and LocationChk after them.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;

                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;

            }
            else if (eSubReportType == eReportType.Stock_ShowAverageRateLocationWiseProductCategoryGroupWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockAVGRateCal_LocationWiseProductCategoryGroupWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // For location-wise category-group average rate, the removals run between the
                // creation of the selection objects and their assignment.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();

                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;

                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
            }
            else if (eSubReportType == eReportType.Stock_ShowAverageRateBarcodeWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockAVGRateCal_BarcodeWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // The barcode average-rate branch has no RemoveCtrlIfTag calls, so an
                // incSaleReturn or incPurchaseReturn control in its layout stays on the screen.
                ExCheckBox ItemChk = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection pProdSelection = new ProductSelection();
                ItemChk.SelectionLogic = pProdSelection;

                LocationSelection pLSelection = new LocationSelection();
                (pHoster.GetUserCtrlFromName("LocationChk") as ExCheckBox).SelectionLogic = pLSelection;
            }
            else if (eSubReportType == eReportType.Stock_ProductABatchWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockLedgerProduct_Expiry");
                //---------------------------------------------


                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // The expiry screen removes the return controls first. It then wires the product,
                // batch, group and category pickers, each looked up and assigned before the next
                // is fetched.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                ExCheckBox item = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection sItemSel = new ProductSelection();
                item.SelectionLogic = sItemSel;


                ExCheckBox ItemBatch = pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox;
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                ItemBatch.SelectionLogic = sBatchSel;

                // Unlike the batch ledger screens, the expiry screen carries product, batch, group
                // and category pickers at once. A missing GroupChk throws only after the product
                // and batch pickers have been set.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ProductGroupSelection pGroup = new ProductGroupSelection();
                GroupChk.SelectionLogic = pGroup;

                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;
                ProductCategorySelection pCategory = new ProductCategorySelection();
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_GroupCategoryABatchWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockLedgerProduct_Expiry");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // This branch shares StockLedgerProduct_Expiry with the product-wise expiry
                // branch, so both screens come out the same. The two report types differ only in
                // the producer GetReportWorkerObj picks.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                // This wiring repeats the product-wise expiry branch line for line, and that keeps
                // the two screens identical.
                ExCheckBox ItemChk = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection sItemSel = new ProductSelection();
                ItemChk.SelectionLogic = sItemSel;


                ExCheckBox ItemBatch = pHoster.GetUserCtrlFromName("ProductBatchChk") as ExCheckBox;
                BatchSelectionWithNameAndProductID sBatchSel = new BatchSelectionWithNameAndProductID();
                ItemBatch.SelectionLogic = sBatchSel;

                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ProductGroupSelection pGroup = new ProductGroupSelection();
                GroupChk.SelectionLogic = pGroup;

                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;
                ProductCategorySelection pCategory = new ProductCategorySelection();
                CategoryChk.SelectionLogic = pCategory;
            }
               
            else if (eSubReportType == eReportType.Stock_ValuationWithBatchParam || eSubReportType == eReportType.Stock_ValuationWithTransferBatchParam)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockValuation_ProductWithBatchWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);
            }
            else if (eSubReportType == eReportType.Stock_ShowWelmerioProfitAnalysisWithTransferProductWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockProfit_ProductWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Product profit removes the return controls, then wires only the product picker.
                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                ExCheckBox item = pHoster.GetUserCtrlFromName("ProductChk") as ExCheckBox;
                ProductSelection sItemSel = new ProductSelection();
                item.SelectionLogic = sItemSel;
            }
            else if (eSubReportType == eReportType.Stock_ShowWelmerioProfitAnalysisWithTransferGroupCategoryWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockProfit_GroupCategoryWise");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Profit group-category performs the lookups, then the removals, then creates and
                // assigns the selection objects.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");

                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_ShowWelmerioProfitAnalysisWithTransferCategoryGroupWise)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("StockProfit_CategoryGroupWise");
                //---------------------------------------------


                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Same pickers and steps as profit group-category, over the category-group layout.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;

                pHoster.RemoveCtrlIfTag("incSaleReturn", "REMOVE_IF_AUTO");
                pHoster.RemoveCtrlIfTag("incPurchaseReturn", "REMOVE_IF_AUTO");
                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_ValuationWithBatch)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_Status");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // Stock_ValuationWithBatch is shown with the Stock_Status layout and only group
                // and category pickers. Its producer is StockStatusPramSetter.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;


                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();


                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
            }
            else if (eSubReportType == eReportType.Stock_NegativeAnalysis)
            {
                //---------------------------------------------
                //Produce an Xml Defination for Selection
                string xmlString = GuiDefinations.Default.XmlGuiString("Stock_NegativeAnalysis");
                //---------------------------------------------

                //Create Gui Design
                pHoster.CreateUserCtrlFromXmlDefination(xmlString);

                // This layout names its product picker itemChk, not ProductChk as the other
                // layouts do.
                ExCheckBox ItemChk = pHoster.GetUserCtrlFromName("itemChk") as ExCheckBox;
                // All three lookups come before any assignment, and the product picker is assigned
                // last, after group and category.
                ExCheckBox GroupChk = pHoster.GetUserCtrlFromName("GroupChk") as ExCheckBox;
                ExCheckBox CategoryChk = pHoster.GetUserCtrlFromName("CategoryChk") as ExCheckBox;


                ProductCategorySelection pCategory = new ProductCategorySelection();
                ProductGroupSelection pGroup = new ProductGroupSelection();
                ProductSelection pItemSel = new ProductSelection();
                GroupChk.SelectionLogic = pGroup;
                CategoryChk.SelectionLogic = pCategory;
                ItemChk.SelectionLogic = pItemSel;

            }
            


            // For a report type with no branch, the hoster is returned with no controls created.
            return pHoster;
        }

        /// <summary>
        /// Chooses the producer for reportType and wraps it in a ReportWorkerBase, together with
        /// the settings and a CrystalReportCreator over the same hoster. hoster is dereferenced
        /// before the switch, so it must not be null. It should be the hoster GetSelectionHoster
        /// built for the same report type, because controls are read from it by name.
        /// </summary>
        public IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster)
        {
            // pWorker is assigned only inside a matching case. prams holds the chosen producer so
            // that the worker, and in two cases the custom-object flag, can use it.
            IReportWorker pWorker = null;
            ICrystalReportParam prams = null;
            // The creator is built for every call, before it is known whether any case matches.
            CrystalReportCreator CRC = new CrystalReportCreator(mainReportType, reportType, hoster);

            ExCheckBox wOpeningRateBoxObj = hoster.GetUserCtrlFromName("wOpeningRateChk") as ExCheckBox;
            // This is null when the layout has no chkCategoryBreakDown control, or that control is
            // not an ExCheckBox. The two group-category cases then take the non-breakdown
            // producer.
            ExCheckBox wCategoryBreakDown = hoster.GetUserCtrlFromName("chkCategoryBreakDown") as ExCheckBox;
            
            // Each report type that GetSelectionHoster builds a screen for has a case here, and
            // each case ends with the same ReportWorkerBase(settings, CRC, prams) call. The cases
            // differ only in the producer class and its arguments. A new report type needs a key
            // in Initialize, a branch in GetSelectionHoster and a case here.
            switch (reportType)
            {
                case eReportType.Stock_ProductWise:
                    {
                        // Producer constructors differ in argument order. Here dbh comes first,
                        // while StockProductGroupCategoryWise takes settings first. Match each
                        // producer's own signature, not the neighbouring case.
                        prams = new StockProductWise(dbh, settings);
                        // settings goes both to the producer and to the worker. CRC is the one
                        // creator built above for this call.
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_GroupCategoryWise:
                    {
                        // String == is ordinal and case-sensitive, so only the exact value Checked
                        // selects the breakdown producer. One breakdown handler serves both the
                        // group-category and category-group orders.
                        if (wCategoryBreakDown != null && wCategoryBreakDown.SelectedValue == "Checked")
                        {
                            // The breakdown handler takes dbh first and settings second, and it
                            // takes no ordering flag.
                            prams = new GroupCategoryWiseBreakDownHandler(dbh,settings);
                        }
                        else
                        {
                            // This case passes true and the category-group case below passes
                            // false.
                            prams = new StockProductGroupCategoryWise(true, settings, dbh);
                        }

                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_CategoryGroupWise:
                    {
                        // Example: a SelectedValue of Checked gives
                        // GroupCategoryWiseBreakDownHandler. Checked in lower case, an empty value
                        // or a missing control gives StockProductGroupCategoryWise with false.
                        if (wCategoryBreakDown != null && wCategoryBreakDown.SelectedValue == "Checked")
                        {
                            prams = new GroupCategoryWiseBreakDownHandler(dbh ,settings);
                        }
                        else
                        {
                            prams = new StockProductGroupCategoryWise(false, settings, dbh);
                        }


                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_LocationProduct:
                    {
                        // StockLocationWiseProduct takes its own ReportType enum.
                        // eProductGroupWise goes with the group-category screen and
                        // eProductCategoryWise with the category-group one.
                        prams = new StockLocationWiseProduct(settings, StockLocationWiseProduct.ReportType.eProductWise, dbh);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_LocationGroupCategory:
                    {
                        // StockLocationWiseProduct takes settings first, then the report kind,
                        // then dbh. This order differs from the batch location producers, which
                        // take dbh first.
                        prams = new StockLocationWiseProduct(settings, StockLocationWiseProduct.ReportType.eProductGroupWise,dbh);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_LocationCategoryGroup:
                    {
                        prams = new StockLocationWiseProduct(settings, StockLocationWiseProduct.ReportType.eProductCategoryWise, dbh);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ProductBatchWise:
                    {
                        // The product batch ledger producer takes dbh, then settings, and no flag.
                        prams = new StockProductBatchWise(dbh,settings);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_Group_CategoryBatchWise:
                    {
                        // For this batch producer, the group-category case passes false and the
                        // category-group case passes true. That is the reverse of
                        // StockProductGroupCategoryWise, so the meaning of the flag belongs to
                        // each producer.
                        prams = new StockProductBatchGroupCategory(dbh,settings, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_Category_GroupBatchWise:
                    {
                        prams = new StockProductBatchGroupCategory(dbh ,settings, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_LocationProductBatch:
                    {
                        // The location product batch producer takes dbh, then settings, and no
                        // flag. Its screen wires product, location and batch pickers.
                        prams = new StockLocationWiseProductBatch(dbh, settings);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_Location_GroupCategoryBatch:
                    {
                        // The location batch producer takes true for group-category and false for
                        // category-group.
                        prams = new StockLocationWiseBatchCategoryGroup(dbh, settings, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_Location_CategoryGroupBatch:
                    {
                        prams = new StockLocationWiseBatchCategoryGroup(dbh, settings, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ProductABatchWise:
                    {
                        // Both expiry types pass true as the last argument. The product and group
                        // types use different producers over one shared screen.
                        prams = new StockProductBatchExpiry(dbh, settings, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_GroupCategoryABatchWise:
                    {
                        // The group expiry producer takes the same dbh, settings and true
                        // arguments as the product expiry producer.
                        prams = new StockProductGroupBatchExpiry(dbh ,settings,true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithTransferProductWise:
                    {
                        // For the valuation, batch valuation and average-rate producers, the last
                        // argument is true for the location-wise and barcode variants and false
                        // for the rest. GroupCategoryWise maps to eProductGroupWise, and
                        // CategoryGroupWise maps to eProductCategoryWise.
                        prams = new StockValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductWise, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithTransferGroupCategoryWise:
                    {
                        prams = new StockValuationWithTransfer(dbh,settings, eStockValuatiionType.eProductGroupWise,false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithTransferCategoryGroupWise:
                    {
                        prams = new StockValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductCategoryWise,false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithTransferLocationWiseProductWise:
                    {
                        // Example: the location-wise product type passes eProductWise with true,
                        // while the plain product type passes eProductWise with false. Only the
                        // flag separates the two.
                        prams = new StockValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithTransferLocationWiseProductGroupCategoryWise:
                    {
                        // The location-wise group-category type passes eProductGroupWise with
                        // true. The plain group-category type above passes the same enum value
                        // with false.
                        prams = new StockValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductGroupWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithTransferLocationWiseProductCategoryGroupWise:
                    {
                        prams = new StockValuationWithTransfer(dbh, settings,eStockValuatiionType.eProductCategoryWise,true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithTransferBarcodeWise:
                    {
                        // The barcode variant passes true, like the location-wise ones, and its
                        // screen carries a location picker.
                        prams = new StockValuationWithTransfer(dbh, settings, eStockValuatiionType.eBarCodeWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithTransferBatchParam:
                    {
                        // Both Stock_ValuationWithTransferBatchParam and
                        // Stock_ValuationWithBatchParam build StockValuationWithBatchParam.
                        prams = new StockValuationWithBatchParam(dbh, settings);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_BatchValuationWithTransferProductWise:
                    {
                        // Batch valuation follows the same type and flag pattern as the valuation
                        // cases above.
                        prams = new StockBatchValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductWise, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_BatchValuationWithTransferGroupCategoryWise:
                    {
                        prams = new StockBatchValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductGroupWise, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_BatchValuationWithTransferCategoryGroupWise:
                    {
                        prams = new StockBatchValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductCategoryWise, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_BatchValuationWithTransferLocationWiseProductWise:
                    {
                        // Example: location-wise product batch valuation passes eProductWise with
                        // true, and plain product batch valuation passes eProductWise with false.
                        prams = new StockBatchValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_BatchValuationWithTransferLocationWiseProductGroupCategoryWise:
                    {
                        prams = new StockBatchValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductGroupWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_BatchValuationWithTransferLocationWiseProductCategoryGroupWise:
                    {
                        prams = new StockBatchValuationWithTransfer(dbh, settings, eStockValuatiionType.eProductCategoryWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_BatchValuationWithTransferBarCodeWise:
                    {
                        // eBarCodeWise is the only thing that separates this type from
                        // Stock_BatchValuationWithTransferLocationWiseProductWise, because the two
                        // share a screen.
                        prams = new StockBatchValuationWithTransfer(dbh, settings, eStockValuatiionType.eBarCodeWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ShowAverageRateProductWise:
                    {
                        // Average-rate cases follow the same type and flag pattern as valuation.
                        prams = new StockWithTranferShowAVGRateCal(dbh, settings, eStockValuatiionType.eProductWise, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ShowAverageRateGroupCategoryWise:
                    {
                        prams = new StockWithTranferShowAVGRateCal(dbh, settings, eStockValuatiionType.eProductGroupWise, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ShowAverageRateCategoryGroupWise:
                    {
                        prams = new StockWithTranferShowAVGRateCal(dbh, settings, eStockValuatiionType.eProductCategoryWise, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ShowAverageRateLocationWiseProductWise:
                    {
                        // The location-wise product average rate passes eProductWise with true,
                        // matching location-wise product valuation.
                        prams = new StockWithTranferShowAVGRateCal(dbh, settings, eStockValuatiionType.eProductWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ShowAverageRateLocationWiseProductGroupCategoryWise:
                    {
                        prams = new StockWithTranferShowAVGRateCal(dbh, settings, eStockValuatiionType.eProductGroupWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ShowAverageRateLocationWiseProductCategoryGroupWise:
                    {
                        prams = new StockWithTranferShowAVGRateCal(dbh, settings, eStockValuatiionType.eProductCategoryWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ShowAverageRateBarcodeWise:
                    {
                        // Barcode average rate passes eBarCodeWise with true, matching the barcode
                        // valuation case.
                        prams = new StockWithTranferShowAVGRateCal(dbh, settings, eStockValuatiionType.eBarCodeWise, true);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithBatchParam:
                    {
                        // The producer and arguments are the same as in the
                        // Stock_ValuationWithTransferBatchParam case above. The two labels are
                        // written as separate cases, not stacked.
                        prams = new StockValuationWithBatchParam(dbh, settings);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ShowWelmerioProfitAnalysisWithTransferProductWise:
                case eReportType.Stock_ShowWelmerioProfitAnalysisWithTransferGroupCategoryWise:
                case eReportType.Stock_ShowWelmerioProfitAnalysisWithTransferCategoryGroupWise:
                    {
                        // The three welmerio-profit types share one case. The producer receives
                        // reportType to tell them apart, and the last argument is false for all
                        // three.
                        prams = new StockProfitAnalysisWithTransfer(dbh, settings, reportType, false);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                    }
                    break;
                case eReportType.Stock_ValuationWithBatch:
                    {
                        // The custom-object flag is set on the producer after the worker is built.
                        // Only the stock status and negative analysis cases set it in this method.
                        prams = new StockStatusPramSetter(settings,dbh);
                        // prams is declared as ICrystalReportParam, so the as cast on the next
                        // line returns the same object. The flag therefore lands on the producer
                        // the worker has just been given.
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                        (prams as ICrystalReportParam).IsCustomObjReportWithCrystal = true;
                    }
                    break;

                case eReportType.Stock_NegativeAnalysis:
                    {
                        // StockNegativeAnalysisParamSetter takes settings first, as
                        // StockStatusPramSetter does, and gets the same flag after the worker is
                        // built.
                        prams = new StockNegativeAnalysisParamSetter(settings, dbh);
                        pWorker = new ReportWorkerBase(settings, CRC, prams);
                        (prams as ICrystalReportParam).IsCustomObjReportWithCrystal = true;
                    }
                    break;

                // Unmatched report types leave pWorker null, so callers get null back.
                default:
                    break;

            }

            // No exception is raised for an unsupported report type, so checking the result for
            // null is the only way to detect it before use.
            return pWorker;
        }
        #endregion

        /// <summary>
        /// Reads one embedded layout file as text. Initialize calls it once for every layout it
        /// registers.
        /// </summary>
        private string GetResourceTextFile(string filename)
        {
            // typeof pins the namespace to ReportService itself, whatever the runtime type of this
            // instance is.
            string ns = typeof(StockReports.Services.ReportService).Namespace;

            // Builds the manifest resource name from this class's namespace, replacing its last
            // segment with GuiXml. For example, WELMERIO.Report.StockReports.Services and
            // StockLedger_Product_Wise.xml give
            // WELMERIO.Report.StockReports.GuiXml.StockLedger_Product_Wise.xml. If this class moves
            // to a namespace of another depth, or the GuiXml folder is renamed, every name looked
            // up here changes.
            ns = ns.Substring(0, ns.LastIndexOf('.')) + ".GuiXml." + filename;




            // result starts as an empty string and only ReadToEnd replaces it. An empty resource
            // file therefore yields an empty string, and a missing one throws before any value is
            // returned.
            string result = string.Empty;

            // GetManifestResourceStream returns null when no resource has exactly this
            // case-sensitive name. The StreamReader constructor then throws ArgumentNullException.
            // Because Initialize runs from the constructor, a missing or misnamed layout file
            // makes creating a ReportService fail.
            using (System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream(ns))

            using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
            {

                // With no encoding given, StreamReader reads UTF-8 unless a byte order mark in the
                // file says otherwise.
                result = sr.ReadToEnd();

            }

            // The using blocks have closed the reader and the stream by this point, and the
            // returned string holds the whole file.
            return result;
        }
    }
}
