using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CyvoTor
{
    /// <summary>
    /// The /data socket: a page reads its data items ({"read":[ids]}), writes one
    /// ({"write":id,"value":"..."}) and makes RPC calls ({"rpc":id,"args":{...}}).
    /// </summary>
    public class DataService : WebSocketService
    {
        private static readonly Dictionary<int, IDataItem> items = new Dictionary<int, IDataItem>();
        private static readonly Dictionary<int, IS2RPC> calls = new Dictionary<int, IS2RPC>();
        private static int lastId;

        internal static int register(IDataItem item)
        {
            lock (items)
            {
                items[++lastId] = item;
                return lastId;
            }
        }

        internal static int register(IS2RPC call)
        {
            lock (items)
            {
                calls[++lastId] = call;
                return lastId;
            }
        }

        public override string receive(string message, Session session)
        {
            JObject request = JObject.Parse(message);
            var reply = new JObject();
            if (request["read"] is JArray read)
            {
                var values = new JObject();
                foreach (int id in read.Select(t => (int)t))
                {
                    IDataItem item;
                    lock (items)
                        items.TryGetValue(id, out item);
                    if (item != null)
                        values[id.ToString()] = JToken.FromObject(item.read() ?? "");
                }
                reply["values"] = values;
            }
            if (request["write"] != null)
            {
                IDataItem item;
                lock (items)
                    items.TryGetValue((int)request["write"], out item);
                if (item == null)
                    reply["error"] = "no data item " + request["write"];
                else
                    item.write((string)request["value"]);
            }
            if (request["rpc"] != null)
            {
                IS2RPC call;
                lock (items)
                    calls.TryGetValue((int)request["rpc"], out call);
                if (call == null)
                {
                    reply["error"] = "no rpc " + request["rpc"];
                }
                else
                {
                    var parameters = new Dictionary<string, string>();
                    if (request["args"] is JObject args)
                        foreach (var arg in args.Properties())
                            parameters[arg.Name] = (string)arg.Value;
                    reply["result"] = call.call(parameters);
                }
            }
            return reply.ToString(Newtonsoft.Json.Formatting.None);
        }
    }

    /// <summary>The /toolbar socket: the map features a page may ask for, by number.</summary>
    public class MapService : WebSocketService
    {
        public enum FeatureEnum
        {
        }

        public static readonly Dictionary<FeatureEnum, string> featureNames = new Dictionary<FeatureEnum, string>();

        public override string receive(string message, Session session)
        {
            return new JObject(new JProperty("features", new JArray(featureNames.Select(f => new JObject(new JProperty("id", (int)f.Key), new JProperty("name", f.Value)))))).ToString(Newtonsoft.Json.Formatting.None);
        }
    }

    /// <summary>
    /// The /failure socket: {"set":id} fails a failure, {"reset":id} clears it; every answer lists
    /// the failures that are failed.
    /// </summary>
    public class FailureService : WebSocketService
    {
        public override string receive(string message, Session session)
        {
            JObject request = JObject.Parse(message);
            Failure[] failures = Failure.getFailures().ToArray();
            if (request["set"] != null)
                failures.FirstOrDefault(f => f.id == (string)request["set"])?.set();
            if (request["reset"] != null)
                failures.FirstOrDefault(f => f.id == (string)request["reset"])?.reset();
            return new JObject(new JProperty("failed", new JArray(failures.Where(f => f.failed).Select(f => f.id)))).ToString(Newtonsoft.Json.Formatting.None);
        }
    }

    /// <summary>The /airport socket: an ICAO code in, the airport with its runways out.</summary>
    public class AirportService : WebSocketService
    {
        public override string receive(string message, Session session)
        {
            Airport airport = Airport.getByIcao(message.Trim().ToUpperInvariant());
            if (airport == null)
                return new JObject(new JProperty("error", "unknown airport " + message.Trim())).ToString(Newtonsoft.Json.Formatting.None);
            return new JObject(
                new JProperty("icao", airport.icao),
                new JProperty("name", airport.name),
                new JProperty("lat", airport.lat),
                new JProperty("lon", airport.lon),
                new JProperty("alt", airport.alt),
                new JProperty("runways", new JArray(airport.getRunways().Select(r => new JObject(
                    new JProperty("id", r.id), new JProperty("course", r.course), new JProperty("length", r.length)))))).ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
