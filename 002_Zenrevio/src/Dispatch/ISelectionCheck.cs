/*
 * Tests whether an integer value is accepted as a selection.
 */
namespace Dispatch
{
    internal interface ISelectionCheck
    {
        bool Accepts(int value);
    }
}
