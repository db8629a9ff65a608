/*
 * Error codes count up implicitly, from FSUIPC_ERR_OK at 0 to FSUIPC_ERR_SIZE at 15.
 */
namespace FlightSimBridge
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
		/// <summary>
		/// Explicit values break the sequence here, so these codes do not follow on from the ones
		/// above.
		/// </summary>
		FSUIPC_ERR_WRITE_OVERFLOW = 999,
		FSUIPC_KEY_SLOTS_FULL = 65536,
		FSUIPC_BUTTON_SLOTS_FULL = 65537,
		FSUIPC_PARENT_MENU_NOT_FOUND = 65538,
		FSUIPC_TYPE_NOT_SUPPORTED = 65539,
		/// <summary>
		/// Takes the value 65540 implicitly, one more than the member before it.
		/// </summary>
		FSUIPC_WRITE_OFFSET_NEVER_READ,
	}
}
