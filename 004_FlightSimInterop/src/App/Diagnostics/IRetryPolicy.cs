namespace App.Diagnostics
{
    /// <summary>
    /// RetryCount applies when IsEnabled is true.
    /// </summary>
    internal interface IRetryPolicy
    {
        bool IsEnabled
        {
            get;
        }

        int RetryCount
        {
            get;
        }
    }
}
