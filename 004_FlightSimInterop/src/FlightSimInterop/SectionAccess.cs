using System;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169

    /// <summary>
    /// Options when opening a file mapping object. 
    /// </summary>
    [Flags]
    internal enum SectionAccess : uint
    {
        /// <summary>
        /// All rights
        /// </summary>
        StandardRights = 0x000f0000,
        /// <summary>
        /// Query access
        /// </summary>
        Query = 0x00000001,
        /// <summary>
        /// Write access
        /// </summary>
        MapWrite = 0x00000002,
        /// <summary>
        /// Read access
        /// </summary>
        MapRead = 0x00000004,
        /// <summary>
        /// Execute access
        /// </summary>
        MapExecute = 0x00000008,
        /// <summary>
        /// Section extend privilege
        /// </summary>
        SectionExtendSize = 0x00000010,
    }

#pragma warning restore 169

#pragma warning restore 649

}
