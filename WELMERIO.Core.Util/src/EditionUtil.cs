/*
 * Builds a database name from an edition, a company identity, a financial-year string and an
 * optional customization. Each text part is first filtered by GenUtil to upper-case letters,
 * digits and underscores, then the parts are joined with underscores.
 */
using System.Text;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.Util
{
    public static class EditionUtil
    {
        /// <summary>
        /// Builds the name as WELMERIO_[CUSTOM_]IDENTITY_Fyyyy_ followed by the edition letter and
        /// three random digits, cut to 50 characters.
        /// </summary>
        public static string GetNewCompanyDBName(Edition edition, string sCompanyIdentity, string sCurrentFA)
        {
            // The short overload passes an empty customization, so the customization segment and
            // its underscore are left out.
            return EditionUtil.GetNewCompanyDBName(edition, sCompanyIdentity, sCurrentFA, string.Empty);
        }

        public static string GetNewCompanyDBName(Edition edition, string sCompanyIdentity, string sCurrentFA, string sCustomization)
        {
            System.Text.StringBuilder sbr = new System.Text.StringBuilder("WELMERIO_");

            // sCustomization must not be null, since its Length is read before any filtering.
            if (sCustomization.Length > 0)
            {
                sCustomization = GenUtil.GetUpperCaseAlphaNumberUnderscoreOnly(sCustomization);
                sCustomization = MyCore.SubString(sCustomization, 10);
                // Filtering can empty the value, for example "-- " becomes "", and then neither
                // the segment nor its underscore is added.
                if (sCustomization.Length > 0)
                {
                    sbr.Append(sCustomization);
                    sbr.Append("_");
                }
            }

            sCompanyIdentity = MyCore.SubString(GenUtil.GetUpperCaseAlphaNumberUnderscoreOnly(sCompanyIdentity), 20);
            sbr.Append(sCompanyIdentity);
            sbr.Append("_");

            sbr.Append("F");
            sCurrentFA = GenUtil.GetUpperCaseAlphaNumberUnderscoreOnly(sCurrentFA);

            // An eight-character year such as "2023-2024", filtered to "20232024", becomes "2324".
            // Other lengths go straight to the four-character limit.
            if (sCurrentFA.Length == 8) sCurrentFA = sCurrentFA.Substring(2, 2) + sCurrentFA.Substring(6, 2);

            sCurrentFA = MyCore.SubString(sCurrentFA, 4);
            sbr.Append(sCurrentFA);
            sbr.Append("_");

            // Any edition other than these four appends no letter.
            if (edition == Edition.Standalone) sbr.Append("S");
            else if (edition == Edition.Budget) sbr.Append("B");
            else if (edition == Edition.Enterprise) sbr.Append("E");
            else if (edition == Edition.Online) sbr.Append("O");

            sbr.Append(RUtility.GetRandomNumberString(3));

            // With every segment at its limit the name reaches 51 characters (9 + 11 + 21 + 1 + 4
            // + 1 + 1 + 3), so this limit then drops the last random digit.
            return MyCore.SubString(sbr.ToString(), 50);
        }
    }
}
