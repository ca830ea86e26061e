namespace Teltetia.BusinessLayer.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Teltetia.BusinessLayer.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static byte[] customroutes {
            get {
                object obj = ResourceManager.GetObject("customroutes", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] extension {
            get {
                object obj = ResourceManager.GetObject("extension", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] extensions {
            get {
                object obj = ResourceManager.GetObject("extensions", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] liveInterworldPagingExtensions {
            get {
                object obj = ResourceManager.GetObject("liveInterworldPagingExtensions", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] pjsipAORFragmentLiveInterworldPaging {
            get {
                object obj = ResourceManager.GetObject("pjsipAORFragmentLiveInterworldPaging", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] pjsipAuthFragmentLiveInterworldPaging {
            get {
                object obj = ResourceManager.GetObject("pjsipAuthFragmentLiveInterworldPaging", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] pjsipEndPointFragmentLiveInterworldPaging {
            get {
                object obj = ResourceManager.GetObject("pjsipEndPointFragmentLiveInterworldPaging", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] pjsipIdentifyFragmentLiveInterworldPaging {
            get {
                object obj = ResourceManager.GetObject("pjsipIdentifyFragmentLiveInterworldPaging", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] pjsipRegistrationFragmentLiveInterworldPaging {
            get {
                object obj = ResourceManager.GetObject("pjsipRegistrationFragmentLiveInterworldPaging", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] pjsipTransportFragmentLiveInterworldPaging {
            get {
                object obj = ResourceManager.GetObject("pjsipTransportFragmentLiveInterworldPaging", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] postfix {
            get {
                object obj = ResourceManager.GetObject("postfix", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] sasl_passwd {
            get {
                object obj = ResourceManager.GetObject("sasl_passwd", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] sip {
            get {
                object obj = ResourceManager.GetObject("sip", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string timezones {
            get {
                return ResourceManager.GetString("timezones", resourceCulture);
            }
        }
        
        internal static string voiceprompts_ms1_emily {
            get {
                return ResourceManager.GetString("voiceprompts_ms1_emily", resourceCulture);
            }
        }
        
        internal static string voiceprompts_ms1_joey {
            get {
                return ResourceManager.GetString("voiceprompts_ms1_joey", resourceCulture);
            }
        }
        
        internal static string voiceprompts_telco_emily {
            get {
                return ResourceManager.GetString("voiceprompts_telco_emily", resourceCulture);
            }
        }
        
        internal static string voiceprompts_telco_joey {
            get {
                return ResourceManager.GetString("voiceprompts_telco_joey", resourceCulture);
            }
        }
    }
}
