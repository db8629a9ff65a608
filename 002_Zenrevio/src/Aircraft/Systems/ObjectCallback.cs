/*
 * Callback that takes an object and a serialization StreamingContext.
 */
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Aircraft_Systems
{
    public delegate void ObjectCallback(object o, StreamingContext context);
}
