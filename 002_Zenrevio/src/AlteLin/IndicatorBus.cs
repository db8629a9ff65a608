/*
 * Keeps per-phase buses, each holding a list of selectable/index entries and an optional parent
 * bus whose entries it inherits. The static constructor links the ApuStarted bus to the Ready bus,
 * so walking ApuStarted's entries yields Ready's unmatched entries before its own. Each public
 * operation forwards its arguments to a delegate fetched by a numeric key and rethrows any
 * exception unchanged.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public partial class IndicatorBus
    {
        /// <summary>
        /// Static field initializers run before the static constructor body, so this dictionary
        /// already exists when GetStateFor is called there.
        /// </summary>
        private static Dictionary<AircraftPhase, IndicatorBus> states = new Dictionary<AircraftPhase, IndicatorBus>();

        /// <summary>
        /// Null means the bus has no inherited entries.
        /// </summary>
        private IndicatorBus parent;

        static IndicatorBus()
        {
            GetStateFor(AircraftPhase.ApuStarted).parent = GetStateFor(AircraftPhase.Ready);
        }


        public static void NotifyPhase(
            AircraftPhase phase,
            IIndexSelectable selectable,
            int index
        )
        {
            try {
                ((NotifyHandler)Module1.Invoke.Invoke(13265))(phase, selectable, index);
            }
            catch 
            {
                throw;
            }
        }

        public static IndicatorBus GetStateFor(
            AircraftPhase phase
        )
        {
            try {
                return ((GetStateHandler)Module1.Invoke.Invoke(13266))(phase);
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// EntryEnumerator calls this on the parent bus to get the inherited entries.
        /// </summary>
        internal IEnumerable<Entry> GetEntries()
        {
            try {
                return ((GetEntriesHandler)Module1.Invoke.Invoke(13267))(this);
            }
            catch 
            {
                throw;
            }
        }

        public static string GetPhaseName(AircraftPhase phase)
        {
            try {
                return ((GetPhaseNameHandler)Module1.Invoke.Invoke(13268))(phase);
            }
            catch 
            {
                throw;
            }
        }

        public static string GetLabel()
        {
            try {
                return ((GetLabelHandler)Module1.Invoke.Invoke(13269))();
            }
            catch 
            {
                throw;
            }
        }

        public void Apply()
        {
            try {
                ((ApplyHandler)Module1.Invoke.Invoke(13270))(this);
            }
            catch 
            {
                throw;
            }
        }

        public static void Advance(AircraftPhase phase)
        {
            try {
                ((AdvanceHandler)Module1.Invoke.Invoke(13271))(phase);
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// EntryEnumerator yields all of these after the inherited ones and tests each inherited
        /// entry against them.
        /// </summary>
        private List<Entry> entries =
            new List<Entry>();

        /// <summary>
        /// As a struct it is copied on assignment, so a yielded entry is a copy of the stored
        /// value.
        /// </summary>
        public struct Entry
        {
            public IIndexSelectable Selectable;

            public int Index;

            public Entry(IIndexSelectable selectable, int index)
            {
                Selectable = selectable;
                Index = index;
            }
        }

        /// <summary>
        /// Holds one parent entry so that Matches can serve as the predicate passed to Any.
        /// </summary>
        private sealed class EntryMatcher
        {
            public Entry Candidate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public EntryMatcher()
            {
            }

            internal bool Matches(Entry entry)
            {
                try {
                    return
                        ((MatchDelegate)Module1.Invoke.Invoke(13272))(
                            this,
                            entry
                        );
                }
                catch 
                {
                    throw;
                }
            }

            private delegate bool MatchDelegate(EntryMatcher matcher, Entry entry);
        }

        private delegate void NotifyHandler(AircraftPhase phase, IIndexSelectable selectable, int index);

        private delegate IndicatorBus GetStateHandler(AircraftPhase phase);

        private delegate IEnumerable<Entry> GetEntriesHandler(IndicatorBus bus);

        private delegate string GetPhaseNameHandler(AircraftPhase phase);

        private delegate string GetLabelHandler();

        private delegate void ApplyHandler(IndicatorBus bus);

        private delegate void AdvanceHandler(AircraftPhase phase);
    }
}
