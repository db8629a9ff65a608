namespace AlteLin
{
    /// <summary>
    /// Serves a DataStream to DirectWrite as a font file stream.
    /// </summary>
    internal class FontFileStreamWrapper : SharpDX.CallbackBase, SharpDX.DirectWrite.FontFileStream
    {
        readonly SharpDX.DataStream _stream;

        public FontFileStreamWrapper(SharpDX.DataStream stream)
        {
            _stream = stream;
        }

        void SharpDX.DirectWrite.FontFileStream.ReadFileFragment(out System.IntPtr fragmentStart, long fileOffset, long fragmentSize, out System.IntPtr fragmentContext)
        {
            try { ((ReadFragmentHandler)Module1.Invoke.Invoke(15668))(this, out fragmentStart, fileOffset, fragmentSize, out fragmentContext); } catch { throw; }
        }
        delegate void ReadFragmentHandler(FontFileStreamWrapper wrapper, out System.IntPtr fragmentStart, long fileOffset, long fragmentSize, out System.IntPtr fragmentContext);

        /// <summary>
        /// Releases nothing, so every fragment handed out must stay valid as long as _stream lives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SharpDX.DirectWrite.FontFileStream.ReleaseFileFragment(System.IntPtr fragmentContext)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        long SharpDX.DirectWrite.FontFileStream.GetFileSize()
        {
            // The whole stream length is the file size, so DirectWrite may request any range
            // inside it.
            return _stream.Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        long SharpDX.DirectWrite.FontFileStream.GetLastWriteTime()
        {
            // Always 0, so every wrapped font reports the same write time.
            return 0;
        }
    }
}
