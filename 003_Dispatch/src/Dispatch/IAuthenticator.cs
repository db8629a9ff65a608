/*
 * Declares one generic method that derives a typed value from an IApiResponse.
 */
namespace Dispatch
{
    internal interface IAuthenticator
    {
        T ResolveValue<T>(IApiResponse response);
    }
}
