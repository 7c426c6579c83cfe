/*
 * Produces printed, previewed or exported business documents in three ways: plug-in assemblies
 * that write a processed bill, KOT/BOT or barcode file, which then goes to a configured batch
 * file, Notepad or a raw printer; a text barcode template filled from purchase rows; and Crystal
 * Reports whose parameters are filled from company settings. The Crystal methods build a
 * lowercase-keyed parameter dictionary, match it against the report's own parameters, apply the
 * database login and hand the report to PrintOrDisplayCrystalReport. AppPath caches the
 * application directory used to resolve relative template paths. Most public entry points show
 * errors through Msg.ShowError rather than throwing, though ExportPDFSaleBill and
 * PrintOrDisplayCrystalReport let exceptions reach their callers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.Drawing.Printing;

using System.Diagnostics;
using System.Threading;
using System.Text.RegularExpressions;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Template.DraftBill;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Template.Dynamic;

namespace WELMERIO.Core.Util.PrintSupport
{
    #region DataPrinting
    /// <summary>
    /// Class having static methods to print various business document
    /// using draft print
    /// </summary>
    public static class DataPrinting
    {
        #region AppPath
        /// <summary>
        /// Cached application directory. It stays empty until AppPath resolves a non-empty path, so
        /// a failed lookup is tried again on the next call instead of being cached as empty.
        /// </summary>
        private static string _sAssemblyPath = "";

        /// <summary>
        /// Returns the directory of the entry assembly, or the calling assembly's directory if that
        /// fails, and caches the first non-empty result. The value is the base for relative
        /// template paths and is also passed to OSUtil.ExecuteFile. The result is an empty string
        /// if both lookups fail.
        /// </summary>
        private static string AppPath()
        {
            // After the first successful lookup the cached value is returned without any
            // reflection call.
            if (!string.IsNullOrEmpty(_sAssemblyPath))
                return _sAssemblyPath;

            // GetEntryAssembly can return null when there is no managed entry point. The resulting
            // exception is swallowed so that the fallback below still runs.
            try
            {
                _sAssemblyPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                _sAssemblyPath = System.IO.Path.GetDirectoryName(_sAssemblyPath);
            }
            catch
            {}
            
            // Fall through to the calling assembly only when the entry assembly gave no directory.
            if (!string.IsNullOrEmpty(_sAssemblyPath))
                return _sAssemblyPath;

            try
            {
                _sAssemblyPath = System.Reflection.Assembly.GetCallingAssembly().Location;
                _sAssemblyPath = System.IO.Path.GetDirectoryName(_sAssemblyPath);
            }
            catch
            {}
            
            // This may still be empty here. Callers that prefix it with a backslash then get a
            // path such as "\template.txt", which is relative to the root of the current drive.
            return _sAssemblyPath;
        }
        #endregion

        /// <summary>
        /// Print bill using draft mode
        /// </summary>
        /// <param name="iBillID">Document id for the bill to be printed</param>
        /// <param name="iNoOfCopy">No of copy of bill to print</param>
        /// <param name="sDLLBillFormatPath">Full path of the .Net custom dll having bill template for printing</param>
        public static void PrintBill(long iBillID, DBH dbh, int iNoOfCopy, string sDLLBillFormatPath)
        {
            // Loads the bill plug-in and asks it for a processed bill file covering iNoOfCopy
            // copies. Depending on the DraftModeBillPrint company setting, the file is then either
            // handed to the draft-print batch file or printed on a background thread. Any failure,
            // including a plug-in that cannot be loaded, is shown with Msg.ShowError and not
            // thrown, so the caller cannot tell success from failure.
            try
            {
                //load the dll bill format assembly
                AvailableBill aiBillFormat = AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(
                                            sDLLBillFormatPath, "Loader.LoadPlugin") as AvailableBill;

                // The 'as' cast yields null when the object created from the plug-in is not an
                // AvailableBill. An incompatible plug-in therefore surfaces here as an explicit
                // error message, not as a NullReferenceException on the next line.
                if (aiBillFormat == null)
                    throw new Exception("Unable to load bill format assembly");

                // The plug-in builds the generation object from a fresh BillSettingProvider, the
                // caller's database handler and the bill id. The caller keeps ownership of dbh;
                // this method never closes it.
                BillGenarationProcess cBillMaster = aiBillFormat.GetCustomBillObj(new BillSettingProvider(), dbh, iBillID);

                //no copy will be processed in get processed file
                string sPrintingTemplateFile = cBillMaster.GetProcessedBillFilePath(iNoOfCopy);

                // In draft mode the processed text file goes to an external batch file in a hidden
                // window. Otherwise it is printed through WindowModePrint.
                if (CachedCompanySetting.Default.DraftModeBillPrint)
                {
                    //call batch file to print draft mode
                    sPrintingTemplateFile = "\"" + sPrintingTemplateFile + "\"";
                    // The path was wrapped in double quotes just above, so a path containing
                    // spaces reaches the batch file as a single argument.
                    OSUtil.ExecuteFile(CachedCompanySetting.Default.DraftPrintBatchFile, sPrintingTemplateFile,
                                       true, AppPath(), true, ProcessWindowStyle.Hidden);
                }
                else
                {
                    //in window mode
                    WindowModePrint wPrint = new WindowModePrint();
                    // FileToPrint must be set before the thread starts, because
                    // PrintFileWindowMode reads it on the new thread.
                    wPrint.FileToPrint = sPrintingTemplateFile;
                    // Printing runs on its own thread so this method returns at once. Errors
                    // raised inside PrintFileWindowMode happen on that thread and are not caught
                    // by the catch block of this method.
                    var windowModePrinter = new Thread(wPrint.PrintFileWindowMode);
                    // The thread name carries the bill id, which identifies the print job in a
                    // debugger's thread list.
                    windowModePrinter.Name = "Print Bill Window Mode Doc ID " + iBillID.ToString();
                    windowModePrinter.Start();
                }
            }
            catch (Exception ex)
            {
                // The error text is the exception message plus, on a following line, the inner
                // exception message when there is one. The same pattern recurs in the other
                // handlers of this class.
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
            }
        }

        /// <summary>
        /// Open the processed bill file using Notepad
        /// </summary>
        /// <param name="iBillID">Document id for the bill whose processed file is to be displayed</param>
        /// <param name="iNoOfCopy">No of copy of bill to print</param>
        /// <param name="sDLLBillFormatPath">Full path of the .Net custom dll having bill template for printing</param>
        public static void ExecuteBillFile(long iBillID, DBH dbh, int iNoOfCopy, string sDLLBillFormatPath)
        {
            // Uses the same plug-in loading and processed-file generation as PrintBill. The
            // resulting file is opened in Notepad in a normal window, so its content can be
            // inspected instead of printed.
            try
            {
                //load the dll bill format assembly
                AvailableBill aiBillFormat = AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(
                                            sDLLBillFormatPath, "Loader.LoadPlugin") as AvailableBill;

                // A null result means the created object is not an AvailableBill. The message
                // makes that failure visible through the catch below.
                if (aiBillFormat == null)
                    throw new Exception("Unable to load bill format assembly");

                BillGenarationProcess cBillMaster = aiBillFormat.GetCustomBillObj(new BillSettingProvider(), dbh, iBillID);

                //no copy will be processed in get processed file
                string sPrintingTemplateFile = cBillMaster.GetProcessedBillFilePath(iNoOfCopy);

                // Notepad is launched with the processed file as its argument and a visible
                // window.
                OSUtil.ExecuteFile("Notepad.exe", sPrintingTemplateFile,
                                        true, AppPath(), true, ProcessWindowStyle.Normal);
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
            }
        }

        /// <summary>
        /// Print saved KOT/BOT(kitchen/Bar Order Ticket) using draft mode
        /// </summary>
        /// <param name="iKOTID">Document id for the bill to be printed</param>
        /// <param name="iNoOfCopy">No of copy of KOT to print</param>
        /// <param name="sDLLKOTBOTFormatPath">Full path of the .Net custom dll having template for printing</param>
        /// <param name="sGROSSDBConStr">SQL Database Connection String</param>
        public static void PrintKOTBOT(RestobarMode restbarMode, long iKOTID, string sGROSSDBConStr, int iNoOfCopy, 
                                        string sDLLKOTBOTFormatPath)
        {
            // Declared outside the try so that the finally block can close a handler that was
            // opened even if a later step throws.
            DBH vdbh = null;

            try
            {
                // Unlike PrintBill, this path opens its own database handler from the connection
                // string. The handler is owned by this method until the finally block closes it.
                vdbh = new DBH("KOT BOT Print", sGROSSDBConStr, true);
                
                //load the dll bill format assembly
                AvailableBill aiBillFormat = AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(
                                            sDLLKOTBOTFormatPath, "Loader.LoadPlugin") as AvailableBill;

                if (aiBillFormat == null)
                    throw new Exception("Unable to load KOT/BOT format assembly");

                // The KOT/BOT plug-in uses the same AvailableBill contract as bills, so the KOT id
                // is passed where a bill id would go.
                BillGenarationProcess cKOTMaster = aiBillFormat.GetCustomBillObj(new BillSettingProvider(), vdbh, iKOTID);

                //no copy will be processed in get processed file
                string sPrintingTemplateFile = cKOTMaster.GetProcessedBillFilePath(iNoOfCopy);
                // Quoted once here because both branches below pass the path to a command file.
                sPrintingTemplateFile = "\"" + sPrintingTemplateFile + "\"";

                // Only RestobarMode.Restaurant uses the KOT command file. Any other mode,
                // including Bar, goes to the BOT command file.
                if (restbarMode == RestobarMode.Restaurant)
                {
                    OSUtil.ExecuteFile(RestobarSetting.Default.KOTDraftPrintCmdFile, sPrintingTemplateFile,
                                        true, AppPath(), true, ProcessWindowStyle.Hidden);
                }
                else //BOT
                {
                    OSUtil.ExecuteFile(RestobarSetting.Default.BOTDraftPrintCmdFile, sPrintingTemplateFile,
                                        true, AppPath(), true, ProcessWindowStyle.Hidden);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
            }
            finally
            {
                // Closing in finally releases the handler after success and after every caught
                // failure.
                if (vdbh != null)
                    vdbh.CloseConnection();
            }
        }

        /// <summary>
        /// Open the processed file of saved KOT/BOT(kitchen/Bar Order Ticket) using Notepad
        /// </summary>
        /// <param name="iKOTID">Document id for the bill whose processed file to be displayed</param>
        /// <param name="iNoOfCopy">No of copy of KOT to print</param>
        /// <param name="sDLLKOTBOTFormatPath">Full path of the .Net custom dll having template for printing</param>
        /// <param name="sGROSSDBConStr">SQL Database Connection String</param>
        public static void ExecuteKOTBOTFile(RestobarMode restbarMode, long iKOTID, string sGROSSDBConStr, 
                                        int iNoOfCopy, string sDLLKOTBOTFormatPath)
        {
            DBH vdbh = null;

            try
            {
                // Opens a private handler as PrintKOTBOT does, and the same close-in-finally rule
                // applies.
                vdbh = new DBH("KOT BOT Print", sGROSSDBConStr, true);

                //load the dll bill format assembly
                AvailableBill aiBillFormat = AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(
                                            sDLLKOTBOTFormatPath, "Loader.LoadPlugin") as AvailableBill;

                if (aiBillFormat == null)
                    throw new Exception("Unable to load KOT/BOT format assembly");

                BillGenarationProcess cKOTMaster = aiBillFormat.GetCustomBillObj(new BillSettingProvider(), vdbh, iKOTID);

                //no copy will be processed in get processed file
                string sPrintingTemplateFile = cKOTMaster.GetProcessedBillFilePath(iNoOfCopy);

                // Opens the processed KOT/BOT file in Notepad for inspection instead of sending it
                // to a print command file.
                OSUtil.ExecuteFile("Notepad.exe", sPrintingTemplateFile,
                                    true, AppPath(), true, ProcessWindowStyle.Normal);
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
            }
            finally
            {
                if (vdbh != null)
                    vdbh.CloseConnection();
            }
        }

        /// <summary>
        /// Print barcode file from database record using draft mode (using windows scripting)
        /// </summary>
        /// <param name="iActualDocNo">Document No to print barcode for</param>
        /// <param name="dbh">Database Handler</param>
        public static void PrintPurchaseDocItemBarcodeDraftMode(long iActualDocNo, DBH dbh, BarcodeLabelColumn blblCol)
        {
            //call batch file to print draft mode

            string sPrinitngBarcodeFile = GetPurchaseDocItemBarcodeFile(iActualDocNo, dbh, blblCol);

            // GetPurchaseDocItemBarcodeFile returns an empty string when there are no rows or when
            // it has already shown an error. In that case nothing is sent to the batch file.
            if (!String.IsNullOrEmpty(sPrinitngBarcodeFile) && sPrinitngBarcodeFile.Length > 0)
            {
                sPrinitngBarcodeFile = "\"" + sPrinitngBarcodeFile + "\"";
                // The quoted temp file goes to the barcode batch file named in company settings,
                // run in a hidden window with the application directory passed along.
                OSUtil.ExecuteFile(CachedCompanySetting.Default.BarcodePrintBatchFile, sPrinitngBarcodeFile,
                                   true, AppPath(), true, ProcessWindowStyle.Hidden);
            }
        }

        /// <summary>
        /// Use the custom format to open the barcode file for purchase bill using Notepad
        /// </summary>
        /// <param name="iBillID">Document number for the purchase bill</param>
        /// <param name="sConnectionString">Database connection string</param>
        /// <param name="sAssemblyFile">Custom format dll/exe file path</param>
        public static void ExecutePurchaseBarcodeCustomAssembly(long iBillID, string sConnectionString,
                                                            string sAssemblyFile)
        {
            // Loads a custom barcode plug-in by creating its entry type by name. The plug-in
            // produces the barcode file for the purchase bill from the connection string, and the
            // file is opened in Notepad. The two methods that follow share this loading step and
            // differ only in where the generated file is sent.
            try
            {
                //load the dll bill format assembly
                CustomWELMERIODraftBarcodeAssembly aiBarcode = AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(
                                            sAssemblyFile,
                                            "WELMERIO.Template.Barcode.BarcodeGenerator") as CustomWELMERIODraftBarcodeAssembly;

                // Null here means the created object does not implement
                // CustomWELMERIODraftBarcodeAssembly, for example when the assembly holds a
                // different type under that name.
                if (aiBarcode == null)
                    throw new Exception("Unable to load custom barcode assembly");

                // The plug-in does its own database access with the connection string it is given.
                // A null or empty path means it produced nothing, and the open step is skipped.
                string sBarcodeFile = aiBarcode.GetCustomBarcodeGenerator()
                    .GetPurchaseBillBarcodeFile(sConnectionString, iBillID);

                if (!String.IsNullOrEmpty(sBarcodeFile) && sBarcodeFile.Length > 0)
                {
                    sBarcodeFile = "\"" + sBarcodeFile + "\"";
                    OSUtil.ExecuteFile("Notepad", sBarcodeFile, true, AppPath(), true,
                                            ProcessWindowStyle.Normal);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
            }
        }

        /// <summary>
        /// Use the custom format to print barcode for purchase bill
        /// </summary>
        /// <param name="iBillID">Document number for the purchase bill</param>
        /// <param name="sConnectionString">Database connection string</param>
        /// <param name="sAssemblyFile">Custom format dll/exe file path</param>
        public static void PrintPurchaseBarcodeCustomAssembly(long iBillID, string sConnectionString,
                                                            string sAssemblyFile)
        {
            // Same plug-in steps as ExecutePurchaseBarcodeCustomAssembly, but the quoted file goes
            // to the configured barcode batch file in a hidden window.
            try
            {
                //load the dll bill format assembly
                CustomWELMERIODraftBarcodeAssembly aiBarcode = AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(
                                            sAssemblyFile,
                                            "WELMERIO.Template.Barcode.BarcodeGenerator") as CustomWELMERIODraftBarcodeAssembly;

                if (aiBarcode == null)
                    throw new Exception("Unable to load custom barcode assembly");

                string sBarcodeFile = aiBarcode.GetCustomBarcodeGenerator()
                    .GetPurchaseBillBarcodeFile(sConnectionString, iBillID);

                if (!String.IsNullOrEmpty(sBarcodeFile) && sBarcodeFile.Length > 0)
                {
                    sBarcodeFile = "\"" + sBarcodeFile + "\"";
                    OSUtil.ExecuteFile(CachedCompanySetting.Default.BarcodePrintBatchFile, sBarcodeFile,
                                        true, AppPath(), true, ProcessWindowStyle.Hidden);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
            }            
        }

        /// <summary>
        /// Use the custom format to print barcode for purchase bill using native print 
        /// </summary>
        /// <param name="iBillID">Document number for the purchase bill</param>
        /// <param name="sConnectionString">Database connection string</param>
        /// <param name="sAssemblyFile">Custom format dll/exe file path</param>
        /// <param name="sPrinterName">Printer Name to print custom barcode</param>
        public static void PrintPurchaseBarcodeCustomAssemblyNativeMode(long iBillID, string sConnectionString,
                                                            string sAssemblyFile, string sPrinterName)
        {
            // Same plug-in steps again, but the generated file and printer name are passed to
            // RawPrinterHelper.SendFileToPrinter. No quoting is added because no command line is
            // built.
            try
            {
                //load the dll bill format assembly
                CustomWELMERIODraftBarcodeAssembly aiBarcode = AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(
                                            sAssemblyFile,
                                            "WELMERIO.Template.Barcode.BarcodeGenerator") as CustomWELMERIODraftBarcodeAssembly;

                if (aiBarcode == null)
                    throw new Exception("Unable to load custom barcode assembly");

                String sBarcodeFile = aiBarcode.GetCustomBarcodeGenerator()
                    .GetPurchaseBillBarcodeFile(sConnectionString, iBillID);

                if (!String.IsNullOrEmpty(sBarcodeFile) && sBarcodeFile.Length > 0)
                {
                    // sPrinterName comes straight from the caller. No default printer is looked up
                    // here.
                    RawPrinterHelper.SendFileToPrinter(sPrinterName, sBarcodeFile);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
            }
        }

        /// <summary>
        /// Open the barcode file from database record using draft mode (using Notepad)
        /// </summary>
        /// <param name="iActualDocNo">Document No to print barcode for</param>
        /// <param name="dbh">Database Handler</param>
        public static void ExecutePurchaseDocItemBarcode(long iActualDocNo, DBH dbh, BarcodeLabelColumn blblCol)
        {
            //call execute barcode file
            string sPrinitngBarcodeFile = GetPurchaseDocItemBarcodeFile(iActualDocNo, dbh, blblCol);

            // Builds the same temp file as the draft print path and opens it in Notepad instead,
            // so the filled template can be checked before printing.
            if (!String.IsNullOrEmpty(sPrinitngBarcodeFile) && sPrinitngBarcodeFile.Length > 0)
            {
                sPrinitngBarcodeFile = "\"" + sPrinitngBarcodeFile + "\"";
                OSUtil.ExecuteFile("Notepad", sPrinitngBarcodeFile, true, AppPath(), true,
                                   ProcessWindowStyle.Normal);
            }
        }

        /// <summary>
        /// Get the print buffer for purchasedoc item barcode printing
        /// </summary>
        /// <param name="iActualDocNo">Purchase document number to search for barcode items</param>
        /// <param name="dbh">WELMERIO Database handler</param>
        /// <param name="blblCol">Number of columns</param>
        /// <returns>Print buffer for the purchase document items having barcode with item qty greater than zero</returns>
        public static String GetPurchaseDocItemBarcodePrintBuffer(long iActualDocNo, DBH dbh, BarcodeLabelColumn blblCol)
        {
            // Builds a query whose first two columns are the barcode and the label quantity,
            // followed by the six configured data fields. It runs the query for one purchase
            // document, fills the barcode template once per row and joins the results line by
            // line. Column order matters: the loop at the end reads the data fields by ordinal 2
            // to 7. Query errors are not caught here.
            StringBuilder sbSQL = new StringBuilder("SELECT Items.vBarcode\r\n");
            sbSQL.AppendLine(", PurchaseItems.iBarcodeQty");

            // Scratch strings reused below for several purposes: parameter names, aliases, setting
            // values, the template path and row values.
            string sParam, sData, sAlias;
            sData = sAlias = "";

            // The six configurable barcode data fields, trimmed. The same array is reused later to
            // hold each row's six values before they are passed to the replacer.
            String[] sBarCodeField = new String[6] {
                CachedCompanySetting.Default.PrductBarCodeDataField1.Trim(),
                CachedCompanySetting.Default.PrductBarCodeDataField2.Trim(),
                CachedCompanySetting.Default.PrductBarCodeDataField3.Trim(),
                CachedCompanySetting.Default.PrductBarCodeDataField4.Trim(),
                CachedCompanySetting.Default.PrductBarCodeDataField5.Trim(),
                CachedCompanySetting.Default.PrductBarCodeDataField6.Trim()
            };

            // The command is created before the SQL text is complete, because parameters for
            // static values are added while the column list is being built.
            SqlCommand vSQLCmd = new SqlCommand();

            // Each field adds exactly one column, aliased DataField0 to DataField5, so the result
            // always has eight columns whatever the configuration. Example: field 1 set to "@X"
            // adds ", @FieldValue0 AS DataField0" bound to company setting X; field 3 set to
            // vUnitName adds ", Units.vUnitName AS DataField2"; an empty field 6 adds ", N'' AS
            // DataField5".
            for (int iIndex = 0; iIndex < 6; iIndex++)
            {
                //add static value for field data using database parameters
                if (sBarCodeField[iIndex].StartsWith("@")) // Static value for barcode template
                {
                    //add parameter
                    sParam = "@FieldValue" + iIndex.ToString();
                    sAlias = " AS DataField" + iIndex.ToString();
                    sbSQL.Append(", ");
                    sbSQL.Append(sParam);
                    sbSQL.AppendLine(sAlias);

                    //String value of parameter
                    sData = RawCompanySetting.Setting.GetSetting(sBarCodeField[iIndex].Substring(1), "");
                    // The static value is bound as an NVarChar parameter instead of being written
                    // into the SQL text. A missing setting gives an empty string, so the column
                    // prints blank.
                    vSQLCmd.Parameters.Add(sParam, SqlDbType.NVarChar).Value = sData;
                }
                else if (sBarCodeField[iIndex].Length > 0)
                {
                    //constant string value for all the items for this device
                    //unit name from Units tables
                    if (sBarCodeField[iIndex] == "vUnitName")
                        sParam = ", Units.";
                    else if (sBarCodeField[iIndex] == "vPGroupName")
                        sParam = ", PGroup.";
                    else if (sBarCodeField[iIndex] == "vSGroupName")
                        sParam = ", SGroup.";
                    else //item names from items table
                        sParam = ", Items.";

                    // sParam now holds the table prefix chosen above. vUnitName, vPGroupName and
                    // vSGroupName come from the joined Units, PGroup and SGroup tables. Any other
                    // non-empty name is treated as an Items column, so a name that matches no
                    // column makes the query fail.
                    sAlias = " AS DataField" + iIndex.ToString();

                    sbSQL.Append(sParam);
                    sbSQL.Append(sBarCodeField[iIndex]);
                    sbSQL.AppendLine(sAlias);
                }
                else
                {
                    //if no value for this field then print as blank
                    sAlias = " AS DataField" + iIndex.ToString();
                    // An empty field still yields a column, which keeps the ordinals read later
                    // aligned with the field positions.
                    sbSQL.Append(", N''");
                    sbSQL.AppendLine(sAlias);
                }
            }

            sData = sbSQL.ToString();

            // Units is an inner join, so an item with no matching unit produces no label. The
            // group tables are outer joins, so a missing group yields DBNull, which prints as an
            // empty string.
            sbSQL.AppendLine("FROM Items");
            sbSQL.AppendLine("INNER JOIN Units ON Items.iPUnitCode = Units.iUnitCode");
            sbSQL.AppendLine("INNER JOIN PurchaseItems ON Items.iItemCode = PurchaseItems.iItemCode");
            sbSQL.AppendLine("LEFT OUTER JOIN SGroup ON Items.iSGroupCode = SGroup.iSGroupCode");
            sbSQL.AppendLine("LEFT OUTER JOIN PGroup ON Items.iPGroupCode = PGroup.iPGroupCode");
            // The long document number is written directly into the text. Only lines with a
            // barcode quantity above zero are kept, in purchase line order.
            sbSQL.AppendFormat("WHERE (PurchaseItems.iDocNo = {0})", iActualDocNo);
            sbSQL.AppendLine(" AND (PurchaseItems.iBarcodeQty > 0)");
            sbSQL.AppendLine("ORDER BY PurchaseItems.iSL");

            vSQLCmd.CommandText = sbSQL.ToString();

            DataTable dtPurItems = dbh.GetInitedDataTableObject(vSQLCmd, true);

            // With no table or no rows, a warning is shown and an empty buffer is returned, which
            // every caller in this class treats as nothing to print.
            if (dtPurItems == null || dtPurItems.Rows.Count == 0)
            {
                Msg.ShowWarning("No data found for the operation");
                return "";
            }
                
            StreamReader srDataSource = null;
            string sTemplateBuffer = "";

            try
            {
                // The template path comes from company settings. If no file exists at that path as
                // given, it is taken as relative to the application directory.
                sData = CachedCompanySetting.Default.ProductBarcodeTemplateFile;

                if (!new FileInfo(sData).Exists)
                    sData = AppPath() + @"\" + sData;

                // The true argument lets StreamReader choose the encoding from a byte order mark
                // when the template has one.
                srDataSource = new StreamReader(sData,true);

                sTemplateBuffer = srDataSource.ReadToEnd();
            }
            catch
            { //nothing to do: printing will not have anything
            }
            finally
            {
                // The reader is closed whether or not reading succeeded. On failure
                // sTemplateBuffer stays empty.
                if (srDataSource != null)
                {
                    srDataSource.Close();
                    srDataSource = null;
                }
            }

            //now read the data one by one and replace with barcode value
            int iRowCount = dtPurItems.Rows.Count;
            // Each row's filled template is appended followed by a line break. With an empty
            // template the result is one line break per row, which is still non-empty, so a file
            // is still written.
            StringBuilder sbPrintFinal = new StringBuilder();

            for (int iRow = 0; iRow < iRowCount; iRow++)
            {
                sData = dtPurItems.Rows[iRow]["vBarcode"].ToString();

                // iBarcodeQty becomes the copy value for the template. Rows were already filtered
                // to quantities above zero.
                int iCopy = Convert.ToInt32(dtPurItems.Rows[iRow]["iBarcodeQty"]);

                //6 filler data is possible
                for (int iIndex = 0; iIndex < 6; iIndex++)
                    sBarCodeField[iIndex] = dtPurItems.Rows[iRow][iIndex + 2].ToString();

                // Strings are immutable, so the replacer cannot alter sTemplateBuffer. Every row
                // starts from the unfilled template.
                sAlias = sTemplateBuffer; //get a copy of the template

                // At this point sData holds the row's barcode and sBarCodeField holds its six data
                // values.
                sParam = GetSingleProductBarcodeParamReplacedWithValue(sAlias,
                                    sBarCodeField, sData, iCopy, blblCol);

                sbPrintFinal.AppendLine(sParam);
            }

            return sbPrintFinal.ToString();
        }

        #region GetSingleProductBarcodeParamReplacedWithValue
        private static string GetSingleProductBarcodeParamReplacedWithValue(string sTemplateDataBuffer,
                                string[] saBarcodeParamData, string sBarCode, int iCopy,
                                BarcodeLabelColumn blblCol)
        {
            if (blblCol == BarcodeLabelColumn.Col1)
            {
                //barcode parameter
                sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, "{@BARCODE}", sBarCode);
                // For one column the copy count is used as is: iCopy 4 gives {@COPY} = 4.
                sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, "{@COPY}", iCopy.ToString());

                //other static data from the table
                string sParam;
                // The loop runs over the whole array, so each element n fills {@DATAn+1}.
                // GetPurchaseDocItemBarcodePrintBuffer always passes six values; public callers
                // may pass other lengths.
                for (int iDataID = 0; iDataID < saBarcodeParamData.Length; iDataID++)
                {
                    sParam = "{@DATA" + (iDataID + 1) + "}";
                    sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, sParam, saBarcodeParamData[iDataID]);
                }
            }
            else if (blblCol == BarcodeLabelColumn.Col2)
            {
                //barcode parameter
                sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, "{@BARCODE_UP1}", sBarCode);
                sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, "{@BARCODE_UP2}", sBarCode);
                // Label rows are rounded up. Five labels two across give Math.Ceiling(2.5) = 3
                // rows, so an odd quantity prints one extra label.
                sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, "{@COPY}", 
                            Math.Ceiling(iCopy / 2.0).ToString());

                //other static data from the table
                string sParam;
                for (int iDataID = 0; iDataID < saBarcodeParamData.Length; iDataID++)
                {
                    // Every _UP slot receives the same product's data, so each printed row repeats
                    // one item across its columns.
                    sParam = "{@DATA" + (iDataID + 1) + "_UP1}";
                    sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, sParam, saBarcodeParamData[iDataID]);

                    sParam = "{@DATA" + (iDataID + 1) + "_UP2}";
                    sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, sParam, saBarcodeParamData[iDataID]);
                }
            }
            else if (blblCol == BarcodeLabelColumn.Col3)
            {
                //barcode parameter
                sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, "{@BARCODE_UP1}", sBarCode);
                sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, "{@BARCODE_UP2}", sBarCode);
                sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, "{@BARCODE_UP3}", sBarCode);
                // Seven labels three across give Math.Ceiling(7 / 3.0) = 3 rows, which is 9
                // labels; six labels give exactly 2 rows.
                sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, "{@COPY}",
                        Math.Ceiling(iCopy / 3.0).ToString());

                //other static data from the table
                string sParam;
                // Each data value is written into all three column slots, matching the barcode
                // written three times above.
                for( int iDataID = 0; iDataID < saBarcodeParamData.Length; iDataID++ )
                {
                    sParam = "{@DATA" + (iDataID + 1) + "_UP1}";
                    sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, sParam, saBarcodeParamData[iDataID]);

                    sParam = "{@DATA" + (iDataID + 1) + "_UP2}";
                    sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, sParam, saBarcodeParamData[iDataID]);

                    sParam = "{@DATA" + (iDataID + 1 ) + "_UP3}";
                    sTemplateDataBuffer = Regex.Replace(sTemplateDataBuffer, sParam, saBarcodeParamData[iDataID]);
                }              
            }

            // The filled buffer goes back to the caller, which either writes it to a temp file or
            // joins it with other rows.
            return sTemplateDataBuffer;
        }
        #endregion

        #region GetPurchaseDocItemBarcodeFile
        /// <summary>
        /// Writes the print buffer to a new temp file and returns its path. It returns an empty
        /// string when there is nothing to print or when any step fails, after showing the error.
        /// The temp file is left in place for the batch file or Notepad that opens it.
        /// </summary>
        private static String GetPurchaseDocItemBarcodeFile(long iActualDocNo, DBH dbh, BarcodeLabelColumn blblCol)
        {
            StreamWriter swFile = null;

            try
            {
                String sPrintBuffer = GetPurchaseDocItemBarcodePrintBuffer(iActualDocNo, dbh, blblCol);

                // An empty buffer means no rows were found and a warning was already shown, so no
                // temp file is created.
                if (sPrintBuffer.Length > 0)
                {
                    //get the tempfilname
                    String sTempFileName = Path.GetTempFileName();

                    // Path.GetTempFileName has already created an empty file with a unique name;
                    // the writer overwrites it.
                    swFile = new StreamWriter(sTempFileName);
                    swFile.Write(sPrintBuffer);
                    swFile.Close();
                    // Nulling the writer after Close tells the finally block it is already closed.
                    swFile = null;

                    return sTempFileName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
                return "";
            }
            finally
            {
                // A live writer reaches this point only if Write or Close threw. The close is
                // guarded so that a second failure cannot escape after the error has been shown.
                try
                {
                    if (swFile != null)
                        swFile.Close();
                }
                catch
                { }
            }
        }
        #endregion

        /// <summary>
        /// Reads the given template, resolving it against the application directory when it does
        /// not exist as given, and fills it for one product through the same replacer as the
        /// purchase path. Errors are shown and yield an empty string.
        /// </summary>
        public static String GetSingleProductBarCodePrintBuffer(String sBarCode, String[] saBarcodeParamData, String sTempleteFile,
                                                                Int32 iCopy, BarcodeLabelColumn blblCol)
        {
            StreamReader srDataSource = null;
            String sBuffer = "";

            try
            {

                if (!new FileInfo(sTempleteFile).Exists)
                    sTempleteFile = AppPath() + @"\" + sTempleteFile;

                // Unlike the purchase path, an unreadable template here is an error that is
                // reported, not silently turned into an empty template.
                srDataSource = new StreamReader(sTempleteFile);

                sBuffer = srDataSource.ReadToEnd();
                // Closing and nulling before the replacement releases the file early and stops the
                // finally block from closing it again.
                srDataSource.Close();
                srDataSource = null;

                sBuffer = GetSingleProductBarcodeParamReplacedWithValue(sBuffer, saBarcodeParamData, sBarCode,
                                                                        iCopy, blblCol);
                return sBuffer;
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
                return "";
            }
            finally
            {
                try
                {
                    if (srDataSource != null)
                        srDataSource.Close();
                }
                catch
                {}   
            }
        }

        /// <summary>
        /// Temp-file wrapper around GetSingleProductBarCodePrintBuffer. An empty buffer, from an
        /// error already shown or from an empty template, returns an empty string and creates no
        /// file.
        /// </summary>
        public static String GetSingleProductBarCodePrintFileName(String sBarCode, String[] saData, String sTempleteFile,
                                                              Int32 iCopy, BarcodeLabelColumn blblCol)
        {
            StreamWriter swFile = null;

            try
            {
                String sPrintBuffer = GetSingleProductBarCodePrintBuffer(sBarCode, saData, sTempleteFile,
                                                                          iCopy, blblCol);

                if (sPrintBuffer.Length == 0)
                    return "";

                //get the tempfilname
                String sTempFileName = Path.GetTempFileName();

                // Same create, write and close sequence as GetPurchaseDocItemBarcodeFile. The
                // returned temp file is left for the caller to open.
                swFile = new StreamWriter(sTempFileName);
                swFile.Write(sPrintBuffer);
                swFile.Close();
                swFile = null;

                return sTempFileName;
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sMessage.ToString());
                return "";
            }
            finally
            {
                try
                {
                    if (swFile != null)
                        swFile.Close();
                }
                catch
                { }
            }
        }

        #region Sale Document Term Condition
        /// <summary>
        /// Static terms-and-conditions text. A value set by one caller is seen by every later
        /// report in the same application domain until it is changed.
        /// </summary>
        private static String _sSaleDocTNC = "";

        /// <summary>
        /// Read at print time as the TermsConditions parameter of the sale voucher and the
        /// front-desk settlement voucher, so callers set it before printing those.
        /// </summary>
        public static String SaleDocTermConditon
        {
            get 
            {
                return _sSaleDocTNC;
            }
            set
            {
                _sSaleDocTNC = value;
            }
        }
        #endregion

        #region OrderDocTermCondition
        /// <summary>
        /// Order-entry terms text, held statically in the same way as SaleDocTermConditon.
        /// </summary>
        private static String _sOrderEntryTNC = "";

        public static String OrderDocTermCondition
        {
            get
            {
                return _sOrderEntryTNC;
            }
            set
            {
                _sOrderEntryTNC = value;
            }
        }
        #endregion

        #region PrintDisplayCrystalFrontDeskTaxBill
        /// <summary>
        /// Loads the report from its full path and sets only the ReservationNo parameter. It then
        /// points the report at the front-desk database named in company settings and previews or
        /// prints it.
        /// </summary>
        public static void PrintDisplayCrystalFrontDeskTaxBill(String sReservationNo, String sCrystalRptPath,
                                bool bolPreviewOnly, Int32 iNoOfCopy, String sPrinterName)
        {
            try
            {
                // GetFullPath resolves a relative report path against the current working
                // directory, not against AppPath.
                sCrystalRptPath = Path.GetFullPath(sCrystalRptPath);

                ReportDocument rptDoc = new ReportDocument();
                rptDoc.Load(sCrystalRptPath);

                Dictionary<string, object> dicParams = new Dictionary<string, object>();

                dicParams.Add("ReservationNo".ToLower(), sReservationNo);

                string sParamName;

                // Parameters are matched regardless of case by lowercasing both sides. Report
                // parameters with no matching key are left unset by this code, and keys with no
                // matching parameter are ignored.
                foreach (ParameterField prmField in rptDoc.ParameterFields)
                {
                    sParamName = prmField.Name.ToLower();

                    if (dicParams.ContainsKey(sParamName))
                        rptDoc.SetParameterValue(prmField.Name, dicParams[sParamName]);
                }

                //set database to front desk database
                ReportCaller.CrystalReportDBLoginSetting(CachedCompanySetting.Default.FrontDeskDatabaseName, rptDoc);

                //may display or print report
                DataPrinting.PrintOrDisplayCrystalReport(rptDoc, bolPreviewOnly, sPrinterName, iNoOfCopy);
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                // Every failure, from loading the report to printing, is shown under a voucher
                // initialisation heading.
                Msg.ShowError("Voucher initialization failed with the following error\r\n\r\n" + sMessage);
            }
        }
        #endregion

        #region GetInitializedReportDocumentCrystalVoucher
        /// <summary>
        /// Shared setup for the sale voucher print and the PDF export. It loads the report, fills a
        /// fixed set of parameters from the document number, company settings, the static terms
        /// text and the program identity, then applies the default database login. It catches
        /// nothing, so failures reach the calling method.
        /// </summary>
        private static ReportDocument GetInitializedReportDocumentCrystalVoucher(long iDocNo, String sCrystalRptPath,
                                        String sProgramIdentity)
        {
            sCrystalRptPath = Path.GetFullPath(sCrystalRptPath);

            ReportDocument rptDoc = new ReportDocument();
            rptDoc.Load(sCrystalRptPath);

            #region define arguments for report
            //key all lowerscale
            Dictionary<String, Object> dicParams = new Dictionary<string, object>();

            //MAIN ARGUMENTS
            dicParams.Add("DocNo".ToLower(), iDocNo);

            //AUTO ROUND OFF LEDGER IS CALCULATED || Actually Auto Round Off is WRONG TERM
            //It IS Manual Round Off
            dicParams.Add("AutoRoundOffLedgerID".ToLower(), CachedCompanySetting.Default.RoundOffLedgerID);

            //COMPANY BEGIN
            dicParams.Add("WELMERIOCompanyName".ToLower(), CachedCompanySetting.Default.CompanyName);
            // Every key is lowercased when added. Dictionary.Add throws on a repeated key, so
            // adding the same parameter twice aborts the whole voucher setup.
            dicParams.Add("WELMERIOCompanyAddress1".ToLower(), CachedCompanySetting.Default.AddressLine1);
            dicParams.Add("WELMERIOCompanyAddress2".ToLower(), CachedCompanySetting.Default.AddressLine2);
            dicParams.Add("WELMERIOCompanyWebsite".ToLower(), CachedCompanySetting.Default.WebSite);
            dicParams.Add("WELMERIOCompanyEmail".ToLower(), CachedCompanySetting.Default.Email);
            dicParams.Add("WELMERIOCompanyPhoneNo".ToLower(), CachedCompanySetting.Default.PhoneNo);
            dicParams.Add("WELMERIOCompanyFaxNo".ToLower(), CachedCompanySetting.Default.FAXNo);
            dicParams.Add("WELMERIOCompanyVATNo".ToLower(), CachedCompanySetting.Default.VATNo);
            dicParams.Add("WELMERIOCompanyGSTNo".ToLower(), CachedCompanySetting.Default.GSTNo);
            dicParams.Add("WELMERIOCompanyUINNo".ToLower(), CachedCompanySetting.Default.UINNo);
            //COMPANY END

            dicParams.Add("@NoOfLines".ToLower(), 0);

            // Takes whatever SaleDocTermConditon holds at the time of this call.
            dicParams.Add("TermsConditions".ToLower(), SaleDocTermConditon);

            // A fixed true value, passed to the report unchanged.
            dicParams.Add("InrCurrency".ToLower(), true);

            dicParams.Add("WELMERIOCompanyPIN".ToLower(), CachedCompanySetting.Default.PIN);
            dicParams.Add("WELMERIOCompanyCSTNo".ToLower(), CachedCompanySetting.Default.CSTNo);
            dicParams.Add("WELMERIOCompanyPAN".ToLower(), CachedCompanySetting.Default.PAN);
            dicParams.Add("WELMERIOCompanyServiceTaxNo".ToLower(), CachedCompanySetting.Default.ServiceTaxNo);
            dicParams.Add("WELMERIOCompanyDrugLicenseNo".ToLower(), CachedCompanySetting.Default.DrugLicense);
            dicParams.Add("WELMERIOCompanyBabyFoodLicense".ToLower(), CachedCompanySetting.Default.BabyFoodLicense);
            dicParams.Add("WELMERIOCompanyOtherInfo".ToLower(), CachedCompanySetting.Default.CompanyOtherInfo);
            dicParams.Add("WELMERIOFinancialYear".ToLower(), CachedCompanySetting.Default.CurrentFinancialYear);

            dicParams.Add("WELMERIOBankName1".ToLower(), CachedCompanySetting.Default.BankName1);
            dicParams.Add("WELMERIOBranchName1".ToLower(), CachedCompanySetting.Default.BranchName1);
            dicParams.Add("WELMERIOBankACNo1".ToLower(), CachedCompanySetting.Default.BankACNo1);
            // These two keys use a different prefix from the surrounding bank keys, so a report
            // must name those parameters with that prefix to receive the values.
            dicParams.Add("GROSSIFSCCode1".ToLower(), CachedCompanySetting.Default.IFSCCode1);
            dicParams.Add("GROSSMICRCode1".ToLower(), CachedCompanySetting.Default.MICRCode1);

            dicParams.Add("WELMERIOBankName2".ToLower(), CachedCompanySetting.Default.BankName2);
            dicParams.Add("WELMERIOBranchName2".ToLower(), CachedCompanySetting.Default.BranchName2);
            dicParams.Add("WELMERIOBankACNo2".ToLower(), CachedCompanySetting.Default.BankACNo2);
            dicParams.Add("GROSSIFSCCode2".ToLower(), CachedCompanySetting.Default.IFSCCode2);
            dicParams.Add("GROSSMICRCode2".ToLower(), CachedCompanySetting.Default.MICRCode2);

            // The caller supplies the program identity string; it is passed through untouched.
            dicParams.Add("WELMERIOVersion".ToLower(), sProgramIdentity);
            #endregion

            string sParamName;

            // The same case-insensitive matching as the other Crystal methods. Only parameters the
            // report actually declares are set.
            foreach (ParameterField prmField in rptDoc.ParameterFields)
            {
                sParamName = prmField.Name.ToLower();

                if (dicParams.ContainsKey(sParamName))
                    rptDoc.SetParameterValue(prmField.Name, dicParams[sParamName]);
            }

            //Now Set Database to of WELMERIO to given reports
            ReportCaller.CrystalReportDBLoginSetting(rptDoc);

            // The document is returned loaded and open. PrintOrDisplayCrystalReport closes it only
            // after a real print.
            return rptDoc;

        }
        #endregion
        
        #region PrintPreviewDisplayCrystalVoucher
        public static void PrintDisplayCrystalVoucher(long iDocNo, String sCrystalRptPath, 
			   bool bolPreviewOnly, Int32 iNoOfCopy, String sPrinterName, String sProgramIdentity)
        {
            try
            {  
                // Any error from loading, parameter setting or printing is caught here and shown
                // under a voucher-specific heading.
                PrintOrDisplayCrystalReport( GetInitializedReportDocumentCrystalVoucher(iDocNo, 
                                             sCrystalRptPath, sProgramIdentity), bolPreviewOnly,
									         sPrinterName, iNoOfCopy);
            }
            catch(Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError("Voucher initialization failed with the following error\r\n\r\n" + sMessage);
            }
        }
        #endregion

        #region ExportPDFSaleBill
        public static void ExportPDFSaleBill(long iDocNo, String sCrystalRptPath,
                                               String sProgramIdentity, String sPDFPath)
        {
            // Creates the target folder when needed, then exports the initialised voucher straight
            // to PDF. GetDirectoryName gives null or empty for a bare file name or a root, and
            // then no folder is created. Nothing is caught here, so load and export failures reach
            // the caller.
            String sDirPath = System.IO.Path.GetDirectoryName(sPDFPath);

            if (!String.IsNullOrEmpty(sDirPath))
            {
                var dirPath = new System.IO.DirectoryInfo(sDirPath);

                // DirectoryInfo.Create also creates any missing parent folders.
                if (!dirPath.Exists)
                    dirPath.Create();
            }

            GetInitializedReportDocumentCrystalVoucher(iDocNo, sCrystalRptPath, sProgramIdentity)
                    .ExportToDisk(ExportFormatType.PortableDocFormat, sPDFPath);
        }
        #endregion
        
        #region PrintDisplayCrystalBarcode
        /// <summary>
        /// Common body for the three public overloads; ids that do not apply are passed as 0. The
        /// label quantity goes to the report as SingleBarcodeQty while exactly one printer copy is
        /// requested, so the printer never multiplies the labels.
        /// </summary>
        private static void PrintDisplayCrystalBarcode(long iPurchaseDocID, long iSingleProductID, long iSingleBatchID,
			String sCrystalRptPath, bool bolPreviewOnly, Int32 iSingleBarcodePrintQty, String sProgramIdentity)
        {
            try
            {
                sCrystalRptPath = Path.GetFullPath(sCrystalRptPath);

                ReportDocument rptDoc = new ReportDocument();
                rptDoc.Load(sCrystalRptPath);

                Dictionary<string, object> dicParams = new Dictionary<string, object>();

                //main params
                dicParams.Add("DocNo".ToLower(), iPurchaseDocID);
                dicParams.Add("SingleItemCode".ToLower(), iSingleProductID);
                dicParams.Add("SingleBatchID".ToLower(), iSingleBatchID);
                dicParams.Add("SingleBarcodeQty".ToLower(), iSingleBarcodePrintQty);

                //company info
                dicParams.Add("WelmerioCompanyName".ToLower(), CachedCompanySetting.Default.CompanyName);
                dicParams.Add("WelmerioCompanyAddress1".ToLower(), CachedCompanySetting.Default.AddressLine1);
                dicParams.Add("WelmerioCompanyAddress2".ToLower(), CachedCompanySetting.Default.AddressLine2);
                dicParams.Add("WelmerioCompanyWebsite".ToLower(), CachedCompanySetting.Default.WebSite);
                dicParams.Add("WelmerioCompanyEmail".ToLower(), CachedCompanySetting.Default.Email);
                dicParams.Add("WelmerioCompanyPhoneNo".ToLower(), CachedCompanySetting.Default.PhoneNo);
                dicParams.Add("WelmerioCompanyFaxNo".ToLower(), CachedCompanySetting.Default.FAXNo);
                dicParams.Add("WelmerioCompanyVatNo".ToLower(), CachedCompanySetting.Default.VATNo);
                dicParams.Add("WelmerioCompanyPIN".ToLower(), CachedCompanySetting.Default.PIN);
                dicParams.Add("WelmerioCompanyCSTNo".ToLower(), CachedCompanySetting.Default.CSTNo);
                dicParams.Add("WelmerioCompanyPAN".ToLower(), CachedCompanySetting.Default.PAN);
                dicParams.Add("WelmerioCompanyServiceTaxNo".ToLower(), CachedCompanySetting.Default.ServiceTaxNo);
                dicParams.Add("WelmerioCompanyDrugLicenseNo".ToLower(), CachedCompanySetting.Default.DrugLicense);
                dicParams.Add("WelmerioCompanyBabyFoodLicense".ToLower(), CachedCompanySetting.Default.BabyFoodLicense);
                dicParams.Add("WelmerioCompanyOtherInfo".ToLower(), CachedCompanySetting.Default.CompanyOtherInfo);
                dicParams.Add("WelmerioFinancialYear".ToLower(), CachedCompanySetting.Default.CurrentFinancialYear);
                dicParams.Add("WelmerioVersion".ToLower(), sProgramIdentity);

                string sParamName;

                foreach (ParameterField prmField in rptDoc.ParameterFields)
                {
                    sParamName = prmField.Name.ToLower();

                    if (dicParams.ContainsKey(sParamName))
                        rptDoc.SetParameterValue(prmField.Name, dicParams[sParamName]);
                }

                //Now Set Database to of WELMERIO to given reports
                ReportCaller.CrystalReportDBLoginSetting(rptDoc);

                // Uses the barcode printer from per-user printer settings with a copy count of 1.
                PrintOrDisplayCrystalReport(rptDoc,
                                bolPreviewOnly,
                                 PrinterSetting.HKCU.BarcodePrinterName, 1);
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError("Barcode initialization failed with the following error\r\n\r\n" + sMessage);
            }
        }

        /// <summary>
        /// Single product without a batch: the purchase document id and the batch id are both 0.
        /// </summary>
        public static void PrintDisplayCrystalBarcode(long iSingleProductID,
            String sCrystalRptPath, bool bolPreviewOnly, Int32 iSingleBarcodePrintQty, String sProgramIdentity)
        {
            PrintDisplayCrystalBarcode(0, iSingleProductID, 0, sCrystalRptPath, bolPreviewOnly, iSingleBarcodePrintQty,sProgramIdentity);
        }

        /// <summary>
        /// Single product and batch: only the purchase document id is 0.
        /// </summary>
        public static void PrintDisplayCrystalBarcode(long iSingleProductID, long iSingleBatchID,
            String sCrystalRptPath, bool bolPreviewOnly, Int32 iSingleBarcodePrintQty, String sProgramIdentity)
        {
            PrintDisplayCrystalBarcode(0, iSingleProductID, iSingleBatchID, sCrystalRptPath, bolPreviewOnly, iSingleBarcodePrintQty,sProgramIdentity);
        }

        /// <summary>
        /// Whole purchase document: product id, batch id and SingleBarcodeQty are all 0.
        /// </summary>
        public static void PrintDisplayCrystalBarcode(long iPurchaseDocID,
            String sCrystalRptPath, bool bolPreviewOnly, String sProgramIdentity)
        {
            PrintDisplayCrystalBarcode(iPurchaseDocID, 0, 0, sCrystalRptPath, bolPreviewOnly, 0, sProgramIdentity);
        }
        #endregion
        
        #region PrintDisplayCrystalKBOT
        /// <summary>
        /// Bar mode is titled BOT; every other mode is titled KOT. The title is sent to the report
        /// as KotName, selects the BOT or KOT printer and prefixes any error message.
        /// </summary>
        public static void PrintDisplayCrystalKBOT(long iKBOTID, RestobarMode restbarMode,
			String sCrystalRptPath, bool bolPreviewOnly, Int32 iNoOfCopy, String sProgramIdentity)
        {
            String sKOTBOTTitle = "";

            if (restbarMode == RestobarMode.Bar)
                sKOTBOTTitle = "BOT";
            else
                sKOTBOTTitle = "KOT";

            try
            {
                sCrystalRptPath = Path.GetFullPath(sCrystalRptPath);

                ReportDocument rptDoc = new ReportDocument();
                rptDoc.Load(sCrystalRptPath);

                Dictionary<string, object> dicParams = new Dictionary<string, object>();

                //main params
                dicParams.Add("KotID".ToLower(), iKBOTID);
                dicParams.Add("KotName".ToLower(), sKOTBOTTitle);

                //company info
                dicParams.Add("WelmerioCompanyName".ToLower(), CachedCompanySetting.Default.CompanyName);
                dicParams.Add("WelmerioCompanyAddress1".ToLower(), CachedCompanySetting.Default.AddressLine1);
                dicParams.Add("WelmerioCompanyAddress2".ToLower(), CachedCompanySetting.Default.AddressLine2);
                dicParams.Add("WelmerioCompanyWebsite".ToLower(), CachedCompanySetting.Default.WebSite);
                dicParams.Add("WelmerioCompanyEmail".ToLower(), CachedCompanySetting.Default.Email);
                dicParams.Add("WelmerioCompanyPhoneNo".ToLower(), CachedCompanySetting.Default.PhoneNo);
                dicParams.Add("WelmerioCompanyFaxNo".ToLower(), CachedCompanySetting.Default.FAXNo);
                dicParams.Add("WelmerioCompanyVatNo".ToLower(), CachedCompanySetting.Default.VATNo);

                // The key keeps the @, so it only matches a report parameter whose lowercased name
                // is exactly "@nooflines". Its value is 0.
                dicParams.Add("@NoOfLines".ToLower(), 0);

                dicParams.Add("InrCurrency".ToLower(), true);

                dicParams.Add("WelmerioCompanyPIN".ToLower(), CachedCompanySetting.Default.PIN);
                dicParams.Add("WelmerioCompanyCSTNo".ToLower(), CachedCompanySetting.Default.CSTNo);
                dicParams.Add("WelmerioCompanyPAN".ToLower(), CachedCompanySetting.Default.PAN);
                dicParams.Add("WelmerioCompanyServiceTaxNo".ToLower(), CachedCompanySetting.Default.ServiceTaxNo);
                dicParams.Add("WelmerioCompanyDrugLicenseNo".ToLower(), CachedCompanySetting.Default.DrugLicense);
                dicParams.Add("WelmerioCompanyBabyFoodLicense".ToLower(), CachedCompanySetting.Default.BabyFoodLicense);
                dicParams.Add("WelmerioCompanyOtherInfo".ToLower(), CachedCompanySetting.Default.CompanyOtherInfo);
                dicParams.Add("WelmerioFinancialYear".ToLower(), CachedCompanySetting.Default.CurrentFinancialYear);
                dicParams.Add("WelmerioVersion".ToLower(), sProgramIdentity);

                string sParamName;

                foreach (ParameterField prmField in rptDoc.ParameterFields)
                {
                    sParamName = prmField.Name.ToLower();

                    if (dicParams.ContainsKey(sParamName))
                        rptDoc.SetParameterValue(prmField.Name, dicParams[sParamName]);
                }

                //Now Set Database to of WELMERIO to given reports
                ReportCaller.CrystalReportDBLoginSetting(rptDoc);

                //select the printer based on KOT/BOT
                String sPrinterName = (restbarMode == RestobarMode.Bar) ? PrinterSetting.HKCU.BOTPrinterName :
                                                PrinterSetting.HKCU.KOTPrinterName;

                // The printer is chosen by the same Bar test as the title, so the printed title
                // and the printer used always agree.
                PrintOrDisplayCrystalReport(rptDoc, bolPreviewOnly, sPrinterName, iNoOfCopy);
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError(sKOTBOTTitle + " initialization failed with the following error\r\n\r\n" + sMessage);
            }
        }
        #endregion

        #region PrintDisplayCrystalFrontDeskSettlementVoucher
        /// <summary>
        /// Like the sale voucher setup, but keyed by party ledger and reservation, and it passes
        /// the front-desk database name to the report as a parameter. The login call is the
        /// one-argument form used by the other reports here, unlike
        /// PrintDisplayCrystalFrontDeskTaxBill, which passes the front-desk database name to the
        /// login call.
        /// </summary>
        public static void PrintDisplayCrystalFrontDeskSettlementVoucher(long iPartyLedgerID, String sReservationNo,
                                String sFrontDeskDatabaseName, String sCrystalRptPath,
                                bool bolPreviewOnly, Int32 iNoOfCopy, String sPrinterName, String sProgramIdentity)
        {
            try
            {
                sCrystalRptPath = Path.GetFullPath(sCrystalRptPath);

                ReportDocument rptDoc = new ReportDocument();
                rptDoc.Load(sCrystalRptPath);

                Dictionary<string, object> dicParams = new Dictionary<string, object>();

                #region define arguments for report
                //key all lowerscale

                //MAIN ARGUMENTS
                dicParams.Add("PartyLedgerID".ToLower(), iPartyLedgerID);
                dicParams.Add("ReservationNo".ToLower(), sReservationNo);
                dicParams.Add("FrontDeskDatabaseName".ToLower(), sFrontDeskDatabaseName);

                //COMPANY BEGIN
                dicParams.Add("WELMERIOCompanyName".ToLower(), CachedCompanySetting.Default.CompanyName);
                dicParams.Add("WELMERIOCompanyAddress1".ToLower(), CachedCompanySetting.Default.AddressLine1);
                dicParams.Add("WELMERIOCompanyAddress2".ToLower(), CachedCompanySetting.Default.AddressLine2);
                dicParams.Add("WELMERIOCompanyWebsite".ToLower(), CachedCompanySetting.Default.WebSite);
                dicParams.Add("WELMERIOCompanyEmail".ToLower(), CachedCompanySetting.Default.Email);
                dicParams.Add("WELMERIOCompanyPhoneNo".ToLower(), CachedCompanySetting.Default.PhoneNo);
                dicParams.Add("WELMERIOCompanyFaxNo".ToLower(), CachedCompanySetting.Default.FAXNo);
                dicParams.Add("WELMERIOCompanyVATNo".ToLower(), CachedCompanySetting.Default.VATNo);
                dicParams.Add("WELMERIOCompanyGSTNo".ToLower(), CachedCompanySetting.Default.GSTNo);
                dicParams.Add("WELMERIOCompanyUINNo".ToLower(), CachedCompanySetting.Default.UINNo);
                //COMPANY END

                dicParams.Add("TermsConditions".ToLower(), SaleDocTermConditon);

                dicParams.Add("WELMERIOCompanyPIN".ToLower(), CachedCompanySetting.Default.PIN);
                dicParams.Add("WELMERIOCompanyCSTNo".ToLower(), CachedCompanySetting.Default.CSTNo);
                dicParams.Add("WELMERIOCompanyPAN".ToLower(), CachedCompanySetting.Default.PAN);
                dicParams.Add("WELMERIOCompanyServiceTaxNo".ToLower(), CachedCompanySetting.Default.ServiceTaxNo);
                dicParams.Add("WELMERIOCompanyDrugLicenseNo".ToLower(), CachedCompanySetting.Default.DrugLicense);
                dicParams.Add("WELMERIOCompanyBabyFoodLicense".ToLower(), CachedCompanySetting.Default.BabyFoodLicense);
                dicParams.Add("WELMERIOCompanyOtherInfo".ToLower(), CachedCompanySetting.Default.CompanyOtherInfo);
                dicParams.Add("WELMERIOFinancialYear".ToLower(), CachedCompanySetting.Default.CurrentFinancialYear);

                dicParams.Add("WELMERIOBankName1".ToLower(), CachedCompanySetting.Default.BankName1);
                dicParams.Add("WELMERIOBranchName1".ToLower(), CachedCompanySetting.Default.BranchName1);
                dicParams.Add("WELMERIOBankACNo1".ToLower(), CachedCompanySetting.Default.BankACNo1);
                dicParams.Add("GROSSIFSCCode1".ToLower(), CachedCompanySetting.Default.IFSCCode1);
                dicParams.Add("GROSSMICRCode1".ToLower(), CachedCompanySetting.Default.MICRCode1);

                dicParams.Add("WELMERIOBankName2".ToLower(), CachedCompanySetting.Default.BankName2);
                dicParams.Add("WELMERIOBranchName2".ToLower(), CachedCompanySetting.Default.BranchName2);
                dicParams.Add("WELMERIOBankACNo2".ToLower(), CachedCompanySetting.Default.BankACNo2);
                dicParams.Add("GROSSIFSCCode2".ToLower(), CachedCompanySetting.Default.IFSCCode2);
                dicParams.Add("GROSSMICRCode2".ToLower(), CachedCompanySetting.Default.MICRCode2);

                //Product Source
                dicParams.Add("WELMERIOVersion".ToLower(), sProgramIdentity);
                #endregion

                string sParamName;

                foreach (ParameterField prmField in rptDoc.ParameterFields)
                {
                    sParamName = prmField.Name.ToLower();

                    // Case-insensitive match as elsewhere. A report that lacks
                    // FrontDeskDatabaseName simply ignores that value.
                    if (dicParams.ContainsKey(sParamName))
                        rptDoc.SetParameterValue(prmField.Name, dicParams[sParamName]);
                }

                //Now Set Database to of WELMERIO to given reports
                ReportCaller.CrystalReportDBLoginSetting(rptDoc);

                //may display or print report
                DataPrinting.PrintOrDisplayCrystalReport(rptDoc, bolPreviewOnly,sPrinterName, iNoOfCopy);
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                Msg.ShowError("Voucher initialization failed with the following error\r\n\r\n" + sMessage);
            }
        }
        #endregion

        #region PrintDisplayCrystalRestobarEstimateSlip
        /// <summary>
        /// Estimate slip for a service place and table reference. The mode is passed in ModeID as
        /// the enum's integer value, and output goes to the estimate printer from per-user
        /// settings.
        /// </summary>
        public static void PrintDisplayCrystalRestobarEstimateSlip(RestobarMode restbarMode,
            long iServicePlaceID, String sTableRef,
            String sCrystalRptPath, bool bolPreviewOnly, Int32 iNoOfCopy, String sProgramIdentity)
        {
            try
            {
                sCrystalRptPath = Path.GetFullPath(sCrystalRptPath);

                ReportDocument rptDoc = new ReportDocument();
                rptDoc.Load(sCrystalRptPath);

                Dictionary<string, object> dicParams = new Dictionary<string, object>();

                //main params
                dicParams.Add("ModeID".ToLower(), (int)restbarMode);
                dicParams.Add("ServicePlaceID".ToLower(), iServicePlaceID);
                dicParams.Add("TableRef".ToLower(), sTableRef);

                //company info
                dicParams.Add("WelmerioCompanyName".ToLower(), CachedCompanySetting.Default.CompanyName);
                dicParams.Add("WelmerioCompanyAddress1".ToLower(), CachedCompanySetting.Default.AddressLine1);
                dicParams.Add("WelmerioCompanyAddress2".ToLower(), CachedCompanySetting.Default.AddressLine2);
                dicParams.Add("WelmerioCompanyWebsite".ToLower(), CachedCompanySetting.Default.WebSite);
                dicParams.Add("WelmerioCompanyEmail".ToLower(), CachedCompanySetting.Default.Email);
                dicParams.Add("WelmerioCompanyPhoneNo".ToLower(), CachedCompanySetting.Default.PhoneNo);
                dicParams.Add("WelmerioCompanyFaxNo".ToLower(), CachedCompanySetting.Default.FAXNo);
                dicParams.Add("WelmerioCompanyVatNo".ToLower(), CachedCompanySetting.Default.VATNo);
                dicParams.Add("WelmerioCompanyPIN".ToLower(), CachedCompanySetting.Default.PIN);
                dicParams.Add("WelmerioCompanyCSTNo".ToLower(), CachedCompanySetting.Default.CSTNo);
                dicParams.Add("WelmerioCompanyPAN".ToLower(), CachedCompanySetting.Default.PAN);
                dicParams.Add("WelmerioCompanyServiceTaxNo".ToLower(), CachedCompanySetting.Default.ServiceTaxNo);
                dicParams.Add("WelmerioCompanyDrugLicenseNo".ToLower(), CachedCompanySetting.Default.DrugLicense);
                dicParams.Add("WelmerioCompanyBabyFoodLicense".ToLower(), CachedCompanySetting.Default.BabyFoodLicense);
                dicParams.Add("WelmerioCompanyOtherInfo".ToLower(), CachedCompanySetting.Default.CompanyOtherInfo);
                dicParams.Add("WelmerioFinancialYear".ToLower(), CachedCompanySetting.Default.CurrentFinancialYear);
                dicParams.Add("WelmerioVersion".ToLower(), sProgramIdentity);

                string sParamName;

                foreach (ParameterField prmField in rptDoc.ParameterFields)
                {
                    sParamName = prmField.Name.ToLower();

                    if (dicParams.ContainsKey(sParamName))
                        rptDoc.SetParameterValue(prmField.Name, dicParams[sParamName]);
                }

                //Now Set Database to of WELMERIO to given reports
                ReportCaller.CrystalReportDBLoginSetting(rptDoc);

                //Crystal Voucher Printing
                PrintOrDisplayCrystalReport(rptDoc,
                            bolPreviewOnly,
                             PrinterSetting.HKCU.EstimatePrinterName, iNoOfCopy);
            }
            catch (Exception ex)
            {
                StringBuilder sMessage = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sMessage.AppendLine();
                    sMessage.AppendLine(ex.InnerException.Message);
                }

                // Failures are shown under an estimate heading; nothing is thrown to the caller.
                Msg.ShowError("Estimate initialization failed with the following error\r\n\r\n" + sMessage);
            }
        }
        #endregion

        #region GetDefaultPrinterName
        /// <summary>
        /// Walks the installed printers, pointing one PrinterSettings object at each name until
        /// IsDefaultPrinter reports true. Returns String.Empty when no installed printer is the
        /// default or none are installed.
        /// </summary>
        public static String GetDefaultPrinterName()
        {
            PrinterSettings vPrn = new PrinterSettings();

            foreach (string AvailablePrinter in PrinterSettings.InstalledPrinters)
            {
                vPrn.PrinterName = AvailablePrinter;

                if (vPrn.IsDefaultPrinter == true)
                    return AvailablePrinter;
            }

            return String.Empty;
        }
        #endregion

        #region PrintOrDisplayCrystalReport
        /// <summary>
        /// Applies the printer name, single-sided printing and page-size dissociation to the
        /// report, then either shows it in a non-modal viewer form or prints it directly. In
        /// preview the document stays open for the viewer. After a real print it is closed and
        /// disposed, so callers must not reuse reportDoc.
        /// </summary>
        public static void PrintOrDisplayCrystalReport(ReportDocument reportDoc,
                bool bolPreviewOnly, String sPrinterName, int iNoOfCopy)
        {
            reportDoc.PrintOptions.PrinterName = sPrinterName;

            // Duplex is forced off whatever the printer's default is.
            reportDoc.PrintOptions.PrinterDuplex = PrinterDuplex.Simplex;

            // Makes the printout use the report's own page size rather than the printer's paper
            // size setting.
            reportDoc.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;

            if (bolPreviewOnly)
            {
                // Show returns immediately. The viewer form keeps the report, and iNoOfCopy only
                // becomes its default copy count.
                var vPreviewForm = new Forms.CrystalReportViewerForm();
                vPreviewForm.DefaultNoOfCopy = iNoOfCopy;
                vPreviewForm.CrptViewer.ReportSource = reportDoc;
                vPreviewForm.Show();
            }
            else
            {
                //# VERY IMPORTANT: SET PRINT SETTING
                PrinterSettings printerSettings = new PrinterSettings();
                // A separate PrinterSettings object is passed to PrintToPrinter, so the printer
                // name is set here as well as on PrintOptions.
                printerSettings.PrinterName = sPrinterName;


                // Copies are capped at 10: 3 stays 3, while 25 becomes 10.
                short iQty = (iNoOfCopy < 10 ? (short)iNoOfCopy : (short)10);

                printerSettings.Copies = iQty;

                // Page settings are built from the same printer settings so they describe the
                // chosen printer.
                PageSettings pageSettings = new PageSettings(printerSettings);
                PrintLayoutSettings layoutSetting = new PrintLayoutSettings();

                // The copy quantity is handled through printerSettings.Copies
                reportDoc.PrintToPrinter(printerSettings, pageSettings, false, layoutSetting);

                // Releases the report once PrintToPrinter returns. The preview branch leaves that
                // to the viewer.
                reportDoc.Close();
                reportDoc.Dispose();
            }
        }
        #endregion
    }
    #endregion
}
