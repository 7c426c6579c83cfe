/*
 * Keeps a fixed registry of named themes and creates theme objects from it by reflection. Each
 * ThemeClassInfo pairs a theme type with the constructor to call, which takes either no argument
 * or one string prefix. DocumentThemes fills its dictionary once in the static constructor, lists
 * the keys, and resolves a key to its entry, falling back to the default theme for unknown keys.
 */
using System.Collections.Generic;
using System;

namespace WELMERIO
{
    public class ThemeClassInfo
    {
        public Type ThemeClassType;
        public Type[] ThemeParamTypes;
        public Object[] ThemeClassPramValues;

        /// <summary>
        /// A null value selects the parameterless constructor; any other string, even an empty one,
        /// selects a constructor taking one string and is passed to it.
        /// </summary>
        public ThemeClassInfo(Type typThemeClassType, string sThemeClassPramValue)
        {
            this.ThemeClassType = typThemeClassType;
            if (sThemeClassPramValue == null)
            {
                this.ThemeParamTypes = Type.EmptyTypes;
                this.ThemeClassPramValues = null;
            }
            else
            {
                ThemeParamTypes = new Type[] { typeof(string) };
                ThemeClassPramValues = new object[] { sThemeClassPramValue };
            }
        }
        public IDocumentTheme GetIDocumentThemeInterface()
        {
            // Builds a new instance on every call. GetConstructor finds the public constructor
            // matching ThemeParamTypes, and Invoke with a null argument array suits the
            // parameterless one.
            return (IDocumentTheme)ThemeClassType.GetConstructor(this.ThemeParamTypes).Invoke(this.ThemeClassPramValues);
        }
    }

    public static class DocumentThemes
    {
        #region Data Members

        /// <summary>
        /// Maps each theme display name to its constructor details; only the static constructor
        /// fills it.
        /// </summary>
        private static Dictionary<string, ThemeClassInfo> _dicThemes;
        #endregion

        #region Constructor
        static DocumentThemes()
        {
            // Dictionary.Add throws on a repeated key, which would make the type initializer fail,
            // so each display name must be unique; the prefix strings are not checked.
            _dicThemes = new Dictionary<string, ThemeClassInfo>();

            //////####### Default Theme may have different theme setting on Custom Doc but same as application's Default theme
            _dicThemes.Add(DefaultThemeKey, new ThemeClassInfo(typeof(DefaultTheme), null));

            //////############ Custom Doc Theme

            //////####### Purchase
            _dicThemes.Add("Purchase Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "PURCHASE_DOC_THEME_"));
            // All custom document themes use CustomDocTheme and differ only in the string passed
            // to its constructor.
            _dicThemes.Add("Purchase Return Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "PURCHASE_RETURN_DOC_THEME_"));

            //////####### Sale
            _dicThemes.Add("Sale Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "SALE_DOC_THEME_"));
            _dicThemes.Add("Sale Return Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "SALE_RETURN_DOC_THEME_"));

            //////####### Accounts
            _dicThemes.Add("Cash Book Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "CASH_BOOK_DOC_THEME_"));
            _dicThemes.Add("Journal Voucher Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "JOURNAL_DOC_THEME_"));

            //////####### MFG
            _dicThemes.Add("Job Receive Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "ORDER_RECEIVE_DOC_"));
            _dicThemes.Add("Job Process Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "ORDER_RECEIVE_DOC_THEME_"));

            //////####### Stock 
            _dicThemes.Add("Inter-Stock Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "INTER_STOCK_DOC_THEME_"));
            _dicThemes.Add("Production-Consumption Doc Custom Theme", new ThemeClassInfo(typeof(CustomDocTheme), "PRODUCTION_CONSUMPTION_DOC_"));

            //////############ App Theme
            _dicThemes.Add("Black-White-Gray Theme", new ThemeClassInfo(typeof(BlackWhiteGrayTheme), null));
            // The application-wide themes are built with no constructor argument, like the default
            // theme.
            _dicThemes.Add("Sea Shell Theme", new ThemeClassInfo(typeof(SeaShell), null));
            _dicThemes.Add("Go Green Theme", new ThemeClassInfo(typeof(GoGreen), null));
        }
        #endregion

        #region Public Static Properties
        public static string DefaultThemeKey
        {
            get { return "Default Theme"; }
        }
        #endregion

        #region Public Methods
        public static string[] GetAvailableThemeKeys()
        {
            // Returns a copy, so callers cannot change the registry through the array.
            string[] arrThemes = new string[_dicThemes.Keys.Count];
            _dicThemes.Keys.CopyTo(arrThemes, 0);
            return arrThemes;
        }

        public static ThemeClassInfo GetThemeClassInfo(string sKey)
        {
            // An unknown key falls back to the default entry, whose literal matches
            // DefaultThemeKey; a null key makes ContainsKey throw ArgumentNullException.
            if (_dicThemes.ContainsKey(sKey)) return _dicThemes[sKey];
            return _dicThemes["Default Theme"];
        }

        #endregion
    }
}
