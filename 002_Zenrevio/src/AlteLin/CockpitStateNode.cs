/*
 * Builds a fixed tree of cockpit state nodes once, the first time the type is used, and registers
 * five of them by CockpitStateEnum in the shared StateTable. The tree has one root that holds the
 * overhead, fire, GPWS and main instrument panel switch waypoints. Ground sits beneath the root,
 * and Takeoff, Final, Final30 and Air all sit beneath Ground. Each node is filled through the
 * inherited AddWaypoint before the table entries are written at the end of the static constructor.
 * GetStateNames2 reads that table, and the runtime finishes the static constructor before any
 * static member is reached.
 */
using System.Collections.Generic;
using ObdeTro;

namespace AlteLin
{
    public class CockpitStateNode : FlightPlan
    {
        /// <summary>
        /// The value type is FlightPlan, so an entry need not be a CockpitStateNode. The static
        /// constructor here stores five keys, and the root node built there gets no entry.
        /// </summary>
        public static Dictionary<CockpitStateEnum, FlightPlan> StateTable;

        /// <summary>
        /// Stores the enclosing node. The static constructor always passes a node that already
        /// exists, so each parent is built before its children.
        /// </summary>
        internal CockpitStateNode(CockpitStateNode parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Chains to the one-argument constructor with a null parent, which marks the new node as a
        /// tree root.
        /// </summary>
        internal CockpitStateNode() : this((CockpitStateNode)null)
        {
        }

        /// <summary>
        /// Looks up the node registered for DefaultState and returns its waypoint names. The
        /// dictionary indexer throws KeyNotFoundException unless DefaultState is Ground, Takeoff,
        /// Final, Final30 or Air. The root's switch names cannot be reached through this method.
        /// </summary>
        public static IEnumerable<string> GetStateNames2()
        {
            return StateTable[DefaultState].GetWaypointNames();
        }

        /// <summary>
        /// Runs once, before the first use of the type. Any exception here, such as one from the
        /// ActiveMode indexing below, is rethrown as a TypeInitializationException, and the type
        /// cannot be used after that.
        /// </summary>
        static CockpitStateNode()
        {
            // The table is created fresh at this point, so its entries are exactly the five
            // assignments at the end of this constructor.
            StateTable = new Dictionary<CockpitStateEnum, FlightPlan>();
            // Root of the tree. It collects the panel switch waypoints but is never placed in
            // StateTable, so it can only be reached through Ground's Parent.
            var cockpit = new CockpitStateNode();
            // Ground takes the root as parent, and the four nodes below all take Ground. They are
            // therefore siblings under Ground, not a chain through one another.
            var ground = new CockpitStateNode(cockpit);
            var takeoff = new CockpitStateNode(ground);
            var final = new CockpitStateNode(ground);
            var final30 = new CockpitStateNode(ground);
            var air = new CockpitStateNode(ground);

            //Overheadpanel

            //Alt Flaps
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ALT_FLAP_CTRL), 0));
            // Each SwitchMenuItem pairs an entity id, converted from a GlobalEntityEnum value by
            // EntityResolver.ToEntityId, with an integer. Most root switches use 0 or 1.
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ALT_FLAPS), 0));

            //Electrical Panel
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_BATTERY), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_BLEED_APU), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_BLEED_L), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_BLEED_R), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_BUS_TRANSFER), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_CROSSFEED), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_DISCONNECT1), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_DISCONNECT2), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_DISP_PAN), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_DISPLAY_SOURCE), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_1), 1));

            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_2), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ENG_HYD_PUMP_L), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ENG_HYD_PUMP_R), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ENGINE_AI1), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ENGINE_AI2), 0));

            //Equip Cooling Panel
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY), 0));

            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FLIGHT_REC), 0));
            // The two flight control switches are the only root waypoints that use 2 instead of 0
            // or 1.
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FLT_CTRL_A), 2));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FLT_CTRL_B), 2));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FMC), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FUEL_PUMP_LA), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FUEL_PUMP_LF), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FUEL_PUMP_RA), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FUEL_PUMP_RF), 1));

            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_IRS_SEL), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_IRS_SEL_L), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_IRS_SEL_R), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_PACK_L), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_PACK_R), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_PASS_OXY), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_PRESS_MODE), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_PROBE_HEAT_A), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_PROBE_HEAT_B), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_RECIRC_L), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_RECIRC_R), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_SPOILER_A), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_SPOILER_B), 1));

            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_STANDBY_POWER), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_VHF_NAV), 0));

            //AI Panel
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_WAI), 0));
            //Window Heat Panel

            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_WINDOW_HEAT_FL), 1));
            // Of the window heat switches, only the test switch uses 0. The four window positions
            // all use 1.
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_WINDOW_HEAT_FR), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_WINDOW_HEAT_SL), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_WINDOW_HEAT_SR), 1));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST), 0));

            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_YAW_DAMPER), 1));

            //Firewarn Panel
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_FIRE_OVHT_DET1), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_FIRE_OVHT_DET2), 0));

            //GPWS
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_GPWS_FLAP_INHIBIT), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_GPWS_GEAR_INHIBIT), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_GPWS_TERRAIN_INHIBIT), 0));

            //MIP
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_FUELFLOW), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_LOWER_DU_CAPT), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_LOWER_DU_FO), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_MAIN_DU_CAPT), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_MAIN_DU_FO), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_N1_SET), 0));
            cockpit.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_SPDREF), 0));

            // Ground wraps the first two items of the aircraft's active mode as they are when the
            // type initialises. The mode must hold at least two items at that point, or the
            // indexing throws and type initialisation fails. The list is indexed only once, so a
            // later change of ActiveMode does not change which items Ground was given.
            ground.AddWaypoint(new ItemWrapper(Aircraft.Instance.ActiveMode.Items[0]));
            ground.AddWaypoint(new ItemWrapper(Aircraft.Instance.ActiveMode.Items[1]));

            //MIP Panel
            takeoff.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_FLAP), 3));
            // The four flight-phase nodes each set the throttle flap switch with a different
            // integer: Takeoff 3, Air 0, Final 2 and Final30 7. Air, Final and Final30 also set
            // the gear, with Final30 using 1 where Air and Final use 2. Takeoff sets the autobrake
            // instead of the gear.
            takeoff.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_AUTOBRAKE), 1));
            air.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_FLAP), 0));
            air.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_GEAR), 2));
            final.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_FLAP), 2));
            final.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_GEAR), 2));
            // Final and Final30 share Ground as parent and differ only in the integers given to
            // the same two switches.
            final30.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_FLAP), 7));
            final30.AddWaypoint(new SwitchMenuItem(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_GEAR), 1));

            // Entries are written through the indexer rather than Add, so a repeated key would
            // replace the earlier node instead of throwing. The writes happen only after every
            // node has its waypoints.
            StateTable[CockpitStateEnum.Ground] = ground;
            StateTable[CockpitStateEnum.Takeoff] = takeoff;
            StateTable[CockpitStateEnum.Final] = final;
            StateTable[CockpitStateEnum.Final30] = final30;
            StateTable[CockpitStateEnum.Air] = air;
        }
    }
}
