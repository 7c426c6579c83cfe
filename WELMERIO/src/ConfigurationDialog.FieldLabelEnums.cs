/*
 * Declares two private enums nested in the partial ConfigurationDialog class, so only the parts of
 * that class can use them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Core.License;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    public partial class ConfigurationDialog : FormExtended
    {
        #region Enums
        /// <summary>
        /// Members take implicit values from zero in declaration order, Agent 0 to PartyTag 2, so
        /// reordering them changes their numbers.
        /// </summary>
        private enum CustomizableDocumentFieldLabel
        {
            Agent,
            Location,
            PartyTag
        }

        /// <summary>
        /// Implicit values run from Product 0 to Note 5, and adding new members at the end keeps
        /// the existing numbers unchanged.
        /// </summary>
        private enum CustomizableProductFieldLabel
        {
            Product,
            Alias,
            Code,
            Type,
            Size,
            Note
        }
        #endregion
        #region Local Classes
        #endregion
    }
}
