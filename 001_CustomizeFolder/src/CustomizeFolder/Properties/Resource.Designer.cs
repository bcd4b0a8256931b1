namespace Agilent.MSAcquisition.CustomizeFolder.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MSAcquisition.CustomizeFolder.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directory does not exist.
        /// </summary>
        internal static string DIR_NOT_EXIST {
            get {
                return ResourceManager.GetString("DIR_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to kernel32.dll could not be found.
        /// </summary>
        internal static string DLL_NOT_FOUND {
            get {
                return ResourceManager.GetString("DLL_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File could not be created.
        /// </summary>
        internal static string FILE_NOT_CREATED {
            get {
                return ResourceManager.GetString("FILE_NOT_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File does not exist.
        /// </summary>
        internal static string FILE_NOT_EXIST {
            get {
                return ResourceManager.GetString("FILE_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid argument.
        /// </summary>
        internal static string INVALID_ARG {
            get {
                return ResourceManager.GetString("INVALID_ARG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value could not be set in desktop.ini.
        /// </summary>
        internal static string VALUE_CANT_SET {
            get {
                return ResourceManager.GetString("VALUE_CANT_SET", resourceCulture);
            }
        }
    }
}
