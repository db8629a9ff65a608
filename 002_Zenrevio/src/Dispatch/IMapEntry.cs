/*
 * Map entry exposing coordinates, item type and label as methods rather than properties.
 */
using System;
using BeldaLor;

namespace Dispatch
{
    public interface IMapEntry
    {
        Double Latitude();
        Double Longitude();

        MapItem.MapItemType ItemType();
        String Label();
    }
}
