/*
 * Builds barcode strings from a sequence number in one of three patterns, padding up to a minimum
 * length with zeros, random digits or random letters taken from RUtility.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using WELMERIO.Core.RUtil;
using System.Text;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.DocTran
{
    public static class DocTranUtil
    {
        /// <summary>
        /// Builds a barcode of at least the given length from the sequence number
        /// </summary>
        /// <param name="iMinimumBarcodeLength"></param>
        /// <param name="bptBarcodePattern"></param>
        /// <param name="iSequenceNo"></param>
        /// <returns></returns>
        public static string GetRandomBarcode(int iMinimumBarcodeLength,
                                        BarcodePatternType bptBarcodePattern,
                                        long iSequenceNo)
        {
            // In every pattern a sequence number at least as long as the minimum gets no padding,
            // so the result is its digits alone and may exceed the minimum.
            StringBuilder s = new StringBuilder();
            int iBarCodeLength;            
            if (bptBarcodePattern == BarcodePatternType.RandNumber)
            {
                // The sequence number comes first and random digits fill the rest: minimum 8 with
                // sequence 123 gives "123" followed by 5 random digits.
                s.Append(iSequenceNo.ToString());
                iBarCodeLength = iMinimumBarcodeLength - s.Length;
                if (iBarCodeLength > 0)
                {
                    s.Append(RUtility.GetRandomNumberString(iBarCodeLength));
                }
            }
            else if (bptBarcodePattern == BarcodePatternType.SequencialNumber)
            {
                // Left-pads with zeros: minimum 6 with sequence 42 gives "000042".
                iBarCodeLength = iMinimumBarcodeLength - iSequenceNo.ToString().Length;
                while (iBarCodeLength > 0)
                {
                    s.Append("0");
                    iBarCodeLength--;
                }
                s.Append(iSequenceNo.ToString());
            }
            else if (bptBarcodePattern == BarcodePatternType.RandAlphaNumeric)
            {
                // The padding goes before the sequence number: three random letters then random
                // digits when three or more characters are missing, otherwise one or two letters.
                // Minimum 8 with sequence 42 gives 3 letters, 3 digits, then "42".
                iBarCodeLength = iMinimumBarcodeLength - iSequenceNo.ToString().Length;
                if (iBarCodeLength > 0)
                {
                    if (iBarCodeLength >= 3)
                    {
                        s.Append(RUtility.GetRandomAlphaString(3));
                        iBarCodeLength -= 3;
                        if (iBarCodeLength > 0)
                        {
                            s.Append(RUtility.GetRandomNumberString(iBarCodeLength));
                        }
                    }
                    else //1 or 2
                    {
                        s.Append(RUtility.GetRandomAlphaString(iBarCodeLength));
                    }
                }
                s.Append(iSequenceNo.ToString());
            }
            else
            {
                throw new NotImplementedException("Barcode pattern type " + bptBarcodePattern.ToString() + " is not implemented");
            }
            return s.ToString();
        }
    }
}
