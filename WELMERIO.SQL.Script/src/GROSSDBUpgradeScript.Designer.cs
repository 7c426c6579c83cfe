namespace WELMERIO.SQL.Script {
    /// <summary>
    ///   A strongly-typed resource class for the T-SQL scripts in GROSSDBUpgradeScript.resx (each key a file under Scripts).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "10.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class GROSSDBUpgradeScript {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal GROSSDBUpgradeScript() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WELMERIO.SQL.Script.GROSSDBUpgradeScript", typeof(GROSSDBUpgradeScript).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string UpgradeGROSSDB15To16 {
            get {
                return ResourceManager.GetString("UpgradeGROSSDB15To16", resourceCulture);
            }
        }
        
        internal static string GROSSDB15Update1 {
            get {
                return ResourceManager.GetString("GROSSDB15Update1", resourceCulture);
            }
        }
        
        internal static string GROSSDB15Update2 {
            get {
                return ResourceManager.GetString("GROSSDB15Update2", resourceCulture);
            }
        }
        
        internal static string GROSSDB15Update3 {
            get {
                return ResourceManager.GetString("GROSSDB15Update3", resourceCulture);
            }
        }
        
        internal static string GROSSDB15Update4 {
            get {
                return ResourceManager.GetString("GROSSDB15Update4", resourceCulture);
            }
        }
        
        internal static string GROSSDB15Update5 {
            get {
                return ResourceManager.GetString("GROSSDB15Update5", resourceCulture);
            }
        }
        
        internal static string GROSSDB15Update6 {
            get {
                return ResourceManager.GetString("GROSSDB15Update6", resourceCulture);
            }
        }
    }
}
