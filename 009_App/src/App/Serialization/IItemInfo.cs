/*
 * Read-only contract exposing an item's name, enabled flag and description.
 */
namespace App.Serialization
{
    interface IItemInfo
    {
        string Name{get;}
        bool IsEnabled{get;}
        string Description{get;}
    }
}
