/*
 * Runs a stock query form where the user drills from a group, category or product listing down
 * through batches and months to vouchers, then into a modal source document, and back up again.
 * Each listing grid is virtual: the ReloadFirstPage methods reload a paged cache and size the grid
 * from its record count, and the CellValueNeeded handlers pull every cell from that cache's
 * current page. The shared _currentPhase field records which listing is showing. DrillDown,
 * DrillUp and RefreshCurrentPhase all branch on it. When the source document dialog returns true,
 * per-view RequireRefreshOnDrillUp flags are raised so each affected listing is reloaded once when
 * the user climbs back to it. The view choice and the zero-balance choice are read from company
 * settings, and those two plus the location are written back to them.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;

#endregion

namespace WELMERIO.Forms
{
    /*
     * 
     * Test cases:
     * 
     * 1. Load Doc from Voucher View Pressing Return key on grid
     * 2. Load Doc from Voucher View by clicking Double Click event on Grid
     * 3. Load Barcode Tags on Batch View
     * 
     */

    public partial class StockQueryVirtualization : FormExtended
    {
        #region GUI Events

        //*******************************************************
        //  Product 
        //*******************************************************

        /// <summary>
        /// Update searchGridView control with pulled data
        /// </summary>
        void ReloadFirstPageProductCache()
        {
            // The cache is reloaded before the grid is resized because every cell the virtual grid
            // paints is answered from _productCache in CellValueNeeded. The row count passed on is
            // the cache's TotalRecordExists, so the grid length follows the freshly loaded data.
            try
            {
                // The wait cursor is put back in the finally block, so it is restored even when
                // the reload throws.
                Cursor.Current = Cursors.WaitCursor;
                DataGridView dgv = sgvProduct.DataGridViewControl;

                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
            }
            catch (Exception ex)
            {
                // The user sees the outer message, but only the inner exception's message is
                // logged, and nothing is logged when there is no inner exception.
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Update searchGridView control with pulled data
        /// </summary>
        void ReloadFirstPageGroupCache()
        {
            // This is the same reload-then-resize sequence as the product grid, run against
            // _groupCache and the group grid's row count.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataGridView dgv = sgvGroup.DataGridViewControl;

                _groupCache.ReloadCache();
                SetVirtualGroupGridRow(_groupCache.TotalRecordExists);
            }
            catch (Exception ex)
            {
                // The error handling matches the product reload: the outer message is shown and
                // only an inner exception is logged.
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Update searchGridView control with pulled data
        /// </summary>
        void ReloadFirstPageCategoryCache()
        {
            // This is the same reload-then-resize sequence, run against _categoryCache so that
            // category cells come from the reloaded page.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataGridView dgv = sgvCategory.DataGridViewControl;

                _categoryCache.ReloadCache();
                SetVirtualCategoryGridRow(_categoryCache.TotalRecordExists);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        //*******************************************************
        //  Batch 
        //*******************************************************

        /// <summary>
        /// Update searchGridView control with pulled data
        /// </summary>
        void ReloadFirstPageBatchCache()
        {
            // The batch grid is rebuilt the same way, with _batchCache reloaded before
            // SetVirtualBatchGridRow receives its record count.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataGridView dgv = sgvBatch.DataGridViewControl;

                _batchCache.ReloadCache();
                SetVirtualBatchGridRow(_batchCache.TotalRecordExists);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        //*******************************************************
        //  Voucher 
        //*******************************************************

        /// <summary>
        /// Update searchGridView control with pulled data
        /// </summary>
        void ReloadFirstPageVoucherCache()
        {
            // The voucher grid follows the same order: reload _voucherCache first, then size the
            // grid from its TotalRecordExists.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataGridView dgv = sgvVoucher.DataGridViewControl;

                _voucherCache.ReloadCache();
                SetVirtualVoucherGridRow(_voucherCache.TotalRecordExists);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the listing that is showing now by calling the InitParam method that matches
        /// _currentPhase. The numeric argument picks the variant. ProductListing passes 0 and
        /// ProductListingForBatch passes 3, while DrillDown passes 1 when the product view is
        /// reached from a group and 2 when it is reached from a category.
        /// </summary>
        void RefreshCurrentPhase()
        {
            // This return comes before the try block, so when refresh is disabled the finally
            // block's location toggle and cursor reset are skipped as well.
            if (!_bolRefreshEnabled)
            {
                return;
            }

            try
            {
                // A phase that matches none of these branches leaves the view untouched.
                if (_currentPhase == DrillPhase.ProductListing)
                {
                    InitParamProductView(0);
                }
                else if (_currentPhase == DrillPhase.ProductListingForBatch)
                {
                    InitParamProductView(3);
                }
                else if (_currentPhase == DrillPhase.BatchListing)
                {
                    InitParamBatchView(0);
                }
                else if (_currentPhase == DrillPhase.GroupListing)
                {
                    InitParamGroupView();
                }
                else if (_currentPhase == DrillPhase.CategoryListing)
                {
                    InitParamCategoryView();
                }
                else if (_currentPhase == DrillPhase.MonthListing)
                {
                    InitParamMonthView(0);
                }
                else if (_currentPhase == DrillPhase.VoucherListing)
                {
                    InitParamVoucherView();
                }
            }
            catch (Exception ex)
            {
                // Unlike the reload methods, this handler logs the outer message and also appends
                // the inner message on its own line when there is one.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The location controls are re-synced to _currentPhase whether the init succeeded
                // or threw.
                ShowHideLocationInput();
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// It might handy if any of underlying records were editted from gui, but this phase
        /// requires some record refresh based on the editted mode:- if user updated a product name
        /// from Product Listing, changes are needs to be reflected after clicking drill up button,
        /// then new product name should be reflected to GUI
        /// </summary>
        void RefreshCurrentPhaseIfNeeded()
        {
            // Each branch looks only at the flag of the view that is current. Because
            // RefreshCurrentPhase catches its own exceptions, and returns early when refresh is
            // disabled, the flag is cleared here even when no reload actually took place.
            try
            {
                if (_currentPhase == DrillPhase.VoucherListing)
                {
                    if (!VoucherViewParam.RequireRefreshOnDrillUp)
                    {
                        return;
                    }

                    RefreshCurrentPhase();
                    VoucherViewParam.RequireRefreshOnDrillUp = false;
                }
                else if (_currentPhase == DrillPhase.MonthListing)
                {
                    if (!MonthViewParam.RequireRefreshOnDrillUp)
                    {
                        return;
                    }

                    RefreshCurrentPhase();
                    MonthViewParam.RequireRefreshOnDrillUp = false;
                }
                else if (_currentPhase == DrillPhase.ProductListing || _currentPhase == DrillPhase.ProductListingForBatch)
                {
                    if (!ProductViewParam.RequireRefreshOnDrillUp)
                    {
                        return;
                    }

                    RefreshCurrentPhase();
                    ProductViewParam.RequireRefreshOnDrillUp = false;
                }
                else if (_currentPhase == DrillPhase.BatchListing)
                {
                    if (!BatchViewParam.RequireRefreshOnDrillUp)
                    {
                        return;
                    }

                    RefreshCurrentPhase();
                    BatchViewParam.RequireRefreshOnDrillUp = false;
                }
                else if (_currentPhase == DrillPhase.GroupListing)
                {
                    if (!GroupViewParam.RequireRefreshOnDrillUp)
                    {
                        return;
                    }

                    RefreshCurrentPhase();
                    GroupViewParam.RequireRefreshOnDrillUp = false;
                }
                else if (_currentPhase == DrillPhase.CategoryListing)
                {
                    if (!CategoryViewParam.RequireRefreshOnDrillUp)
                    {
                        return;
                    }

                    RefreshCurrentPhase();
                    CategoryViewParam.RequireRefreshOnDrillUp = false;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Called after the source document dialog returns true. The product, month and voucher
        /// flags are always raised. The batch, group and category flags are raised only when the
        /// matching ID is positive, which is exactly the condition DrillUp checks before returning
        /// to those listings. For example, with ProductViewParam.GroupID 7 and CategoryID 0, the
        /// group flag is raised, the category flag is left alone, and DrillUp from products goes
        /// back to the group listing.
        /// </summary>
        void UpdateViewParamRequireRefreshField()
        {
            ProductViewParam.RequireRefreshOnDrillUp = true;
            MonthViewParam.RequireRefreshOnDrillUp = true;
            VoucherViewParam.RequireRefreshOnDrillUp = true;

            if (MonthViewParam.BatchID > 0)
            {
                BatchViewParam.RequireRefreshOnDrillUp = true;
            }
            if (ProductViewParam.GroupID > 0)
            {
                GroupViewParam.RequireRefreshOnDrillUp = true;
            }
            if (ProductViewParam.CategoryID > 0)
            {
                CategoryViewParam.RequireRefreshOnDrillUp = true;
            }
        }

        /// <summary>
        /// Drill Down <br></br><br></br>
        /// 
        /// <b>Note:-</b><br></br>
        /// 
        /// <placeholder>DrillUp is an incorrect name used to describe this process flow</placeholder><br></br>
        /// Drilling up literally means losing infomation but here it is found that more detailed informations 
        /// are loaded when user moves from upward to downward of the detail chain.
        /// </summary>
        void DrillDown()
        {
            // Moves one level deeper from the current phase. Products go to months, or to batches
            // in batch mode. Batches, groups and categories go to the next listing. Months go to
            // vouchers, and vouchers open the source document. Each branch highlights the phase
            // label of the level it enters. DrillDown does not assign _currentPhase itself; the
            // handlers that call it set the phase first.
            try
            {
                // The InitParam argument tells the target view which path led to it. For example,
                // month view gets 1 from a product and 2 from a batch.
                if (_currentPhase == DrillPhase.ProductListing)
                {
                    InitParamMonthView(1);
                    HighLightOrResetPhaseLabel(lblPhaseMonth, true);
                }
                else if (_currentPhase == DrillPhase.ProductListingForBatch)
                {
                    InitParamBatchView(1);
                    HighLightOrResetPhaseLabel(lblPhaseBatch, true);
                }
                else if (_currentPhase == DrillPhase.BatchListing)
                {
                    InitParamMonthView(2);
                    HighLightOrResetPhaseLabel(lblPhaseMonth, true);
                }
                else if (_currentPhase == DrillPhase.GroupListing)
                {
                    InitParamProductView(1);
                    HighLightOrResetPhaseLabel(lblPhaseProduct, true);
                }
                else if (_currentPhase == DrillPhase.CategoryListing)
                {
                    InitParamProductView(2);
                    HighLightOrResetPhaseLabel(lblPhaseProduct, true);
                }
                else if (_currentPhase == DrillPhase.MonthListing)
                {
                    InitParamVoucherView();
                    HighLightOrResetPhaseLabel(lblPhaseVoucher, true);
                }
                else if (_currentPhase == DrillPhase.VoucherListing)
                {
                    // The source document label stays lit only while the modal dialog is open and
                    // is reset right after it closes.
                    HighLightOrResetPhaseLabel(lblPhaseSrcDoc, true);

                    // Note:- Underneath underlying records of VoucherView phase might changed if user editted
                    // records from voucher source doc. A flag is updated to true indicating the need of refreshing 
                    // records on drill up operation.
                    if (LoadDocumentModally())
                    {
                        UpdateViewParamRequireRefreshField();
                    }

                    HighLightOrResetPhaseLabel(lblPhaseSrcDoc, false);

                    // The voucher listing is still current here, so only the voucher flag is acted
                    // on now. The flags of the other views stay raised until DrillUp reaches each
                    // of them.
                    RefreshCurrentPhaseIfNeeded();
                }

                // This is set after any drill-down that did not throw. From then on, leaving an
                // entry listing through DrillUp asks for confirmation before closing the form.
                _bolAlertFormClose = true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                ShowHideLocationInput();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Drill Up <br></br><br></br>
        /// 
        /// <b>Note:-</b><br></br>
        /// 
        /// <placeholder>DrillUp is an incorrect name used to describe this process flow</placeholder><br></br>
        /// Drilling up literally means losing infomation but here it is found that more detailed informations 
        /// are loaded when user moves from upward to downward of the detail chain.
        /// </summary>
        void DrillUp()
        {
            // Moves back one level by setting _currentPhase and selecting that view's tab. Leaving
            // an entry listing closes the form instead. The level reached depends on the IDs left
            // in the view parameters: months go back to batches or products, products go back to
            // groups, categories or a close, and batches go back to the batch-mode product
            // listing.
            try
            {
                if (_currentPhase == DrillPhase.VoucherListing)
                {
                    lblMonthYear.Text = "";
                    tabCtrl.SelectedTab = tpMonth;
                    // _currentPhase is set before RefreshCurrentPhaseIfNeeded because that method
                    // chooses both the flag and the InitParam call from it, so this order reloads
                    // the listing being returned to.
                    _currentPhase = DrillPhase.MonthListing;

                    HighLightOrResetPhaseLabel(lblPhaseVoucher, false);
                    RefreshCurrentPhaseIfNeeded();
                }
                else if (_currentPhase == DrillPhase.MonthListing)
                {
                    // A positive BatchID sends the user back to the batch listing; otherwise the
                    // user returns to the plain product listing.
                    if (MonthViewParam.BatchID > 0)
                    {
                        lblBatchName.Text = "";
                        tabCtrl.SelectedTab = tpBatch;
                        _currentPhase = DrillPhase.BatchListing;
                    }
                    else
                    {
                        lblProductName.Text = "";
                        tabCtrl.SelectedTab = tpProduct;
                        _currentPhase = DrillPhase.ProductListing;
                    }

                    HighLightOrResetPhaseLabel(lblPhaseMonth, false);
                    RefreshCurrentPhaseIfNeeded();
                }
                else if (_currentPhase == DrillPhase.ProductListing)
                {
                    // GroupID is tested before CategoryID, so when both are positive the group
                    // listing is the one restored.
                    if (ProductViewParam.GroupID > 0)
                    {
                        lblGroupCategoryName.Text = "";
                        tabCtrl.SelectedTab = tpGroup;
                        _currentPhase = DrillPhase.GroupListing;

                        HighLightOrResetPhaseLabel(lblPhaseProduct, false);
                        RefreshCurrentPhaseIfNeeded();
                    }
                    else if (ProductViewParam.CategoryID > 0)
                    {
                        lblGroupCategoryName.Text = "";
                        tabCtrl.SelectedTab = tpCategory;
                        _currentPhase = DrillPhase.CategoryListing;

                        HighLightOrResetPhaseLabel(lblPhaseProduct, false);
                        RefreshCurrentPhaseIfNeeded();
                    }
                    else
                    {
                        //If the starting window was ProductView, closing window with drill-upping is Discouraged.

                        if (_bolAlertFormClose)
                        {
                            // Only Yes closes the form; No and Cancel both leave it open at the
                            // product listing.
                            if (Msg.AskQuestion("Are you sure to close this form?",
                                                MessageBoxButtons.YesNoCancel,
                                                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                Close();
                            }
                        }
                        else
                        {
                            // Before any drill-down has succeeded, _bolAlertFormClose is still
                            // false, and the form closes without asking.
                            Close();
                        }
                    }
                }
                else if (_currentPhase == DrillPhase.BatchListing)
                {
                    lblProductName.Text = "";
                    tabCtrl.SelectedTab = tpProduct;
                    // Returning from batches lands in ProductListingForBatch rather than
                    // ProductListing, so the next drill-down on this grid leads to batches again
                    // and the location input stays visible.
                    _currentPhase = DrillPhase.ProductListingForBatch;

                    HighLightOrResetPhaseLabel(lblPhaseBatch, false);
                    RefreshCurrentPhaseIfNeeded();
                }
                else if (_currentPhase == DrillPhase.GroupListing
                         || _currentPhase == DrillPhase.CategoryListing
                         || _currentPhase == DrillPhase.ProductListingForBatch)
                {
                    //If the starting window was BatchView, closing window with drill-upping is Discouraged.
                    if (_bolAlertFormClose)
                    {
                        // These three phases are the entry listings, so going up from them closes
                        // the form, with the same Yes-only confirmation once a drill-down has
                        // happened.
                        if (Msg.AskQuestion("Are you sure to close this form?",
                                            MessageBoxButtons.YesNoCancel,
                                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            Close();
                        }
                    }
                    else
                    {
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // This runs after every branch, including a close, so the location controls follow
                // whichever phase was set last.
                ShowHideLocationInput();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The location input is hidden for ProductListing, GroupListing and CategoryListing and
        /// shown for every other phase. For example, it is visible in ProductListingForBatch,
        /// BatchListing, MonthListing and VoucherListing.
        /// </summary>
        void ShowHideLocationInput()
        {
            bool bolShowLocation = _currentPhase != DrillPhase.ProductListing &&
                       _currentPhase != DrillPhase.GroupListing &&
                       _currentPhase != DrillPhase.CategoryListing;

            lblTitleLocation.Visible = bolShowLocation;
            cmbLocation.Visible = bolShowLocation;
        }


        /// <summary>
        /// Restores the saved stock view and zero-balance choice, and derives the starting phase
        /// from them.
        /// </summary>
        void LoadInputControlPreferences()
        {
            // When nothing is stored, the setting falls back to QueryView.ProductView.
            string strView = RawCompanySetting.Setting.GetSetting("[STOCK_QUERY]VIEW", QueryView.ProductView);

            int index = cmbStockView.Items.IndexOf(strView);
            // A stored view that is not among the combo items selects the first item instead. An
            // empty combo keeps whatever selection it already had.
            if (index >= 0)
            {
                cmbStockView.SelectedIndex = index;
            }
            else
            {
                if (cmbStockView.Items.Count > 0)
                {
                    cmbStockView.SelectedIndex = 0;
                }
            }

            //set current phase
            strView = cmbStockView.Text;
            // The phase is taken from the combo's text rather than the stored string, so an
            // unknown stored value follows the first item. Any text other than the group, category
            // or batch view maps to ProductListing.
            if (strView == QueryView.GroupView)
            {
                _currentPhase = DrillPhase.GroupListing;
            }
            else if (strView == QueryView.CategoryView)
            {
                _currentPhase = DrillPhase.CategoryListing;
            }
            else if (strView == QueryView.BatchView)
            {
                _currentPhase = DrillPhase.ProductListingForBatch;
            }
            else
            {
                _currentPhase = DrillPhase.ProductListing;
            }

            // The checkbox's current state serves as the default. bool.TryParse sets its out value
            // to false when parsing fails, so an unreadable setting unchecks the box.
            string strZeroPreference = RawCompanySetting.Setting.GetSetting("[STOCK_QUERY]SUPRESS_ZERO_BALANCE",
                                                                            chkSuppressZeros.Checked.ToString());
            bool bolSuppressZeros = false;
            bool.TryParse(strZeroPreference, out bolSuppressZeros);
            chkSuppressZeros.Checked = bolSuppressZeros;
        }

        /// <summary>
        /// Writes the current choices back under the same keys LoadInputControlPreferences reads,
        /// plus the location.
        /// </summary>
        void UpdateInputControlPreferencesToPreferenceCache()
        {
            // -1 is stored when the selected location item is not a MyItem or nothing is selected.
            long intLocationID = -1;
            MyItem selItem = cmbLocation.SelectedItem as MyItem;

            if (selItem != null)
            {
                intLocationID = selItem.MyLong;
            }

            RawCompanySetting.Setting.SetSetting("[STOCK_QUERY]LOCATION_ID", intLocationID.ToString());
            // With no selection, the product view is stored instead of the combo text, so the next
            // load starts in ProductListing.
            RawCompanySetting.Setting.SetSetting("[STOCK_QUERY]VIEW",
                                                 cmbStockView.SelectedIndex >= 0 ? cmbStockView.Text : QueryView.ProductView);
            // bool.ToString writes "True" or "False", which bool.TryParse reads back on load.
            RawCompanySetting.Setting.SetSetting("[STOCK_QUERY]SUPRESS_ZERO_BALANCE", chkSuppressZeros.Checked.ToString());
        }


        /// <summary>
        /// Applies the preferred font to the form, a bold copy of it to the four header labels, and
        /// the preferred plain and alternating row colours to the five search grids and the month
        /// grid.
        /// </summary>
        void SetPreferenceStyle()
        {
            Font preferenceFont = PreferenceSetting.Default.DefaultFont;

            Font = preferenceFont;
            // The bold font is derived from the preference font, so the header labels keep its
            // family and size.
            Font fontBlod = new Font(preferenceFont, FontStyle.Bold);

            lblGroupCategoryName.Font = fontBlod;
            lblProductName.Font = fontBlod;
            lblBatchName.Font = fontBlod;
            lblMonthYear.Font = fontBlod;

            sgvProduct.DataGridViewControl.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            sgvProduct.DataGridViewControl.AlternatingRowsDefaultCellStyle.BackColor =
                PreferenceSetting.Default.DGVAltRowColor;

            sgvBatch.DataGridViewControl.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            sgvBatch.DataGridViewControl.AlternatingRowsDefaultCellStyle.BackColor =
                PreferenceSetting.Default.DGVAltRowColor;

            sgvGroup.DataGridViewControl.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            sgvGroup.DataGridViewControl.AlternatingRowsDefaultCellStyle.BackColor =
                PreferenceSetting.Default.DGVAltRowColor;

            sgvCategory.DataGridViewControl.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            sgvCategory.DataGridViewControl.AlternatingRowsDefaultCellStyle.BackColor =
                PreferenceSetting.Default.DGVAltRowColor;

            sgvVoucher.DataGridViewControl.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            sgvVoucher.DataGridViewControl.AlternatingRowsDefaultCellStyle.BackColor =
                PreferenceSetting.Default.DGVAltRowColor;

            dgvMonthView.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            dgvMonthView.AlternatingRowsDefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;
        }


        /// <summary>
        /// True highlights a phase label in bold white. False resets it to its parent's font in
        /// dark grey, so the reset look depends on the control that holds the label.
        /// </summary>
        void HighLightOrResetPhaseLabel(Label lblPhaseLabel, bool bolHightLightOrReset)
        {
            if (bolHightLightOrReset)
            {
                lblPhaseLabel.Font = new Font(lblPhaseLabel.Font, FontStyle.Bold);
                lblPhaseLabel.ForeColor = Color.White;
            }
            else
            {
                lblPhaseLabel.Font = lblPhaseLabel.Parent.Font;
                lblPhaseLabel.ForeColor = Color.DarkGray;
            }
        }


        #endregion


        //*******************************************************
        //  Product 
        //*******************************************************

        private void sgvProduct_DataGridViewControl_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While this flag is set, every cell reads as empty and the cache is never
                // touched, so scrolling or repainting causes no page loads.
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }
                // LoadCachePage maps the grid's absolute row index to a row inside the currently
                // cached page, loading the page first if needed. The returned value is used as a
                // row index into CacheDataTable.
                int cacheRowIndex = _productCache.LoadCachePage(e.RowIndex);
                DataTable dt = _productCache.CacheDataTable;

                // An empty cache table yields blank cells instead of indexing a missing row.
                if (dt.Rows.Count > 0)
                {
                    // e.ColumnIndex is used directly as the DataTable column index, so the grid's
                    // column order has to match the cached table's column order.
                    e.Value = dt.Rows[cacheRowIndex][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, with no message box, because this handler runs once for
                // every painted cell.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// The product grid serves both the plain and the batch product phases. The phase is set
        /// from the view combo before drilling, so DrillDown goes to batches in batch view and to
        /// months otherwise.
        /// </summary>
        private void sgvProduct_OnDgvDoubleClick(object sender, EventArgs e)
        {
            if (sgvProduct.DataGridViewControl.SelectedRows == null
                || sgvProduct.DataGridViewControl.SelectedRows.Count == 0)
            {
                return;
            }

            //check if barcode view is selected
            if (cmbStockView.Text == QueryView.BatchView)
            {
                _currentPhase = DrillPhase.ProductListingForBatch;
            }
            else
            {
                _currentPhase = DrillPhase.ProductListing;
            }

            DrillDown();
        }

        private void sgvProduct_DataGridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key with a current row drills down; every other key passes through
            // unchanged.
            if (e.KeyCode != Keys.Return || sgvProduct.DataGridViewControl.CurrentRow == null)
            {
                return;
            }

            // Suppressing the key press stops the DataGridView's own Enter handling from moving to
            // the next row before the drill-down runs.
            e.SuppressKeyPress = true;
            //check if barcode view is selected
            if (cmbStockView.Text == QueryView.BatchView)
            {
                _currentPhase = DrillPhase.ProductListingForBatch;
            }
            else
            {
                _currentPhase = DrillPhase.ProductListing;
            }

            DrillDown();
        }

        /// <summary>
        /// Clearing the search text restores the first page instead of searching.
        /// </summary>
        private void sgvProduct_OnSearchTextChanged(object sender, SearchGridViewEvent e)
        {
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageProductCache();
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The column header is wrapped in square brackets, so "Product Name" is passed as
                // "[Product Name]". The false argument distinguishes this plain search from the
                // pattern search below, which passes true.
                int index = _productCache.SearchDatabase(string.Format("[{0}]", e.SearchColumnHeader), e.SearchText,
                                                         false);

                // On a match, the grid is resized to the cache's new record count and the current
                // cell jumps to column 0 of the returned row. Otherwise the grid is emptied by
                // setting zero rows.
                if (index >= 0 && _productCache.TotalRecordExists > 0)
                {
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                    DataGridView dgv = sgvProduct.DataGridViewControl;
                    dgv.CurrentCell = dgv[0, index];

                    sgvProduct.ShowMessage("Match Found", Color.Blue);
                }
                else
                {
                    SetVirtualProductGridRow(0);
                    
                    sgvProduct.ShowMessage("No Match Found", Color.Red);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// This works the same way as the text search but passes true for a pattern search and
        /// reports the number of matches. For example, 12 matching records shows "12 Match Found".
        /// </summary>
        private void sgvProduct_OnPatternSearchButtonClicked(object sender, SearchGridViewEvent e)
        {
            if (string.IsNullOrEmpty(e.SearchText))
            {
                ReloadFirstPageProductCache();
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int index = _productCache.SearchDatabase(string.Format("[{0}]", e.SearchColumnHeader), e.SearchText, true);

                if (index >= 0 && _productCache.TotalRecordExists > 0)
                {
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                    DataGridView dgv = sgvProduct.DataGridViewControl;
                    dgv.CurrentCell = dgv[0, index];

                    sgvProduct.ShowMessage(string.Format("{0} Match Found", _productCache.TotalRecordExists), Color.Blue);
                }
                else
                {
                    SetVirtualProductGridRow(0);
                        
                    sgvProduct.ShowMessage("No Match Found", Color.Red);
                }
               
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A refresh request from the search grid discards any search and reloads the first page.
        /// </summary>
        private void sgvProduct_RefreshGridDataRequested(object sender, EventArgs e)
        {
            ReloadFirstPageProductCache();
        }

        /// <summary>
        /// Shows a thumbnail of the entered product, but only when the thumbnail panel's Tag
        /// converts to true and the row index is valid.
        /// </summary>
        private void sgvProduct_DataGridViewControl_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !Convert.ToBoolean(panProductThumbnail.Tag))
            {
                return;
            }

            // The product ID is read from grid column 11 as formatted text. An empty cell skips
            // the thumbnail.
            string productID = sgvProduct.DataGridViewControl[11, e.RowIndex].FormattedValue.ToString();

            if (productID.Length == 0)
            {
                return;
            }

            long lngProductID = Convert.ToInt64(productID);
            FileStream fs = null;
            try
            {
                // picProduct.Tag holds the ID of the image already shown, so re-entering the same
                // product does no file work.
                if (Convert.ToInt64(picProduct.Tag) != lngProductID)
                {
                    panProductThumbnail.Visible = true;

                    string strPath = CachedCompanySetting.Default.ProductPicturePath;
                    // The current directory is set to Program.Path so that a relative picture path
                    // resolves against it.
                    Directory.SetCurrentDirectory(Program.Path);
                    DirectoryInfo d = new DirectoryInfo(strPath);
                    // The file name is the product ID plus .jpg, so product 1052 is looked up as
                    // 1052.jpg in that directory.
                    FileInfo fi = new FileInfo(d.FullName + "\\" + lngProductID + ".jpg");

                    if (d.Exists && fi.Exists)
                    {
                        // The stream is closed in the finally block right after Image.FromStream.
                        // The loaded image is copied into a new bitmap first, so later use of the
                        // image does not need its source stream.
                        fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read);
                        using (Image img = Image.FromStream(fs))
                        {
                            picProduct.Image = new Bitmap(img);
                        }
                        picProduct.Tag = lngProductID;
                    }
                    else
                    {
                        // When the folder or the file is missing, the picture is cleared and Tag
                        // is reset to 0, so the next row with a real ID loads again.
                        picProduct.Image = null;
                        picProduct.Tag = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Any failure while closing the stream is ignored, so the handler never throws
                // from cleanup.
                try
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                catch
                {
                }
            }
        }


        //*******************************************************
        //  Group 
        //*******************************************************

        private void sgvGroup_DataGridViewControl_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The group cell handler works like the product one, reading from _groupCache and
            // honouring _bolDoNotReloadGroupCacheValue.
            try
            {
                if (_bolDoNotReloadGroupCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }
                int cacheRowIndex = _groupCache.LoadCachePage(e.RowIndex);
                DataTable dt = _groupCache.CacheDataTable;

                if (dt.Rows.Count > 0)
                {
                    // As with products, the grid column index doubles as the DataTable column
                    // index.
                    e.Value = dt.Rows[cacheRowIndex][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged without a message box because this runs for every painted
                // group cell.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// A double-click without a selected row does nothing. Otherwise the phase is set to
        /// GroupListing so DrillDown opens the product view with argument 1.
        /// </summary>
        private void sgvGroup_OnDgvDoubleClick(object sender, EventArgs e)
        {
            if (sgvGroup.DataGridViewControl.SelectedRows == null
                || sgvGroup.DataGridViewControl.SelectedRows.Count == 0)
            {
                return;
            }
            _currentPhase = DrillPhase.GroupListing;
            DrillDown();
        }
    }
}
