/*
 * Internal OAuth option enums marked [DataContract], each member with an explicit number, so
 * reordering members leaves values unchanged.
 */
using System.Runtime.Serialization;

namespace RestSharp.Authenticators.OAuth
{
    [DataContract]
    internal enum HttpPostParameterType
    {
        Field = 0,
        File = 1,
    }

    [DataContract]
    internal enum OAuthParameterHandling
    {
        HttpAuthorizationHeader = 0,
        UrlOrPostParameters = 1,
    }

    /// <summary>
    /// HmacSha1 is 0, which is also the value an unset field of this type holds.
    /// </summary>
    [DataContract]
    internal enum OAuthSignatureMethod
    {
        HmacSha1 = 0,
        HmacSha256 = 1,
        PlainText = 2,
        RsaSha1 = 3,
    }

    [DataContract]
    internal enum OAuthSignatureTreatment
    {
        Escaped = 0,
        Unescaped = 1,
    }

    [DataContract]
    internal enum OAuthType
    {
        RequestToken = 0,
        AccessToken = 1,
        ProtectedResource = 2,
        ClientAuthentication = 3,
    }
}
