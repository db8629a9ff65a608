/*
 * Contract for types exposing a single read-only string Label.
 */
namespace App.Serialization
{
    interface ILabeled
    {
        string Label{get;}
    }
}
