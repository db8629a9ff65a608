/*
 * Holds a camera point of view as three position values and three rotation angles. Each value sits
 * in a private field behind a property marked for data-contract serialization.
 */
namespace GalveVio
{
    /// <summary>
    /// DataContractSerializer skips constructors, so a deserialized instance gets its values only
    /// through the DataMember setters.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    class CameraPov
    {
        /// <summary>
        /// Every argument defaults to zero, so new CameraPov() gives all six values at zero. XX, YY
        /// and ZZ feed X, Y and Z, while the angle parameters share their property names and need
        /// this. to reach the property.
        /// </summary>
        public CameraPov(double XX = 0, double YY = 0, double ZZ = 0, double Pitch = 0, double Roll = 0, double Yaw = 0)
        {
            this.X = XX;
            this.Y = YY;
            this.Z = ZZ;
            this.Pitch = Pitch;
            this.Roll = Roll;
            this.Yaw = Yaw;
        }

        private double _x;
        [System.Runtime.Serialization.DataMember]
        public double X { get => _x; set => _x = value; }

        private double _y;
        [System.Runtime.Serialization.DataMember]
        public double Y { get => _y; set => _y = value; }

        private double _z;
        [System.Runtime.Serialization.DataMember]
        public double Z { get => _z; set => _z = value; }

        private double _pitch;
        [System.Runtime.Serialization.DataMember]
        public double Pitch { get => _pitch; set => _pitch = value; }

        private double _roll;
        [System.Runtime.Serialization.DataMember]
        public double Roll { get => _roll; set => _roll = value; }

        private double _yaw;
        [System.Runtime.Serialization.DataMember]
        public double Yaw { get => _yaw; set => _yaw = value; }


    }
}
