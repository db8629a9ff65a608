using System;
using System.Collections.Generic;

internal partial class RemoteProxy : IRunnable
{
    private readonly WindowHost _windowHost;
    private readonly DateTime _startTime;
    private RemoteState _host;
    public RemoteState Host
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _host;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            _host = value;
        }
    }

    public RemoteProxy(WindowHost v, DateTime w)
    {
        _windowHost = v;
        _startTime = w;
        // The state is created here, before any other member runs, so Owner and Records read
        // through Host start from this fresh RemoteState.
        Host = new RemoteState();
        // TrieNode receives the instance current at construction; assigning Host later does not
        // call SetHost again.
        TrieNode.SetHost(Host);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Initialize(ItemPair v)
    {
        BuildVariableMap();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Verify()
    {
        // The result comes entirely from VerifyHardware.
        return VerifyHardware();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsReady()
    {
        // Readiness is whatever ProcessVariables returns, so each call runs that processing again
        // rather than reading a stored flag.
        return ProcessVariables();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Reset()
    {
        // Reset leaves Host and the start time unchanged and only calls
        // DelegateRunner.RunDelegated.
        DelegateRunner.RunDelegated();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public string GetOwner()
    {
        // This reads from whichever RemoteState Host holds at call time.
        return Host.Owner;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IList<LicenseRecord> GetRecords()
    {
        return Host.Records;
    }
}
