namespace Zenrevio.Shared
{
    /// <summary>
    /// With a single member, S_OH_FMC is also the default value, zero.
    /// </summary>
    internal enum GlobalEntityEnum
    {
        S_OH_FMC
    }
}
