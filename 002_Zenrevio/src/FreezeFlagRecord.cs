/*
 * One-field packed record whose attribute names a Bool-unit freeze variable.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct FreezeFlagRecord
{
    [SimVarInfo("IS LATITUDE LONGITUDE FREEZE ON", "Bool")]
    public int FreezeFlag;
}
