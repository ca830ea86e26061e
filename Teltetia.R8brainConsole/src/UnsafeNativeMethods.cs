/*
 * Declares P/Invoke entry points into r8b.dll, each returning error text through a caller-supplied
 * StringBuilder. SuppressUnmanagedCodeSecurity skips the runtime's per-call check for
 * unmanaged-code permission.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Teltetia.R8brainConsole
{
	[SuppressUnmanagedCodeSecurity]
	internal static class UnsafeNativeMethods
	{
		[DllImport("r8b.dll")]
		public static extern void r8b_getWAVInfo(string fname, ref int sr, ref int depth, StringBuilder err);

		[DllImport("r8b.dll")]
		public static extern void r8b_execute(string inFileName, string outFileName, int outRate, int outDepth, int outQuality, int preAlloc, ref int cancelFlag, string callback, string p, StringBuilder err);
	}
}
