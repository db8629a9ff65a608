/*
 * Declares a request builder with one method per HTTP verb. Each takes a callback that configures
 * a RequestContext and returns an HttpWebRequest. A parallel set of parameterless Result methods
 * returns a RequestContext instead.
 */
namespace Aviation.Simulation {
    using System;
    using System.Diagnostics;
    using RestSharp;
    internal interface IHttpRequestBuilder {
        System.Net.HttpWebRequest
        Get(Action<RequestContext> configure);
        System.Net.HttpWebRequest
        Post(Action<RequestContext> configure);
        System.Net.HttpWebRequest
        Put(Action<RequestContext> configure);
        System.Net.HttpWebRequest
        Delete(Action<RequestContext> configure);
        System.Net.HttpWebRequest
        Patch(Action<RequestContext> configure);
        System.Net.HttpWebRequest
        Head(Action<RequestContext> configure);
        System.Net.HttpWebRequest
        Options(Action<RequestContext> configure);
        System.Net.HttpWebRequest
        Trace(Action<RequestContext> configure);
        /// <summary>
        /// Only GET and POST have forms that take a path, both as request methods and as the
        /// GetResultFor and PostResultFor result methods.
        /// </summary>
        System.Net.HttpWebRequest
        GetWithPath(Action<RequestContext> configure, string path);
        System.Net.HttpWebRequest
        PostWithPath(
            Action<RequestContext> configure,
            string path);
        RequestContext GetResult(
        );
        RequestContext PostResult(
        );
        RequestContext PutResult(
        );
        RequestContext DeleteResult(
        );
        RequestContext PatchResult(
        );
        RequestContext HeadResult(
        );
        RequestContext OptionsResult(
        );
        RequestContext TraceResult(
        );
        RequestContext GetResultFor(string path);
        RequestContext PostResultFor(string path);
    }
}
