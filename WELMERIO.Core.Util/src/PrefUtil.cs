/*
 * Persists DataGridView column layout and TabControl page flags through the Setting store, one key
 * per column or page made of a caller prefix plus the upper-cased control name. Column values are
 * stored as '#'-joined text, "Visible#Skip#Width" or "Visible#Width", and each Load method reads
 * what the matching Update method writes. Every item is handled in its own try block, so a failing
 * column or page is skipped without stopping the rest.
 */
using System;
using System.Windows.Forms;
using static WELMERIO.Core.SettingProvider.UserSetting;


namespace WELMERIO.Core.Util
{
    public static class PrefUtil
    {
        /// <summary>
        /// bolArrColSkip needs an entry for every column. A short array throws inside the try, so
        /// the columns beyond it keep their layout and flags.
        /// </summary>
        public static void LoadDataGridViewColumnPreference(DataGridView dgv, bool[] bolArrColSkip, string sKeyNamePrefix)
        {
            int iColumnCount = dgv.ColumnCount;

            for (int i = 0; i < iColumnCount; i++)
            {
                try
                {
                    bool bolColumnVisible = true, bolColumnSkipDisplay = false;
                    int iColumnWidth = dgv.Columns[i].Width;

                    // The current visible, skip and width values form the default passed to
                    // GetSetting, for example "True#False#120".
                    string setting = string.Format("{0}#{1}#{2}", dgv.Columns[i].Visible, bolArrColSkip[i], iColumnWidth);

                    setting = Setting.GetSetting(sKeyNamePrefix + dgv.Columns[i].Name.ToUpper(), setting);

                    char[] split = new char[] { '#' };
                    string[] parts = setting.Split(split, 3, StringSplitOptions.RemoveEmptyEntries);

                    // A value without exactly three non-empty parts, such as "True##120", falls
                    // back to visible, not skipped, and the current width, whatever the column had
                    // before.
                    if (parts.Length == 3)
                    {
                        // A failed TryParse sets its target to false or 0 rather than keeping the
                        // default.
                        bool.TryParse(parts[0], out bolColumnVisible);
                        bool.TryParse(parts[1], out bolColumnSkipDisplay);
                        int.TryParse(parts[2], out iColumnWidth);
                    }

                    dgv.Columns[i].Visible = bolColumnVisible;
                    bolArrColSkip[i] = bolColumnSkipDisplay;
                    dgv.Columns[i].Width = iColumnWidth;
                }
                catch { }
            }
        }

        public static void LoadDataGridViewColumnPreference(DataGridView dgv, string sKeyNamePrefix)
        {
            int iColumnCount = dgv.ColumnCount;

            for (int i = 0; i < iColumnCount; i++)
            {
                try
                {
                    bool bolColumnVisible = true;
                    int iColumnWidth = dgv.Columns[i].Width;

                    string setting = string.Format("{0}#{1}", dgv.Columns[i].Visible, iColumnWidth);

                    setting = Setting.GetSetting(sKeyNamePrefix + dgv.Columns[i].Name.ToUpper(), setting);

                    char[] split = new char[] { '#' };
                    // If this two-field method reads a three-field value such as "True#False#120",
                    // it splits it into "True" and "False#120", and the width then fails to parse.
                    // Load and update each prefix with the same variant.
                    string[] parts = setting.Split(split, 2, StringSplitOptions.RemoveEmptyEntries);

                    if (parts.Length == 2)
                    {
                        bool.TryParse(parts[0], out bolColumnVisible);
                        int.TryParse(parts[1], out iColumnWidth);
                    }

                    dgv.Columns[i].Visible = bolColumnVisible;
                    dgv.Columns[i].Width = iColumnWidth;
                }
                catch { }
            }
        }

        /// <summary>
        /// Saves each column's current state, and bolArrColSkip must cover every column, as in the
        /// loader.
        /// </summary>
        public static void UpdateDataGridViewColumnPreference(DataGridView dgv, bool[] bolArrColSkip, string sKeyNamePrefix)
        {
            int iColumnCount = dgv.ColumnCount;

            for (int i = 0; i < iColumnCount; i++)
            {
                try
                {
                    string setting = string.Format("{0}#{1}#{2}", dgv.Columns[i].Visible, bolArrColSkip[i], dgv.Columns[i].Width);

                    Setting.SetSetting(sKeyNamePrefix + dgv.Columns[i].Name.ToUpper(), setting);
                }
                catch { }
            }
        }

        public static void UpdateDataGridViewColumnPreference(DataGridView dgv, string sKeyNamePrefix)
        {
            int iColumnCount = dgv.ColumnCount;

            for (int i = 0; i < iColumnCount; i++)
            {
                try
                {
                    string setting = string.Format("{0}#{1}", dgv.Columns[i].Visible, dgv.Columns[i].Width);

                    Setting.SetSetting(sKeyNamePrefix + dgv.Columns[i].Name.ToUpper(), setting);
                }
                catch { }
            }
        }


        public static void TabPageSkipInit(TabControl tabControl, bool[] bolArrTabPageSkip, string sKeyNamePrefix)
        {
            int iColumnCount = tabControl.TabCount;
            for (int i = 0; i < iColumnCount; i++)
            {
                try
                {
                    // The array's current entry is the default, so a page without a stored value
                    // keeps its flag. The array needs an entry for each tab page.
                    bolArrTabPageSkip[i] = Setting.GetSetting(sKeyNamePrefix + tabControl.TabPages[i].Name.ToUpper(), bolArrTabPageSkip[i]);
                }
                catch { }
            }
        }

        public static void TabPageSkipUpdate(TabControl tabControl, bool[] bolArrTabPageSkip, string sKeyNamePrefix)
        {
            int iColumnCount = tabControl.TabCount;
            for (int i = 0; i < iColumnCount; i++)
            {
                try
                {
                    // Stored as the text of the bool, "True" or "False".
                    Setting.SetSetting(sKeyNamePrefix + tabControl.TabPages[i].Name.ToUpper(), bolArrTabPageSkip[i].ToString());
                }
                catch { }
            }
        }
    }
}
