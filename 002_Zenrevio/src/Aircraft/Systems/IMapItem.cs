/*
 * Contract for map items giving latitude, longitude, item type and label.
 */
using Aircraft_Systems;

namespace Aircraft_Systems
{
    internal interface IMapItem
    {
        double Latitude();
        double Longitude();
        BeldaLor.MapItem.MapItemType GetItemType();
        string GetLabel();
    }
}
