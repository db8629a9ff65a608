using System;

namespace ValvaFen
{
    public partial class FDS
    {
        /// <summary>The constructor half of the electrical panel board (types 3306 and 3324).</summary>
        internal partial class ElecDevice
        {
            internal ElecDevice(BoardCaps caps, String serial, int session)
                : base(caps, serial, session)
            {
            }
        }
    }
}
