/*
 * Holds one proxy's settings and lookup data as public mutable fields, with a whitelist check that
 * needs an exact address match.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Buffers
{
    public class ProxySession
    {
        public bool IsEnabled;
        public bool IsLogging;
        public string Host = "127.0.0.1";
        public int Port = 8082;
        public string Token = "";

        public List<string> Whitelist = new List<string>();
        public List<string> Hosts = new List<string>();
        public Dictionary<string, int> Counters = new Dictionary<string, int>();
        public List<DeviceItem> Rules = new List<DeviceItem>();
        public List<ProxySessionInfo> Sessions = new List<ProxySessionInfo>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsWhitelisted(string address)
        {
            // Contains compares strings ordinally and case-sensitively, scanning the list item by
            // item, so an entry must match the address character for character.
            return Whitelist.Contains(address);
        }
    }
}
