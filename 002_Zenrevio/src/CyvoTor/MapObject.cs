using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CyvoTor
{
    /// <summary>A navaid as the map page draws it, found by the region it lies in.</summary>
    public class MapObject
    {
        /// <summary>A latitude/longitude box; an empty one takes the first point it is resized to.</summary>
        public class Box
        {
            public double minLat = double.NaN;
            public double minLon = double.NaN;
            public double maxLat = double.NaN;
            public double maxLon = double.NaN;

            public Box()
            {
            }

            public Box(double minLat, double minLon, double maxLat, double maxLon)
            {
                this.minLat = minLat;
                this.minLon = minLon;
                this.maxLat = maxLat;
                this.maxLon = maxLon;
            }

            public bool isEmpty
            {
                get { return double.IsNaN(minLat); }
            }

            /// <summary>Grows the box to hold the point.</summary>
            public void resize(double lat, double lon)
            {
                if (isEmpty)
                {
                    minLat = maxLat = lat;
                    minLon = maxLon = lon;
                    return;
                }
                minLat = Math.Min(minLat, lat);
                maxLat = Math.Max(maxLat, lat);
                minLon = Math.Min(minLon, lon);
                maxLon = Math.Max(maxLon, lon);
            }

            /// <summary>Widens the shorter side about the centre so both sides are equal in degrees.</summary>
            public void makeSquare()
            {
                if (isEmpty)
                    return;
                double size = Math.Max(maxLat - minLat, maxLon - minLon);
                double lat = (minLat + maxLat) / 2, lon = (minLon + maxLon) / 2;
                minLat = lat - size / 2;
                maxLat = lat + size / 2;
                minLon = lon - size / 2;
                maxLon = lon + size / 2;
            }

            public bool contains(double lat, double lon)
            {
                return !isEmpty && lat >= minLat && lat <= maxLat && lon >= minLon && lon <= maxLon;
            }

            /// <summary>Writes the box as the property "box".</summary>
            public void toJSON(JsonWriter writer)
            {
                writer.WritePropertyName("box");
                writer.WriteStartObject();
                writer.WritePropertyName("minLat");
                writer.WriteValue(minLat);
                writer.WritePropertyName("minLon");
                writer.WriteValue(minLon);
                writer.WritePropertyName("maxLat");
                writer.WriteValue(maxLat);
                writer.WritePropertyName("maxLon");
                writer.WriteValue(maxLon);
                writer.WriteEndObject();
            }
        }

        public readonly Navaid navaid;

        private MapObject(Navaid navaid)
        {
            this.navaid = navaid;
        }

        /// <summary>
        /// The navaids in the box, at most limit of them; types, when not empty, names the navaid
        /// types wanted.
        /// </summary>
        public static IEnumerable<MapObject> forRegion(Box box, double limit, int[] types)
        {
            return DataBase.instance.getNavaids()
                .Where(n => box.contains(n.lat, n.lon) && (types.Length == 0 || types.Contains(n.type)))
                .Take((int)Math.Min(limit, int.MaxValue))
                .Select(n => new MapObject(n))
                .ToList();
        }

        /// <summary>Writes the navaid, its place given as a fraction of the box (0,0 at min).</summary>
        public void toJSON(JsonWriter writer, Box box)
        {
            writer.WriteStartObject();
            writer.WritePropertyName("ident");
            writer.WriteValue(navaid.ident);
            writer.WritePropertyName("name");
            writer.WriteValue(navaid.name);
            writer.WritePropertyName("type");
            writer.WriteValue(navaid.type);
            writer.WritePropertyName("freq");
            writer.WriteValue(navaid.freqString);
            writer.WritePropertyName("lat");
            writer.WriteValue(navaid.lat);
            writer.WritePropertyName("lon");
            writer.WriteValue(navaid.lon);
            writer.WritePropertyName("x");
            writer.WriteValue(box.maxLon > box.minLon ? (navaid.lon - box.minLon) / (box.maxLon - box.minLon) : 0.5);
            writer.WritePropertyName("y");
            writer.WriteValue(box.maxLat > box.minLat ? (navaid.lat - box.minLat) / (box.maxLat - box.minLat) : 0.5);
            writer.WriteEndObject();
        }
    }
}
