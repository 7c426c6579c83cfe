using System;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Forms;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>Rules the main menu's windows rest on.</summary>
    public class MenuWindowsTests
    {
        /// <summary>Settings such as the sign-in "Remember" flag, the usage counter and a window's state are
        /// saved as registry text (RegistryValueKind.String) and read back through Convert.</summary>
        [Fact]
        public void ABoolOrNumberSettingIsSavedAsTextAndReadBack()
        {
            const string sSection = "MenuWindowsTests";
            try
            {
                Assert.Equal(0, RegHandler.SaveAppSetting(sSection, "Remember", true));
                Assert.Equal(0, RegHandler.SaveAppSetting(sSection, "UsageCounter", 7L));
                Assert.True(Convert.ToBoolean(RegHandler.GetAppSetting(sSection, "Remember", false)));
                Assert.Equal(7L, Convert.ToInt64(RegHandler.GetAppSetting(sSection, "UsageCounter", "0")));
            }
            finally
            {
                RegHandler.DelAppSetting(sSection);
            }
        }
    }

    /// <summary>Windows of the main menu that read the loaded company's settings.</summary>
    public class MenuWindowsCompanyTests : IClassFixture<DocTranFixture>
    {
        public MenuWindowsCompanyTests(DocTranFixture fx) { }

        /// <summary>The Restobar register windows bound their date pickers to the current financial year, one
        /// that lies after the designer's bounds.</summary>
        [Fact]
        public void ARestobarRegisterWindowTakesTheFinancialYearAsItsDateBounds()
        {
            using (RestobarRegisterModeMultiDialog dlg = new RestobarRegisterModeMultiDialog(RestobarRegisterModeMultiDialog.ReportMode.SaleBillWiseSummary, null, null))
            {
                DateTimePicker dtpFrom = (DateTimePicker)typeof(RestobarRegisterModeMultiDialog).GetField("dtpFrom", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                Assert.Equal(CachedCompanySetting.Default.GetFirstDateOfFinancialYear(), dtpFrom.MinDate);
                Assert.Equal(CachedCompanySetting.Default.GetLastDateOfFinancialYear(), dtpFrom.MaxDate);
            }
        }
    }
}
