namespace App.Diagnostics
{
    /// <summary>
    /// NeedMore is 0, so the default state means more input is needed.
    /// </summary>
    internal enum FlushState
    {
        NeedMore = 0,
        BlockDone,
        FinishStarted,
        FinishDone,
    }
}
