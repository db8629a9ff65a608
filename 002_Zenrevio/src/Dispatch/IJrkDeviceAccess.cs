/*
 * Get/set contract for jrk parameters as unsigned 32-bit values.
 */
namespace Dispatch
{
    internal interface IJrkDeviceAccess
    {
        void SetParameter(Pololu.Jrk.jrkParameter parameter,
            uint value);

        uint GetParameter(Pololu.Jrk.jrkParameter parameter);
    }
}
