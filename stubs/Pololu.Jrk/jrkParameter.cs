// Stands in for Pololu's Jrk library (Pololu.Jrk.dll), a device library that no registry serves.
// The code names only the parameter type, in the signatures of its Jrk parameter interfaces, and no
// member of it, so it has none here.
namespace Pololu.Jrk
{
    public enum jrkParameter
    {
    }
}
