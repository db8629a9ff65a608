/*
 * Contract resolving a string key to a typed value and transforming strings.
 */
namespace Dispatch
{
    internal interface IStringResolver
    {
        T Resolve<T>(string key);
        string Transform(string value);
    }
}
