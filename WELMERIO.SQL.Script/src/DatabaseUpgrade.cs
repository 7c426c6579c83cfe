/*
 * Maps database versions to upgrade scripts: one script that moves version 15 to 16, and minor
 * update scripts for version 15. The two highest-minor properties give callers the upper bound
 * when stepping through minor updates. Version 16 has a highest minor of 0, and its lookup returns
 * an empty string for every input.
 */
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Windows.Forms;
using System.Windows;
using System.Management;
using System.Security;
using System.Security.Principal;
using System.Net.NetworkInformation;

namespace WELMERIO.SQL.Script {
    [DebuggerNonUserCode]
    public static class DatabaseUpgrade {
        
        public static string GetUpgradeScript15To16() {
            return GROSSDBUpgradeScript.UpgradeGROSSDB15To16;
        }

        /// <summary>
        /// Must equal the last numbered branch in GetMinorUpgradeScriptDB15. Raising it without
        /// adding a branch would make the new number return an empty script.
        /// </summary>
        public static int GetHighestMinorVersionDB15 {
            get {
                return 6;
            }
        }

        public static int GetHighestMinorVersionDB16 {
            get {
                return 0;
            }
        }

        /// <summary>
        /// Minors 1 to 6 map one-to-one to update scripts, so 4 returns GROSSDB15Update4. An input
        /// of 0, a negative number or anything above 6 returns an empty string.
        /// </summary>
        public static string GetMinorUpgradeScriptDB15(int iMinorVersion) {
            if (iMinorVersion == 1) {
                return GROSSDBUpgradeScript.GROSSDB15Update1;
            } else if (iMinorVersion == 2) {
                return GROSSDBUpgradeScript.GROSSDB15Update2;
            }
            else if (iMinorVersion == 3)
            {
                return GROSSDBUpgradeScript.GROSSDB15Update3;
            }
            else if (iMinorVersion == 4)
            {
                return GROSSDBUpgradeScript.GROSSDB15Update4;
            }
            else if (iMinorVersion == 5)
            {
                return GROSSDBUpgradeScript.GROSSDB15Update5;
            }
            else if (iMinorVersion == 6)
            {
                return GROSSDBUpgradeScript.GROSSDB15Update6;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The argument is ignored, which matches GetHighestMinorVersionDB16 being 0.
        /// </summary>
        public static string GetMinorUpgradeScriptDB16(int iMinorVersion) {
            return string.Empty;
        }

    }
}
