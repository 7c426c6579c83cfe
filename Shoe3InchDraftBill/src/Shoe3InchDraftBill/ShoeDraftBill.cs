/*
 * Builds a plain-text invoice for one sale document from three database queries and writes it to a
 * temporary file, once per requested copy, returning the file's path. GetProcessedBillFilePath
 * drives the work. It calls initialize first, because initialize fills the bill, item and tax
 * tables and the tax-marker dictionary that every Generate method reads. The header, party block,
 * item heading, item rows and footer are each built in a separate StringBuilder and then joined.
 * GenerateItemsPerPage also records a line count that the optional page-fill step uses. Most lines
 * are five spaces of padding followed by text fitted to 42 columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.IO;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Template.DraftBill;

namespace Shoe3InchDraftBill
{
    /// <summary>
    /// Fills in the steps of the inherited bill-generation template for a 42-column shoe invoice.
    /// The state fields below are set by initialize, GetBillFields and GenerateItemsPerPage, and
    /// later steps read them.
    /// </summary>
    class ShoeDraftBill : BillGenarationProcess
    {
        #region Fields

        //Connection oject
        private DBH _dbh;

        //Bill Information
        private BillSetting _billInformation;

        //Items benong with the bill
        private DataTable _dtItemInformation;

        //Bill Information
        private DataTable _dtBillInformation;

        //Tax Inforamtion
        private DataTable _dtTaxInformation;

        //Store Tax star
        private Dictionary<string, string> _dictTaxStar;

        //Ending of the job to perform to cut the paper.
        const Char C27 = (Char)27;
        const char c106 = (char)106;

        const char RL = (char)49;

        /// <summary>
        /// Character 10, a line feed, appended as the very last character after the cut command.
        /// </summary>
        const char LINEFEED = (char)10;

        /// <summary>
        /// Built in the constructor as the escape character followed by the text d2, and written on
        /// its own line near the end of the footer.
        /// </summary>
        readonly string CUTTCOMMAND;
        /// <summary>
        /// Total width of the bill in condenced mode.
        /// </summary>
        const int _totalColWidthinCondencedMode = 42;
        /// <summary>
        /// Total width of the bill in normal mode.
        /// </summary>
        const int _TotalColWidthInNormalMode = 42;
        /// <summary>
        /// Separator for different fields.
        /// </summary>
        const string SEPARATOR = " ";

        readonly string DOUBLE_WIDTH_START;
        readonly string DOUBLE_WIDTH_END;

        const int _iCompanyInfoWidth = 42;
        /// <summary>
        /// In the party block's first line, the invoice-number column (22) plus the date column
        /// (20) fill the full 42 columns; 22 is also the width of an item's description sub-line.
        /// </summary>
        const int _i1StPartyColWidth = 22;
        const int _i2StPartyColWidth = 20;

        /// <summary>
        /// Filled by GetBillFields and iterated again in GenerateItemsPerPage, so GetBillFields
        /// must run before the item rows are built.
        /// </summary>
        private ReportField[] _arrayReportField;

        /// <summary>
        /// Item column widths in the order SL, Description, Sz, Pair, Rate, Amount: 7+13+2+4+7+9 =
        /// 42. Each row also adds one space after every field.
        /// </summary>
        const int _i1StItemColWidth = 7;
        const int _i2StItemColWidth = 13;
        const int _i3StItemColWidth = 2;
        const int _i4StItemColWidth = 4;
        const int _i5StItemColWidth = 7;
        const int _i6StItemColWidth = 9;

        /// <summary>
        /// Sum of dNetTotal over all item rows, computed in GenerateItemsPerPage and passed to the
        /// next-page footer builder.
        /// </summary>
        private double _dPageValueTotal;
        /// <summary>
        /// Line count at the end of the item rows, including header and party lines, from which the
        /// page-fill step works out how many blank lines are left.
        /// </summary>
        private int _iLinePrintedSoFarInTheLastPage;

        /// <summary>
        /// Placed before most lines, so a full line takes 5 + 42 = 47 characters.
        /// </summary>
        private string LEFTPADDING = "     ";
        /// <summary>
        /// Forty-two dashes, matching the content width.
        /// </summary>
        private string LINESEPARATOR = "------------------------------------------";

        private long _iBillID = -1;

        #endregion
        #region Public Methods

        /// <summary>
        /// Initialize the library with the required parameters to process the template to text file.
        /// </summary>
        /// <param name="dbh">Object of database hander to bill information from the database.</param>
        /// <param name="billSetting">Bill setting information.</param>
        /// <param name="iDocNo">DocumentID of the bill which required to be printed.</param>
        public ShoeDraftBill(DBH dbh, BillSetting billSetting, long iDocNo)
        {
            _dbh = dbh;
            _billInformation = billSetting;
            _iBillID = iDocNo;
            // Filled in initialize with one star marker per tax percent.
            _dictTaxStar = new Dictionary<string, string>();

            // The escape character is followed directly by the two characters d and 2.
            CUTTCOMMAND = C27.ToString() + "" + "d2";
            DOUBLE_WIDTH_START = C27.ToString() + ((char)87).ToString() + ((char)49).ToString();
            DOUBLE_WIDTH_END = C27.ToString() + ((char)87).ToString() + ((char)48).ToString();
        }



        /// <summary>
        /// Create a text file bill based on the print template.
        /// </summary>
        public override string GetProcessedBillFilePath(int iNoOfCopy)
        {
            // As written, initialize either returns true or throws when no bill row or no item row
            // is found, and those exceptions reach the caller.
            if (!initialize())
            {
                return "";
            }
        

            StringBuilder sbBill = new StringBuilder();

            StringBuilder sbCompanyHeader = GenerateCompanyInfoInHeader();
            StringBuilder sbHeaderSeparator = GenerateHeaderSeparator();
            StringBuilder sbpartyInfo = GeneratePartyInfo();
            StringBuilder sbPartySeparator = GeneratePartySeparator();
            // GetBillFields must run before GenerateItemsPerPage, because it fills
            // _arrayReportField, which the item loop walks.
            ReportField[] billFields = GetBillFields();
            StringBuilder sItemHeading = GenerateItemHeading(billFields);

            // GenerateItemsPerPage puts every row in a single StringBuilder, so this array has one
            // element and the loop below runs once.
            StringBuilder[] sItems = GenerateItemsPerPage();


            // The footer is built before padding so that its line count can be measured.
            StringBuilder sbBillFooter = GenerateBillFooter();

            int iBillPageNoPrintCtr = 1;
            // Each page repeats the header, separator, party block and item heading before its
            // rows, and null or empty parts such as the party separator are skipped.
            // iBillPageNoPrintCtr starts at 1 and gains one per non-empty page, so a single page
            // leaves it at 2.
            for (int currentPageNo = 0; currentPageNo < sItems.Count() ; currentPageNo++)
            {
                //Generate Body
                if (sbCompanyHeader != null && sbCompanyHeader.Length > 0)
                    sbBill.Append(sbCompanyHeader);
                if (sbHeaderSeparator != null && sbHeaderSeparator.Length > 0)
                    sbBill.Append(sbHeaderSeparator);
                if (sbpartyInfo != null && sbpartyInfo.Length > 0)
                    sbBill.Append(sbpartyInfo);
                if (sbPartySeparator != null && sbPartySeparator.Length > 0)
                    sbBill.Append(sbPartySeparator);
                if (sItemHeading != null && sItemHeading.Length > 0)
                    sbBill.Append(sItemHeading);
                if (sItems[currentPageNo] != null && sItems[currentPageNo].Length > 0)
                {
                    sbBill.Append(sItems[currentPageNo]);
                    iBillPageNoPrintCtr++;
                }

            }

            string sHeaderString = sbCompanyHeader.ToString();
            int iCompnayInfoHeaderLineCount = sHeaderString.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Length;
            int iTotalLinesPerPage = TotalLinesPerPage();
            bool bNoPageBreak = NoPageBreak();
            int iLinePrintedInTheLastPage = LinePrintedInTheLastPage();
            sHeaderString = sbBillFooter.ToString();
            int iFooterLineCount = sHeaderString.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Length;

            // NoPageBreak returns true in this class, so this block is skipped and the footer
            // follows the items directly. When enabled, it pads the page so the footer lands at
            // the bottom: with 40 lines per page and 30 printed, 40 + 2 − 30 = 12 lines remain,
            // and a 10-line footer leaves 2 blank lines.
            if (!bNoPageBreak)
            {
                int iNoOfLineToFillInTheCurrentPage = ((iTotalLinesPerPage + 2) - iLinePrintedInTheLastPage);

                if (iNoOfLineToFillInTheCurrentPage > iFooterLineCount)
                {
                    iNoOfLineToFillInTheCurrentPage = iNoOfLineToFillInTheCurrentPage - iFooterLineCount;
                    for (int i = 0; i < iNoOfLineToFillInTheCurrentPage; i++)
                    {
                        sbBill.AppendLine();
                    }
                }
                else
                {
                    // The footer does not fit here. The last-page item footer is printed after
                    // padding, then the company header starts a new page, assumed to hold as many
                    // lines as this one, and padding there leaves room for the bill footer.
                    sHeaderString = GenerateLastPageItemFooterIfAny(iBillPageNoPrintCtr).ToString();
                    int iLineRequiredToPrintFooter = sHeaderString.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Length;

                    iNoOfLineToFillInTheCurrentPage = iNoOfLineToFillInTheCurrentPage - iLineRequiredToPrintFooter;

                    //To print line required to print the footer.
                    for (int i = 0; i < iNoOfLineToFillInTheCurrentPage; i++)
                    {
                        sbBill.AppendLine();
                    }
                    sbBill.Append(GenerateLastPageItemFooterIfAny(iBillPageNoPrintCtr));
                    //Needs to print footer in the next page, as page is bill longer that page we need to assume here that next page is going to have same number of
                    //lines as this current page
                    sbBill.Append(sbCompanyHeader);

                    iLinePrintedInTheLastPage = iCompnayInfoHeaderLineCount;

                    iNoOfLineToFillInTheCurrentPage = ((iTotalLinesPerPage + 2) - iLinePrintedInTheLastPage - iFooterLineCount);

                    if (iNoOfLineToFillInTheCurrentPage > 0)
                    {
                        for (int i = 1; i < iNoOfLineToFillInTheCurrentPage; i++)
                        {
                            sbBill.AppendLine();
                        }
                    }
                }
            }

            sbBill.Append(sbBillFooter);
            

            // The finished bill text is captured and the builder cleared, then the text is
            // appended once per copy with a line break after each. An iNoOfCopy of 0 or less gives
            // an empty file.
            sHeaderString = sbBill.ToString();
            sbBill.Length = 0;
            for (int i = 0; i < iNoOfCopy; i++)
            {
                sbBill.Append(sHeaderString);
                sbBill.AppendLine();
            }
            // GetTempFileName creates an empty, uniquely named file in the temp folder.
            // WriteAllText overwrites it with UTF-8 text, and the path goes back to the caller.
            string sPath = System.IO.Path.GetTempFileName();
            File.WriteAllText(sPath, sbBill.ToString());
            return sPath;
        }

        #endregion

        #region Implementation of Abstract method

        protected override bool initialize()
        {
            StringBuilder sbQuery = new StringBuilder();
            // One command object serves all three queries. The @iDocNo parameter, added after the
            // first query text is set, stays on the command, so the later queries reuse it without
            // adding it again.
            SqlCommand command = _dbh.GetConnection().CreateCommand();

            // Query 1 reads the bill header joined to the ledger row whose iLedgerID equals the
            // bill's iDRLedgerID, for the contact name and address. A missing ledger row yields no
            // row and the exception below.
            sbQuery.AppendLine("SELECT     SB.iDocNo, ");
            sbQuery.AppendLine("           SB.iShowID, ");
            sbQuery.AppendLine("           SB.dteDocDate, ");
            sbQuery.AppendLine("           SB.dTotalProductValue, ");
            sbQuery.AppendLine("           SB.dDiscountTotal, ");
            sbQuery.AppendLine("           SB.dTaxTotal, ");
            sbQuery.AppendLine("           SB.dTermTotal, ");
            sbQuery.AppendLine("           SB.dNetBalance, ");
            sbQuery.AppendLine("           GL.vContactName,  ");
            sbQuery.AppendLine("           GL.vAddress ");
            sbQuery.AppendLine(" FROM         SaleBill AS SB INNER JOIN ");
            sbQuery.AppendLine("                      GLedger AS GL ON SB.iDRLedgerID = GL.iLedgerID ");
            sbQuery.AppendLine(" WHERE (SB.iDocNo = @iDocNo)");
            command.CommandText = sbQuery.ToString();
            command.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = _iBillID;
            _dtBillInformation = _dbh.GetInitedDataTableObject(command, true);
            if (_dtBillInformation.Rows.Count < 1)
            {
                throw new Exception("No Sale data found based on the parameter supplied");
            }

            sbQuery.Length = 0;
            // Query 2 returns one row per sale line, with the batch name as vSize, the subgroup
            // name as vDescription and one matching tax percent as dTaxPercent (0 when the line
            // has none). The inner joins drop any line without a Sale batch transaction or a
            // batch.
            sbQuery.AppendLine("SELECT     SIT.iDocNo, ");
            sbQuery.AppendLine("           IT.vItemFullName, ");
            sbQuery.AppendLine("           IT.vNote, ");
            sbQuery.AppendLine("           SIT.dMainQty, ");
            sbQuery.AppendLine("           IB.vBatchName AS vSize, ");
            sbQuery.AppendLine("           SIT.dRate, ");
            sbQuery.AppendLine("           SIT.dProductValue, ");
            sbQuery.AppendLine("           SIT.dTaxTotal, ");
            sbQuery.AppendLine("           SIT.dNetTotal, ");
            sbQuery.AppendLine("           (SELECT vSGroupName FROM sgroup WHERE iSGroupCode = IT.iSGroupCode ) AS vDescription, ");
            sbQuery.AppendLine("           ISNULL((SELECT TOP 1 dPercent FROM SaleTaxes AS ST WHERE ST.iDocNo= SIT.iDocNo AND  ST.iItemSL=SIT.iSL),0) AS dTaxPercent, ");
            sbQuery.AppendLine("           SIT.iSL ");
            sbQuery.AppendLine("FROM        SaleItems AS SIT INNER JOIN ");
            sbQuery.AppendLine("                      Items AS IT ON SIT.iItemCode = IT.iItemCode INNER JOIN ");
            sbQuery.AppendLine("                      ItemBatchTransaction AS IBT ON SIT.iDocNo = IBT.iDocIDRef AND SIT.iSL = IBT.iDocRowSL INNER JOIN ");
            sbQuery.AppendLine("                      ItemsBatch AS IB ON IBT.iBatchID = IB.iBatchID ");
            sbQuery.AppendLine(" WHERE       (SIT.iDocNo =  @iDocNo) AND (IBT.vDocType = N'Sale') ");
            command.CommandText = sbQuery.ToString();
            _dtItemInformation = _dbh.GetInitedDataTableObject(command, true);
            if (_dtItemInformation.Rows.Count == 0)
            {
                throw new Exception("No item found in the sale document");
            }

            sbQuery.Length = 0;
            // Query 3 sums tax amounts per percent for this document, in ascending percent order;
            // a NULL percent is shown as 0.
            sbQuery.AppendLine(" SELECT     ISNULL(dPercent,0) AS dPercent, ");
            sbQuery.AppendLine("            ISNULL(SUM(dAmount),0) AS dAmount ");
            sbQuery.AppendLine(" FROM         SaleTaxes AS ST ");
            sbQuery.AppendLine("              WHERE iDocNo=@iDocNo ");
            sbQuery.AppendLine("              GROUP BY iDocNo,dPercent Order BY dPercent ");
            command.CommandText = sbQuery.ToString();

            _dtTaxInformation = _dbh.GetInitedDataTableObject(command,true);
            // Markers grow by one star per percent in ascending order, so percents 5 and 15 get *
            // and **. Keys are the percent's ToString text, so item lookups must produce the same
            // text for the same value.
            string sStar = "*";
            foreach (DataRow row in _dtTaxInformation.Rows)
            {
                _dictTaxStar.Add(row["dPercent"].ToString() , sStar);
                sStar += "*";
            }



            return true;
        }

        /// <summary>
        /// Generate the header information for the bill.
        /// </summary>
        protected override StringBuilder GenerateCompanyInfoInHeader()
        {
            string sTemp = "";
            StringBuilder sbCompanyHeader = new StringBuilder();

            // INVOICE is always centred. The name and address lines use the alignment set in the
            // bill settings.
            sTemp = LEFTPADDING + CustomBillUtil.getAligned("INVOICE", _totalColWidthinCondencedMode, CBAlign.Center);
            sbCompanyHeader.AppendLine(sTemp);

            sTemp = LEFTPADDING + CustomBillUtil.getAligned(_billInformation.CompanyName, _totalColWidthinCondencedMode, _billInformation.CompanyNameAlign);
            sbCompanyHeader.AppendLine(sTemp);

            sTemp = LEFTPADDING + CustomBillUtil.getAligned(_billInformation.CompanyAddressLine1, _totalColWidthinCondencedMode, _billInformation.CompanyAddressLine1Align);
            sbCompanyHeader.AppendLine(sTemp);

            if (_billInformation.CompanyPhone != string.Empty)
            {
                sTemp = LEFTPADDING + CustomBillUtil.getAligned(_billInformation.CompanyAddressLine2, _totalColWidthinCondencedMode, _billInformation.CompanyPhoneAlign);
                sbCompanyHeader.AppendLine(sTemp);
            }

            return sbCompanyHeader;
        }

        /// <summary>
        /// Generate the separator after the company info header.
        /// </summary>
        protected override StringBuilder GenerateHeaderSeparator()
        {
            string sTemp = "";

            StringBuilder sbHeaderSeparator = new StringBuilder();

            sTemp = LEFTPADDING + LINESEPARATOR;
            sbHeaderSeparator.AppendLine(sTemp);

            return sbHeaderSeparator;
        }

        /// <summary>
        /// Generate the header field for the bill, Party Information will ern appear here.
        /// </summary>
        protected override StringBuilder GeneratePartyInfo()
        {
            string sTemp = "";
            string sTemp2 = "";



            StringBuilder sbPartyInfo = new StringBuilder();

            sTemp2 = _dtBillInformation.Rows[0]["vContactName"].ToString();

            // An empty contact name marks a cash sale: the party line reads To Cash and no address
            // line follows.
            bool bFreefall = false;
            if (sTemp2.Length <= 0)
                bFreefall = true;


            // The invoice number, zero-padded to five digits in a 22-column left field, and the
            // date, in a 20-column right field, fill 42 columns; iShowID 42 gives INV.NO:00042.
            // The hh format is a 12-hour clock with no AM/PM marker.
            sTemp = LEFTPADDING + CustomBillUtil.getAligned("INV.NO:" + Convert.ToInt32(_dtBillInformation.Rows[0]["iShowID"]).ToString("00000"), _i1StPartyColWidth, CBAlign.Left);
            sTemp2 = "DT.: " + Convert.ToDateTime(_dtBillInformation.Rows[0]["dteDocDate"]).ToString("dd/MM/yy hh:mm");
            sTemp2 = CustomBillUtil.getAligned(sTemp2, _i2StPartyColWidth, CBAlign.Right);
            
            sbPartyInfo.AppendLine(sTemp + sTemp2);
            //Vendor
            if (bFreefall)
            {
                sTemp = LEFTPADDING + CustomBillUtil.getAligned("To Cash", _totalColWidthinCondencedMode, CBAlign.Left);
            }
            else
            {
                sTemp = LEFTPADDING + CustomBillUtil.getAligned("To " + _dtBillInformation.Rows[0]["vContactName"], _totalColWidthinCondencedMode, CBAlign.Left);
            }
            sbPartyInfo.AppendLine(sTemp);

            sTemp2= "";
            sTemp = "";
            if (!bFreefall)
            {
                // The address line is added only when the ledger address is not empty, so the
                // party block has two or three lines.
                sTemp2 = _dtBillInformation.Rows[0]["vAddress"].ToString();
                if (sTemp2.Length >= 1)
                {
                    sTemp2 = LEFTPADDING + CustomBillUtil.getAligned(sTemp2, _totalColWidthinCondencedMode, CBAlign.Left);
                    sbPartyInfo.AppendLine(sTemp2);
                }
            }

            return sbPartyInfo;
        }

        /// <summary>
        /// Generate the separator before the Party information section start only.
        /// This will not appear again for all the page.
        /// </summary>
        protected override StringBuilder GeneratePartySeparator()
        {
            // Returns null. The assembly loop checks for null and adds nothing.
            return null;
        }

        /// <summary>
        /// Retrieve allthe bill fields information.
        /// This fields are used to generate the bill header and the later content.
        /// </summary>
        protected override ReportField[] GetBillFields()
        {
            // Fields marked DataType.TEXT are printed as raw column values. Fields marked
            // DataType.NUMBER are formatted as numbers in GenerateItemsPerPage, with a null treated
            // as 0.
            _arrayReportField = new ReportField[6];

            for (int i = 0; i < 6; i++)
            {
                _arrayReportField[i] = new ReportField();
            }

            // SL is a TEXT field, so the sale line number iSL is printed as stored rather than
            // through number formatting.
            _arrayReportField[0]._FieldName = "SL";
            _arrayReportField[0]._iFieldAlign = CBAlign.Center;
            _arrayReportField[0]._iFieldLength = _i1StItemColWidth;
            _arrayReportField[0]._TableFieldName = "iSL";
            _arrayReportField[0]._iCondensedModeFieldLength = _i1StItemColWidth;
            _arrayReportField[0]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[1]._FieldName = "Description";
            _arrayReportField[1]._iFieldAlign = CBAlign.Left;
            _arrayReportField[1]._iFieldLength = _i2StItemColWidth;
            // The Description column shows vNote. The subgroup name (vDescription) goes on a
            // separate, indented line under the item.
            _arrayReportField[1]._TableFieldName = "vNote";
            _arrayReportField[1]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[2]._FieldName = "Sz";
            _arrayReportField[2]._iFieldAlign = CBAlign.Center;
            _arrayReportField[2]._iFieldLength = _i3StItemColWidth;
            // The two-column Sz field holds the batch name aliased as vSize.
            _arrayReportField[2]._TableFieldName = "vSize";
            _arrayReportField[2]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[3]._FieldName = "Pair";
            _arrayReportField[3]._iFieldAlign = CBAlign.Center;
            _arrayReportField[3]._iFieldLength = _i4StItemColWidth;
            _arrayReportField[3]._TableFieldName = "dMainQty";
            // Pair prints the quantity with no decimals (2.0 becomes 2), while Rate and Amount use
            // two decimals.
            _arrayReportField[3]._DataType = ReportField.DataType.NUMBER;

            _arrayReportField[4]._FieldName = "Rate";
            _arrayReportField[4]._iFieldAlign = CBAlign.Center;
            _arrayReportField[4]._iFieldLength = _i5StItemColWidth;
            _arrayReportField[4]._TableFieldName = "dRate";
            _arrayReportField[4]._DataType = ReportField.DataType.NUMBER;

            _arrayReportField[5]._FieldName = "Amount";
            _arrayReportField[5]._iFieldAlign = CBAlign.Center;
            _arrayReportField[5]._iFieldLength = _i6StItemColWidth;
            // Amount shows dNetTotal, followed by the item's tax marker.
            _arrayReportField[5]._TableFieldName = "dNetTotal";
            _arrayReportField[5]._DataType = ReportField.DataType.NUMBER;

            return _arrayReportField;
        }


        /// <summary>
        /// Generate the heading of the item fieds.
        /// </summary>
        protected override StringBuilder GenerateItemHeading(ReportField[] billFields)
        {
            StringBuilder sbItemHeading = new StringBuilder();
            // A separator line goes before and after the column-title row.
            string sItem = LEFTPADDING + LINESEPARATOR;
            sbItemHeading.AppendLine(sItem);


            // getBillItemHeader receives the field definitions and the first character of
            // SEPARATOR, a space.
            String sTemp = CustomBillUtil.getBillItemHeader(billFields, SEPARATOR[0]);
            sbItemHeading.AppendLine(sTemp);

            sItem = LEFTPADDING + LINESEPARATOR;
            sbItemHeading.AppendLine(sItem);

            return sbItemHeading;
        }

        /// <summary>
        /// Generate the item for the bill.
        /// </summary>
        protected override StringBuilder[] GenerateItemsPerPage()
        {
            string sTempItem = "";
            object TempBillField;
            // Reset to zero here, so a repeated call does not carry an earlier total over.
            _dPageValueTotal = 0.0;
            int c = 0;

            List<StringBuilder> sbItems = new List<StringBuilder>();

            int iItemPerPage = _billInformation.TotalNumberOfLinesInBill;
            sTempItem = "";
            // The line counter starts after the header and party lines plus 2 (see LinePrinted),
            // then gains one per item row and one per description line. With 9 starting lines and
            // 5 items that each have a subgroup name, it ends at 9 + 10 = 19.
            int uPageCtr = LinePrinted();
            sbItems.Add(new StringBuilder());
            string tempvDescription = "";
            double RequireLineAfterEachItem = 0.0;
            for (int i = 0; i < _dtItemInformation.Rows.Count; i++)
            {
                // c is always 0, because only one StringBuilder is ever added.
                c = sbItems.Count - 1;

                sTempItem = "";
                for (int j = 0; j < _arrayReportField.Length; j++)
                {
                    if (_arrayReportField[j]._DataType == ReportField.DataType.NUMBER)
                    {
                        TempBillField = _dtItemInformation.Rows[i][_arrayReportField[j]._TableFieldName];
                        // NUMBER values that are DBNull or null print as 0.
                        if (TempBillField == DBNull.Value ||TempBillField == null)
                        {
                            TempBillField = 0.00;
                        }
                        if (_arrayReportField[j]._FieldName == "SL" || _arrayReportField[j]._FieldName == "Pair")
                        {
                            sTempItem += CustomBillUtil.getAligned(Convert.ToDouble(TempBillField).ToString("0"), _arrayReportField[j]._iFieldLength, _arrayReportField[j]._iFieldAlign);
                        }
                        else if (_arrayReportField[j]._FieldName == "Amount")
                        {
                            // Amount is aligned in two columns fewer than its width, leaving room
                            // for the tax marker. A line whose percent has no marker, such as 0
                            // when the document has no tax rows, gets none.
                            sTempItem += CustomBillUtil.getAligned(Convert.ToDouble(TempBillField).ToString("0.00"), _arrayReportField[j]._iFieldLength - 2, _arrayReportField[j]._iFieldAlign);
                            string tempTax = _dtItemInformation.Rows[i]["dTaxPercent"].ToString();
                            
                            if (_dictTaxStar.ContainsKey(tempTax))
                            {
                                sTempItem += _dictTaxStar[tempTax];
                            }
                        }
                        else
                        {
                            sTempItem += CustomBillUtil.getAligned(Convert.ToDouble(TempBillField).ToString("0.00"), _arrayReportField[j]._iFieldLength, _arrayReportField[j]._iFieldAlign);
                        }

                    }
                    else if (_arrayReportField[j]._DataType == ReportField.DataType.TEXT)
                    {
                        // TEXT values go to getAligned as raw column objects.
                        sTempItem += CustomBillUtil.getAligned( _dtItemInformation.Rows[i][_arrayReportField[j]._TableFieldName], _arrayReportField[j]._iFieldLength, _arrayReportField[j]._iFieldAlign);
                    }
                    if (j < _arrayReportField.Length)
                    {
                        sTempItem += SEPARATOR;
                    }

                }
                 // Adds each row's dNetTotal to the bill total that is passed to the next-page
                 // footer.
                 _dPageValueTotal += Convert.ToDouble(_dtItemInformation.Rows[i]["dNetTotal"]);
                RequireLineAfterEachItem += _dPageValueTotal;

                sbItems[c].AppendLine(sTempItem);

                tempvDescription = _dtItemInformation.Rows[i]["vDescription"].ToString();
                // A non-empty subgroup name adds a second line, indented by the five-space padding
                // plus four more spaces and fitted to 22 columns, and counts as one more printed
                // line.
                if (tempvDescription.Length > 0)
                {
                    sTempItem = LEFTPADDING +"    "+ CustomBillUtil.getAligned(tempvDescription, _i2StPartyColWidth, CBAlign.Left);
                    sbItems[c].AppendLine(sTempItem);
                    uPageCtr++;
                }

                uPageCtr++;
            }
            // Saved for LinePrintedInTheLastPage, which the page-fill step in
            // GetProcessedBillFilePath reads.
            _iLinePrintedSoFarInTheLastPage = uPageCtr;
            return sbItems.ToArray();
        }

        /// <summary>
        /// Counts the non-empty lines of a newly generated company header and party block, then
        /// adds 2; a 4-line header and a 3-line party block give 9. Both generators run again here,
        /// so _dtBillInformation must already be loaded.
        /// </summary>
        private int LinePrinted()
        {
            int ctr1 = 0;
            string sTest = "";
            sTest = GenerateCompanyInfoInHeader().ToString();
            ctr1 += sTest.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;

            sTest = GeneratePartyInfo().ToString();

            return ctr1 + sTest.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length + 2;
        }

        protected override StringBuilder GenerateLastPageItemFooterIfAny(int iBillPageNoPrintCtr)
        {
            // Forwards the accumulated item total; GenerateFooterForNextPage returns an empty
            // builder, so nothing is printed.
            return GenerateFooterForNextPage(iBillPageNoPrintCtr , _dPageValueTotal);
        }

        protected override StringBuilder GenerateBillFooter()
        {
            string sTemp1 = "";
            StringBuilder sbBillFooter = new StringBuilder();
            string sVAT;
            string sTermCondition;
            string[] arryTermAndCondition ;
            // The words come from dNetBalance converted to a 64-bit integer, which rounds to the
            // nearest whole number with halves going to the even one: 1234.50 gives 1234 and
            // 1235.50 gives 1236. Only is appended directly after numberToWord's text.
            string sInWord = CustomBillUtil.numberToWord(Convert.ToInt64(_dtBillInformation.Rows[0]["dNetBalance"])) + "Only";

            sTemp1 = LEFTPADDING + LINESEPARATOR;
            sbBillFooter.AppendLine(sTemp1);


            string sTemp = "";

            //dNetBalance
            sTemp1 = "Total " + CustomBillUtil.getAligned(Convert.ToDouble(_dtBillInformation.Rows[0]["dNetBalance"]).ToString("0.00"), 8, CBAlign.Center);
            // The net balance is centred in 8 columns after Total, then the whole label is centred
            // in 42 columns.
            sTemp1 = LEFTPADDING + CustomBillUtil.getAligned(sTemp1, _totalColWidthinCondencedMode, CBAlign.Center);
            sbBillFooter.AppendLine(sTemp1);

            sTemp1 = LEFTPADDING + LINESEPARATOR;
            sbBillFooter.AppendLine(sTemp1);

            sTemp1 = LEFTPADDING + CustomBillUtil.getAligned(sInWord, _totalColWidthinCondencedMode, CBAlign.Left);
            sbBillFooter.AppendLine(sTemp1);

            sTemp1 = LEFTPADDING + LINESEPARATOR;
            sbBillFooter.AppendLine(sTemp1);

            string ssvc;
            if (_dtTaxInformation != null || _dtTaxInformation.Rows.Count >= 1)
            {
                // One VAT line per tax percent, in ascending order, each starting with the same
                // star marker the item rows use, fitted to 2 columns, then the percent with two
                // decimals centred in 5 columns and the summed amount.
                foreach (DataRow row in _dtTaxInformation.Rows)
                {
                    ssvc = row["dPercent"].ToString();

                    if (_dictTaxStar.ContainsKey(ssvc))
                    {
                        ssvc = CustomBillUtil.getAligned(_dictTaxStar[ssvc], 2, CBAlign.Left);
                    }
                    else
                    {
                        ssvc = "*";
                    }
                    sTemp1 = CustomBillUtil.getAligned(Convert.ToDouble(row["dPercent"]).ToString("0.00"), 5, CBAlign.Center);
                    sTemp1 = LEFTPADDING + CustomBillUtil.getAligned(ssvc + sTemp1 + "% VAT Collected : " + Convert.ToDouble(row["dAmount"]).ToString("0.00"), _totalColWidthinCondencedMode, CBAlign.Left);
                    sbBillFooter.AppendLine(sTemp1);
                }
            }

            sTermCondition = _billInformation.BillTermCondition;

            // Terms are split on CR and LF with empty entries dropped, so blank lines in the
            // setting are not printed; each remaining line is trimmed before alignment.
            arryTermAndCondition = sTermCondition.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);



            // The VAT number line appears only when CompanyVAT is not empty, after the tax lines
            // and before the terms.
            if (_billInformation.CompanyVAT.Length >= 1)
            {
                sVAT = "VAT : " + _billInformation.CompanyVAT;

                sTemp1 = LEFTPADDING + sVAT;
                sbBillFooter.AppendLine(sTemp1);
            }


            if (arryTermAndCondition.Count() >= 1)
            {
                for (int j = 0; j < arryTermAndCondition.Count(); j++)
                {
                    sTemp1 = arryTermAndCondition[j].Trim();
                    sTemp1 = LEFTPADDING + CustomBillUtil.getAligned(sTemp1, _totalColWidthinCondencedMode, CBAlign.Left);
                    sbBillFooter.AppendLine(sTemp1);
                }
            }
            // A blank spacer line, which the footer line count in GetProcessedBillFilePath skips.
            sbBillFooter.AppendLine("");

            sTemp1 = LEFTPADDING + CustomBillUtil.getAligned(_billInformation.ApplicationTitle, _totalColWidthinCondencedMode, CBAlign.Center);
            sbBillFooter.AppendLine(sTemp1);


            // The cut command gets its own line through AppendLine, then a lone line feed with no
            // carriage return ends the footer.
            sbBillFooter.AppendLine(CUTTCOMMAND);

            sbBillFooter.Append(LINEFEED);
            return sbBillFooter;
        }

        protected override int LinePrintedInTheLastPage()
        {
            return _iLinePrintedSoFarInTheLastPage;
        }

        protected override bool NoPageBreak()
        {
            // Returning true turns off the page-fill step in GetProcessedBillFilePath.
            return true;
        }

        protected override int TotalLinesPerPage()
        {
            // Lines per page come from TotalNumberOfLinesInBill in the bill settings; the
            // page-fill step adds 2 to this.
            return _billInformation.TotalNumberOfLinesInBill;
        }

        #endregion
        /// <summary>
        /// Returns an empty builder, so the per-page footer adds no text and no lines.
        /// </summary>
        private StringBuilder GenerateFooterForNextPage(int pageNumber, double dAmount )
        {
            StringBuilder sb = new StringBuilder();

            return sb;
        }
    }
}
