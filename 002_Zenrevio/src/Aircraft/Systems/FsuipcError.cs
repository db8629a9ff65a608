using System.Linq;

namespace Aircraft_Systems
{
    /// <summary>
    /// Codes 0 to 15 follow declaration order, so reordering or inserting members renumbers them.
    /// </summary>
    internal enum FsuipcError
    {
        FSUIPC_ERR_OK,//FSUIPC is happy
        FSUIPC_ERR_OPEN,//Fail to open the link with flight sim
        FSUIPC_ERR_NOFS,
        FSUIPC_ERR_REGMSG,
        FSUIPC_ERR_ATOM,
        FSUIPC_ERR_MAP,
        FSUIPC_ERR_VIEW,
        FSUIPC_ERR_VERSION,
        FSUIPC_ERR_WRONGFS,//Flight sim is not FSX or P3D...
        FSUIPC_ERR_NOTOPEN,//FSUIPC is not running / the connection is not open
        FSUIPC_ERR_NODATA,
        FSUIPC_ERR_TIMEOUT,
        FSUIPC_ERR_SENDMSG,
        FSUIPC_ERR_DATA,
        FSUIPC_ERR_RUNNING,
        FSUIPC_ERR_SIZE,
        /// <summary>
        /// Explicit values break the sequence; the codes from 0x10000 up sit clear of the low
        /// range.
        /// </summary>
        FSUIPC_ERR_WRITE_OVERFLOW = 0x3E7,
        FSUIPC_KEY_SLOTS_FULL = 0x10000, // Exceeded maximum number of user key definitions [User_Keys.Init]
        FSUIPC_BUTTON_SLOTS_FULL = 0x10001, // Exceeded maximum number of user button definitions [User_Keys.Init]
        FSUIPC_PARENT_MENU_NOT_FOUND = 0x10002, // Specified parent menu could not be found [User_Menu]
        FSUIPC_TYPE_NOT_SUPPORTED = 0x10003, // Attempting to load a complete .SDF file [Settings.LoadSDF]
        FSUIPC_WRITE_OFFSET_NEVER_READ = 0x10004, // Attempting to write to an offset that has never been read from [CanWrite]
    }
}
