/*
 * Two-way choice in which Include is zero and thus the default value.
 */
namespace Aircraft_Systems
{
    public enum MemberInclusion
    {
        Include = 0,

        Ignore = 1
    }
}
