/*
 * Models switchable parts of an electrical network as NodeGroup subclasses. Each passes its base
 * constructor a jagged array whose outer entries are lists of element pairs, and an entry with no
 * pairs connects nothing. The gate, battery connector, cross-bus tie, standby power switch and
 * generator source switch fix those pairs at construction and keep the switch inputs handed to
 * them. GeneratorSourceSwitch also builds two three-position switches, registers positions per
 * aircraft phase with IndicatorBus, and drops its state to 0 when a network element it creates is
 * triggered. ApuMaintenanceMenu is a fixed APU menu page.
 */
using System;
using System.Runtime.CompilerServices;
using AlteLin;
using Electrical;
using ZenreVio.Systems;
using SwitchInput = global::MultiStateSwitch;
using SwitchType = global::ElementCategory;
using ActivityScope = CyvoTor.ATA;
using FailureAction = Interop.GenerationMode;

namespace ZenreVio {
	internal class StandbyBatteryGate : NodeGroup {
		/// <summary>
		/// Entry 0 holds no pairs and entry 1 pairs source with target, so this gate has two
		/// positions: open and linked.
		/// </summary>
		public StandbyBatteryGate(Element source, Element target, SwitchInput firstSwitch, SwitchInput secondSwitch) : base(new Element[][][]
		{
			new Element[0][],
			new Element[][]
			{
				new Element[]
				{
					source,
					target
				}
			}
		})
		{
			base.Name = "StdbyBatterySourceGate";
			this.firstSwitch = firstSwitch;
			this.secondSwitch = secondSwitch;
		}

		private SwitchInput firstSwitch;

		private SwitchInput secondSwitch;
	}

	internal class BatteryBusConnector : NodeGroup {
		/// <summary>
		/// Entry 1 links the battery to the first bus and entry 2 links it to the second. Entry 0
		/// links neither, so the battery can feed at most one bus at a time.
		/// </summary>
		public BatteryBusConnector(Element battery, Element firstBus, Element secondBus, SwitchInput firstSwitch, SwitchInput secondSwitch) : base(new Element[][][]
		{
			new Element[0][],
			new Element[][]
			{
				new Element[]
				{
					battery,
					firstBus
				}
			},
			new Element[][]
			{
				new Element[]
				{
					battery,
					secondBus
				}
			}
		})
		{
			base.Name = "BatteryBusConnector";
			this.firstSwitch = firstSwitch;
			this.secondSwitch = secondSwitch;
			// Only the first bus is kept; the second is reachable only through the pair arrays
			// given to the base.
			this.firstBusElement = firstBus;
		}

		private SwitchInput firstSwitch;

		private SwitchInput secondSwitch;

		private Element firstBusElement;

		private bool isConnected;
	}

	internal class CrossBusTieRelay : NodeGroup {
		/// <summary>
		/// Entry 1 ties the two buses together; entry 0 keeps them apart.
		/// </summary>
		public CrossBusTieRelay(Element firstBus, Element secondBus, StandbyPowerSwitch standbySwitch, SwitchInput tieSwitch) : base(new Element[][][]
		{
			new Element[0][],
			new Element[][]
			{
				new Element[]
				{
					firstBus,
					secondBus
				}
			}
		})
		{
			this.standbySwitch = standbySwitch;
			this.tieSwitch = tieSwitch;
			base.Name = "CrossBussTieRelay";
		}

		private StandbyPowerSwitch standbySwitch;

		private SwitchInput tieSwitch;
	}

	internal class SwitchAssembly : NodeGroup {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SwitchInput GetControl() {
			return this.switchControl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetValue() {
			return this.selectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectIndex(int index) {
			this.selectedIndex = index;
			Element.LockCreation();
		}

		private MultiStateSwitch switchControl;

		private Bus[] buses;

		private GeneratorSourceSwitch firstSourceSwitch;

		private GeneratorSourceSwitch secondSourceSwitch;

		private ConnectorNode connector;

		private int selectedIndex;
	}

	internal class StandbyPowerSwitch : NodeGroup {
		/// <summary>
		/// The three entries line up with the labels Auto, Off and Bat built below. In Auto (entry
		/// 0) each standby bus is paired with the first element of its normal-source array, Off
		/// (entry 1) pairs nothing, and Bat (entry 2) pairs each standby bus with a battery source.
		/// Both normal-source arrays need at least one element, or indexing fails while the base
		/// arguments are built. The first standby bus pairs with firstBatterySource even though
		/// secondBatterySource is the first parameter.
		/// </summary>
		public StandbyPowerSwitch(Element secondBatterySource, Element firstBatterySource, Element firstStandbyBus, Element secondStandbyBus, Element[] firstNormalSources, Element[] secondNormalSources) : base(new Element[][][]
		{
			new Element[][]
			{
				new Element[]
				{
					firstStandbyBus,
					firstNormalSources[0]
				},
				new Element[]
				{
					secondStandbyBus,
					secondNormalSources[0]
				}
			},
			new Element[0][],
			new Element[][]
			{
				new Element[]
				{
					firstStandbyBus,
					firstBatterySource
				},
				new Element[]
				{
					secondStandbyBus,
					secondBatterySource
				}
			}
		})
		{
			this.switchControl = new MultiStateSwitch("Standby power switch", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_STANDBY_POWER), SwitchType.Default2, new string[]
			{
				"Auto",
				"Off",
				"Bat"
			});
			// Only the first normal-source array is stored; the second is used just for the pair
			// above.
			this.normalSources = firstNormalSources;
			base.Name = "StandbyPowerSwitch";
		}

		public MultiStateSwitch switchControl;

		private bool isActive;

		private Element[] normalSources;
	}

	internal partial class GeneratorSourceSwitch : NodeGroup {
		/// <summary>
		/// Entry 1 feeds the bus from the generator and entry 2 from the APU generator; entry 0
		/// feeds it from neither.
		/// </summary>
		public GeneratorSourceSwitch(int side, Element generator, Element apuGenerator, ApuSystem apu, Element auxiliarySource, Element bus) : base(new Element[][][]
		{
			new Element[0][],
			new Element[][]
			{
				new Element[]
				{
					generator,
					bus
				}
			},
			new Element[][]
			{
				new Element[]
				{
					apuGenerator,
					bus
				}
			}
		})
		{
			// Only side 1 counts as left; any other value, such as 0 or 2, picks right and the
			// right-hand entity ids.
			string text = (side == 1) ? "left" : "right";
			this.generator = generator;
			this.auxiliarySource = auxiliarySource;
			this.apu = apu;
			this.side = side;
			base.Name = "SourceSwitch" + side;
			ObdeTro.GlobalEntityEnum globalEntityEnum = (side == 1) ? ObdeTro.GlobalEntityEnum.S_ELEC_EXT_PWR_SOURCE_SWITCH_LEFT : ObdeTro.GlobalEntityEnum.S_ELEC_EXT_PWR_SOURCE_SWITCH_RIGHT;
			ObdeTro.GlobalEntityEnum globalEntityEnum2 = (side == 1) ? ObdeTro.GlobalEntityEnum.S_ELEC_APU_GEN_1_SWITCH : ObdeTro.GlobalEntityEnum.S_ELEC_APU_GEN_2_SWITCH;
			// Both switches use the labels Center, Off and On, so index 1 is Off and index 2 is
			// On.
			this.generatorSwitch = new MultiStateSwitch("GEN " + side, EntityResolver.ToEntityId(globalEntityEnum), SwitchType.Default2, new MultiStateSwitch.StateChangedHandler(this.OnGeneratorStatus), new string[]
			{
				"Center",
				"Off",
				"On"
			});
			this.apuGeneratorSwitch = new MultiStateSwitch("APU GEN " + side, EntityResolver.ToEntityId(globalEntityEnum2), SwitchType.Default2, new MultiStateSwitch.StateChangedHandler(this.OnApuStatus), new string[]
			{
				"Center",
				"Off",
				"On"
			});
			// Each call pairs a phase with a switch and a position index. In Ready the generator
			// switch is given 2 and the APU switch 1, and ApuStarted swaps them.
			IndicatorBus.NotifyPhase(AircraftPhase.ColdAndDark, this.generatorSwitch, 1);
			IndicatorBus.NotifyPhase(AircraftPhase.Ready, this.generatorSwitch, 2);
			IndicatorBus.NotifyPhase(AircraftPhase.Ready, this.apuGeneratorSwitch, 1);
			IndicatorBus.NotifyPhase(AircraftPhase.ApuStarted, this.generatorSwitch, 1);
			IndicatorBus.NotifyPhase(AircraftPhase.ApuStarted, this.apuGeneratorSwitch, 2);
			// The element is not stored; only its Triggered subscription to OnSourceOff keeps this
			// switch linked to it.
			new NetworkElement("Source off " + text, null, new ActivityScope(new short[]
			{
				24
			}), "The powersource has been shutoff. Crew should reconnect power.", "Source off", text, new FailureAction[1]).Triggered += this.OnSourceOff;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetState() {
			// Goes through SetState, while OnSourceOff writes the field directly.
			this.SetState(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetValue() {
			return this.state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSourceOff() {
			// State 0 is the entry with no pairs, so the bus loses both of its sources.
			this.state = 0;
		}

		private MultiStateSwitch generatorSwitch;

		private MultiStateSwitch apuGeneratorSwitch;

		public int state;

		private Element generator;

		private Element apu;

		private Element auxiliarySource;

		private int side;

		private bool wasPowered;

		internal CounterItem sourceRelay;
	}

	internal class ApuMaintenanceMenu : PageBase {
		internal ApuMaintenanceMenu() : base("APU") {
			this.menuPage = new MenuPage("APU MENU");
			this.menuPage.Heading = "APU BITE TEST";
			// The "1/1" suffix follows the localized title, so only the title is translated.
			this.menuPage.Lines = new string[]
			{
				Localize("MAIN MENU") + "    1/1"
			};
			// Null entries are empty slots, so each later item keeps its index in the array. INDEX
			// is the only item given a target page.
			this.menuPage.Items = new MenuPage.MenuItem[]
			{
				new MenuPage.MenuItem("CURRENT STATUS"),
				new MenuPage.MenuItem("FAULT HISTORY"),
				null,
				new MenuPage.MenuItem("IDENT/CONFIG"),
				new MenuPage.MenuItem("INPUT MONITORING"),
				new MenuPage.MenuItem("INDEX", PageBase.GetIndexPage()),
				null,
				null,
				new MenuPage.MenuItem("MAINTENANCE HISTORY"),
				null,
				null,
				new MenuPage.MenuItem("OIL QUANTITY")
			};
		}

		public override MenuPage[] getCDUPage() {
			// A new array is returned on each call, but it always wraps the one page built in the
			// constructor.
			return new MenuPage[] { this.menuPage };
		}

		private MenuPage menuPage;

		private DateTime lastUpdate;

		private bool isActive;
	}
}
