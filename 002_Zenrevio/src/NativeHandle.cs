using System;

/// <summary>
/// Every instance member forwards to a delegate that Module1.Invoke.Invoke returns for a numeric
/// id, so this class holds no native logic of its own.
/// </summary>
internal class NativeHandle : IDisposable
{
    private IntPtr handle;
    public IntPtr Handle {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => handle; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set => handle = value;}

    private delegate void ReleaseAction(NativeHandle target);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public NativeHandle()
    {
        // The constructor runs the same release routine as Close, so a new instance begins in
        // whatever state Release leaves behind.
        Release();
    }

    private void Release()
    {
        // Each call casts the resolved object to its delegate type. An id bound to a different
        // signature fails here with InvalidCastException before any native work runs.
        try
        {
            ((ReleaseAction)Module1.Invoke.Invoke(14950))(this);
        }
        catch
        {throw;}
    }

    /// <summary>
    /// The delegate signature must match the routine bound to the id passed to Invoke. Changing the
    /// parameters or return type here requires changing that binding too.
    /// </summary>
    private delegate LicenseRegistry OpenDelegate(NativeHandle target, LicenseId licenseId);
    internal LicenseRegistry OpenSession(LicenseId licenseId)
    {
        try
        {
            return ((OpenDelegate)Module1.Invoke.Invoke(14951))(this, licenseId);
        }
        catch
        {throw;}
    }

    private delegate string GetNameDelegate(NativeHandle target);
    public string GetName()
    {
        try
        {
            return ((GetNameDelegate)Module1.Invoke.Invoke(14952))(this);
        }
        catch
        {throw;}
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Close()
    {
        // Order matters: Dispose runs first, then Release. Calling Close therefore runs the
        // release routine a second time after the one in the constructor.
        Dispose();
        Release();
    }

    private delegate void DisposeDelegate(NativeHandle target);
    public void Dispose()
    {
        try
        {
            ((DisposeDelegate)Module1.Invoke.Invoke(14953))(this);
        }
        catch
        {throw;}
    }

    /// <summary>
    /// Static helpers take no instance, so they can be used without a handle.
    /// </summary>
    private delegate AppDomain GetDomainDelegate();
    internal static AppDomain GetCurrentDomain()
    {
        try
        {
            return ((GetDomainDelegate)Module1.Invoke.Invoke(14954))();
        }
        catch
        {throw;}
    }

    private delegate string DomainNameDelegate(AppDomain domain);
    internal static string GetDomainName(AppDomain domain)
    {
        try
        {
            return ((DomainNameDelegate)Module1.Invoke.Invoke(14955))(domain);
        }
        catch
        {throw;}
    }

    private delegate string FormatDelegate(string format, object argument);
    internal static string FormatMessage(string format, object argument)
    {
        try
        {
            return ((FormatDelegate)Module1.Invoke.Invoke(14956))(format, argument);
        }
        catch
        {throw;}
    }

    private delegate Exception ExceptionDelegate(string message);
    internal static Exception CreateException(string message)
    {
        try
        {
            return ((ExceptionDelegate)Module1.Invoke.Invoke(14957))(message);
        }
        catch
        {throw;}
    }

    private delegate bool ValidityDelegate(string value);
    internal static bool IsValid(string value)
    {
        try
        {
            return ((ValidityDelegate)Module1.Invoke.Invoke(14958))(value);
        }
        catch
        {throw;}
    }

    private delegate string ConcatDelegate(string first, string second);
    internal static string ConcatValues(string first, string second)
    {
        try
        {
            return ((ConcatDelegate)Module1.Invoke.Invoke(14959))(first, second);
        }
        catch
        {throw;}
    }

    private delegate IntPtr ResolveDelegate(string symbol);
    internal static IntPtr ResolveSymbol(string symbol)
    {
        try
        {
            return ((ResolveDelegate)Module1.Invoke.Invoke(14960))(symbol);
        }
        catch
        {throw;}
    }
}
