/*
 * Error codes where 0 means success and the first block counts up implicitly.
 */
namespace FlightSimInterop
{
    internal enum FsuipcError
    {
        /// <summary>
        /// Implicit numbering gives FSUIPC_ERR_OPEN the value 1 and so on up to FSUIPC_ERR_SIZE at
        /// 15.
        /// </summary>
        FSUIPC_ERR_OK = 0,
        FSUIPC_ERR_OPEN,
        FSUIPC_ERR_NOFS,
        FSUIPC_ERR_REGMSG,
        FSUIPC_ERR_ATOM,
        FSUIPC_ERR_MAP,
        FSUIPC_ERR_VIEW,
        FSUIPC_ERR_VERSION,
        FSUIPC_ERR_WRONGFS,
        FSUIPC_ERR_NOTOPEN,
        FSUIPC_ERR_NODATA,
        FSUIPC_ERR_TIMEOUT,
        FSUIPC_ERR_SENDMSG,
        FSUIPC_ERR_DATA,
        FSUIPC_ERR_RUNNING,
        FSUIPC_ERR_SIZE,

        /// <summary>
        /// This explicit value breaks the running sequence.
        /// </summary>
        FSUIPC_ERR_WRITE_OVERFLOW = 999,
        /// <summary>
        /// From 65536 each later code adds one, so FSUIPC_WRITE_OFFSET_NEVER_READ is 65540.
        /// </summary>
        FSUIPC_KEY_SLOTS_FULL = 65536,
        FSUIPC_BUTTON_SLOTS_FULL = FSUIPC_KEY_SLOTS_FULL + 1,
        FSUIPC_PARENT_MENU_NOT_FOUND = FSUIPC_BUTTON_SLOTS_FULL + 1,
        FSUIPC_TYPE_NOT_SUPPORTED = FSUIPC_PARENT_MENU_NOT_FOUND + 1,
        FSUIPC_WRITE_OFFSET_NEVER_READ = FSUIPC_TYPE_NOT_SUPPORTED + 1
    }
}
