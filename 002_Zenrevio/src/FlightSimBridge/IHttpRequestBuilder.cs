/*
 * Contract with two halves. Ten methods return an HttpWebRequest, and each takes an Action that
 * edits a RequestSettings. The header and query variants also take a name string. The other ten
 * methods return a RequestSettings, and only ResolveAlias and ResolveRoute take an argument, a
 * name.
 */
using System;
using System.Net;

namespace FlightSimBridge
{
	internal interface IHttpRequestBuilder
	{
		HttpWebRequest WithAccept(Action<RequestSettings> configure);

		HttpWebRequest WithUserAgent(Action<RequestSettings> configure);

		HttpWebRequest WithContentType(Action<RequestSettings> configure);

		HttpWebRequest WithTimeout(Action<RequestSettings> configure);

		HttpWebRequest WithKeepAlive(Action<RequestSettings> configure);

		HttpWebRequest WithCredentials(Action<RequestSettings> configure);

		HttpWebRequest WithProxy(Action<RequestSettings> configure);

		HttpWebRequest WithCookies(Action<RequestSettings> configure);

		HttpWebRequest WithHeader(Action<RequestSettings> configure, string name);

		HttpWebRequest WithQuery(Action<RequestSettings> configure, string name);

		RequestSettings CreateSettings();

		RequestSettings GetDefaults();

		RequestSettings Clone();

		RequestSettings GetCurrent();

		RequestSettings Snapshot();

		RequestSettings Restore();

		RequestSettings Validate();

		RequestSettings Normalize();

		RequestSettings ResolveAlias(string name);

		RequestSettings ResolveRoute(string name);
	}
}
