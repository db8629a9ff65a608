using System.Text;
using System.Net.Http;
using System.Security.Cryptography;

using System.Numerics;
using System.Windows.Forms;

/// <summary>
/// Each member fetches its body from Module1.Invoke under a fixed key and casts it to the matching
/// private delegate. A signature change on either side makes the cast throw InvalidCastException.
/// </summary>
internal static class Base64Codec
{
    public static string TransformText(string text)
    {
        try
        {
            return ((TransformTextDelegate)Module1.Invoke(18220))(text);
        }
        catch
        {
            throw;
        }
    }

    public static string ReverseTransformText(string text)
    {
        try
        {
            return ((ReverseTextDelegate)Module1.Invoke(18221))(text);
        }
        catch
        {
            throw;
        }
    }

    private static byte[] TransformBytes(byte[] data, int offset, int length, bool flag)
    {
        try
        {
            return ((TransformBytesDelegate)Module1.Invoke(18222))(data, offset, length, flag);
        }
        catch
        {
            throw;
        }
    }

    private static byte[] TransformSegment(byte[] data, int offset, int length)
    {
        try
        {
            return ((TransformSegmentDelegate)Module1.Invoke(18223))(data, offset, length);
        }
        catch
        {
            throw;
        }
    }

    private static string TransformWithEncoding(string text, Encoding encoding)
    {
        try
        {
            return ((TransformWithEncodingDelegate)Module1.Invoke(18224))(text, encoding);
        }
        catch
        {
            throw;
        }
    }

    private static int CharToValue(char character)
    {
        try
        {
            return ((CharToValueDelegate)Module1.Invoke(18225))(character);
        }
        catch
        {
            throw;
        }
    }

    private static char ValueToChar(int value)
    {
        try
        {
            return ((ValueToCharDelegate)Module1.Invoke(18226))(value);
        }
        catch
        {
            throw;
        }
    }

    private static bool IsAlphabetChar(char character)
    {
        try
        {
            return ((IsAlphabetCharDelegate)Module1.Invoke(18227))(character);
        }
        catch
        {
            throw;
        }
    }

    private static bool IsValidSegment(byte[] data, int offset, int length)
    {
        try
        {
            return ((IsValidSegmentDelegate)Module1.Invoke(18228))(data, offset, length);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// ProcessPending is private, so only the writer's own members can trigger it.
    /// </summary>
    private class ByteCharWriter
    {
        private int _capacity;

        private int _charCount;

        private char[] _chars;

        private int _byteCount;

        private byte[] _bytes;

        private Encoding _encoding;

        private void ProcessPending()
        {
            try
            {
                ((ProcessPendingDelegate)Module1.Invoke(18229))(this);
            }
            catch
            {
                throw;
            }
        }

        internal ByteCharWriter(int capacity, Encoding encoding)
        {
            _capacity = capacity;
            _encoding = encoding;
            // Only the char buffer is allocated here, at the full capacity. _bytes stays null
            // until other code assigns it, and a negative capacity throws OverflowException.
            _chars = new char[capacity];
        }

        internal void AppendChar(char character)
        {
            try
            {
                ((AppendCharDelegate)Module1.Invoke(18230))(this, character);
            }
            catch
            {
                throw;
            }
        }

        internal void AppendByte(byte value)
        {
            try
            {
                ((AppendByteDelegate)Module1.Invoke(18231))(this, value);
            }
            catch
            {
                throw;
            }
        }

        internal string BuildString()
        {
            try
            {
                return ((BuildStringDelegate)Module1.Invoke(18232))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each delegate takes the writer as its first argument, so the fetched body works on this
        /// instance.
        /// </summary>
        private delegate void ProcessPendingDelegate(ByteCharWriter p0);

        private delegate void AppendCharDelegate(ByteCharWriter p0, char p1);

        private delegate void AppendByteDelegate(ByteCharWriter p0, byte p1);

        private delegate string BuildStringDelegate(ByteCharWriter p0);
    }

    /// <summary>
    /// These delegates must keep the exact parameter order and types of the methods that invoke
    /// them, because the casts at the call sites depend on it.
    /// </summary>
    private delegate string TransformTextDelegate(string p0);

    private delegate string ReverseTextDelegate(string p0);

    private delegate byte[] TransformBytesDelegate(byte[] p0, int p1, int p2, bool p3);

    private delegate byte[] TransformSegmentDelegate(byte[] p0, int p1, int p2);

    private delegate string TransformWithEncodingDelegate(string p0, Encoding p1);

    private delegate int CharToValueDelegate(char p0);

    private delegate char ValueToCharDelegate(int p0);

    private delegate bool IsAlphabetCharDelegate(char p0);

    private delegate bool IsValidSegmentDelegate(byte[] p0, int p1, int p2);
}
