/*
 * Generic callback that takes two arguments of independent types and returns nothing.
 */
namespace App.Codec
{
    delegate void PairHandler<
        T1,
        T2
    >(
        T1 first,
        T2 second
    );
}
