/*
 * Single-method contract: Refresh takes no arguments and returns nothing.
 */
namespace Aircraft_Systems
{
    internal interface IRefreshable
    {
        void Refresh();
    }
}
