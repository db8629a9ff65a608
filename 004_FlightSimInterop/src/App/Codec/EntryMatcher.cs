/*
 * Carries one inherited profile entry while it is matched against a profile's own entries.
 */
namespace App.Codec
{
    partial class PowerStateProfile
    {
        private sealed partial class EntryMatcher
        {
            public Entry Entry;
        }
    }
}
