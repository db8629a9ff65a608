/*
 * Wires the overhead leading-edge devices test switch to a set of slat and flap indicator objects.
 * The constructor lists the indicator entities in parallel arrays and creates one test switch. It
 * then builds eight slat indicators and four flap indicators, which all share that switch and the
 * same airframe system entry. The indicators are not kept in any field here.
 */
using System.Runtime.CompilerServices;
using ObdeTro;
namespace AircraftSystems
{
	internal class LedDeviceTest
	{
		private AircraftAdapter _adapter;
		private delegate GlobalEntityEnum EntityGetter();
		/// <summary>
		/// Each read fetches a getter delegate from Module1.Invoke and calls it, so nothing is
		/// cached between reads.
		/// </summary>
		public static GlobalEntityEnum TestEntity => ((EntityGetter)Module1.Invoke.Invoke(803))();
		internal LedDeviceTest(AircraftAdapter adapter)
		{
			_adapter = adapter;
			// The loops below index these arrays as i - 1 from a one-based counter, so each array
			// must hold as many entries as its loop counts.
			GlobalEntityEnum[] array = new GlobalEntityEnum[8]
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
			GlobalEntityEnum[] array2 = new GlobalEntityEnum[8]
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
			GlobalEntityEnum[] array3 = new GlobalEntityEnum[8]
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
			GlobalEntityEnum[] array4 = new GlobalEntityEnum[4]
			{
				GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1,
				GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP2,
				GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP3,
				GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP4
			};
			GlobalEntityEnum[] array5 = new GlobalEntityEnum[4]
			{
				GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1,
				GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP2,
				GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP3,
				GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP4
			};
			IRecordSource panel = new SwitchControl("LE Devices test", EntityLookup.GetEntity(GlobalEntityEnum.S_OH_LEDEVICES_TEST), ControlGroup.Overhead, "Off", "Pushed");
			for (int i = 1; i <= 8; i++)
			{
				// Splits the slats into two groups: i from 1 to 4 gives 0 and i from 5 to 8 gives
				// 1, so i = 6 gives 1.
				int num = (i > 4) ? 1 : 0;
				new FlapSlatIndicator(i, num, panel, true, true, array[i - 1], array2[i - 1], array3[i - 1], adapter.Airframe.Systems[5]);
			}
			for (int j = 1; j <= 4; j++)
			{
				int num2 = (j > 2) ? 1 : 0;
				// Flaps have no fully-extended entity, so I_NONE fills that slot. Here j = 3 or 4
				// gives group 1.
				new FlapSlatIndicator(j, num2, panel, false, false, array4[j - 1], array5[j - 1], GlobalEntityEnum.I_NONE, adapter.Airframe.Systems[5]);
			}
		}
	}
}
