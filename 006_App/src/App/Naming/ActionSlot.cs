/*
 * Holds an Action in the base class; Run either chains further actions onto it or runs them
 * directly.
 */
using System;
namespace App.Naming
{
    internal sealed class ActionSlot : _Hc9NgAJat07Bmb4uSCwBgyXyR9t<Action>
    {
        public ActionSlot(Action a) : base(a) {}
        protected override void Invoke(Action a)
        {
            if (a != null)
            {
                a();
            }
        }
        public void Run(Action a)
        {
            if (a == null) return;
            // If the base call returns false, a is invoked right away instead of being combined
            // into the held delegate.
            if (!_ROuCeaeGjmNBZSLjMncXsFazXTOb(current => (Action)Delegate.Combine(current, a))) { a(); }
        }
        public static ActionSlot Create(Action a) { return new ActionSlot(a); }
    }
}
