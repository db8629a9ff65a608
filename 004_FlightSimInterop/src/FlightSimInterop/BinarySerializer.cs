using System;
using System.Reflection.Emit;

namespace FlightSimInterop {
    using System.Runtime.Serialization.Formatters.Binary;
    using System.IO;
    using System.Security.Permissions;

    internal static class BinarySerializer {

        public static Byte[] Serialize(Object o) {
            var bf = new BinaryFormatter { };
            var ms = new MemoryStream { };

            bf.Serialize(ms, o);
            ms.Flush();
            ms.Close(); ms.Dispose();

            var buffer = ms.ToArray();

            return buffer;
        }

        public static T Deserialize<T>(Byte[] b) where T : class {
            using (var ms = new MemoryStream()) {
                var bf = new BinaryFormatter();

                ms.Write(b, 0, b.Length);
                ms.Seek(0, SeekOrigin.Begin);

                return (bf.Deserialize(ms) as T);
            }
        }
    }
}
