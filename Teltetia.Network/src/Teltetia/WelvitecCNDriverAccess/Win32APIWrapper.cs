/*
 * Declares Win32 kernel32 entry points, constants and structures used to open a protocol driver
 * device, exchange I/O control requests with it, and do pinned-buffer reads and writes through
 * SafeHandle-wrapped handles. Callers open the device with CreateFile, build control codes with
 * the CTL_CODE helpers, and pass them to DeviceIoControl; the NDISPROT_* structures describe the
 * sequential layout of buffers sent and returned by those requests. Events from CreateEvent can be
 * waited on with WaitForSingleObject, and CancelIoEx stops pending requests on a handle. The class
 * has no instance fields; everything is constant or static.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace Teltetia.WelvitecCNDriverAccess
{
    /// <summary>
    /// ComVisible(false) keeps this type out of COM exposure, and SuppressUnmanagedCodeSecurity
    /// skips the runtime's security stack walk on each native call into these imports.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false), SuppressUnmanagedCodeSecurity]
    public class Win32APIWrapper
    {
        public const int INVALID_HANDLE_VALUE = -1; //from Win32 API, this value is considered an invalid handle
        public const int NULL = 0; //from Win32 API, this value is the same as null
        /// <summary>
        /// Passed as dwMilliseconds to WaitForSingleObject, -1 reaches the native call as
        /// 0xFFFFFFFF, the wait-forever value.
        /// </summary>
        public const int INFINITE = -1;  //from Win32 API, this value signifies that the Win32 Handle will wait forever to return

        /// <summary>
        /// Win32 requires nLength to be set to the structure's marshaled size before it is passed
        /// by ref to CreateFile; bInheritHandle marshals as a 4-byte BOOL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SECURITY_ATTRIBUTES
        {
            public Int32 nLength;
            public IntPtr lpSecurityDescriptor;
            public Boolean bInheritHandle;
        }

        public struct FileAccess
        {
            public const int FILE_READ_DATA = ((0x0001));    // file & pipe
            public const int FILE_SHARE_READ = 0x00000001;
            public const int FILE_SHARE_WRITE = 0x00000002;
            public const int FILE_SHARE_DELETE = 0x00000004;
            /// <summary>
            /// 0x80000000 exceeds int.MaxValue, so unchecked keeps the bit pattern as a negative
            /// int that the native side reads as the same 32-bit mask.
            /// </summary>
            public const int GENERIC_READ = unchecked((int)0x80000000);
            public const int GENERIC_WRITE = 0x40000000;
            public const int OPEN_EXISTING = 3;
        }

        public struct FileFlag
        {
            public const int FILE_FLAG_WRITE_THROUGH = unchecked((int)0x80000000);
            /// <summary>
            /// A handle must be opened with this flag for the NativeOverlapped overloads of
            /// ReadFile and WriteFile to return before the transfer completes.
            /// </summary>
            public const int FILE_FLAG_OVERLAPPED = 0x40000000;
            public const int FILE_FLAG_NO_BUFFERING = 0x20000000;
            public const int FILE_FLAG_RANDOM_ACCESS = 0x10000000;
            public const int FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000;
            public const int FILE_FLAG_DELETE_ON_CLOSE = 0x04000000;
            public const int FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
            public const int FILE_FLAG_POSIX_SEMANTICS = 0x01000000;
            public const int FILE_FLAG_SESSION_AWARE = 0x00800000;
            public const int FILE_FLAG_OPEN_REPARSE_POINT = 0x00200000;
            public const int FILE_FLAG_OPEN_NO_RECALL = 0x00100000;
            public const int FILE_FLAG_FIRST_PIPE_INSTANCE = 0x00080000;
        }

        public struct ErrorCode
        {
            public const int NOERROR = 0;
            public const int ERROR_NO_MORE_ITEMS = 259;
        }

        public struct OverlappedStatus
        {
            public const int STATUS_WAIT_0 = 0x00000000;
            public const int STATUS_ABANDONED_WAIT_0 = 0x00000080;
            public const int STATUS_USER_APC = 0x000000C0;
            public const int STATUS_TIMEOUT = 0x00000102;
            public const int STATUS_PENDING = 0x00000103;
        }

        public const int METHOD_BUFFERED = 0;
        public const int FILE_DEVICE_NETWORK = 0x00000012;
        /// <summary>
        /// Every NDISPROT control code built below therefore carries device type 0x12 in its upper
        /// 16 bits.
        /// </summary>
        public const int FSCTL_NDISPROT_BASE = FILE_DEVICE_NETWORK;
        public const int FILE_READ_ACCESS = 0x0001;    // file & pipe
        public const int FILE_WRITE_ACCESS = 0x0002;   // file & pipe

        /// <summary>
        /// Sequential layout keeps the fields in declaration order, so the struct's bytes match the
        /// layout the driver reads for OID requests.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct NDISPROT_QUERY_OID
        {
            public UInt32 Oid;
            public UInt32 PortNumber;
            public char Data0;
            public char Data1;
            public char Data2;
            public char Data3;
        }

        /// <summary>
        /// The offset and length fields locate the device name and description inside the same
        /// output buffer returned for a binding query.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct NDISPROT_QUERY_BINDING
        {
            public UInt32 BindingIndex;
            public UInt32 DeviceNameOffset;
            public UInt32 DeviceNameLength;
            public UInt32 DeviceDescrOffset;
            public UInt32 DeviceDescrLength;
        }


        /// <summary>
        /// Returns a SafeWaitHandle so the event is released when the wrapper is disposed or
        /// finalized; a failed call shows as IsInvalid on the wrapper.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern SafeWaitHandle CreateEvent(
        IntPtr lpEventAttributes,
        Boolean bManualReset,
        Boolean bInitialState,
        String lpName);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int WaitForSingleObject(
            SafeWaitHandle hHandle,
            int dwMilliseconds);

        /// <summary>
        /// This overload takes a raw pointer for lpSecurityAttributes so callers can pass
        /// IntPtr.Zero; the ref SECURITY_ATTRIBUTES overload below passes a filled structure
        /// instead.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern SafeFileHandle CreateFile(
                string lpFileName,
                int dwDesiredAccess,
                int dwShareMode,
                System.IntPtr lpSecurityAttributes,
                int dwCreationDisposition,
                int dwFlagsAndAttributes,
                SafeFileHandle hTemplateFile);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern SafeFileHandle CreateFile(
            string lpFileName,
            int dwDesiredAccess,
            int dwShareMode,
            ref SECURITY_ATTRIBUTES lpSecurityAttributes,
            int dwCreationDisposition,
            int dwFlagsAndAttributes,
            SafeFileHandle hTemplateFile);

        /// <summary>
        /// ExactSpelling binds to the CloseHandle export by that exact name; the two overloads
        /// accept either SafeHandle type.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = true)]
        public static extern bool CloseHandle(SafeFileHandle hHandle);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = true)]
        public static extern bool CloseHandle(SafeWaitHandle hHandle);

        [DllImport("kernel32.dll")]
        public static extern uint GetLastError();

        /// <summary>
        /// pOverlapped is an int, so these overloads are called with 0 for a synchronous request;
        /// pBytesReturned receives how many bytes the driver put in the output buffer.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool DeviceIoControl(
                    SafeFileHandle hDevice,
                    int dwIoControlCode,
                    byte[] inBuffer,
                    int inByteBufferSize,
                    byte[] outBuffer,
                    int outByteBufferSize,
                    ref int pBytesReturned,
                    int pOverlapped);


        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool DeviceIoControl(
                SafeFileHandle hDevice,
                int dwIoControlCode,
                char[] inBuffer,
                int inByteBufferSize,
                IntPtr outBuffer,
                int outByteBufferSize,
                ref int pBytesReturned,
                int pOverlapped);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool DeviceIoControl(
                    SafeFileHandle hDevice,
                    int dwIoControlCode,
                    char[] inBuffer,
                    int inByteBufferSize,
                    char[] outBuffer,
                    int outByteBufferSize,
                    ref int pBytesReturned,
                    int pOverlapped);


        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool DeviceIoControl(
                SafeFileHandle hDevice,
                int dwIoControlCode,
                IntPtr inBuffer,
                int inByteBufferSize,
                IntPtr outBuffer,
                int outByteBufferSize,
                ref int pBytesReturned,
                int pOverlapped);


        /// <summary>
        /// The byte* buffer must stay pinned, for example with fixed, for the whole call; with the
        /// NativeOverlapped overloads both the buffer and the overlapped structure must stay valid
        /// until the request completes, not just until the call returns.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern unsafe int ReadFile
             (SafeFileHandle hDevice,
             byte* pInBuffer,
             int inByteBufferSize,
             IntPtr pBytesRead,
             IntPtr pOverlapped);
        
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern unsafe int ReadFile
             (SafeFileHandle hDevice,
             byte* pInBuffer,
             int inByteBufferSize,
             IntPtr pBytesRead,
        System.Threading.NativeOverlapped* pOverlapped);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern unsafe int WriteFile
            (SafeFileHandle hDevice,
            byte* pInBuffer,
            int inByteBufferSize,
            IntPtr pBytesWritten,
        System.Threading.NativeOverlapped* pOverlapped);


        /// <summary>
        /// Passing IntPtr.Zero for pOverlapped cancels every pending I/O request issued on the
        /// handle by the calling process.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool CancelIoEx
            (SafeFileHandle hDevice,
            IntPtr pOverlapped);



        /// <summary>
        /// Packs device type into bits 16-31, access into bits 14-15, function into bits 2-13 and
        /// method into bits 0-1; for IOCTL_NDISPROT_OPEN_DEVICE this gives 0x12&lt;&lt;16 |
        /// 3&lt;&lt;14 | 0x200&lt;&lt;2 | 0 = 0x120000 + 0xC000 + 0x800 = 0x12C800.
        /// </summary>
        public static int CTL_CODE(int DeviceType, int Function, int Method, int Access)
        {
            return ((DeviceType << 16) | (((Access) << 14) | ((Function) << 2) | (Method)));
        }

        /// <summary>
        /// Masks off the low 16 bits and shifts right, so 0x12C800 yields 0x12; the uint mask
        /// promotes the arithmetic to long, so even a negative code gives a result from 0 to
        /// 0xFFFF.
        /// </summary>
        public static int DEVICE_TYPE_FROM_CTL_CODE(int ctrlCode)
        {
            return ((int)(((ctrlCode) & 0xffff0000) >> 16));
        }

        public static int NDISPROT_CTL_CODE(int Function, int Method, int Access)
        {
            return CTL_CODE(FSCTL_NDISPROT_BASE, Function, Method, Access);
        }


        /// <summary>
        /// Each IOCTL helper recomputes its code on every call; they differ only in the function
        /// number, all using buffered transfer with read and write access.
        /// </summary>
        public static int IOCTL_NDISPROT_OPEN_DEVICE()
        {
            return NDISPROT_CTL_CODE(0x200, METHOD_BUFFERED, FILE_READ_ACCESS | FILE_WRITE_ACCESS);
        }

        public static int IOCTL_NDISPROT_QUERY_OID_VALUE()
        {
            return NDISPROT_CTL_CODE(0x201, METHOD_BUFFERED, FILE_READ_ACCESS | FILE_WRITE_ACCESS);
        }

        public static int IOCTL_NDISPROT_SET_OID_VALUE()
        {
            return NDISPROT_CTL_CODE(0x205, METHOD_BUFFERED, FILE_READ_ACCESS | FILE_WRITE_ACCESS);
        }

        public static int IOCTL_NDISPROT_QUERY_BINDING()
        {
            return NDISPROT_CTL_CODE(0x203, METHOD_BUFFERED, FILE_READ_ACCESS | FILE_WRITE_ACCESS);
        }

        public static int IOCTL_NDISPROT_BIND_WAIT()
        {
            return NDISPROT_CTL_CODE(0x204, METHOD_BUFFERED, FILE_READ_ACCESS | FILE_WRITE_ACCESS);
        }

    }

}
