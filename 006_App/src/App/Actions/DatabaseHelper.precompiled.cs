/*
 * Holds an Action that runs only when non-null, and lets a later action be chained after it
 * through the base class or run at once.
 */
namespace App.Actions {
    using System;


    internal sealed class ActionBox: Holder<Action> {
        public ActionBox(Action a)
                : base(a) { }

        protected override void RunAction(Action a) {
            if (a != null) {
                a();
            }
        }

        public void Append(Action a) {
            if (a == null) return;

            Func<Action, Action> addMethod = (Action addend) => {
                // Combine puts a after addend, so it runs last; a null addend yields just a.
                Action action2 = (Action)Delegate.Combine(addend, a);
                return action2;
            };

            // When this call returns false, a runs immediately instead of being chained.
            if (_IphVx5STHzRFq1jzjwYMQnFGhi(addMethod)) return;

            a();
        }

        public static ActionBox Wrap(Action a) {
            return new ActionBox(a);
        }
    }
}
