#define PRINTERROR

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace ObdeTro
{
    class XPlaneConnect
    {
        public enum ProtocolCommands : int
        {
            SetValue = 0x01,
            CreateChannel = 0x02,
            CreateChannelReply = 0x03,
            Reposition = 0x04,
            SendCommand = 0x05,
            SendButton = 0x06,
        };

        public enum DataTypeEnum : int
        {
            typeInt = 0x01,
            typeFloat = 0x02,
            typeDouble = 0x04,
            typeFloatArray = 0x08,
            typeIntArray = 0x10,
            typeData = 0x20
        }
        
        public delegate void onConnectionChangedDelegate();
        private static onConnectionChangedDelegate brb = null;
        
        public static event onConnectionChangedDelegate onConnectionChanged
        {
            add
            {
                brb += value;
            }

            remove
            {
                brb -= value;
            }
        }

        static string host = null;
        static TcpClient client = null;

        static BinaryReader reader;
        static BinaryWriter writer;
        static bool _connected = false;
        static Thread mainThread = null;

        internal static List<XDataRef> dataRefList = new List<XDataRef>();

        public static bool connected => _connected;

        private static double networkLoad = 0;

        private static readonly object writeLock = new object();

        public static void setHost(string host)
        {
            XPlaneConnect.host = host;
        }

        private static void run()
        {
            while (true)
            {
                if (client == null || !connected)
                {
                    connect();
                    continue;
                }

                byte type = 0xFF;
                try
                {
                    type = reader.ReadByte();
                    networkLoad++;

                    if (type == 0xFF)
                        continue;

                    ushort dataLength = reader.ReadUInt16();
                    networkLoad += 2;

                    byte[] data = reader.ReadBytes(dataLength);
                    networkLoad += dataLength*1.34;

#if PRINTERROR
                    Debug.WriteLine( getCommandName(type));
#endif

                    handle(type, dataLength, data);
                }
                catch (IOException e)
                {
                    _connected = false;
                    Debug.WriteLine("Disconnected " + e.Message);
                }
            }
        }

        private static bool write(ProtocolCommands command, byte[] data)
        {
            if (!connected)
                return false;
            try
            {
                lock (writeLock)
                {
                    writer.Write((byte)command);
                    writer.Write((ushort) data.Length);
                    writer.Write(data);
                }
            }
            catch (IOException)
            {
                _connected = false;
                Debug.WriteLine("Disconnected");
                return false;
            }

            return true;
        }

        private static void handle(byte command, ushort length, byte[] data)
        {
            switch ((ProtocolCommands) command)
            {
                case ProtocolCommands.CreateChannelReply:
                    if (data.Length < 9)
                        break;
                    uint replyStream = BitConverter.ToUInt32(data, 0);
                    if (replyStream >= (uint)dataRefList.Count)
                        break;
                    XDataRef dataRef = dataRefList[(int)replyStream];
                    dataRef.setStatus(data[4], BitConverter.ToInt32(data, 5));
                    break;
                case ProtocolCommands.SetValue:
                    if (data.Length < 4)
                        break;
                    uint valueStream = BitConverter.ToUInt32(data, 0);
                    if (valueStream >= (uint)dataRefList.Count)
                        break;
                    XDataRef dataRef1 = dataRefList[(int)valueStream];
                    dataRef1.updateFromBytes(data, 4);
                    break;
            }
        }

        private static void connect()
        {
            lock (dataRefList)
            foreach (XDataRef dataRef in dataRefList)
            {
                dataRef.hasData = false;
            }
            while (true)
            {
                if(client != null)
                    client.Close();
                lock (dataRefList)
                foreach (XDataRef dataRef in dataRefList)
                {
                    dataRef.setStatus(0, 0);
                    dataRef.hasData = false;
                }

                try
                {
                    client = new TcpClient(AddressFamily.InterNetwork);
                    IAsyncResult asyncResult = client.BeginConnect(host, 32761, null, null);
                    asyncResult.AsyncWaitHandle.WaitOne(200);
                    client.EndConnect(asyncResult);
                    client.SendBufferSize = 256;

                    client.NoDelay = true;
                    reader = new BinaryReader(client.GetStream());
                    writer = new BinaryWriter(client.GetStream());
                    _connected = true;
                    lock (dataRefList)
                    foreach (XDataRef dataRef in dataRefList)
                    {
                        registerChannel(dataRef);
                    }
                    brb?.Invoke();

                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(500);
                }
                catch (Exception e)
                {
                    MessageBox.Show($"Failed to connect to the X-Plane plugin on {host}.\nZenrevio was unable to start without this connection, so will now shut down\nException: {e.Message}","GalbeRia CDU");
                    Environment.Exit(1);
                    return;
                }
            }
        }

        internal static void createChannel(XDataRef dataRef)
        {
            if (mainThread == null)
            {
                mainThread = new Thread(run);
                mainThread.Name = "XPlane_Channel";
                mainThread.IsBackground = true;
                mainThread.Start();
            }
            lock (dataRefList)
            {
                dataRef.stream = (uint)dataRefList.Count;
                dataRefList.Add(dataRef);
            }
        }

        internal static bool writeUpdate(XDataRef dataref)
        {
            return write(ProtocolCommands.SetValue, dataref.buildUpdatePacket());
        }

        private static void registerChannel(XDataRef dataRef)
        {
            byte[] stringBytes = Encoding.ASCII.GetBytes(dataRef.name);
            byte[] data = new byte[stringBytes.Length + 6];
            Array.Copy(BitConverter.GetBytes(dataRef.stream), data, 4);
            data[4] = dataRef.type;
            data[5] = (byte) stringBytes.Length;
            Array.Copy(stringBytes, 0, data, 6, stringBytes.Length);

            write(ProtocolCommands.CreateChannel, data);
        }

        /// <summary>
        /// The buttons and button states the server's X-Plane adapter sends for its lights, by
        /// index; the states stand at their own values (Press 1, Release 2). Which buttons are
        /// meant is in no file, so none is pressed (Nothing).
        /// </summary>
        public static readonly XPlaneConstants.XPLMButton[] beaconCommands = { XPlaneConstants.XPLMButton.Nothing, XPlaneConstants.XPLMButton.Nothing, XPlaneConstants.XPLMButton.Nothing, XPlaneConstants.XPLMButton.Nothing };
        public static readonly XPlaneConstants.XPLMButtonState[] beaconStateCommands = { XPlaneConstants.XPLMButtonState.Stroke, XPlaneConstants.XPLMButtonState.Press, XPlaneConstants.XPLMButtonState.Release };

        public static bool sendCommand(XPlaneConstants.XPLMKey key)
        {
            return write(ProtocolCommands.SendCommand, BitConverter.GetBytes((uint)key));
        }

        public static bool sendButton(XPlaneConstants.XPLMButton button, XPlaneConstants.XPLMButtonState state)
        {
            byte[] data = new byte[8];
            Array.Copy(BitConverter.GetBytes((uint)button), data, 4);
            data[6] = (byte) state;
            return write(ProtocolCommands.SendButton, data);
        }

        public static void reposition(double lat, double lon, double alt, bool quick)
        {
            byte[] data = new byte[24];
            Array.Copy(BitConverter.GetBytes(lat), 0, data, 0, 8);
            Array.Copy(BitConverter.GetBytes(lon), 0, data, 8, 8);
            Array.Copy(BitConverter.GetBytes(alt), 0, data, 16, 8);
            data[23] = (byte)(quick ? 1 : 0);
            write(ProtocolCommands.Reposition, data);
        }

        private static string getCommandName(byte commandByte)
        {
            switch ((ProtocolCommands)commandByte)
            {
                case ProtocolCommands.CreateChannel:
                    return "CreateChannel";
                case ProtocolCommands.CreateChannelReply:
                    return "CreateChannelReply";
                case ProtocolCommands.SendButton:
                    return "SendButton";
                case ProtocolCommands.SendCommand:
                    return "SendCommand";
                case ProtocolCommands.SetValue:
                    return "SetValue";
                case ProtocolCommands.Reposition:
                    return "Reposition";
                default:
                    return "Unsupported";
            }
        }
    }

    abstract class XDataRef
    {
        internal UInt32 stream;
        internal string name;
        internal byte type;

        public enum DataRefStatusEnum
        {
            Initialising,
            Ready,
            Error,
            Incorrect_type
        };

        DataRefStatusEnum _status;
        public DataRefStatusEnum status => _status;

        internal bool dirty;
        internal bool hasData;
        
        protected int arraySize;

        internal abstract void updateFromBytes(byte[] data, int offset);
        internal abstract byte[] buildUpdatePacket();

        internal XDataRef(string name, byte type)
        {
            this.name = name;
            this.type = type;
            _status = DataRefStatusEnum.Initialising;
            stream = (uint) XPlaneConnect.dataRefList.Count;
            XPlaneConnect.createChannel(this);
        }

        internal void setStatus(byte status, int arraySize)
        {
            _status = (DataRefStatusEnum)status;
            this.arraySize = arraySize;
        }
    }

    class XDataRef<T> : XDataRef
    {
        private T _value;

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (!XPlaneConnect.writeUpdate(this))
                {
                    dirty = true;
                }
            }
        }

        internal override byte[] buildUpdatePacket()
        {
            int length = 0;
            switch ((XPlaneConnect.DataTypeEnum)type)
            {
                case XPlaneConnect.DataTypeEnum.typeInt:
                    length = 4;
                    break;
                case XPlaneConnect.DataTypeEnum.typeFloat:
                    length = 4;
                    break;
                case XPlaneConnect.DataTypeEnum.typeDouble:
                    length = 8;
                    break;
                case XPlaneConnect.DataTypeEnum.typeIntArray:
                    length = arraySize*4;
                    break;
                case XPlaneConnect.DataTypeEnum.typeFloatArray:
                    length = arraySize*4;
                    break;
                case XPlaneConnect.DataTypeEnum.typeData:
                    length = arraySize;
                    break;
            }

            byte[] data = new byte[length + 8];

            //bytes 0-3 dataref id

            Array.Copy(BitConverter.GetBytes(stream), data, 4);

            Array.Copy(BitConverter.GetBytes((uint) 0), 0, data, 4, 4);

            switch ((XPlaneConnect.DataTypeEnum)type)
            {
                case XPlaneConnect.DataTypeEnum.typeInt:
                    if (typeof(T) == typeof(bool))
                    {
                        Array.Copy(BitConverter.GetBytes(((bool)(object)_value) ? 1 : 0), 0, data, 8, 4);
                    }
                    else
                    {
                        Array.Copy(BitConverter.GetBytes((int) (object)_value), 0, data, 8, 4);
                    }
                    break;
                case XPlaneConnect.DataTypeEnum.typeFloat:
                    Array.Copy(BitConverter.GetBytes((float) (object)_value), 0, data, 8, 4);
                    break;
                case XPlaneConnect.DataTypeEnum.typeDouble:
                    Array.Copy(BitConverter.GetBytes((double) (object)_value), 0, data, 8, 8);
                    break;
                case XPlaneConnect.DataTypeEnum.typeIntArray:
                    int[] intData = (int[]) (object) _value;
                    for (int i = 0; i < arraySize; i++)
                    {
                        Array.Copy(BitConverter.GetBytes(intData[i]), 0, data, 8 + i*4, 4);
                    }
                    break;
                case XPlaneConnect.DataTypeEnum.typeFloatArray:
                    float[] floatData = (float[]) (object) _value;
                    for (int i = 0; i < arraySize; i++)
                    {
                        Array.Copy(BitConverter.GetBytes(floatData[i]), 0, data, 8 + i * 4, 4);
                    }
                    break;
                case XPlaneConnect.DataTypeEnum.typeData:
                    byte[] stringData = Encoding.ASCII.GetBytes((string) (object) _value);
                    Array.Copy(stringData, 0, data, 8, Math.Min(arraySize, stringData.Length));
                    break;
            }
            
            return data;
        }

        static XPlaneConnect.DataTypeEnum getType(Type t)
        {
            if (t == typeof(Int32) || t == typeof(bool))
                return XPlaneConnect.DataTypeEnum.typeInt;
            if (t == typeof(float))
                return XPlaneConnect.DataTypeEnum.typeFloat;
            if (t == typeof(double))
                return XPlaneConnect.DataTypeEnum.typeDouble;
            if (t == typeof(Int32[]))
                return XPlaneConnect.DataTypeEnum.typeIntArray;
            if (t == typeof(float[]))
                return XPlaneConnect.DataTypeEnum.typeFloatArray;
            if (t == typeof(string))
                return XPlaneConnect.DataTypeEnum.typeData;
            
            throw new Exception("Invalid type for dataref");
        }

        public XDataRef(string name) : base(name, (byte)getType(typeof(T)))
        {

        }

        internal override void updateFromBytes(byte[] data, int offset)
        {
            int available = data.Length - offset;
            if (available < 0)
                return;
            if ((typeof(T) == typeof(bool) || typeof(T) == typeof(Int32) || typeof(T) == typeof(float)) && available < 4)
                return;
            if (typeof(T) == typeof(double) && available < 8)
                return;

            if (typeof(T) == typeof(bool))
            {
                _value = (T)(object)(BitConverter.ToInt32(data, offset) != 0);
            }
            if (typeof(T) == typeof(Int32))
            {
                _value = (T)(object) BitConverter.ToInt32(data, offset);
            }
            else if (typeof (T) == typeof(float))
            {
                _value = (T)(object) BitConverter.ToSingle(data, offset);
            }
            else if (typeof(T) == typeof(double))
            {
                _value = (T)(object) BitConverter.ToDouble(data, offset);
            }
            else if (typeof(T) == typeof(Int32[]))
            {
                int arrayElementCount = (data.Length - offset)/4;
                Int32[] value = new Int32[arrayElementCount];
                for (int i = 0; i < arrayElementCount; i++)
                {
                    value[i] = BitConverter.ToInt32(data, offset + i*4);
                }
                _value = (T)(object) value;
            }
            else if (typeof(T) == typeof(float[]))
            {
                int arrayElementCount = (data.Length - offset)/4;
                float[] value = new float[arrayElementCount];
                for (int i = 0; i < arrayElementCount; i++)
                {
                    value[i] = BitConverter.ToSingle(data, offset + i*4);
                }
                _value = (T)(object) value;
            }
            else if (typeof(T) == typeof(string))
            {
                int i = offset;
                while (i < data.Length && data[i] != 0)
                {
                    i++;
                }
                int stringLength = (i >= data.Length ? data.Length : i) - offset;
                _value = (T)(object) System.Text.Encoding.ASCII.GetString(data, offset, stringLength);
            }
            hasData = true;
        }
    }
}
