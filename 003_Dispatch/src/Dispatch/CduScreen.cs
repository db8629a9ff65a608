/*
 * Declares nested delegate signatures, so that key checks, screen actions, page text and update
 * notices can be passed in as callbacks.
 */
using ObdeTro;

namespace Dispatch
{
    internal partial class CduScreen
    {
        public delegate bool KeyValidator(CDUKey key);
        public delegate void ContextAction(CduScreen screen);
        /// <summary>
        /// The parameter is a cached page, not a CDUKey, despite its name.
        /// </summary>
        public delegate string PageTextProvider(CduPage.CachedPage key);
        public delegate void UpdateCallback();
    }
}
