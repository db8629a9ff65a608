/*
 * Declares the callback signatures used across the namespace: change and selection notifications,
 * property enumeration as key/value pairs, a native-style wait-timer callback, and serialization
 * error reporting.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Dispatch
{
    internal delegate void ChangeEventHandler(object sender, EventArgs e);

    internal delegate IEnumerable<KeyValuePair<object, object>> PropertyEnumerator(object o);

    internal delegate void WaitTimerHandler(IntPtr lpParameter, int TimerOrWaitFired);

    internal delegate void SelectionChangedHandler(object sender, SelectionChangedEventArgs e);

    public delegate void SerializationErrorHandler(object o, StreamingContext context, ErrorContext errorContext);
}
