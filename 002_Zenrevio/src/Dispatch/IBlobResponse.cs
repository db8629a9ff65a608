/*
 * Result of one storage call. It carries the object's name, size and type, the HTTP status and
 * error details, the raw or text content, a location and Etag, listings of items and permissions,
 * and any captured exception. IsSuccessful, Items and Permissions are get-only, so callers read
 * them rather than assign them.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Dispatch
{
	internal interface IBlobResponse
	{
		IBlobStorage Storage { get; set; }

		string ObjectName { get; set; }

		long ByteSize { get; set; }

		string ContentType { get; set; }

		string Text { get; set; }

		HttpStatusCode StatusCode { get; set; }

		bool IsSuccessful { get; }

		string ErrorMessage { get; set; }

		byte[] Content { get; set; }

		Uri Location { get; set; }

		string Etag { get; set; }

		IList<BlobItem> Items { get; }

		IList<PermissionEntry> Permissions { get; }

		ResponseOptions Options { get; set; }

		string Owner { get; set; }

		Exception Failure { get; set; }

		Version ProtocolVersion { get; set; }
	}
}
