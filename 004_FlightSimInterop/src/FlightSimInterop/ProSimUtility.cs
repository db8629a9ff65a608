/*
 * Declares a contract that maps assembly and type names to a Type and back, and a map-item
 * contract that exposes position, kind and label.
 */
using System;

using System.Web.Script.Serialization;

namespace FlightSimInterop {
    public interface ITypeResolver {
        Type ResolveType(string assemblyName, string typeName);

        void GetTypeName(Type serializedType, out string assemblyName, out string typeName);
    }

    internal interface IMapItem {
        double Latitude();
        double Longitude();
        BeldaLor.MapItem.MapItemType ItemType();
        string Label();
    }
}
