/*
 * Reads two icons from the shared ResourceManager on every get, using resourceCulture for the
 * lookup.
 */
namespace Teltetia.Resource {
    public partial class Resources {

        public static System.Drawing.Icon IconWaveFile {
            get {
                // A missing key yields null, and an entry that is not an Icon makes the cast
                // throw.
                return ((System.Drawing.Icon)(ResourceManager.GetObject("IconWaveFile", resourceCulture)));
            }
        }

        public static System.Drawing.Icon IconWaveFolder {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("IconWaveFolder", resourceCulture)));
            }
        }
    }
}
