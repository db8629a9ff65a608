/*
 * Read-only view of a named item with an enabled state and description text.
 */
namespace App.Sequences
{
    internal interface IDescriptor
    {
        string Name { get; }
        bool IsEnabled { get; }
        string Description { get; }
    }
}
