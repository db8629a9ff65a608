/*
 * Represents one named remote value mirrored over the connection run by XPlaneConnect. The
 * abstract base holds the stream number, the wire type byte, and the status and array size
 * reported back by the remote side. The generic subclass picks the wire type from T, encodes
 * writes into SetValue payloads and decodes received bytes back into T. Creating an instance takes
 * a stream number from the size of the shared registration list and asks the connection to
 * register it. Setting Value sends the value at once when connected and otherwise sets dirty.
 */
using System;
using System.Text;

namespace ObdeTro
{
    abstract class XDataRef
    {
        public enum DataRefStatusEnum
        {
            Initialising,
            Ready,
            Error,
            Incorrect_type
        };

        public DataRefStatusEnum status
        {
            get
            {
                return _status;
            }
        }

        /// <summary>
        /// Index into XPlaneConnect.dataRefList and the record index used in a channel reply.
        /// </summary>
        internal uint stream;
        internal string name;
        /// <summary>
        /// One of XPlaneConnect.DataTypeEnum stored as a byte, fixed by the subclass constructor
        /// from T.
        /// </summary>
        internal byte type;
        DataRefStatusEnum _status;
        /// <summary>
        /// Set by the Value setter when writeUpdate reports no connection; hasData becomes true
        /// after the first decode.
        /// </summary>
        internal bool dirty = false;
        internal bool hasData = false;

        /// <summary>
        /// Element count for arrays or byte count for strings, as reported by the remote side.
        /// buildUpdatePacket sizes its payload from it, so zero gives an empty payload.
        /// </summary>
        protected int arraySize = 0;

        internal XDataRef(string name, byte type)
        {
            this.name = name;
            this.type = type;
            this._status = DataRefStatusEnum.Initialising;

            // With two refs already in the list, this one gets stream 2.
            stream = (uint)XPlaneConnect.dataRefList.Count;

            // Sends the registration only while connected; nothing is sent otherwise.
            XPlaneConnect.createChannel(this);
        }

        internal void setStatus(byte status, int arraySize)
        {
            // The status byte is cast directly, so 0 to 3 map to the enum members in declaration
            // order.
            this._status = (DataRefStatusEnum)status;
            this.arraySize = arraySize;
        }

        internal abstract void updateFromBytes(byte[] data, int offset);
        internal abstract byte[] buildUpdatePacket();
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

                // On false, meaning not connected, the value is only held and dirty marks it as
                // unsent.
                if (!XPlaneConnect.writeUpdate(this))
                    dirty = true;
            }
        }

        internal override byte[] buildUpdatePacket()
        {
            // Payload size depends on the wire type. A float array with arraySize 3 takes 12
            // bytes, which with the 8-byte header makes a 20-byte packet.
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
                    length = arraySize * 4;
                    break;

                case XPlaneConnect.DataTypeEnum.typeFloatArray:
                    length = arraySize * 4;
                    break;

                case XPlaneConnect.DataTypeEnum.typeData:
                    length = arraySize;
                    break;
            }

            byte[] data = new byte[length + 8];
            // Header: the stream number in bytes 0-3 and a zero word in bytes 4-7, both in the
            // machine byte order that BitConverter uses.
            Array.Copy(BitConverter.GetBytes(stream), data, 4);
            Array.Copy(BitConverter.GetBytes((uint)0), 0, data, 4, 4);

            switch ((XPlaneConnect.DataTypeEnum)type)
            {
                case XPlaneConnect.DataTypeEnum.typeInt:
                    // A bool travels as the integer 1 or 0.
                    if (typeof(T) == typeof(bool))
                    {
                        Array.Copy(BitConverter.GetBytes((bool)(object)_value ? 1 : 0), 0, data, 8, 4);
                    }
                    else
                    {
                        Array.Copy(BitConverter.GetBytes((int)(object)_value), 0, data, 8, 4);
                    }
                    break;

                case XPlaneConnect.DataTypeEnum.typeFloat:
                    Array.Copy(BitConverter.GetBytes((float)(object)_value), 0, data, 8, 4);
                    break;

                case XPlaneConnect.DataTypeEnum.typeDouble:
                    Array.Copy(BitConverter.GetBytes((double)(object)_value), 0, data, 8, 8);
                    break;

                case XPlaneConnect.DataTypeEnum.typeIntArray:
                    int[] intArray = (int[])(object)_value;
                    // Reads exactly arraySize elements, so the held array must have at least that
                    // many.
                    for (int i = 0; i < arraySize; ++i)
                    {
                        Array.Copy(BitConverter.GetBytes(intArray[i]), 0, data, 8 + i * 4, 4);
                    }
                    break;

                case XPlaneConnect.DataTypeEnum.typeFloatArray:
                    float[] floatArray = (float[])(object)_value;
                    for (int i = 0; i < arraySize; ++i)
                    {
                        Array.Copy(BitConverter.GetBytes(floatArray[i]), 0, data, 8 + i * 4, 4);
                    }
                    break;

                case XPlaneConnect.DataTypeEnum.typeData:
                    // Copies at most arraySize ASCII bytes; a shorter string leaves the rest zero.
                    byte[] strBytes = Encoding.ASCII.GetBytes((string)(object)_value);
                    Array.Copy(strBytes, 0, data, 8, Math.Min(strBytes.Length, arraySize));
                    break;
            }

            return data;
        }

        private static XPlaneConnect.DataTypeEnum getType(Type t)
        {
            // bool shares the int wire type. Any other T throws, and because the constructor calls
            // this, an unsupported T fails at construction.
            if (t == typeof(int) ||
                t == typeof(bool))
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
            else if (t == typeof(string))
            {
                return XPlaneConnect.DataTypeEnum.typeData;
            }

            throw new Exception("Invalid type for dataref");
        }

        public XDataRef(string name) : base(name, (byte)getType(typeof(T)))
        {

        }

        internal override void updateFromBytes(byte[] data, int offset)
        {
            // For bool the following chain matches no branch, so only this assignment applies.
            if(typeof(T) == typeof(bool))
            {
                _value = (T)(object)(BitConverter.ToInt32(data, offset) != 0);
            }

            if (typeof(T) == typeof(int))
            {
                _value = (T)(object)(BitConverter.ToInt32(data, offset));
            }
            else if (typeof(T) == typeof(float))
            {
                _value = (T)(object)(BitConverter.ToSingle(data, offset));
            }
            else if (typeof(T) == typeof(double))
            {
                _value = (T)(object)(BitConverter.ToDouble(data, offset));
            }
            else if (typeof(T) == typeof(int[]))
            {
                // The element count comes from the bytes left after offset: with 10 bytes left it
                // decodes 2 ints and ignores the last 2 bytes.
                int length = (data.Length - offset) / 4;
                int[] intArray = new int[length];
                for (int i = 0; i < length; ++i)
                {
                    intArray[i] = BitConverter.ToInt32(data, offset + i * 4);
                }

                _value = (T)(object)intArray;
            }
            else if (typeof(T) == typeof(float[]))
            {
                int length = (data.Length - offset) / 4;
                float[] floatArray = new float[length];
                for (int i = 0; i < length; ++i)
                {
                    floatArray[i] = BitConverter.ToSingle(data, offset + i * 4);
                }

                _value = (T)(object)floatArray;
            }
            else if (typeof(T) == typeof(string))
            {
                // Stops at the first zero byte or at the array end, so the bytes 'A', 'B', 0
                // decode as "AB".
                int end = offset;
                while (end < data.Length && data[end] != 0)
                    ++end;
                end = ((end >= data.Length) ? data.Length : end) - offset;
                _value = (T)(object)Encoding.ASCII.GetString(data, offset, end);
            }

            hasData = true;
        }
    }
}
