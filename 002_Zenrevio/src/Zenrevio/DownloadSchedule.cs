namespace ZenreVio
{
    /// <summary>
    /// The update schedule setting (DiskSet.TheUpdateSchedule): 0 never, 1 on demand (the user
    /// is asked before an upgrade), above 1 the update is handed over by itself.
    /// </summary>
    internal enum DownloadSchedule
    {
        OnDemand = 1
    }
}
