/*
 * Handles the service-place, guest and product-entry side of the restobar transaction form, along
 * with its start-up lookups. SelectedServicePlaceAllowed and InitServicePlaces apply the same
 * profile rules: a default service place, permission to change it, and whether the front-desk
 * mapped place may be used for room service. When a table reference is typed or chosen,
 * CheckFrontdeskGuestWithServicePlace cleans it and can switch the service place through
 * ChangeServicePlaceFromTableRefIfApplicable. If the mapped place ends up selected, it looks up
 * the checked-in guest in the front-desk database. LoadProductSelected fills the product entry
 * fields using the SQL filter built by InitSqlProductCacheFilter and the rate plans read by
 * GetProductMasterSettingRate. The remaining methods set fonts, resize the product grid, and
 * compute the next daily serial and bill number.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using System.Reflection;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Core.DocTran;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        /// <summary>
        /// Returns whether the place selected in cmbServicePlace fits the profile rules, using the
        /// same rules InitServicePlaces uses to build the list. Example: default 3, mapped
        /// front-desk place 7, change allowed, room service off: selecting 5 gives true, and
        /// selecting 7 gives false.
        /// </summary>
        private bool SelectedServicePlaceAllowed()
        {
            MyItem mp = cmbServicePlace.SelectedItem as MyItem;
            // A missing selection, a profile with no default (ID below 1) or a selection equal to
            // the default is always accepted, before the change permission is even checked.
            if (mp == null || _restProfileSetting.DefaultServicePlaceID < 1 || mp.MyLong == _restProfileSetting.DefaultServicePlaceID)
                return true;

            if (_restProfileSetting.AllowChangeServicePlace)
            {
                // When changing is permitted, the only place refused is the front-desk mapped
                // place, and only while the front desk is active and room service is off.
                if (_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 
                    && _restProfileSetting.AllowRoomService == false && mp.MyLong == FrontDeskSettings.Default.MappedServicePlaceID)
                    return false;
                else
                    return true;
            }

            //If change Service Pace is DISALLOWED, then only restobar profile default service place and frontdesk 
            //service place allowed if room service allowed
            else
            {
                // Example with changing disallowed, default 3 and mapped 7: with room service on,
                // 7 returns true; 5 falls through to false.
                if (_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 && _restProfileSetting.AllowRoomService
                    && mp.MyLong == FrontDeskSettings.Default.MappedServicePlaceID)
                    return true;
                else
                    return false;
            }
        }
        
        /// <summary>
        /// Treats the ID of the table-reference item as a service-place ID and selects the matching
        /// entry in cmbServicePlace. It does nothing when the mapped room-service place is already
        /// selected or when the profile forbids changing places.
        /// </summary>
        private void ChangeServicePlaceFromTableRefIfApplicable(string sTableRef)
        {
            MyItem selectedItem = cmbServicePlace.SelectedItem as MyItem;

            //If 'Room Service' feature activated, no need to change service place
            if (selectedItem != null && _Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID >= 1
                && FrontDeskSettings.Default.MappedServicePlaceID == selectedItem.MyLong)
                return;

            //If change Service Pace is disallowed, don't need to go further
            if (_restProfileSetting.AllowChangeServicePlace == false)
                return;

            // Receives the match position in the else-if condition below; it is only read when
            // that branch is taken.
            int iIndex;

            //Getting some specific service place fore selected TableRef-RoomNo after cmbTableRef_SelectedIndexChanged
            //event occurs
            if (cmbTableRef.SelectedItem != null)
            {
                // Restores the normal text colour, since a recognised table reference is now
                // selected.
                cmbTableRef.ForeColor = SystemColors.WindowText;

                // The table-reference item's MyLong is the value looked up in the service-place
                // list.
                long iSelectedItemID = ((MyItem)cmbTableRef.SelectedItem).MyLong;

                //Return if needed
                MyItem mpSelectedServicePlace = cmbServicePlace.SelectedItem as MyItem;
                // Leaves the service place alone when it already matches the table reference's ID.
                if (mpSelectedServicePlace != null && mpSelectedServicePlace.MyLong == iSelectedItemID)
                    return;

                // MyItem.GetIndexOf supplies the position of the matching ID in the service-place
                // combo.
                cmbServicePlace.SelectedIndex = MyItem.GetIndexOf(cmbServicePlace, iSelectedItemID);
            }
                //Getting some specific service place fore selected TableRef-RoomNo after cmbTableRef_TextUpdate
                //event occurs
            else if ((iIndex = cmbTableRef.FindStringExact(sTableRef)) >= 0)
            {
                // Selecting the found entry makes SelectedItem available for the cast on the next
                // line.
                cmbTableRef.SelectedIndex = iIndex;
                // Matches the colour reset in the branch above, now that the typed text is a known
                // entry.
                cmbTableRef.ForeColor = SystemColors.WindowText;
                // Same ID-to-service-place mapping as in the branch above.
                long iSelectedItemID = ((MyItem)cmbTableRef.SelectedItem).MyLong;

                //Return if needed
                MyItem mpSelectedServicePlace = cmbServicePlace.SelectedItem as MyItem;
                // Same early return as above when the service place already matches.
                if (mpSelectedServicePlace != null && mpSelectedServicePlace.MyLong == iSelectedItemID)
                    return;

                // Switches the service place to the one keyed by the typed table reference's ID.
                cmbServicePlace.SelectedIndex = MyItem.GetIndexOf(cmbServicePlace, iSelectedItemID);
            }
        }
        
        /// <summary>
        /// Resets the guest label and the product entry fields, then cleans the table reference. It
        /// can optionally switch the service place. If the selected place is the front-desk mapped
        /// place, it queries the front-desk database for a guest currently checked into that room.
        /// On success, the label shows the guest details and its Tag holds a front-desk table
        /// reference; otherwise Tag stays null.
        /// </summary>
        private void CheckFrontdeskGuestWithServicePlace(bool bolChangeServicePlaceIfRequired)
        {
            //Now we are working with checked-in guests
            //so we have to identify them for the service

            lblRoomGuestIdentityValue.Text = "Running Table...";
            lblRoomGuestIdentityValue.ForeColor = SystemColors.ControlText;
            // A null Tag means no front-desk guest is attached; only a successful lookup sets it,
            // at the end of the try block.
            lblRoomGuestIdentityValue.Tag = null;

            // Clears the product being entered back to defaults (quantity 1, rate and amount
            // 0.00), so a line started for another table isn't carried over.
            rcmbProducts.Text1 = "";
            numQty.Text = "1";
            // -1 leaves no unit selected until a product is loaded and its units are added.
            cmbUnit.SelectedIndex = -1;
            // Same "0.00" format that LoadProductSelected writes for rate and amount.
            numRate.Text = "0.00";
            // Restores the plain caption; LoadProductSelected may later replace it with a
            // rate-plan source.
            lblProdSelRate.Text = "&Rate";
            // Amount reset to match the zero rate set above.
            numAmount.Text = "0.00";

            //Needed when directly changed from keyboard
            string sTableRef = cmbTableRef.Text.Trim().ToUpper();
            // Upper-cases and strips the broken-bar, pipe and apostrophe characters, for example "
            // a|1 " becomes "A1".
            sTableRef = sTableRef.Replace("¦", "");
            // Pipe removal, continuing the clean-up of the table reference.
            sTableRef = sTableRef.Replace("|", "");
            // Apostrophe removal, the last of the three characters stripped.
            sTableRef = sTableRef.Replace("'", "");
            // Writes the cleaned text back so the combo shows exactly what is searched.
            cmbTableRef.Text = sTableRef;

            //Return if required
            if (sTableRef.Length == 0)
            {
                // An empty reference is not an error; it only restores the colour and stops before
                // any service-place change or lookup.
                cmbTableRef.ForeColor = SystemColors.WindowText;
                // Nothing further is done without a table reference.
                return;
            }

            //If needed service place should be changed for room-servicing
            if (bolChangeServicePlaceIfRequired)
                ChangeServicePlaceFromTableRefIfApplicable(sTableRef);

            //Return if this service place not mapped with frontdesk-reservation no
            MyItem mpSelectedServicePlace = cmbServicePlace.SelectedItem as MyItem;
            // The guest lookup runs only when the front desk is active and the currently selected
            // place, possibly just switched above, is the mapped room-service place.
            if (mpSelectedServicePlace == null || _Is_FrontDesk_Active == false ||
                FrontDeskSettings.Default.MappedServicePlaceID < 1 ||
                FrontDeskSettings.Default.MappedServicePlaceID != mpSelectedServicePlace.MyLong)
                return;

            //We will go to FrontDesk database to find the guest(s) by RoomNo or RoomName
            DBH fdbh = null;

            // The DBH opened here is closed in finally, whether the lookup succeeds, finds nothing
            // or throws.
            try
            {
                //I was working in Restaurant Prime database, need to go to front desk db
                fdbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);

                // When MyCore.IsLong accepts the text, it is compared with RoomMaster.iRoomNo;
                // otherwise it is compared with RoomMaster.vRoomName. For example, "101" searches
                // by number and "SUITE A" searches by name.
                bool bolRoomNoSearching = MyCore.IsLong(sTableRef);

                // Both search values go in as parameters, so the cleaned text is never joined into
                // the SQL.
                SqlCommand sqlComm1 = new SqlCommand();
                StringBuilder sbSql = new StringBuilder();

                // Query columns feed the label text and the front-desk table reference built
                // below.
                sbSql.AppendLine("SELECT RV.vReservationNo,");
                sbSql.AppendLine("       GM.vGRCNo,");
                // Builds "Salutation First Last" and trims the spaces left by empty parts.
                sbSql.AppendLine("       RTRIM(LTRIM(GM.vSalutation+N' '+GM.vFirstName)+N' '+GM.vLastName) AS vGuest,");
                sbSql.AppendLine("       RM.iRoomNo");
                // Joins the check-in record to its reservation, guest and room.
                sbSql.AppendLine("FROM BookCheckInOut AS BCIO");
                sbSql.AppendLine("     INNER JOIN Reservation AS RV ON BCIO.vReservationNo = RV.vReservationNo");
                sbSql.AppendLine("     INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbSql.AppendLine("     INNER JOIN RoomMaster AS RM ON BCIO.iRoomNo = RM.iRoomNo");
                // A stay counts only while it has a check-in time and no check-out time, meaning
                // the guest is currently in house.
                sbSql.AppendLine("WHERE BCIO.dteCheckIn IS NOT NULL");
                sbSql.AppendLine("      AND BCIO.dteCheckOut IS NULL");
                // Adds exactly one room filter and its matching parameter.
                if (bolRoomNoSearching)
                {
                    // Room-number filter; its parameter is added on the next line.
                    sbSql.AppendLine("      AND RM.iRoomNo = @iRoomNo");
                    // The value is the cleaned text, typed as BigInt to match iRoomNo.
                    sqlComm1.Parameters.Add("@iRoomNo", SqlDbType.BigInt).Value = sTableRef;
                }
                else
                {
                    // Room-name filter, used when the text is not accepted as a number.
                    sbSql.AppendLine("      AND RM.vRoomName = @vRoomName");
                    // The room name is matched as NVarChar with size 20.
                    sqlComm1.Parameters.Add("@vRoomName", SqlDbType.NVarChar, 20).Value = sTableRef;
                }

                // The command text is set only after the conditional filter has been appended.
                sqlComm1.CommandText = sbSql.ToString();

                // Runs the query on the front-desk connection opened above.
                DataTable dTable = fdbh.GetInitedDataTableObject(sqlComm1, true);

                // No in-house guest: the label stays on "Running Table..." with a null Tag, and a
                // warning names the room searched.
                if (dTable.Rows.Count == 0)
                {
                    // Reuses the SQL builder for the warning text.
                    sbSql.Length = 0;
                    sbSql.Append("No checked-in guest found for the ");

                    // The warning's wording follows the same number-or-name choice as the search.
                    if (bolRoomNoSearching)
                    {
                        // Number search, for example "No checked-in guest found for the Room No.
                        // 101".
                        sbSql.Append("Room No. ");
                        sbSql.Append(sTableRef);
                    }
                    else
                    {
                        // Name search wording.
                        sbSql.Append("Room Name ");
                        sbSql.Append(sTableRef);
                    }

                    // Warns about the missing guest; the finally block still closes the front-desk
                    // connection.
                    Msg.ShowWarning(sbSql.ToString());

                    // Returns without setting the label Tag.
                    return;
                }

                // Only the first row is used if several stays match.
                lblRoomGuestIdentityValue.Text = string.Format("{0} | Registration No. {1} | GRC No. {2} | Room No. {3}",
                    dTable.Rows[0]["vGuest"], dTable.Rows[0]["vReservationNo"], dTable.Rows[0]["vGRCNo"], dTable.Rows[0]["iRoomNo"]);
                // Green marks an identified guest, in contrast to the neutral colour set at the
                // start.
                lblRoomGuestIdentityValue.ForeColor = Color.Green;
                
                // Builds the reference from the room number and reservation number and keeps it in
                // the label Tag, leaving the combo text as typed.
                sTableRef = FrontDeskShared.GetTableRefForFrontDeskSupport(Convert.ToInt64(dTable.Rows[0]["iRoomNo"]), dTable.Rows[0]["vReservationNo"].ToString());
                // A non-null Tag is what marks a front-desk guest as attached.
                lblRoomGuestIdentityValue.Tag = sTableRef;
            }
            catch (Exception ex)
            {
                // The user sees the outer message; the log also gets the inner exception's message
                // when there is one.
                Msg.ShowError(ex.Message);

                // Collects the text that is written to the log.
                StringBuilder sbMess = new StringBuilder(ex.Message);

                // Adds the inner exception's message on a new line when present.
                if (ex.InnerException != null)
                {
                    // Line break separating the outer and inner messages.
                    sbMess.AppendLine();
                    // The inner message completes the log text.
                    sbMess.AppendLine(ex.InnerException.Message);
                }

                // Logs under this method's name and declaring type, obtained by reflection.
                _logHandler.LogEvent(sbMess.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // fdbh is still null if the DBH constructor threw, hence the check.
                if (fdbh != null)
                    fdbh.CloseConnection();
            }
        }
        
        /// <summary>
        /// Resizes the product drop-down grid to iRowCount rows after clearing it.
        /// _bolDoNotReloadProductCacheValue is true only between these steps, so anything reading
        /// the flag sees it set while the rows change.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            // The grid inside the rcmbProducts drop-down.
            DataGridView dgvProducts = rcmbProducts.DataGridsObject;
            
            // Set before the grid changes and cleared after, on the line following the resize.
            _bolDoNotReloadProductCacheValue = true;

            // Clears the rows before the new count is applied.
            dgvProducts.Rows.Clear();
            // The new row count, for example _productCache.TotalRecordExists when called from
            // ReloadFirstPageProductCache.
            dgvProducts.RowCount = iRowCount;

            // Cleared as soon as the grid is resized.
            _bolDoNotReloadProductCacheValue = false;
        }
        
        /// <summary>
        /// Applies the preference font to the form and derives the emphasis fonts from it. The
        /// fonts are bold at the same size, italic, and a tender font that is bold and 3 points
        /// larger, so a 9 pt default gives 12 pt tender fields.
        /// </summary>
        private void SetPreferenceStyle()
        {
            // Every font below is derived from this preference font.
            Font dlgFont = PreferenceSetting.Default.DefaultFont;
            // Sets the form's base font.
            this.Font = dlgFont;

            // Keeps cmbTableRefBilling's own font family but takes the preference size and makes
            // it bold.
            Font fontBoldSmall = new Font(cmbTableRefBilling.Font.FontFamily, dlgFont.Size, FontStyle.Bold);
            // Applies the bold font to the billing table-reference combo.
            cmbTableRefBilling.Font = fontBoldSmall;

            // Italic variant of the preference font, used for the drag hint.
            Font fontItalic = new Font(dlgFont, FontStyle.Italic);
            // Drag hint shown in italic.
            this.lblDragHint.Font = fontItalic;

            // One bold font object is shared by all the bold controls and grid columns below.
            Font fntBold = new Font(dlgFont, FontStyle.Bold);
            // Bold and 3 points larger, used for the bill net value and the cash received and
            // refund fields.
            Font fntTender = new Font(dlgFont.FontFamily, dlgFont.Size + 3, FontStyle.Bold);

            // Bold for the table reference, guest label and entry fields.
            this.cmbTableRef.Font = fntBold;
            this.lblRoomGuestIdentityValue.Font = fntBold;
            this.txtSL.Font = fntBold;
            this.numQty.Font = fntBold;
            this.numRate.Font = fntBold;
            this.numAmount.Font = fntBold;

            // Bold for the KBOT grid's quantity and rate columns.
            this.colKBOTQty.DefaultCellStyle.Font = fntBold;
            this.colKBOTRate.DefaultCellStyle.Font = fntBold;

            // Bold for the sale document number.
            this.txtSaleDocShowNo.Font = fntBold;

            // Bold for the round-off amount and the bill-generation grid columns.
            this.numRoundOffAmount.Font = fntBold;
            this.colQtyBillGenerate.DefaultCellStyle.Font = fntBold;
            this.colRateBillGenerate.DefaultCellStyle.Font = fntBold;
            this.colTaxBillGenerate.DefaultCellStyle.Font = fntBold;
            this.colTDPercent.DefaultCellStyle.Font = fntBold;
            this.colTDAmt.DefaultCellStyle.Font = fntBold;

            // Bold for the KBOT caption and its amount field.
            this.lblWelmerioKBOT.Font = fntBold;
            this.txtWelmerioKBOTAmount.Font = fntBold;

            //Right-Middle Display
            this.lblTermsSectionHeader.Font = fntBold;
            // Bold for the total captions in the right-middle display.
            this.lblProdValueTotalCaption.Font = fntBold;
            this.lblDiscountTotal.Font = fntBold;
            this.lblTaxTotal.Font = fntBold;
            this.lblTermTotal.Font = fntBold;
            this.lblNetTotal.Font = fntBold;

            // Bold for the matching total amounts.
            this.lblProdValueTotal.Font = fntBold;
            this.lblDiscountTotalAmount.Font = fntBold;
            this.lblTaxTotalAmount.Font = fntBold;
            this.lblTermTotalAmount.Font = fntBold;
            this.lblNetTotalAmount.Font = fntBold;

            // Bold for the bill number.
            this.lblBillNoValue.Font = fntBold;
            // Bill net value uses the larger tender font.
            this.lblBillNetValue.Font = fntTender;

            // Bold for the cash, bank, gift-card and on-account amount fields.
            this.numSMAmountCash.Font = fntBold;
            this.numSMAmountBank.Font = fntBold;
            this.numSMAmountGiftCard.Font = fntBold;
            this.numSMAmountOnAc.Font = fntBold;

            // Larger tender font for cash received and refund.
            this.numBSCashReceived.Font = fntTender;
            this.numBSCashRefund.Font = fntTender;

            // The tender-amount form may not exist yet; when it does, it gets the plain preference
            // font.
            if (_frmTenderAmount != null)
                _frmTenderAmount.Font = dlgFont;
        }
        
        private void LoadProductSelected(string sParamSearchCondition, SqlParameter sqlParam)
        {
            // The DBH opened below is closed in finally.
            DBH dbh = null;

            try
            {
                // Wait cursor stays on until finally restores the default.
                Cursor.Current = Cursors.WaitCursor;

                // Opens the database connection used for both the product query and the rate-plan
                // lookup.
                dbh = new DBH("Load Product Selected", true);

                // Command that receives the caller's parameter.
                SqlCommand sqlComm1 = new SqlCommand();

                // The caller's parameter must match the name used in sParamSearchCondition.
                sqlComm1.Parameters.Add(sqlParam);

                StringBuilder sbSql = new StringBuilder();
                // Query columns: name, rate, both units, conversion factor, default quantity,
                // formula and stock flags, and the item code.
                sbSql.AppendLine("SELECT I.vItemFullName, ");
                sbSql.AppendLine("       I.dItemRate, ");
                sbSql.AppendLine("       PU.vUnitName AS vPUnitName, ");
                sbSql.AppendLine("       I.iPUnitCode, ");
                sbSql.AppendLine("       SU.vUnitName AS vSUnitName, ");
                sbSql.AppendLine("       I.iSUnitCode, ");
                sbSql.AppendLine("       I.dUnitConvFactor, ");
                sbSql.AppendLine("       I.dDefaultSaleTranQty, ");
                sbSql.AppendLine("       I.bolSaleDefaultUnitPrimary, ");
                sbSql.AppendLine("       I.bolFormulaEnabled, ");
                sbSql.AppendLine("       I.iFormulaType, ");
                sbSql.AppendLine("       I.bolStockable, ");
                sbSql.AppendLine("       I.iItemCode ");
                // The PGroup join is needed because the cache filter tests PG.bolSale and
                // PG.iPGroupCode.
                sbSql.AppendLine("FROM   Items AS I INNER JOIN ");
                sbSql.AppendLine("       PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode INNER JOIN ");
                // Units is joined twice, as SU and PU, to get the names of the secondary and
                // primary units.
                sbSql.AppendLine("       Units AS SU ON I.iSUnitCode = SU.iUnitCode INNER JOIN ");
                sbSql.AppendLine("       Units AS PU ON I.iPUnitCode = PU.iUnitCode ");
                // ANDs the caller's condition with _sqlProductCacheFilter, so
                // InitSqlProductCacheFilter must have run first or the WHERE clause is incomplete.
                sbSql.AppendFormat("WHERE  ({0} AND {1})", this._sqlProductCacheFilter, sParamSearchCondition);
                // Final SQL text for the command.
                string sSql = sbSql.ToString();

                sqlComm1.CommandText = sSql;
                // Runs the product query.
                DataTable dTable = dbh.GetInitedDataTableObject(sqlComm1, true);
                // No matching product: the text is selected for retyping, and the timer flags the
                // field.
                if (dTable.Rows.Count == 0)
                {
                    // Selects the typed text so it can be retyped directly.
                    this.rcmbProducts.TextBox1.SelectAll();
                    // Enabling this timer is the no-match signal on the product field.
                    this.tmrAnimateProductField.Enabled = true;
                    // Leaves the product fields unchanged.
                    return;
                }

                // Item code, conversion factor and default-unit flag are read once and reused
                // below.
                long ProductID = Convert.ToInt64(dTable.Rows[0]["iItemCode"]);
                // Conversion factor, attached to the secondary unit and passed to the rate lookup.
                double dConvF = Convert.ToDouble(dTable.Rows[0]["dUnitConvFactor"]);
                // Chooses which unit is selected by default and which unit the rate-plan lookup
                // targets.
                bool bolDefaultUnitPrimary = Convert.ToBoolean(dTable.Rows[0]["bolSaleDefaultUnitPrimary"]);

                // Text1 and Text2 both get the full item name, and Text3 holds the item code as
                // text.
                rcmbProducts.Text1 = dTable.Rows[0]["vItemFullName"].ToString();
                rcmbProducts.Text2 = dTable.Rows[0]["vItemFullName"].ToString();
                rcmbProducts.Text3 = ProductID.ToString();

                // Tag carries the stockable flag as a bool, TagInt1 the formula-enabled flag as 0
                // or 1, and TagInt2 the formula type.
                rcmbProducts.Tag = Convert.ToBoolean(dTable.Rows[0]["bolStockable"]);
                // Formula-enabled flag stored as an integer.
                rcmbProducts.TagInt1 = Convert.ToInt32(dTable.Rows[0]["bolFormulaEnabled"]);
                // Formula type.
                rcmbProducts.TagInt2 = Convert.ToInt32(dTable.Rows[0]["iFormulaType"]);

                // The default sale quantity both fills the quantity field and multiplies the rate
                // for the initial amount.
                double dDefaultSaleTranQty = Convert.ToDouble(dTable.Rows[0]["dDefaultSaleTranQty"]);
                // Shown as the initial quantity.
                numQty.Text = dDefaultSaleTranQty.ToString();

                // Rebuilds the unit list. The primary unit is always added with a conversion
                // factor of 1, and the secondary unit is added with dUnitConvFactor only when its
                // code differs.
                cmbUnit.Items.Clear();

                // Primary unit name from the PU join.
                string sUnitName = dTable.Rows[0]["vPUnitName"].ToString();
                // Primary unit code.
                long iUnitCode = Convert.ToInt64(dTable.Rows[0]["iPUnitCode"]);
                // Primary unit carries a conversion factor of 1.
                MyItem mpUnit = GetProductUnit(iUnitCode, sUnitName, 1);

                // Primary unit is always the first entry.
                cmbUnit.Items.Add(mpUnit);

                // Secondary unit code.
                iUnitCode = Convert.ToInt64(dTable.Rows[0]["iSUnitCode"]);
                // With two distinct units, bolSaleDefaultUnitPrimary picks index 0 (primary) or 1
                // (secondary); a single unit is always index 0.
                if (mpUnit.MyLong != iUnitCode)
                {
                    // Secondary unit name from the SU join.
                    sUnitName = dTable.Rows[0]["vSUnitName"].ToString();
                    // Secondary unit carries the item's conversion factor.
                    mpUnit = GetProductUnit(iUnitCode, sUnitName, dConvF);
                    // Added as the second entry.
                    cmbUnit.Items.Add(mpUnit);

                    // Default unit choice between the two entries.
                    if (bolDefaultUnitPrimary)
                        cmbUnit.SelectedIndex = 0;
                    else
                        cmbUnit.SelectedIndex = 1;
                }
                else
                    cmbUnit.SelectedIndex = 0;

                // The item master rate is used unless a rate plan replaces it below.
                double dRate = Convert.ToDouble(dTable.Rows[0]["dItemRate"]);

                // Rate plans are looked up for the selected service place and the KBOT date. The
                // cast assumes a service place is selected, and the lookup targets the unit named
                // by bolSaleDefaultUnitPrimary.
                if (_bolMasterRateEnabled)
                {
                    // Receives the rate-source caption from the lookup.
                    string sAppliedOnSetting;
                    // Service place that rate plans are matched against.
                    long iServicePlaceID = ((MyItem)cmbServicePlace.SelectedItem).MyLong;
                    // Passes the same open dbh, the item master rate as fallback and the
                    // conversion factor for unit conversion.
                    dRate = GetProductMasterSettingRate(dbh, ProductID, iServicePlaceID, dRate,
                        bolDefaultUnitPrimary, dtpKBOTDate.Value, dConvF, out sAppliedOnSetting);

                    // The caption shows where the rate came from: "Plan:Srv", "Plan:Prd" or the
                    // plain "&Rate".
                    lblProdSelRate.Text = sAppliedOnSetting;
                }

                // Rate is shown with two decimals.
                numRate.Text = dRate.ToString("0.00");
                // Amount is quantity times rate, for example 2 × 45.50 = 91.00.
                numAmount.Text = (dDefaultSaleTranQty * dRate).ToString("0.00");

                // Releases the product table once its values have been copied.
                dTable.Dispose();

                // Focus moves to quantity so the default can be overwritten immediately.
                numQty.Focus();
            }
            catch (Exception ex)
            {
                // Error shown to the user; the log text also gets the inner message when present.
                Msg.ShowError(ex.Message);

                // Collects the text that is written to the log.
                StringBuilder sbMess = new StringBuilder(ex.Message);
                // Adds the inner exception's message on a new line when present.
                if (ex.InnerException != null)
                {
                    sbMess.AppendLine();
                    sbMess.AppendLine(ex.InnerException.Message);
                }

                // Logs under this method's name and declaring type.
                _logHandler.LogEvent(sbMess.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // dbh is null only if the DBH constructor threw.
                if (dbh != null)
                    dbh.CloseConnection();

                // Restores the cursor on every exit path, including the early no-match return.
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Wraps a unit as a combo item keyed by unit code, with its conversion factor stored under
        /// "ConvF": 1 for the primary unit and dUnitConvFactor for the secondary.
        /// </summary>
        private MyItem GetProductUnit(long iUnitCode, string sUnitName, double dUnitConvF)
        {
            // Combo item keyed by unit code.
            MyItem mpUnit = new MyItem(sUnitName, iUnitCode);
            // Conversion factor stored under "ConvF" in the item's dictionary.
            mpUnit.SetDictionaryValue("ConvF", dUnitConvF);

            return mpUnit;
        }
        
        /// <summary>
        /// Finds a sale rate plan that is not tied to any party ledger or party group, trying two
        /// levels in order. First comes a plan for this service place, then a product-wide plan
        /// with no service place, and otherwise the caller's default rate. sRateApplyFlag reports
        /// which level was used. All queries run on the caller's open dbh, which this method does
        /// not close.
        /// </summary>
        private double GetProductMasterSettingRate(DBH dbh, long iProductID, long iServicePlaceID, double dProductDefaultRate, bool bolTargetRatePrimaryUnit,
            DateTime dteDocDate, double dConvF, out string sRateApplyFlag)
        {
            // One command and one parameter set serve both queries.
            SqlCommand sqlComm1 = new SqlCommand();

            StringBuilder sbSql = new StringBuilder();

            // Parameters for item, document date and service place.
            sqlComm1.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
            sqlComm1.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = dteDocDate;
            sqlComm1.Parameters.Add("@iServicePlaceID", SqlDbType.BigInt).Value = iServicePlaceID;

            //Price Plan for Service place serving to the service place
            sbSql.Length = 0;
            // Service-place plan columns: the amount and whether it is priced on the first unit.
            sbSql.AppendLine("SELECT dAmount,");
            sbSql.AppendLine("       bolRateOnFirstUnit");
            sbSql.AppendLine("FROM SaleRateMaster");
            sbSql.AppendLine("WHERE iItemCode = @iItemCode");
            sbSql.AppendLine("   AND iPartyLedgerID IS NULL");
            sbSql.AppendLine("   AND iPartyPGroupID IS NULL");
            sbSql.AppendLine("   AND iPartySGroupID IS NULL");
            sbSql.AppendLine("   AND iServicePlaceID = @iServicePlaceID");
            // The subquery picks the latest start date on or before the document date. For
            // example, plans starting on the 1st and the 10th, for a bill on the 5th, select the
            // 1st. The first row at that date is used.
            sbSql.AppendLine("   AND dteStartDate = (");
            sbSql.AppendLine("      SELECT TOP 1 dteStartDate");
            sbSql.AppendLine("      FROM SaleRateMaster");
            sbSql.AppendLine("      WHERE iItemCode = @iItemCode");
            sbSql.AppendLine("         AND iPartyLedgerID IS NULL");
            sbSql.AppendLine("         AND iPartyPGroupID IS NULL");
            sbSql.AppendLine("         AND iPartySGroupID IS NULL");
            sbSql.AppendLine("         AND iServicePlaceID = @iServicePlaceID");
            sbSql.AppendLine("         AND dteStartDate <= @dteStartDate");
            sbSql.AppendLine("      ORDER BY dteStartDate DESC");
            sbSql.AppendLine("      )");

            // Service-place query text.
            string sSql = sbSql.ToString();

            sqlComm1.CommandText = sSql;
            // Runs the service-place query.
            DataTable dTable = dbh.GetInitedDataTableObject(sqlComm1, true);
            // A service-place plan was found.
            if (dTable.Rows.Count > 0)
            {
                // Records that the service-place plan supplied the rate.
                sRateApplyFlag = "&Rate  Plan:Srv";
                // If the plan's unit matches the target unit, the amount is used unchanged.
                // Otherwise it is converted: a secondary-unit amount of 120 with a factor of 12
                // gives 10.00 for the primary unit, and a primary amount of 10 gives 120.00 for
                // the secondary unit.
                if (bolTargetRatePrimaryUnit == Convert.ToBoolean(dTable.Rows[0]["bolRateOnFirstUnit"]))
                    return Convert.ToDouble(dTable.Rows[0]["dAmount"]);

                // Direction of the unit conversion.
                if (bolTargetRatePrimaryUnit)
                    return Math.Round((Convert.ToDouble(dTable.Rows[0]["dAmount"]) / dConvF), 2);
                else
                    return Math.Round((Convert.ToDouble(dTable.Rows[0]["dAmount"]) * dConvF), 2);
            }

            //Price Plan for General-Product item
            sbSql.Length = 0;
            // Second query with the same command and parameters; @iServicePlaceID stays bound but
            // is not referenced.
            sbSql.AppendLine("SELECT dAmount,");
            sbSql.AppendLine("   bolRateOnFirstUnit");
            sbSql.AppendLine("FROM SaleRateMaster");
            sbSql.AppendLine("WHERE iItemCode = @iItemCode");
            sbSql.AppendLine("   AND iPartyLedgerID IS NULL");
            sbSql.AppendLine("   AND iPartyPGroupID IS NULL");
            sbSql.AppendLine("   AND iPartySGroupID IS NULL");
            sbSql.AppendLine("   AND iServicePlaceID IS NULL");
            sbSql.AppendLine("   AND dteStartDate = (");
            sbSql.AppendLine("      SELECT TOP 1 dteStartDate");
            sbSql.AppendLine("      FROM SaleRateMaster");
            sbSql.AppendLine("      WHERE iItemCode = @iItemCode");
            sbSql.AppendLine("         AND iPartyLedgerID IS NULL");
            sbSql.AppendLine("         AND iPartyPGroupID IS NULL");
            sbSql.AppendLine("         AND iPartySGroupID IS NULL");
            sbSql.AppendLine("         AND iServicePlaceID IS NULL");
            sbSql.AppendLine("         AND dteStartDate <= @dteStartDate");
            sbSql.AppendLine("      ORDER BY dteStartDate DESC");
            sbSql.AppendLine("      )");

            // Product-wide query text.
            sSql = sbSql.ToString();

            // Product-wide query command.
            sqlComm1.CommandText = sSql;
            // Runs the product-wide query.
            dTable = dbh.GetInitedDataTableObject(sqlComm1, true);
            // A product-wide plan was found.
            if (dTable.Rows.Count > 0)
            {
                // Records that the product-wide plan supplied the rate.
                sRateApplyFlag = "&Rate  Plan:Prd";
                // Same unit-matching and conversion rule as the service-place plan.
                if (bolTargetRatePrimaryUnit == Convert.ToBoolean(dTable.Rows[0]["bolRateOnFirstUnit"]))
                    return Convert.ToDouble(dTable.Rows[0]["dAmount"]);

                // Direction of the unit conversion.
                if (bolTargetRatePrimaryUnit)
                    return Math.Round((Convert.ToDouble(dTable.Rows[0]["dAmount"]) / dConvF), 2);
                else
                    return Math.Round((Convert.ToDouble(dTable.Rows[0]["dAmount"]) * dConvF), 2);
            }

            // Neither plan applies, so the item master rate passed in is returned with the plain
            // caption.
            sRateApplyFlag = "&Rate";
            return dProductDefaultRate;
        }
        
        /// <summary>
        /// Reloads the product cache, resizes the drop-down grid to the cache's total record count
        /// and selects the first cell when there is one. On failure, only the inner exception's
        /// message is logged.
        /// </summary>
        private void ReloadFirstPageProductCache()
        {
            try
            {
                // Wait cursor during the reload; finally restores the default.
                Cursor.Current = Cursors.WaitCursor;

                // Reloads the product cache.
                _productCache.ReloadCache();

                // Grid row count follows the cache's total record count.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                // Guards the [0, 0] access, which would fail on an empty grid.
                if (_productCache.TotalRecordExists > 0)
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
            }
            catch (Exception ex)
            {
                // The error is always shown to the user, even when nothing is logged.
                Msg.ShowError(ex.Message);

                // Logs the inner exception's message only when there is one.
                if (ex.InnerException != null)
                    _logHandler.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Restores the cursor on every path.
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Builds the WHERE fragment used by LoadProductSelected: items without batch tracking in
        /// sale-enabled groups, optionally narrowed to the selected product group. For example,
        /// group 5 adds "(PG.iPGroupCode = 5)". No selection or an ID of 0 or less means all
        /// groups.
        /// </summary>
        private void InitSqlProductCacheFilter()
        {
            // 0 stands for "all groups".
            long iPGroupID = 0;

            // The group selected in cmbProductGroup.
            MyItem mpPGroup = cmbProductGroup.SelectedItem as MyItem;
            // Only a selected group with a positive ID narrows the filter.
            if (mpPGroup != null && mpPGroup.MyLong > 0)
                iPGroupID = mpPGroup.MyLong;

            // Records the group the current filter was built for, 0 when not narrowed.
            _iLastProductFilterGroupID = iPGroupID;

            // The group ID is a long, so the text joined into the fragment is always a number.
            if (iPGroupID > 0)
                this._sqlProductCacheFilter = "(I.bolBatchEnabled = 0) AND (PG.bolSale = 1) AND (PG.iPGroupCode = " + iPGroupID.ToString() + ")";
            else
                this._sqlProductCacheFilter = "(I.bolBatchEnabled = 0) AND (PG.bolSale = 1)";
        }
        
        /// <summary>
        /// Fills cmbServicePlace with the places the profile allows, storing each place's charge
        /// and ledger ID on its item. SetDefaultServicePlace then chooses the selection. Returns
        /// false, after a message, when no place qualifies, when nothing ends up selected, or on
        /// error.
        /// </summary>
        private bool InitServicePlaces(DBH dbh)
        {
            try
            {
                // The WHERE clause below depends on the profile settings.
                StringBuilder sbSql = new StringBuilder();

                // Columns for name, ID, charge and ledger ID.
                sbSql.AppendLine("SELECT iID,");
                sbSql.AppendLine("       vPlace,");
                sbSql.AppendLine("       dCharge,");
                sbSql.AppendLine("       iLedgerID");
                sbSql.AppendLine("FROM ServicePlace");
                // Builds the list filter from the same rules SelectedServicePlaceAllowed checks.
                if (_restProfileSetting.AllowChangeServicePlace)
                {
                    // With changing allowed, the mapped room-service place is left out only when
                    // room service is off and that place is not the profile default.
                    if (_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 && _restProfileSetting.AllowRoomService == false
                        && _restProfileSetting.DefaultServicePlaceID != FrontDeskSettings.Default.MappedServicePlaceID)
                        sbSql.AppendFormat("WHERE (iID  <> {0}) \r\n ", FrontDeskSettings.Default.MappedServicePlaceID.ToString());
                }
                else
                {
                    // Changing disallowed: only the default place is listed, plus the mapped place
                    // when room service is on, for example "WHERE iID = 3 OR iID = 7".
                    sbSql.Append("WHERE iID = ");
                    sbSql.AppendLine(_restProfileSetting.DefaultServicePlaceID.ToString());

                    // Room service on adds the mapped place to the default one.
                    if (_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 && _restProfileSetting.AllowRoomService)
                        sbSql.AppendFormat("OR iID = {0}", FrontDeskSettings.Default.MappedServicePlaceID.ToString());
                }
                // Sorts by the second selected column, vPlace, so places appear alphabetically.
                sbSql.AppendLine("ORDER BY 2");

                // Final query text.
                string sSQL = sbSql.ToString();

                // Runs the query on the caller's dbh.
                DataTable dTable = dbh.GetInitedDataTableObject(sSQL, true);

                // Number of qualifying places.
                int iRowCount = dTable.Rows.Count;

                // An empty result means the profile allows no existing place.
                if (iRowCount == 0)
                {
                    // Warning for the empty case.
                    Msg.ShowWarning("No service place defined or applicable for the current user\r\n\r\nPlease add service place and map with the profile");
                    // Reports failure to the caller.
                    return false;
                }

                // Adds one combo item per qualifying place.
                for (int i = 0; i < iRowCount; i++)
                {
                    // Display text is the place name, and the key is its ID.
                    MyItem mpItem = new MyItem(dTable.Rows[i]["vPlace"].ToString(),
                                            Convert.ToInt64(dTable.Rows[i]["iID"]));

                    // Charge and LedgerID are stored as the raw column values, not converted.
                    mpItem.SetDictionaryValue("Charge", dTable.Rows[i]["dCharge"]);
                    // Ledger ID stored the same way.
                    mpItem.SetDictionaryValue("LedgerID", dTable.Rows[i]["iLedgerID"]);

                    // Appends the place to the combo.
                    cmbServicePlace.Items.Add(mpItem);
                }

                //If customized default service place mapped
                SetDefaultServicePlace();

                //If any allowed service place could not be found, throw an error
                if (cmbServicePlace.SelectedIndex < 0)
                {
                    // A list can load yet still have no selection; that case is treated as a
                    // failure.
                    Msg.ShowWarning("Service place is undefined for the current user\r\n\r\nPlease define it in restobar profile setting");
                    // Reports failure to the caller.
                    return false;
                }
                
                // At least one place is listed and one is selected.
                return true;
            }
            catch (Exception ex)
            {
                // Error shown; the log text also gets the inner message.
                Msg.ShowError(ex.Message);

                // Collects the text that is written to the log.
                StringBuilder sbMess = new StringBuilder(ex.Message);
                // Adds the inner exception's message on a new line when present.
                if (ex.InnerException != null)
                {
                    sbMess.AppendLine();
                    sbMess.AppendLine(ex.InnerException.Message);
                }

                // Logs under this method's name and declaring type.
                _logHandler.LogEvent(sbMess.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                // Reports failure to the caller.
                return false;
            }
        }
        
        /// <summary>
        /// Computes the next KBOT serial for the KBOT date and the current restobar mode into
        /// txtKBOTSL. The result is one more than the highest iKOTDailySL that day, so a maximum of
        /// 14 gives 15 and a day with no KOTs gives 1. Returns false with a message when no value
        /// comes back or on error.
        /// </summary>
        private bool InitNextKBOTSLFromDB()
        {
            // The DBH opened below is closed in finally.
            DBH dbh = null;

            try
            {
                // Wait cursor until finally restores the default.
                Cursor.Current = Cursors.WaitCursor;

                // Opens a connection just for the serial lookup.
                dbh = new DBH("Init next KBOT SL from DB", true);

                // Builds the serial query.
                StringBuilder sbSql = new StringBuilder();

                // ISNULL turns the empty-day NULL into 0 before adding 1.
                sbSql.AppendLine("SELECT ISNULL(MAX(iKOTDailySL), 0) + 1 AS iNextID");
                sbSql.AppendLine("FROM KOT");
                // DATEDIFF in days equal to 0 matches any time on the same calendar day as the
                // KBOT date.
                sbSql.AppendLine("WHERE DATEDIFF(DD, dteKOTDate, @dteKOTDate) = 0");
                // Serials are counted separately per restobar mode.
                sbSql.AppendLine("  AND iMode = @iMode");

                // Command built from the query text.
                SqlCommand sqlComm1 = new SqlCommand(sbSql.ToString());
                // KBOT date parameter.
                sqlComm1.Parameters.Add("@dteKOTDate", SqlDbType.SmallDateTime).Value = dtpKBOTDate.Value;
                // Restobar mode parameter, passed as an integer.
                sqlComm1.Parameters.Add("@iMode", SqlDbType.Int).Value = (int)_restobarMode;
                // Runs directly on the DBH's connection rather than through
                // GetInitedDataTableObject.
                sqlComm1.Connection = dbh.GetConnection();

                // Reads the single computed value.
                object valueResult = sqlComm1.ExecuteScalar();

                // A null or DBNull result clears the field and fails.
                if (valueResult != null && valueResult != DBNull.Value)
                {
                    // Shows the next serial.
                    txtKBOTSL.Text = valueResult.ToString();
                    // Reports success.
                    return true;
                }
                else
                {
                    // Clears the field when no serial was obtained.
                    txtKBOTSL.Text = "";
                    // Failure message naming the KBOT type.
                    Msg.ShowError("Unable to generate " + _sKBOTName + " Serial Number for the day");
                    // Reports failure to the caller.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Error shown; the log text also gets the inner message.
                Msg.ShowError(ex.Message);

                // Collects the text that is written to the log.
                StringBuilder sbMess = new StringBuilder(ex.Message);
                // Adds the inner exception's message on a new line when present.
                if (ex.InnerException != null)
                {
                    sbMess.AppendLine();
                    sbMess.AppendLine(ex.InnerException.Message);
                }

                // Logs under this method's name and declaring type.
                _logHandler.LogEvent(sbMess.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                // Reports failure to the caller.
                return false;
            }
            finally
            {
                // dbh is null only if the DBH constructor threw.
                if (dbh != null)
                    dbh.CloseConnection();

                // Restores the cursor on every path.
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Shows the next sale bill number from DocDBOperation for "SaleBill", padded to six digits
        /// (42 becomes "000042"). A value of 0 or less is a failure. The caller's dbh is used and
        /// left open.
        /// </summary>
        private bool InitNextShowSaleBillNo(DBH dbh)
        {
            // Asks DocDBOperation for the next "SaleBill" number on the caller's connection.
            long iNextBillNo = DocDBOperation.GetNextPossibleShowDocNo(dbh, "SaleBill");

            // Only a positive number is accepted.
            if (iNextBillNo > 0)
            {
                // Padded to six digits for display.
                this.txtSaleDocShowNo.Text = iNextBillNo.ToString("000000");
                // Reports success.
                return true;
            }
            else
            {
                // Failure message for a number of 0 or less.
                Msg.ShowError("Unable to generate next bill number");
                // Reports failure to the caller.
                return false;
            }
        }
        
    }
}
