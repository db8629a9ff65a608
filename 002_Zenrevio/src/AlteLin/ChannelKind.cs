/*
 * Three channel kinds whose explicit values are zero, one and two.
 */
namespace AlteLin
{
    enum ChannelKind
    {
        First = 0,
        Second = 1,
        Third = 2
    }
}
