/*
 * Map entry exposing latitude, longitude, an item kind and an identifier.
 */
namespace FlightSimInterop
{
    internal interface IMapItem
    {
        double Latitude();
        double Longitude();
        BeldaLor.MapItem.MapItemType ItemType();
        string Identifier();
    }
}
