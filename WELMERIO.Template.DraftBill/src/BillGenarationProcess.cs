/*
 * Lays out a plain-text, page-oriented bill from pieces supplied by a subclass, repeats it for the
 * requested number of copies and writes it to a new temporary file whose path is returned.
 * GetProcessedBillFilePath is a template method: it calls initialize first and stops with an empty
 * string if that fails. It then asks each abstract generator for its block once, so every page
 * shares the same header blocks. Each page repeats the header, party and item-heading blocks
 * before its own items, and the line-count members decide how many blank lines push the footer to
 * the bottom of the final page.
 */
using System;
using System.Linq;
using System.IO;
using System.Resources;
using System.Text;
using System.Data.SqlClient;

namespace WELMERIO.Template.DraftBill
{
    public abstract class BillGenarationProcess
    {

        #region Member Variables

        /// <summary>
        /// Printer control characters that subclasses can put into their text; 12 is the ASCII form
        /// feed.
        /// </summary>
        protected char _startCondensedCode = (char)15;
        protected char _endCondensedCode = (char)18;
        protected char _formFeedChar = (char)12;

        #endregion
        
        #region abstract Methods
        /// <summary>
        /// Runs before any generator; returning false makes GetProcessedBillFilePath return an
        /// empty string without writing a file.
        /// </summary>
        protected abstract bool initialize();
        protected abstract StringBuilder GenerateCompanyInfoInHeader();
        protected abstract StringBuilder GenerateHeaderSeparator();
        protected abstract StringBuilder GeneratePartyInfo();
        protected abstract StringBuilder GeneratePartySeparator();
        protected abstract ReportField[] GetBillFields();
        protected abstract StringBuilder GenerateItemHeading(ReportField[] billFields);
        /// <summary>
        /// One builder per page, and the array length sets how many times the header blocks are
        /// repeated. Null or empty entries still get the header but do not advance the page
        /// counter.
        /// </summary>
        protected abstract StringBuilder[] GenerateItemsPerPage();
        /// <summary>
        /// Receives the page counter, which is one more than the number of non-empty pages. It is
        /// called only when the footer does not fit on the last page, and it is called twice there:
        /// once to count its lines and once to append it.
        /// </summary>
        protected abstract StringBuilder GenerateLastPageItemFooterIfAny(int iBillPageNoPrintCtr);
        /// <summary>
        /// These three drive the footer padding: TotalLinesPerPage plus 2, less the lines already
        /// on the last page, is the space left for the footer. NoPageBreak returning true skips the
        /// padding entirely.
        /// </summary>
        protected abstract int LinePrintedInTheLastPage();
        protected abstract bool NoPageBreak();
        protected abstract int TotalLinesPerPage();

        protected abstract StringBuilder GenerateBillFooter();
        #endregion 
        

        public virtual string GetProcessedBillFilePath(int iNoOfCopy)
        {
            if (!initialize()) { return ""; } //Do initialisation
            StringBuilder sbBuild = new StringBuilder();
             
            StringBuilder CompanyInfoInHeader = GenerateCompanyInfoInHeader();
            StringBuilder HeaderSeparator = GenerateHeaderSeparator();
            StringBuilder partyInfo = GeneratePartyInfo();
            StringBuilder partySeparator = GeneratePartySeparator();
            ReportField[] billFields = GetBillFields();
            StringBuilder itemHeadingWithUnderLine = GenerateItemHeading(billFields);
            StringBuilder[] itemsPerPage = GenerateItemsPerPage();
            StringBuilder billFooter = GenerateBillFooter();
            
            
            // Starts at 1 and is bumped only for non-empty pages, so three filled pages leave it
            // at 4 before it is passed on.
            int iBillPageNoPrintCtr = 1;
            for (int pageCounter = 0; pageCounter < itemsPerPage.Count(); pageCounter++)
            {
                if (CompanyInfoInHeader != null && CompanyInfoInHeader.Length > 0)
                {
                    sbBuild.Append(CompanyInfoInHeader);
                }
                if (HeaderSeparator != null && HeaderSeparator.Length > 0)
                {
                    sbBuild.Append(HeaderSeparator);
                }
                if (partyInfo != null && partyInfo.Length > 0)
                {
                    sbBuild.Append(partyInfo);
                }
                if (partySeparator != null && partySeparator.Length > 0)
                {
                    sbBuild.Append(partySeparator);
                }
                if (itemHeadingWithUnderLine != null && itemHeadingWithUnderLine.Length > 0)
                {
                    sbBuild.Append(itemHeadingWithUnderLine);
                }
                if (itemsPerPage[pageCounter] != null && itemsPerPage[pageCounter].Length > 0)
                {
                    sbBuild.Append(itemsPerPage[pageCounter]);
                    iBillPageNoPrintCtr++;
                } 
            }

            string itemsPerPageString;
            itemsPerPageString = CompanyInfoInHeader.ToString();
            // Lines are counted by splitting on CR and LF with empty entries dropped, so blank
            // lines and CRLF pairs do not add to the count.
            int iHeaderLines = itemsPerPageString.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;//Lines printed for header 
            int iMaxPrintToBeDone = this.TotalLinesPerPage();
            bool bNoPageBreak = this.NoPageBreak();
            int iLinePrintedInTheLastPage = this.LinePrintedInTheLastPage();
            itemsPerPageString = billFooter.ToString();
            int iBillFooterLines = itemsPerPageString.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;//Lines printed for footer 

            if (bNoPageBreak == false)
            {
                // Example: 60 lines per page and 50 already printed give 60 + 2 - 50 = 12. With a
                // 5-line footer, 7 blank lines are added so the footer ends at the page bottom.
                int iSpaceToAppend = iMaxPrintToBeDone + 2 - iLinePrintedInTheLastPage;

                if (iSpaceToAppend > iBillFooterLines)
                {
                    iSpaceToAppend = iSpaceToAppend - iBillFooterLines;
                    for (int spaceAppendCounter = 0; spaceAppendCounter < iSpaceToAppend; spaceAppendCounter++)
                    {
                        sbBuild.AppendLine();
                    }
                }
                else
                {
                    // When the footer does not fit, the rest of the page is padded less the
                    // last-page item footer, and that footer is printed. The company header is
                    // then reprinted and the line count restarts from its height, so the footer
                    // lands on the following page.
                    itemsPerPageString = GenerateLastPageItemFooterIfAny(iBillPageNoPrintCtr).ToString();
                    int iLastPageItemFooterLines = itemsPerPageString.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;

                    iSpaceToAppend = iSpaceToAppend - iLastPageItemFooterLines;
                    for (int spaceAppendCounter = 0; spaceAppendCounter < iSpaceToAppend; spaceAppendCounter++)
                    {
                        sbBuild.AppendLine();
                    }

                    sbBuild.Append(GenerateLastPageItemFooterIfAny(iBillPageNoPrintCtr));

                    sbBuild.Append(CompanyInfoInHeader);
                    iLinePrintedInTheLastPage = iHeaderLines;

                    iSpaceToAppend = iMaxPrintToBeDone + 2 - iLinePrintedInTheLastPage - iBillFooterLines;
                    if (iSpaceToAppend > 0)
                    {
                        // The loop starts at 1, so it appends one line fewer than iSpaceToAppend.
                        for (int spaceAppendCounter = 1; spaceAppendCounter < iSpaceToAppend; spaceAppendCounter++)
                        {
                            sbBuild.AppendLine();
                        }
                    }
                }
            }
            
            sbBuild.Append(billFooter);

            itemsPerPageString = sbBuild.ToString();
            // Clearing the builder lets it be reused to hold the copies.
            sbBuild.Length = 0; //Reset

            // Each copy is the whole bill followed by a line break; zero or a negative iNoOfCopy
            // writes an empty file.
            for (int i = 0; i < iNoOfCopy; i++)
            {
                sbBuild.Append(itemsPerPageString);
                sbBuild.AppendLine();
            }

            // GetTempFileName creates an empty file and the text is written over it. Nothing here
            // deletes the file afterwards.
            string sTempFile = Path.GetTempFileName();
            File.WriteAllText(sTempFile, sbBuild.ToString());

            return sTempFile;
        }

        
    }
}
