/*
 * Models wing anti-ice. An overhead Off/On switch is wrapped in an adapter that both motorized
 * valves share, so one switch position commands the left and right sides together. Each valve is
 * tied to its own side's bleed manifold and its own anti-ice load, and it is powered from
 * electrical bus index 1. Two actuators read the single offCommanded flag in opposite senses, so
 * exactly one of them reports engaged at any time.
 */
using System;
using ObdeTro;

namespace AircraftSystems
{
	internal class WingAntiIceSystem : CockpitComponent
	{
		internal bool IsEnabled;

		private bool offCommanded;

		private ComponentState wingAntiIceSwitch;

		private AircraftModel aircraft;

		private DateTime lastUpdate = DateTime.MinValue;

		public WingAntiIceSystem(AircraftModel model) : base("Wing anti ice")
		{
			aircraft = model;

			wingAntiIceSwitch = new MultiPositionSwitch("Wing Anti-Ice", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_OH_WAI), AnnunciatorPanel.AntiIce, new string[]
			{
				"Off",
				"On"
			});

			// Left and right loads are built identically and differ only in name.
			EngineAntiIce leftEngineAntiIce = new EngineAntiIce("WAI Left", 30.0);
			EngineAntiIce rightEngineAntiIce = new EngineAntiIce("WAI Right", 30.0);
			// One adapter instance is shared by both valves, so a single switch state drives them.
			ValveSwitchAdapter valveSwitch = new ValveSwitchAdapter(wingAntiIceSwitch, this);

			// The last argument lists two groups: the side's bleed manifold, then the side's
			// anti-ice load.
			MotorizedValve leftValve = new MotorizedValve("WAI valve L", valveSwitch, model.Bleed.LeftManifold, "WAI L Valve Open", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_WAI_VALVE_L), model.Electrics.Buses[1], true, 50, "WAI Valve", "Left", new CockpitComponent[][]
			{
				new CockpitComponent[]
				{
					model.Bleed.LeftManifold
				},
				new CockpitComponent[]
				{
					leftEngineAntiIce
				}
			});

			MotorizedValve rightValve = new MotorizedValve("WAI valve R", valveSwitch, model.Bleed.RightManifold, "WAI R Valve Open", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_WAI_VALVE_R), model.Electrics.Buses[1], true, 50, "WAI Valve", "Right", new CockpitComponent[][]
			{
				new CockpitComponent[]
				{
					model.Bleed.RightManifold
				},
				new CockpitComponent[]
				{
					rightEngineAntiIce
				}
			});

			// Each actuator's engaged state comes from a delegate evaluated on demand, not from a
			// stored value.
			Actuator offActuator = new Actuator("Wing Anti-Ice off actuator", AnnunciatorPanel.AntiIce, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_WING_ANTI_ICE_OFF_ACTUATOR), new Actuator.ConditionDelegate(IsOffActuatorEngaged));

			Actuator holdActuator = new Actuator("Wing Anti-Ice hold actuator", AnnunciatorPanel.AntiIce, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_WING_ANTI_ICE_HOLD_ACTUATOR), new Actuator.ConditionDelegate(IsHoldActuatorEngaged));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IsOffActuatorEngaged()
		{
			// Engaged exactly when an off command is latched.
			return offCommanded;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IsHoldActuatorEngaged()
		{
			// The complement of the off actuator, so when offCommanded is false the hold actuator
			// reports engaged.
			return !offCommanded;
		}

		/// <summary>
		/// Presents the overhead switch to the valves as a ComponentState, forwarding value kind
		/// and label unchanged to the wrapped switch.
		/// </summary>
		private class ValveSwitchAdapter : ComponentState
		{
			private ComponentState innerSwitch;

			private WingAntiIceSystem owner;

			public ValveSwitchAdapter(ComponentState v, WingAntiIceSystem w)
			{
				innerSwitch = v;
				owner = w;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public AnnunciatorPanel GetValueKind()
			{
				return innerSwitch.GetValueKind();
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public string GetLabel()
			{
				return innerSwitch.GetLabel();
			}
		}
	}
}
