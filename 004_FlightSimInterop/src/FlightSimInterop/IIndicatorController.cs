/*
 * Reads and writes indicator values for each BeldaLor.GlobalEntityId, on top of IEntityProvider.
 */
namespace FlightSimInterop
{
    internal interface IIndicatorController : IEntityProvider
    {
        /// <summary>
        /// GetValue returns int?, so a caller must handle null as well as numbers.
        /// </summary>
        int? GetValue(BeldaLor.GlobalEntityId id);

        void SetValue(BeldaLor.GlobalEntityId id, CyvoTor.IndicatorState state);

        void SetFlag(BeldaLor.GlobalEntityId id, bool value);

        void SetNumber(BeldaLor.GlobalEntityId id, double value);

        void SetValue(BeldaLor.GlobalEntityId id, double value);

        void SetFlags(BeldaLor.GlobalEntityId id, bool first, bool second);
    }
}
