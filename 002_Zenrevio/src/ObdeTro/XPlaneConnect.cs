/*
 * Keeps one process-wide TCP link to port 8082 on a configurable host and frames all traffic in
 * both directions. Each frame is a target byte, a command byte, a 16-bit length, the payload, and
 * a checksum byte equal to the low 8 bits of the sum of all preceding bytes. A background thread
 * loops in run, calling connect while the link is down and reading frames otherwise. connect
 * retries until the socket opens, creates the reader and writer, raises onConnectionChanged and
 * re-sends CreateChannel for every ref in dataRefList. All senders share one BinaryWriter under a
 * lock, and a failed read or write closes the client and clears connected so that the loop
 * reconnects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ObdeTro
{
    class XPlaneConnect
    {
        /// <summary>
        /// Each value is a distinct bit, and the type byte sent in CreateChannel is one of them.
        /// </summary>
        public enum DataTypeEnum
        {
            typeInt = 1,
            typeFloat = 2,
            typeDouble = 4,
            typeFloatArray = 8,
            typeIntArray = 16,
            typeData = 32
        };

        public enum ProtocolCommands
        {
            SetValue = 1,
            CreateChannel = 2,
            CreateChannelReply = 3,
            Reposition = 4,
            SendCommand = 5,
            SendButton = 6
        };

        public delegate void onConnectionChangedDelegate();

        public static event onConnectionChangedDelegate onConnectionChanged;

        public static bool connected
        {
            get
            {
                return _connected;
            }
        }
        /// <summary>
        /// Replaced on each successful connect; write returns false while writer is still null.
        /// </summary>
        static TcpClient client;
        static BinaryReader reader;
        static BinaryWriter writer;

        public static void setHost(string host)
        {
            // Read by connect on its next attempt; null means 127.0.0.1.
            XPlaneConnect.host = host;
        }

        static string host = null;

        static void run()
        {
            while (true)
            {
                if (!XPlaneConnect.connected)
                {
                    XPlaneConnect.connect();
                }
                // Polls every 100 ms while the socket reports no connection.
                if (!client.Connected)
                {
                    Thread.Sleep(100);
                    continue;
                }
                try
                {
                    // Frames whose first byte is not 3 are skipped one byte at a time until a 3
                    // appears.
                    byte destID = reader.ReadByte();
                    if (destID != 3)
                    {
                        continue;
                    }

                    byte cmd = reader.ReadByte();
                    ushort length = reader.ReadUInt16();
                    byte[] data = null;
                    if (length > 0)
                    {
                        data = reader.ReadBytes(length);
                        // The payload is acted on before its checksum byte is read, so a mismatch
                        // below is only reported to debug output.
                        handle(cmd, length, data);
                    }
                    else
                    {
                        handle(cmd, length, null);
                    }

                    byte csm = reader.ReadByte();

                    // Adding the whole length and its high byte and then truncating equals adding
                    // its low and high bytes: length 300 contributes 44 + 1.
                    byte checkSum = (byte)(destID + cmd + length + (length >> 8));

                    if (length > 0)
                    {
                        foreach (byte b in data)
                        {
                            checkSum += b;
                        }
                    }
                    checkSum = (byte)(checkSum & 0xFF);

                    if (csm != checkSum)
                    {
                        System.Diagnostics.Debug.WriteLine("Checksum error");
                    }
                }
                catch (IOException ex)
                {
                    // A closed or broken stream drops the link so the loop reconnects.
                    System.Diagnostics.Debug.WriteLine(ex.ToString());
                    client.Close();
                    _connected = false;
                }
                catch (Exception ex)
                {
                    // Other exceptions, such as a reply too short for a stream's record, are
                    // logged and the link is kept.
                    System.Diagnostics.Debug.WriteLine(ex.ToString());
                }
            }
        }

        public static bool sendCommand(XPlaneConstants.XPLMKey key)
        {
            byte[] data = new byte[5];
            // Payload: the 4-byte command code, then 1 when keyPress is set and 0 otherwise.
            Array.Copy(BitConverter.GetBytes(key.command), 0, data, 0, 4);
            data[4] = key.keyPress ? (byte)1 : (byte)0;

            return write(ProtocolCommands.SendCommand, data);
        }

        public static bool sendButton(XPlaneConstants.XPLMButton button, XPlaneConstants.XPLMButtonState state)
        {
            byte[] data = new byte[5];
            Array.Copy(BitConverter.GetBytes(button.baseCommand), 0, data, 0, 4);
            // The state's numeric value is truncated to a single byte.
            data[4] = (byte)state;
            return write(ProtocolCommands.SendButton, data);
        }

        static bool write(ProtocolCommands command, byte[] data)
        {
            if (XPlaneConnect.writer == null)
                return false;

            // The lock keeps a whole frame from interleaving with one sent from another thread.
            lock (XPlaneConnect.writer)
            {
                try
                {
                    writer.Write((byte)1);
                    writer.Write((byte)command);
                    // Checksum example: SendButton with a 5-byte payload sums 1 + 6 + 5 + 0 plus
                    // the payload bytes, modulo 256.
                    byte cs = (byte)1;
                    cs += (byte)command;
                    ushort length = (data == null) ? (ushort)0 : (ushort)data.Length;
                    writer.Write(length);
                    cs += (byte)(length);
                    cs += (byte)(length >> 8);
                    if (length > 0)
                    {
                        writer.Write(data);
                        foreach (byte b in data)
                        {
                            cs += b;
                        }
                    }
                    writer.Write(cs);
                    return true;
                }
                catch (Exception ex)
                {
                    // Any write failure drops the link, and run reconnects on its next pass.
                    client.Close();
                    _connected = false;
                    return false;
                }
            }
        }

        private static bool _connected = false;
        private static Thread mainThread = null;

        static void handle(byte command, ushort length, byte[] data)
        {
            switch (command)
            {
                // The reply payload is a table of 16-byte records indexed by stream, with the
                // stream number at 0, the type at 5, the array size at 8 and the status at 12.
                // Stream 2 is read at byte 32, its size at 40 and its status at 44; a record whose
                // stream field differs is only logged.
                case (byte)(ProtocolCommands.CreateChannelReply):
                    {
                        XDataRef[] refs;
                        lock (dataRefList)
                        {
                            // The snapshot is taken under the lock, so refs are updated without
                            // holding it.
                            refs = dataRefList.ToArray();
                        }
                        foreach (XDataRef dr in refs)
                        {
                            uint stream = BitConverter.ToUInt32(data, (int)dr.stream * 16);
                            if (stream == dr.stream)
                            {
                                byte type = data[dr.stream * 16 + 5];
                                byte status = data[dr.stream * 16 + 12];
                                int arraySize = BitConverter.ToInt32(data, (int)dr.stream * 16 + 8);
                                dr.setStatus(status, arraySize);
                            }
                            else
                            {
                                System.Diagnostics.Debug.WriteLine("Invalid stream");
                            }
                        }

                        break;
                    }
            }
        }

        static void connect()
        {
            // The reader thread is created only on the first call; IsBackground lets the process
            // exit while it runs.
            if (mainThread == null)
            {
                mainThread = new Thread(run);
                mainThread.IsBackground = true;
                mainThread.Start();
            }

            while (true)
            {
                try
                {
                    // The TcpClient constructor connects synchronously. Each failure waits one
                    // second and tries again, with no limit.
                    if (host == null)
                        client = new TcpClient("127.0.0.1", 8082);
                    else
                        client = new TcpClient(host, 8082);
                    break;
                }
                catch (Exception ex)
                {
                    Thread.Sleep(1000);
                }
            }

            NetworkStream stream = client.GetStream();
            // Disables Nagle batching so that small frames go out without delay.
            client.NoDelay = true;

            writer = new BinaryWriter(stream, Encoding.UTF8);
            reader = new BinaryReader(stream, Encoding.UTF8);

            _connected = true;
            // Handlers run on this thread, before the existing refs are re-registered.
            onConnectionChanged?.Invoke();

            XDataRef[] known;
            lock (dataRefList)
            {
                known = dataRefList.ToArray();
            }
            foreach (XDataRef dr in known)
            {
                // Each known ref is reset to Initialising with array size 1 until the next
                // CreateChannelReply reports its real status and size.
                dr.setStatus((byte)XDataRef.DataRefStatusEnum.Initialising, 1);
                XPlaneConnect.createChannel(dr);
            }
        }

        internal static void createChannel(XDataRef dataRef)
        {
            if (XPlaneConnect.connected)
            {
                // registerChannel both records the ref in dataRefList and sends its CreateChannel
                // frame.
                XPlaneConnect.registerChannel(dataRef);
            }
        }

        internal static bool writeUpdate(XDataRef dataref)
        {
            if (XPlaneConnect.connected)
            {
                byte[] data = dataref.buildUpdatePacket();

                // Returns true whenever connected, whatever write reports; the Value setter sets
                // dirty only on false.
                XPlaneConnect.write(XPlaneConnect.ProtocolCommands.SetValue, data);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each ref's position equals its stream number; access is guarded by locking the list
        /// itself.
        /// </summary>
        internal static List<XDataRef> dataRefList = new List<XDataRef>();

        static void registerChannel(XDataRef dataRef)
        {
            lock (dataRefList)
            {
                // Appends when the stream is past the end, and otherwise puts the ref at its
                // stream index.
                if (dataRef.stream >= dataRefList.Count)
                {
                    dataRefList.Add(dataRef);
                }
                else
                {
                    if (dataRefList[(int)dataRef.stream] != dataRef)
                    {
                        dataRefList[(int)dataRef.stream] = dataRef;
                    }
                }
            }

            // A 16-byte header, the ASCII name and one zero terminator, so a 10-character name
            // gives 27 bytes. The header holds the stream at 0, zero at 4, the type at 8 and
            // 0xFFFF at bytes 10-11.
            byte[] data = new byte[16 + dataRef.name.Length + 1];
            Array.Copy(BitConverter.GetBytes(dataRef.stream), data, 4);
            Array.Copy(BitConverter.GetBytes(0), 0, data, 4, 4);

            data[8] = dataRef.type;
            Array.Copy(BitConverter.GetBytes(ushort.MaxValue), 0, data, 10, 2);
            Array.Copy(Encoding.ASCII.GetBytes(dataRef.name), 0, data, 16, dataRef.name.Length);

            write(ProtocolCommands.CreateChannel, data);
        }

        public static void reposition(double lat, double lon, double alt, bool quick)
        {
            // Four doubles in machine byte order: latitude, longitude, altitude, and a velocity
            // fixed at 0.
            byte[] data = new byte[32];
            Array.Copy(BitConverter.GetBytes(lat), 0, data, 0, 8);
            Array.Copy(BitConverter.GetBytes(lon), 0, data, 8, 8);
            Array.Copy(BitConverter.GetBytes(alt), 0, data, 16, 8);
            double velocity = 0;
            Array.Copy(BitConverter.GetBytes(velocity), 0, data, 24, 8);

            write(ProtocolCommands.Reposition, data);
        }

        private static double networkLoad = 0;

    }
}
