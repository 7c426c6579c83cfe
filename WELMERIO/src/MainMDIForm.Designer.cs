namespace WELMERIO.Forms
{
    partial class MainMDIForm
    {
        #region Methods

        private void HideInvalidMenuSeparator(System.Windows.Forms.ToolStripMenuItem mnuItem)
        {
            // First Call HideUnwantedMenus for it's level of sub menu items
            foreach (System.Windows.Forms.ToolStripItem item in mnuItem.DropDownItems)
            {
                System.Windows.Forms.ToolStripMenuItem subMenu = item as System.Windows.Forms.ToolStripMenuItem;
                if (subMenu != null && subMenu.DropDownItems.Count > 0) { HideInvalidMenuSeparator(subMenu); }
            }

            // Now remove all invalid Separators (i.e. continuous separators consequently)
            // First Check at top
            foreach (System.Windows.Forms.ToolStripItem item in mnuItem.DropDownItems)
            {
                if (item.Enabled)
                {
                    if (item is System.Windows.Forms.ToolStripSeparator)
                        item.Visible = false;
                    else
                        break;
                }
            }

            // Now Check from End
            for (int indx = mnuItem.DropDownItems.Count - 1; indx >= 0; indx--)
            {
                System.Windows.Forms.ToolStripItem item = mnuItem.DropDownItems[indx];
                if (item.Enabled)
                {
                    if (item is System.Windows.Forms.ToolStripSeparator)
                        item.Visible = false;
                    else
                        break;
                }
            }
        }

        private void AdjustParentMenuAfterPrivilege(System.Windows.Forms.ToolStripMenuItem mnuTopLevel)
        {
            bool EnableTopMenu = false;

            foreach (System.Windows.Forms.ToolStripItem item in mnuTopLevel.DropDownItems)
            {
                if (item.Enabled && item is System.Windows.Forms.ToolStripMenuItem)
                {
                    EnableTopMenu = true;
                    break;
                }
            }

            // Now Enable/Disable Top Menu and Separators. If atleast one menu is available under the 
            // Group then Top Menu and its separator Line will be Visible otherwise not.
            mnuTopLevel.Enabled = EnableTopMenu;
            mnuTopLevel.Visible = EnableTopMenu;
        }

        private bool CreateLoadNewComapany()
        {
            CreateCompanyDialog dlg = new CreateCompanyDialog();
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK || dlg.NewDBNameCreated.Length <= 0)
                return false;

            string newDBName = dlg.NewDBNameCreated;
            return LoadCompany(newDBName);
        }

        private void InitFrontDeskMenuSetting()
        {
            bool EnableParent = false;

            //Hide/Show Sub Menu based on the Users Previlege
            EnableParent = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsFrontDeskModuleEnabled;
            mnuFrontDesk.Visible = EnableParent;
            if (!EnableParent) return; // No need to process any further

            bool IsAdminUser = Program.CurrentUser.IsAdminUser;

            //Code Section for Transaction Menu
            EnableParent = Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.FrontDeskTransaction);
            this.mnuFrontDeskTran.Visible =
            this.mnuFrontDeskTran.Enabled = EnableParent;
            this.mnuCtxSepFrontDesk.Visible =
            this.mnuCtxFrontDeskTran.Visible =
            this.mnuCtxFrontDeskTran.Enabled = EnableParent;
            this.tssFrontDeskTran.Visible = EnableParent;

            //Code Section for Masters Menu
            EnableParent = Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.FrontDeskMasters);
            this.mnuFrontDeskRoomCategoryMaster.Enabled =
            this.mnuFrontDeskRoomCategoryMaster.Visible = EnableParent;
            this.mnuFrontDeskRoomMaster.Enabled =
            this.mnuFrontDeskRoomMaster.Visible = EnableParent;
            this.mnuFrontDeskRoomRentMaster.Enabled =
            this.mnuFrontDeskRoomRentMaster.Visible = IsAdminUser;
            this.mnuFrontDeskMarketingAgent.Enabled =
            this.mnuFrontDeskMarketingAgent.Visible = EnableParent;
            this.tssFrontDeskMaster.Visible = EnableParent;

            //Code Section for Reports Menu
            EnableParent = Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.FrontDeskRegister);
            this.mnuFDRptReservationSummary.Visible =
            this.mnuFDRptReservationSummary.Enabled = EnableParent;
            this.mnuFDRptCancelledReservationSummary.Visible =
            this.mnuFDRptCancelledReservationSummary.Enabled = EnableParent;
            this.tssFrontDeskReports.Visible = EnableParent;

            //Code Section for Settings Menu
            this.mnuFrontDeskSettings.Visible =
            this.mnuFrontDeskSettings.Enabled = IsAdminUser;

            //Now Adjust Top Menu as and how many sub menus are available and separator lines
            AdjustParentMenuAfterPrivilege(mnuFrontDesk);
        }

        private void InitRestobarMenuSetting()
        {
            bool EnableParent = false;

            //Hide/Show Sub Menu based on the Users Previlege
            EnableParent = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsRestobarModuleEnabled && 
                            ( WELMERIO.Core.SettingProvider.RestobarSetting.Default.ModeEnabledRestaurant ||
                              WELMERIO.Core.SettingProvider.RestobarSetting.Default.ModeEnabledBar );
            mnuRestobar.Visible = EnableParent;
            if (!EnableParent) 
            {
                this.mnuCtxRestaurantTran.Visible =
                this.mnuCtxRestaurantTran.Enabled = false;
                this.mnuCtxBarTran.Visible =
                this.mnuCtxBarTran.Enabled = EnableParent; // 'false'
                this.mnuCtxSepRestobar.Visible = false;
                return; // No need to process any further
            }

            //Code Section for Masters Menu
            EnableParent = Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.RestobarMasters);
            this.mnuServicePlace.Enabled =
            this.mnuServicePlace.Visible = EnableParent;
            this.mnuRestobarTableMaster.Enabled =
            this.mnuRestobarTableMaster.Visible = EnableParent;
            this.tssRestoTranGroup.Visible = EnableParent; // Visible as Master is ON
            this.tssServicePlaceGroup.Visible = true; // So that the Reports Section (The following Section) can remain intact

            // Code Section for Restaurant & Bar Transaction Menu
            bool EnableTranMenu = false;

            //Restaurant Tran Enable/Disable
            if (WELMERIO.Core.SettingProvider.RestobarSetting.Default.ModeEnabledRestaurant)
            {
                EnableParent = Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.RestaurantTransaction);
                this.mnuRestaurantTran.Visible =
                this.mnuRestaurantTran.Enabled = EnableParent;
                this.mnuCtxRestaurantTran.Visible =
                this.mnuCtxRestaurantTran.Enabled = EnableParent;
                EnableTranMenu |= EnableParent;

                //KOT Register (Query Section)
                EnableParent = Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.RestaurantRegister);
                this.mnuKOTRegister.Visible =
                this.mnuKOTRegister.Enabled = EnableParent;
            }
            else // Hide/Disable The Tran Menu and the Associated Register reports
            {
                this.mnuRestaurantTran.Visible =
                this.mnuRestaurantTran.Enabled =
                this.mnuCtxRestaurantTran.Visible =
                this.mnuCtxRestaurantTran.Enabled =
                this.mnuKOTRegister.Visible =
                this.mnuKOTRegister.Enabled = false;
            }


            // Now Bar Tran Enable/Disable
            if (WELMERIO.Core.SettingProvider.RestobarSetting.Default.ModeEnabledBar)
            {
                EnableParent = Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.BarTransaction);
                this.mnuBarTran.Visible =
                this.mnuBarTran.Enabled = EnableParent;
                this.mnuCtxBarTran.Visible =
                this.mnuCtxBarTran.Enabled = EnableParent;
                EnableTranMenu |= EnableParent;

                //BOT Register (Query Section)
                EnableParent = Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.BarRegister);
                this.mnuBOTRegister.Visible =
                this.mnuBOTRegister.Enabled = EnableParent;
            }
            else
            {
                this.mnuBarTran.Visible =
                this.mnuBarTran.Enabled =
                this.mnuCtxBarTran.Visible =
                this.mnuCtxBarTran.Enabled =
                this.mnuBOTRegister.Visible =
                this.mnuBOTRegister.Enabled = false;
            }

            this.mnuCtxSepRestobar.Visible = EnableTranMenu;

            //Code Section for Queries
            EnableParent = Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.RestaurantRegister) ||
                           Program.CurrentUser.GetPrivilege(WELMERIO.Core.SettingProvider.UserPrivilege.PrivilegeEnum.BarRegister);
            this.tssKBOTQueryGroup.Visible = EnableParent;

            this.mnuRestobarRegisterInventoryConsumptionSummary.Visible =
            this.mnuRestobarRegisterInventoryConsumptionSummary.Enabled = EnableParent;
            this.mnuRestobarRegisterTableWiseItemReturnSummary.Visible =
            this.mnuRestobarRegisterTableWiseItemReturnSummary.Enabled = EnableParent;
            this.tssRestobarInventoryRegisterGroup.Visible = EnableParent;

            this.mnuRestobarRegisterCategoryWiseSalesSummary.Visible =
            this.mnuRestobarRegisterCategoryWiseSalesSummary.Enabled = EnableParent;
            this.mnuRestobarRegisterSalesTypeWiseSummary.Visible =
            this.mnuRestobarRegisterSalesTypeWiseSummary.Enabled = EnableParent;
            this.mnuRestobarRegisterSaleBillWiseSummary.Visible =
            this.mnuRestobarRegisterSaleBillWiseSummary.Enabled = EnableParent;
            this.mnuRestobarRegisterBillWiseDetails.Visible =
            this.mnuRestobarRegisterBillWiseDetails.Enabled = EnableParent;

            bool IsAdminUser = Program.CurrentUser.IsAdminUser;
            this.tssRestobarSaleReports.Visible = IsAdminUser;

            //Code Section for Settings
            this.mnuRestobarProfileSetting.Enabled =
            this.mnuRestobarProfileSetting.Visible = IsAdminUser;

            this.mnuRestobarSettings.Visible =
            this.mnuRestobarSettings.Enabled = IsAdminUser;


            //Now Adjust Top Menu as and how many sub menus are available and separator lines
            AdjustParentMenuAfterPrivilege(mnuRestobar);
        }

        private void InitCommandPanelTools()
        {
            try
            {
                this.tsToolbar.Items.Clear();

                //Now Load New Toolbar
                string[] MenuIndicesCsv = Program.CurrentUser.SelectedToolbars.Split(new char[] { '`' }, System.StringSplitOptions.RemoveEmptyEntries);

                foreach (string menuIndx in MenuIndicesCsv)
                {
                    #region Switch Case For Each Selected Tools

                    System.Windows.Forms.ToolStripButton btn;
                    int indx;
                    switch (menuIndx)
                    {
                        case "0": // Blank SpaceItem
                            indx = this.tsToolbar.Items.Count; // Total Item Count
                            if (indx > 0 && this.tsToolbar.Items[indx - 1].GetType() != typeof(System.Windows.Forms.ToolStripSeparator))
                                this.tsToolbar.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                            break;
                        case "1":
                            if (!mnuPurchaseBill.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuPurchaseBill.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuPurchaseBill.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuPurchaseBill_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "2":
                            if (!mnuProductionConsumptionDoc.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuProductionConsumptionDoc.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuProductionConsumptionDoc.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuProductionConsumptionDoc_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "3":
                            if (!mnuUnit.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuUnit.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuUnit.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuUnit_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "4":
                            if (!mnuProductGroup.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuProductGroup.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuProductGroup.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuProductGroup_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "5":
                            if (!mnuProductCategory.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuProductCategory.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuProductCategory.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuProductCategory_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "6":
                            if (!mnuProduct.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuProduct.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuProduct.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuProduct_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "7":
                            if (!mnuReportsCashBank.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuReportsCashBank.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = (mnuReportsCashBank.Image != null ? mnuReportsCashBank.Image : WELMERIO.Properties.Resources.Report16);
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuReportsCashBankRegister_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "8":
                            if (!mnuPartyMaster.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuPartyMaster.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuPartyMaster.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuPartyMaster_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "9":
                            if (!mnuSaleBill.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuSaleBill.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuSaleBill.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuSaleBill_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "10":
                            if (!mnuReportsSaleMain.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuReportsSaleMain.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = (mnuReportsSaleMain.Image != null ? mnuReportsSaleMain.Image : WELMERIO.Properties.Resources.Report16);
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuReportsSaleMain_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "11":
                            if (!mnuReportsPurchaseMain.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuReportsPurchaseMain.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = (mnuReportsPurchaseMain.Image != null ? mnuReportsPurchaseMain.Image : WELMERIO.Properties.Resources.Report16);
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuReportsPurchaseMain_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "12":
                            if (!mnuReportsDebtorsCreditors.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuReportsDebtorsCreditors.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = (mnuReportsDebtorsCreditors.Image != null ? mnuReportsDebtorsCreditors.Image : WELMERIO.Properties.Resources.Report16);
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuReportsDebtorsCreditorsLedger_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "13":
                            if (!mnuJobReceiveDocument.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuJobReceiveDocument.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuJobReceiveDocument.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuJobReceiveDocument_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "14":
                            if (!mnuJobProcessDocument.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuJobProcessDocument.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuJobProcessDocument.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuJobProcessDocument_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "15":
                            if (!mnuProductionFormula.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuProductionFormula.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuProductionFormula.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuProductionFormula_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "16":
                            if (!mnuLedgerMaster.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuLedgerMaster.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuLedgerMaster.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuLedgerMaster_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "17":
                            if (!mnuProductOpeningBalance.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuProductOpeningBalance.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuProductOpeningBalance.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuProductOpeningBalance_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "18":
                            if (!mnuSaleReturnDoc.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuSaleReturnDoc.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuSaleReturnDoc.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuSaleReturnDoc_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "19":
                            if (!mnuCashBookDoc.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuCashBookDoc.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuCashBookDoc.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuCashBookDoc_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "20":
                            if (!mnuDebtorLedgers.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuDebtorLedgers.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuDebtorLedgers.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuDebtorLedgers_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "21":
                            if (!mnuCreditorLedgers.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuCreditorLedgers.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuCreditorLedgers.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuCreditorLedgers_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "22":
                            if (!mnuPurchaseReturn.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuPurchaseReturn.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuPurchaseReturn.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuPurchaseReturn_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "23":
                            if (!mnuJournalVoucher.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuJournalVoucher.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuJournalVoucher.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuJournalVoucher_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "24":
                            if (!mnuInterStockTransfer.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuInterStockTransfer.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuInterStockTransfer.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuInterStockTransfer_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "25":
                            if (!mnuTrialBalance.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuTrialBalance.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuTrialBalance.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuTrialBalance_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "26":
                            if (!mnuStockQueryMultiViewDrillableFullVirtualized.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuStockQueryMultiViewDrillableFullVirtualized.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuStockQueryMultiViewDrillableFullVirtualized.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuStockQueryMultiViewDrillableFullVirtualized_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;

                        case "27":
                            if (!mnuFrontDeskTran.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuFrontDeskTran.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuFrontDeskTran.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuFrontDeskTran_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;

                        case "28":
                            if (!mnuRestaurantTran.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuRestaurantTran.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuRestaurantTran.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuRestaurantTran_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;

                        case "29":
                            if (!mnuBarTran.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuBarTran.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuBarTran.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuBarTran_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "30":
                            if (!mnuIssueVoucher.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuIssueVoucher.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuIssueVoucher.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuIssueVoucher_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "31":
                            if (!mnuAgentLedgerMaster.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuAgentLedgerMaster.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuAgentLedgerMaster.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuAgentLedgerMaster_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "32":
                            if (!mnuCostCenterMaster.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = (mnuCostCenterMaster.Text.Replace("&", ""));
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = mnuCostCenterMaster.Image;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuCostCenterMaster_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;
                        case "33":
                            if (!this.mnuPOS.Enabled) continue;
                            btn = new System.Windows.Forms.ToolStripButton();
                            btn.Text = ("Point of Sale");
                            btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Image = WELMERIO.Properties.Resources.POS16;
                            btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            btn.Click += mnuPOS_Click;
                            this.tsToolbar.Items.Add(btn);
                            break;

                        default:
                            Program.LogEvent("Unknown index " + menuIndx + " read from while setting Toolbar items",WELMERIO.Core.RUtil.REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                            break;
                    }

                    #endregion
                }
            }
            catch (System.Exception ex)
            {
                Program.LogEvent(ex.Message, WELMERIO.Core.RUtil.REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Set Style Of Command Panel Toolbar Items
                UpdateToolbarIconStyle();
            }
        }

        #endregion
    }
}
