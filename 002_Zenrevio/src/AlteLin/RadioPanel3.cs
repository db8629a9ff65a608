/*
 * Builds the controls for one radio management panel, chosen by a seat index of 0, 1 or 2, and
 * ties each control to an entity ID taken from per-seat lookup tables. The constructor fills the
 * tables, where each row belongs to one seat and each column position means the same control in
 * every row. It then reads its seat's row to create encoders, radio selector channels, push
 * switches, lamps, display fields and an analog sense element. Push switches and lamps call into a
 * shared ControlBindings instance that holds this panel and the aircraft model, while encoders,
 * display fields and the sense element call methods of the panel itself. The panel starts with its
 * seat's default radio selected.
 */
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;

namespace AlteLin
{
  internal partial class RadioPanel3 : Element
  {
        /// <summary>
        /// Seat index: 0 is Capt, 1 is F/O and 2 is OBS. It selects the row read from every
        /// per-seat table below.
        /// </summary>
        private int panelIndex;
        private DateTime lastChangeTime;
        public IEnumerable<RadioPanel3> RelatedPanels;
        private bool isReady;
        private bool lastPanelOff;
        /// <summary>
        /// Set together with CurrentRadio to the seat's default radio during construction, so seat
        /// 2 starts on COM3.
        /// </summary>
        private RadioIDEnum selectedRadio;
        private Aircraft aircraft;
        /// <summary>
        /// Nullable, unlike selectedRadio, although the constructor gives both the same non-null
        /// value.
        /// </summary>
        public RadioIDEnum? CurrentRadio;
        private AnalogValueElement senseElement;
        private DateTime lastSenseTime;
        /// <summary>
        /// Keyed by radio ID and empty after construction.
        /// </summary>
        private Dictionary<RadioIDEnum, int> lastFrequencies;
        private int? lastChannel;
        private string[] seatNames;
        /// <summary>
        /// Per seat, the columns are the inner encoder, the outer encoder, and the sense entity
        /// that is passed to the analog sense element.
        /// </summary>
        private GlobalEntityEnum[][] encoderEntities;
        /// <summary>
        /// Column layout: 0 to 4 are VHF1, VHF2, VHF3, HF1 and HF2, 5 is AM, 6 is ADF, 7 and 8 are
        /// NAV1 and NAV2, 9 is panel off, 10 is test and 11 is transfer. The constructor reads only
        /// columns 0 to 11.
        /// </summary>
        private GlobalEntityEnum[][] switchEntities;
        /// <summary>
        /// Columns 0 to 8 follow the same order as switchEntities, so one column index pairs a
        /// switch with its lamp. Column 9 is the offside tuning lamp, which has no matching switch.
        /// </summary>
        private GlobalEntityEnum[][] indicatorEntities;
        /// <summary>
        /// One analog entity per seat, read through the 0 to 255 sense element.
        /// </summary>
        private GlobalEntityEnum[] senseEntities;
        /// <summary>
        /// Columns are active mode, standby mode, active value and standby value. The constructor
        /// creates the active fields first, so it reads them in the order 0, 2, 1, 3.
        /// </summary>
        private GlobalEntityEnum[][] displayEntities;
        /// <summary>
        /// Default radio per seat index: seat 0 uses COM1, seat 1 uses COM2 and seat 2 uses COM3.
        /// </summary>
        private RadioIDEnum[] defaultRadios;

        /// <summary>
        /// The seat must be 0, 1 or 2. Any other value makes seatNames[seat] throw
        /// IndexOutOfRangeException before any control is created.
        /// </summary>
        public RadioPanel3(Aircraft aircraftModel, int seat)
        {
            // Both timestamps start at the earliest value DateTime can hold, so any time measured
            // from them shows a very large gap.
            lastChangeTime = DateTime.MinValue;
            lastSenseTime = DateTime.MinValue;
            lastFrequencies = new Dictionary<RadioIDEnum, int>();
            // lastChannel is nullable but starts at 0, not null.
            lastChannel = 0;
            // Indexed by seat to form the prefix of every control name.
            seatNames = new string[]
            {
        "Capt",
        "F/O",
        "OBS"
            };
            encoderEntities = new GlobalEntityEnum[][]
            {
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.E_RADIO_RMP1_INNER,
                    GlobalEntityEnum.E_RADIO_RMP1_OUTER,
                    GlobalEntityEnum.E_RMP1_SENSE
                },
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.E_RADIO_RMP2_INNER,
                    GlobalEntityEnum.E_RADIO_RMP2_OUTER,
                    GlobalEntityEnum.E_RMP2_SENSE
                },
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.E_RADIO_RMP3_INNER,
                    GlobalEntityEnum.E_RADIO_RMP3_OUTER,
                    GlobalEntityEnum.E_RMP3_SENSE
                }
            };
            switchEntities = new GlobalEntityEnum[][]
            {
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.S_RMP1_VHF1,
                    GlobalEntityEnum.S_RMP1_VHF2,
                    GlobalEntityEnum.S_RMP1_VHF3,
                    GlobalEntityEnum.S_RMP1_HF1,
                    GlobalEntityEnum.S_RMP1_HF2,
                    GlobalEntityEnum.S_RMP1_AM,
                    GlobalEntityEnum.S_RMP1_ADF,
                    GlobalEntityEnum.S_RMP1_NAV_1,
                    GlobalEntityEnum.S_RMP1_NAV_2,
                    GlobalEntityEnum.S_RMP1_PANEL_OFF,
                    GlobalEntityEnum.S_RMP1_TEST,
                    GlobalEntityEnum.S_RMP1_XFER,
                    GlobalEntityEnum.S_RMP1_AM
                },
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.S_RMP2_VHF1,
                    GlobalEntityEnum.S_RMP2_VHF2,
                    GlobalEntityEnum.S_RMP2_VHF3,
                    GlobalEntityEnum.S_RMP2_HF1,
                    GlobalEntityEnum.S_RMP2_HF2,
                    GlobalEntityEnum.S_RMP2_AM,
                    GlobalEntityEnum.S_RMP2_ADF,
                    GlobalEntityEnum.S_RMP2_NAV_1,
                    GlobalEntityEnum.S_RMP2_NAV_2,
                    GlobalEntityEnum.S_RMP2_PANEL_OFF,
                    GlobalEntityEnum.S_RMP2_TEST,
                    GlobalEntityEnum.S_RMP2_XFER
                },
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.S_RMP3_VHF1,
                    GlobalEntityEnum.S_RMP3_VHF2,
                    GlobalEntityEnum.S_RMP3_VHF3,
                    GlobalEntityEnum.S_RMP3_HF1,
                    GlobalEntityEnum.S_RMP3_HF2,
                    GlobalEntityEnum.S_RMP3_AM,
                    GlobalEntityEnum.S_RMP3_ADF,
                    GlobalEntityEnum.S_RMP3_NAV_1,
                    GlobalEntityEnum.S_RMP3_NAV_2,
                    GlobalEntityEnum.S_RMP3_PANEL_OFF,
                    GlobalEntityEnum.S_RMP3_TEST,
                    GlobalEntityEnum.S_RMP3_XFER
                }
            };
            indicatorEntities = new GlobalEntityEnum[][]
            {
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.I_RMP1_VHF1,
                    GlobalEntityEnum.I_RMP1_VHF2,
                    GlobalEntityEnum.I_RMP1_VHF3,
                    GlobalEntityEnum.I_RMP1_HF1,
                    GlobalEntityEnum.I_RMP1_HF2,
                    GlobalEntityEnum.I_RMP1_AM,
                    GlobalEntityEnum.I_RMP1_ADF,
                    GlobalEntityEnum.I_RMP1_NAV1,
                    GlobalEntityEnum.I_RMP1_NAV2,
                    GlobalEntityEnum.I_RMP1_OFFSIDE_TUNING
                },
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.I_RMP2_VHF1,
                    GlobalEntityEnum.I_RMP2_VHF2,
                    GlobalEntityEnum.I_RMP2_VHF3,
                    GlobalEntityEnum.I_RMP2_HF1,
                    GlobalEntityEnum.I_RMP2_HF2,
                    GlobalEntityEnum.I_RMP2_AM,
                    GlobalEntityEnum.I_RMP2_ADF,
                    GlobalEntityEnum.I_RMP2_NAV1,
                    GlobalEntityEnum.I_RMP2_NAV2,
                    GlobalEntityEnum.I_RMP2_OFFSIDE_TUNING
                },
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.I_RMP3_VHF1,
                    GlobalEntityEnum.I_RMP3_VHF2,
                    GlobalEntityEnum.I_RMP3_VHF3,
                    GlobalEntityEnum.I_RMP3_HF1,
                    GlobalEntityEnum.I_RMP3_HF2,
                    GlobalEntityEnum.I_RMP3_AM,
                    GlobalEntityEnum.I_RMP3_ADF,
                    GlobalEntityEnum.I_RMP3_NAV1,
                    GlobalEntityEnum.I_RMP3_NAV2,
                    GlobalEntityEnum.I_RMP3_OFFSIDE_TUNING
                }
            };
            senseEntities = new GlobalEntityEnum[]
            {
        GlobalEntityEnum.A_RMP1_SENSE,
        GlobalEntityEnum.A_RMP2_SENSE,
        GlobalEntityEnum.A_RMP3_SENSE
            };
            displayEntities = new GlobalEntityEnum[][]
            {
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.N_RMP1_ACT_MODE,
                    GlobalEntityEnum.N_RMP1_STDBY_MODE,
                    GlobalEntityEnum.N_RMP1_ACT_VALUE,
                    GlobalEntityEnum.N_RMP1_STDBY_VALUE
                },
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.N_RMP2_ACT_MODE,
                    GlobalEntityEnum.N_RMP2_STDBY_MODE,
                    GlobalEntityEnum.N_RMP2_ACT_VALUE,
                    GlobalEntityEnum.N_RMP2_STDBY_VALUE
                },
                new GlobalEntityEnum[]
                {
                    GlobalEntityEnum.N_RMP3_ACT_MODE,
                    GlobalEntityEnum.N_RMP3_STDBY_MODE,
                    GlobalEntityEnum.N_RMP3_ACT_VALUE,
                    GlobalEntityEnum.N_RMP3_STDBY_VALUE
                }
            };
            defaultRadios = new RadioIDEnum[]
            {
        RadioIDEnum.COM1,
        RadioIDEnum.COM2,
        RadioIDEnum.COM3
            };
            // Every push switch and lamp below binds to this single instance, so they all share
            // its Owner and Context.
            ControlBindings bindings = new ControlBindings();
            bindings.Context = aircraftModel;
            bindings.Owner = this;
            // Read back from the bindings, so the field and the bindings refer to the same
            // aircraft model that was passed in.
            aircraft = bindings.Context;
            panelIndex = seat;
            // For example, seat 1 gives "RMP F/O", which produces names such as "RMP F/O inner
            // encoder".
            string text = "RMP " + seatNames[seat];
            // Seat 0 attaches the captain's panel from ActiveMode. The other seats index
            // RadioPanels by seat number.
            AddChild((seat == 0) ? aircraftModel.ActiveMode.CaptainRadioPanel : aircraftModel.ActiveMode.RadioPanels[seat]);
            // The encoders, switches, lamps and fields created with new are not stored in fields.
            // Each one is linked to the panel only through the delegate it receives.
            new EncoderElement(text + " inner encoder", EntityResolver.ToEntityId(encoderEntities[seat][0]), ElementCategory.Radio,
                new EncoderElement.DeltaHandler(HandleEncoderInner));
            new EncoderElement(text + " outer encoder", EntityResolver.ToEntityId(encoderEntities[seat][1]), ElementCategory.Radio,
                new EncoderElement.DeltaHandler(HandleEncoderOuter));
            // VHF1 to VHF3 map to COM1 to COM3. Column 5 (AM) is skipped here because a separate
            // lamp and switch handle it below.
            AddRadioChannel(text + " VHF1", switchEntities[seat][0], indicatorEntities[seat][0], RadioIDEnum.COM1);
            AddRadioChannel(text + " VHF2", switchEntities[seat][1], indicatorEntities[seat][1], RadioIDEnum.COM2);
            AddRadioChannel(text + " VHF3", switchEntities[seat][2], indicatorEntities[seat][2], RadioIDEnum.COM3);
            AddRadioChannel(text + " HF1", switchEntities[seat][3], indicatorEntities[seat][3], RadioIDEnum.HF1);
            AddRadioChannel(text + " HF2", switchEntities[seat][4], indicatorEntities[seat][4], RadioIDEnum.HF2);
            AddRadioChannel(text + " ADF", switchEntities[seat][6], indicatorEntities[seat][6], RadioIDEnum.ADF1);
            AddRadioChannel(text + " NAV1", switchEntities[seat][7], indicatorEntities[seat][7], RadioIDEnum.NAV1);
            AddRadioChannel(text + " NAV2", switchEntities[seat][8], indicatorEntities[seat][8], RadioIDEnum.NAV2);
            // Panel off, VHF test and transfer are two-state switches, Normal and Pushed. Each
            // switch reports its changes to its own ControlBindings method.
            new MultiStateSwitch(text + " panel off", EntityResolver.ToEntityId(switchEntities[seat][9]), ElementCategory.Radio, new MultiStateSwitch.StateChangedHandler(bindings.SetPanelOffPosition), new string[]
            {
        "Normal",
        "Pushed"
            });
            new MultiStateSwitch(text + " VHF test", EntityResolver.ToEntityId(switchEntities[seat][10]), ElementCategory.Radio, new MultiStateSwitch.StateChangedHandler(bindings.SetVhfTestPosition), new string[]
            {
        "Normal",
        "Pushed"
            });
            new MultiStateSwitch(text + " transfer", EntityResolver.ToEntityId(switchEntities[seat][11]), ElementCategory.Radio, new MultiStateSwitch.StateChangedHandler(bindings.SetTransferPosition), new string[]
            {
        "Normal",
        "Pushed"
            });
            // The AM lamp and the AM switch both use column 5 of their tables, unlike the selector
            // channels, which pair a switch and lamp through AddRadioChannel.
            new IndicatorLamp(text + " AM", EntityResolver.ToEntityId(indicatorEntities[seat][5]), ElementCategory.Radio, new IndicatorLamp.IndicatorStateGetter(bindings.GetAmIndicatorState));
            new MultiStateSwitch(text + " AM", EntityResolver.ToEntityId(switchEntities[seat][5]), ElementCategory.Radio, new MultiStateSwitch.StateChangedHandler(bindings.SetAmPosition), new string[]
            {
        "Normal",
        "Pushed"
            });
            // Reads indicator column 9, which has no counterpart in the switch table.
            new IndicatorLamp(text + " offside tuning", EntityResolver.ToEntityId(indicatorEntities[seat][9]), ElementCategory.Radio, new IndicatorLamp.IndicatorStateGetter(bindings.GetOffsideTuningState));
            // A chained assignment that stores the seat's default radio in both selectedRadio and
            // CurrentRadio before the display fields start reading them.
            CurrentRadio = ((selectedRadio = defaultRadios[seat]));
            // Each display field gets its value from one of the panel's Read methods through a
            // BaseFactorGetter delegate.
            new NumericalField(text + " active mode", EntityResolver.ToEntityId(displayEntities[seat][0]), ElementCategory.Radio, new NumericalField.BaseFactorGetter(ReadActiveMode), 0d);
            new NumericalField(text + " active value", EntityResolver.ToEntityId(displayEntities[seat][2]), ElementCategory.Radio, new NumericalField.BaseFactorGetter(ReadActiveValue), 0d);
            new NumericalField(text + " standby mode", EntityResolver.ToEntityId(displayEntities[seat][1]), ElementCategory.Radio, new NumericalField.BaseFactorGetter(ReadStandbyMode), 0d);
            new NumericalField(text + " standby value", EntityResolver.ToEntityId(displayEntities[seat][3]), ElementCategory.Radio, new NumericalField.BaseFactorGetter(ReadStandbyValue), 0d);
            // Covers the range 0 to 255, uses ResolveRange as its adjuster, and also receives the
            // seat's encoder sense entity. It is the only created control kept in a field.
            senseElement = new AnalogValueElement(text + " sense", ElementCategory.Radio, EntityResolver.ToEntityId(senseEntities[seat]), 0, 255, true, new AnalogValueElement.ValueAdjuster(ResolveRange), EntityResolver.ToEntityId(encoderEntities[seat][2]));
        }

        private sealed partial class ControlBindings
        {
            /// <summary>
            /// Set by the constructor to the panel that created this instance.
            /// </summary>
            public RadioPanel3 Owner;
            /// <summary>
            /// Set by the constructor to the aircraft model passed in.
            /// </summary>
            public Aircraft Context;
            /// <summary>
            /// The constructor does not assign this field, so it stays null after construction.
            /// </summary>
            public Func<RadioPanel3, bool> Filter;
        }

        /// <summary>
        /// Holds one panel together with a single radio ID.
        /// </summary>
        private sealed class IndicatorBindings
        {
            public RadioPanel3 Owner;
            public RadioIDEnum Radio;
        }
    }
}
