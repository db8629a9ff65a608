/*
 * Reads and writes device parameters, keyed by jrkParameter, as unsigned 32-bit values.
 */
namespace AircraftSystems {
    internal interface IJrkParameterAccess {
        void SetParameter(Pololu.Jrk.jrkParameter parameter, uint value);
        uint GetParameter(Pololu.Jrk.jrkParameter parameter);
    }
}
