/*
 * Supplies a text description for an item and inherits two further handler interfaces.
 */
namespace Dispatch
{
    internal interface IDescriptionProvider : _AJYdgNQZArQmdN0EdnexbWdffGsA, RequestHandler
    {
        string Describe(_RrGOb0ld3KVKAhtou7PAcnEmaCl item);
    }
}
