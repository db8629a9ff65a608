/*
 * Sets up one keypad panel device by building two lookup tables that map port numbers to arrays of
 * global entities. The first table, fireEntitiesByPort, covers ports 0 to 9 and lists the S_
 * entities (keys, brightness and line select keys). The second table, selcalEntitiesByPort, covers
 * port 17 and lists the I_ entities. Both tables are written with CDU1 entities, and the second
 * unit reuses the same layout through a final name replacement.
 */
using System.Collections.Generic;

using ObdeTro;

internal partial class CduKeypad : IPanelView, IDeviceNotifier, IHardwareProvider
{
	private partial class CduKeypadPanel : CduDeviceBase
	{
		/// <summary>
		/// The flag q chooses both the base device id and, at the end, whether names are rewritten:
		/// true gives Device_10 with CDU1 names, false gives Device_11 with CDU2 names.
		/// </summary>
		public CduKeypadPanel(CduPortDevice p, bool q) : base(p, q ? DeviceId.Device_10 : DeviceId.Device_11)
		{
			CduKeypadPanel panel = this;
			// An array's index is the position on that port, and null marks a position with no
			// entity.
			var dictionary = new Dictionary<PortId, GlobalEntityEnum?[]>();
			dictionary.Add((PortId)0, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_KEY_CLEAR,
				GlobalEntityEnum.S_CDU1_KEY_SLASH,
				GlobalEntityEnum.S_CDU1_KEY_DEL,
				GlobalEntityEnum.S_CDU1_KEY_SPACE,
				GlobalEntityEnum.S_CDU1_KEY_Z,
				GlobalEntityEnum.S_CDU1_KEY_MINUS,
				GlobalEntityEnum.S_CDU1_KEY_0,
				GlobalEntityEnum.S_CDU1_KEY_DOT
			});
			dictionary.Add((PortId)1, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_KEY_Y,
				GlobalEntityEnum.S_CDU1_KEY_X,
				GlobalEntityEnum.S_CDU1_KEY_W,
				GlobalEntityEnum.S_CDU1_KEY_V,
				GlobalEntityEnum.S_CDU1_KEY_U,
				GlobalEntityEnum.S_CDU1_KEY_9,
				GlobalEntityEnum.S_CDU1_KEY_8,
				GlobalEntityEnum.S_CDU1_KEY_7
			});
			dictionary.Add((PortId)2, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_KEY_T,
				GlobalEntityEnum.S_CDU1_KEY_S,
				GlobalEntityEnum.S_CDU1_KEY_R,
				GlobalEntityEnum.S_CDU1_KEY_Q,
				GlobalEntityEnum.S_CDU1_KEY_P,
				GlobalEntityEnum.S_CDU1_KEY_6,
				GlobalEntityEnum.S_CDU1_KEY_5,
				GlobalEntityEnum.S_CDU1_KEY_4
			});
			dictionary.Add((PortId)3, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_KEY_O,
				GlobalEntityEnum.S_CDU1_KEY_N,
				GlobalEntityEnum.S_CDU1_KEY_M,
				GlobalEntityEnum.S_CDU1_KEY_L,
				GlobalEntityEnum.S_CDU1_KEY_K,
				GlobalEntityEnum.S_CDU1_KEY_3,
				GlobalEntityEnum.S_CDU1_KEY_2,
				GlobalEntityEnum.S_CDU1_KEY_1
			});
			// Array lengths differ by port: eight for ports 0 to 3 and 5, seven for ports 6 and 7,
			// and six for ports 4, 8 and 9.
			dictionary.Add((PortId)4, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_KEY_J,
				GlobalEntityEnum.S_CDU1_KEY_I,
				GlobalEntityEnum.S_CDU1_KEY_H,
				GlobalEntityEnum.S_CDU1_KEY_G,
				GlobalEntityEnum.S_CDU1_KEY_F,
				GlobalEntityEnum.S_CDU1_KEY_NEXT_PAGE
			});
			dictionary.Add((PortId)5, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_KEY_E,
				GlobalEntityEnum.S_CDU1_KEY_D,
				GlobalEntityEnum.S_CDU1_KEY_C,
				GlobalEntityEnum.S_CDU1_KEY_B,
				GlobalEntityEnum.S_CDU1_KEY_A,
				GlobalEntityEnum.S_CDU1_KEY_FIX,
				GlobalEntityEnum.S_CDU1_KEY_N1_LIMIT,
				GlobalEntityEnum.S_CDU1_KEY_PREV_PAGE
			});
			dictionary.Add((PortId)6, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_BRIGHTNESS_DOWN,
				GlobalEntityEnum.S_CDU1_KEY_EXEC,
				GlobalEntityEnum.S_CDU1_KEY_PROG,
				GlobalEntityEnum.S_CDU1_KEY_HOLD,
				GlobalEntityEnum.S_CDU1_KEY_DEP_ARR,
				GlobalEntityEnum.S_CDU1_KEY_LEGS,
				GlobalEntityEnum.S_CDU1_KEY_MENU
			});
			// The null at index 1 leaves the second position on port 7 without an entity.
			dictionary.Add((PortId)7, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_BRIGHTNESS_UP,
				null,
				GlobalEntityEnum.S_CDU1_KEY_DES,
				GlobalEntityEnum.S_CDU1_KEY_CRZ,
				GlobalEntityEnum.S_CDU1_KEY_CLB,
				GlobalEntityEnum.S_CDU1_KEY_RTE,
				GlobalEntityEnum.S_CDU1_KEY_INIT_REF
			});
			dictionary.Add((PortId)8, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_KEY_LSK6L,
				GlobalEntityEnum.S_CDU1_KEY_LSK5L,
				GlobalEntityEnum.S_CDU1_KEY_LSK4L,
				GlobalEntityEnum.S_CDU1_KEY_LSK3L,
				GlobalEntityEnum.S_CDU1_KEY_LSK2L,
				GlobalEntityEnum.S_CDU1_KEY_LSK1L
			});
			dictionary.Add((PortId)9, new GlobalEntityEnum?[]
			{
				GlobalEntityEnum.S_CDU1_KEY_LSK6R,
				GlobalEntityEnum.S_CDU1_KEY_LSK5R,
				GlobalEntityEnum.S_CDU1_KEY_LSK4R,
				GlobalEntityEnum.S_CDU1_KEY_LSK3R,
				GlobalEntityEnum.S_CDU1_KEY_LSK2R,
				GlobalEntityEnum.S_CDU1_KEY_LSK1R
			});
			// panel and panel2 are both this, so these assignments set this instance's own tables.
			panel.fireEntitiesByPort = dictionary;
			CduKeypadPanel panel2 = this;
			dictionary = new Dictionary<PortId, GlobalEntityEnum?[]>();
			// Only indices 2, 3, 6 and 7 carry entities on port 17.
			dictionary.Add((PortId)17, new GlobalEntityEnum?[]
			{
				null,
				null,
				GlobalEntityEnum.I_CDU1_MSG,
				GlobalEntityEnum.I_CDU1_EXEC,
				null,
				null,
				GlobalEntityEnum.I_CDU1_OFFSET,
				GlobalEntityEnum.I_CDU1_FAIL
			});
			panel2.selcalEntitiesByPort = dictionary;
			if (!q)
			{
				// This runs only when q is false, after both tables are filled, so the CDU2 device
				// starts from the same CDU1 layout.
				this.ReplaceEntityNames("_CDU1_", "_CDU2_");
			}
		}
	}
}
