/*
 * HTTP client contract. Eight Create methods, one per HTTP method, build an HttpWebRequest and
 * take a callback that receives a WebResponseHandle, while the Read methods return a
 * WebResponseHandle directly with no callback. The ForPath and ForUrl variants add a target
 * string, and only GET and POST have ForPath creation methods.
 */
using System.Net;

namespace Annotations
{
	internal interface IWebRequestClient
	{
		HttpWebRequest CreateGetRequest(System.Action<WebResponseHandle> callback);

		HttpWebRequest CreatePostRequest(System.Action<WebResponseHandle> callback);

		HttpWebRequest CreatePutRequest(System.Action<WebResponseHandle> callback);

		HttpWebRequest CreateDeleteRequest(System.Action<WebResponseHandle> callback);

		HttpWebRequest CreatePatchRequest(System.Action<WebResponseHandle> callback);

		HttpWebRequest CreateHeadRequest(System.Action<WebResponseHandle> callback);

		HttpWebRequest CreateOptionsRequest(System.Action<WebResponseHandle> callback);

		HttpWebRequest CreateTraceRequest(System.Action<WebResponseHandle> callback);

		/// <summary>
		/// This has the same callback shape as CreateGetRequest, plus a path string.
		/// </summary>
		HttpWebRequest CreateGetRequestForPath(System.Action<WebResponseHandle> callback, string path);

		HttpWebRequest CreatePostRequestForPath(System.Action<WebResponseHandle> callback, string path);

		WebResponseHandle ReadGetResponse();

		WebResponseHandle ReadPostResponse();

		WebResponseHandle ReadPutResponse();

		WebResponseHandle ReadDeleteResponse();

		WebResponseHandle ReadPatchResponse();

		WebResponseHandle ReadHeadResponse();

		WebResponseHandle ReadOptionsResponse();

		WebResponseHandle ReadTraceResponse();

		WebResponseHandle ReadResponseForPath(string path);

		/// <summary>
		/// This takes a full url, whereas ReadResponseForPath takes a path.
		/// </summary>
		WebResponseHandle ReadResponseForUrl(string url);
	}
}
