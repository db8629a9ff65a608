/*
 * Declares a single Format member turning any object into a string.
 */
namespace Dispatch
{
    internal interface IStringFormatter
    {
        string Format(object obj);
    }
}
