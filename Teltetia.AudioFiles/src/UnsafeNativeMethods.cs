/*
 * Declares two entry points in r8b.dll: one reads a WAV file's sample rate and bit depth, and one
 * converts a file to a given rate, depth and quality. Both report errors through a StringBuilder.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Teltetia.AudioFiles
{
    [SuppressUnmanagedCodeSecurity]
    static class UnsafeNativeMethods
    {
        [DllImport("r8b.dll")]
        public static extern void r8b_getWAVInfo(string fname, ref int sr, ref int depth, StringBuilder err);

        [DllImport("r8b.dll")]
        public static extern void r8b_execute(string inFileName, string outFileName, int outRate, int outDepth, int outQuality, int preAlloc, ref int cancelFlag, string callback, string p, StringBuilder err);
    }
}
