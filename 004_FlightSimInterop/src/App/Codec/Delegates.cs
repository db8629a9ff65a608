/*
 * Delegate types for change notifications and for invoking a target with a variable argument list.
 */
using System;

namespace App.Codec
{
    internal delegate void NotifyHandler(object sender, EventArgs e);

    internal delegate TResult InvokeDelegate<TTarget, TResult>(TTarget target, params object[] args);

    internal delegate void StateChangedHandler(object source, StateChangedEventArgs e);
}
