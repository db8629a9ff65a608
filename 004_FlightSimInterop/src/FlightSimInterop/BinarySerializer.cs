/*
 * Turns an object graph into a byte array and back with BinaryFormatter, using a MemoryStream as
 * the buffer each way, with no shared state.
 */
using System;
using System.Reflection.Emit;

namespace FlightSimInterop {
    using System.Runtime.Serialization.Formatters.Binary;
    using System.IO;
    using System.Security.Permissions;

    internal static class BinarySerializer {

        public static Byte[] Serialize(Object graph) {
            var bf = new BinaryFormatter { };
            var ms = new MemoryStream { };

            bf.Serialize(ms, graph);
            ms.Flush();
            ms.Close(); ms.Dispose();

            // MemoryStream.ToArray still returns the written bytes after Close and Dispose, so the
            // copy can be taken last.
            var buffer = ms.ToArray();

            return buffer;
        }

        public static T Deserialize<T>(Byte[] data) where T : class {
            using (var ms = new MemoryStream()) {
                var bf = new BinaryFormatter();

                ms.Write(data, 0, data.Length);
                ms.Seek(0, SeekOrigin.Begin);

                // The "as" cast yields null instead of throwing when the stored graph is not a T.
                return (bf.Deserialize(ms) as T);
            }
        }
    }
}
