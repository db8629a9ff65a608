/*
 * Builds the leading-edge devices light panel. It creates one LE devices test button and one
 * FlapSlatLights group for each of the eight slats and four flaps, and passes the same button to
 * every group. Each group gets its position number, its side, its light entities and electrical
 * bus index 5 from the model. The groups are not kept in fields here.
 */
namespace FlightSimBridge;

using global::ObdeTro;

internal class LeDevicesPanel
{
	private AircraftModel _model;

	internal LeDevicesPanel(AircraftModel model)
	{
		_model = model;
		// Each light array is indexed by device number minus one, so slat 3 uses transitSlats[2].
		GlobalEntityEnum[] transitSlats = new GlobalEntityEnum[8]
		{
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT2,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT3,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT4,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT6,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT7,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT8
		};
		GlobalEntityEnum[] extendedSlats = new GlobalEntityEnum[8]
		{
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT2,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT3,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT4,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT6,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT7,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT8
		};
		GlobalEntityEnum[] fullExtendedSlats = new GlobalEntityEnum[8]
		{
			GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1,
			GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT2,
			GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT3,
			GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT4,
			GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5,
			GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT6,
			GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT7,
			GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT8
		};
		GlobalEntityEnum[] transitFlaps = new GlobalEntityEnum[4]
		{
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP2,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP3,
			GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP4
		};
		GlobalEntityEnum[] extendedFlaps = new GlobalEntityEnum[4]
		{
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP2,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP3,
			GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP4
		};
		// This single button is shared by all twelve light groups, so pushing it reaches every
		// slat and flap group.
		ButtonControl testButton = new ButtonControl("LE Devices test", EntityLookup.GetEntity(GlobalEntityEnum.S_OH_LEDEVICES_TEST), Availability.Primary, new string[2]
		{
			"Off",
			"Pushed"
		});
		for (int i = 1; i <= 8; i++)
		{
			// Slats 1–4 get side 0 and slats 5–8 get side 1; for example, i = 5 gives 5 > 4, so
			// side is 1.
			int side = ((i > 4) ? 1 : 0);
			// Slats pass true for both flags and get a third, full-extended light from
			// fullExtendedSlats.
			new FlapSlatLights(i, side, testButton, true, true, transitSlats[i - 1], extendedSlats[i - 1], fullExtendedSlats[i - 1], model.Electrical.Buses[5]);
		}
		for (int j = 1; j <= 4; j++)
		{
			// Flaps split at two instead of four, so flaps 1–2 are side 0 and flaps 3–4 are side
			// 1.
			int side = ((j > 2) ? 1 : 0);
			// Flaps pass false for both flags and I_NONE in place of a full-extended light,
			// because flaps have only transit and extended lights.
			new FlapSlatLights(j, side, testButton, false, false, transitFlaps[j - 1], extendedFlaps[j - 1], GlobalEntityEnum.I_NONE, model.Electrical.Buses[5]);
		}
	}
}
