/*
 * Status codes fall in three ranges: FSUIPC_ERR_OK through FSUIPC_ERR_SIZE run from 0 to 15 in
 * declaration order, FSUIPC_ERR_WRITE_OVERFLOW is fixed at 999, and the last five sit at 65536 to
 * 65540, above any 16-bit value.
 */
namespace AircraftSystems
{
    public enum FsuipcError
    {
        FSUIPC_ERR_OK,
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
        FSUIPC_ERR_WRITE_OVERFLOW = 999,
        FSUIPC_KEY_SLOTS_FULL = 65536,
        FSUIPC_BUTTON_SLOTS_FULL = 65537,
        FSUIPC_PARENT_MENU_NOT_FOUND = 65538,
        FSUIPC_TYPE_NOT_SUPPORTED = 65539,
        FSUIPC_WRITE_OFFSET_NEVER_READ = 65540
    }
}
