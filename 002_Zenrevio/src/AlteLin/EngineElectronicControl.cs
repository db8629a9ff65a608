/*
 * Builds the controls for one engine's EEC, with the side chosen by the bool flag: an
 * EngineBiteMenu, a push button whose state is stored through a nested context, and three
 * indicator lamps that read their states from that same context.
 */
using ObdeTro;
using ZenreVio;
using static ZenreVio.warningGroupEnum;

namespace AlteLin {
	partial class EngineElectronicControl : Element {
		Aircraft aircraft;
		readonly EngineBiteMenu biteMenu;

		static MenuPage sharedPage;
		MenuPage currentPage;

		bool available = true;
		readonly bool isLeft;
		Element owner;
		bool warning, operating;

		public EngineElectronicControl(bool v, Aircraft w) : base("EEC") {
			// The context carries the side and a back-reference to this instance, so the button
			// callback and the lamp state getters created below can reach it.
			var context = new EngineSideContext();
			context.isLeft = v;
			context.engine = this;
			aircraft = w;
			// The side picks both the menu number and its label: left gives 1 and "EEC1", right
			// gives 2 and "EEC2".
			biteMenu = new EngineBiteMenu(v ? 1 : 2, v ? "EEC1" : "EEC2");

			isLeft = v;
			var y = v ? "left" : "right";
			// The owner is the first element of the matching engine list in the active mode; it is
			// detached here and later scaled to 2 in OnRender.
			owner = v ? w.ActiveMode.LeftEngine[0] : w.ActiveMode.RightEngine[0];
			RemoveChild(owner);

			// Pressing the button passes its boolean through context.SetWarning into the warning
			// field.
			new PushButton("EEC " + y, EntityResolver.ToEntityId(v ? GlobalEntityEnum.Si_EE_EEC_LEFT : GlobalEntityEnum.Si_EE_EEC_RIGHT), EntityResolver.ToEntityId(v ? GlobalEntityEnum.Sl_INDICATOR_EEC_11 : GlobalEntityEnum.Sl_INDICATOR_EEC_12), ElementCategory.Engine, context.SetWarning);

			var z1 = w.ActiveMode.PanelElements[v ? 6 : 7];
			// The Altn and Engine control lamps are both linked to the ENG warning group; the Altn
			// lamp takes panel element 6 on the left or 7 on the right.
			new IndicatorLamp("EEC Altn " + y, EntityResolver.ToEntityId(v ? GlobalEntityEnum.CB_EEC_ALTN_1 : GlobalEntityEnum.CB_EEC_ALTN_2), ElementCategory.Engine, z1, context.GetFirstIndicatorState, (ElementLinkBase)WarningIndicators.GetItem(warningGroupEnum.ENG));
			new IndicatorLamp("EEC On " + y, EntityResolver.ToEntityId(v ? GlobalEntityEnum.CB_EEC_ON_1 : GlobalEntityEnum.CB_EEC_ON_2), ElementCategory.Engine, v ? w.ActiveMode.LeftEngine[1] : w.ActiveMode.RightEngine[1], context.GetSecondIndicatorState);
			new IndicatorLamp("Engine control " + y, "ENGINE CONTROL", EntityResolver.ToEntityId(v ? GlobalEntityEnum.CB_ENGINE_CONTROL_1 : GlobalEntityEnum.CB_ENGINE_CONTROL_2), ElementCategory.Engine, context.GetThirdIndicatorState, (ElementLinkBase)WarningIndicators.GetItem(warningGroupEnum.ENG));

			InitializeIndicators();
		}

		public override void OnRender() => owner.ScaleTo(2d);

		sealed partial class EngineSideContext {
			public EngineElectronicControl engine;
			public bool isLeft;

			/// <summary>
			/// The nested type can write the outer class's private field directly.
			/// </summary>
			internal void SetWarning(bool v) => engine.warning = v;
		}
	}
}
