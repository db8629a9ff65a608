/*
 * Combines IStringFormatter and IAuthenticator and adds a Format overload taking a
 * RequestParameter.
 */
namespace Dispatch
{
    internal interface IClientOptions : IStringFormatter, IAuthenticator
    {
        string Format(RequestParameter parameter);
    }
}
