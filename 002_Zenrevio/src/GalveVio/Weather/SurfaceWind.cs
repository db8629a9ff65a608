using System.Runtime.Serialization;

namespace GalveVio.Weather
{
    using System.Runtime.CompilerServices;

    [DataContract]
    public class SurfaceWind : Wind
    {
        #region Constants

        /// <summary>
        /// Code letter that marks the depth part of a surface wind report.
        /// </summary>
        public const string DepthCode = "D";

        #endregion Constants

        #region Properties

        /// <summary>
        /// The surface wind depth.
        /// </summary>
        [DataMember]
        public int Depth { [MethodImpl(MethodImplOptions.NoInlining)] get => Extension; [MethodImpl(MethodImplOptions.NoInlining)] set => Extension = value; }

        #endregion Properties

        #region Object override

        /// <summary>
        /// Initializes a new instance of the SurfaceWind class.
        /// </summary>
        public SurfaceWind()
        {
            // Depth shares storage with Wind.Extension, so this default of 305 is also the initial
            // Depth.
            this.Extension = 305;
        }

        #endregion Object override
    }
}
