namespace BMFeedback.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BMFeedback.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static string A1 {
            get {
                return ResourceManager.GetString("A1", resourceCulture);
            }
        }
        
        internal static string A10 {
            get {
                return ResourceManager.GetString("A10", resourceCulture);
            }
        }
        
        internal static string A11 {
            get {
                return ResourceManager.GetString("A11", resourceCulture);
            }
        }
        
        internal static string A2 {
            get {
                return ResourceManager.GetString("A2", resourceCulture);
            }
        }
        
        internal static string A3 {
            get {
                return ResourceManager.GetString("A3", resourceCulture);
            }
        }
        
        internal static string A4 {
            get {
                return ResourceManager.GetString("A4", resourceCulture);
            }
        }
        
        internal static string A5 {
            get {
                return ResourceManager.GetString("A5", resourceCulture);
            }
        }
        
        internal static string A6 {
            get {
                return ResourceManager.GetString("A6", resourceCulture);
            }
        }
        
        internal static string A7 {
            get {
                return ResourceManager.GetString("A7", resourceCulture);
            }
        }
        
        internal static string A8 {
            get {
                return ResourceManager.GetString("A8", resourceCulture);
            }
        }
        
        internal static string A9 {
            get {
                return ResourceManager.GetString("A9", resourceCulture);
            }
        }
        
        internal static string action_Bounce {
            get {
                return ResourceManager.GetString("action_Bounce", resourceCulture);
            }
        }
        
        internal static string action_Exclude {
            get {
                return ResourceManager.GetString("action_Exclude", resourceCulture);
            }
        }
        
        internal static string action_Execute {
            get {
                return ResourceManager.GetString("action_Execute", resourceCulture);
            }
        }
        
        internal static string action_FormParser {
            get {
                return ResourceManager.GetString("action_FormParser", resourceCulture);
            }
        }
        
        internal static string action_None {
            get {
                return ResourceManager.GetString("action_None", resourceCulture);
            }
        }
        
        internal static string action_Redirect {
            get {
                return ResourceManager.GetString("action_Redirect", resourceCulture);
            }
        }
        
        internal static string action_Subscribe {
            get {
                return ResourceManager.GetString("action_Subscribe", resourceCulture);
            }
        }
        
        internal static string C_DialogTitle {
            get {
                return ResourceManager.GetString("C_DialogTitle", resourceCulture);
            }
        }
        
        internal static string C_DialogTitleStandalone {
            get {
                return ResourceManager.GetString("C_DialogTitleStandalone", resourceCulture);
            }
        }
        
        internal static string C_HelpFile {
            get {
                return ResourceManager.GetString("C_HelpFile", resourceCulture);
            }
        }
        
        internal static string Enum_EncryptionMethods {
            get {
                return ResourceManager.GetString("Enum_EncryptionMethods", resourceCulture);
            }
        }
        
        internal static string ExplorerBarGroup0Text {
            get {
                return ResourceManager.GetString("ExplorerBarGroup0Text", resourceCulture);
            }
        }
        
        internal static string ExplorerBarGroup1Text {
            get {
                return ResourceManager.GetString("ExplorerBarGroup1Text", resourceCulture);
            }
        }
        
        internal static string ExplorerBarSettingsText {
            get {
                return ResourceManager.GetString("ExplorerBarSettingsText", resourceCulture);
            }
        }
        
        internal static string ExplorerBarStatusText {
            get {
                return ResourceManager.GetString("ExplorerBarStatusText", resourceCulture);
            }
        }
        
        internal static string M1 {
            get {
                return ResourceManager.GetString("M1", resourceCulture);
            }
        }
        
        internal static string M10 {
            get {
                return ResourceManager.GetString("M10", resourceCulture);
            }
        }
        
        internal static string M11 {
            get {
                return ResourceManager.GetString("M11", resourceCulture);
            }
        }
        
        internal static string M12 {
            get {
                return ResourceManager.GetString("M12", resourceCulture);
            }
        }
        
        internal static string M13 {
            get {
                return ResourceManager.GetString("M13", resourceCulture);
            }
        }
        
        internal static string M14 {
            get {
                return ResourceManager.GetString("M14", resourceCulture);
            }
        }
        
        internal static string M15 {
            get {
                return ResourceManager.GetString("M15", resourceCulture);
            }
        }
        
        internal static string M16 {
            get {
                return ResourceManager.GetString("M16", resourceCulture);
            }
        }
        
        internal static string M16Error {
            get {
                return ResourceManager.GetString("M16Error", resourceCulture);
            }
        }
        
        internal static string M17 {
            get {
                return ResourceManager.GetString("M17", resourceCulture);
            }
        }
        
        internal static string M18 {
            get {
                return ResourceManager.GetString("M18", resourceCulture);
            }
        }
        
        internal static string M19 {
            get {
                return ResourceManager.GetString("M19", resourceCulture);
            }
        }
        
        internal static string M2 {
            get {
                return ResourceManager.GetString("M2", resourceCulture);
            }
        }
        
        internal static string M20 {
            get {
                return ResourceManager.GetString("M20", resourceCulture);
            }
        }
        
        internal static string M21 {
            get {
                return ResourceManager.GetString("M21", resourceCulture);
            }
        }
        
        internal static string M22 {
            get {
                return ResourceManager.GetString("M22", resourceCulture);
            }
        }
        
        internal static string M23 {
            get {
                return ResourceManager.GetString("M23", resourceCulture);
            }
        }
        
        internal static string M24 {
            get {
                return ResourceManager.GetString("M24", resourceCulture);
            }
        }
        
        internal static string M25 {
            get {
                return ResourceManager.GetString("M25", resourceCulture);
            }
        }
        
        internal static string M26 {
            get {
                return ResourceManager.GetString("M26", resourceCulture);
            }
        }
        
        internal static string M27 {
            get {
                return ResourceManager.GetString("M27", resourceCulture);
            }
        }
        
        internal static string M28 {
            get {
                return ResourceManager.GetString("M28", resourceCulture);
            }
        }
        
        internal static string M29 {
            get {
                return ResourceManager.GetString("M29", resourceCulture);
            }
        }
        
        internal static string M3 {
            get {
                return ResourceManager.GetString("M3", resourceCulture);
            }
        }
        
        internal static string M30 {
            get {
                return ResourceManager.GetString("M30", resourceCulture);
            }
        }
        
        internal static string M31 {
            get {
                return ResourceManager.GetString("M31", resourceCulture);
            }
        }
        
        internal static string M32 {
            get {
                return ResourceManager.GetString("M32", resourceCulture);
            }
        }
        
        internal static string M33 {
            get {
                return ResourceManager.GetString("M33", resourceCulture);
            }
        }
        
        internal static string M34 {
            get {
                return ResourceManager.GetString("M34", resourceCulture);
            }
        }
        
        internal static string M35 {
            get {
                return ResourceManager.GetString("M35", resourceCulture);
            }
        }
        
        internal static string M36 {
            get {
                return ResourceManager.GetString("M36", resourceCulture);
            }
        }
        
        internal static string M37 {
            get {
                return ResourceManager.GetString("M37", resourceCulture);
            }
        }
        
        internal static string M38 {
            get {
                return ResourceManager.GetString("M38", resourceCulture);
            }
        }
        
        internal static string M39 {
            get {
                return ResourceManager.GetString("M39", resourceCulture);
            }
        }
        
        internal static string M4 {
            get {
                return ResourceManager.GetString("M4", resourceCulture);
            }
        }
        
        internal static string M40 {
            get {
                return ResourceManager.GetString("M40", resourceCulture);
            }
        }
        
        internal static string M41 {
            get {
                return ResourceManager.GetString("M41", resourceCulture);
            }
        }
        
        internal static string M42 {
            get {
                return ResourceManager.GetString("M42", resourceCulture);
            }
        }
        
        internal static string M43 {
            get {
                return ResourceManager.GetString("M43", resourceCulture);
            }
        }
        
        internal static string M5 {
            get {
                return ResourceManager.GetString("M5", resourceCulture);
            }
        }
        
        internal static string M6 {
            get {
                return ResourceManager.GetString("M6", resourceCulture);
            }
        }
        
        internal static string M7 {
            get {
                return ResourceManager.GetString("M7", resourceCulture);
            }
        }
        
        internal static string M8 {
            get {
                return ResourceManager.GetString("M8", resourceCulture);
            }
        }
        
        internal static string M9 {
            get {
                return ResourceManager.GetString("M9", resourceCulture);
            }
        }
    }
}
