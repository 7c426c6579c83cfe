/*
 * Opens the main MDI window's rate, discount, sale discount scheme and tax forms, and loads a
 * company database through to user sign-in. Each form launcher offers numbered options in
 * OptionSelectionDialog, maps the chosen label to a form mode and hooks a FormClosed handler. It
 * then hands the form to ShowChild, which reuses an open window of the same type and caption
 * unless a second instance is allowed and accepted. LoadCompany points the shared
 * DBH.OverwrittenSettingDBName at the chosen database, checks edition registration, connection and
 * database version, then calls LoadDBHInitedCompany, which loads settings and runs UserSignIn.
 * From the connection attempt onward, each failure path puts the previous database name back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class MainMDIForm : FormExtended
    {
        /// <summary>
        /// Lets the user pick a rate master layout for the given operation and opens it as an MDI
        /// child. Combined options that begin with Product-wise open RateMaster. Options that begin
        /// with a party, group, category or service place, and the plain product-wise options, open
        /// RateMasterMultipleProductwise. Any exception, including the unknown-type one thrown
        /// below, is caught here and logged rather than shown.
        /// </summary>
        private void ShowRateMasterForm(RateMaster.Operation rateOperation)
        {
            try
            {
                List<string> lstRateTypes;
                // The option set depends on the restobar module. With it, option 7 becomes
                // Product-wise + Service Place-wise and options 8 and 9 are added. Without it,
                // option 7 is plain Product-wise and the list stops at seven.
                if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsRestobarModuleEnabled == true)
                {
                    lstRateTypes = new List<string>(9);
                    lstRateTypes.Add("1. Product-wise + Party-wise");
                    lstRateTypes.Add("2. Party-wise + Product-wise");
                    lstRateTypes.Add("3. Product-wise + Party Group-wise");
                    lstRateTypes.Add("4. Party Group-wise + Product-wise");
                    lstRateTypes.Add("5. Product-wise + Party Category-wise");
                    lstRateTypes.Add("6. Party Category-wise + Product-wise");
                    lstRateTypes.Add("7. Product-wise + Service Place-wise");
                    lstRateTypes.Add("8. Service Place-wise + Product-wise");
                    lstRateTypes.Add("9. Product-wise [General + Restobar]");
                }
                else
                {
                    lstRateTypes = new List<string>(7);
                    lstRateTypes.Add("1. Product-wise + Party-wise");
                    lstRateTypes.Add("2. Party-wise + Product-wise");
                    lstRateTypes.Add("3. Product-wise + Party Group-wise");
                    lstRateTypes.Add("4. Party Group-wise + Product-wise");
                    lstRateTypes.Add("5. Product-wise + Party Category-wise");
                    lstRateTypes.Add("6. Party Category-wise + Product-wise");
                    lstRateTypes.Add("7. Product-wise");
                }

                // The prompt names the operation, e.g. "Please select Sale Rate option" when the
                // operation prints as Sale.
                OptionSelectionDialog diagRateType = new OptionSelectionDialog(
                    "Please select " + rateOperation.ToString() + " Rate option", lstRateTypes);

                // Cancelling or closing the picker returns before any form is created, so nothing
                // needs disposing.
                if (diagRateType.ShowDialog() != DialogResult.OK)
                    return;

                // RetultOption holds the chosen label text, which the branches below compare
                // against.
                string strRateType = diagRateType.RetultOption;

                // The title is the chosen label followed by the operation in brackets, e.g. "3.
                // Product-wise + Party Group-wise [Purchase Rate Master]". ShowChild later uses it
                // to spot an already open copy.
                string strTitle = string.Format("{0} [{1} Rate Master]", strRateType, rateOperation.ToString());

                // Typed as Form so both rate master classes can share the event hookup and the
                // ShowChild call below.
                Form frmRateMaster;
                // Selection is matched on exact label text, so any edit to a label above must be
                // repeated in these comparisons. Otherwise the choice falls through to the
                // unknown-type exception.
                if (strRateType == "1. Product-wise + Party-wise")
                {
                    frmRateMaster = new RateMaster(RateMaster.Mode.Product_Party, rateOperation);
                }
                else if (strRateType == "2. Party-wise + Product-wise")
                {
                    frmRateMaster = new RateMasterMultipleProductwise(
                        RateMasterMultipleProductwise.Mode.Party_Product, rateOperation);
                }
                else if (strRateType == "3. Product-wise + Party Group-wise")
                {
                    frmRateMaster = new RateMaster(RateMaster.Mode.Product_PartyGroup, rateOperation);
                }
                else if (strRateType == "4. Party Group-wise + Product-wise")
                {
                    frmRateMaster = new RateMasterMultipleProductwise(
                        RateMasterMultipleProductwise.Mode.PartyGroup_Product, rateOperation);
                }
                else if (strRateType == "5. Product-wise + Party Category-wise")
                {
                    frmRateMaster = new RateMaster(RateMaster.Mode.Product_PartyCategory, rateOperation);
                }
                else if (strRateType == "6. Party Category-wise + Product-wise")
                {
                    frmRateMaster = new RateMasterMultipleProductwise(
                        RateMasterMultipleProductwise.Mode.PartyCategory_Product, rateOperation);
                }
                else if (strRateType == "7. Product-wise" || strRateType == "9. Product-wise [General + Restobar]")
                {
                    frmRateMaster = new RateMasterMultipleProductwise(RateMasterMultipleProductwise.Mode.Product, rateOperation);
                }
                else if (strRateType == "7. Product-wise + Service Place-wise")
                {
                    frmRateMaster = new RateMaster(RateMaster.Mode.Product_ServicePlace, rateOperation);
                }
                else if (strRateType == "8. Service Place-wise + Product-wise")
                {
                    frmRateMaster = new RateMasterMultipleProductwise(
                        RateMasterMultipleProductwise.Mode.ServicePlace_Product, rateOperation);
                }
                else
                {
                    // Reached only if a label and its comparison drift apart; the catch below logs
                    // it and no form is shown.
                    throw new Exception("Unknown Rate Master Type"); 
                }

                // Purchase gets its own close handler; every other operation value gets the sale
                // handler.
                if (rateOperation == RateMaster.Operation.Purchase)
                {
                    frmRateMaster.FormClosed += RateMasterPurchase_FormClosed;
                }
                else
                {
                    frmRateMaster.FormClosed += RateMasterSale_FormClosed;
                }

                // The title overload sets the form's caption and uses it, together with the form
                // type, to find an already open copy.
                ShowChild(frmRateMaster, strTitle);
            }
            catch (Exception exp)
            {
                // The logged text is the exception message, plus the inner exception's message on
                // a new line when there is one.
                StringBuilder sbMsg = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Offers eleven discount master layouts for the given operation and opens the chosen one
        /// as a DiscountMaster child form. Each option maps to a DiscountMaster mode. Failures are
        /// logged, not shown.
        /// </summary>
        private void ShowDiscountMasterForm(DiscountMaster.Operation discOperation)
        {
            try
            {
                List<string> lstDiscTypes;
                lstDiscTypes = new List<string>(10);
                lstDiscTypes.Add("1. Party-wise + Product-wise");
                lstDiscTypes.Add("2. Party-wise");
                lstDiscTypes.Add("3. Party Category-wise + Product-wise");
                lstDiscTypes.Add("4. Party-wise + Product Group-wise");
                lstDiscTypes.Add("5. Party-wise + Product Category-wise");
                lstDiscTypes.Add("6. Party Category-wise");
                lstDiscTypes.Add("7. Product-wise");
                lstDiscTypes.Add("8. Product Group + Category-wise");
                lstDiscTypes.Add("9. Product Group-wise");
                lstDiscTypes.Add("10. Product Category-wise");
                lstDiscTypes.Add("11. Overall Setting");

                // The prompt includes the operation name, matching the title built below.
                OptionSelectionDialog diagDiscType = new OptionSelectionDialog(
                    "Please select " + discOperation.ToString() + " Discount option", lstDiscTypes);

                if (diagDiscType.ShowDialog() != DialogResult.OK)
                    return;

                string strDiscType = diagDiscType.RetultOption;

                string strTitle = string.Format("{0} [{1} Discount Master]", strDiscType, discOperation.ToString());

                Form frmDiscMaster;
                // Choices are matched by position in lstDiscTypes, so the order of the Add calls
                // and the order of these branches must stay aligned. Reordering one without the
                // other opens the wrong mode.
                if (strDiscType == lstDiscTypes[0])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.Party_Product, discOperation);
                }
                else if (strDiscType == lstDiscTypes[1])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.Party, discOperation);
                }
                else if (strDiscType == lstDiscTypes[2])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.PartyCategory_Product, discOperation);
                }
                else if (strDiscType == lstDiscTypes[3])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.Party_ProductGroup, discOperation);
                }
                else if (strDiscType == lstDiscTypes[4])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.Party_ProductCategory, discOperation);
                }
                else if (strDiscType == lstDiscTypes[5])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.PartyCategory, discOperation);
                }
                else if (strDiscType == lstDiscTypes[6])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.Product, discOperation);
                }
                else if (strDiscType == lstDiscTypes[7])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.ProductGroupCategory, discOperation);
                }
                else if (strDiscType == lstDiscTypes[8])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.ProductGroup, discOperation);
                }
                else if (strDiscType == lstDiscTypes[9])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.ProductCategory, discOperation);
                }
                else if (strDiscType == lstDiscTypes[10])
                {
                    frmDiscMaster = new DiscountMaster(DiscountMaster.Mode.Overall, discOperation);
                }
                else
                {
                    // Only reachable if the dialog returns text that is not one of the listed
                    // labels; the catch below logs it.
                    throw new Exception("Unknown Discount Master Type");
                }

                // Purchase attaches the purchase close handler; any other operation attaches the
                // sale handler.
                if (discOperation == DiscountMaster.Operation.Purchase)
                {
                    frmDiscMaster.FormClosed += DiscountMasterPurchase_FormClosed;
                }
                else
                {
                    frmDiscMaster.FormClosed += DiscountMasterSale_FormClosed;
                }

                ShowChild(frmDiscMaster, strTitle);
            }
            catch (Exception exp)
            {
                StringBuilder sbMsg = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Offers the same eleven layouts as the discount master, but with a fixed prompt and no
        /// operation argument. It opens a SaleDiscountScheme in the matching mode.
        /// </summary>
        private void ShowSaleDiscountSchemeForm() 
        {
            try
            {
                List<string> lstDiscTypes;
                lstDiscTypes = new List<string>(10);
                lstDiscTypes.Add("1. Party-wise + Product-wise");
                lstDiscTypes.Add("2. Party-wise");
                lstDiscTypes.Add("3. Party Category-wise + Product-wise");
                lstDiscTypes.Add("4. Party-wise + Product Group-wise");
                lstDiscTypes.Add("5. Party-wise + Product Category-wise");
                lstDiscTypes.Add("6. Party Category-wise");
                lstDiscTypes.Add("7. Product-wise");
                lstDiscTypes.Add("8. Product Group + Category-wise");
                lstDiscTypes.Add("9. Product Group-wise");
                lstDiscTypes.Add("10. Product Category-wise");
                lstDiscTypes.Add("11. Overall Setting");

                OptionSelectionDialog diagDiscType = new OptionSelectionDialog(
                    "Please select Sale Discount Scheme option", lstDiscTypes);

                // Cancelling the picker returns without creating a form.
                if (diagDiscType.ShowDialog() != DialogResult.OK)
                    return;

                string strDiscType = diagDiscType.RetultOption;

                Form frmSaleDiscountScheme;
                // As in the discount master, branches are matched by list position, so list order
                // and branch order must agree.
                if (strDiscType == lstDiscTypes[0])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Party_Product);
                }
                else if (strDiscType == lstDiscTypes[1])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Party);
                }
                else if (strDiscType == lstDiscTypes[2])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.PartyCategory_Product);
                }
                else if (strDiscType == lstDiscTypes[3])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Party_ProductGroup);
                }
                else if (strDiscType == lstDiscTypes[4])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Party_ProductCategory);
                }
                else if (strDiscType == lstDiscTypes[5])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.PartyCategory);
                }
                else if (strDiscType == lstDiscTypes[6])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Product);
                }
                else if (strDiscType == lstDiscTypes[7])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.ProductGroupCategory);
                }
                else if (strDiscType == lstDiscTypes[8])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.ProductGroup);
                }
                else if (strDiscType == lstDiscTypes[9])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.ProductCategory);
                }
                else if (strDiscType == lstDiscTypes[10])
                {
                    frmSaleDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Overall);
                }
                else
                {
                    throw new Exception("Unknown Discount Master Type");
                }

                // A single close handler is attached because this form takes no purchase or sale
                // operation.
                frmSaleDiscountScheme.FormClosed += SaleDiscountScheme_FormClosed;

                // No title is passed, so ShowChild detects an open duplicate by form type and by
                // the caption the form already carries.
                ShowChild(frmSaleDiscountScheme);
            }
            catch (Exception exp)
            {
                StringBuilder sbMsg = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Offers eight tax master layouts for the given operation and opens a TaxMaster in the
        /// matching mode. The window title is built from the label and the operation name. Errors,
        /// including an unmatched label, are logged by the catch below.
        /// </summary>
        private void ShowTaxMasterForm(TaxMaster.Operation taxOperation)
        {
            try
        {
                List<string> lstTaxTypes = new List<string>(8);
                lstTaxTypes.Add("1. Party-wise + Product-wise");
                lstTaxTypes.Add("2. Party-wise");
                lstTaxTypes.Add("3. Party Category-wise + Product-wise");
                lstTaxTypes.Add("4. Party-wise + Product Category-wise");
                lstTaxTypes.Add("5. Party Category-wise");
                lstTaxTypes.Add("6. Product-wise");
                lstTaxTypes.Add("7. Product Category-wise");
                lstTaxTypes.Add("8. Overall Setting");

                OptionSelectionDialog diagTaxType = new OptionSelectionDialog(
                    "Please select " + taxOperation.ToString() + " Tax option", lstTaxTypes);

                // Cancelling the picker returns without creating a form.
                if (diagTaxType.ShowDialog() != DialogResult.OK)
                    return;

                string strTaxType = diagTaxType.RetultOption;

                string strTitle = string.Format("{0} [{1} Tax Master]", strTaxType, taxOperation.ToString());

                Form frmTaxMaster;
                // Labels are matched by index into lstTaxTypes, so the Add order above fixes which
                // mode each index opens.
                if (strTaxType == lstTaxTypes[0])
                {
                    frmTaxMaster = new TaxMaster(TaxMaster.Mode.Party_Product, taxOperation);
                }
                else if (strTaxType == lstTaxTypes[1])
                {
                    frmTaxMaster = new TaxMaster(TaxMaster.Mode.Party, taxOperation);
                }
                else if (strTaxType == lstTaxTypes[2])
                {
                    frmTaxMaster = new TaxMaster(TaxMaster.Mode.PartyCategory_Product, taxOperation);
                }
                else if (strTaxType == lstTaxTypes[3])
                {
                    frmTaxMaster = new TaxMaster(TaxMaster.Mode.Party_ProductCategory, taxOperation);
                }
                else if (strTaxType == lstTaxTypes[4])
                {
                    frmTaxMaster = new TaxMaster(TaxMaster.Mode.PartyCategory, taxOperation);
                }
                else if (strTaxType == lstTaxTypes[5])
                {
                    frmTaxMaster = new TaxMaster(TaxMaster.Mode.Product, taxOperation);
                }
                else if (strTaxType == lstTaxTypes[6])
                {
                    frmTaxMaster = new TaxMaster(TaxMaster.Mode.ProductCategory, taxOperation);
                }
                else if (strTaxType == lstTaxTypes[7])
                {
                    frmTaxMaster = new TaxMaster(TaxMaster.Mode.Overall, taxOperation);
                }
                else
                {
                    throw new Exception("Unknown Tax Master Type");
                }

                // Purchase uses the purchase close handler; all other operations use the sale one.
                if (taxOperation == TaxMaster.Operation.Purchase)
                {
                    frmTaxMaster.FormClosed += TaxMasterPurchase_FormClosed;
                }
                else
                {
                    frmTaxMaster.FormClosed += TaxMasterSale_FormClosed;
                }

                // An open TaxMaster with this exact title is brought forward instead of a new one
                // being shown.
                ShowChild(frmTaxMaster, strTitle);
            }
            catch (Exception exp)
            {
                StringBuilder sbMsg = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Load Recently opened company list
        /// </summary>
        private void LoadCompanyMRUListFromRegistry()
        {
            try
        {
                // The menu is rebuilt from scratch on each call, so earlier items and their click
                // handlers are discarded first.
                mnuRecentCompanies.DropDownItems.Clear();

                // Up to five entries are read, from keys Comp1 to Comp5 of the recent-company
                // registry section. Reading stops at the first empty entry, so any keys after a
                // gap are ignored.
                for (int ctrMenuItems = 1; ctrMenuItems <= 5; ctrMenuItems++)
                {
                    string strCompanyPath = RegHandler.GetAppSetting(GetRecentCompanyMRURegSectionName(),
                    "Comp" + ctrMenuItems.ToString(), "").ToString();
                    if (strCompanyPath.Length == 0)
                    {
                        break;
                    }
                    // Each entry is "company name|database name", and splitting on the last '|'
                    // lets the company name itself contain '|'. For "Branch A|DB_A" the delimiter
                    // is at 8, giving name "Branch A" and database "DB_A".
                    int intLastDLMPos = strCompanyPath.LastIndexOf('|');
                    // A missing delimiter (-1), or one at position 0 meaning an empty company
                    // name, ends the list at this entry.
                    if (intLastDLMPos <= 0)
                    {
                        break;
                    }
                    string strCompanyName = strCompanyPath.Substring(0, intLastDLMPos);
                    string strDatabaseName = strCompanyPath.Substring(intLastDLMPos + 1);
                    ToolStripMenuItem mnuCompanyMRUItem = new ToolStripMenuItem(strCompanyName);
                    // The database name travels on the item's Tag for the shared click handler.
                    mnuCompanyMRUItem.Tag = strDatabaseName;
                    mnuCompanyMRUItem.Click += mnuCompanyMRU_Click;
                    mnuRecentCompanies.DropDownItems.Add(mnuCompanyMRUItem);
                }

                // The separator and the Clear All item are added only when at least one company
                // was listed. Otherwise the menu and its toolbar separator are hidden and
                // disabled.
                if (mnuRecentCompanies.DropDownItems.Count > 0)
                {
                    ToolStripSeparator tsSep = new ToolStripSeparator();
                    mnuRecentCompanies.DropDownItems.Add(tsSep);
                    ToolStripMenuItem mnuCompanyMRUClearAll = new ToolStripMenuItem("Clear All");
                    mnuCompanyMRUClearAll.Click += mnuCompanyMRUClearAll_Click;
                    mnuRecentCompanies.DropDownItems.Add(mnuCompanyMRUClearAll);

                    mnuRecentCompanies.Enabled = true;
                    mnuRecentCompanies.Visible = true;
                    tssRecentCompany.Visible = true;
                }
                else
                {
                    mnuRecentCompanies.Visible = false;
                    mnuRecentCompanies.Enabled = false;
                    tssRecentCompany.Visible = false;
                }
            }
            catch (Exception exp)
            {
                StringBuilder sbMsg = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Load the selected company into the application
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private bool LoadCompany(string sCompDatabaseName)
        {
            // Remembers the database name in effect before this load so the failure paths below
            // can restore it. A successful load leaves the new name set.
            string strDBName = DBH.OverwrittenSettingDBName;

            // Declared outside the try so the finally block can dispose it on every exit,
            // including early returns.
            DBH dbh = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetStatusBarMsg("Loading Company...");
                // An empty name returns before the shared database name is changed. A null name
                // throws here and is handled by the catch, which shows and logs the error.
                if (sCompDatabaseName.Length == 0)
                {
                    return false;
                }

                // The DBH created next takes its database from this shared setting, so the setting
                // must be assigned before construction.
                DBH.OverwrittenSettingDBName = sCompDatabaseName;
                dbh = new DBH("Company Loading Connection", true);
                // In the Basic edition the company database must carry the licensed company name
                // and ID in its Settings table before it can be opened.
                if (WELMERIO.Core.SettingProvider.LicenseSetting.Default.AppEdition == WELMERIO.Core.License.Edition.Basic)
                {
                    StringBuilder sbSQL = new StringBuilder();
                    // SQL evaluates AND before OR. A row therefore matches either as the
                    // blank-user COMPANY_NAME row holding the licensed name, or as a COMPANY_ID
                    // row holding the licensed ID. The count must come to exactly 2.
                    sbSQL.AppendLine("SELECT COUNT(*) AS CTR");
                    sbSQL.AppendLine("FROM [Settings]");
                    sbSQL.AppendLine("WHERE vUserID = N''");
                    sbSQL.AppendLine("  AND vKey = N'COMPANY_NAME'");
                    sbSQL.AppendLine("  AND vValue = @CompanyName");
                    sbSQL.AppendLine("   OR vKey = N'COMPANY_ID'");
                    sbSQL.AppendLine("  AND vValue = @CompanyID;");

                    SqlCommand cmdChkCompExist = new SqlCommand(sbSQL.ToString());
                    // Both licence values are sent as NVarChar(255) parameters rather than spliced
                    // into the SQL text.
                    cmdChkCompExist.Parameters.Add("@CompanyName", SqlDbType.NVarChar, 255).Value =
                        WELMERIO.Core.SettingProvider.LicenseSetting.Default.BasicEditionCompanyName;
                    cmdChkCompExist.Parameters.Add("@CompanyID", SqlDbType.NVarChar, 255).Value =
                        WELMERIO.Core.SettingProvider.LicenseSetting.Default.BasicEditionCompanyID;

                    object objCompExist = null;
                    try
                    {
                        dbh.ExecuteScalar(cmdChkCompExist, true, out objCompExist);
                        // Any count other than 2 is treated as an unregistered company and stops
                        // the load with a warning.
                        if (objCompExist.GetInt() != 2)
                        {
                            WELMERIO.Core.Util.Msg.ShowWarning("The selected company is not accessible or not registered with the edition of " + Program.AppShortName);
                            return false;
                        }
                    }
                    catch(Exception errExistCheck)
                    {
                        // A failure while running the check is shown to the user and also stops
                        // the load.
                        WELMERIO.Core.Util.Msg.ShowError(errExistCheck.Message);
                        return false;
                    }
                }


                // Keeps trying to connect until a connection is returned or the user picks Cancel.
                // The exception is reset before each attempt so the message describes only the
                // latest failure.
                Exception exception;
                do
                {
                    exception = null;
                    if (dbh.GetConnection(ref exception) == null)
                    {
                        StringBuilder sbmsg = new StringBuilder();
                        // The message lists the database, the error and any inner error, then asks
                        // whether to retry.
                        sbmsg.AppendLine("Connection failed for the selected company");
                        sbmsg.AppendLine("Database: ");
                        sbmsg.Append(dbh.Database);
                        sbmsg.AppendLine();
                        sbmsg.AppendLine();
                        sbmsg.AppendLine(exception.Message);
                        if (exception.InnerException != null)
                        {
                            sbmsg.AppendLine();
                            sbmsg.AppendLine(exception.InnerException.Message);
                            sbmsg.AppendLine();
                        }
                        sbmsg.AppendLine();
                        sbmsg.AppendLine("Do you want to retry or cancel current operation?");
                        // Any answer other than Retry abandons the load and restores the previous
                        // database name.
                        if (Msg.AskQuestion(sbmsg.ToString(), MessageBoxButtons.RetryCancel) != DialogResult.Retry)
                        {
                            DBH.OverwrittenSettingDBName = strDBName;
                            return false;
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (1 == 1);

                // IsDatabaseValid reports the version it read through validationDBVersion. Only a
                // positive version below the lowest supported one leads to the upgrade offer; any
                // other invalid result simply ends the load.
                int validationDBVersion = 0;
                int invalidatedDBVersion = 0;
                string message;
                // Validate database
                if (!DBUtil.IsDatabaseValid(dbh, Program.AppShortName, Program.SupportedDBVersions,
                    out message, out validationDBVersion, out invalidatedDBVersion))
                {
                    Msg.ShowWarning(message);

                    // The log records the application name, the default supported version and the
                    // version read from the database.
                    Program.LogEvent(message + "\r\n"
                        + "Application: " + Program.AppShortName + "\r\n"
                        + "Supported DB Ver: " + Program.DefaultSupportedDBVersion + "\r\n"
                        + "Current DB Ver: " + validationDBVersion,
                        REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);

                    // Check whether the database is prior to the database version supported by the application
                    if (validationDBVersion > 0 && validationDBVersion < Program.SupportedDBVersions.Min())
                    {
                        // Example: with supported versions 12 and 13, a database at 10 gets the
                        // upgrade offer, while one at 14 or 0 goes to the cancel branch below.
                        if (Msg.AskQuestion("Would you like to upgrade the database now?") == DialogResult.Yes)
                        {
                            // The upgrade runs inside LoadingDialog on the same DBH. Only an OK
                            // result continues into settings load and sign-in.
                            LoadingDialog diagLoad = new LoadingDialog(LoadingDialog.LoadingAction.DatabaseUpgrade, dbh);
                            if (diagLoad.ShowDialog() == DialogResult.OK)
                            {
                                if (!LoadDBHInitedCompany(dbh))
                                {
                                    DBH.OverwrittenSettingDBName = strDBName;
                                    return false;
                                }
                                return true;
                            }
                            else
                            {
                                DBH.OverwrittenSettingDBName = strDBName;
                                return false;
                            }
                        }
                        else
                        {
                            DBH.OverwrittenSettingDBName = strDBName;
                            return false;
                        }
                    }
                    else
                    {
                        // The database version is higher than the database version supported or the database has error(s)
                        // than just skip to cancel
                        DBH.OverwrittenSettingDBName = strDBName;
                        return false;
                    }
                }
                else
                {
                    // For a valid database, settings load and sign-in decide the result. Failure
                    // restores the previous name; success keeps the new one.
                    if (!LoadDBHInitedCompany(dbh))
                    {
                        DBH.OverwrittenSettingDBName = strDBName;
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception exp)
            {
                // Unexpected errors restore the name, are shown and logged, and end the load as
                // failed.
                DBH.OverwrittenSettingDBName = strDBName;
                Msg.ShowError(exp.Message);
                Program.LogEvent(exp.Message, REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                // Runs on every exit, including early returns, resetting cursor and status text
                // and releasing the DBH even after a successful sign-in.
                Cursor.Current = Cursors.Default;
                SetStatusBarMsg("Ready");

                if (dbh != null)
                {
                    dbh.Dispose();
                }
            }
        }

        /// <summary>
        /// Load the selected company with the database that has been initialised for current company operation
        /// </summary>
        private bool LoadDBHInitedCompany(DBH dbh)
        {
            // Load the registered application settings of company upon the database
            LoadingDialog diagLoad = new LoadingDialog(LoadingDialog.LoadingAction.AppSettingLoad, dbh);
            // Company settings are loaded from the database before sign-in, since UserSignIn reads
            // the cached company settings. A cancelled or failed load stops here.
            if (diagLoad.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // Authenticate and load the user privileges
            if (!UserSignIn())
            {
                return false;
            }

            // Change the cursot back to default
            Cursor.Current = Cursors.Default;

            // Update the usage counter of the application
            long lngUsageCounter = Convert.ToInt64(
                RegHandler.GetAppSetting("General", "UsageCounter", "0")) + 1;
            // The counter rises only after a successful sign-in. A missing value defaults to "0",
            // so the first successful load stores 1.
            RegHandler.SaveAppSetting("General", "UsageCounter", lngUsageCounter);

            return true;
        }

        /// <summary>
        /// Initialise the applicatio using splash screen for multiple module enabled
        /// </summary>
        private bool InitApplication()
        {
            // Hides the toolbar, shows the splash screen modally over this window and reports
            // whether it closed with OK. The splash is disposed explicitly because a form shown
            // with ShowDialog is not disposed when it closes.
            tsToolbar.Visible = false;

            SplashScreenForm sFormSplash = new SplashScreenForm();
            DialogResult diagResult = sFormSplash.ShowDialog(this);
            sFormSplash.Dispose();

            return diagResult == DialogResult.OK;
        }

        

        /// <summary>
        /// Do the authentication of user and load the privileges for the user
        /// </summary>
        private bool UserSignIn()
        {
            // Update the title of the application after database initialisation
            this.Text = GetMDITitleAfterCompanyInit();

            // The status bar shows a pending state until sign-in completes; on success these
            // placeholders are replaced with the user name and financial year.
            tslblMsg.Text = "Please Sign in";
            tslblInfo.Text = "Sign in Pending";
            tslblInfo.Visible = true;
            tslblCurrentFinancialYear.Text = "Financial Year";
            tslblCurrentFinancialYear.Visible = true;
            // Show the user sign in form and load user privileges if success
            SigninDialog diagSignIn = new SigninDialog();
            // Cancelling sign-in resets the window title to the plain application title, undoing
            // the company title set above, and fails the load.
            if (diagSignIn.ShowDialog(this) != DialogResult.OK)
            {
                this.Text = Program.Title;
                return false;
            }
            
            // Current financial year
            tslblCurrentFinancialYear.Text =
                WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.CurrentFinancialYear;
            tslblCurrentFinancialYear.ToolTipText = "Financial Year# " +
                WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.CurrentFinancialYear;

            // Builds the tooltip for the user label: mode, server, user, database, DB version,
            // last DB update, privilege and sign-in time, one per line.
            StringBuilder sbLogin = new StringBuilder();
            sbLogin.AppendLine("Mode# " +
                (WELMERIO.Core.SettingProvider.LicenseSetting.Default.MultiUser ?
                    "Multi User Version" :
                    "Single User Version"));
            sbLogin.Append("Server# ");
            sbLogin.AppendLine(Program.DBHost);
            sbLogin.Append("User ID# ");
            sbLogin.AppendLine(Program.CurrentUser.UserID);
            sbLogin.Append("Database# ");
            sbLogin.AppendLine(DBH.OverwrittenSettingDBName);
            sbLogin.Append("DB Version# ");
            sbLogin.AppendLine(WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.DBVersion);
            sbLogin.Append("DB Update# ");
            sbLogin.AppendLine(WELMERIO.Core.SettingProvider.RawCompanySetting.Setting.GetSetting("DB_UPDATE"));            
            sbLogin.Append("Privilege# ");
            sbLogin.AppendLine(Program.CurrentUser.IsAdminUser ? "Administrator" : "Standard");           
            sbLogin.Append("Logged in at# ");
            sbLogin.Append(DateTime.Now.ToString());

            tslblInfo.ToolTipText = sbLogin.ToString();
            tslblInfo.Text = Program.CurrentUser.UserName;

            tslblMsg.Text = "Ready";

            

            // Add-on tools and menu privileges follow the signed-in user's admin flag. These run
            // before the configuration check below, so menus are set even when the company turns
            // out to be unconfigured.
            SetAddOnToolsMenu(Program.CurrentUser.IsAdminUser);

            // Set privileges of the menu based on user privileges
            SetMenuPrivilege();


            // Set the show/hide of command panel tools
            InitCommandPanelTools();

            // Initialise the settings
            WELMERIO.Core.SettingProvider.PreferenceSetting.Default.InitSettings();

            // Load the preferences
            LoadUserPreference();

            // Background image and color
            SetBackgroundImageNColor();

            // First time user will be shown the configuration dialog
            if (tslblCurrentFinancialYear.Text.Length == 0)
            {
                // An empty financial year means the company is not configured. An administrator is
                // warned, the warning is logged, and the configuration dialog must end with OK.
                // Any other user gets a notice and sign-in fails.
                if (Program.CurrentUser.IsAdminUser)
                {
                    Program.LogEvent("The software is not configured yet, please configure it\r\n\r\n"
                        + "PLEASE MAKE SURE THAT YOUR SYSTEM DATE AND THE DATABASE SERVER DATE (IF DIFFERENT COMPUTER)\r\n"
                        + "IS CORRECT BEFORE PROCEEDING",
                        REventType.iTWarning, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                    Msg.ShowWarning("The software is not configured yet, please configure it\r\n\r\n"
                        + "PLEASE MAKE SURE THAT YOUR SYSTEM DATE AND THE DATABASE SERVER DATE (IF DIFFERENT COMPUTER)\r\n"
                        + "IS CORRECT BEFORE PROCEEDING");

                    ConfigurationDialog diagConfig = new ConfigurationDialog();
                    if (diagConfig.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                    // After configuration the title and financial year label are refreshed from
                    // the newly saved settings.
                    this.Text = GetMDITitleAfterCompanyInit();
                    tslblCurrentFinancialYear.Text = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.CurrentFinancialYear;
                }
                else
                {
                    Msg.ShowInfo("The software is not configured yet, please ask the administrator to configure it");
                    return false;
                }
            }
            else if (DateUtil.GetFinancialYear(DateTime.Today,
                WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsJanuaryDecemberFinancialYear) !=
                tslblCurrentFinancialYear.Text)
            {
                // Reached when the financial year computed for today, using the January–December
                // flag, differs from the configured one. This only warns; sign-in still succeeds.
                Msg.ShowWarning("Your system date is not in the current financial year"
                    + "\r\n\r\nYou may need to perform year ending process"
                    + "\r\n\r\nAll transaction documents are bounded to current financial year");
            }

            // Initialise Breaking News Form
            if (Convert.ToBoolean(WELMERIO.Core.SettingProvider.UserSetting.Setting
                .GetSetting("SHOW_WHATS_GOING_ON", "True")))
            {
                // The news dialog shows while SHOW_WHATS_GOING_ON is true, which is the default
                // when it is unset. Answering No stores False so the dialog is skipped on later
                // sign-ins; any other result leaves the setting unchanged.
                AdvertiseDialog diagBreakingNews = new AdvertiseDialog(true);
                if (diagBreakingNews.ShowDialog() == DialogResult.No)
                {
                    WELMERIO.Core.SettingProvider.UserSetting.Setting
                        .SetSetting("SHOW_WHATS_GOING_ON", "False");
                }
                
            }
            return true;
        }

        /// <summary>
        /// Set status bar message
        /// </summary>
        public void SetStatusBarMsg(string msg)
        {
            // Does nothing while the status strip is hidden. Otherwise it refreshes the whole form
            // so the text paints at once, even while the UI thread is busy with a long load.
            if (statusStrip.Visible)
            {
                tslblMsg.Text = msg;
                this.Refresh(); 
            }
        }

        /// <summary>
        /// Set progress bar status bar message
        /// </summary>
        public void SetProgressMsg(string msg, bool bolShowProgress = false)
        {
            // One flag, hidden by default, shows or hides both the progress bar and its label;
            // only the status strip is repainted.
            if (statusStrip.Visible)
            {
                tsProgress.Visible = bolShowProgress;
                tslblProgress.Visible = bolShowProgress;
                tslblMsg.Text = msg;
                statusStrip.Refresh(); 
            }
        }

        /// <summary>
        /// Show modeless form
        /// </summary>
        private void ShowChild(Form frmChild)
        {
            try
            {
                // Looks for an open MDI child with the same type and the same caption as frmChild.
                // The match relies on the caption the new form already carries before it is shown.
                SetStatusBarMsg(string.Format("Loading {0}...", frmChild.Text));
                bool isFormAlreadyOpened = false;
                for (int ctr = 0; ctr < MdiChildren.Length; ctr++)
                {
                    Form childForm = MdiChildren[ctr];
                    if (childForm.GetType() == frmChild.GetType() && childForm.Text == frmChild.Text)
                    {
                        // A duplicate gets a second window only under a multi-user licence or with
                        // SingleUserMultiDocument on, and only if the user answers other than No,
                        // the default button. Breaking out with the flag still false shows the new
                        // form below.
                        if (WELMERIO.Core.SettingProvider.LicenseSetting.Default.MultiUser
                            || WELMERIO.Properties.Settings.Default.SingleUserMultiDocument)
                        {
                            if (Msg.AskQuestion("Would you like to open another instance of the window, "
                                + "\r\n" + frmChild.Text + "?",
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.No)
                            {
                                break;
                            }
                        }

                        // Otherwise the existing window is restored if minimized and brought
                        // forward, and the new, never-shown form is disposed below.
                        if (childForm.WindowState == FormWindowState.Minimized)
                        {
                            childForm.WindowState = FormWindowState.Normal;
                        }
                        childForm.Activate();
                        isFormAlreadyOpened = true;
                        break;
                    }
                }
                if (!isFormAlreadyOpened)
                {
                    // The new form becomes a child of this window only when no matching window is
                    // reused.
                    frmChild.MdiParent = this;
                    frmChild.Show();
                }
                else
                {
                    frmChild.Dispose();
                }
            }
            catch (Exception exp)
            {
                // Errors are logged as warnings only; the finally block still sets the status back
                // to Ready.
                Program.LogEvent(exp.Message, REventType.iTWarning, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                SetStatusBarMsg("Ready");
            }
        }

        /// <summary>
        /// Show modeless form
        /// </summary>
        private void ShowChild(Form frmChild, string sTitle)
        {
            try
            {
                // Same reuse logic as the other overload, but it matches on the supplied title
                // rather than the form's own caption, because the title is only applied when the
                // form is shown.
                SetStatusBarMsg(string.Format("Loading {0}...", sTitle));
                bool isFormAlreadyOpened = false;
                for (int ctr = 0; ctr < MdiChildren.Length; ctr++)
                {
                    Form childForm = MdiChildren[ctr];
                    if (childForm.GetType() == frmChild.GetType() && childForm.Text == sTitle)
                    {
                        if (WELMERIO.Core.SettingProvider.LicenseSetting.Default.MultiUser
                            || WELMERIO.Properties.Settings.Default.SingleUserMultiDocument)
                        {
                            // The prompt shows frmChild.Text, the caption the form had before
                            // sTitle is applied. Any answer other than No opens a new instance.
                            if (Msg.AskQuestion("Would you like to open another instance of the window, "
                                + frmChild.Text + "?") != DialogResult.No)
                            {
                                break;
                            }
                        }

                        if (childForm.WindowState == FormWindowState.Minimized)
                        {
                            childForm.WindowState = FormWindowState.Normal;
                        }
                        childForm.Activate();
                        isFormAlreadyOpened = true;
                        break;
                    }
                }
                if (!isFormAlreadyOpened)
                {
                    frmChild.MdiParent = this;
                    // The title is applied just before Show, so the open window's caption equals
                    // sTitle for later duplicate checks.
                    frmChild.Text = sTitle;
                    frmChild.Show();
                }
                else
                {
                    frmChild.Dispose();
                }
            }
            catch (Exception exp)
            {
                // Failures are logged as warnings and the status is reset to Ready in the finally
                // block.
                Program.LogEvent(exp.Message, REventType.iTWarning, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                SetStatusBarMsg("Ready");
            }
        }
    }
}
