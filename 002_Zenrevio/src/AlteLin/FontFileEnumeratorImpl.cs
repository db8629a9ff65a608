namespace AlteLin
{
    /// <summary>
    /// Steps through the font files behind a collection key and hands each to DirectWrite through
    /// CurrentFontFile.
    /// </summary>
    internal class FontFileEnumeratorImpl : SharpDX.CallbackBase, SharpDX.DirectWrite.FontFileEnumerator
    {
        SharpDX.DirectWrite.Factory _factory;
        SharpDX.DirectWrite.FontFileLoader _loader;
        SharpDX.DataStream _stream;
        SharpDX.DirectWrite.FontFile _currentFontFile;

        public FontFileEnumeratorImpl(SharpDX.DirectWrite.Factory factory, SharpDX.DirectWrite.FontFileLoader loader, SharpDX.DataPointer keyPointer)
        {
            _factory = factory;
            _loader = loader;
            // Reads the key bytes at the pointer and size DirectWrite passed in; readable, not
            // writable.
            _stream = new SharpDX.DataStream(keyPointer.Pointer, keyPointer.Size, true, false);
        }

        bool SharpDX.DirectWrite.FontFileEnumerator.MoveNext()
        {
            try { return ((MoveNextHandler)Module1.Invoke.Invoke(15666))(this); } catch { throw; }
        }
        delegate bool MoveNextHandler(FontFileEnumeratorImpl enumerator);

        SharpDX.DirectWrite.FontFile SharpDX.DirectWrite.FontFileEnumerator.CurrentFontFile
        {
            get
            {
                try { return ((CurrentFontFileHandler)Module1.Invoke.Invoke(15667))(this); } catch { throw; }
            }
        }
        delegate SharpDX.DirectWrite.FontFile CurrentFontFileHandler(FontFileEnumeratorImpl enumerator);
    }
}
