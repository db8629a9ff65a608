/*
 * Keeps a list of entries for each power state, where each entry pairs a receiver with an index,
 * and a state can inherit entries from a previous state. Enumeration yields the previous state's
 * entries first, skipping any that one of this profile's own entries matches, and then yields the
 * profile's own entries. The static constructor makes Ready the previous state of APU.
 */
using System.Linq;

namespace App.Codec
{
    internal partial class PowerStateProfile
    {
        private static System.Collections.Generic.Dictionary<PowerState, PowerStateProfile>
            _instances;

        private PowerStateProfile _previous;

        static PowerStateProfile()
        {
            _instances =
                new System.Collections.Generic.Dictionary<PowerState, PowerStateProfile>();

            GetInstance(PowerState.APU)._previous =
                GetInstance(PowerState.Ready);
        }

        internal System.Collections.Generic.IEnumerable<Entry> GetEntries()
        {
            if(_previous != null)
            {
                foreach(Entry entry in _previous.GetEntries())
                {
                    EntryMatcher matcher = new EntryMatcher();
                    matcher.Entry = entry;

                    // If any of this profile's own entries matches, the inherited entry is
                    // dropped, so the state's own entry replaces its predecessor's.
                    if(_entries.Any(matcher.Matches))
                        continue;

                    yield return matcher.Entry;
                }
            }

            foreach(Entry entry in _entries)
                yield return entry;
        }

        private System.Collections.Generic.List<Entry> _entries =
            new System.Collections.Generic.List<Entry>();

        public struct Entry
        {
            public Receiver Target;
            public int Index;

            public Entry(Receiver h, int j)
            {
                Target = h;
                Index = j;
            }
        }

        public enum PowerState
        {
            ColdAndDark = 0,
            Ready = 1,
            APU = 2,
        }
    }
}
