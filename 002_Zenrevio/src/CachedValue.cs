/*
 * Pairs a cached object with a time source and a timeout. Both the expiry check and the validation
 * check are delegates that Module1.Invoke returns for fixed numeric keys. Each call passes this
 * instance, so the delegate can read Value, Timeout and TimeSource.
 */
using System;
using System.Threading;

internal class CachedValue
{
    private readonly TimeSpan _timeout;
    private readonly BindableMember _timeSource;
    internal object Value;

    internal TimeSpan Timeout
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => _timeout;
    }

    internal BindableMember TimeSource
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => _timeSource;
    }

    private bool _firstCheck = true;

    public CachedValue(BindableMember timeSource, int timeoutMilliseconds)
    {
        _timeSource = timeSource;
        // The count is stored as a TimeSpan, so 1500 becomes 1.5 seconds; a negative count gives a
        // negative span, not an error.
        _timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
    }

    internal bool IsExpired()
    {
        try
        {
            return ((ExpiryCheck)Module1.Invoke.Invoke(12652)).Invoke(this);
        }
        catch
        {
            // Any exception from the looked-up delegate reaches the caller unchanged.
            throw;
        }
    }

    internal bool Validate(object value, IEnabledState state)
    {
        try
        {
            // The value and state go straight to the delegate together with this cache entry.
            return ((ValidationCheck)Module1.Invoke.Invoke(12653)).Invoke(this, value, state);
        }
        catch
        {
            throw;
        }
    }

    private delegate bool ExpiryCheck(CachedValue cachedValue);

    private delegate bool ValidationCheck(CachedValue cachedValue, object value, IEnabledState state);
}
