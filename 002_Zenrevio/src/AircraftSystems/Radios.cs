/*
 * Models a radio altimeter with two data channels, and a radio management panel built once per
 * cockpit side. The panel constructor uses the side flag to choose between two entity identifiers
 * for every control. It wires each control to a handler on the panel or on a shared context
 * object. Encoders, radio keys, the sense input and the displays use the panel's own methods.
 * Button and annunciator callbacks go to the context, which holds the model, the side flag and the
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Timers;
using System.Net.Sockets;
using Microsoft.Win32;

using ObdeTro;
using CyvoTor;
using BeldaLor;
using System.Windows.Forms;

namespace AircraftSystems
{
    class RadioAltimeter : DeviceBase
    {
        public DataChannel[] Channels;

        public RadioAltimeter(AircraftAdapter mod)
            : base("Radio Altimeter")
        {
            // The first channel reads data reference index 0 with the flag set, and the second
            // reads index 1 with it cleared.
            Channels = new DataChannel[] { new DataChannel(mod, mod.Airframe.DataReferences[0], true), new DataChannel(mod, mod.Airframe.DataReferences[1], false) };
        }
    }

    partial class RadioPanelControl : AircraftSystem
    {
        /// <summary>
        /// Nullable, but the constructor sets it to this side's own radio, so it starts non-null.
        /// </summary>
        public RadioIDEnum? ActiveRadioId;
        private DateTime lastpullout = DateTime.MinValue;
        public RadioPanelControl PairedPanel;
        private bool innerencodersinc;
        private bool outerencodersinc;
        /// <summary>
        /// Fixed in the constructor to 4 for the captain or 5 for the other side, cast to
        /// RadioIDEnum.
        /// </summary>
        private RadioIDEnum ownRadioId;
        private AircraftAdapter mod;
        private ControlInput SenseSwitch;
        private DateTime UnsuppressTransmitDualFailTime = DateTime.MinValue;
        /// <summary>
        /// Keyed by radio identifier and starts empty, so lookups need a key check before first
        /// use.
        /// </summary>
        private Dictionary<RadioIDEnum, int> transmit_external_data = new Dictionary<RadioIDEnum, int>();
        /// <summary>
        /// Starts at 0 rather than null.
        /// </summary>
        private int? radioUnitData = 0;

        public RadioPanelControl(AircraftAdapter v, bool w)
        {
            // Built first because its methods are passed as delegates to the buttons and
            // annunciators below.
            var context = new PanelContext { Model = v, IsCaptain = w, Panel = this };
            mod = v;
            // Gives every control name a prefix, for example "RMP Capt VHF1" or "RMP F/O VHF1".
            var y = "RMP " + (w ? "Capt" : "F/O");
            // The captain side reads the primary data reference, and the other side reads data
            // reference index 1.
            SetSource(w ? v.Airframe.PrimaryDataReference : v.Airframe.DataReferences[1]);

            // The control object is not stored; only the handler passed in connects it to this
            // panel.
            new BaroEncoder(y + " inner encoder", EntityLookup.Convert((GlobalEntityEnum)(w ? 1172 : 1173)), ControlGroup.Radio, new BaroEncoder.EncoderHandler(SetInnerEncoder));
            new BaroEncoder(y + " outer encoder", EntityLookup.Convert((GlobalEntityEnum)(w ? 1174 : 1175)), ControlGroup.Radio, new BaroEncoder.EncoderHandler(SetOuterEncoder));
            // Each radio key takes two entity identifiers per side plus the radio it selects; the
            // pairs are not in a uniform numeric order across radios.
            AddRadio(y + " VHF1", (GlobalEntityEnum)(w ? 1176 : 1177), (GlobalEntityEnum)(w ? 1178 : 1179), RadioIDEnum.COM1);
            AddRadio(y + " VHF2", (GlobalEntityEnum)(w ? 1180 : 1187), (GlobalEntityEnum)(w ? 1181 : 1182), RadioIDEnum.COM2);
            AddRadio(y + " VHF3", (GlobalEntityEnum)(w ? 1183 : 1184), (GlobalEntityEnum)(w ? 1185 : 1186), RadioIDEnum.COM3);
            AddRadio(y + " HF1", (GlobalEntityEnum)(w ? 1188 : 1189), (GlobalEntityEnum)(w ? 1190 : 1191), RadioIDEnum.HF1);
            AddRadio(y + " HF2", (GlobalEntityEnum)(w ? 1192 : 1193), (GlobalEntityEnum)(w ? 1194 : 1195), RadioIDEnum.HF2);
            AddRadio(y + " ADF", (GlobalEntityEnum)(w ? 1244 : 1245), (GlobalEntityEnum)(w ? 1246 : 1247), RadioIDEnum.ADF1);
            AddRadio(y + " NAV1", (GlobalEntityEnum)(w ? 1259 : 1263), (GlobalEntityEnum)(w ? 1257 : 1261), RadioIDEnum.NAV1);
            AddRadio(y + " NAV2", (GlobalEntityEnum)(w ? 1260 : 1264), (GlobalEntityEnum)(w ? 1258 : 1262), RadioIDEnum.NAV2);

            new PushButton(y + " panel off", EntityLookup.Convert((GlobalEntityEnum)(w ? 1196 : 1197)), ControlGroup.Radio, new PushButton.SwitchValueSource(context.SetPanelOff), new string[] { "Normal", "Pushed" });
            new PushButton(y + " VHF test", EntityLookup.Convert((GlobalEntityEnum)(w ? 1534 : 1535)), ControlGroup.Radio, new PushButton.SwitchValueSource(context.SetVhfTest), new string[] { "Normal", "Pushed" });
            new PushButton(y + " transfer", EntityLookup.Convert((GlobalEntityEnum)(w ? 1210 : 1211)), ControlGroup.Radio, new PushButton.SwitchValueSource(context.SetTransfer), new string[] { "Normal", "Pushed" });
            new Annunciator(y + " AM", EntityLookup.Convert((GlobalEntityEnum)(w ? 1224 : 1225)), ControlGroup.Radio, new Annunciator.IndicatorStateSource(context.GetAmIndicator));
            new PushButton(y + " AM", EntityLookup.Convert((GlobalEntityEnum)(w ? 1226 : 1227)), ControlGroup.Radio, new PushButton.SwitchValueSource(context.SetAmState), new string[] { "Normal", "Pushed" });
            new Annunciator(y + " offside tuning", EntityLookup.Convert((GlobalEntityEnum)(w ? 1198 : 1199)), ControlGroup.Radio, new Annunciator.IndicatorStateSource(context.GetOffsideIndicator));

            // With w true this gives (RadioIDEnum)4, which becomes both the active and the own
            // radio.
            var z = (RadioIDEnum)(w ? 4 : 5);
            ActiveRadioId = ownRadioId = z;
            // The display callbacks are read back from this panel, so they follow ActiveRadioId
            // after it changes.
            new NumericDisplayItem(y + " active mode", EntityLookup.Convert((GlobalEntityEnum)(w ? 1200 : 1201)), ControlGroup.Radio, new NumericDisplayItem.ValueSource(ActiveMode), 0d);
            new NumericDisplayItem(y + " active value", EntityLookup.Convert((GlobalEntityEnum)(w ? 1202 : 1203)), ControlGroup.Radio, new NumericDisplayItem.ValueSource(ActiveFrequency), 0d);
            new NumericDisplayItem(y + " standby mode", EntityLookup.Convert((GlobalEntityEnum)(w ? 1204 : 1205)), ControlGroup.Radio, new NumericDisplayItem.ValueSource(StandbyMode), 0d);
            new NumericDisplayItem(y + " standby value", EntityLookup.Convert((GlobalEntityEnum)(w ? 1206 : 1207)), ControlGroup.Radio, new NumericDisplayItem.ValueSource(StandbyFrequency), 0d);

            // Accepts values from 0 to 0xFF and reports them through SetSenseDualFailFlags. A
            // second side-specific entity is passed as the final argument.
            SenseSwitch = new ControlInput(y + " sense", ControlGroup.Radio, EntityLookup.Convert((GlobalEntityEnum)(w ? 1208 : 1209)), 0, 0xFF, true,
                                            new ControlInput.ValueHandler(SetSenseDualFailFlags),
                                            EntityLookup.Convert((GlobalEntityEnum)(w ? 1676 : 1677)));
        }

        private sealed partial class PanelContext
        {
            public RadioPanelControl Panel;
            public AircraftAdapter Model;
            public bool IsCaptain;
        }
    }
}
