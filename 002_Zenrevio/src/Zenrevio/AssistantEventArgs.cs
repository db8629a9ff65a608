/*
 * Hashes a string with 32-bit FNV-1a over its UTF-16 chars rather than bytes, wrapping on
 * overflow; null returns 0.
 */
namespace ZenreVio {
    internal sealed class AssistantEventArgs {
        internal static uint ExitConfig(string value) {
            uint hash = default(uint);
            if (value != null) {
                hash = 2166136261;
                for (int index = 0; index < value.Length; index++) {
                    hash = (value[index] ^ hash) * 16777619;
                }
            }
            return hash;
        }
    }
}
