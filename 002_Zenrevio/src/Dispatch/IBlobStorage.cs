/*
 * Fluent contract for uploading, downloading, removing, copying, moving and tagging stored
 * objects. Every member except Flush returns IBlobStorage, so calls chain, as in
 * UploadText(...).SetMetadata(...).Flush().
 */
using System;
using System.IO;
using System.Net;

namespace Dispatch
{
	internal interface IBlobStorage
	{
		IBlobStorage UploadText(string name, string text, string contentType = null);

		IBlobStorage UploadBytes(string name, byte[] data, string contentType, string encoding = null);

		/// <summary>
		/// The caller supplies a writer callback that fills the stream, along with its length up
		/// front, instead of passing a ready stream.
		/// </summary>
		IBlobStorage UploadStream(string name, Action<Stream> writer, string contentType, long length, string encoding = null);

		/// <summary>
		/// The encoding is required, while contentType defaults to "application/x-gzip".
		/// </summary>
		IBlobStorage UploadCompressed(string name, byte[] data, string encoding, string contentType = "application/x-gzip");

		IBlobStorage SendObject(object value, string name);

		IBlobStorage SendObjectDefault(object value);

		IBlobStorage Download(object target);

		IBlobStorage Remove(object target);

		IBlobStorage Remove(object target, string name);

		/// <summary>
		/// Fields arrive as params, so callers may list zero or more names; an overload without a
		/// fields argument also exists.
		/// </summary>
		IBlobStorage SelectFields(object target, params string[] fields);

		IBlobStorage SelectFields(object target);

		IBlobStorage SetPermissions(PermissionEntry permission);

		IBlobStorage SetMetadata(string key, object value);

		/// <summary>
		/// The Set methods and the Apply methods below come in pairs with matching parameters:
		/// plain, with a ParameterSource, and with a key name plus a ParameterSource.
		/// </summary>
		IBlobStorage SetMetadataWithOptions(string key, object value, ParameterSource source);

		IBlobStorage SetMetadataWithKey(string key, object value, string name, ParameterSource source);

		IBlobStorage ApplyPermissions(PermissionEntry permission);

		IBlobStorage ApplyMetadata(string key, object value);

		IBlobStorage ApplyMetadataWithOptions(string key, object value, ParameterSource source);

		IBlobStorage ApplyMetadataWithKey(string key, object value, string name, ParameterSource source);

		IBlobStorage Rename(string source, string target);

		IBlobStorage Move(string source, string target);

		IBlobStorage Copy(string source, string target);

		/// <summary>
		/// Even this check returns IBlobStorage rather than a bool, so it stays chainable.
		/// </summary>
		IBlobStorage Exists(string container, string name);

		IBlobStorage ExistsWithFlag(string container, string name, bool flag);

		IBlobStorage SetDecompression(DecompressionMethods methods);

		/// <summary>
		/// Flush is the only void member, so it ends a chain.
		/// </summary>
		void Flush();
	}
}
