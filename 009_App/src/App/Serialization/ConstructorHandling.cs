/*
 * Two constructor modes: Default is 0, AllowNonPublicDefaultConstructor is 1.
 */
namespace App.Serialization
{
    using System.Numerics;

    enum ConstructorHandling
    {
        Default = 0x00000000,
        AllowNonPublicDefaultConstructor = 0x00000001,
    }
}
