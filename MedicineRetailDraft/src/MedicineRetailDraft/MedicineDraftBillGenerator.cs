/*
 * Turns one sale document into a plain-text draft bill for a fixed-width printer and writes it to
 * a temporary file. GetProcessedBillFilePath drives the work: initialize loads the bill row and
 * the item rows into two DataTables, then the Generate methods build the header, party block, item
 * heading, paged item rows and footer as StringBuilders from those tables and the BillSetting.
 * Order matters, because every generator reads the tables set by initialize and
 * GenerateItemsPerPage reads the field array set by GetBillFields. Pages end with a page-total
 * footer and a form feed, and the finished bill is repeated once per copy.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Template.DraftBill;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.IO;

namespace MedicineRetailDraft
{
    /// <summary>
    /// Define how to generate the bill
    /// </summary>
    class MedicineDraftBillGenerator : BillGenarationProcess
    {
        
        /// <summary>
        /// Database helper used for the connection and for filling DataTables; it is set by the
        /// constructor and not replaced afterwards.
        /// </summary>
        DBH _dbh = null;
        /// <summary>
        /// Printer and company settings: company lines, page length (TotalNumberOfLinesInBill),
        /// terms text and application title.
        /// </summary>
        BillSetting _billInformation = null;
        /// <summary>
        /// One row per sold batch line, filled by the second query in initialize; its column names
        /// match the _TableFieldName values of the report fields.
        /// </summary>
        DataTable _dtItemInformation = null;
        /// <summary>
        /// Holds at least one row once initialize succeeds, since initialize throws otherwise;
        /// every reader uses only Rows[0].
        /// </summary>
        DataTable _dtBillInformation = null;
        long _iBillID = -1;
        
        const char _escChar = (char)27;
        const char _reverseFeedCommandChar = (char)106;
        const char _reverseFeedAmountChar = (char)49;
        /// <summary>
        /// Three-character escape sequence (ESC, 'j', '1') placed at the very start of every
        /// company header block.
        /// </summary>
        readonly string REVERSE_LINE_FEED = new string(new char[] { _escChar, _reverseFeedCommandChar, _reverseFeedAmountChar });
       
        const int _totalColWidthinCondencedMode = 136;
        /// <summary>
        /// Width of a full printed line in normal mode; the footer lines are aligned to it, and the
        /// two 39-wide header columns plus the one-space SEPARATOR also add up to 79.
        /// </summary>
        const int _TotalColWidthInNormalMode = 79;
      
        const string SEPARATOR = @" ";
        /// <summary>
        /// Full-width rule printed below the header, around the item heading and in the bill and
        /// page footers.
        /// </summary>
        const string LINESEPARATOR = @"-------------------------------------------------------------------------------";

        /// <summary>
        /// ESC W 1 and ESC W 0 bracket the company name, so only that text is printed double width.
        /// </summary>
        readonly string DOUBLE_WIDTH_START = new string(new char[] { _escChar, "W"[0], "1"[0] });
        readonly string DOUBLE_WIDTH_END = new string(new char[] { _escChar, "W"[0], "0"[0] });

        /// <summary>
        /// Left and right header column widths; with SEPARATOR between them a header row is 39 + 1
        /// + 39 = 79 characters.
        /// </summary>
        const int _i1StCompanyInfoWidth = 39;
        const int _i2ndCompanyInfoWidth = 39;
        
        const int _i1StPartyColWidth = 39;
        const int _i2StPartyColWidth = 39;

        ReportField[] _arrayReportField;

        #region Report Fields
        /// <summary>
        /// Item column widths in field order Q, +, L, Pac, Particulars, SCH, MFG, Batch, Exp, Rate,
        /// Amount; they total 69, though the row builder prints Particulars at a fixed 20 and skips
        /// SCH.
        /// </summary>
        const int _i1StItemColWidth = 3;
        const int _i2StItemColWidth = 2;
        const int _i3StItemColWidth = 3;
        const int _i4StItemColWidth = 3;
        const int _i5StItemColWidth = 17;
        const int _i6StItemColWidth = 3;
        const int _i7StItemColWidth = 8;
        const int _i8StItemColWidth = 9;
        const int _i9StItemColWidth = 5;
        const int _i10StItemColWidth = 8;
        const int _i11StItemColWidth = 8;
     
        #endregion

        /// <summary>
        /// Only stores its arguments; no database work happens until initialize runs from
        /// GetProcessedBillFilePath.
        /// </summary>
        public MedicineDraftBillGenerator(DBH dbh, BillSetting billSetting, long iDocNo)
        {
            _dbh = dbh;
            _billInformation = billSetting;
            _iBillID = iDocNo;
        }

        /// <summary>
        /// Loads the bill header row and its item rows for _iBillID. An empty result from either
        /// query throws an exception instead of returning false, so when it returns at all it
        /// returns true.
        /// </summary>
        protected override bool initialize()
        {
            StringBuilder sbQuery = new StringBuilder();
            // One command object serves both queries, so the @iDocNo parameter added below is
            // reused by the item query.
            SqlCommand objFindDetailCmd = _dbh.GetConnection().CreateCommand();

            sbQuery.AppendLine("SELECT     SB.iDocNo, ");
            sbQuery.AppendLine("           SB.iShowID, ");
            sbQuery.AppendLine("           SB.dteDocDate, ");
            sbQuery.AppendLine("           SB.dTotalProductValue, ");
            sbQuery.AppendLine("           SB.dDiscountTotal, ");
            sbQuery.AppendLine("           SB.dTaxTotal, ");
            sbQuery.AppendLine("           SB.dTermTotal, ");
            sbQuery.AppendLine("           SB.dNetBalance, ");
            sbQuery.AppendLine("           GL.vContactName,  ");
            sbQuery.AppendLine("           GL.vPhone,  ");
            sbQuery.AppendLine("           GL.vAddress, ");
            sbQuery.AppendLine("           SB.vRemarks, ");
            // Correlated subquery for the agent's name; with no matching ledger it yields NULL,
            // which the party block reads as an empty string and skips.
            sbQuery.AppendLine("           (SELECT vContactName FROM GLedger Where iLedgerID = SB.iAgentID) AS vAgentName ");
            sbQuery.AppendLine(" FROM         SaleBill AS SB INNER JOIN ");
            sbQuery.AppendLine("                      GLedger AS GL ON SB.iDRLedgerID = GL.iLedgerID ");
            sbQuery.AppendLine(" WHERE (SB.iDocNo = @iDocNo)");
            objFindDetailCmd.CommandText = sbQuery.ToString();
            objFindDetailCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = _iBillID;
            _dtBillInformation = _dbh.GetInitedDataTableObject(objFindDetailCmd, true);

            // A document number with no SaleBill row joined to a GLedger row through iDRLedgerID
            // ends here with an exception.
            if (_dtBillInformation.Rows.Count < 1)
            {
                throw new Exception("No Sale data found based on the parameter supplied");
            }

            // Clearing the builder keeps the same command and its @iDocNo parameter for the second
            // query.
            sbQuery.Length = 0;
            sbQuery.AppendLine(" SELECT     IBT.iShowDocID, ");
            sbQuery.AppendLine("            IT.vItemFullName, ");
            // The total quantity in the small unit is split into whole packs and a loose remainder
            // by the pack conversion factor; 25 units with a factor of 10 give dQuantity 2 and
            // dLooseQty 5. A factor of 0 makes SQL Server raise a divide-by-zero error and the
            // fill fails.
            sbQuery.AppendLine("            CONVERT(BIGINT,ABS(IBT.dTotalQtyPU)) % CONVERT(BIGINT,ABS(IT.dUnitConvFactor)) AS dLooseQty, ");
            sbQuery.AppendLine("            CONVERT(BIGINT,ABS(IBT.dTotalQtyPU)) / CONVERT(BIGINT,IT.dUnitConvFactor) AS dQuantity, ");
            sbQuery.AppendLine("            IT.dUnitConvFactor AS dPackQty, ");
            sbQuery.AppendLine("            IB.vBatchName, ");
            sbQuery.AppendLine("            PG.vPGroupName AS vMFG, ");
            sbQuery.AppendLine("            IB.dteDate AS dteExpDate, ");
            sbQuery.AppendLine("            IBT.dMainQty, ");
            sbQuery.AppendLine("            IB.dSalRateSU AS dRate, ");
            sbQuery.AppendLine("            IBT.dAmount ");
            sbQuery.AppendLine(" FROM           Items AS IT INNER JOIN ");
            sbQuery.AppendLine("                      ItemsBatch AS IB ON IT.iItemCode = IB.iItemCode INNER JOIN ");
            sbQuery.AppendLine("                      ItemBatchTransaction AS IBT ON IB.iBatchID = IBT.iBatchID INNER JOIN ");
            sbQuery.AppendLine("                      Units AS PU ON IT.iPUnitCode = PU.iUnitCode INNER JOIN ");
            sbQuery.AppendLine("                      Units AS SU ON IT.iSUnitCode = SU.iUnitCode INNER JOIN ");
            sbQuery.AppendLine("                      PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode ");
            // Only transactions of type 'Sale' that refer to this document are printed.
            sbQuery.AppendLine("                      WHERE     (IBT.iDocIDRef=  @iDocNo ) AND IBT.vDocType=N'Sale' ");
            objFindDetailCmd.CommandText = sbQuery.ToString();
            _dtItemInformation = _dbh.GetInitedDataTableObject(objFindDetailCmd, true);

            // A bill with no item lines is refused rather than printed as an empty draft.
            if (_dtItemInformation.Rows.Count == 0)
            {
                throw new Exception("No item found in the sale document");
            }

            return true;
        }
        /// <summary>
        /// generate header details of a Bill(Company name, address) only one line separator is added after this info
        /// </summary>
        protected override StringBuilder GenerateCompanyInfoInHeader()
        {
            string strRowInfo = "";
            StringBuilder sbCompanyInfo = new StringBuilder();
            // The escape sequence is appended without a line break, so it shares the first counted
            // line with the company name when LinePrinted splits this block.
            sbCompanyInfo.Append(REVERSE_LINE_FEED);
            // The name sits in the 39-wide left column, between DraftUtil.B and DraftUtil._B and
            // inside the double-width start and end codes.
            strRowInfo = DraftUtil.B + DOUBLE_WIDTH_START + CustomBillUtil.getAligned(_billInformation.CompanyName, _i1StCompanyInfoWidth, CBAlign.Left) + DraftUtil._B + DOUBLE_WIDTH_END;
            
            sbCompanyInfo.AppendLine(strRowInfo);
            // Address on the left and the membership number, taken from CompanyServiceTaxNo,
            // centered on the right; the label is printed even when the number is empty.
            strRowInfo = CustomBillUtil.getAligned(_billInformation.CompanyAddressLine1, _i1StCompanyInfoWidth, CBAlign.Left) + SEPARATOR+
                CustomBillUtil.getAligned("BCDA Membership No : "+_billInformation.CompanyServiceTaxNo, _i2ndCompanyInfoWidth, CBAlign.Center);
            sbCompanyInfo.AppendLine(strRowInfo);

            // Phone on the left and drug licence number centered on the right, again with the
            // label always printed.
            strRowInfo = CustomBillUtil.getAligned(_billInformation.CompanyPhone, _i1StCompanyInfoWidth, CBAlign.Left) + SEPARATOR +
                CustomBillUtil.getAligned("Drug License No : "+_billInformation.CompanyDrugLicenseNo, _i2ndCompanyInfoWidth, CBAlign.Center);
            sbCompanyInfo.AppendLine(strRowInfo);

            return sbCompanyInfo;
        }

        /// <summary>
        /// Line separator printed below the company header
        /// </summary>
        protected override StringBuilder GenerateHeaderSeparator()
        {
            StringBuilder sbHederSeparator = new StringBuilder();
            sbHederSeparator.AppendLine(LINESEPARATOR);

            return sbHederSeparator;
        }


        /// <summary>
        /// Party details on the left, date and invoice number on the right
        /// </summary>
        protected override StringBuilder GeneratePartyInfo()
        {
            string strRowInfo = "";
            string strPhone="";
            
            StringBuilder sbPartyInfo = new StringBuilder();
            // vContactName decides the layout: an empty name, or a NULL whose ToString is empty,
            // is treated as a cash sale.
            strPhone = _dtBillInformation.Rows[0]["vContactName"].ToString();
            bool isCashSale = false;
            if (strPhone.Length <= 0)
            { //Let take it as a cash sale
                isCashSale = true;
            }
            if (isCashSale)
            {
                strRowInfo = CustomBillUtil.getAligned("To", _i1StPartyColWidth, CBAlign.Left);
                // The date goes through a string and back, so it is parsed with the current
                // culture's date format; the cash layout shows hours and minutes only.
                DateTime dtDate=Convert.ToDateTime(_dtBillInformation.Rows[0]["dteDocDate"].ToString());
                strRowInfo += SEPARATOR + CustomBillUtil.getAligned("Date. " + dtDate.ToString("dd/MM/yyyy hh:mm"), _i2StPartyColWidth, CBAlign.Center);
                sbPartyInfo.AppendLine(strRowInfo);
                strRowInfo = CustomBillUtil.getAligned("Cash", _i1StPartyColWidth, CBAlign.Left);
                // iShowID is padded to five digits, so 42 prints as INV. NO: 00042, while values
                // longer than five digits print in full.
                strRowInfo += SEPARATOR + CustomBillUtil.getAligned("INV. NO: " + Convert.ToInt32(_dtBillInformation.Rows[0]["iShowID"]).ToString("00000"), _i2StPartyColWidth, CBAlign.Center);
                sbPartyInfo.AppendLine(strRowInfo);
                // Remarks and agent name each get their own line only when non-blank after
                // trimming, so the cash block is two to four lines long.
                strRowInfo = _dtBillInformation.Rows[0]["vRemarks"].ToString().Trim();
                if (strRowInfo != string.Empty)
                {
                    strRowInfo = CustomBillUtil.getAligned(strRowInfo, _i2StPartyColWidth, CBAlign.Left);
                    sbPartyInfo.AppendLine(strRowInfo);
                }
                strRowInfo = _dtBillInformation.Rows[0]["vAgentName"].ToString().Trim();
                if (strRowInfo != string.Empty)
                {
                    strRowInfo = CustomBillUtil.getAligned(strRowInfo, _i2StPartyColWidth, CBAlign.Left);
                    sbPartyInfo.AppendLine(strRowInfo);
                }
            }
            else
            {
                strRowInfo = CustomBillUtil.getAligned("To", _i1StPartyColWidth, CBAlign.Left);
                DateTime dtDate=Convert.ToDateTime(_dtBillInformation.Rows[0]["dteDocDate"].ToString());
                // The credit layout shows the time with seconds, unlike the cash layout.
                strRowInfo += SEPARATOR + CustomBillUtil.getAligned("Date. " + dtDate.ToString("dd/MM/yyyy hh:mm:ss"), _i2StPartyColWidth, CBAlign.Center);
                sbPartyInfo.AppendLine(strRowInfo);
                // The contact name fills the 39-wide left column and the invoice number follows
                // directly after it, not in a centered right column as in the cash layout.
                strRowInfo = CustomBillUtil.getAligned( _dtBillInformation.Rows[0]["vContactName"], _i1StPartyColWidth, CBAlign.Left);
                strRowInfo = strRowInfo + " INV. NO:" + Convert.ToInt32(_dtBillInformation.Rows[0]["iShowID"]).ToString("00000");
                sbPartyInfo.AppendLine(strRowInfo);
                // Address and phone lines appear only when non-empty, so this block is also two to
                // four lines long.
                strPhone = _dtBillInformation.Rows[0]["vAddress"].ToString();
                if (strPhone.Length > 0)
                {
                    strPhone = CustomBillUtil.getAligned(strPhone, _i1StPartyColWidth, CBAlign.Left);
                    sbPartyInfo.AppendLine(strPhone);
                }
                strPhone = _dtBillInformation.Rows[0]["vPhone"].ToString();
                if (strPhone.Length > 0)
                {
                    strPhone = CustomBillUtil.getAligned(strPhone, _i1StPartyColWidth, CBAlign.Left);
                    sbPartyInfo.AppendLine(strPhone);
                }
                
            }
            return sbPartyInfo;
            
        }


        /// <summary>
        /// upper right and left
        /// </summary>
        protected override StringBuilder GeneratePartySeparator()
        {
            // No party separator is printed; GetProcessedBillFilePath skips null blocks.
            return null;
        }



        /// <summary>
        /// Builds the eleven column definitions and also keeps them in _arrayReportField, which
        /// GenerateItemsPerPage reads, so this must run before the item rows are built. The order
        /// here is the printed column order; '+' and 'SCH' have no table column, '+' being printed
        /// as blanks and 'SCH' left out of item rows.
        /// </summary>
        protected override ReportField[] GetBillFields()
        {
            _arrayReportField = new ReportField[11];
            for (int i = 0; i < 11; i++)
            {
                _arrayReportField[i] = new ReportField();
            }
            // Q and L are typed TEXT, so their row values go through the plain text branch without
            // the number formats.
            _arrayReportField[0]._FieldName = "Q";
            _arrayReportField[0]._iFieldAlign = CBAlign.Center;
            _arrayReportField[0]._iFieldLength = _i1StItemColWidth;
            _arrayReportField[0]._TableFieldName = "dQuantity";
            _arrayReportField[0]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[1]._FieldName = "+";
            _arrayReportField[1]._iFieldAlign = CBAlign.Right;
            _arrayReportField[1]._iFieldLength = _i2StItemColWidth;
            _arrayReportField[1]._TableFieldName = "";
            _arrayReportField[1]._DataType = ReportField.DataType.TEXT;


            _arrayReportField[2]._FieldName = "L";
            _arrayReportField[2]._iFieldAlign = CBAlign.Center;
            _arrayReportField[2]._iFieldLength = _i3StItemColWidth;
            _arrayReportField[2]._TableFieldName = "dLooseQty";
            _arrayReportField[2]._DataType = ReportField.DataType.TEXT;


            _arrayReportField[3]._FieldName = "Pac";
            _arrayReportField[3]._iFieldAlign = CBAlign.Center;
            _arrayReportField[3]._iFieldLength = _i4StItemColWidth;
            _arrayReportField[3]._TableFieldName = "dPackQty";
            _arrayReportField[3]._DataType = ReportField.DataType.NUMBER;

            _arrayReportField[4]._FieldName = "Particulars";
            _arrayReportField[4]._iFieldAlign = CBAlign.Left;
            _arrayReportField[4]._iFieldLength = _i5StItemColWidth;
            _arrayReportField[4]._TableFieldName = "vItemFullName";
            _arrayReportField[4]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[5]._FieldName = "SCH";
            _arrayReportField[5]._iFieldAlign = CBAlign.Left;
            _arrayReportField[5]._iFieldLength = _i6StItemColWidth;
            _arrayReportField[5]._TableFieldName = "";
            _arrayReportField[5]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[6]._FieldName = "MFG";
            _arrayReportField[6]._iFieldAlign = CBAlign.Left;
            _arrayReportField[6]._iFieldLength = _i7StItemColWidth;
            _arrayReportField[6]._TableFieldName = "vMFG";
            _arrayReportField[6]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[7]._FieldName = "Batch";
            _arrayReportField[7]._iFieldAlign = CBAlign.Left;
            _arrayReportField[7]._iFieldLength = _i8StItemColWidth;
            _arrayReportField[7]._TableFieldName = "vBatchName";
            _arrayReportField[7]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[8]._FieldName = "Exp";
            _arrayReportField[8]._iFieldAlign = CBAlign.Left;
            _arrayReportField[8]._iFieldLength = _i9StItemColWidth;
            _arrayReportField[8]._TableFieldName = "dteExpDate";
            // DATE fields are printed as MM/yy in a 5-wide column.
            _arrayReportField[8]._DataType = ReportField.DataType.DATE;

            _arrayReportField[9]._FieldName = "Rate";
            _arrayReportField[9]._iFieldAlign = CBAlign.Center;
            _arrayReportField[9]._iFieldLength = _i10StItemColWidth;
            _arrayReportField[9]._TableFieldName = "dRate";
            _arrayReportField[9]._DataType = ReportField.DataType.NUMBER;

            _arrayReportField[10]._FieldName = "Amount";
            _arrayReportField[10]._iFieldAlign = CBAlign.Center;
            _arrayReportField[10]._iFieldLength = _i11StItemColWidth;
            _arrayReportField[10]._TableFieldName = "dAmount";
            _arrayReportField[10]._DataType = ReportField.DataType.NUMBER;

            return _arrayReportField;
        }


        /// <summary>
        /// Item column heading enclosed by line separators
        /// </summary>
        protected override StringBuilder GenerateItemHeading(ReportField[] billFields)
        {
            StringBuilder sbItemHeading = new StringBuilder();
            sbItemHeading.AppendLine(LINESEPARATOR);
            string strRowInfo = CustomBillUtil.getBillItemHeader(billFields,' ');
            sbItemHeading.AppendLine(strRowInfo);
            sbItemHeading.AppendLine(LINESEPARATOR);
            return sbItemHeading;
        }

        /// <summary>
        /// Sums dAmount of the items on the page being built and is reset at each page break, so
        /// after GenerateItemsPerPage it holds the last page's total for
        /// GenerateLastPageItemFooterIfAny.
        /// </summary>
        double _dPageValueTotal = 0;
        /// <summary>
        /// Line count of the last page, including header lines and any padding, kept for
        /// LinePrintedInTheLastPage.
        /// </summary>
        int _iLinePrintedSoFarInTheLastPage;
        /// <summary>
        /// Splits the item rows into page bodies. Each page starts counting at LinePrinted();
        /// before each item, once the count reaches TotalNumberOfLinesInBill, the current page gets
        /// a page-total footer and a form feed and a new page starts. With 30 lines per page and 10
        /// header lines, items 1 to 20 go on page one and item 21 opens page two. A setting of 0 or
        /// less disables breaking and gives one page.
        /// </summary>
        protected override StringBuilder[] GenerateItemsPerPage()
        {
            string strItemInfo = "";
            object objTemp = System.DBNull.Value;
            _dPageValueTotal = 0.0d;
            int i1DPageContentIndex = 0;//Last page
            List<StringBuilder> pages = new List<StringBuilder>();
            
            //if _billInfomation.TotalNumberOfLinesInBill is 0 We Do not break the page into multiple Pages for a varialbe height of bill!
            int iTotalRowSizePerPage = _billInformation.TotalNumberOfLinesInBill;
            bool isContinue = iTotalRowSizePerPage <= 0;

            strItemInfo = "";
            int iBillPageNoPrintCtr = 1;//Page no
            int iLinePrintedSoFar = LinePrinted();//Normal Header + Party Heading + Item Column Heading
            pages.Add(new StringBuilder());

            double gTotalPageValue = 0.0d;

            for (int i = 0; i < _dtItemInformation.Rows.Count; i++)
            {
                i1DPageContentIndex = pages.Count - 1;
                if (!isContinue && iLinePrintedSoFar >= iTotalRowSizePerPage)
                {
                    strItemInfo = GenerateFooterForNextPage(iBillPageNoPrintCtr, _dPageValueTotal).ToString();
                    pages[i1DPageContentIndex].AppendLine(strItemInfo);
                    // _formFeedChar ends the printed page; the header blocks for the next page are
                    // added later by GetProcessedBillFilePath, not here.
                    pages[i1DPageContentIndex].Append(_formFeedChar);
                    iLinePrintedSoFar = LinePrinted();
                    _dPageValueTotal = 0.0d;
                    iBillPageNoPrintCtr++;//NextPage
                    pages.Add(new StringBuilder());
                    i1DPageContentIndex = pages.Count - 1;
                }
                strItemInfo = "";
                for (int j = 0; j < _arrayReportField.Length; j++)
                {
                    // SCH has no table column and is skipped entirely, including its trailing
                    // space.
                    if (_arrayReportField[j]._FieldName == "SCH")
                    {
                        continue;
                    }

                    if (_arrayReportField[j]._DataType == ReportField.DataType.NUMBER)
                    {
                        objTemp = _dtItemInformation.Rows[i][_arrayReportField[j]._TableFieldName];
                        // Missing numbers are printed as zero.
                        if ((objTemp == System.DBNull.Value) || (objTemp == null))
                        {
                            objTemp = 0.00;
                        }
                        // Of the three names tested here only Pac is typed NUMBER, so pack size
                        // prints with no decimals; Rate and Amount take two, so 12.5 prints as
                        // 12.50.
                        if (_arrayReportField[j]._FieldName == "Q" || _arrayReportField[j]._FieldName == "L" ||
                            _arrayReportField[j]._FieldName == "Pac")
                        {
                            strItemInfo += CustomBillUtil.getAligned(
                                Convert.ToDouble(objTemp).ToString("0"),
                                _arrayReportField[j]._iFieldLength,
                                _arrayReportField[j]._iFieldAlign);
                        }
                        else
                        {
                            strItemInfo += CustomBillUtil.getAligned(
                                Convert.ToDouble(objTemp).ToString("0.00"),
                                _arrayReportField[j]._iFieldLength,
                                _arrayReportField[j]._iFieldAlign);
                        }
                    }
                    else if (_arrayReportField[j]._DataType == ReportField.DataType.TEXT)
                    {
                        if (_arrayReportField[j]._FieldName == "+")
                        {
                            strItemInfo += CustomBillUtil.getAligned(
                                " ",
                                _arrayReportField[j]._iFieldLength,
                                _arrayReportField[j]._iFieldAlign);
                        }
                        else if (_arrayReportField[j]._FieldName == "Particulars")
                        {
                            // Particulars is aligned to a fixed 20 characters instead of its field
                            // width of 17, then gets one extra space.
                            strItemInfo += CustomBillUtil.getAligned(
                                _dtItemInformation.Rows[i][_arrayReportField[j]._TableFieldName],
                                20,
                                _arrayReportField[j]._iFieldAlign);
                            strItemInfo += " ";
                        }
                        else
                        {
                            strItemInfo += CustomBillUtil.getAligned(
                                _dtItemInformation.Rows[i][_arrayReportField[j]._TableFieldName],
                                _arrayReportField[j]._iFieldLength,
                                _arrayReportField[j]._iFieldAlign);
                        }
                    }
                    else if (_arrayReportField[j]._DataType == ReportField.DataType.DATE)
                    {
                        objTemp = _dtItemInformation.Rows[i][_arrayReportField[j]._TableFieldName];
                        // A NULL expiry prints as blanks; otherwise only month and two-digit year
                        // are shown.
                        if (objTemp == System.DBNull.Value)
                        {
                            strItemInfo += CustomBillUtil.getAligned(
                                " ",
                                _arrayReportField[j]._iFieldLength,
                                _arrayReportField[j]._iFieldAlign);
                        }
                        else
                        {
                            strItemInfo += CustomBillUtil.getAligned(
                                Convert.ToDateTime(objTemp).ToString("MM/yy"),
                                _arrayReportField[j]._iFieldLength,
                                _arrayReportField[j]._iFieldAlign);

                        }
                    }
                    // Each printed field is followed by one space.
                    if (j < _arrayReportField.Length)
                    {
                        strItemInfo += " ";
                    }
                }
                _dPageValueTotal += Convert.ToDouble(_dtItemInformation.Rows[i]["dAmount"]);
                gTotalPageValue += _dPageValueTotal;
                pages[i1DPageContentIndex].AppendLine(strItemInfo);

                // Every item adds exactly one line to the count.
                iLinePrintedSoFar += 1;
            }

            // Short bills are padded with blank lines until the count reaches 20, so a count of 14
            // gets 6 empty lines. The count includes the header lines, and this padding also
            // applies with paging disabled.
            if (iLinePrintedSoFar < 20)
            {
                for (;iLinePrintedSoFar<20;iLinePrintedSoFar++)
                {
                    pages[i1DPageContentIndex].AppendLine("");
                }
            }
            _iLinePrintedSoFarInTheLastPage = iLinePrintedSoFar;
            return pages.ToArray();
        }

        /// <summary>
        /// Counts the lines each page spends before its items: the non-empty lines of the company
        /// header and party block, plus a fixed 2. It regenerates both blocks, so initialize must
        /// have run, and blank lines inside them are not counted because empty split entries are
        /// dropped.
        /// </summary>
        private int LinePrinted()
        {
            int iLinePrinted = 0;
            string strTemp  = GenerateCompanyInfoInHeader().ToString();
            iLinePrinted = iLinePrinted + strTemp.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;

            strTemp = GeneratePartyInfo().ToString();
            iLinePrinted = iLinePrinted + strTemp.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
            iLinePrinted += 2;
            return iLinePrinted;
        }

        /// <summary>
        /// Page footer for the last page, using the page total left in _dPageValueTotal by
        /// GenerateItemsPerPage; it is only called when the bill footer does not fit on that page.
        /// </summary>
        protected override StringBuilder GenerateLastPageItemFooterIfAny(int iBillPageNoPrintCtr)
        {
            return GenerateFooterForNextPage(iBillPageNoPrintCtr, _dPageValueTotal);
        }
        protected override StringBuilder GenerateBillFooter()
        {
            string strRowInfo = "";
            
            StringBuilder sbBiillTotals = new StringBuilder();

            // The amount in words comes from dNetBalance rounded to a whole number by
            // Convert.ToInt64 (to the nearest, ties to even), so the fraction is not spelled out;
            // 'Only' is appended directly to the numberToWord text.
            string srtNetInWord = CustomBillUtil.numberToWord(Convert.ToInt64(_dtBillInformation.Rows[0]["dNetBalance"]))+"Only";
                
            double dTaxTotal = Convert.ToDouble(_dtBillInformation.Rows[0]["dTaxTotal"]);

            sbBiillTotals.AppendLine(LINESEPARATOR);
            
            // The TOTAL label (10) and product value (9) form a 19-wide block, placed right of the
            // 60-wide amount in words to make a 79-wide line.
            strRowInfo = CustomBillUtil.getAligned("TOTAL", 10, CBAlign.Left);
            strRowInfo += CustomBillUtil.getAligned(Convert.ToDouble(_dtBillInformation.Rows[0]["dTotalProductValue"]).ToString("0.00"), 9, CBAlign.Right);


            strRowInfo = CustomBillUtil.getAligned(
                    srtNetInWord,
                    60, CBAlign.Left) +
                    CustomBillUtil.getAligned(strRowInfo, 19, CBAlign.Right);
                    sbBiillTotals.AppendLine(strRowInfo);

            double dDiscountTotal = Convert.ToDouble(_dtBillInformation.Rows[0]["dDiscountTotal"]);
            // The discount line is printed only for a positive discount; zero or negative
            // discounts are left out.
            if (dDiscountTotal > 0)
            {
                strRowInfo = CustomBillUtil.getAligned(CustomBillUtil.getAligned("Discount", 10, CBAlign.Left) +
                    CustomBillUtil.getAligned(dDiscountTotal.ToString("0.00"), 9, CBAlign.Right), _TotalColWidthInNormalMode,
                    CBAlign.Right);
                sbBiillTotals.AppendLine(strRowInfo);
            }

            // dTermTotal is printed as the ROUND OFF amount whether or not it is zero.
            strRowInfo = CustomBillUtil.getAligned("ROUND OFF", 10, CBAlign.Left);
            double dTermTotal = Convert.ToDouble(_dtBillInformation.Rows[0]["dTermTotal"]);
            strRowInfo = CustomBillUtil.getAligned(strRowInfo +
                CustomBillUtil.getAligned(dTermTotal.ToString("0.00"), 9, CBAlign.Right), _TotalColWidthInNormalMode,
                CBAlign.Right);
            sbBiillTotals.AppendLine(strRowInfo);

            sbBiillTotals.AppendLine(LINESEPARATOR);

            // Net balance with two decimals, right-aligned in the 79-wide line like the other
            // totals.
            strRowInfo = CustomBillUtil.getAligned(CustomBillUtil.getAligned("AMOUNT ", 10, CBAlign.Left) +
                CustomBillUtil.getAligned(Convert.ToDouble(_dtBillInformation.Rows[0]["dNetBalance"]).ToString("0.00"), 9, CBAlign.Right), _TotalColWidthInNormalMode,
                CBAlign.Right);

            sbBiillTotals.AppendLine(strRowInfo);

            sbBiillTotals.AppendLine(LINESEPARATOR);

            // Terms heading on the left and 'For <company>' on the right, in the two 39-wide
            // columns.
            strRowInfo = CustomBillUtil.getAligned("Terms & Conditions", _i1StCompanyInfoWidth, CBAlign.Left);
            strRowInfo += CustomBillUtil.getAligned("For " + _billInformation.CompanyName, _i2ndCompanyInfoWidth, CBAlign.Right);
            sbBiillTotals.AppendLine(strRowInfo);

            strRowInfo = _billInformation.BillTermCondition;
            // Blank lines in BillTermCondition are dropped, and only the first two remaining lines
            // are ever printed.
            string[] arrayLines = strRowInfo.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // With no terms, E. & O.E. sits alone at the right margin, followed by the application
            // title if one is set.
            if (arrayLines.Length < 1)
            {
                strRowInfo = CustomBillUtil.getAligned("E. & O.E.", _TotalColWidthInNormalMode, CBAlign.Right);
                sbBiillTotals.AppendLine(strRowInfo);
                if (_billInformation.ApplicationTitle != string.Empty)
                {
                    strRowInfo = CustomBillUtil.getAligned(_billInformation.ApplicationTitle, _TotalColWidthInNormalMode, CBAlign.Right);
                    sbBiillTotals.AppendLine(strRowInfo);
                }
            }
            else if (arrayLines.Length == 1)
            {
                // A 69-wide term line plus the 10-wide E. & O.E. makes up the 79-wide line.
                strRowInfo = CustomBillUtil.getAligned(arrayLines[0].Trim(), 69, CBAlign.Left);
                strRowInfo +=  CustomBillUtil.getAligned("E. & O.E." ,10, CBAlign.Right);
                sbBiillTotals.AppendLine(strRowInfo);
                strRowInfo = CustomBillUtil.getAligned(_billInformation.ApplicationTitle, _TotalColWidthInNormalMode, CBAlign.Right);
                sbBiillTotals.AppendLine(strRowInfo);
            }
            else if (arrayLines.Length > 1)
            {
                strRowInfo = CustomBillUtil.getAligned(arrayLines[0].Trim(), 69, CBAlign.Left);
                strRowInfo += CustomBillUtil.getAligned("E. & O.E.", 10, CBAlign.Right);
                sbBiillTotals.AppendLine(strRowInfo);
                strRowInfo = CustomBillUtil.getAligned(arrayLines[1].Trim(), 69, CBAlign.Left);
                // With two or more term lines the application title shares the second line, in a
                // 10-wide column.
                strRowInfo += CustomBillUtil.getAligned(_billInformation.ApplicationTitle, 10, CBAlign.Right);
                sbBiillTotals.AppendLine(strRowInfo);
            }
            //The Very Last line should add a form feed to enforcea page break
            sbBiillTotals.Append (_formFeedChar);
            return sbBiillTotals;
        }

        /// <summary>
        /// Number of lines printed on the last page of the item info
        /// </summary>
        protected override int LinePrintedInTheLastPage() 
        {
            // Set at the end of GenerateItemsPerPage; it is 0 before that runs.
            return _iLinePrintedSoFarInTheLastPage;
        }
        /// <summary>
        /// NoPageBreak()== True==> On Variable Length Bill Single Media Break
        /// NoPageBreak()== False==> Page Break on each _billInformation.TotalNumberOfLinesInBill
        /// </summary>
        protected override bool NoPageBreak()
        {
            // Same test as in GenerateItemsPerPage: 0 or a negative line count means one unbroken
            // page.
            return 0 >= _billInformation.TotalNumberOfLinesInBill ? true : false;
        }

        protected override int TotalLinesPerPage()
        {
            return _billInformation.TotalNumberOfLinesInBill;
        }
        /// <summary>
        /// Builds the closing lines of a page: the rule and a justified 'Page No :nn Total :amount'
        /// line. Carets join the words so getJustifiedStr receives each phrase as a single token,
        /// and they are turned back into spaces afterwards. Page 3 with 1520.5 gives 'Page^No^:03
        /// Total^:1520.50' before justification.
        /// </summary>
        StringBuilder GenerateFooterForNextPage(int pageNumber, double dAmount)
        {
            string strRowInfo = "";
            
            StringBuilder sbBiillTotals = new StringBuilder();
            sbBiillTotals.AppendLine(LINESEPARATOR);
            strRowInfo = "Page^No^:" + pageNumber.ToString("00") + " Total^:" + dAmount.ToString("0.00");
            strRowInfo = CustomBillUtil.getJustifiedStr(strRowInfo, _TotalColWidthInNormalMode);
            strRowInfo = strRowInfo.Replace('^', ' ');
            sbBiillTotals.AppendLine(strRowInfo);
            return sbBiillTotals;
        }
    
        /// <summary>
        /// Entry point: loads the data, builds every block once, then assembles the pages, fits the
        /// bill footer, repeats the bill per copy and writes it to a temporary file whose path is
        /// returned. Exceptions from initialize reach the caller, and the temporary file is not
        /// deleted here.
        /// </summary>
        public override string GetProcessedBillFilePath(int iNoOfCopy)
        {
            if (!initialize())
            {
                return "";
            }
            StringBuilder sbMainBillContent = new StringBuilder();
            StringBuilder sbTemp = GenerateCompanyInfoInHeader();
            StringBuilder sbHeaderSeparator = GenerateHeaderSeparator();
            StringBuilder sbPartyInfo = GeneratePartyInfo();
            StringBuilder sbPartySeparator = GeneratePartySeparator();
            ReportField[] arrayRptFields = GetBillFields();
            StringBuilder sbItemHeading = GenerateItemHeading(arrayRptFields);
            StringBuilder[] arrayItemsPerPage = GenerateItemsPerPage();
            StringBuilder sbBillFooter = GenerateBillFooter();

            int currentPageNumber = 1;
            // Each page body is preceded by the full header, party block, any party separator and
            // the item heading; currentPageNumber is advanced once per non-empty page body.
            for (int i = 0; i < arrayItemsPerPage.Count(); i++)//if sth needs to repeat on page with new generation
            {
                if (sbTemp != null && sbTemp.Length > 0)
                {
                    sbMainBillContent.Append(sbTemp);
                }
                if (sbHeaderSeparator != null && sbHeaderSeparator.Length > 0)
                {
                    sbMainBillContent.Append(sbHeaderSeparator);
                }
                if (sbPartyInfo != null && sbPartyInfo.Length > 0)
                {
                    sbMainBillContent.Append(sbPartyInfo);
                }
                if (sbPartySeparator != null && sbPartySeparator.Length > 0)
                {
                    sbMainBillContent.Append(sbPartySeparator);
                }
                if (sbItemHeading != null && sbItemHeading.Length > 0)
                {
                    sbMainBillContent.Append(sbItemHeading);
                }
                if (arrayItemsPerPage[i] != null && arrayItemsPerPage[i].Length > 0)
                {
                    sbMainBillContent.Append(arrayItemsPerPage[i]);
                    currentPageNumber++;
                }
            }
            
            //now we know how many pages will be printed
            //we find the lienes printed in each pages
            string temp = sbTemp.ToString();
            // Only the company header's non-empty lines are counted here; this is the line count
            // used after a forced break, where only that header is reprinted.
            int iLinePrintedPerPage = temp.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;

            int iTotalRowSizePerPage = TotalLinesPerPage();
            bool isContinue = NoPageBreak();
            int iLinePrintedSoFar= LinePrintedInTheLastPage();

            temp = sbBillFooter.ToString();
            int linecountInFotter = temp.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
            if (!isContinue)//the practival scenario case is this
            {

                // Room left on the last page, with 2 lines added to the page length; 40 lines per
                // page with 25 used gives 17.
                int remainingLine = iTotalRowSizePerPage+2  - iLinePrintedSoFar;
                // If more lines remain than the footer needs, blank lines push the footer to the
                // bottom: 17 free lines and a 12-line footer give 5 blank lines.
                if (remainingLine > linecountInFotter)
                {
                    remainingLine -= linecountInFotter;
                    for (int j = 0; j < remainingLine; j++)
                        sbMainBillContent.AppendLine();
                }
                else
                {
                    // Otherwise the page is closed with its page-total footer and a form feed, and
                    // the bill footer goes on a new page that repeats only the company header.
                    temp = GenerateLastPageItemFooterIfAny(currentPageNumber).ToString();
                    int temp1 = temp.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;

                    remainingLine -=temp1;
                    for (int j = 0; j < remainingLine; j++)
                        sbMainBillContent.AppendLine();

                    sbMainBillContent.Append(GenerateLastPageItemFooterIfAny(currentPageNumber));
                    sbMainBillContent.Append(_formFeedChar);
                    sbMainBillContent.Append(sbTemp);	

                    iLinePrintedSoFar =iLinePrintedPerPage;
                    remainingLine = iTotalRowSizePerPage +2 - iLinePrintedSoFar - linecountInFotter;
                    if (remainingLine > 0)
                    {
                        // The loop starts at 1, so one blank line fewer than remainingLine is
                        // added.
                        for (int j = 1; j < remainingLine; j++)
                            sbMainBillContent.AppendLine();
                    }
                }

            }
            // The bill footer ends with its own form feed.
            sbMainBillContent.Append(sbBillFooter);
 
            string billContents = sbMainBillContent.ToString();
            sbMainBillContent.Length = 0;

            // Each copy is the whole bill followed by an empty line; with iNoOfCopy 0 or less an
            // empty file is written.
            for (int i = 0; i < iNoOfCopy; i++)
            {
                sbMainBillContent.Append(billContents);
                sbMainBillContent.AppendLine();
            }

            // File.WriteAllText writes UTF-8 without a byte order mark, and the control characters
            // are all below 128, so each stays a single byte.
            string billTempFile = Path.GetTempFileName();
            File.WriteAllText(billTempFile, sbMainBillContent.ToString());
            return billTempFile;
        }
    }
}
