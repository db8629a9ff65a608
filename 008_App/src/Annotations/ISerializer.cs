/*
 * Turns any object into a string.
 */
namespace Annotations {
    internal interface ISerializer {
        string Serialize(object value);
    }
}
