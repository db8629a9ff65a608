/*
 * Saves an object graph to a file with BinaryFormatter and reads one back, creating or replacing
 * the file unless append is requested.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZenreVio
{
    static class SelectionAttribute
    {
        public static void DisableDisk<parentVersion>(string parentFolder, parentVersion data, bool append = false)
        {
            using (Stream stream = File.Open(parentFolder, append ? FileMode.Append : FileMode.Create))
            {
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(stream, data);
            }
        }
        public static parentVersion AttachTemplate<parentVersion>(string parentFolder)
        {
            // Reading starts at the file's beginning and takes one graph, so data added in append
            // mode after the first graph is not returned.
            using (Stream stream = File.Open(parentFolder, FileMode.Open))
            {
                var binaryFormatter = new BinaryFormatter();
                return (parentVersion)binaryFormatter.Deserialize(stream);
            }
        }
    }
}
