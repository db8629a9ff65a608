/*
 * Client contract that builds an HttpWebRequest per HTTP verb, passing a RequestConfig to a
 * caller-supplied configure callback before returning the request, alongside methods that produce
 * or adjust RequestConfig objects.
 */
using System;
using System.Diagnostics;
namespace App.Serialization
{
    using System.Net;

    interface IWebRequestClient
    {
        HttpWebRequest Get(Action<RequestConfig> configure);
        HttpWebRequest Post(Action<RequestConfig> configure);
        HttpWebRequest Put(Action<RequestConfig> configure);
        HttpWebRequest Delete(Action<RequestConfig> configure);
        HttpWebRequest Patch(Action<RequestConfig> configure);
        HttpWebRequest Head(Action<RequestConfig> configure);
        HttpWebRequest Options(Action<RequestConfig> configure);
        HttpWebRequest Trace(Action<RequestConfig> configure);
        /// <summary>
        /// These two take the target URL explicitly, alongside the same configure callback as the
        /// verb methods.
        /// </summary>
        HttpWebRequest GetFromUrl(Action<RequestConfig> configure, string url);
        HttpWebRequest PostToUrl(Action<RequestConfig> configure, string url);
        /// <summary>
        /// The config methods take no arguments except ConfigFor's name and ConfigForUrl's URL.
        /// </summary>
        RequestConfig NewConfig();
        RequestConfig GetConfig();
        RequestConfig CloneConfig();
        RequestConfig ResetConfig();
        RequestConfig BuildConfig();
        RequestConfig ValidateConfig();
        RequestConfig MergeConfig();
        RequestConfig DefaultConfig();
        RequestConfig ConfigFor(string name);
        RequestConfig ConfigForUrl(string url);
    }
}
