/*
 * Map entry that gives its latitude, longitude, item type and identifier string.
 */
using BeldaLor.MapItem;
namespace App.Codec
{
    interface IMapItem
    {
        double
        GetLatitude();
        double
        GetLongitude();
        MapItemType
        GetItemType();
        string
        GetIdentifier();
    }
}
