/*
 * Keeps the POS screen and printer settings in static fields and stores them in the registry
 * through RegHandler, under the "Screen" and "Printer" sections. The first read of Default builds
 * the single instance and loads every field. After that, each setter updates its field and then
 * writes the new value straight back. The default font is kept twice, as a text string and as a
 * parsed Font. The string setter and InitSettings both parse the string and fall back to Microsoft
 * Sans Serif when it cannot be parsed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// App level setting handler class.
    /// Save and retrieve setting from registry.
    /// </summary>
    internal class POSRegSetting
    {
        /// <summary>
        /// Instance handed out by Default and built on first use; the settings themselves live in
        /// static fields.
        /// </summary>
        static POSRegSetting _POSRegSettingObj = null;
        /// <summary>
        /// Built by parsing _sDefaultFontTypeString, so the two fields always change together.
        /// </summary>
        static Font _fontDefaultFont;
        static String _sDefaultFontTypeString;
        static bool _bolShowDocumentLedger;

        static bool _bolShowStoreLocation;
        static bool _bolShowProductDetailsPanel;
        static bool _bolShowPartyDetailsPanel;
        static string _sPOSPrinter;
        static string _sPOSBillTemplate;

        /// <summary>
        /// Returns the POSRegSetting Object.
        /// </summary>
        public static POSRegSetting Default
        {
            get
            {
                // InitSettings runs only on the first call, so the registry is read once per
                // process; later reads return the cached fields.
                if (_POSRegSettingObj == null)
                {
                    _POSRegSettingObj = new POSRegSetting();
                    _POSRegSettingObj.InitSettings();
                }
                return _POSRegSettingObj;
            }
        }

        /// <summary>
        /// Define and get the Application Default font
        /// Default Font = "Microsoft Sans Serif, 8.25pt";
        /// </summary>
        public String DefaultFontTypeString
        {
            get
            {
                return _sDefaultFontTypeString;
            }
            set
            {
                try
                {
                    // The converter parses text such as "Microsoft Sans Serif, 8.25pt"; the string
                    // is stored only after parsing succeeds, so it always matches the Font.
                    _fontDefaultFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(value);
                    _sDefaultFontTypeString = value;
                }
                catch
                {
                    // Any parse failure replaces both the Font and the string with the fallback
                    // font.
                    _fontDefaultFont = new Font("Microsoft Sans Serif", 8f);
                    _sDefaultFontTypeString = "Microsoft Sans Serif, 8.25pt";
                }
                // Saves the stored string, which is the fallback text when parsing failed, not the
                // rejected input.
                RegHandler.SaveAppSetting("Screen", "DefaultFont", _sDefaultFontTypeString);
            }
        }

        public bool ShowDocumentLedger
        {
            get
            {
                return _bolShowDocumentLedger;
            }
            set
            {
                _bolShowDocumentLedger = value;
                // The field is updated before the registry write, so the new value is visible even
                // before it is saved.
                RegHandler.SaveAppSetting("Screen", "ShowDocumentLedger", value);
            }
        }

        public bool ShowStoreLocation
        {
            get
            {
                return _bolShowStoreLocation;
            }
            set
            {
                _bolShowStoreLocation = value;
                RegHandler.SaveAppSetting("Screen", "ShowStoreLocation", value);
            }
        }

        public bool ShowProductDetailsPanel
        {
            get
            {
                return _bolShowProductDetailsPanel;
            }
            set
            {
                _bolShowProductDetailsPanel = value;
                RegHandler.SaveAppSetting("Screen", "ShowProductDetailsPanel", value);
            }
        }

        public bool ShowPartyDetailsPanel
        {
            get
            {
                return _bolShowPartyDetailsPanel;
            }
            set
            {
                _bolShowPartyDetailsPanel = value;
                RegHandler.SaveAppSetting("Screen", "ShowPartyDetailsPanel", value);
            }
        }

        /// <summary>
        /// Gets System Font from the DefaultFontTypeString
        /// </summary>
        public Font DefaultFont
        {
            get
            {
                return _fontDefaultFont;
            }
        }

        public string POSPrinter
        {
            get
            {
                return _sPOSPrinter;
            }
            set
            {
                _sPOSPrinter = value;
                // Printer settings go to the "Printer" section, apart from the screen options.
                RegHandler.SaveAppSetting("Printer", "POSPrinter", value);
            }
        }

        public string POSBillTemplate
        {
            get
            {
                return _sPOSBillTemplate;
            }
            set
            {
                _sPOSBillTemplate = value;
                RegHandler.SaveAppSetting("Printer", "POSBillTemplate", value);
            }
        }


        /// <summary>
        /// Initialises the Settings.
        /// </summary>
        private void InitSettings()
        {
            // Each read passes a default value, true for these four panel flags, and
            // MyCore.GetBool turns the returned object into a bool.
            _bolShowDocumentLedger = WELMERIO.Core.RUtil.MyCore.GetBool(RegHandler.GetAppSetting("Screen", "ShowDocumentLedger", true));
            _bolShowStoreLocation = WELMERIO.Core.RUtil.MyCore.GetBool(RegHandler.GetAppSetting("Screen", "ShowStoreLocation", true));
            _bolShowProductDetailsPanel = WELMERIO.Core.RUtil.MyCore.GetBool(RegHandler.GetAppSetting("Screen", "ShowProductDetailsPanel", true));
            _bolShowPartyDetailsPanel = WELMERIO.Core.RUtil.MyCore.GetBool(RegHandler.GetAppSetting("Screen", "ShowPartyDetailsPanel", true));
            _sDefaultFontTypeString = RegHandler.GetAppSetting("Screen", "DefaultFont", "Microsoft Sans Serif, 8.25pt").ToString();

            _sPOSPrinter = RegHandler.GetAppSetting("Printer", "POSPrinter", "Default Printer").ToString();
            // The bill template falls back to an empty string.
            _sPOSBillTemplate = RegHandler.GetAppSetting("Printer", "POSBillTemplate", "").ToString();
            // A font string read from the registry may not parse; the fallback is applied here but
            // is not written back.
            try
            {
                _fontDefaultFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(_sDefaultFontTypeString);
            }
            catch
            {
                _fontDefaultFont = new Font("Microsoft Sans Serif", 8f);
                _sDefaultFontTypeString = "Microsoft Sans Serif, 8.25pt";
            }
        }
    }
}
