/*
 * Builds a plain-text sale bill for one document number from ExtBillInformation settings by
 * overriding the BillGenarationProcess steps. initialize runs the SQL queries and keeps their
 * results in DataTables, and the Generate overrides turn those tables and the settings into
 * StringBuilder blocks for the company header, bill headings, party details, item pages and
 * footer. Item columns are linked by position: the items query aliases each ColumnlHeader
 * expression as '0', '1' and so on, and GetBillFields gives the matching ReportField that same
 * index as its _TableFieldName. The header and party blocks are cached so LinePrinted can count
 * their lines while paging items. The running item total gathered during paging feeds the footer's
 * Amount line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Template.DraftBill
{
    /// <summary>
    /// The attribute makes the debugger treat this class as non-user code. Dispose releases the
    /// DataTables that initialize loaded.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    class DynamicBillGeneration : BillGenarationProcess, IDisposable
    {
        /// <summary>
        /// Database helper used by initialize for every query. It comes from the caller and is not
        /// disposed here.
        /// </summary>
        protected DBH _dbh;
        protected ExtBillInformation _BillSettings;

        protected long _iBillID;

        /// <summary>
        /// Separator passed to getBillItemHeader for the heading row. Item rows instead add a
        /// literal space after each field.
        /// </summary>
        const char _separ = ' ';
        
        /// <summary>
        /// Filled by initialize. The discount, tax and term tables stay null unless their Show
        /// flags are set, and GenerateBillFooter reads them only under the same flags, so those
        /// flags must not change between the two calls.
        /// </summary>
        DataTable _dtBillInformation, _dtItemsInformation, _dtDiscountInformation, _dtTaxInformation, _dtTermInformation;
        /// <summary>
        /// Built by GetBillFields and read by getBillWithItems, so GetBillFields must run before
        /// items are generated.
        /// </summary>
        ReportField[] _arrayReportField;
        /// <summary>
        /// Sum of the summed columns on the current page. It is reset at each page break, so after
        /// the item loop it holds the last page's total, which GenerateLastPageItemFooterIfAny
        /// prints.
        /// </summary>
        double _dPageValueTotal;
        int _iLinePrintedSoFarInTheLastPage;
        /// <summary>
        /// Sum of the summed columns over every item row. It is printed as the footer's Amount and
        /// is only ever added to.
        /// </summary>
        double _totalItemAmount;
        /// <summary>
        /// Cached company header and party blocks. LinePrinted reads both, so they must be
        /// generated before the items.
        /// </summary>
        StringBuilder _sbBillHeader, _sbBillPaty;

        /// <summary>
        /// Only stores its arguments; no query runs until initialize.
        /// </summary>
        public DynamicBillGeneration(ExtBillInformation settings,
            DBH dbh, long iDocNo)
        {
            _BillSettings = settings;
            _dbh = dbh;
            _iBillID = iDocNo;
        }
        
        protected override bool initialize()
        {
            StringBuilder sbInfo = new StringBuilder();
            SqlCommand cmmd = new SqlCommand();
            string fieldConcatenated = "";
            int lastIndex = 0;

            // The LEFT OUTER JOIN keeps a bill whose debtor ledger is missing. Its pl columns then
            // come back as DBNull, which GeneratePartyInfo prints as Cash.
            sbInfo.AppendLine("SELECT sb.iShowID,");
            sbInfo.AppendLine("   sb.dteDocDate,");
            sbInfo.AppendLine("   sb.dTotalProductValue,");
            sbInfo.AppendLine("   sb.dDiscountTotal,");
            sbInfo.AppendLine("   sb.dTaxTotal,");
            sbInfo.AppendLine("   sb.dTermTotal,");
            sbInfo.AppendLine("   sb.dNetBalance,");
            sbInfo.AppendLine("   pl.vContactName,");
            sbInfo.AppendLine("   sb.vUserID,");
            sbInfo.AppendLine("   pl.vAddress,");
            sbInfo.AppendLine("   pl.vCity,");
            sbInfo.AppendLine("   pl.vPhone,");
            sbInfo.AppendLine("   pl.vEmail");
            sbInfo.AppendLine("FROM SaleBill AS sb");
            sbInfo.AppendLine("LEFT OUTER JOIN GLedger AS pl");
            sbInfo.AppendLine("   ON sb.iDRLedgerID = pl.iLedgerID");
            sbInfo.AppendLine("WHERE (sb.iDocNo = @iDocNo)");

            cmmd.CommandText = sbInfo.ToString();
            cmmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = _iBillID;

            _dtBillInformation = _dbh.GetInitedDataTableObject(cmmd, true);
            // An unknown document number stops here, before any later step reads Rows[0].
            if (_dtBillInformation.Rows.Count < 1)
            {
                throw new Exception ("No Sale data found based on the parameter supplied");
            }

            //Create SQL for Bill Header
            sbInfo.Length = 0;
            sbInfo.AppendLine("SELECT ");
            // incLoop numbers the result columns '0', '1' and so on, in the same order
            // GetBillFields walks BillHeaderInformation. That is how each ReportField finds its
            // value.
            int incLoop = 0;

            foreach (ColumnlHeader clhdr in _BillSettings.BillHeaderInformation)
            {
                fieldConcatenated = "";
                // Several field names become one SQL expression. For example, a numeric column
                // with ApplyAddOperationOnColumn and names A, B first builds A+B+; without that
                // flag it builds A-B-.
                if (clhdr.DataBaseColumnFieldNames.Count() > 1)
                {
                    foreach (string strCol in clhdr.DataBaseColumnFieldNames)
                    {
                        if (clhdr.IsNumeric)
                        {
                            if (clhdr.ApplyAddOperationOnColumn)
                            {
                                fieldConcatenated += strCol + "+";
                            }
                            else
                            {
                                fieldConcatenated += strCol + "-";
                            }
                        }
                        else
                        {
                            // Text fields are joined with the separator as an SQL literal. Names
                            // A, B with separator ',' build A+',' +B+',' + before the tail is
                            // trimmed.
                            fieldConcatenated += strCol + "+'" +
                                clhdr.ColumnValueSeparator.ToString() +"' +";
                        }
                    }
                    if (clhdr.IsNumeric)
                    {
                        // Only one operator was used, so one of these two searches finds the
                        // trailing sign and removes it: A+B+ becomes A+B, and A-B- becomes A-B.
                        lastIndex = fieldConcatenated.LastIndexOf("-");
                        if (lastIndex != -1)
                            fieldConcatenated = fieldConcatenated.Remove(lastIndex);

                        lastIndex = fieldConcatenated.LastIndexOf("+");
                        if (lastIndex != -1)
                            fieldConcatenated = fieldConcatenated.Remove(lastIndex);
                    }
                    else
                    {
                        // Cuts the final separator literal, leaving A+',' +B.
                        lastIndex = fieldConcatenated.LastIndexOf("+'" +
                                clhdr.ColumnValueSeparator.ToString() + "' +");
                        if (lastIndex != -1)
                            fieldConcatenated = fieldConcatenated.Remove(lastIndex);
                    }

                    // Aliases the expression with the current index, for example AS '0', so the
                    // DataTable column name equals the ReportField _TableFieldName.
                    fieldConcatenated = fieldConcatenated + " AS '"
                        + incLoop.ToString() + "', ";
                    sbInfo.AppendLine(fieldConcatenated);
                    ++incLoop;
                }
                else
                {
                    // A single name is used as it is. This branch reads index 0, so every header
                    // needs at least one field name.
                    sbInfo.AppendLine(clhdr.DataBaseColumnFieldNames[0] + " AS '"
                        + incLoop.ToString() + "',");
                    ++incLoop;
                }
            }

            // Constant column placed after the trailing comma of the last header expression. It
            // keeps the SELECT list valid even when BillHeaderInformation is empty.
            sbInfo.AppendLine(" 0 AS TempField");
            sbInfo.AppendLine(" FROM SaleBill AS SB");
            // The inner joins leave out item rows that have no matching Items, PGroup or SGroup
            // record.
            sbInfo.AppendLine("INNER JOIN SaleItems AS SIT ON SB.iDocNo = SIT.iDocNo");
            sbInfo.AppendLine("INNER JOIN Items AS IT ON SIT.iItemCode = IT.iItemCode");
            sbInfo.AppendLine("INNER JOIN PGroup AS PG ON IT.iPGroupCode = PG.iPGroupCode");
            sbInfo.AppendLine("INNER JOIN SGroup AS SG ON IT.iSGroupCode = SG.iSGroupCode");
            sbInfo.AppendLine(" WHERE (SIT.iDocNo = @iDocNo)");
            cmmd.CommandText = sbInfo.ToString();
            _dtItemsInformation = _dbh.GetInitedDataTableObject(cmmd, true);
            // If no item rows remain after the joins, that is treated as an error.
            if (_dtItemsInformation.Rows.Count == 0)
            {
                throw new Exception("No item found in the document");
            }

            //Discount
            sbInfo.Length = 0;
            // Each optional table is queried only when its flag is set; otherwise the field stays
            // null.
            if (_BillSettings.ShowSeparateDiscountRows)
            {
                sbInfo.AppendLine("SELECT SD.dAmount,");
                sbInfo.AppendLine("	      GL.vLedgerName");
                sbInfo.AppendLine("FROM SaleDiscounts AS SD");
                sbInfo.AppendLine("LEFT OUTER JOIN GLedger AS GL ON SD.iLedgerID = GL.iLedgerID");
                sbInfo.AppendLine(" WHERE (SD.iDocNo = @iDocNo)");
                cmmd.CommandText = sbInfo.ToString();
                
                _dtDiscountInformation = _dbh.GetInitedDataTableObject(cmmd, true);
            }

            //Tax
            sbInfo.Length = 0;
            if (_BillSettings.ShowSeparateTaxRows)
            {
                sbInfo.AppendLine("SELECT ST.dAmount,");
                sbInfo.AppendLine("	GL.vLedgerName,");
                sbInfo.AppendLine("	ST.bolInclusiveTax");
                sbInfo.AppendLine("FROM SaleTaxes AS ST");
                sbInfo.AppendLine("LEFT OUTER JOIN GLedger AS GL ON ST.iLedgerID = GL.iLedgerID");
                sbInfo.AppendLine(" WHERE (ST.iDocNo = @iDocNo)");
                cmmd.CommandText = sbInfo.ToString();
                
                _dtTaxInformation = _dbh.GetInitedDataTableObject(cmmd, true);
            }

            //Term
            sbInfo.Length = 0;
            if (_BillSettings.ShowSeparateRoundOffRows)
            {
                sbInfo.AppendLine("SELECT STER.dAmount,");
                sbInfo.AppendLine("	      GL.vLedgerName");
                sbInfo.AppendLine("FROM SaleTerms AS STER");
                // Terms use an INNER JOIN, so a term row without a GLedger match is not listed.
                sbInfo.AppendLine("INNER JOIN GLedger AS GL ON STER.iLedgerID = GL.iLedgerID");
                sbInfo.AppendLine(" WHERE (STER.iDocNo = @iDocNo)");
                cmmd.CommandText = sbInfo.ToString();
                
                _dtTermInformation = _dbh.GetInitedDataTableObject(cmmd, true);
            }

            return true;
        }

        /// <summary>
        /// Builds the company block on the first call and returns the same cached StringBuilder
        /// afterwards. LinePrinted counts its lines as the fixed top of every page.
        /// </summary>
        protected override StringBuilder GenerateCompanyInfoInHeader()
        {
            StringBuilder sbInfo = new StringBuilder();
            
            if (_sbBillHeader == null)
            {

                if (_BillSettings.ApplyCondensedModeInItemsSection)
                    sbInfo.Append(_endCondensedCode);

                // The name line is sized to half the bill width plus 6 (a width of 80 gives 46)
                // and wrapped in DraftUtil.B/_B inside DraftUtil.LW/_LW. Every other line uses the
                // full width.
                sbInfo.AppendLine(
                    DraftUtil.LW + CustomBillUtil.getAligned
                        (DraftUtil.B + _BillSettings.CompanyName + DraftUtil._B,
                    ((_BillSettings.TotalBillColumnWidth) / 2) + 6,
                    _BillSettings.CompanyNameAlign) + DraftUtil._LW);

                // Each optional line is printed only when non-empty, with its own label and
                // alignment. A null value would throw on .Length.
                if (_BillSettings.CompanyAddressLine1.Length > 0)
                    sbInfo.AppendLine(CustomBillUtil.getAligned(
                        _BillSettings.CompanyAddressLine1,
                        (_BillSettings.TotalBillColumnWidth),
                        _BillSettings.CompanyAddressLine1Align));

                if (_BillSettings.CompanyAddressLine2.Length > 0)
                    sbInfo.AppendLine(CustomBillUtil.getAligned(_BillSettings.CompanyAddressLine2,
                        (_BillSettings.TotalBillColumnWidth),
                        _BillSettings.CompanyAddressLine2Align));

                if (_BillSettings.CompanyPhone.Length > 0)
                    sbInfo.AppendLine(CustomBillUtil.getAligned("Ph.: " + _BillSettings.CompanyPhone,
                        (_BillSettings.TotalBillColumnWidth),
                        _BillSettings.CompanyPhoneAlign));

                if (_BillSettings.CompanyFax.Length > 0)
                    sbInfo.AppendLine(CustomBillUtil.getAligned("Fax: " + _BillSettings.CompanyFax,
                        (_BillSettings.TotalBillColumnWidth),
                        _BillSettings.CompanyFaxAlign));

                if (_BillSettings.CompanyEmail.Length > 0)
                    sbInfo.AppendLine(CustomBillUtil.getAligned("Email: " + _BillSettings.CompanyEmail,
                        (_BillSettings.TotalBillColumnWidth),
                        _BillSettings.CompanyEmailAlign));

                if (_BillSettings.CompanyWebsite.Length > 0)
                    sbInfo.AppendLine(CustomBillUtil.getAligned("Web: " + _BillSettings.CompanyWebsite,
                        (_BillSettings.TotalBillColumnWidth),
                        _BillSettings.CompanyWebsiteAlign));

                if (_BillSettings.CompanyVAT.Length > 0)
                    sbInfo.AppendLine(CustomBillUtil.getAligned("VAT No: " + _BillSettings.CompanyVAT,
                        (_BillSettings.TotalBillColumnWidth),
                        _BillSettings.CompanyVATAlign));
                _sbBillHeader = sbInfo;
                return sbInfo;
            }
            return _sbBillHeader;
        }

        /// <summary>
        /// Prints BillHeader1 and BillHeader2 between two dashed lines of full bill width, always
        /// left-aligned. If both are empty, it returns an empty builder. Unlike the header and
        /// party blocks, this block is rebuilt on every call.
        /// </summary>
        protected override StringBuilder GenerateHeaderSeparator()
        {
            string strTemp = "";
            StringBuilder sbInfo = new StringBuilder();

            if (_BillSettings.BillHeader1.Length > 0 || _BillSettings.BillHeader2.Length > 0)
                sbInfo.AppendLine(GetSeparateBillLine(_BillSettings.TotalBillColumnWidth));

            if (_BillSettings.BillHeader1.Length > 0)
            {
                // When BoldBillHeader1 is set, the aligned text is wrapped in DraftUtil.B and
                // DraftUtil._B.
                if (_BillSettings.BoldBillHeader1)
                {
                    strTemp = DraftUtil.B + CustomBillUtil.getAligned(_BillSettings.BillHeader1,
                        (_BillSettings.TotalBillColumnWidth),
                        CBAlign.Left) + DraftUtil._B;
                }
                else
                {
                    strTemp = CustomBillUtil.getAligned(_BillSettings.BillHeader1,
                        (_BillSettings.TotalBillColumnWidth),
                        CBAlign.Left);
                }
                sbInfo.AppendLine(strTemp);
            }

            if (_BillSettings.BillHeader2.Length > 0)
            {
                if (_BillSettings.BoldBillHeader2)
                {
                    strTemp = DraftUtil.B +
                        CustomBillUtil.getAligned(_BillSettings.BillHeader2,
                        (_BillSettings.TotalBillColumnWidth),
                        CBAlign.Left) + DraftUtil._B;
                }
                else
                {
                    strTemp = CustomBillUtil.getAligned(_BillSettings.BillHeader2,
                        (_BillSettings.TotalBillColumnWidth),
                        CBAlign.Left);
                }
                sbInfo.AppendLine(strTemp);
            }
            if (_BillSettings.BillHeader1.Length > 0 || _BillSettings.BillHeader2.Length > 0)
                sbInfo.AppendLine(GetSeparateBillLine(_BillSettings.TotalBillColumnWidth));

            return sbInfo;
        }

        /// <summary>
        /// Builds the number/date line and the optional customer lines from the first bill row.
        /// Like the company header, it is cached after the first call and counted by LinePrinted.
        /// </summary>
        protected override StringBuilder GeneratePartyInfo()
        {
            if (_sbBillPaty == null)
            {
                Int64 iBillNumber;
                DateTime dBillDate;
                StringBuilder sbInfo = new StringBuilder();
                String customerName = "";
                String customerAddress1 = "";
                String customerAddress2 = "";
                String customerPhone = "";
                String customerEmail = "";

                // Rows[0] exists because initialize throws when the bill query returns no row.
                iBillNumber = Convert.ToInt64(_dtBillInformation.Rows[0]["iShowID"]);
                dBillDate = Convert.ToDateTime(_dtBillInformation.Rows[0]["dteDocDate"]);

                if (_BillSettings.PrintCustomerInfo)
                {
                    // A DBNull contact name, meaning no ledger matched, prints as Cash with no
                    // address, phone or email lines.
                    if (_dtBillInformation.Rows[0]["vContactName"] is DBNull)
                    {
                        customerName = "Cash";
                    }
                    else
                    {
                        customerName = _dtBillInformation.Rows[0]["vContactName"].ToString();
                        customerAddress1 = _dtBillInformation.Rows[0]["vAddress"].ToString();
                        customerAddress2 = _dtBillInformation.Rows[0]["vCity"].ToString();
                        customerPhone = _dtBillInformation.Rows[0]["vPhone"].ToString();
                        customerEmail = _dtBillInformation.Rows[0]["vEmail"].ToString();
                    }
                }

                // '^' stands in for a space while getAligned justifies the text into half the bill
                // width, and is turned back into a space afterwards.
                String strTemp = "No.:^" + iBillNumber.ToString();
                strTemp += " Dt.:^" + dBillDate.ToShortDateString();

                strTemp = CustomBillUtil.getAligned(strTemp,
                    (_BillSettings.TotalBillColumnWidth / 2), CBAlign.Justified);
                strTemp = strTemp.Replace('^', ' ');

                // The number/date line is printed only beside a customer name, so when
                // PrintCustomerInfo is false the party block is empty. The name fills the left
                // half of the line and the number/date the right half.
                if (customerName.Length > 0)
                {
                    String name = "";
                    name = CustomBillUtil.getAligned(customerName,
                    (_BillSettings.TotalBillColumnWidth / 2), CBAlign.Left);

                    sbInfo.AppendLine(name + strTemp);
                    // vCity is printed before vAddress, each on its own full-width line and only
                    // when non-empty.
                    if (customerAddress2.Length > 0)
                        sbInfo.AppendLine(CustomBillUtil.getAligned(customerAddress2,
                        (_BillSettings.TotalBillColumnWidth), CBAlign.Left));

                    if (customerAddress1.Length > 0)
                        sbInfo.AppendLine(CustomBillUtil.getAligned(customerAddress1,
                        (_BillSettings.TotalBillColumnWidth), CBAlign.Left));

                    if (customerPhone.Length > 0)
                        sbInfo.AppendLine(CustomBillUtil.getAligned(customerPhone,
                        (_BillSettings.TotalBillColumnWidth), CBAlign.Left));

                    if (customerEmail.Length > 0)
                        sbInfo.AppendLine(CustomBillUtil.getAligned(customerEmail,
                        (_BillSettings.TotalBillColumnWidth), CBAlign.Left));

                }

                _sbBillPaty = sbInfo;

                return sbInfo;
            }
            return _sbBillPaty;
        }

        /// <summary>
        /// Returns an empty builder, so nothing is printed between the party info and the items.
        /// </summary>
        protected override StringBuilder GeneratePartySeparator()
        {
            StringBuilder sbInfo = new StringBuilder();
            sbInfo.Append(String.Empty);
            return sbInfo;
        }

        /// <summary>
        /// Maps each ColumnlHeader to a ReportField, in the same order initialize used for its
        /// column aliases. The array is kept for getBillWithItems.
        /// </summary>
        protected override ReportField[] GetBillFields()
        {
            _arrayReportField = new ReportField[_BillSettings.BillHeaderInformation.Count()];
            int incLoop = 0;
            foreach (ColumnlHeader clhdr in _BillSettings.BillHeaderInformation)
            {
                _arrayReportField[incLoop] = new ReportField();
                _arrayReportField[incLoop]._FieldName = clhdr.ColumnHeaderLabel;
                // Numeric columns are right-aligned and printed with two decimals; all others are
                // left-aligned text.
                if (clhdr.IsNumeric)
                {
                    _arrayReportField[incLoop]._iFieldAlign = CBAlign.Right;
                    _arrayReportField[incLoop]._DataType = ReportField.DataType.NUMBER;
                }
                else
                {
                    _arrayReportField[incLoop]._iFieldAlign = CBAlign.Left;
                    _arrayReportField[incLoop]._DataType = ReportField.DataType.TEXT;
                }
                // Only welmerio columns add to the page and bill totals.
                if (clhdr.IsColumnWelmerio)
                {
                    _arrayReportField[incLoop]._isSumBillValue = true;
                }
                else
                {
                    _arrayReportField[incLoop]._isSumBillValue = false;
                }
                _arrayReportField[incLoop]._iFieldLength = clhdr.ColumnWidth;
                // The index as text matches the 'n' alias in the items query.
                _arrayReportField[incLoop]._TableFieldName = incLoop.ToString();
                ++incLoop;
            }
            return _arrayReportField;
        }

        /// <summary>
        /// Frames the heading row with dashed lines sized to the items section, not to
        /// TotalBillColumnWidth. In condensed mode the block is wrapped in _startCondensedCode and
        /// _endCondensedCode.
        /// </summary>
        protected override StringBuilder GenerateItemHeading(ReportField[] billFields)
        {
            StringBuilder sbInfo = new StringBuilder();
            if (_BillSettings.ApplyCondensedModeInItemsSection)
                sbInfo.Append(_startCondensedCode);

            String tempBillItemData = CustomBillUtil.getBillItemHeader(billFields, _separ);

            sbInfo.AppendLine(GetSeparateBillLine(
                GetTotalColumnWidthInItemsSection()));

            sbInfo.AppendLine(tempBillItemData);

            sbInfo.AppendLine(GetSeparateBillLine(
                GetTotalColumnWidthInItemsSection()));

            if (_BillSettings.ApplyCondensedModeInItemsSection)
                sbInfo.Append(_endCondensedCode);

            return sbInfo;
        }

        /// <summary>
        /// Item pages come from getBillWithItems, which also sets the totals and the line count
        /// used later by the footer and last-page methods.
        /// </summary>
        protected override StringBuilder[] GenerateItemsPerPage()
        {
           return getBillWithItems();
        }

        /// <summary>
        /// Prints the totals section after all item pages. It relies on _totalItemAmount
        /// accumulated by getBillWithItems and on the optional tables loaded by initialize.
        /// </summary>
        protected override StringBuilder GenerateBillFooter()
        {
            StringBuilder sbInfo = new StringBuilder();
            string strTemp = "";

            if (_BillSettings.ApplyCondensedModeInItemsSection)
                sbInfo.Append(_startCondensedCode);

            sbInfo.AppendLine(GetSeparateBillLine(
                GetTotalColumnWidthInItemsSection()));

            if (_BillSettings.ApplyCondensedModeInItemsSection)
                sbInfo.Append(_endCondensedCode);

            // Rows of 100.00 and 25.50 in summed columns give 'Amount 125.50', right-aligned.
            strTemp = CustomBillUtil.getAligned("Amount " + _totalItemAmount.ToString("0.00"),
                _BillSettings.TotalBillColumnWidth,
                CBAlign.Right);
            sbInfo.AppendLine(strTemp);

            if (_BillSettings.ShowSeparateDiscountRows)
            {
                // Each discount, tax or term row prints as the ledger name, a space and the amount
                // with two decimals, right-aligned. A DBNull ledger name prints as empty text.
                if (_dtDiscountInformation.Rows.Count > 0)
                {
                    foreach (DataRow drow in _dtDiscountInformation.Rows)
                    {
                        strTemp = drow["vLedgerName"].ToString() + " ";
                        strTemp = CustomBillUtil.getAligned(strTemp + Convert.ToDouble(drow["dAmount"]).ToString("0.00"),
                            _BillSettings.TotalBillColumnWidth,
                            CBAlign.Right);
                        sbInfo.AppendLine(strTemp);
                    }
                }
            }

            if (_BillSettings.ShowSeparateTaxRows)
            {
                if (_dtTaxInformation.Rows.Count > 0)
                {
                    foreach (DataRow drow in _dtTaxInformation.Rows)
                    {
                        strTemp = drow["vLedgerName"].ToString() + " ";
                        strTemp = CustomBillUtil.getAligned(strTemp + Convert.ToDouble(drow["dAmount"]).ToString("0.00"),
                            _BillSettings.TotalBillColumnWidth,
                            CBAlign.Right);
                        sbInfo.AppendLine(strTemp);
                    }
                }
            }

            if (_BillSettings.ShowSeparateRoundOffRows)
            {
                if (_dtTermInformation.Rows.Count > 0)
                {
                    foreach (DataRow drow in _dtTermInformation.Rows)
                    {
                        strTemp = drow["vLedgerName"].ToString() + " ";
                        strTemp = CustomBillUtil.getAligned(strTemp + Convert.ToDouble(drow["dAmount"]).ToString("0.00"),
                            _BillSettings.TotalBillColumnWidth,
                            CBAlign.Right);
                        sbInfo.AppendLine(strTemp);
                    }
                }
            }

            sbInfo.AppendLine(GetSeparateBillLine(_BillSettings.TotalBillColumnWidth));

            // The total comes from dNetBalance on the bill row; it is not recomputed from the rows
            // above.
            double dNetAmount = Convert.ToDouble(_dtBillInformation.Rows[0]["dNetBalance"]);

            // The cast to long drops the fraction, so 1234.75 is spelled as 1234, while the TOTAL
            // text in the right-hand 20 columns still shows 1234.75.
            strTemp = CustomBillUtil.numberToWord((long)dNetAmount);
            strTemp = CustomBillUtil.getAligned(strTemp,
                            (_BillSettings.TotalBillColumnWidth) - 20,
                            CBAlign.Left) + 
                            CustomBillUtil.getAligned("TOTAL:" + dNetAmount.ToString("0.00"),
                            20,
                            CBAlign.Right);

            sbInfo.AppendLine(strTemp);

            sbInfo.AppendLine(GetSeparateBillLine(_BillSettings.TotalBillColumnWidth));

            strTemp = _BillSettings.BillTermCondition ;

            // Splitting on both CR and LF with empty entries removed means CRLF pairs and blank
            // lines do not count. The resulting count picks one of the layouts below.
            string[] strBillTerm = strTemp.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // With three or more lines, the first carries 'E. & O.E' and the third 'Authorised
            // Signatory' in an 11-column right part; every other line uses the full width.
            if (strBillTerm.Length >= 3)
            {
                for (int j = 0; j < strBillTerm.Length; j++)
                {
                    if (j == 0)
                    {
                        strTemp = CustomBillUtil.getAligned(strBillTerm[j],
                            _BillSettings.TotalBillColumnWidth - 11, CBAlign.Left)
                            + CustomBillUtil.getAligned("E. & O.E", 11, CBAlign.Right);
                    }
                    else if (j == 2)
                    {
                        strTemp = CustomBillUtil.getAligned(strBillTerm[j],
                            (_BillSettings.TotalBillColumnWidth) - 11, CBAlign.Left)
                            + CustomBillUtil.getAligned("Authorised Signatory", 
                            (11), CBAlign.Right);
                    }
                    else
                    {
                        strTemp = CustomBillUtil.getAligned(strBillTerm[j],
                            (_BillSettings.TotalBillColumnWidth), CBAlign.Left);
                    }
                    sbInfo.AppendLine(strTemp);
                }
            }
            else if (strBillTerm.Length < 1)
            {
                strTemp = "Remarks E.&^O.E.";
                strTemp = CustomBillUtil.getAligned(strTemp,
                            (_BillSettings.TotalBillColumnWidth), CBAlign.Justified);
                strTemp = strTemp.Replace('^', ' ');
                sbInfo.AppendLine(strTemp);
                sbInfo.AppendLine("");
                sbInfo.AppendLine(CustomBillUtil.getAligned("Authorised Signatory",
                            (_BillSettings.TotalBillColumnWidth), CBAlign.Right));
            }
            else if (strBillTerm.Length == 1)
            {
                strTemp = CustomBillUtil.getAligned(strBillTerm[0],
                    (_BillSettings.TotalBillColumnWidth) - 11, CBAlign.Left)
                    + CustomBillUtil.getAligned("E. & O.E", 11, CBAlign.Right);
                sbInfo.AppendLine(strTemp);
                sbInfo.AppendLine("");
                sbInfo.AppendLine(CustomBillUtil.getAligned("Authorised Signatory",
                            (_BillSettings.TotalBillColumnWidth), CBAlign.Right));
            }
            else if (strBillTerm.Length == 2)
            {
                strTemp = CustomBillUtil.getAligned(strBillTerm[0],
                    (_BillSettings.TotalBillColumnWidth) - 11, CBAlign.Left)
                    + CustomBillUtil.getAligned("E. & O.E", 11, CBAlign.Right);
                sbInfo.AppendLine(strTemp);
                sbInfo.AppendLine(CustomBillUtil.getAligned(strBillTerm[1],
                    (_BillSettings.TotalBillColumnWidth), CBAlign.Left));
                sbInfo.AppendLine(CustomBillUtil.getAligned("Authorised Signatory",
                           (_BillSettings.TotalBillColumnWidth), CBAlign.Right));
            }

            // _formFeedChar is appended only when AddFormFeedEndOfBill is set.
            if (_BillSettings.AddFormFeedEndOfBill)
                sbInfo.Append(_formFeedChar);

            sbInfo.AppendLine();
            return sbInfo;
        }

        /// <summary>
        /// Lays out item rows into one StringBuilder per page. Each page's line count starts at
        /// LinePrinted() and grows by one per row. When it reaches TotalNumberOfLinesInBill, the
        /// page is closed with a dashed line, a Contd. line showing the page total and
        /// _formFeedChar, and a new builder is started. For example, a limit of 30 with LinePrinted
        /// at 14 puts 16 rows on the first page and breaks before the 17th.
        /// </summary>
        private StringBuilder[] getBillWithItems()
        {
            String strTemp = "";
            object objData = DBNull.Value;
            _dPageValueTotal = 0;

            int builderIndex = 0;
            List<StringBuilder> lstBill = new List<StringBuilder>();

            // LinePrinted reads the cached header and party blocks, so both must already be
            // generated.
            int iBillPageNoPrintCtr = LinePrinted();
            int maxLinesPerPage = _BillSettings.TotalNumberOfLinesInBill;
            // A limit of zero or less puts every row on a single page.
            bool NoPageBreak = (maxLinesPerPage <= 0);
            strTemp = "";
            // Number printed on the Contd. line of the page being closed: the first break prints
            // 2, the next 3, and so on.
            int BillContinuePageCtr = 2;
            
            lstBill.Add(new StringBuilder());

            for (int row = 0; row < _dtItemsInformation.Rows.Count; ++row)
            {
                builderIndex = lstBill.Count - 1;
                if (NoPageBreak == false && iBillPageNoPrintCtr >= maxLinesPerPage)
                {
                    if (_BillSettings.ApplyCondensedModeInItemsSection)
                        lstBill[builderIndex].Append(_endCondensedCode);

                    lstBill[builderIndex].AppendLine(GetSeparateBillLine(_BillSettings.TotalBillColumnWidth));
                    strTemp = CustomBillUtil.getAligned("Contd.^" + BillContinuePageCtr.ToString() + " Page^Total^^" + _dPageValueTotal.ToString("0.00"),
                        _BillSettings.TotalBillColumnWidth,
                        CBAlign.Justified);
                    strTemp = strTemp.Replace('^', ' ');
                    lstBill[builderIndex].AppendLine(strTemp);

                    lstBill[builderIndex].Append(_formFeedChar);

                    iBillPageNoPrintCtr = LinePrinted();

                    // Only the page total is reset; _totalItemAmount keeps summing for the footer.
                    _dPageValueTotal = 0;

                    ++BillContinuePageCtr;

                    lstBill.Add(new StringBuilder());

                    builderIndex = lstBill.Count - 1;
                }

                strTemp = "";
                for (int column = 0; column < _arrayReportField.Length; column++)
                {
                    // In numeric cells, DBNull becomes 0.0 and the value is shown with two
                    // decimals (12.5 prints as 12.50). When the field's _isSumBillValue is set,
                    // the value is added to both the page total and the bill total.
                    if (_arrayReportField[column]._DataType == ReportField.DataType.NUMBER)
                    {
                        objData = _dtItemsInformation.Rows[row][_arrayReportField[column]._TableFieldName];
                        if (objData == DBNull.Value || objData == null)
                        {
                            objData = 0.0;
                        }
                        strTemp += CustomBillUtil.getAligned(Convert.ToDouble(objData).ToString("0.00"),
                            _arrayReportField[column]._iFieldLength,
                            _arrayReportField[column]._iFieldAlign);
                        if (_arrayReportField[column]._isSumBillValue)
                        {
                            _dPageValueTotal += Convert.ToDouble(objData);
                            _totalItemAmount += Convert.ToDouble(objData);
                        }
                    }
                    else
                    {
                        // Text cells pass the raw cell value to getAligned.
                        strTemp += CustomBillUtil.getAligned(
                                _dtItemsInformation.Rows[row][_arrayReportField[column]._TableFieldName],
                                _arrayReportField[column]._iFieldLength,
                                _arrayReportField[column]._iFieldAlign);
                    }
                    if (column < _arrayReportField.Length)
                        strTemp += " ";
                }
                // In condensed mode, _startCondensedCode is written before every item row.
                if (_BillSettings.ApplyCondensedModeInItemsSection)
                        lstBill[builderIndex].Append(_startCondensedCode);

                lstBill[builderIndex].AppendLine(strTemp);
                ++iBillPageNoPrintCtr;
            }

            // This count is what LinePrintedInTheLastPage reports afterwards.
            _iLinePrintedSoFarInTheLastPage = iBillPageNoPrintCtr;

            return lstBill.ToArray();
        }

        /// <summary>
        /// Closes the last item page with a Contd. line built from the given number and the last
        /// page's _dPageValueTotal, followed by _formFeedChar.
        /// </summary>
        protected override StringBuilder GenerateLastPageItemFooterIfAny(int iBillPageNoPrintCtr)
        {
            StringBuilder sbInfo = new StringBuilder();
            if (_BillSettings.ApplyCondensedModeInItemsSection)
                sbInfo.Append(_endCondensedCode);
            sbInfo.AppendLine();
            String strTemp = CustomBillUtil.getAligned("Contd.^" + iBillPageNoPrintCtr.ToString() + " Page^Total^^" + _dPageValueTotal.ToString("0.00"),
                _BillSettings.TotalBillColumnWidth,
                CBAlign.Justified);
            strTemp = strTemp.Replace('^', ' ');
            sbInfo.AppendLine(strTemp);
            sbInfo.Append(_formFeedChar);
            return sbInfo;
        }

        /// <summary>
        /// Returns the count stored by getBillWithItems, so it is only meaningful after items have
        /// been generated.
        /// </summary>
        protected override int LinePrintedInTheLastPage()
        {
            return _iLinePrintedSoFarInTheLastPage;
        }

        /// <summary>
        /// True when TotalNumberOfLinesInBill is 2 or less; for example, 2 gives 2 - 2 = 0.
        /// </summary>
        protected override bool NoPageBreak()
        {
            return (TotalLinesPerPage() - 2 <= 0);
        }

        protected override int TotalLinesPerPage()
        {
            return _BillSettings.TotalNumberOfLinesInBill;
        }

        /// <summary>
        /// Counts the fixed lines every page starts with: the non-blank lines of the cached header
        /// and party blocks, plus 6. For example, 5 header lines and 3 party lines give 14. Throws
        /// if either block has not been generated yet.
        /// </summary>
        private int LinePrinted()
        {
            //sbBillHeader
            //sbBillPaty
            //4 (Item heading and item footer) + 2 (item and discount)

            int iBillPageLineCtr = 0;

            String textLine = _sbBillHeader.ToString();
            iBillPageLineCtr += textLine.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;

            textLine = _sbBillPaty.ToString();
            iBillPageLineCtr += textLine.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;

            iBillPageLineCtr += 6;

            return iBillPageLineCtr;
        }

        /// <summary>
        /// Returns NumberOfChar dashes; zero or a negative count gives an empty string.
        /// </summary>
        private string GetSeparateBillLine(int NumberOfChar)
        {
            string seperateBillStr = "";
            for (int i = 0; i < NumberOfChar; i++)
            {
                seperateBillStr += "-";
            }
            return seperateBillStr;
        }

        /// <summary>
        /// Width of the items section: the column widths plus one for each gap between columns. For
        /// example, widths 10, 30 and 8 give 48 + 2 = 50.
        /// </summary>
        private int GetTotalColumnWidthInItemsSection()
        {
            int width = 0;
            foreach (ColumnlHeader clmhdr in _BillSettings.BillHeaderInformation)
            {
                width += clmhdr.ColumnWidth;
            }

            width += (_BillSettings.BillHeaderInformation.Count() - 1);

            return width;
        }

        #region IDisposable implementation
        /// <summary>
        /// Set after the first Dispose so that later calls return early.
        /// </summary>
        bool _boolDisposed;
        public void Dispose()
        {
            this.Disposing(true);
        }

        /// <summary>
        /// Disposes each loaded DataTable that is not null, marks the object disposed and
        /// suppresses finalization.
        /// </summary>
        private void Disposing(bool dispose)
        {
            if (dispose == true)
            {
                if (_boolDisposed == true) return;

                if (_dtBillInformation != null)
                    _dtBillInformation.Dispose();
                if (_dtDiscountInformation != null)
                    _dtDiscountInformation.Dispose();
                if (_dtItemsInformation != null)
                    _dtItemsInformation.Dispose();
                if (_dtTaxInformation != null)
                    _dtTaxInformation.Dispose();

                _boolDisposed = true;
                GC.SuppressFinalize(this);
            }
        }
        #endregion
    }
}
