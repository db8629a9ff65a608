/*
 * Publishes one ImageProvider through a static factory delegate; the closure keeps it reachable,
 * and every call returns that same instance.
 */
namespace ZenreVio
{
    using System;

    internal static class StoreToken
    {
        public static Func<ImageProvider> parentVersion;

        public static void AttachTemplate(ImageProvider provider)
        {
            GC.KeepAlive(provider);
            StoreToken.parentVersion = () => provider;
        }
    }
}
