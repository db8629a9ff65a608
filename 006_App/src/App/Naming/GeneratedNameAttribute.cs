/*
 * Declares two helpers: a provider that yields a fixed set of types, and a holder that describes
 * one file part as a name, content type, optional file name, byte length and a delegate that
 * writes the content to a stream. The holder's factories either wrap a byte array or take a
 * caller's writer with a stated length. The content is produced only when the writer is invoked on
 * a target stream.
 */
namespace App.Naming
{
    using System.Collections.Generic;
    using System.IO;
    using System;
    internal static class KnownTypeProvider
    {
        /// <summary>
        /// The provider argument is never read. Every call yields the same six types in the same
        /// order, lazily as the sequence is enumerated.
        /// </summary>
        public static global::System.Collections.Generic.IEnumerable<global::System.Type> GetKnownTypes(global::System.Reflection.ICustomAttributeProvider provider)
        {
            yield return typeof(global::GalveVio.SdkTuple[]);
            yield return typeof(global::GalveVio.SdkTuple);
            yield return typeof(global::GalveVio.RepositionData);
            yield return typeof(global::GalveVio.RepositionLatLonHeadingData);
            yield return typeof(RepositionStateData);
            yield return typeof(global::System.Boolean[]);
        }
    }
    internal class FileParameter
    {
        private long length;
        private Action<Stream> writer;
        private string contentType;
        private string fileName;
        private string name;

        /// <summary>
        /// Length is read from data when the object is built, so a null array throws here rather
        /// than at write time. The writer later copies the whole array, from offset 0 to
        /// data.Length, into the stream.
        /// </summary>
        public static FileParameter Create(string name, byte[] data, string contentType, string fileName)
        {
            return new FileParameter
            {
                Writer = stream => stream.Write(data, 0, data.Length),
                ContentType = contentType,
                FileName = fileName,
                Length = data.Length,
                Name = name
            };
        }

        public static FileParameter Create(string name, byte[] data, string contentType)
        {
            // Delegates to the four-argument byte-array overload, leaving the file name null.
            return Create(name, data, contentType, (string)null);
        }

        /// <summary>
        /// Length is stored as given and is never compared with what the writer actually emits, so
        /// the caller must keep the two consistent. fileName defaults to null.
        /// </summary>
        public static FileParameter Create(string name, Action<Stream> writer, long length, string contentType, string fileName = null)
        {
            return new FileParameter
            {
                Name = name,
                ContentType = contentType,
                FileName = fileName,
                Writer = writer,
                Length = length
            };
        }

        public long Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public Action<Stream> Writer
        {
            get
            {
                return writer;
            }
            set
            {
                writer = value;
            }
        }

        public string ContentType
        {
            get
            {
                return contentType;
            }
            set
            {
                contentType = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
