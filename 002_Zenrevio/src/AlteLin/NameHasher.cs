/*
 * Produces a uint hash for a name by passing the string to a delegate from Module1.Invoke.Invoke.
 * Any exception is rethrown unchanged.
 */
using System.Security.Cryptography;

using System.Security.Principal;

using System.Drawing.Text;

namespace AlteLin
{
    internal sealed class NameHasher
    {
        internal static uint ComputeNameHash(string name)
        {
            try
            {
                return ((NameHashHandler)Module1.Invoke.Invoke(11975))(name);
            }
            catch
            {
                throw;
            }
        }
        private delegate uint NameHashHandler(string name);
    }
}
