using System;
using System.Collections;

internal partial class LicenseTimer
{
    private static DateTime NowTime;
    internal SoftwareLicense Record;
    /// <summary>
    /// LK starts at NowTime, which stays DateTime.MinValue unless something assigns it first.
    /// </summary>
    private DateTime LP = DateTime.Now;
    private DateTime LK = NowTime;
    private int WriteFailed = 0;
    private int WriteFlowControl = 0;
    private int WriteCount = 0;
    private bool RemovalQ = false;
    internal bool DeviceRemoved = false;
    internal bool Locked = false;

    internal int CDir = -1;

    public LicenseTimer(SoftwareLicense p)
    {
        Record = p;
    }

    /// <summary>
    /// Each getter calls UpdateUsbStatus first, so the value returned reflects the latest status
    /// rather than a cached one.
    /// </summary>
    internal DateTime GetCreatedAt()
    {
        UpdateUsbStatus();
        return LP;
    }

    internal DateTime GetLastCheckedAt()
    {
        UpdateUsbStatus();
        return LK;
    }

    internal int GetCheckCount()
    {
        UpdateUsbStatus();
        return WriteFailed;
    }

    internal int GetRetryCount()
    {
        UpdateUsbStatus();
        return WriteFlowControl;
    }

    internal int GetFailureCount()
    {
        UpdateUsbStatus();
        return WriteCount;
    }
}

internal partial class LicenseRegistry2
{
    internal SoftwareLicense Record;
    internal Hashtable Registry = new Hashtable();
    private bool RemovalQ = false;

    public LicenseRegistry2(SoftwareLicense j)
    {
        Record = j;
    }

    /// <summary>
    /// Thin entry points so callers do not reach Verify and UpdateStatus directly.
    /// </summary>
    internal void RunVerify()
    {
        Verify();
    }

    internal void RunRefresh()
    {
        UpdateStatus();
    }
}
