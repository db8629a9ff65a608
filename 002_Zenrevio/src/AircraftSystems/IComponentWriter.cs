/*
 * Chainable link that sets its successor and translates a text string.
 */
namespace AircraftSystems {
    internal interface IComponentWriter : IChainable {
        void SetNext(IChainable next);
        string Translate(string text);
    }
}
