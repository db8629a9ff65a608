/*
 * Creates the whole leading-edge device panel: eight slat indicators with transit, extended and
 * full-extended lamps, and four flap indicators with transit and extended lamps only. One test
 * switch is made first and handed to all twelve indicators. Every indicator is powered by the same
 * element of the aircraft's active mode. The indicator objects are not kept in fields; only the
 * aircraft is. StatusEntity is read through a delegate fetched by key from Module1.Invoke.
 */
using Phidgets;
using ObdeTro;

internal class LedDevicePanel
{
    private Aircraft aircraft;

    /// <summary>
    /// This property is static, so it can be read without a panel; any exception from the fetched
    /// delegate is rethrown unchanged.
    /// </summary>
    public static ObdeTro.GlobalEntityEnum StatusEntity
    {
        get
        {
            try
            {
                return ((StatusEntityGetter)Module1.Invoke.Invoke(907))();
            }
            catch
            {
                throw;
            }
        }
    }

    internal LedDevicePanel(Aircraft aircraft)
    {
        this.aircraft = aircraft;
        // Position k-1 in each of these arrays belongs to device number k. The slat arrays must
        // therefore hold eight entries and the flap arrays four, matching the loop bounds below,
        // or an index goes out of range.
        ObdeTro.GlobalEntityEnum[] transitSlats = new ObdeTro.GlobalEntityEnum[]
        {
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT2,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT3,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT4,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT6,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT7,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT8
        };
        ObdeTro.GlobalEntityEnum[] extendedSlats = new ObdeTro.GlobalEntityEnum[]
        {
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT2,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT3,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT4,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT6,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT7,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT8
        };
        ObdeTro.GlobalEntityEnum[] fullExtendedSlats = new ObdeTro.GlobalEntityEnum[]
        {
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT2,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT3,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT4,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT6,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT7,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT8
        };
        ObdeTro.GlobalEntityEnum[] transitFlaps = new ObdeTro.GlobalEntityEnum[]
        {
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP2,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP3,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP4
        };
        ObdeTro.GlobalEntityEnum[] extendedFlaps = new ObdeTro.GlobalEntityEnum[]
        {
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP2,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP3,
            ObdeTro.GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP4
        };
        // The switch is created once and shared, so a single push drives the test state of every
        // slat and flap indicator.
        MultiStateSwitch testSwitch = new MultiStateSwitch("LE Devices test", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_LEDEVICES_TEST), ElementCategory.Overhead, new string[]
        {
            "Off",
            "Pushed"
        });
        for (int i = 1; i <= 8; i++)
        {
            // Slats 1 to 4 go to side 0 and slats 5 to 8 go to side 1; for i = 5 the indicator
            // gets side 1 and the entities at index 4, such as I_OH_LEDEVICES_TRANS_SLAT5.
            int side = (i <= 4) ? 0 : 1;
            new LedDeviceIndicator(i, side, testSwitch, true, true, transitSlats[i - 1], extendedSlats[i - 1], fullExtendedSlats[i - 1], aircraft.ActiveMode.Elements[5]);
        }
        for (int j = 1; j <= 4; j++)
        {
            // Flaps split the same way with two per side: j = 3 gives side 1 and uses
            // transitFlaps[2].
            int side = (j <= 2) ? 0 : 1;
            new LedDeviceIndicator(j, side, testSwitch, false, false, transitFlaps[j - 1], extendedFlaps[j - 1], ObdeTro.GlobalEntityEnum.I_NONE, aircraft.ActiveMode.Elements[5]);
        }
    }

    private delegate ObdeTro.GlobalEntityEnum StatusEntityGetter();
}
