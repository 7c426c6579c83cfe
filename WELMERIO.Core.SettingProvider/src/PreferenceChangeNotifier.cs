/*
 * Relays the static PreferenceSetting.ThemeChanged event as an instance event on a component,
 * re-raising it with the component as sender.
 */
namespace WELMERIO.Core.SettingProvider {
    using System;

    /// <summary>
    /// Class for notifying changes that takes place in preference setting
    /// </summary>
    public class PreferenceChangeNotifier : System.ComponentModel.Component {
        public event EventHandler ThemeChanged;

        public PreferenceChangeNotifier() {
            PreferenceSetting.ThemeChanged += new EventHandler(PreferenceSetting_Theme_Changed);
        }

        public PreferenceChangeNotifier(System.ComponentModel.IContainer container)        {
            PreferenceSetting.ThemeChanged += new EventHandler(PreferenceSetting_Theme_Changed);
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a fresh delegate works because delegate equality compares target and
            // method. Without disposal, the static event keeps this component reachable and still
            // raising.
            PreferenceSetting.ThemeChanged -= new EventHandler(PreferenceSetting_Theme_Changed);
            base.Dispose(disposing);
        }

        private void PreferenceSetting_Theme_Changed(object sender, EventArgs e) {
            if (ThemeChanged != null) {
                ThemeChanged(this, e);
            }
        }
    }
}
