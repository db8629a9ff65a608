/*
 * Drives the fasten-belts and no-smoking signs from three-position switches and plays a chime when
 * a sign changes. Each slice, processState works out the wanted state with UncheckFunction or
 * CloseDatabase, passes it to the aircraft, plays the chime and stores it in seatBeltOn or
 * noSmokingOn, which the two IOGate callbacks return. Both signs need every listed power source to
 * be active.
 */
using System.Linq;

using BeldaLor;
using ObdeTro;
using GalveVio;

using CyvoTor;

namespace ZenreVio
{
	internal sealed class CommandToken : Element
	{
		#region Members

		ISwitch seatbeltSwitch;
		ISwitch noSmokingSwitch;
		PathTree aircraft;
		internal bool seatBeltOn;
		internal bool noSmokingOn;
		Audio seatbeltAudio;
		Audio nosmokingAudio;
		Element[] powerSource;
		#endregion

		#region Initialization
		
		public CommandToken(PathTree parentAircraft)
		{
			aircraft = parentAircraft;
			// IsPowered requires both DC bus 0 and transfer bus 0 to be active.
			powerSource = new Element[] { parentAircraft.electrical.DCBus[0], parentAircraft.electrical.transferBus[0] };


			// seatbelt sign audio
			seatbeltAudio = new Audio ("Sound_SeatbeltSign_ON", "Sign_On_Chime", false, null, true);

			// nosmoking sign audio
			nosmokingAudio = new Audio ("Sound_NosmokingSign_ON", "Sign_On_Chime", false, null, true);

			// seatbelt switch
			seatbeltSwitch = new Switch("FASTEN BELTS", GlobalEntityEnum.FASTEN_BELTS,
				BeldaLor.Domain.Misc, new string[] { "OFF", "AUTO", "ON" });

			// no smoking switch
			noSmokingSwitch = new Switch("NO SMOKING", GlobalEntityEnum.NO_SMOKING,
				BeldaLor.Domain.Misc, new string[] { "OFF", "AUTO", "ON" });

			new IOGate("FASTEN BELTS SIGN", BeldaLor.Domain.Misc, GlobalEntityEnum.FASTEN_BELTS_SIGN, new IOGate.calculateState(SeatbeltSignState));
			new IOGate("NO SMOKING SIGN", BeldaLor.Domain.Misc, GlobalEntityEnum.NO_SMOKING_SIGN, new IOGate.calculateState(NoSmokingSignState));
		}

		#endregion


		#region Processing (Time Slice)
		private bool IsPowered()
		{
			return powerSource.All(source => source.isActive());
		}

		/// <summary>
		/// Switch OFF forces the sign off and BRIGHT forces it on; any other position is automatic.
		/// In automatic, with the gear up and OrderServer true, the sign lights below 9700 only
		/// when the descent setup option is 1, so an altitude of 12000 gives false. Every other
		/// automatic case gives true.
		/// </summary>
		public bool UncheckFunction()
		{
			if(IsPowered() == false) return false;
			if(seatbeltSwitch.getState() == (int)IndicatorState.OFF)
				return false;
			if(seatbeltSwitch.getState() == (int)IndicatorState.BRIGHT)
				return true;
			if (aircraft.gearDown == false && aircraft.OrderServer())
			{
				if (aircraft.altitude < 9700)
					return OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.CockpitSetup_SeatbeltSign_OnWhenInDescent) == 1;
				return false;
			}
			return true;
		}

		public bool CloseDatabase()
		{
			if(IsPowered() == false) return false;
			if(noSmokingSwitch.getState() == (int)IndicatorState.OFF)
				return false;
			if(noSmokingSwitch.getState() == (int)IndicatorState.BRIGHT)
				return true;
			return aircraft.gearDown;
		}

		public override void processState()
		{
			base.processState();

			// Losing power clears both signs at once, with no chime.
			if (!IsPowered())
			{
				noSmokingOn = false;
				seatBeltOn = false;
				return;
			}
			
			if (noSmokingOn != CloseDatabase())
			{
				// A chime that is still playing is stopped and the stored flag stays unchanged, so
				// the mismatch remains and the new state is applied and chimed on a later slice.
				if (nosmokingAudio.playing)
				{
					nosmokingAudio.kill();
				}
				else
				{
					aircraft.EditEmulator(CloseDatabase());

					nosmokingAudio.play(1);
					noSmokingOn = CloseDatabase();
				}
			}

			if (seatBeltOn != UncheckFunction())
			{
				if (seatbeltAudio.playing)
				{
					seatbeltAudio.kill();
				}
				else
				{
					aircraft.AllocateToolbar(UncheckFunction());

					seatbeltAudio.play(1);
					seatBeltOn = UncheckFunction();
				}
			}
		}
		#endregion
		
		#region Cockpit Interaction Methods
		private bool SeatbeltSignState()
		{
			return seatBeltOn;
		}
		private bool NoSmokingSignState()
		{
			return noSmokingOn;
		}
		#endregion

	}
}
