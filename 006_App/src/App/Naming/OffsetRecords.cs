/*
 * Defines small read-only value types. Two offset records each pair an offset and a size with a
 * kind code. A version value is unpacked from one packed 32-bit integer into a major number, a
 * minor number and an optional letter.
 */
using System;

using SharpDX.Multimedia;
using SharpDX.IO;

using static App.Naming.MemberNameExtensions;

namespace App.Naming
{
    struct OffsetRecord
    {
        readonly int _kind, _offset, _size;
        readonly IntPtr _pointer;

        public int Kind => _kind;
        public int Offset => _offset;
        public int Size => _size;
        public IntPtr Pointer => _pointer;

        public OffsetRecord(int offset, int size)
        {
            // Kind follows the process pointer width: 1 in a 32-bit process, 4 in a 64-bit one.
            // Pointer always starts as zero.
            _kind = (IntPtr.Size == 4) ? 1 : 4;
            _offset = offset;
            _size = size;
            _pointer = IntPtr.Zero;
        }
    }

    struct BoolOffsetRecord
    {
        readonly int _kind, _offset, _size;

        public int Kind => _kind;
        public int Offset => _offset;
        public int Size => _size;

        public BoolOffsetRecord(int offset, int size)
        {
            // Unlike OffsetRecord, the kind here is fixed at 2 whatever the process width.
            _kind = 2;
            _offset = offset;
            _size = size;
        }
    }

    struct FsuipcVersion
    {
        readonly uint _major;
        readonly uint _minor;
        readonly char _letter;

        public readonly uint Major => _major;
        public readonly uint Minor => _minor;
        public readonly char Letter => _letter;

        internal FsuipcVersion(
            uint value)
        {
            // The low byte picks the letter: 0 means none, 1 gives 'a' and 2 gives 'b'.
            var letterIndex = value & 255u;
            _letter = letterIndex == 0
                ? (char)0
                : (char)('a' + (letterIndex - 1u));
            // The top nibble is major, and the next three nibbles are read as decimal digits. So
            // 0x45010000 gives major 4, minor 5*100+0*10+1 = 501 and no letter, printing 4.501.
            _major = value >> 28;
            _minor = ((value >> 24) & 15u) * 100 +
                                     ((value >> 20) & 15u) * 10 +
                                     ((value >> 16) & 15u);
        }

        public override string ToString()
        {
            // A zero letter is left out so the text gets no trailing NUL character.
            if (Letter == 0)
                return $"{Major}.{Minor}";

            return $"{Major}.{Minor}{Letter}";
        }
    }
}
