/// <summary>
/// Map item exposing coordinates, its item type and a text label.
/// </summary>
public interface IMapItemInfo
{
    double GetLatitude();
    double GetLongitude();
    BeldaLor.MapItem.MapItemType GetItemType();
    string GetLabel();
}
