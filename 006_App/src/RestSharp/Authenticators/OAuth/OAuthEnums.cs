/*
 * Declares the OAuth option enums as data contracts. Each attribute sets Name and Namespace
 * explicitly, so the serialized contract name stays the same even if the CLR type is renamed or
 * moved.
 */
namespace RestSharp.Authenticators.OAuth {
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="HttpPostParameterType", Namespace="http://schemas.datacontract.org/2004/07/RestSharp.Authenticators.OAuth")]
    internal enum HttpPostParameterType : int {

        Field = 0,

        File = 1,
    }

    /// <summary>
    /// HttpAuthorizationHeader is 0, so default(OAuthParameterHandling) selects the header.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="OAuthParameterHandling", Namespace="http://schemas.datacontract.org/2004/07/RestSharp.Authenticators.OAuth")]
    internal enum OAuthParameterHandling : int {

        HttpAuthorizationHeader = 0,

        UrlOrPostParameters = 1,
    }

    /// <summary>
    /// Four signature methods numbered 0 to 3; HmacSha1 is 0 and so is the value of
    /// default(OAuthSignatureMethod).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="OAuthSignatureMethod", Namespace="http://schemas.datacontract.org/2004/07/RestSharp.Authenticators.OAuth")]
    internal enum OAuthSignatureMethod : int {

        HmacSha1 = 0,

        HmacSha256 = 1,

        PlainText = 2,

        RsaSha1 = 3,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OAuthSignatureTreatment", Namespace="http://schemas.datacontract.org/2004/07/RestSharp.Authenticators.OAuth")]
    internal enum OAuthSignatureTreatment : int {

        Escaped = 0,

        Unescaped = 1,
    }

    /// <summary>
    /// default(OAuthType) is RequestToken, the member numbered 0.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="OAuthType", Namespace="http://schemas.datacontract.org/2004/07/RestSharp.Authenticators.OAuth")]
    internal enum OAuthType : int {

        RequestToken = 0,

        AccessToken = 1,

        ProtectedResource = 2,

        ClientAuthentication = 3,
    }
}
