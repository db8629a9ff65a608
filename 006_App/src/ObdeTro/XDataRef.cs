/*
 * Holds one named simulator value that is exchanged with XPlaneConnect as raw bytes. The base
 * class keeps the channel number, the wire type code, the array size and the sync state, while the
 * generic subclass converts between T and bytes in both directions. Construction takes a channel
 * number from the count of XPlaneConnect.dataRefList and then calls createChannel. Assigning Value
 * pushes an update packet through writeUpdate, and incoming data arrives through updateFromBytes,
 * which also marks the value as received so that status can report it as Ready.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using ObdeTro;
 
namespace ObdeTro
{
    abstract class XDataRef
    {
        public enum DataRefStatusEnum
        {
            Initialising, Ready, Error, Incorrect_type
        };

        /// <summary>
        /// Channel number fixed at construction. It is written as the first four bytes of every
        /// update packet.
        /// </summary>
        internal uint stream;
        internal string name;
        internal byte type;
        DataRefStatusEnum _status;
        internal bool dirty;
        /// <summary>
        /// Set only by updateFromBytes. The status getter uses it to hide a Ready status until a
        /// value has actually arrived.
        /// </summary>
        internal bool hasData;
        protected int arraySize;

        internal abstract void updateFromBytes(byte[] data, int offset);
        internal abstract byte[] buildUpdatePacket();

        public DataRefStatusEnum status
        {
            get
            {
                // Ready is reported as Initialising until the first data is received. For example,
                // _status Ready with hasData false gives Initialising. Error and Incorrect_type
                // pass through unchanged.
                if (_status != DataRefStatusEnum.Ready || hasData)
                {
                    return _status;
                }
                else
                {
                    return DataRefStatusEnum.Initialising;
                }
            }
        }

        internal XDataRef(string name, byte type)
        {
            this.name = name;
            this.type = type;
            this._status = DataRefStatusEnum.Initialising;
            // The number is read from the list count before createChannel is called.
            this.stream = (uint)XPlaneConnect.dataRefList.Count;

            XPlaneConnect.createChannel(this);
        }

        internal void setStatus(byte status, int arraySize)
        {
            // The raw byte is cast straight to the enum: 0 Initialising, 1 Ready, 2 Error, 3
            // Incorrect_type. Any other byte gives an unnamed enum value.
            this._status = (DataRefStatusEnum)status;
            this.arraySize = arraySize;
        }
    }

    class XDataRef<T> : XDataRef
    {
        T _value;

        public T Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // The new value is always stored locally. When writeUpdate returns false, the
                // pending change is recorded only by setting dirty.
                if (!XPlaneConnect.writeUpdate(this))
                {
                    this.dirty = true;
                }
            }
        }


		internal override byte[] buildUpdatePacket()
        {
            // Payload size depends on the wire type. A float array with arraySize 3 needs 12
            // bytes, giving a 20-byte packet. An unmatched type leaves size at 0, so the packet is
            // the 8-byte header alone.
            int size = 0;
            switch ((XPlaneConnect.DataTypeEnum)this.type)
            {
                case XPlaneConnect.DataTypeEnum.typeInt:
                    size = 4; break;
                case XPlaneConnect.DataTypeEnum.typeFloat:
                    size = 4; break;
                case XPlaneConnect.DataTypeEnum.typeDouble:
                    size = 8; break;
                case XPlaneConnect.DataTypeEnum.typeIntArray:
                    size = this.arraySize * 4; break;
                case XPlaneConnect.DataTypeEnum.typeFloatArray:
                    size = this.arraySize * 4; break;
                case XPlaneConnect.DataTypeEnum.typeData:
                    size = this.arraySize; break;
            }

            byte[] bytes = new byte[size + 8];
            // The header is bytes 0 to 3 holding the channel number, followed by four zero bytes.
            System.Array.Copy(BitConverter.GetBytes(this.stream), bytes, 4);
            System.Array.Copy(BitConverter.GetBytes(0x00000000), 0, bytes, 4, 4);
            switch ((XPlaneConnect.DataTypeEnum)this.type)
            {
                case XPlaneConnect.DataTypeEnum.typeInt:
                    // bool shares the int wire type, so it is sent as 1 or 0.
                    if (typeof(T) == typeof(bool))
                    {
                        System.Array.Copy(BitConverter.GetBytes((((bool)(object)_value)) ? 1 : 0), 0, bytes, 8, 4);
                    }
                    else
                    {
                        System.Array.Copy(BitConverter.GetBytes((int)(object)_value), 0, bytes, 8, 4);
                    }
                    break;
                case XPlaneConnect.DataTypeEnum.typeFloat:
                    System.Array.Copy(BitConverter.GetBytes((float)(object)_value), 0, bytes, 8, 4);
                    break;
                case XPlaneConnect.DataTypeEnum.typeDouble:
                    System.Array.Copy(BitConverter.GetBytes((double)(object)_value), 0, bytes, 8, 8);
                    break;
                case XPlaneConnect.DataTypeEnum.typeIntArray:
                    int[] intArray = (int[])(object)_value;
                    for (int i = 0; i < this.arraySize; i++)
                    {
                        System.Array.Copy(BitConverter.GetBytes(intArray[i]), 0, bytes, 8 + i * 4, 4);
                    }
                    break;
                case XPlaneConnect.DataTypeEnum.typeFloatArray:
                    float[] floatArray = (float[])(object)_value;
                    for (int i = 0; i < arraySize; i++)
                    {
                        System.Array.Copy(BitConverter.GetBytes(floatArray[i]), 0, bytes, 8 + i * 4, 4);
                    }
                    break;
                case XPlaneConnect.DataTypeEnum.typeData:
                    // The string is ASCII-encoded and cut to arraySize bytes. A shorter string
                    // leaves zero bytes after it, because the array starts zeroed. For example,
                    // "ABC" with arraySize 8 gives 3 text bytes followed by 5 zeros.
                    byte[] text = Encoding.ASCII.GetBytes((String)(object)_value);
                    System.Array.Copy(text, 0, bytes, 8, Math.Min(text.Length, this.arraySize));
                    break;
            }
            return bytes;
        }

        /// <summary>
        /// Maps T to its wire type code. Any type outside the six listed throws, so constructing,
        /// for example, an XDataRef&lt;long&gt; fails before the base constructor runs.
        /// </summary>
        static XPlaneConnect.DataTypeEnum getType(Type t)
        {
            if (t == typeof(int) || t == typeof(bool))
            {
                return XPlaneConnect.DataTypeEnum.typeInt;
            }
            else if (t == typeof(float))
            {
                return XPlaneConnect.DataTypeEnum.typeFloat;
            }
            else if (t == typeof(double))
            {
                return XPlaneConnect.DataTypeEnum.typeDouble;
            }
            else if (t == typeof(int[]))
            {
                return XPlaneConnect.DataTypeEnum.typeIntArray;
            }
            else if (t == typeof(float[]))
            {
                return XPlaneConnect.DataTypeEnum.typeFloatArray;
            }
            else if (t == typeof(String))
            {
                return XPlaneConnect.DataTypeEnum.typeData;
            }
            else
            {
                throw new Exception("Invalid type for dataref");
            }
        }

        public XDataRef(string name) : base(name, (byte)getType(typeof(T))) { }


        internal override void updateFromBytes(byte[] data, int offset)
        {
            if (typeof(T) == typeof(bool))
            {
                _value = (T)(object)(BitConverter.ToInt32(data, offset) != 0);
            }
            else if (typeof(T) == typeof(int))
            {
                _value = (T)(object)BitConverter.ToInt32(data, offset);
            }
            else if (typeof(T) == typeof(float))
            {
                _value = (T)(object)BitConverter.ToSingle(data, offset);
            }
            else if (typeof(T) == typeof(double))
            {
                _value = (T)(object)BitConverter.ToDouble(data, offset);
            }
            else if (typeof(T) == typeof(int[]))
            {
                // The element count comes from the bytes remaining after offset, not from
                // arraySize. For example, a 20-byte buffer at offset 8 gives 3 elements. Leftover
                // bytes that do not fill a whole element are ignored.
                int n = (data.Length - offset) / 4;
                int[] arr = new int[n];
                for (int i = 0; i < n; i++)
                {
                    arr[i] = BitConverter.ToInt32(data, offset + i * 4);
                }
                _value = (T)(object)arr;
            }
            else if (typeof(T) == typeof(float[]))
            {
                int n = (data.Length - offset) / 4;
                float[] arr = new float[n];
                for (int i = 0; i < n; i++)
                {
                    arr[i] = BitConverter.ToSingle(data, offset + i * 4);
                }
                _value = (T)(object)arr;
            }
            else if (typeof(T) == typeof(String))
            {
                int end;
                // The scan stops at the first zero byte or at the end of the buffer. For example,
                // bytes "AB",0,"C" at offset 0 give end 2, so the string is "AB".
                for (end = offset; end < data.Length; end++)
                {
                    if (data[end] == 0)
                    {
                        break;
                    }
                }
                int length = (end >= data.Length ? data.Length : end) - offset;
                _value = (T)(object)Encoding.ASCII.GetString(data, offset, length);
            }
            // Set for every type, so the status getter stops masking Ready after the first update.
            this.hasData = true;
        }
    }
}
