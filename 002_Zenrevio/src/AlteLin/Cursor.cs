/*
 * Holds one integer position that callers can read and set.
 */
namespace AlteLin {
    internal class Cursor {
        public int Position { get; set; }
    }
}
