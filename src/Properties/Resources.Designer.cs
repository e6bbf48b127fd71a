namespace quickSMTP.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("quickSMTP.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Icon domain {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("domain"); }
        }
        
        internal static System.Drawing.Icon edit {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("edit"); }
        }
        
        internal static System.Drawing.Icon new_account {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("new_account"); }
        }
        
        internal static System.Drawing.Icon server_off {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("server_off"); }
        }
        
        internal static System.Drawing.Icon server_on {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("server_on"); }
        }
        
        internal static System.Drawing.Bitmap stats_pie_chart {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stats_pie_chart"); }
        }
        
        internal static System.Drawing.Bitmap technical_wrench {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("technical_wrench"); }
        }
        
        internal static System.Drawing.Bitmap upgrade {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("upgrade"); }
        }
    }
}
