/*
 * Builds, once per process, a tree of condition lists, one for each cockpit state, and looks up
 * the list for the current state when asked. The static constructor creates a root list filled
 * with switch conditions. Directly under the root it creates a list holding two bus conditions,
 * and under that list four more lists with two switch conditions each. All of these lists except
 * the root are stored in the static dictionary under the state values 0 to 4. AttachTemplate reads
 * CockpitState.currentState and returns getState() of the matching list. The static constructor
 * guarantees the dictionary is filled before that call.
 */
using System.Collections.Generic;
using CyvoTor;
using ObdeTro;

namespace ZenreVio {
    /// <summary>
    /// Each instance is one condition list linked to a parent list, and the static constructor is
    /// where the shown code creates and fills every instance.
    /// </summary>
    public sealed class BuilderList: CockpitState {
        #region Static fields

        /// <summary>
        /// Maps each cockpit state value to the list that describes it; it is filled by the static
        /// constructor and read by AttachTemplate. The root list is not stored here; the code
        /// reaches it only as the parent of the entry under key 0.
        /// </summary>
        public static Dictionary<CockpitStateEnum, CockpitState> parentVersion;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the given list in the inherited parent field, which is how the lists are linked
        /// into the tree built by the static constructor.
        /// </summary>
        internal BuilderList(BuilderList parent) {
            this.parent = parent;
        }

        /// <summary>
        /// Chains to the other constructor with SymbolStack.parentVersion as the parent; the static
        /// constructor uses this form only for the root list.
        /// </summary>
        internal BuilderList(): this(SymbolStack.parentVersion) {
        }

        /// <summary>
        /// Runs once before the type is first used, so parentVersion is filled before
        /// AttachTemplate can read it. Parents must be created before their children because each
        /// child constructor takes its parent as an argument: root first, then arrivalView, then
        /// the four lists under arrivalView.
        /// </summary>
        static BuilderList() {
            // Created first, because the assignments at the end of this constructor index into it.
            parentVersion = new Dictionary<CockpitState.CockpitStateEnum, CyvoTor.CockpitState>();

            BuilderList normal = new BuilderList();

            BuilderList arrivalView = new BuilderList(normal);
            BuilderList cockpitViewElec = new BuilderList(arrivalView);
            BuilderList cockpitElecTransfer = new BuilderList(arrivalView);
            BuilderList electricComponent = new BuilderList(arrivalView);
            BuilderList evacuationView = new BuilderList(arrivalView);

            #region Normal State

            // Each root condition pairs an entity value, cast from an integer and passed through
            // StubDesigner.DisableDisk, with an integer. Most pairs here use 0 or 1, and the
            // entries for 207 and 208 use 2.
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)230), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)211), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)97), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)237), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)235), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)236), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)110), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)125), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)91), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)92), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)320), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)404), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)217), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)218), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)264), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)223), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)224), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)203), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)204), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)167), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)166), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)234), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)207), 2));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)208), 2));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)423), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)170), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)171), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)178), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)180), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)401), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)280), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)281), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)250), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)251), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)263), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)243), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)319), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)184), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)185), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)248), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)249), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)209), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)210), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)111), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)488), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)202), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)195), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)197), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)194), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)196), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)356), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)140), 1));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)59), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)60), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)53), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)52), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)54), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)45), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)385), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)386), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)383), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)384), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)430), 0));
            normal.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)427), 0));

            #endregion

            #region cockpitViewElectricNormal

            // Unlike the other lists, arrivalView holds bus conditions, one for each of the first
            // two entries of the electrical transferBus collection. The four lists built next all
            // take arrivalView as their parent.
            arrivalView.add(new CyvoTor.BusCondition(PathTree.EditClient.electrical.transferBus[0]));
            arrivalView.add(new CyvoTor.BusCondition(PathTree.EditClient.electrical.transferBus[1]));

            #endregion

            #region cockpitView_Elec_Transfer

            // Three of the four lists under arrivalView start with entity 464 and differ in the
            // integer paired with it: 3 here, 0 in cockpitViewElec and 7 in evacuationView.
            cockpitElecTransfer.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)464), 3));
            cockpitElecTransfer.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)44), 1));

            #endregion

            #region normalWithNavlight_off
            cockpitViewElec.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)464), 0));
            cockpitViewElec.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)42), 2));


            #endregion

            #region electricComponentOff

            // Both conditions pair entity 42 with 2, the same pair cockpitViewElec adds next to
            // 464 with 0.
            electricComponent.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)42), 2));
            electricComponent.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)42), 2));


            #endregion

            #region EvacuationView

            // The evacuation list pairs entity 42 with 1, where cockpitViewElec and
            // electricComponent pair it with 2.
            evacuationView.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)464), 7));
            evacuationView.add(new SwitchCondition(StubDesigner.DisableDisk((GlobalEntityEnum)42), 1));

            #endregion

            // Add relations
            parentVersion[(CockpitState.CockpitStateEnum)0] = arrivalView;
            // Keys 1 to 4 map to the four children of arrivalView and key 0 maps to arrivalView
            // itself. Key order does not follow creation order; for example, key 4 holds
            // cockpitViewElec, which is created first of the four. Writing through the indexer
            // replaces any earlier entry for the same key instead of throwing as Add would.
            parentVersion[(CockpitState.CockpitStateEnum)1] = cockpitElecTransfer;
            parentVersion[(CockpitState.CockpitStateEnum)2] = electricComponent;
            parentVersion[(CockpitState.CockpitStateEnum)3] = evacuationView;
            parentVersion[(CockpitState.CockpitStateEnum)4] = cockpitViewElec;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Looks up the list for CockpitState.currentState and returns its getState() sequence.
        /// With the dictionary as the static constructor fills it, only states 0 to 4 have entries.
        /// Any other value, for example 5, makes the indexer throw KeyNotFoundException rather than
        /// return an empty sequence.
        /// </summary>
        public static IEnumerable<string> AttachTemplate() {
            return parentVersion[CockpitState.currentState].getState();
        }

        #endregion
    }
}
