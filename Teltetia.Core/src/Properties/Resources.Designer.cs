namespace Teltetia.Core.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The voice lists ttsvoice (TTS1 voices) and tts2voice (TTS2 voices) are the defaults
    ///   SortedTTSVoiceList loads when the project folder holds no voice file.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Teltetia.Core.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up the default TTS2 voice list (XML).
        /// </summary>
        internal static string tts2voice {
            get {
                return ResourceManager.GetString("tts2voice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the default TTS1 voice list (XML).
        /// </summary>
        internal static string ttsvoice {
            get {
                return ResourceManager.GetString("ttsvoice", resourceCulture);
            }
        }
    }
}
