using System;

namespace AlteLin
{
    public class CachedPage2 : NetworkElement
    {
        private readonly ReadyCheck _readyCheck;
        private readonly FailureSet _failureSet;

        static readonly System.Collections.Generic.List<CachedPage2> _instances = new System.Collections.Generic.List<CachedPage2>();

        public CachedPage2(string t, BeldaLor.GlobalEntityId u, CyvoTor.ATA v, ReadyCheck w, Action x)
            : base(t, u, v, null, null, null, new ElementBinding[0])
        {
            // Every update of this page runs the action passed in.
            Updated += x.Invoke;
            LabelIsNull = true;

            _readyCheck = w;

            // The list is static and shared by every page, so additions are locked against pages
            // built on other threads.
            lock (_instances)
            {
                _instances.Add(this);
            }
        }

        public delegate bool ReadyCheck();
    }
}
