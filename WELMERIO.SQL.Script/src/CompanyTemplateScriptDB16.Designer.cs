namespace WELMERIO.SQL.Script {
    /// <summary>
    ///   開啟類型安全的資源類別，以查閱當地語系化字串等等。
    /// </summary>
    // 這個類別是自動產生的，其產生的方式是透過 StronglyTypedResourceBuilder
    // 類別透過 ResGen 或 Visual Studio 之類的工具。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // 利用 /str 選項，或建置您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "10.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CompanyTemplateScriptDB16 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CompanyTemplateScriptDB16() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WELMERIO.SQL.Script.CompanyTemplateScriptDB16", typeof(CompanyTemplateScriptDB16).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對象是
        ///   使用這個強類型資源類別的所有資源查閱。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類似 -- example for creating company
        ///GROSSDBMain.EXECUTE ccreate N&apos;MIS$&apos;, N&apos;MIS&apos;, N&apos;&apos;, N&apos;&apos;, N&apos;&apos;, N&apos;&apos;, N&apos;&apos;#N&apos;演練公司&apos;#N&apos;&apos;#ctEmpty#c
        ///
        ///# 的當地語系化字串。
        /// </summary>
        internal static string CreateCompanyDB16 {
            get {
                return ResourceManager.GetString("CreateCompanyDB16", resourceCulture);
            }
        }
    }
}
