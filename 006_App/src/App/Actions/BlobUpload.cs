/*
 * Describes one blob to upload: its name, content type, optional tag, declared length and a
 * callback that writes the body into a stream. The factory overloads build it either from a byte
 * array, which is wrapped in a private writer and whose length sets ContentLength, or from a
 * caller-supplied callback with an explicit length.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Web.UI;


namespace App.Actions
{
    internal class BlobUpload
    {
        private long contentLength;
        private Action<Stream> writeContent;
        private string contentType;
        private string tag;
        private string name;

        /// <summary>
        /// The data array must be non-null, because its Length is read to set ContentLength.
        /// </summary>
        public static BlobUpload Create(string name, byte[] data, string contentType, string tag)
        {
            var writer = new ContentWriter();
            writer.Data = data;

            return new BlobUpload()
            {
                WriteContent = writer.WriteTo,
                ContentType = contentType,
                Tag = tag,
                ContentLength = writer.Data.Length,
                Name = name
            };
        }

        /// <summary>
        /// Holds the array so that WriteTo can be passed as an Action&lt;Stream&gt;, which writes
        /// the whole array in one call.
        /// </summary>
        private sealed class ContentWriter
        {
            public byte[] Data;

            public ContentWriter()
            {
            }

            internal void WriteTo(Stream stream)
            {
                stream.Write(Data, 0, Data.Length);
            }
        }

        /// <summary>
        /// Same as the four-argument overload, with a null tag.
        /// </summary>
        public static BlobUpload Create(string name, byte[] data, string contentType)
        {
            return Create(name, data, contentType, null);
        }

        /// <summary>
        /// ContentLength is stored as given, and nothing here checks it against what writeContent
        /// actually writes.
        /// </summary>
        public static BlobUpload Create(string name, Action<Stream> writeContent, long contentLength, string contentType, string tag = null)
        {
            return new BlobUpload()
            {
                Name = name,
                ContentType = contentType,
                Tag = tag,
                WriteContent = writeContent,
                ContentLength = contentLength
            };
        }

        public long ContentLength
        {
            get { return contentLength; }
            set { this.contentLength = value; }
        }

        public Action<Stream> WriteContent
        {
            get { return writeContent; }
            set { writeContent = value; }
        }

        public string ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }

        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
