/*
 * Status codes and aircraft power states. In FsuipcError the first sixteen members run from 0 (OK)
 * to 15 (SIZE). The later members jump to 999, and then to 65536 through 65540.
 */
using System.Windows.Forms;
using System.Data.Common;

namespace App.Pipeline
{
	internal enum FsuipcError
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
		/// <summary>
		/// Numbering restarts at 65536, so the members that follow implicitly take 65537 to 65540.
		/// </summary>
		FSUIPC_KEY_SLOTS_FULL = 65536,
		FSUIPC_BUTTON_SLOTS_FULL,
		FSUIPC_PARENT_MENU_NOT_FOUND,
		FSUIPC_TYPE_NOT_SUPPORTED,
		FSUIPC_WRITE_OFFSET_NEVER_READ
	}

	internal enum AircraftPowerState
	{
		ColdAndDark,
		Ready,
		ApuStarted
	}
}
