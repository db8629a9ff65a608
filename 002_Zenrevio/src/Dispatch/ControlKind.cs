/*
 * Kinds of control, with values implicitly numbered 0 (NONE) to 5.
 */
namespace Dispatch
{
    public enum ControlKind
    {
        NONE,
        TEXT,
        TEXTHEX,
        FSUIPCCOMPOUND,
        DROPDOWN,
        SIOCVAR
    }
}
