/*
 * Produces a string through a static delegate; callers such as PageFactory create a fresh instance
 * each time they need it.
 */
namespace ZenreVio
{
    internal sealed class LineResolver
    {
        public LineResolver()
        {
        }

        internal string DisableDisk() {
            return FormStack.parentVersion.Invoke(this);
        }

        static string AttachTemplate(string parentVersion, string propStoreLength)
        {
            return NetworkToken.parentVersion.Invoke(parentVersion, propStoreLength);
        }
    }
}
