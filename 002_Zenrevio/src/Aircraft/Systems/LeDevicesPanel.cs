/*
 * Builds the leading-edge devices annunciator: an overhead "LE Devices test" push switch plus one
 * indicator per slat (eight) and per flap (four). Each indicator is handed its own transit and
 * extend light entities, the shared test switch, and the same configuration setting.
 */
using ObdeTro;

namespace Aircraft_Systems
{
    /// <summary>
    /// Does all its work in the constructor; no other members use the bridge.
    /// </summary>
    internal class LeDevicesPanel
    {
        private AircraftBridge bridge;

        internal LeDevicesPanel(AircraftBridge bridge)
        {
            this.bridge = bridge;
            // The five light tables are indexed with i - 1, so slot 0 belongs to slat or flap 1.
            GlobalEntityEnum[] wingsLights = {GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT2, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT3, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT4, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT6, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT7, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT8};
            GlobalEntityEnum[] extendLights = {GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT2, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT3, 
                                               GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT4, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT6, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT7, GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT8};
            GlobalEntityEnum[] fullExtendLights = {GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT2, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT3, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT4, 
                                               GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT6, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT7, GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT8};
            
            GlobalEntityEnum[] flapWingsLights = { GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP2, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP3, GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP4};
            GlobalEntityEnum[] flapExtendLights = { GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP2, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP3, GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP4 };

            IAircraftSource page = new MultiStateSwitch("LE Devices test", EntityLookup.GetEntityId(GlobalEntityEnum.S_OH_LEDEVICES_TEST), ControlGroups.Overhead, new [] { "Off", "Pushed"});

            for (int i = 1; i <= 8; i++)
            {
                // Slats 1–4 get rack offset 0 and slats 5–8 get 1, splitting the row in two
                // halves.
                int rackOffset = i <= 4 ? 0 : 1;
                // The indicator is not stored, so nothing here can reach it after construction.
                new LeDeviceIndicator(i, rackOffset, page, true, true, wingsLights[i - 1], extendLights[i - 1], fullExtendLights[i - 1], bridge.ConfigData.Settings[5]);
            }
            for (int i = 1; i <= 4; i++)
            {
                // Flaps split the same way: flaps 1–2 get offset 0, flaps 3–4 get 1.
                int rackOffset = i <= 2 ? 0 : 1;
                // Flaps have no full-extend light, so I_NONE fills that slot and both flags are
                // false.
                new LeDeviceIndicator(i, rackOffset, page, false, false, flapWingsLights[i - 1], flapExtendLights[i - 1], GlobalEntityEnum.I_NONE, bridge.ConfigData.Settings[5]);
            }
        }
    }
}
