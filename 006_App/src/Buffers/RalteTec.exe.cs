/*
 * Two immutable layout records each hold an element size, a count and an alignment that are fixed
 * when constructed and only read back through getters. PointerLayout picks its element size from
 * the process bitness and also carries a base pointer; CompactLayout uses a constant element size.
 */
namespace Buffers {
    internal struct PointerLayout {
        readonly int elementSize;
        readonly int count;
        readonly int alignment;
        readonly nint basePointer;
        /// <summary>
        /// NoInlining makes every property read here a real method call rather than being folded
        /// into the caller.
        /// </summary>
        public int ElementSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => this.elementSize; }
        public int Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => this.count; }
        public int Alignment { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => this.alignment; }
        public nint BasePointer { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => this.basePointer; }
        public PointerLayout(int count, int alignment) {
            // In a 32-bit process IntPtr.Size is 4, giving 1; in a 64-bit process it is 8, giving
            // 4.
            this.elementSize = System.IntPtr.Size == 4 ? 1 : 4;
            // Count and alignment are stored as given, with no check, so zero or negative values
            // are accepted.
            this.count = count;
            this.alignment = alignment;
            // The base pointer is zero from this constructor, just as in default(PointerLayout).
            this.basePointer = System.IntPtr.Zero;
        }
    }
    internal struct CompactLayout {
        readonly int elementSize;
        readonly int count;
        readonly int alignment;
        public int ElementSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => this.elementSize; }
        public int Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => this.count; }
        public int Alignment { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => this.alignment; }
        public CompactLayout(int count, int alignment) {
            // Unlike PointerLayout, the element size stays 2 whatever the process bitness.
            this.elementSize = 2;
            this.count = count;
            this.alignment = alignment;
        }
    }
}
