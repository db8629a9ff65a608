/*
 * Visitor hook whose Accept method takes an ElementVisitor.
 */
namespace AircraftSystems
{
    internal interface IVisitable
    {
        void Accept(ElementVisitor p0);
    }
}
