using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace ZenreVio
{
    /// <summary>
    /// Unpacks an embedded payload. It reads a flag byte, skips two bytes, then optionally
    /// DES-decrypts and optionally inflates. The shared buffers below make every use go through
    /// syncRoot.
    /// </summary>
    internal sealed class BookmarkHelper
    {
        private static readonly object syncRoot;

        private static readonly int decryptCapacity;

        private static readonly int inflateCapacity;

        private static readonly MemoryStream decryptedStream;

        private static readonly MemoryStream inflatedStream;

        private static readonly byte reserved;

        /// <summary>
        /// Both buffers start at capacity zero and grow on write. Because they are non-null, the
        /// capacity branches in CheckActivator never run.
        /// </summary>
        static BookmarkHelper()
        {
            decryptedStream = FormTable.parentVersion;
            inflatedStream = FormTable.parentVersion;
            decryptCapacity = 787152;
            inflateCapacity = 1916416;
            decryptedStream = new MemoryStream(0);
            inflatedStream = new MemoryStream(0);
            syncRoot = new object();
        }
        
        public BookmarkHelper()
        {
        }

        /// <summary>
        /// Takes the text before the first comma of FullName, or all of it when there is no comma.
        /// </summary>
        private static string GetSimpleName(Assembly assembly)
        {
            string name = assembly.FullName;
            int comma = name.IndexOf(',');
            if (comma >= 0)
            {
                name = name.Substring(0, comma);
            }
            return name;
        }

        /// <summary>
        /// Reads the 16 hex digits after "PublicKeyToken=" and reverses them into big-endian byte
        /// order. A token that starts with 'n' or 'N' short-circuits. Any parse failure yields
        /// null.
        /// </summary>
        private static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                string name = assembly.FullName;
                int index = name.IndexOf("PublicKeyToken=");
                if (index < 0)
                {
                    index = name.IndexOf("publickeytoken=");
                }
                if (index < 0)
                {
                    return ActivatorDesigner.parentVersion;
                }
                // 15 is the length of "PublicKeyToken=", so index now points at the first hex
                // digit.
                index += 15;

                if (name[index] == 'n' || name[index] == 'N')
                {
                    return ActivatorDesigner.parentVersion;
                }
                string text = name.Substring(index, 16);
                long number = long.Parse(text, NumberStyles.HexNumber);
                byte[] token = BitConverter.GetBytes(number);
                Array.Reverse(token);
                return token;
            } 
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Serialises access to the static decrypt and inflate buffers. Two threads sharing one
        /// buffer would interleave their output.
        /// </summary>
        internal static byte[] SearchConnection(Stream input)
        {
            byte[] result;
            lock (syncRoot)
            {
                result = CheckActivator(97L, input);
            }
            return result;
        }

        /// <summary>
        /// Falls back to an unlocked call when taking the lock is refused by host protection. The
        /// tag argument is ignored.
        /// </summary>
        internal static byte[] LoadMethod(long tag, Stream input)
        {
            try
            {
                return SearchConnection(input);
            }
            catch (HostProtectionException)
            {
                return CheckActivator(97L, input);
            }
        }

        internal static byte[] CheckActivator(long tag, Stream input)
        {
            // The first byte is stored inverted. Bit 1 means encrypted and bit 3 means deflated. A
            // stream that is already at its end reads -1, which gives flags 0.
            ushort flags = (ushort)input.ReadByte();
            flags = (ushort)~flags;
            for (int i = 1; i < 3; i++)
            {
                input.ReadByte();
            }
            Stream source = input;
            MemoryStream result = FormTable.parentVersion;
            
            if ((flags & 2) != 0)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] iv = PluginOptions.DisableDisk(8);
                input.Read(iv, 0, 8);
                des.IV = iv;
                byte[] key = PluginOptions.DisableDisk(8);
                input.Read(key, 0, 8);
                // An all-zero stored key means the assembly's public key token is used as the DES
                // key in its place.
                bool allZero = true;
                byte[] keyBytes = key;
                
                for (int j = 0; j < (int)ActivitySerializer.DisableDisk(keyBytes); j++)
                {
                    byte b = keyBytes[j];
                    if (b != 0)
                    {
                        allZero = false;
                        break;
                    }
                }
                if (allZero)
                {
                    key = GetPublicKeyToken(Assembly.GetExecutingAssembly());
                }
                des.Key = key;
                
                if (decryptedStream == null)
                {
                    if (decryptCapacity == int.MaxValue)
                    {
                        decryptedStream.Capacity = (int)input.Length;
                    }
                    else
                    {
                        decryptedStream.Capacity = decryptCapacity;
                    }
                }
                
                // The buffer is reused across calls and only rewound, never truncated. ToArray can
                // therefore return stale tail bytes from a longer earlier payload.
                decryptedStream.Position = 0L;
                ICryptoTransform decryptor = des.CreateDecryptor();
                int blockSize = decryptor.InputBlockSize;
                byte[] outputBlock = PluginOptions.DisableDisk(decryptor.OutputBlockSize);
                byte[] inputBlock = PluginOptions.DisableDisk(decryptor.InputBlockSize);
                int position = (int)input.Position;
                
                // All full blocks except the last go through TransformBlock. The remainder goes to
                // TransformFinalBlock, which strips the padding.
                while (position + blockSize < input.Length)
                {
                    input.Read(inputBlock, 0, blockSize);
                    int written = decryptor.TransformBlock(inputBlock, 0, blockSize, outputBlock, 0);
                    decryptedStream.Write(outputBlock, 0, written);
                    position += blockSize;
                }
                
                input.Read(inputBlock, 0, (int)(input.Length - position));
                byte[] finalBlock = decryptor.TransformFinalBlock(inputBlock, 0, (int)(input.Length - position));
                decryptedStream.Write(finalBlock, 0, (int)ActivitySerializer.DisableDisk(finalBlock));
                source = decryptedStream;
                source.Position = 0L;
                result = decryptedStream;
            }
            // Inflation reads from the decrypted buffer when bit 1 was set, and from the raw input
            // otherwise.
            if ((flags & 8) != 0)
            {
                try
                {
                    if (inflatedStream == null)
                    {
                        if (inflateCapacity == int.MinValue)
                        {
                            inflatedStream.Capacity = (int)source.Length * 2;
                        }
                        else
                        {
                            inflatedStream.Capacity = inflateCapacity;
                        }
                    }
                    inflatedStream.Position = 0L;
                    DeflateStream deflateStream = new DeflateStream(source, CompressionMode.Decompress);
                    int bufferSize = 1000;
                    byte[] buffer = PluginOptions.DisableDisk(bufferSize);
                    
                    int read;
                    do
                    {
                        read = deflateStream.Read(buffer, 0, bufferSize);
                        if (read > 0)
                        {
                            inflatedStream.Write(buffer, 0, read);
                        }
                    } while (read >= bufferSize);
                    
                    result = inflatedStream;
                }
                catch (Exception)
                {
                }
            }
            if (result != null)
            {
                return result.ToArray();
            }
            // When neither transform ran, the rest of the input is returned as is, read from the
            // current position.
            byte[] remaining = PluginOptions.DisableDisk((int)(input.Length - input.Position));
            input.Read(remaining, 0, (int)ActivitySerializer.DisableDisk(remaining));
            return remaining;
        }
    }
}
