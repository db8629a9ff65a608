/*
 * Sets indicator outputs for global entity ids in several forms, such as a state, on/off, a level,
 * a number or two flags, and looks up an entity's indicator id.
 */
namespace AircraftSystems
{
    using CyvoTor;
    using BeldaLor;

    public interface IIndicatorController : _q1iYgu9Rht2lkibrX3IQq62g94E
    {
        /// <summary>
        /// Returns a nullable id, so callers must handle null.
        /// </summary>
        int? FindIndicatorId(GlobalEntityId entity);

        void SetIndicator(GlobalEntityId entity, IndicatorState state);

        void SetIndicatorOn(GlobalEntityId entity, bool on);

        void SetIndicatorLevel(GlobalEntityId entity, double level);

        /// <summary>
        /// Overloads SetIndicator with a double value in place of an IndicatorState.
        /// </summary>
        void SetIndicator(GlobalEntityId entity, double value);

        void SetIndicatorPair(GlobalEntityId entity, bool first, bool second);
    }
}
