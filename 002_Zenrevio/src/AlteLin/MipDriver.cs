/*
 * Drives a serial panel device by mapping global entity ids to register and bit positions and
 * forwarding its real work to handler delegates. The constructor fills three lookup tables.
 * Indicators get one register and bit each, analog entries get a register only, and switches get
 * an array of PortBit values built by CreateBits. Received bytes, text output, entity reads,
 * indicator and switch updates, refresh and analog output each fetch a delegate from
 * Module1.Invoke by a fixed number, cast it to the matching handler type and call it with this
 * instance, so the handler sees the same driver object.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AlteLin
{
	/// <summary>
	/// Implements four interfaces; only the members that fetch a handler, plus CreateTreeNode and
	/// DeviceName, produce results here.
	/// </summary>
	internal class MipDriver : HardwareReaderChannel, IPanelView, IDeviceNotifier, IHardwareProvider
	{
		/// <summary>
		/// Maps each indicator entity to exactly one register and one bit; filled once in the
		/// constructor, using registers 128 to 133, 135 and 144.
		/// </summary>
		private Dictionary<GlobalEntityEnum, MipDriver.PortBit> indicatorBits = new Dictionary<GlobalEntityEnum, MipDriver.PortBit>();

		/// <summary>
		/// Analog entries set only Register, so their Bit field keeps the struct default of 0.
		/// </summary>
		private Dictionary<GlobalEntityEnum, MipDriver.PortBit> analogRegisters = new Dictionary<GlobalEntityEnum, MipDriver.PortBit>();

		/// <summary>
		/// Each switch maps to an array of PortBit values produced by CreateBits for one register
		/// number.
		/// </summary>
		private Dictionary<GlobalEntityEnum, MipDriver.PortBit[]> switchBits = new Dictionary<GlobalEntityEnum, MipDriver.PortBit[]>();

		/// <summary>
		/// Both register dictionaries are keyed by a register byte and start empty; the constructor
		/// never writes to them.
		/// </summary>
		private Dictionary<byte, byte> registerValues = new Dictionary<byte, byte>();

		private Dictionary<byte, byte> lastRegisterValues = new Dictionary<byte, byte>();

		/// <summary>
		/// Both speed controls are created from the same index, 6.
		/// </summary>
		private PlaybackSpeedControl firstSpeedControl = PlaybackSpeedControl.FromIndex(6);

		private PlaybackSpeedControl secondSpeedControl = PlaybackSpeedControl.FromIndex(6);

		/// <summary>
		/// Field initializers run before the base constructor, so every table already exists when
		/// this body fills it; the base receives the port name, a fixed label and 38400.
		/// </summary>
		internal MipDriver(string portName) : base(portName, "Poldragonet MIP", 38400)
		{
			// Example: I_MIP_GEAR_RIGHT_TRANSIT is register 128, bit 6; register 128 holds seven
			// indicators on bits 6 down to 0.
			this.indicatorBits[GlobalEntityEnum.I_MIP_GEAR_RIGHT_TRANSIT] = new MipDriver.PortBit
			{
				Register = 128,
				Bit = 6
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_GEAR_LEFT_TRANSIT] = new MipDriver.PortBit
			{
				Register = 128,
				Bit = 5
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_GEAR_NOSE_TRANSIT] = new MipDriver.PortBit
			{
				Register = 128,
				Bit = 4
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_LE_FLAP_TRANSIT] = new MipDriver.PortBit
			{
				Register = 128,
				Bit = 3
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_LE_FLAP_EXT] = new MipDriver.PortBit
			{
				Register = 128,
				Bit = 2
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ANTI_SKID_INOP] = new MipDriver.PortBit
			{
				Register = 128,
				Bit = 1
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_AUTOBRAKE_DISARM] = new MipDriver.PortBit
			{
				Register = 128,
				Bit = 0
			};
			// The three gear-down indicators reuse bits 6, 5 and 4, as the transit indicators do,
			// but on register 129 instead of 128.
			this.indicatorBits[GlobalEntityEnum.I_MIP_GEAR_RIGHT_DOWN] = new MipDriver.PortBit
			{
				Register = 129,
				Bit = 6
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_GEAR_LEFT_DOWN] = new MipDriver.PortBit
			{
				Register = 129,
				Bit = 5
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_GEAR_NOSE_DOWN] = new MipDriver.PortBit
			{
				Register = 129,
				Bit = 4
			};
			// Register 130 entries are listed with bits 7, 5, 6 rather than in bit order; order of
			// assignment has no effect because each key is a distinct entity.
			this.indicatorBits[GlobalEntityEnum.I_MIP_STAB_OUT_OF_TRIM] = new MipDriver.PortBit
			{
				Register = 130,
				Bit = 7
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_SPOILER_ARMED] = new MipDriver.PortBit
			{
				Register = 130,
				Bit = 5
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_SPEEDBRAKE_DO_NOT_ARM] = new MipDriver.PortBit
			{
				Register = 130,
				Bit = 6
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_APR_1] = new MipDriver.PortBit
			{
				Register = 130,
				Bit = 4
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_ATR_1] = new MipDriver.PortBit
			{
				Register = 130,
				Bit = 3
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_APA_1] = new MipDriver.PortBit
			{
				Register = 130,
				Bit = 2
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_ATA_1] = new MipDriver.PortBit
			{
				Register = 130,
				Bit = 1
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_FMC_1] = new MipDriver.PortBit
			{
				Register = 130,
				Bit = 0
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_BELOW_GS_CP] = new MipDriver.PortBit
			{
				Register = 131,
				Bit = 0
			};
			// Registers 132 and 135 each use all eight bits, 7 down to 0, with one entity per bit.
			this.indicatorBits[GlobalEntityEnum.I_MC_ELEC] = new MipDriver.PortBit
			{
				Register = 132,
				Bit = 7
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_APU] = new MipDriver.PortBit
			{
				Register = 132,
				Bit = 6
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_OVHT] = new MipDriver.PortBit
			{
				Register = 132,
				Bit = 5
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_FLT_CONT] = new MipDriver.PortBit
			{
				Register = 132,
				Bit = 4
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_IRS] = new MipDriver.PortBit
			{
				Register = 132,
				Bit = 3
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_FUEL] = new MipDriver.PortBit
			{
				Register = 132,
				Bit = 2
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_CP] = new MipDriver.PortBit
			{
				Register = 132,
				Bit = 1
			};
			this.indicatorBits[GlobalEntityEnum.I_FW_CP] = new MipDriver.PortBit
			{
				Register = 132,
				Bit = 0
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_GPWS_INOP] = new MipDriver.PortBit
			{
				Register = 133,
				Bit = 7
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_SPOILER_EXTEND] = new MipDriver.PortBit
			{
				Register = 133,
				Bit = 6
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_BELOW_GS_FO] = new MipDriver.PortBit
			{
				Register = 133,
				Bit = 5
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_APR_2] = new MipDriver.PortBit
			{
				Register = 133,
				Bit = 4
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_ATR_2] = new MipDriver.PortBit
			{
				Register = 133,
				Bit = 3
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_APA_2] = new MipDriver.PortBit
			{
				Register = 133,
				Bit = 2
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_ATA_2] = new MipDriver.PortBit
			{
				Register = 133,
				Bit = 1
			};
			this.indicatorBits[GlobalEntityEnum.I_MIP_ASA_FMC_2] = new MipDriver.PortBit
			{
				Register = 133,
				Bit = 0
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_ANTIICE] = new MipDriver.PortBit
			{
				Register = 135,
				Bit = 7
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_HYDRAULICS] = new MipDriver.PortBit
			{
				Register = 135,
				Bit = 6
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_DOORS] = new MipDriver.PortBit
			{
				Register = 135,
				Bit = 5
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_ENG] = new MipDriver.PortBit
			{
				Register = 135,
				Bit = 4
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_OVERHEAD] = new MipDriver.PortBit
			{
				Register = 135,
				Bit = 3
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_AIRCOND] = new MipDriver.PortBit
			{
				Register = 135,
				Bit = 2
			};
			this.indicatorBits[GlobalEntityEnum.I_MC_FO] = new MipDriver.PortBit
			{
				Register = 135,
				Bit = 1
			};
			this.indicatorBits[GlobalEntityEnum.I_FW_FO] = new MipDriver.PortBit
			{
				Register = 135,
				Bit = 0
			};
			// Two B_ entities also live in indicatorBits, on bits 0 and 1 of register 144, so they
			// take the same single-bit path as the indicators.
			this.indicatorBits[GlobalEntityEnum.B_MIP_AUTOBRAKE_RESET] = new MipDriver.PortBit
			{
				Register = 144,
				Bit = 0
			};
			this.indicatorBits[GlobalEntityEnum.B_OVERHEAD_BACKLIGHT_MASTER] = new MipDriver.PortBit
			{
				Register = 144,
				Bit = 1
			};
			// Analog registers assigned here are 65, 66, 68, 69, 70 and 71, one entity each.
			this.analogRegisters[GlobalEntityEnum.A_MIP_BRIGHTNESS_LO] = new MipDriver.PortBit
			{
				Register = 66
			};
			this.analogRegisters[GlobalEntityEnum.A_MIP_BRIGHTNESS_LI] = new MipDriver.PortBit
			{
				Register = 65
			};
			this.analogRegisters[GlobalEntityEnum.A_MIP_BRIGHTNESS_RI] = new MipDriver.PortBit
			{
				Register = 70
			};
			this.analogRegisters[GlobalEntityEnum.A_MIP_BRIGHTNESS_RO] = new MipDriver.PortBit
			{
				Register = 71
			};
			this.analogRegisters[GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_U] = new MipDriver.PortBit
			{
				Register = 68
			};
			this.analogRegisters[GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_L] = new MipDriver.PortBit
			{
				Register = 69
			};
			// Switch tables pass a register number from 0 to 9 and a list of ints to CreateBits;
			// several switches share a register, as gear and autobrake share register 0 with bit
			// lists 7, 6 and 1, 0, 2 to 5 that do not overlap.
			this.switchBits[GlobalEntityEnum.S_MIP_GEAR] = MipDriver.PortBit.CreateBits(0, new int[]
			{
				-1,
				7,
				6
			});
			this.switchBits[GlobalEntityEnum.S_MIP_AUTOBRAKE] = MipDriver.PortBit.CreateBits(0, new int[]
			{
				1,
				0,
				2,
				3,
				4,
				5
			});
			this.switchBits[GlobalEntityEnum.S_MIP_FUELFLOW] = MipDriver.PortBit.CreateBits(1, new int[]
			{
				-1,
				7,
				6
			});
			this.switchBits[GlobalEntityEnum.S_MIP_N1_SET] = MipDriver.PortBit.CreateBits(1, new int[]
			{
				2,
				0,
				1,
				3
			});
			// SPDREF takes seven entries on register 2, listed as bits 6 down to 0.
			this.switchBits[GlobalEntityEnum.S_MIP_SPDREF] = MipDriver.PortBit.CreateBits(2, new int[]
			{
				6,
				5,
				4,
				3,
				2,
				1,
				0
			});
			this.switchBits[GlobalEntityEnum.S_MFD_ENG] = MipDriver.PortBit.CreateBits(3, new int[]
			{
				-1,
				3
			});
			this.switchBits[GlobalEntityEnum.S_MFD_SYS] = MipDriver.PortBit.CreateBits(3, new int[]
			{
				-1,
				2
			});
			// The captain and first officer DU switches use identical bit lists, on registers 4
			// and 7 respectively.
			this.switchBits[GlobalEntityEnum.S_MIP_LOWER_DU_CAPT] = MipDriver.PortBit.CreateBits(4, new int[]
			{
				-1,
				6,
				7
			});
			this.switchBits[GlobalEntityEnum.S_MIP_MAIN_DU_CAPT] = MipDriver.PortBit.CreateBits(4, new int[]
			{
				2,
				1,
				3,
				4,
				5
			});
			this.switchBits[GlobalEntityEnum.S_MIP_LIGHTTEST] = MipDriver.PortBit.CreateBits(5, new int[]
			{
				-1,
				6,
				5
			});
			// The ASA test, FMC, AT and AP switches repeat the same bit lists on register 5 for
			// side 1 and register 8 for side 2.
			this.switchBits[GlobalEntityEnum.S_ASA_TEST_1] = MipDriver.PortBit.CreateBits(5, new int[]
			{
				-1,
				3,
				4
			});
			this.switchBits[GlobalEntityEnum.S_ASA_FMC1] = MipDriver.PortBit.CreateBits(5, new int[]
			{
				-1,
				2
			});
			this.switchBits[GlobalEntityEnum.S_ASA_AT1] = MipDriver.PortBit.CreateBits(5, new int[]
			{
				-1,
				1
			});
			this.switchBits[GlobalEntityEnum.S_ASA_AP1] = MipDriver.PortBit.CreateBits(5, new int[]
			{
				-1,
				0
			});
			this.switchBits[GlobalEntityEnum.S_RECALL_CP] = MipDriver.PortBit.CreateBits(6, new int[]
			{
				-1,
				2
			});
			this.switchBits[GlobalEntityEnum.S_MC_ACK_CP] = MipDriver.PortBit.CreateBits(6, new int[]
			{
				-1,
				1
			});
			this.switchBits[GlobalEntityEnum.S_FIRE_CUTOUT_CP] = MipDriver.PortBit.CreateBits(6, new int[]
			{
				-1,
				0
			});
			this.switchBits[GlobalEntityEnum.S_MIP_LOWER_DU_FO] = MipDriver.PortBit.CreateBits(7, new int[]
			{
				-1,
				6,
				7
			});
			this.switchBits[GlobalEntityEnum.S_MIP_MAIN_DU_FO] = MipDriver.PortBit.CreateBits(7, new int[]
			{
				2,
				1,
				3,
				4,
				5
			});
			this.switchBits[GlobalEntityEnum.S_ASA_TEST_2] = MipDriver.PortBit.CreateBits(8, new int[]
			{
				-1,
				3,
				4
			});
			this.switchBits[GlobalEntityEnum.S_ASA_FMC2] = MipDriver.PortBit.CreateBits(8, new int[]
			{
				-1,
				2
			});
			this.switchBits[GlobalEntityEnum.S_ASA_AT2] = MipDriver.PortBit.CreateBits(8, new int[]
			{
				-1,
				1
			});
			this.switchBits[GlobalEntityEnum.S_ASA_AP2] = MipDriver.PortBit.CreateBits(8, new int[]
			{
				-1,
				0
			});
			// Register 9 carries seven switches that each list -1 and one bit; the bit values are
			// 7, 6, 5, 4, 2, 1 and 0.
			this.switchBits[GlobalEntityEnum.S_GPWS_TERRAIN_INHIBIT] = MipDriver.PortBit.CreateBits(9, new int[]
			{
				-1,
				7
			});
			this.switchBits[GlobalEntityEnum.S_GPWS_GEAR_INHIBIT] = MipDriver.PortBit.CreateBits(9, new int[]
			{
				-1,
				6
			});
			this.switchBits[GlobalEntityEnum.S_GPWS_FLAP_INHIBIT] = MipDriver.PortBit.CreateBits(9, new int[]
			{
				-1,
				5
			});
			this.switchBits[GlobalEntityEnum.S_GPWS_SYS_TEST] = MipDriver.PortBit.CreateBits(9, new int[]
			{
				-1,
				4
			});
			this.switchBits[GlobalEntityEnum.S_RECALL_FO] = MipDriver.PortBit.CreateBits(9, new int[]
			{
				-1,
				2
			});
			this.switchBits[GlobalEntityEnum.S_MC_ACK_FO] = MipDriver.PortBit.CreateBits(9, new int[]
			{
				-1,
				1
			});
			this.switchBits[GlobalEntityEnum.S_FIRE_CUTOUT_FO] = MipDriver.PortBit.CreateBits(9, new int[]
			{
				-1,
				0
			});
		}

		/// <summary>
		/// Overrides the base hook. It fetches entry 5303, casts it to SendBytesHandler and passes
		/// this driver with the received list; a wrong delegate type raises InvalidCastException.
		/// </summary>
		protected override void OnBytesReceived(List<byte> data)
		{
			// The bare throw rethrows with the original stack trace, so any handler exception
			// reaches the caller unchanged; the other handler-backed members repeat this pattern.
			try
			{
				((MipDriver.SendBytesHandler)Module1.Invoke.Invoke(5303)).Invoke(this, data);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Private, so text output reaches the device only through code that holds this driver; it
		/// forwards to entry 5304 with the string.
		/// </summary>
		private void SetText(string text)
		{
			try
			{
				((MipDriver.SetTextHandler)Module1.Invoke.Invoke(5304)).Invoke(this, text);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns whatever entry 5305 returns for the entity, null included, so callers must treat
		/// a missing value as possible.
		/// </summary>
		public int? GetEntityValue(GlobalEntityId entityId)
		{
			try
			{
				return ((MipDriver.GetValueHandler)Module1.Invoke.Invoke(5305)).Invoke(this, entityId);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Forwards the entity id and state to entry 5306.
		/// </summary>
		public void SetIndicator(GlobalEntityId entityId, IndicatorState state)
		{
			try
			{
				((MipDriver.SetIndicatorHandler)Module1.Invoke.Invoke(5306)).Invoke(this, entityId, state);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Forwards the entity id and boolean to entry 5307.
		/// </summary>
		public void SetSwitch(GlobalEntityId entityId, bool value)
		{
			try
			{
				((MipDriver.SetSwitchHandler)Module1.Invoke.Invoke(5307)).Invoke(this, entityId, value);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReportAnalog(GlobalEntityId entityId, double value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIndicator(GlobalEntityId entityId, double value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReportSwitchPair(GlobalEntityId entityId, bool first, bool second)
		{
		}

		/// <summary>
		/// Builds a new node with fixed text on every call, so callers get a separate instance each
		/// time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeNode CreateTreeNode()
		{
			return new TreeNode("Poldragonet MIP driver");
		}

		/// <summary>
		/// Returns the shared default name from PanelSupportProvider, not the label passed to the
		/// base constructor.
		/// </summary>
		public string DeviceName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return PanelSupportProvider.DefaultDeviceName;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetColorMap(Dictionary<IndicatorColor, int[]> colorMap)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPowered(bool powered)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDualIndicator(HardwareAddress address, bool first, bool second)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBacklight(bool on)
		{
		}

		/// <summary>
		/// Forwards only this driver to entry 5308, which takes no other input.
		/// </summary>
		public void Refresh4()
		{
			try
			{
				((MipDriver.RefreshHandler)Module1.Invoke.Invoke(5308)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnStop()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Shutdown()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> hardwareMap)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool? GetHardwareState(HardwareAddress address)
		{
			return default(bool?);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int? ReadValue(HardwareAddress address, int minimum, int maximum)
		{
			return default(int?);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int? ReadIndex(HardwareAddress address)
		{
			return default(int?);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int? FindHardwareIndex(HardwareAddress address)
		{
			return default(int?);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIndicator(HardwareAddress address, IndicatorDisplay display)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIndicator(HardwareAddress address, bool on)
		{
		}

		/// <summary>
		/// Of the HardwareAddress SetIndicator overloads, this double-valued one is the only one
		/// backed by a handler, entry 5309.
		/// </summary>
		public void SetIndicator(HardwareAddress address, double value)
		{
			try
			{
				((MipDriver.SetAnalogHandler)Module1.Invoke.Invoke(5309)).Invoke(this, address, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Value type, so each dictionary holds its own copy; changing a copy read from a table
		/// leaves the stored entry untouched.
		/// </summary>
		private struct PortBit
		{
			/// <summary>
			/// Static, so the handler gets no driver instance, only the register and bit list;
			/// params lets callers pass either an array or loose ints.
			/// </summary>
			public static PortBit[] CreateBits(byte register, params int[] bits)
			{
				try
				{
					return ((MipDriver.PortBit.CreateBitsHandler)Module1.Invoke.Invoke(5310)).Invoke(register, bits);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Register number the entry belongs to, shared by all entries one CreateBits call
			/// returns.
			/// </summary>
			public byte Register;

			/// <summary>
			/// Bit position within Register; left at 0 for analog entries.
			/// </summary>
			public byte Bit;

			/// <summary>
			/// Delegate type that entry 5310 must match for CreateBits to cast it.
			/// </summary>
			private delegate MipDriver.PortBit[] CreateBitsHandler(byte register, params int[] bits);
		}

		/// <summary>
		/// Each handler delegate takes the driver first, then the same arguments as the member that
		/// calls it, so the handler works on the calling instance.
		/// </summary>
		private delegate void SendBytesHandler(MipDriver driver, List<byte> data);

		private delegate void SetTextHandler(MipDriver driver, string text);

		private delegate int? GetValueHandler(MipDriver driver, GlobalEntityId entityId);

		private delegate void SetIndicatorHandler(MipDriver driver, GlobalEntityId entityId, IndicatorState state);

		private delegate void SetSwitchHandler(MipDriver driver, GlobalEntityId entityId, bool value);

		private delegate void RefreshHandler(MipDriver driver);

		/// <summary>
		/// Matches the double-valued SetIndicator overload, passing its address and value after the
		/// driver.
		/// </summary>
		private delegate void SetAnalogHandler(MipDriver driver, HardwareAddress address, double value);
	}
}
