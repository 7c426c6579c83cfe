/*
 * Keeps the library's connection settings (connection string, encrypted-password flag, default
 * catalog and settings file path) in static fields, so every instance shares one copy.
 * ReloadSetting fills those fields from an XML file. SaveSetting writes the current values back
 * into that file. The Default accessor hands out a shared instance whose constructor triggers the
 * first load. DBH reads and writes the settings only through Default, and its path setter calls
 * ReloadDBHSetting so that a new file path is read at once.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Reflection;

namespace WELMERIO.Shared.SQLClient
{
    /// <summary>
    /// Class. DBLibSettings
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class DBLibSettings
    {
        #region...private members...
        /// <summary>
        /// All state is static, so values set through any instance, or loaded by any reload, are
        /// visible to every caller.
        /// </summary>
        private static string _sConnectionString = "";
        private static bool _bolEncryptedPassword = false;
        private static bool _bolInited = false;

        private static string _sSettingFilePath = string.Empty;

        /// <summary>
        /// Kept until a loaded connection string names a catalog of its own, so an empty catalog
        /// never overwrites it.
        /// </summary>
        private static string _sInitialCatalog = "Master_WELMERIO";
        #endregion //...private members...

        #region...constructors/destructors...
        private DBLibSettings()
        {
            ReloadSetting();
        }
        #endregion //...constructors/destructors...

        #region...private members...
        internal static string OverwrittenSettingFilePath
        {
            get
            {
                return _sSettingFilePath;
            }
            set
            {
                _sSettingFilePath = value;
            }
        }
        #endregion //...private members...

        #region...public properites...
        /// <summary>
        /// The static initializer runs the constructor, so the settings file is read the first time
        /// this class is touched.
        /// </summary>
        private static DBLibSettings _defaultInstance = new DBLibSettings();

        /// <summary>
        /// Gets default instance of DBLibSettings
        /// </summary>
        public static DBLibSettings Default
        {
            get
            {
                // Rebuilds the instance, which rereads the file, only while _bolInited is false.
                if (!_bolInited)
                {
                    _defaultInstance = new DBLibSettings();
                }

                return _defaultInstance;
            }
        }
        /// <summary>
        /// Gets and sets connection strings
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return _sConnectionString;
            }
            set
            {
                _sConnectionString = value;
            }
        }
        /// <summary>
        /// Gets InitialCatalog
        /// </summary>
        public string InitialCatalog
        {
            get
            {
                return _sInitialCatalog;
            }
        }
        /// <summary>
        /// Gets and sets encrypted password
        /// </summary>
        public bool EncryptedPassword
        {
            get
            {
                return _bolEncryptedPassword;
            }
            set
            {
                _bolEncryptedPassword = value;
            }
        }
        #endregion //...public properites...

        #region...private/internal methods...
        /// <summary>
        /// Method reads the setting file and reload the settings
        /// </summary>
        public void ReloadSetting()
        {
            ParseXMLSettingFile();
            // Set even when parsing read nothing, because ParseXMLSettingFile swallows its own
            // errors.
            _bolInited = true;

            //... Connection may have intial catalog ...
            if (!string.IsNullOrEmpty(_sConnectionString))
            {
                SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(_sConnectionString);
                // For example, "Initial Catalog=Sales" makes InitialCatalog return "Sales", while
                // a string with no catalog leaves the previous value in place.
                if (csBuilder.InitialCatalog.Length > 0)
                {
                    _sInitialCatalog = csBuilder.InitialCatalog;
                }
            }
        }

        private void ParseXMLSettingFile()
        {
            try
            {
                XmlNodeList nList;

                // With no path set, the file is looked for beside the assembly returned by
                // GetCallingAssembly, and that path is cached for later calls.
                if (string.IsNullOrEmpty(_sSettingFilePath))
                {
                    Uri app = new Uri(Assembly.GetCallingAssembly().CodeBase);
                    DirectoryInfo dirInfo = new DirectoryInfo(app.LocalPath);
                    _sSettingFilePath = dirInfo.Parent.FullName + System.IO.Path.DirectorySeparatorChar + "DBLibSettings.xml";
                }

                // A missing file falls back to the built-in integrated-security string without
                // creating the file; only SaveSetting writes one.
                if (!File.Exists(_sSettingFilePath))
                {
                    _sConnectionString = "Data Source=Localhost\\WELMERIO;Initial Catalog=Master_WELMERIO;Integrated Security=True;Application Name=WELMERIO;";
                    _bolEncryptedPassword = false;
                    return;
                }

                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the loader from fetching external resources referenced by
                // the file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(_sSettingFilePath);

                nList = xmlDoc.GetElementsByTagName("Settings");
                // Only a single Settings element is descended into. With zero or several, the loop
                // sees the Settings nodes themselves, matches no case, and leaves the fields
                // unchanged.
                if (nList.Count == 1)
                {
                    nList = nList[0].ChildNodes;
                }

                foreach (XmlNode nd in nList)
                {
                    switch (nd.Name)
                    {
                        case "ConnectionStrings":
                            // InnerText joins all text under the element, so a nested <value>
                            // child and a plain text body are read the same way.
                            _sConnectionString = nd.InnerText.Trim();
                            break;
                        case "EncryptedPassword":
                            // An unparsable value leaves the flag false, because TryParse writes
                            // false on failure.
                            bool.TryParse(nd.InnerText, out _bolEncryptedPassword);
                            break;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Method. save settings
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SaveSetting()
        {
            if (string.IsNullOrEmpty(_sSettingFilePath))
            {
                Uri app = new Uri(Assembly.GetCallingAssembly().CodeBase);
                DirectoryInfo dirInfo = new DirectoryInfo(app.LocalPath);
                _sSettingFilePath = dirInfo.Parent.FullName + System.IO.Path.DirectorySeparatorChar + "DBLibSettings.xml";
            }

            // A missing file is first created from a template holding the default settings, so the
            // update loop below always has nodes to overwrite.
            if (!File.Exists(_sSettingFilePath))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                sb.AppendLine("<Settings>");
                sb.AppendLine("  <ConnectionStrings>");
                sb.AppendLine("    <value>Data Source=Localhost\\WELMERIO;Initial Catalog=Master_WELMERIO;Integrated Security=True;Application Name=WELMERIO;</value>");
                sb.AppendLine("  </ConnectionStrings>");
                sb.AppendLine("  <EncryptedPassword>");
                sb.AppendLine("    <value>False</value>");
                sb.AppendLine("  </EncryptedPassword>");
                sb.AppendLine("</Settings>");

                File.WriteAllText(_sSettingFilePath, sb.ToString(), new UTF8Encoding());
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_sSettingFilePath);

            XmlNodeList nList = xmlDoc.GetElementsByTagName("Settings");
            if (nList.Count == 1)
            {
                nList = nList[0].ChildNodes;
            }

            foreach (XmlNode nd in nList)
            {
                switch (nd.Name)
                {
                    case "ConnectionStrings":
                        // Assigning InnerText replaces the nested <value> element with plain text,
                        // which ParseXMLSettingFile still reads through InnerText.
                        nd.InnerText = _sConnectionString;
                        break;
                    case "EncryptedPassword":
                        nd.InnerText = _bolEncryptedPassword.ToString();
                        break;
                }
            }

            // Only the ConnectionStrings and EncryptedPassword nodes are changed; any other
            // content of the file is saved back as loaded.
            xmlDoc.Save(_sSettingFilePath);
        }
        #endregion //...private/internal methods...
    }
}
