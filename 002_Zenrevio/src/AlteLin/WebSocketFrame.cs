using System;
using System.IO;
using System.Net;
using System.Text;

namespace AlteLin
{
    //API Documentation: https://tools.ietf.org/html/rfc6455#section-5.2  
    public struct WebSocketFrame
    {
        /// <summary>  
        /// Gets or sets a value indicating whether the <see cref="WebSocketFrame"/> is fin.  
        /// </summary>  
        /// <value><c>true</c> if fin; otherwise, <c>false</c>.</value>  
        public bool isFinal;
        /// <summary>  
        /// Gets or sets a value indicating whether this <see cref="WebSocketFrame"/> is mask.  
        /// </summary>  
        /// <value><c>true</c> if mask; otherwise, <c>false</c>.</value>  
        public bool isMasked;
        /// <summary>  
        /// Gets or sets the length.  
        /// </summary>  
        /// <value>The length.</value>  
        public ulong payloadLength;
        /// <summary>  
        /// Gets or sets the mask.  
        /// </summary>  
        /// <value>The mask is set if the <see cref="isMasked"/> is true.</value>  
        public byte[] maskingKey;
        /// <summary>  
        /// Gets or sets the type which identifies how to treat the data.  
        /// </summary>  
        public byte opcode;
        /// <summary>  
        /// Gets a value indicating whether this <see cref="WebSocketFrame"/> is close.  
        /// </summary>  
        /// <value><c>true</c> if close; otherwise, <c>false</c>.</value>  
        public bool IsClose
        {
            get { return opcode == 8; }
        }

        /// <summary>  
        /// Gets a value indicating whether this <see cref="WebSocketFrame"/> is ping.  
        /// </summary>  
        /// <value><c>true</c> if ping; otherwise, <c>false</c>.</value>  
        public bool IsPing
        {
            get { return opcode == 9; }
        }

        /// <summary>  
        /// Gets a value indicating whether this instance is text.  
        /// </summary>  
        /// <value><c>true</c> if this instance is text; otherwise, <c>false</c>.</value>  
        public bool IsText
        {
            get { return opcode == 1; }
        }

        /// <summary>  
        /// Gets a value indicating whether this instance is binary.  
        /// </summary>  
        /// <value><c>true</c> if this instance is binary; otherwise, <c>false</c>.</value>  
        public bool IsBinary
        {
            get { return opcode == 2; }
        }

        /// <summary>  
        /// Gets or sets the data.  
        /// </summary>  
        public byte[] payload;

        public static WebSocketFrame CreateEmpty()
        {
            return new WebSocketFrame() { opcode = 8, isFinal = true };
        }

        /// <summary>  
        /// Returns a pong <see cref="WebSocketFrame"/> in response to a ping frame.  
        /// </summary>  
        /// <returns>A <see cref="WebSocketFrame"/> which represents a pong.</returns>  
        public WebSocketFrame CreatePong()
        {
            return new WebSocketFrame() { opcode = 10, isFinal = true };
        }

        public static WebSocketFrame CreateDefault()
        {
            return new WebSocketFrame() { opcode = 9, isFinal = true };
        }

        public WebSocketFrame(byte[] data, byte type) : this(data, (ulong) data.Length, type)
        {
        }

        public WebSocketFrame(byte[] data, ulong length, byte type)
        {
            isFinal = true;
            isMasked = false;
            payload = data;
            payloadLength = length;
            opcode = type;
            maskingKey = null;
        }      

        public WebSocketFrame(string text) : this(Encoding.UTF8.GetBytes(text), 0x1)
        {
        }

        public byte[] GetPayload()
        {
            return payload;
        }

        public string GetPayloadText()
        {
            return Encoding.UTF8.GetString(payload);   
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)((byte)(isFinal ? 0x80 : 0x0) + (byte)opcode));
            if (payloadLength < 126)
            {
                writer.Write((byte)((byte)(isMasked ? 0x80 : 0x0) + (byte)payloadLength));
            }
            else if (payloadLength <= ushort.MaxValue)
            {
                writer.Write((byte)((byte)(isMasked ? 0x80 : 0x0) + 0x7E));
                writer.Write(IPAddress.HostToNetworkOrder((short)(ushort)payloadLength));
            }
            else
            {
                writer.Write((byte)((byte)(isMasked ? 0x80 : 0x0) + 0x7F));
                writer.Write(IPAddress.HostToNetworkOrder((long)payloadLength));
            }

            if (isMasked)
            {
                writer.Write(maskingKey);
                for (long i = 0; i < payload.Length; i++)
                {
                    payload[i] = (byte)(payload[i] ^ maskingKey[i % 4]);
                }
            }

            if (payload != null)
            {
                writer.Write(payload);
            }
        }

        public WebSocketFrame(BinaryReader reader)
        {
            //Read first two bytes  
            byte firstByte = reader.ReadByte();
            //First byte is consisted of FIN bit and 4 bit Opcode  
            isFinal = firstByte >> 7 == 0x1;
            opcode = (byte)(firstByte & 0xF);//Gets last four bits 00001111 0x0F  
            byte secondByte = reader.ReadByte();
            //Second byte is consisted of MASK bit and 7bit PayLoad length  
            isMasked = secondByte >> 7 == 0x1;
            secondByte &= 0x7F;//Removes MASK Bit 01111111 0x7F  
            if (secondByte < 126)
            {
                payloadLength = secondByte;
            }
            else if (secondByte == 126)//if the following two bytes keep the length  
            {
                payloadLength = (ushort)IPAddress.NetworkToHostOrder((short)reader.ReadUInt16());
            }
            else//if the following eight bytes keep the length => second byte==127  
            {
                payloadLength = (ulong)IPAddress.NetworkToHostOrder((long)reader.ReadUInt64());
            }
            //A frame of more than 1 MB is refused before any of it is buffered (RFC 6455 section 10.4)
            const ulong maxPayloadLength = 1 << 20;
            if (payloadLength > maxPayloadLength)
            {
                throw new InvalidDataException("WebSocket frame of " + payloadLength + " bytes, more than " + maxPayloadLength);
            }
            maskingKey = isMasked ? reader.ReadBytes(4) : null;
            const int readChunkSize = 81920;
            using (MemoryStream received = new MemoryStream())
            {
                ulong lengthRemaining = payloadLength;
                while (lengthRemaining > 0)
                {
                    int chunkLength = lengthRemaining > readChunkSize ? readChunkSize : (int)lengthRemaining;
                    byte[] tmp = reader.ReadBytes(chunkLength);
                    if (tmp.Length == 0)
                    {
                        throw new EndOfStreamException();
                    }
                    lengthRemaining -= (ulong)tmp.Length; //Removes read data length. Important for larger length <==> connection.Avaliable!=WsLength  
                                                 //Adds tmp to payload  
                    received.Write(tmp, 0, tmp.Length);
                }
                payload = received.ToArray();
            }
            if (isMasked)
            {
                for (long j = 0; j < payload.Length; j++)
                {
                    payload[j] = (byte)(payload[j] ^ maskingKey[j % 4]);
                }
            }
        }
    }
}
