/*
 * Returns SQL script text chosen by database version, read from resource classes. Version 16 is
 * the only version with templates, default, empty and structure scripts, and the catalog master
 * script exists only for version 13. Any other version gives an empty array or empty string.
 * GetTemplateList supplies the names that GetScript accepts. GetScript prepends the version 16
 * default script to the named template.
 */
using System;
using Microsoft.CSharp;
using System.Data;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Globalization;
using System.Resources;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using System.Management;
using System.Security;
using System.Security.Principal;
using System.Net.NetworkInformation;

namespace WELMERIO.SQL.Script {
    [DebuggerNonUserCode]
    public static class CompanyTemplate {

        public static string[] GetTemplateList(int iDBVersion) {
            List<string> sRetList = new List<string>();
            if (iDBVersion == 16) {
                // Each resource key in the current UI culture's set (created if needed, with
                // parent cultures tried) is taken as a template name.
                foreach (System.Collections.DictionaryEntry row in CompanyTemplateScriptDB16.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true)) {
                    sRetList.Add(row.Key.ToString());
                }
            }
            // Sorting gives callers a stable, alphabetical order whatever order the resource set
            // enumerates in.
            sRetList.Sort();
            return sRetList.ToArray();
        }

        public static string GetScript(string sTemplateName, int iDBVersion) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (iDBVersion == 16) {
                // The default script always comes first, so a template is run against the default
                // database setup.
                sb.AppendLine(GROSSDBMainScript.DBVer16Default);
                // An unknown template name makes GetString return null, and AppendLine then adds
                // only a line break, so the result is just the default script.
                sb.AppendLine(CompanyTemplateScriptDB16.ResourceManager.GetString(sTemplateName));
            }
            return sb.ToString();
        }

        public static string GetDefaultDBScript(int iDBVersion) {
            if (iDBVersion == 16) {
                return GROSSDBMainScript.DBVer16Default;
            }
            return string.Empty;
        }

        public static string GetEmptyDBScript(int iDBVersion) {
            if (iDBVersion == 16) {
                return GROSSDBMainScript.DBVer16Empty;
            }
            return string.Empty;
        }

        public static string GetStructureDBScript(int iDBVersion) {
            if (iDBVersion == 16) {
                return GROSSDBMainScript.DBVer16Structure;
            }
            return string.Empty;
        }

        /// <summary>
        /// Ignores any version and returns the version 13 script, the same text as
        /// GetCatalogMasterScript(13).
        /// </summary>
        public static string GetCatalogMasterScriptHightVerAvailable()
        {
            return GROSSDBMainScript.CatalogMasterDBVer13;
        }

        public static string GetCatalogMasterScript(int iDBVersion) {
            if (iDBVersion == 13) {
                return GROSSDBMainScript.CatalogMasterDBVer13;
            }
            return string.Empty;
        }

        public static string GetGROSSDBMainScript(string sTemplateName) {
            // Looks up any resource in GROSSDBMainScript by its key, with no version check.
            return GROSSDBMainScript.ResourceManager.GetString(sTemplateName);
        }
    }
}
