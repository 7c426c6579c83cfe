/*
 * Persists per-user report settings in an XML file and keeps a separate in-memory store of running
 * values. One shared instance is reached through Default and stays inert until SetConfigFile gives
 * it a path; Initialize then writes a default file if none exists. Each read or write loads the
 * whole file, finds an XValue element under the root by its ID attribute through GetXmlNode, and
 * for writes replaces or appends that element and saves the file again. Lists of report options
 * are stored as one string of "[name^value]" pieces joined by '#', built by
 * ParpreUserSelectedForSave and split back by GerUserReportOptions. A failure to create or read
 * the file sets _settingInvalid, after which the file-backed methods return early with empty, null
 * or default results.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.ReportCtrls.Classes
{
    public class ConfigrationSettings
    {
        /// <summary>
        /// Shared instance, created on the first read of Default.
        /// </summary>
        private static ConfigrationSettings _configObj;
        private string _sConfigFilePath;
        /// <summary>
        /// While true, every file-backed method returns early or gives an empty, null or default
        /// result. Default sets it until SetConfigFile is called, and it is set again when the
        /// default file can't be created or GetValue fails.
        /// </summary>
        private bool _settingInvalid;

        /// <summary>
        /// Static and held in memory only, so every instance shares these values and nothing here
        /// is written to the settings file.
        /// </summary>
        private static Dictionary<string, object> _dictRunningvalues = new Dictionary<string, object>();
        public enum SplSettingType
        {
            RememberLastDateVal = 0,
            DateSettings = 1,
        }

        /// <summary>
        /// Creates the instance on first use, marked invalid, so settings calls do nothing until
        /// SetConfigFile supplies a path.
        /// </summary>
        public static ConfigrationSettings Default
        {
            get
            {
                if (_configObj == null)
                {
                    _configObj = new ConfigrationSettings();
                    _configObj._settingInvalid = true;
                    return _configObj;
                }
                else
                    return _configObj;
            }
        }

        /// <summary>
        /// Must run before the file-backed methods do any work; it clears the invalid flag first so
        /// that Initialize alone decides whether the settings can be used.
        /// </summary>
        public void SetConfigFile(string sXMLConfigPath)
        {
            _sConfigFilePath = sXMLConfigPath;
            _settingInvalid = false;
            Initialize();
        }

        /// <summary>
        /// An existing file is used as it is; only a missing one is replaced by the default file.
        /// </summary>
        private void Initialize()
        {
            if(File.Exists(_sConfigFilePath) == false){
                if (PrepareSettingFile() == false)
                {
                    _settingInvalid = true;         
                }
            }
        }

        /// <summary>
        /// Inserts or updates one keyed value: both strings are trimmed, so " X " and "X" name the
        /// same entry. For example, key "X" with value "Daily" yields an XValue element with ID "X"
        /// and text "Daily", replacing any earlier element with that ID.
        /// </summary>
        public void AddObjectValue(string objName, string value)
        {
            if (_settingInvalid) return;

            objName = objName.Trim();
            value = value.Trim();
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(_sConfigFilePath);
            // The root is taken to be the document's first child, which is the objects element in
            // the file that PrepareSettingFile writes.
            XmlNode xRoot = xDoc.FirstChild;
            
            XmlElement xmlModifier = GetXmlNode(xDoc, objName);
                
            XmlNode xxNd = xDoc.CreateElement("XValue");
            XmlAttribute xAttNme = xDoc.CreateAttribute("ID");
            xAttNme.Value=objName;
            xxNd.Attributes.Append(xAttNme);
            xxNd.InnerText = value;
  
            // Replacing keeps the entry where it already was; a new key goes to the end of the
            // root.
            if(xmlModifier != null){
                xRoot.ReplaceChild(xxNd, xmlModifier);              
            }else{
                xRoot.AppendChild(xxNd);
            }

            xDoc.Save(_sConfigFilePath);
        }

        /// <summary>
        /// Returns the stored text for the trimmed key, or an empty string when settings are
        /// invalid or the key is missing. Any load failure also marks the settings invalid, so
        /// later calls skip the file.
        /// </summary>
        public string GetValue(string key)
        {
            if (_settingInvalid) return String.Empty;

            try
            {
                key = key.Trim();
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(_sConfigFilePath);
                XmlElement exisxNode = GetXmlNode(xDoc, key);

                if (exisxNode != null)
                {
                    return exisxNode.InnerText;
                }
                return String.Empty;
            }
            catch
            {
                _settingInvalid = true;
                return String.Empty;
            }
        }

        /// <summary>
        /// Stores a whole option list under one key in the same way as AddObjectValue. For example,
        /// options A=1 and B=2 are saved as the text "[A^1]#[B^2]".
        /// </summary>
        public void SaveReportOptions(string nameKey, List<UserSelectedReportOption> userRptOptions)
        {
            if (_settingInvalid)
                return;
            nameKey = nameKey.Trim();

            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(_sConfigFilePath);
            XmlNode xRoot = xDoc.FirstChild;

            XmlElement xmlModifier = GetXmlNode(xDoc, nameKey);
            XmlNode xxNd = xDoc.CreateElement("XValue");
            XmlAttribute xAttNme = xDoc.CreateAttribute("ID");
            xAttNme.Value = nameKey;
            xxNd.Attributes.Append(xAttNme);
            xxNd.InnerText = ParpreUserSelectedForSave(userRptOptions);

            if (xmlModifier != null){
                xRoot.ReplaceChild(xxNd, xmlModifier);
            }else{
                xRoot.AppendChild(xxNd);
            }

            xDoc.Save(_sConfigFilePath);
        }

        /// <summary>
        /// Gives null when settings are invalid or the key is absent; a stored empty text gives an
        /// empty list.
        /// </summary>
        public List<UserSelectedReportOption> GetReportOptions(string keyVal)
        {
            if (_settingInvalid)
                return null;
            keyVal = keyVal.Trim();

            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(_sConfigFilePath);
            XmlElement exisxNode = GetXmlNode(xDoc, keyVal);

            if (exisxNode == null) 
                return null;

            return GerUserReportOptions(exisxNode.InnerText);
        }

        /// <summary>
        /// Only RememberLastDateVal is read, from the xRememberLastDateVal attribute on the root;
        /// DateSettings and a missing attribute both give default(T). The default file's "true"
        /// converts to true when T is bool.
        /// </summary>
        public T GetSpecialSettingValue<T>(SplSettingType settingType)
        {
            if (_settingInvalid)
                return default(T);

            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(_sConfigFilePath);
            XmlNode xRoot = xDoc.FirstChild;

            if (settingType == SplSettingType.RememberLastDateVal)
            {
                foreach (XmlAttribute attr in xRoot.Attributes)
                {
                    if (attr.Name == "xRememberLastDateVal")
                    {
                        return (T)Convert.ChangeType(attr.Value, typeof(T));
                    }
                }
            }
            return default(T);
        }

        #region To Be Used For Saving runtime memory value
        /// <summary>
        /// A missing key gives default(T); a stored value of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public T GetRunningValue<T>(string vkey)
        {
            if (_dictRunningvalues.Keys.Contains(vkey) == true)
            {
                return (T)_dictRunningvalues[vkey];
            }
            return default(T);
        }

        /// <summary>
        /// Adds the key or overwrites its value, so a key holds one value at a time.
        /// </summary>
        public void SaveRunningValue(string vkey, object value)
        {
            if (_dictRunningvalues.Keys.Contains(vkey) == true)
            {
                _dictRunningvalues[vkey] = value;
            }
            else
            {
                _dictRunningvalues.Add(vkey, value);
            }
        }
        #endregion

        /// <summary>
        /// Removes every saved setting by deleting the file, then Initialize writes a fresh default
        /// one; nothing happens when the file does not exist.
        /// </summary>
        public void DeleteSavedUserSettings()
        {
            if(File.Exists(_sConfigFilePath) == true)
            {
                File.Delete(_sConfigFilePath);
                Initialize();
            }
        }

        /// <summary>
        /// Joins each option's "[name^value]" form with '#' and puts no separator before the first;
        /// an empty list gives an empty string.
        /// </summary>
        private string ParpreUserSelectedForSave(List<UserSelectedReportOption> lstOption)
        {
            string retStr = "";
            for (int i = 0; i < lstOption.Count; i++)
            {
                if(i==0)
                    retStr += ParpreUserSelectedForSave(lstOption[i]);
                else
                    retStr +="#"+ ParpreUserSelectedForSave(lstOption[i]);
            }
            return retStr;
        }
        private List<UserSelectedReportOption> GerUserReportOptions(string str)
        {
            List<UserSelectedReportOption> lstGotOptions = new List<UserSelectedReportOption>();
            // RemoveEmptyEntries drops empty pieces, so an empty stored string gives an empty
            // list.
            string[] strs = str.Split(new char[] { '#' },StringSplitOptions.RemoveEmptyEntries);

            foreach (var txt in strs)
            {
                UserSelectedReportOption useroption = GerUserReportOption(txt);
                lstGotOptions.Add(useroption);
            }
            return lstGotOptions;
         }
        private string ParpreUserSelectedForSave(UserSelectedReportOption option)
        {
            return "[" + option.ParameName + "^" + option.ParamValue + "]";
        }
        private UserSelectedReportOption GerUserReportOption(string str)
        {
            UserSelectedReportOption useroption = new UserSelectedReportOption();
            // The text between the first '[' and the first ']' is kept; for "[A^1]" that is "A^1",
            // which the split below turns into name "A" and value "1".
            int nTrim = str.IndexOf("[", 0);
            int nTrim2 = str.IndexOf("]", 0);
            //Exclude first and last chars
            str = str.Substring(nTrim + 1, nTrim2 - nTrim - 1);

            // An empty name or value is kept as an empty part; '^' inside a value splits
            // it too.
            string[] strs = str.Split(new char[] {'^'},StringSplitOptions.None);
            
            useroption.ParameName = strs[0];
            useroption.ParamValue = strs[1];

            return useroption;
        }
        /// <summary>
        /// Scans the root's child elements for one whose ID attribute equals the key. The break
        /// leaves only the attribute loop, so when several elements share an ID, the last one is
        /// returned; the result is null when none matches or the settings are invalid.
        /// </summary>
        private XmlElement GetXmlNode(XmlDocument xDoc, string keyNameID)
        {
            if(_settingInvalid)
                return null;

            XmlElement iNode=null;
            foreach(XmlElement nd in xDoc.FirstChild.ChildNodes)
            {
                foreach(XmlAttribute xatr in nd.Attributes)
                {
                    if(xatr.Name == "ID")
                    {
                        if(xatr.Value == keyNameID)
                        {
                            iNode = nd;
                            break;
                        }
                    }
                }
            }
            return iNode;
        }

        /// <summary>
        /// Writes a root objects element with xRememberLastDateVal set to "true" and no entries.
        /// Only XmlException is turned into false; other exceptions reach the caller.
        /// </summary>
        private bool PrepareSettingFile()
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml("<objects xRememberLastDateVal=\"true\"> </objects>");
                xDoc.Save(_sConfigFilePath);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
