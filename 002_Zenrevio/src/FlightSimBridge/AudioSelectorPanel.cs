/*
 * Builds one audio selector panel and exposes its state as data points. The panel index (0 to 3)
 * picks the label prefix, the filter-mode entity and the per-panel entity offset. The constructor
 * creates a filter-mode button, a RadioVolume per audio channel, a speaker channel and six output
 * selectors. Each RadioVolume registers its own volume input, receive toggle and lights, and some
 * also get send and call controls. Only some channels go into the `volumes` dictionary, and that
 * dictionary alone drives `IsRadioSelected`, `ResolveSelectedRadio` and `GetRadioPriority`. The
 * selector and filter-mode controls feed the boolean data points that `FilterType` combines.
 */
using ObdeTro;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BeldaLor;

namespace FlightSimBridge
{
	/// <summary>
	/// An audio selector panel is one of four versions: captain, FO, OBS or INST
	/// </summary>
	internal partial class AudioSelectorPanel : BaseSystem
	{
		/// <summary>
		/// Index into PanelPrefixes (0 captain, 1 FO, 2 OBS, 3 INST). Any other value makes the
		/// constructor throw at `PanelPrefixes[index]` before the body runs.
		/// </summary>
		private int panelIndex;

		private PanelHost host;

		/// <summary>
		/// Starts null. While it holds a value, GetRadioPriority skips the scan and returns 64.
		/// </summary>
		private GlobalEntityEnum? entityOverride = null;

		/// <summary>
		/// Three-state button whose states are "B", "V" and "R". IsFilterLocked treats identity
		/// number 0 as B.
		/// </summary>
		private IFlightIdentity filterModeControl;

		private LabelControl boomSelector;

		private LabelControl maskSelector;

		private LabelControl rtSelector;

		private LabelControl icSelector;

		private LabelControl altSelector;

		private RadioVolume speakerVolume;

		private IFlightIdentity extraIdentity;

		private LabelControl selectedOutput;

		/// <summary>
		/// True only for the captain panel, index 0.
		/// </summary>
		private bool IsMainPanel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return panelIndex == 0;
			}
		}

		/// <summary>
		/// True only for the FO panel, index 1.
		/// </summary>
		[DataPoint]
		public bool IsFilterActive => panelIndex==1;

		public LabelControl SelectedOutput
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedOutput;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedOutput = value;
			}
		}

		/// <summary>*
		/// B filter mode
		/// </summary>
		[DataPoint]
		public bool IsFilterLocked => filterModeControl.GetIdentityNumber() == 0;

		/// <summary>
		/// V filter mode
		/// </summary>
		[DataPoint]
		public bool IsIcSelected => icSelector.GetIdentityNumber();

		/// <summary>
		/// R filter mode
		/// </summary>
		[DataPoint]
		public bool IsMaskSelected => maskSelector.GetIdentityNumber();

		[DataPoint]
		public bool IsBoomSelected => boomSelector.GetIdentityNumber();

		[DataPoint]
		public bool IsSpeakerEnabled => speakerVolume.IsEnabled;

		[DataPoint]
		public int SpeakerIndex => speakerVolume.VolumeSlot;

		/// <summary>
		/// Position matches the panel index. Each prefix ends in a space, so labels join directly,
		/// e.g. "ASP FO " + "VHF 1 vol" + " volume".
		/// </summary>
		private static string[] PanelPrefixes = new string[] { "ASP ", "ASP FO ", "ASP OBS ", "ASP INST " };

		/// <summary>
		/// B wins over R, and R wins over V. If the filter control is at 0 the result is B whatever
		/// the selectors say. Otherwise mask gives R, then IC gives V, else None. For example,
		/// control at 1, mask off and IC on gives V.
		/// </summary>
		public FilterTypeEnum FilterType
		{
			get
			{
				if (!IsFilterLocked)
				{
					if (!IsMaskSelected)
					{
						if (!IsIcSelected)
						{
							return FilterTypeEnum.None;
						}
						return FilterTypeEnum.V;
					}
					return FilterTypeEnum.R;
				}
				return FilterTypeEnum.B;
			}
		}

		/// <summary>
		/// Does nothing for this panel; the level passed in is ignored.
		/// </summary>
		public override void ApplyLevel(double level)
		{
		}

		/// <summary>
		/// Holds COM1, COM2, NAV1, NAV2, ADF1, ADF2 and Marker. The VHF 3, HF, FLT, SVC, PA and
		/// speaker channels are not stored here, so lookups through this dictionary never see them.
		/// </summary>
		private readonly Dictionary<RadioIDEnum, RadioVolume> volumes = new Dictionary<RadioIDEnum, RadioVolume>();

		/// <summary>
		/// Returns the radioId of the first enabled entry in the dictionary's enumeration order.
		/// Returns null when `enabled` is false or when no entry is enabled.
		/// </summary>
		private RadioIDEnum? ResolveSelectedRadio(bool enabled)
		{
			if (!enabled)
			{
				return null;
			}
			foreach (RadioVolume value in volumes.Values)
			{
				if (value.IsEnabled)
				{
					return value.radioId;
				}
			}
			return null;
		}

		public AudioSelectorPanel(int index, PanelHost panelHost, IFlightIdentity rtIdentity = null, IFlightIdentity icIdentity = null, IFlightIdentity extra = null)
			: base(PanelPrefixes[index])
		{
			panelIndex = index;
			host = panelHost;
			extraIdentity = extra;
			string text = PanelPrefixes[index];

			// Index 0 uses the captain entity and 1 the FO entity. Any other index, INST included,
			// uses the OBS entity. Pressing the button runs an empty action.
			filterModeControl = new ButtonControl(text + " filter mode", EntityLookup.Get((index == 0) ? GlobalEntityEnum.S_ASP_SEL_RADIO_FILTERS : ((index == 1) ? GlobalEntityEnum.S_ASP_SEL_RADIO_FILTERS_FO : GlobalEntityEnum.S_ASP_SEL_RADIO_FILTERS_OBS)), Availability.Limited, new ButtonControl.ButtonAction((button, state) => { }), new string[] { "B", "V", "R" });

			// Each RadioVolume receives captain entities and maps them to this panel itself via
			// ResolveEntity.
			volumes[RadioIDEnum.COM1] = new RadioVolume(this, "VHF 1 vol", RadioIDEnum.COM1, index, GlobalEntityEnum.S_ASP_VHF_1_REC, GlobalEntityEnum.S_ASP_VHF_1_REC_LATCH, GlobalEntityEnum.I_ASP_VHF_1_REC, GlobalEntityEnum.A_ASP_VHF_1_VOLUME, GlobalEntityEnum.S_ASP_VHF_1_SEND, GlobalEntityEnum.I_ASP_VHF_1_SEND, GlobalEntityEnum.I_ASP_VHF_1_CALL);
			volumes[RadioIDEnum.COM2] = new RadioVolume(this, "VHF 2 vol", RadioIDEnum.COM2, index, GlobalEntityEnum.S_ASP_VHF_2_REC, GlobalEntityEnum.S_ASP_VHF_2_REC_LATCH, GlobalEntityEnum.I_ASP_VHF_2_REC, GlobalEntityEnum.A_ASP_VHF_2_VOLUME, GlobalEntityEnum.S_ASP_VHF_2_SEND, GlobalEntityEnum.I_ASP_VHF_2_SEND, GlobalEntityEnum.I_ASP_VHF_2_CALL);
			// These channels register their controls but are not kept. FLT, SVC and PA pass a null
			// radio, so no level handler is attached for them.
			new RadioVolume(this, "VHF 3 vol", RadioIDEnum.COM3, index, GlobalEntityEnum.S_ASP_VHF_3_REC, GlobalEntityEnum.S_ASP_VHF_3_REC_LATCH, GlobalEntityEnum.I_ASP_VHF_3_REC, GlobalEntityEnum.A_ASP_VHF_3_VOLUME, GlobalEntityEnum.S_ASP_VHF_3_SEND, GlobalEntityEnum.I_ASP_VHF_3_SEND, GlobalEntityEnum.I_ASP_VHF_3_CALL);
			new RadioVolume(this, "HF 1", RadioIDEnum.HF1, index, GlobalEntityEnum.S_ASP_HF_1_REC, GlobalEntityEnum.S_ASP_HF_1_REC_LATCH, GlobalEntityEnum.I_ASP_HF_1_REC, GlobalEntityEnum.A_ASP_HF_1_VOLUME, GlobalEntityEnum.S_ASP_HF_1_SEND, GlobalEntityEnum.I_ASP_HF_1_SEND, GlobalEntityEnum.I_ASP_HF_1_CALL);
			new RadioVolume(this, "HF 2", RadioIDEnum.HF2, index, GlobalEntityEnum.S_ASP_HF_2_REC, GlobalEntityEnum.S_ASP_HF_2_REC_LATCH, GlobalEntityEnum.I_ASP_HF_2_REC, GlobalEntityEnum.A_ASP_HF_2_VOLUME, GlobalEntityEnum.S_ASP_HF_2_SEND, GlobalEntityEnum.I_ASP_HF_2_SEND, GlobalEntityEnum.I_ASP_HF_2_CALL);
			new RadioVolume(this, "FLT vol", null, index, GlobalEntityEnum.S_ASP_FLT_REC, GlobalEntityEnum.S_ASP_FLT_REC_LATCH, GlobalEntityEnum.I_ASP_FLT_REC, GlobalEntityEnum.A_ASP_FLT_VOLUME, GlobalEntityEnum.S_ASP_FLT_SEND, GlobalEntityEnum.I_ASP_FLT_SEND, GlobalEntityEnum.I_ASP_FLT_CALL);
			new RadioVolume(this, "SVC vol", null, index, GlobalEntityEnum.S_ASP_SVC_REC, GlobalEntityEnum.S_ASP_SVC_REC_LATCH, GlobalEntityEnum.I_ASP_SVC_REC, GlobalEntityEnum.A_ASP_SVC_VOLUME, GlobalEntityEnum.S_ASP_SVC_SEND, GlobalEntityEnum.I_ASP_SVC_SEND, GlobalEntityEnum.I_ASP_SVC_CALL);
			// PA gets send controls but no call indicator.
			new RadioVolume(this, "PA vol", null, index, GlobalEntityEnum.S_ASP_PA_REC, GlobalEntityEnum.S_ASP_PA_REC_LATCH, GlobalEntityEnum.I_ASP_PA_REC, GlobalEntityEnum.A_ASP_PA_VOLUME, GlobalEntityEnum.S_ASP_PA_SEND, GlobalEntityEnum.I_ASP_PA_SEND);
			// NAV, ADF and Marker get only receive, latch, indicator and volume entities, with no
			// send or call controls.
			volumes[RadioIDEnum.NAV1] = new RadioVolume(this, "NAV 1 vol", RadioIDEnum.NAV1, index, GlobalEntityEnum.S_ASP_NAV_1_REC, GlobalEntityEnum.S_ASP_NAV_1_REC_LATCH, GlobalEntityEnum.I_ASP_NAV_1_REC, GlobalEntityEnum.A_ASP_NAV_1_VOLUME);
			volumes[RadioIDEnum.NAV2] = new RadioVolume(this, "NAV 2 vol", RadioIDEnum.NAV2, index, GlobalEntityEnum.S_ASP_NAV_2_REC, GlobalEntityEnum.S_ASP_NAV_2_REC_LATCH, GlobalEntityEnum.I_ASP_NAV_2_REC, GlobalEntityEnum.A_ASP_NAV_2_VOLUME);
			volumes[RadioIDEnum.ADF1] = new RadioVolume(this, "ADF 1 vol", RadioIDEnum.ADF1, index, GlobalEntityEnum.S_ASP_ADF_1_REC, GlobalEntityEnum.S_ASP_ADF_1_REC_LATCH, GlobalEntityEnum.I_ASP_ADF_1_REC, GlobalEntityEnum.A_ASP_ADF_1_VOLUME);
			volumes[RadioIDEnum.ADF2] = new RadioVolume(this, "ADF 2 vol", RadioIDEnum.ADF2, index, GlobalEntityEnum.S_ASP_ADF_2_REC, GlobalEntityEnum.S_ASP_ADF_2_REC_LATCH, GlobalEntityEnum.I_ASP_ADF_2_REC, GlobalEntityEnum.A_ASP_ADF_2_VOLUME);
			// COM1 starts as the enabled radio. Activate goes through IsEnabled, so the change
			// also refreshes COM1's volume input.
			volumes[RadioIDEnum.COM1].Activate();
			volumes[RadioIDEnum.Marker] = new RadioVolume(this, "Marker vol", RadioIDEnum.Marker, index, GlobalEntityEnum.S_ASP_MARKER_REC, GlobalEntityEnum.S_ASP_MARKER_REC_LATCH, GlobalEntityEnum.I_ASP_MARKER_REC, GlobalEntityEnum.A_ASP_MARKER_VOLUME);
			// Kept outside the dictionary. It backs IsSpeakerEnabled and SpeakerIndex.
			speakerVolume = new RadioVolume(this, "Spkr vol", null, index, GlobalEntityEnum.S_ASP_SPKR_REC, GlobalEntityEnum.S_ASP_SPKR_REC_LATCH, GlobalEntityEnum.I_ASP_SPKR_REC, GlobalEntityEnum.A_ASP_SPKR_VOLUME);
			// The Normal selector's result is not stored. Only RT and IC receive the optional
			// identities from the constructor.
			altSelector = RadioVolume.CreateSelector("Alternate Selected", "ASP Alt Out", GlobalEntityEnum.S_ASP_ALT, GlobalEntityEnum.B_ASP_ALT, index);
			RadioVolume.CreateSelector("Normal Selected", "ASP Norm Out", GlobalEntityEnum.S_ASP_NORM, GlobalEntityEnum.B_ASP_NORM, index);
			boomSelector = RadioVolume.CreateSelector("Boom Selected", "ASP Boom Out", GlobalEntityEnum.S_ASP_BOOM, GlobalEntityEnum.B_ASP_BOOM, index);
			maskSelector = RadioVolume.CreateSelector("Mask Selected", "ASP Mask Out", GlobalEntityEnum.S_ASP_MASK, GlobalEntityEnum.B_ASP_MASK, index);
			rtSelector = RadioVolume.CreateSelector("RT Selected", "ASP RT Out", GlobalEntityEnum.S_ASP_RT, GlobalEntityEnum.B_ASP_RT, index, rtIdentity);
			icSelector = RadioVolume.CreateSelector("IC Selected", "ASP IC Out", GlobalEntityEnum.S_ASP_IC, GlobalEntityEnum.B_ASP_IC, index, icIdentity);
		}

		/// <summary>
		/// Returns the enum value of the enabled radio found by ResolveSelectedRadio. It returns 64
		/// when the override is set or no stored radio is enabled. With COM1 enabled and no
		/// override, the result is `(int)RadioIDEnum.COM1`.
		/// </summary>
		public int GetRadioPriority(RadioIDEnum radio)
		{
			RadioIDEnum? radioIDEnum = ResolveSelectedRadio(!entityOverride.HasValue);
			if (!radioIDEnum.HasValue)
			{
				return 64;
			}
			return (int)radioIDEnum.Value;
		}

		/// <summary>
		/// The ContainsKey guard makes radios absent from the dictionary, such as COM3, HF1 and
		/// HF2, report false instead of throwing.
		/// </summary>
		internal bool IsRadioSelected(RadioIDEnum radio)
		{
			if (volumes.ContainsKey(radio))
			{
				return volumes[radio].IsEnabled;
			}
			return false;
		}

		/// <summary>
		/// Represents a part of panel - audioman TX/RX/switch etc
		/// </summary>
		private partial class RadioVolume
		{
			/// <summary>
			/// The receive entity after mapping to this panel's index.
			/// </summary>
			public GlobalEntityEnum Entity;

			/// <summary>
			/// Null for FLT, SVC, PA and the speaker channel.
			/// </summary>
			internal RadioIDEnum? radioId;

			private bool enabled;

			private AnalogInput volumeInput;

			/// <summary>
			/// The setter returns early when the value is unchanged, so volumeInput.Update runs
			/// only on a real change.
			/// </summary>
			public bool IsEnabled
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return enabled;
				}
				set
				{
					if (enabled == value)
					{
						return;
					}
					enabled = value;
					volumeInput.Update();
				}
			}

			/// <summary>
			/// Index 0 returns the entity unchanged. The constructor runs every entity through
			/// here, so callers always pass captain entities.
			/// </summary>
			internal static GlobalEntityEnum ResolveEntity(GlobalEntityEnum entity, int index)
			{
				if (index == 0)
				{
					return entity;
				}
				// Entities for the FO and OBS panels are taken to sit 57 values below those of the
				// panel before them; INST shares the OBS entities, as its filter mode does. For
				// example, a captain entity with value 500 maps to 443 on the FO panel and to 386
				// on the OBS and INST panels.
				return (GlobalEntityEnum)((int)entity - (index == 1 ? 57 : 114));
			}

			/// <summary>
			/// All entities are mapped to this panel first, then the controls are created. The
			/// level handler is attached only when a radio is given. Send, send-bar and call
			/// controls are created only for the optional entities that are supplied.
			/// </summary>
			public RadioVolume(AudioSelectorPanel panel, string label, RadioIDEnum? radio, int index, GlobalEntityEnum recEntity, GlobalEntityEnum latchEntity, GlobalEntityEnum recIndicator, GlobalEntityEnum volumeEntity, GlobalEntityEnum? sendEntity = null, GlobalEntityEnum? sendIndicator = null, GlobalEntityEnum? callIndicator = null)
			{
				radioId = radio;
				recEntity = ResolveEntity(recEntity, index);
				recIndicator = ResolveEntity(recIndicator, index);
				volumeEntity = ResolveEntity(volumeEntity, index);
				// A missing optional entity stays null and its control is skipped below.
				sendEntity = ((sendEntity != null) ? new GlobalEntityEnum?(ResolveEntity(sendEntity.Value, index)) : ((GlobalEntityEnum?)null));
				sendIndicator = ((sendIndicator == null) ? null : new GlobalEntityEnum?(ResolveEntity(sendIndicator.Value, index)));
				latchEntity = ResolveEntity(latchEntity, index);
				callIndicator = ((callIndicator != null) ? new GlobalEntityEnum?(ResolveEntity(callIndicator.Value, index)) : ((GlobalEntityEnum?)null));
				Entity = recEntity;
				string text = ((index == 0) ? PanelPrefixes[index] : PanelPrefixes[index]);
				volumeInput = new AnalogInput(text + label + " volume", Availability.Always, EntityLookup.Get(volumeEntity));
				if (radio.HasValue)
				{
					volumeInput.ValueChanged += new AnalogInput.ValueChangedHandler(HandleLevelChanged);
				}
				// Called after the handler, if any, has been attached.
				volumeInput.Update();
				new ToggleSwitch(text + label, EntityLookup.Get(recEntity), EntityLookup.Get(latchEntity), Availability.Always, HandleSelected);
				new IndicatorLight(text + label, EntityLookup.Get(recIndicator), Availability.Always, new IndicatorLight.IndicatorStateGetter(GetIndicatorState));
				if (sendEntity.HasValue)
				{
					// Two-state button whose presses go to SetIndicator.
					new ButtonControl(text + label + " send", EntityLookup.Get(sendEntity.Value), Availability.Always, new ButtonControl.ButtonAction(SetIndicator), new string[] { "Normal", "Pushed" });
				}
				if (sendIndicator.HasValue)
				{
					new IndicatorLight(text + label + " send bar", EntityLookup.Get(sendIndicator.Value), Availability.Always, new IndicatorLight.IndicatorStateGetter(GetSendIndicator));
				}
				if (callIndicator.HasValue)
				{
					new IndicatorLight(text + label + " call", EntityLookup.Get(callIndicator.Value), Availability.Always, new IndicatorLight.IndicatorStateGetter(GetCallIndicator));
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Activate()
			{
				IsEnabled = true;
			}
		}
	}
}
