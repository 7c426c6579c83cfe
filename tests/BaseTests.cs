/*
 * Checks three shared helpers by their outputs. The expression evaluator returns its result as
 * text. The string encryption decrypts back with the right key and gives an empty string with
 * another key. Column names are split into spaced words.
 */
using WELMERIO.Shared.Encryption;
using WELMERIO.Shared.SQLClient;
using Xunit;

namespace WELMERIO.Tests
{
    public class BaseTests
    {
        [Fact]
        public void EvaluatorReturnsTheValueOfAnArithmeticExpression()
        {
            Assert.Equal("14", new WELMERIO.JsEvaluator.Evaluator().Eval("2+3*4"));
            // 10/4 is expected to give 2.5, so this evaluator does not do integer division.
            Assert.Equal("2.5", new WELMERIO.JsEvaluator.Evaluator().Eval("10/4"));
        }

        [Fact]
        public void REncDec2011EncryptsAndDecryptsBack()
        {
            string sEnc = REncDec2011.EncryptString("Admin@123");
            Assert.NotEqual("Admin@123", sEnc);
            Assert.Equal("Admin@123", REncDec2011.DecryptString(sEnc, "DEC_KEY_PLACEHOLDER"));
            Assert.Equal("", REncDec2011.DecryptString(sEnc, "wrong key"));
            string sAes = REncDec2011.EncryptStringAES("sa password", "secret");
            Assert.Equal("sa password", REncDec2011.DecryptStringAES(sAes, "secret"));
        }

        /// <summary>
        /// Each case is a column name and its expected friendly name: the name splits where a
        /// lower-case letter meets an upper-case one, where digits start or end, and at an
        /// underscore; a capital run such as XML stays one word; an all-lower-case name comes back
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData("CustomerID", "Customer ID")]
        [InlineData("Order_Date", "Order Date")]
        [InlineData("XMLFile", "XML File")]
        [InlineData("Tax12Amount", "Tax 12 Amount")]
        [InlineData("mybill.dll", "mybill.dll")]
        public void GetUserFriendlyDBColNameSplitsAColumnName(string sCol, string sExpected)
        {
            Assert.Equal(sExpected, DBH.GetUserFriendlyDBColName(sCol));
        }
    }
}
