namespace WELMERIO.SQL.Script {
    /// <summary>
    ///   A strongly-typed resource class for the T-SQL scripts in GROSSDBMainScript.resx (each key a file under Scripts).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "10.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class GROSSDBMainScript {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal GROSSDBMainScript() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WELMERIO.SQL.Script.GROSSDBMainScript", typeof(GROSSDBMainScript).Assembly);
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
        
        internal static string CatalogMasterDBVer13 {
            get {
                return ResourceManager.GetString("CatalogMasterDBVer13", resourceCulture);
            }
        }
        
        internal static string DBVer16Default {
            get {
                return ResourceManager.GetString("DBVer16Default", resourceCulture);
            }
        }
        
        internal static string DBVer16Empty {
            get {
                return ResourceManager.GetString("DBVer16Empty", resourceCulture);
            }
        }
        
        internal static string DBVer16Structure {
            get {
                return ResourceManager.GetString("DBVer16Structure", resourceCulture);
            }
        }
    }
}
