using System.IO;
using System.IO.Compression;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

internal class LicenseBuffer
{
    internal MemoryStream OutputStream;
    internal byte[] KeyBytes;
    internal byte[] ScratchBuffer = new byte[200];
    /// <summary>
    /// Both byte arrays are built once, when the type is first used, and shared by every instance.
    /// </summary>
    private static byte[] ReplacementBytes = Encoding.UTF8.GetBytes(InvokeGateway.ReplacementText);
    private static byte[] ResolvedBytes = Encoding.UTF8.GetBytes(TextLookup.ResolveString(3443));
    internal LicenseBuffer()
    {
        OutputStream = new MemoryStream();
    }

    internal void SetKeyBytes(byte[] c)
    {
        // Stores the caller's array without copying, so later changes by the caller show through
        // here.
        KeyBytes = c;
    }
}
