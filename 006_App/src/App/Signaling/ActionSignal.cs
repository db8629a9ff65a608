/*
 * Wraps a System.Action as a signal: Raise merges each new callback into the held delegate, or
 * runs it immediately when that merge is refused.
 */
namespace App.Signaling
{
    internal sealed class ActionSignal
        : SignalBase<System.Action>
    {
        public ActionSignal(System.Action a) : base(a) { }

        protected override void Dispatch(System.Action a)
        {
            if (a != null)
                a.Invoke();
        }

        public void Raise(System.Action a)
        {
            if (a == null) return;
            // Combine puts a after x in the invocation list.
            if (!TryUpdate(x => (System.Action)System.Delegate.Combine(x, a))) a.Invoke();
        }

        public static ActionSignal
            Create(System.Action a)
        {
            return new ActionSignal(a);
        }
    }
}
