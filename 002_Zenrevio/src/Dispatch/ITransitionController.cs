/*
 * Contract for driving a transition: Apply takes context and options, Start and Stop run it, and
 * pausing has both a plain and a Try form.
 */
using System;

namespace Dispatch
{
    interface ITransitionController
    {
        void Apply(TransitionContext context, TransitionOptions options);
        void Attach(ErrorInfo errorInfo);
        void Start();
        void Stop();
        Boolean IsRunning();
        void SetPaused(Boolean paused);
        Nullable<bool> TrySetPaused(Boolean paused);
    }
}
