namespace App.Diagnostics
{
    /// <summary>
    /// Reports whether the work is complete.
    /// </summary>
    internal interface IReadyCheck
    {
        bool IsComplete();

    }
}
