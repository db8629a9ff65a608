/*
 * Builds an overhead ELT control from a two-position switch (Armed, On) and a yellow lamp in the
 * overhead warning group. The lamp reads its state through a small context object that holds this
 * indicator and the component at index 1 of the aircraft's active mode.
 */
using System.Windows.Forms;
using AlteLin;

internal partial class EltIndicator : Element
{
	private InputElement eltSwitch;

	public EltIndicator(Aircraft aircraft)
		: base("ELT")
	{
		var context = new EltStateContext();
		context.Indicator = this;
		context.Component = aircraft.ActiveMode.Components[1];
		// The component is detached from this element's children, but the context still keeps a
		// reference to it.
		RemoveChild(context.Component);
		eltSwitch = new MultiStateSwitch("ELT", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_ELT), ElementCategory.Overhead, new[]
		{
			"Armed",
			"On"
		});
		// The lamp reference is not kept, and it gets bus index 7.
		_ = new IndicatorLamp("ELT", "ELT", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_ELT), ElementCategory.Overhead, aircraft.ActiveMode.Buses[7], new IndicatorLamp.IndicatorStateGetter(context.GetState), BeldaLor.IndicatorColor.YELLOW, (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.OVERHEAD));
	}

	private sealed partial class EltStateContext
	{
		public Element Component;

		public EltIndicator Indicator;
	}
}
