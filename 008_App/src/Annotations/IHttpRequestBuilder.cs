/*
 * Declares a builder that produces HttpWebRequest objects, with one method per HTTP verb plus
 * BuildRequestFor and BuildRequestFor2 for a verb given as a string. Each build call takes an
 * Action that receives an IHttpConfigurator, through which the caller sets up the request. The Get
 * members each return an IHttpConfigurator for one area, such as cookies, timeouts, credentials,
 * proxy, redirects, certificates or body options.
 */
using System;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;

namespace Annotations 
    {
    internal interface IHttpRequestBuilder {
        HttpWebRequest BuildGetRequest(Action<IHttpConfigurator> configure);
        HttpWebRequest BuildPostRequest(Action<IHttpConfigurator> configure);
        HttpWebRequest BuildPutRequest(Action<IHttpConfigurator> configure);
        HttpWebRequest BuildDeleteRequest(Action<IHttpConfigurator> configure);
        HttpWebRequest BuildHeadRequest(Action<IHttpConfigurator> configure);
        HttpWebRequest BuildOptionsRequest(Action<IHttpConfigurator> configure);
        HttpWebRequest BuildPatchRequest(Action<IHttpConfigurator> configure);
        HttpWebRequest BuildMergeRequest(Action<IHttpConfigurator> configure);
        HttpWebRequest BuildRequestFor(Action<IHttpConfigurator> configure, String method);
        HttpWebRequest BuildRequestFor2(Action<IHttpConfigurator> configure, String method);
        IHttpConfigurator GetOptions();
        IHttpConfigurator GetCookies();
        IHttpConfigurator GetTimeouts();
        IHttpConfigurator GetCredentials();
        IHttpConfigurator GetProxy();
        IHttpConfigurator GetRedirectOptions();
        IHttpConfigurator GetCertificates();
        IHttpConfigurator GetBodyOptions();
        /// <summary>
        /// Unlike the other getters, these two select their configurator by a name, one for a
        /// header and one for a query parameter.
        /// </summary>
        IHttpConfigurator GetHeader(String name);
        IHttpConfigurator GetQueryParameter(String name);
        }
    }
