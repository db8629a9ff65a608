/*
 * Keeps one static TCP link to X-Plane on port 24012, with a background thread that reconnects and
 * reads framed packets. Every frame, in both directions, is a command byte, then a 16-bit total
 * length that counts those three header bytes, then the payload. Registered XDataRef objects live
 * in dataRefList, and incoming packets find their channel by using the stream id as a list index.
 * setHost picks the host and starts the thread. Channels created before the link is up are
 * registered on the next connect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.IO;

namespace ObdeTro
{
    class XPlaneConnect
    {
        public enum DataTypeEnum : int
        {
            typeInt = 1,
            typeFloat = 2,
            typeDouble = 4,
            typeFloatArray = 8,
            typeIntArray = 16,
            typeData = 32,
        }

        /// <summary>
        /// handle accepts only SetValue and CreateChannelReply. The class sends SetValue,
        /// CreateChannel, Reposition, SendCommand and SendButton.
        /// </summary>
        public enum ProtocolCommands : int
        {
            SetValue = 1,
            CreateChannel = 2,
            CreateChannelReply = 3,
            Reposition = 4,
            SendCommand = 5,
            SendButton = 6
        }

        public delegate void onConnectionChangedDelegate();

        /// <summary>
        /// Raised from setHost on the caller's thread, and from connect and run on the reader
        /// thread, so handlers may run on either thread.
        /// </summary>
        public static event onConnectionChangedDelegate onConnectionChanged = null;

        public static bool connected
        {
            // Checks the live socket rather than a stored flag. write, sendCommand and sendButton
            // refuse to send while this is false.
            get { return client!= null && client.Connected; }
        }

        private static String host = null;

        private static bool _connected = false;

		private static Thread mainThread = null;

		private static TcpClient client;
        private static BinaryReader reader;
        private static BinaryWriter writer;

        internal static List<XDataRef> dataRefList = new List<XDataRef>();

        public static void setHost(String host)
        {
            // host starts null, so a first call with null returns here and no thread is started.
            if (XPlaneConnect.host == host)
                return;

            XPlaneConnect.host = host;

			// first close the connection
			if (client != null && client.Connected)
			{
				client.Close();
				if (XPlaneConnect.onConnectionChanged != null)
					XPlaneConnect.onConnectionChanged();
			}
			client = null;

			// The reader thread is created only once, and later host changes reach it through the
			// nulled client. As a background thread it does not keep the process alive.
			if (mainThread == null)
			{
				mainThread = new Thread(run);
				mainThread.Name = "X-Plane data";
				mainThread.IsBackground = true;
				mainThread.Start();
			}
		}

		private static double networkLoad = 0;

        private static readonly object writeLock = new object();

        /// <summary>
        /// Loops forever. With no live client it reconnects; otherwise it blocks for one frame,
        /// dispatches it and updates the load average.
        /// </summary>
        private static void run()
        {
            DateTime previous = DateTime.Now;
            
            while (true)
            {
                
                if (client == null || !client.Connected)
                {
                    Logger.log("X-Plane: attempting to reconnect to x-plane");
                    connect();
                }
                else if (client.Connected)
                {
                    // let's wait for next packet ##BLOCKING##
                    try
                    {
                        // something there, let's find out what command
                        byte command = reader.ReadByte();
                        // length covers the whole frame, so the payload is length minus the three
                        // header bytes already read. A 12-byte reply frame leaves 9 payload bytes.
                        UInt16 length = reader.ReadUInt16();

                        // and read the rest of the commands.
                        byte[] data = reader.ReadBytes(length - 3);
                        // Errors in handle are logged and the frame is skipped. The connection
                        // stays open because the whole frame was already consumed.
                        try
                        {
                            handle(command, length, data); // process received packet
                        }
                        catch (Exception e)
                        {
                            Logger.log("X-Plane: Invalid data packet: " + e.Message);
                        }

                        TimeSpan delta = System.DateTime.Now.Subtract(previous);
                        double seconds = delta.TotalSeconds;
                        if (seconds > 0)
                        {
                            // Exponential average that gives the new rate a weight of 0.05.
                            // Starting from 0, a 1000-byte frame after 0.1 s gives 10000 bytes per
                            // second and a load of 500. The interval includes the time spent
                            // waiting for the frame.
                            double bytesPerSecond = (double)length / seconds;
                            // average with last load in last seconds.
                            networkLoad = networkLoad * 0.95 + bytesPerSecond * 0.05;
                        }
                    }
                    catch (Exception e)
                    {
                        // close connection and retry
                        TcpClient current = client;
                        // client is copied once so the check and Close act on the same object even
                        // if setHost swaps the field. Other errors on a still-connected socket
                        // just lead to another read attempt.
                        if (current != null && (!current.Connected || (e is System.IO.EndOfStreamException)))
                        {
                            current.Close();
                            Logger.log("X-Plane: Connection closed \"" + e.Message + "\"");
                            if (XPlaneConnect.onConnectionChanged != null)
                                XPlaneConnect.onConnectionChanged();
                        }
                    }
                }
                else
                    Thread.Sleep(5000);

                previous = DateTime.Now;
            }
        }

        /// <summary>
        /// The frame is 7 bytes: the command, a length of 7, then the key as a 32-bit int. The lock
        /// keeps frames from concurrent senders from interleaving on the stream.
        /// </summary>
        public static bool sendCommand(XPlaneConstants.XPLMKey key)
        {
            if (!connected)
                return false;
            try
            {
                // construct message
                lock (writeLock)
                {
                    writer.Write((byte)ProtocolCommands.SendCommand);
                    writer.Write((UInt16)(1 + 2 + 4)); // command + length + int key
                    writer.Write((int)key);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.log("X-Plane: sendCommand exception thrown \"" + e.Message + "\"");

                return false;
            }
        }

        /// <summary>
        /// Same as sendCommand plus one byte for the button state, giving a total length of 8.
        /// </summary>
        public static bool sendButton(XPlaneConstants.XPLMButton button, XPlaneConstants.XPLMButtonState state)
        {
            if (!connected)
                return false;
            try
            {
                // construct message
                lock (writeLock)
                {
                    writer.Write((byte)ProtocolCommands.SendButton);
                    writer.Write((UInt16)(1 + 2 + 4 + 1)); // command + length + int button + byte state
                    writer.Write((int)button);
                    writer.Write((byte)state);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.log("X-Plane: sendbutton exception thrown \"" + e.Message + "\"");

                return false;
            }
        }

        /// <summary>
        /// Shared framer for variable payloads. It returns false without sending when disconnected;
        /// registerChannel and reposition discard that result.
        /// </summary>
        private static bool write(ProtocolCommands command, byte[] data)
        {
            if (!connected)
                return false;
            try
            {
                lock (writeLock)
                {
                    writer.Write((byte)command);
                    // The length adds the three header bytes, so a 25-byte reposition payload goes
                    // out as a 28-byte frame. The 16-bit cast limits payloads to 65532 bytes.
                    writer.Write((UInt16)(data.Length + 3));
                    writer.Write(data, 0, data.Length);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.log("X-Plane: write exception thrown \"" + e.Message + "\"");

                return false;
            }
        }

        /**
         * This is the most vital message from X-Plane. This updates data packages that have been registered.
         **/
        private static void handle(byte command, ushort length, byte[] data)
        {
            // Unknown commands, short frames and ids with no registered channel throw. run catches
            // and logs these for each frame.
            switch (command)
            {
                case (byte)ProtocolCommands.SetValue:
                    if (length < 8)
                        throw new Exception("Invalid packet Length: " + length);
                    // SetValue payload: bytes 0 to 3 hold the stream id, bytes 4 to 7 are read but
                    // not used, and the value starts at offset 8 for the XDataRef to decode.
                    UInt32 id = BitConverter.ToUInt32(data, 0);

                    // next are 4 bytes of unknown, probably padding...
                    int unknown0 = BitConverter.ToInt32(data, 4);

                    // next are the actual bytes of the data from x-plane
                    if ((dataRefList.Count <= id) || (dataRefList[(int)id] == null))
                        throw new Exception("Stream not defined: " + id);
                    dataRefList[(int)id].updateFromBytes(data, 8);
                    break;
                // The reply frame is fixed at 12 bytes: the header, a 4-byte stream id, a status
                // byte, then a 32-bit error code. The status and error code go to the channel's
                // setStatus.
                case (byte)ProtocolCommands.CreateChannelReply:
                    // length should be constant
                    if (length != 1 + 2 + 4 + 1 + 4)
                        throw new Exception("Invalid packet Length: " + length);
                    UInt32 replyId = BitConverter.ToUInt32(data, 0);
                    byte status = data[4];
                    int errorCode = BitConverter.ToInt32(data, 5);

                    // update status in the reply id
                    if ((dataRefList.Count <= replyId) || (dataRefList[(int)replyId] == null))
                        throw new Exception("Stream not defined: " + replyId);
                    dataRefList[(int)replyId].setStatus(status, errorCode);
                    break;
                default:
                    throw new Exception("Unknown X-Plane command: " + command);
            }
        }


        /**
         * Connect to client tcp server.
         */
        private static void connect()
        {
            // connects to x-plane. Uses port 24012/tcp.
            try
            {
                // Any previous client is closed before it is replaced. A failed connect is logged
                // and followed by a 1000 ms sleep, so retries run about once a second plus the
                // connect time.
                if (client != null)
                    client.Close();
                client = new TcpClient(host, 24012);

                reader = new BinaryReader(client.GetStream());
                writer = new BinaryWriter(client.GetStream());

                // inform about change.
                if (XPlaneConnect.onConnectionChanged != null)
                    XPlaneConnect.onConnectionChanged();

                // now arm all xdatarefs.
                lock (dataRefList)
                {
                    // Every channel is re-registered on each new connection, and pending dirty
                    // values are pushed. dirty is cleared only when the write succeeded, so a
                    // failed push stays pending.
                    foreach (XDataRef d in dataRefList)
                    {
                        registerChannel(d);
                        if (d.dirty && writeUpdate(d))
                            d.dirty = false;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.log("X-Plane: Failed to connect \"" + e.Message + "\"");
                Thread.Sleep(1000);
            }
        }


        /**
         * Adds a data channel and registers it with x-plane.
         */
        internal static void createChannel(XDataRef dataRef)
        {
            // The channel is added even while disconnected. Its registration write then returns
            // false, and connect repeats the registration later.
            lock (dataRefList)
            {
                dataRefList.Add(dataRef);
                registerChannel(dataRef);
            }  
        }

        /**
         * Generates an update packet for the specified datarefs
         */
        internal static bool writeUpdate(XDataRef dataref)
        {
            // create update package.
            byte[] bytes = dataref.buildUpdatePacket();
            return write(ProtocolCommands.SetValue, bytes);
        }

        /**
         * Register a data channel from the specified dataref.
         * 
         * @param dataRef
         */
        private static void registerChannel(XDataRef dataRef)
        {
            // create data to be registered
            byte[] packet = new byte[dataRef.name.Length + 2 + 4];
            // CreateChannel payload: a 4-byte stream id, a type byte, the ASCII name and a
            // terminating zero. A 10-character name gives 16 bytes and a 19-byte frame.
            Array.Copy(BitConverter.GetBytes(dataRef.stream), 0, packet, 0, 4);
            packet[4] = dataRef.type;
            Array.Copy(Encoding.ASCII.GetBytes(dataRef.name), 0, packet, 5, dataRef.name.Length);
            packet[packet.Length - 1] = 0;

            // Send data
            write(ProtocolCommands.CreateChannel, packet);
        }

        /**
         * Repositions the player within X-Plane.
         * 
         * @param lat is the latitude in decimal degrees
         * @param lon is the longitude in decimal degrees
         * @param alt is the altitude
         */
        public static void reposition(double lat, double lon, double alt, bool quick)
        {
            // create data to be repositioned
            byte[] packet = new byte[25];
			// Fixed 25-byte payload: lat, lon and alt as 8-byte doubles at offsets 0, 8 and 16,
			// and quick as one byte at offset 24.
			Array.Copy(BitConverter.GetBytes(lat), 0, packet, 0, 8);
			Array.Copy(BitConverter.GetBytes(lon), 0, packet, 8, 8);
			Array.Copy(BitConverter.GetBytes(alt), 0, packet, 16, 8);
			Array.Copy(BitConverter.GetBytes(quick), 0, packet, 24, 1);

            // Send data
            write(ProtocolCommands.Reposition, packet);
        }

    }
}
