/*
 * Two immutable value types each hold a version number with a width and height, set once by their
 * constructors and read through getters. PlatformHeader takes its version from the process pointer
 * size and holds a pointer that stays zero. FixedHeader always reports version 2. Every getter is
 * marked NoInlining, so each read remains a separate method call.
 */
using System;
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
    internal struct PlatformHeader
    {
        private readonly Int32 _version;

        private readonly Int32 _width;

        private readonly Int32 _height;

        private readonly IntPtr _basePointer;

        public Int32 Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _version;
            }
        }
        public Int32 Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _width;
            }
        }
        public Int32 Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _height;
            }
        }
        public IntPtr BasePointer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _basePointer;
            }
        }
        public PlatformHeader(Int32 width, Int32 height)
        {
            // IntPtr.Size is 4 in a 32-bit process, giving version 1, and 8 in a 64-bit process,
            // giving version 4.
            _version = IntPtr.Size == 4 ? 1 : 4;
            // Width and height are stored as given with no range check, so zero or negative values
            // pass through unchanged.
            _width = width;
            _height = height;
            // No constructor argument sets this, so it stays IntPtr.Zero for every header built
            // here.
            _basePointer = IntPtr.Zero;
        }
    }

    internal struct FixedHeader
    {
        private readonly Int32 _version;

        private readonly Int32 _width;

        private readonly Int32 _height;
        public Int32 Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _version;
            }
        }
        public Int32 Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _width;
            }
        }
        public Int32 Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _height;
            }
        }
        public FixedHeader(Int32 width, Int32 height)
        {
            _version = 2;
            _width = width;
            _height = height;
        }
    }
}
