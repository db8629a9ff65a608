using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

/// <summary>
/// Carries the exception and its details to error event handlers; the fields are internal so only
/// this assembly fills them in.
/// </summary>
internal class ErrorEventArgs : EventArgs
{
    internal Exception ErrorValue;
    public Exception Error
    {
        get { return (ErrorValue);  }
    }

    internal ConcreteImplementation DetailsValue;
    public ConcreteImplementation Details
    {
        get { return (DetailsValue); }
    }

    /// <summary>
    /// FirstSeen and LastSeen are left unset by the constructor, so they stay at DateTime.MinValue
    /// until the raiser assigns them.
    /// </summary>
    internal DateTime FirstSeen;
    internal DateTime LastSeen;

    internal ErrorEventArgs()
    {
    }
}

/// <summary>
/// Hidden from the designer and IntelliSense; the control exists to hold a SoftwareLicense
/// instance.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
internal class PaintHostControl : Control
{
    /// <summary>
    /// One record per control, created with the control, so LicenseInfo is never null.
    /// </summary>
    private SoftwareLicense Record = new SoftwareLicense();

    public PaintHostControl()
    {
    }

    /// <summary>
    /// Kept out of the property grid so the designer does not try to display or serialize the
    /// licence record.
    /// </summary>
    [Browsable(false)]
    public SoftwareLicense LicenseInfo
    {
        get { return (Record); }
    }
}

internal class NativeMethods
{
    internal const uint LargeBufferSize = 1024u;
    internal const uint SmallBufferSize = 64u;
    internal const int NoFlags = 0;
    private static bool _checked;

    /// <summary>
    /// SetLastError lets callers read the Win32 error with Marshal.GetLastWin32Error after a failed
    /// load.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true)]
    internal static extern IntPtr LoadLibrary(string fileName);

    [DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
    internal static extern void SetLastError(uint errorCode);

    [DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
    internal static extern int CloseHandle(IntPtr handle);

    [DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
    internal static extern IntPtr OpenProcess(uint desiredAccess, int inheritHandle, uint processId);

    [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
    internal static extern uint GetCurrentProcessId();

    /// <summary>
    /// Each GetProcAddress overload marshals the returned function pointer straight to a typed
    /// delegate; procName is ANSI because GetProcAddress has no wide form.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
    internal static extern QueryInformationProcessDelegate GetProcAddressQueryInformation(IntPtr module, string procName);

    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
    internal static extern QueryDebugPortDelegate GetProcAddressQueryDebugPort(IntPtr module, string procName);

    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
    internal static extern IntProcDelegate GetProcAddressIntProc(IntPtr module, string procName);

    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
    internal static extern OutputDebugStringDelegate GetProcAddressOutputDebugString(IntPtr module, string procName);

    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
    internal static extern EnumWindowsDelegate GetProcAddressEnumWindows(IntPtr module, string procName);

    [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
    internal static extern int GetClassName(IntPtr hWnd, StringBuilder className, int maxCount);

    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
    internal static extern CheckRemoteDebuggerDelegate GetProcAddressCheckRemoteDebugger(IntPtr module, string procName);

    public NativeMethods()
    {
    }

    /// <summary>
    /// Sequential layout of six pointer-sized fields, so the marshalled size follows the process
    /// bitness: 48 bytes in a 64-bit process and 24 in a 32-bit one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class ProcessBasicInformation
    {
        internal IntPtr ExitStatus;
        internal IntPtr PebBaseAddress;
        internal IntPtr AffinityMask;
        internal IntPtr BasePriority;
        internal IntPtr UniqueProcessId;
        internal IntPtr InheritedFromUniqueProcessId;

        public ProcessBasicInformation()
        {
        }
    }

    /// <summary>
    /// The structure is a class, so it is passed by reference and the callee fills it in place.
    /// </summary>
    internal delegate int QueryInformationProcessDelegate(IntPtr ProcessHandle, int ProcessInformationClass, ProcessBasicInformation ProcessInformation, uint ProcessInformationLength, out uint ReturnLength);

    internal delegate int EnumWindowsCallback(IntPtr wnd, IntPtr lParam);

    internal delegate int QueryDebugPortDelegate(IntPtr ProcessHandle, int ProcessInformationClass, out uint debugPort, uint ProcessInformationLength, out uint ReturnLength);

    /// <summary>
    /// The flag is passed by ref so the callee can write the result into the caller's variable.
    /// </summary>
    internal delegate int CheckRemoteDebuggerDelegate(IntPtr hProcess, ref int pbDebuggerPresent);

    internal delegate int EnumWindowsDelegate(EnumWindowsCallback lpEnumFunc, IntPtr lParam);

    /// <summary>
    /// Marshalled as an ANSI string to match the single-byte entry point.
    /// </summary>
    internal delegate void OutputDebugStringDelegate([MarshalAs(UnmanagedType.LPStr)] string lpOutputString);

    internal delegate int IntProcDelegate();
}

/// <summary>
/// Wraps a SoftwareLicense as a framework License; LicenseKey reports LicenseKey2 from the wrapped
/// record.
/// </summary>
[ComVisible(false)]
internal class LicenseHandle2 : License
{
    private SoftwareLicense Record;

    public LicenseHandle2(SoftwareLicense b)
    {
        Record = b;
    }

    public override string LicenseKey
    {
        get { return (Record.LicenseKey2); }
    }

    /// <summary>
    /// Disposing the handle disposes the shared record, so any other holder of the same record sees
    /// it disposed.
    /// </summary>
    public override void Dispose()
    {
        Record.Dispose();
    }

    public SoftwareLicense LicenseInfo
    {
        get { return (Record); }
    }
}

[ComVisible(false)]
internal partial class RuntimeLicenseProvider : LicenseProvider
{
    /// <summary>
    /// Keyed by Type; Hashtable allows concurrent readers with one writer, but concurrent writers
    /// need outside locking.
    /// </summary>
    internal static Hashtable LicenseCache = new Hashtable();
    internal static ArrayList ProcessedAssemblies = new ArrayList();

    public RuntimeLicenseProvider()
    {
    }

    public static void CacheLicense(Type c, SoftwareLicense d)
    {
        // Overwrites any earlier entry for the same type rather than throwing.
        LicenseCache[c] = d;
    }

    public static SoftwareLicense GetCachedLicense(Type c)
    {
        // Returns null when the type has no entry or the entry is not a SoftwareLicense.
        return LicenseCache[c] as SoftwareLicense;
    }
}
