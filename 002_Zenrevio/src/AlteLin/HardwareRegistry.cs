using System.Collections.Generic;

namespace AlteLin
{
    public partial class HardwareRegistry
    {
        /// <summary>
        /// Every configurable element adds itself here on construction. Access is locked on the
        /// list.
        /// </summary>
        public static List<IXmlConfigurable> resources = new List<IXmlConfigurable>();
    }
}
