/*
 * Overlays every field at offset zero, so writing one and reading another reinterprets the same
 * bytes; AsInt and AsSignedInt are identical views, and AsDouble spans eight bytes while the
 * integer and float views read only the first four.
 */
using System.Runtime.InteropServices;

namespace App.Views
{
    [StructLayout(LayoutKind.Explicit, Pack = 8)]
    internal struct ValueUnion
    {
        [FieldOffset(0)] public uint AsUInt;
        [FieldOffset(0)] public int AsInt;
        [FieldOffset(0)] public int AsSignedInt;
        [FieldOffset(0)] public float AsFloat;
        [FieldOffset(0)] public double AsDouble;
        [FieldOffset(0)] public _R7gnUectkEzDah5kr1IZLYrF7jh AsNested1;
        [FieldOffset(0)] public _JWxqhegKLbG3quewoDjmndcGaRk AsNested2;
        [FieldOffset(0)] public _oOADm5jCYTwQBSK9pAaWXWBP81L AsNested3;
        [FieldOffset(0)] public _mQJA2xNNn1nuouEsQgnlu08vijb AsNested4;
        [FieldOffset(0)] public _1kMTuiNBiFQj0HxnyplMUAnGh1P AsNested5;
    }
}
