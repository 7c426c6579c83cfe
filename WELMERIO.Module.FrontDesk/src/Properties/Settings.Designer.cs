namespace WELMERIO.Module.FrontDesk.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org" +
            "/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>And" +
            "aman and Nicobar Islands</string>\r\n  <string>Andhra Pradesh</string>\r\n  <string>Aru" +
            "nachal Pradesh</string>\r\n  <string>Assam</string>\r\n  <string>Bihar</string>\r\n  <string" +
            ">Chandigarh</string>\r\n  <string>Chhattisgarh</string>\r\n  <string>Dadra and Nagar Ha" +
            "veli</string>\r\n  <string>Daman and Diu</string>\r\n  <string>Delhi</string>\r\n  <string>G" +
            "oa</string>\r\n  <string>Gujarat</string>\r\n  <string>Haryana</string>\r\n  <string>Himachal" +
            " Pradesh</string>\r\n  <string>Jammu and Kashmir</string>\r\n  <string>Jharkhand</string>\r\n  <string>Karnataka</string>\r\n  <st" +
            "ring>Kerala</string>\r\n  <string>Lakshadweep</string>\r\n  <string>Madhya Pradesh</stri" +
            "ng>\r\n  <string>Maharashtra</string>\r\n  <string>Manipur</string>\r\n  <string>Meghalaya</st" +
            "ring>\r\n  <string>Mizoram</string>\r\n  <string>Nagaland</string>\r\n  <string>Orissa</string" +
            ">\r\n  <string>Puducherry</string>\r\n  <string>Punjab</string>\r\n  <string>Rajasthan</string>\r\n  <s" +
            "tring>Sikkim</string>\r\n  <string>Tamil Nadu</string>\r\n  <string>Telangana</string>\r\n  <" +
            "string>Tripura</string>\r\n  <string>Uttar Pradesh</string>\r\n  <string>Uttarakhand</str" +
            "ing>\r\n  <string>West Bengal</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection IndianProvinces {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["IndianProvinces"]));
            }
        }
    }
}
