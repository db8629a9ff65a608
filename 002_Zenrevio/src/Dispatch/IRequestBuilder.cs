/*
 * Builds HttpWebRequest objects, one method per HTTP verb, each filling a RequestDescriptor
 * through a configure callback supplied by the caller. GetWithName and PostWithName also take a
 * name. The Create methods return ready-made descriptors for bucket, object, delete, upload,
 * download, list, search and copy operations, plus named and keyed variants.
 */
using System;
using System.Net;

namespace Dispatch
{
	internal interface IRequestBuilder
	{
		/// <summary>
		/// configure receives the descriptor to fill before the request is returned.
		/// </summary>
		HttpWebRequest Get(Action<RequestDescriptor> configure);

		HttpWebRequest Post(Action<RequestDescriptor> configure);

		HttpWebRequest Put(Action<RequestDescriptor> configure);

		HttpWebRequest Patch(Action<RequestDescriptor> configure);

		HttpWebRequest Delete(Action<RequestDescriptor> configure);

		HttpWebRequest Head(Action<RequestDescriptor> configure);

		HttpWebRequest Options(Action<RequestDescriptor> configure);

		HttpWebRequest Trace(Action<RequestDescriptor> configure);

		HttpWebRequest GetWithName(Action<RequestDescriptor> configure, string name);

		HttpWebRequest PostWithName(Action<RequestDescriptor> configure, string name);

		RequestDescriptor CreateBucket();

		RequestDescriptor CreateObject();

		RequestDescriptor CreateDelete();

		RequestDescriptor CreateUpload();

		RequestDescriptor CreateDownload();

		RequestDescriptor CreateList();

		RequestDescriptor CreateSearch();

		RequestDescriptor CreateCopy();

		RequestDescriptor CreateNamed(string name);

		RequestDescriptor CreateKeyed(string name);
	}
}
