/*
 * Contract to set a FlagKey to a bool and read one back.
 */
namespace Dispatch;

internal interface IFlagStore
{
    void SetFlag(FlagKey key, bool value);

    FlagKey GetFlag();
}
