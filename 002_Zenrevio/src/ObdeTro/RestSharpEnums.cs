using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace RestSharp
{
    /// <summary>
    /// Members have implicit ordinals 0 to 8, so any code that stores a method as a number depends
    /// on this order.
    /// </summary>
    internal enum Method
    {
        GET,
        POST,
        PUT,
        DELETE,
        HEAD,
        OPTIONS,
        PATCH,
        MERGE,
        COPY,
    }
}

namespace RestSharp.Authenticators.OAuth
{
    /// <summary>
    /// Marked [DataContract] but the members carry no [EnumMember]. Under DataContractSerializer
    /// such an enum serializes no values, so annotate the members before using it in a data
    /// contract.
    /// </summary>
    [DataContract]
    internal enum OAuthSignatureMethod
    {
        HmacSha1,
        HmacSha256,
        PlainText,
        RsaSha1,
    }

    [DataContract]
    internal enum OAuthSignatureTreatment
    {
        Escaped,
        Unescaped,
    }

    [DataContract]
    internal enum OAuthParameterHandling
    {
        HttpAuthorizationHeader,
        UrlOrPostParameters,
    }

    [DataContract]
    internal enum OAuthType
    {
        RequestToken,
        AccessToken,
        ProtectedResource,
        ClientAuthentication,
    }

    [DataContract]
    internal enum HttpPostParameterType
    {
        Field,
        File,
    }
}
