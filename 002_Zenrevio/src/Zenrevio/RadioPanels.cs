/*
 * Builds the cockpit switches, lamps and readouts for the ADF, transponder and HF AM radios. Each
 * constructor picks its entity ids by testing the radio id against a single value (ADF1, XPDR or
 * HF1), so any other id gets the second unit's entities. Lamps and numeric fields are created
 * without being stored, and each is handed a delegate to a method of its radio that supplies its
 * state. On the transponder, only the primary unit wires the pedestal ATC keypad, whose key
 * handlers route into digit entry and clearing.
 */
using CyvoTor;
using ObdeTro;
using System;

namespace ZenreVio
{
  internal partial class AdfRadio : ParentSystem
  {
    private MultiStateSwitch _modeSwitch;
    private MultiStateSwitch _toneSwitch;

    /// <summary>
    /// The cast relies on the switch ids lining up with the enum values Off, Antenna and ADF, in
    /// the same order as the label array given at construction.
    /// </summary>
    public AdfRadio.SwitchMode Mode
    {
      get => (AdfRadio.SwitchMode) this._modeSwitch.GetId();
    }

    internal AdfRadio(Aircraft aircraft, BeldaLor.RadioIDEnum radioid)
      : base(aircraft, radioid)
    {
      // The label array order Off, Antenna, ADF must stay in step with SwitchMode, because Mode
      // casts the switch id directly to that enum.
      this._modeSwitch = new MultiStateSwitch(radioid.ToString() + " mode switch", EntityResolver.ToEntityId(radioid == BeldaLor.RadioIDEnum.ADF1 ? GlobalEntityEnum.S_RADIO_ADF1_MODE : GlobalEntityEnum.S_RADIO_ADF2_MODE), ElementCategory.Empty2, 2, new string[3]
      {
        "Off",
        "Antenna",
        "ADF"
      });
      // Unlike the mode switch, this label is built from "ADF" plus a digit, so it reads "ADF1
      // tone" or "ADF2 tone" for both unit ids.
      this._toneSwitch = new MultiStateSwitch("ADF" + (radioid == BeldaLor.RadioIDEnum.ADF1 ? "1" : "2") + " tone", EntityResolver.ToEntityId(radioid == BeldaLor.RadioIDEnum.ADF1 ? GlobalEntityEnum.S_RADIO_ID_ON_ADF1 : GlobalEntityEnum.S_RADIO_ID_ON_ADF2), ElementCategory.Empty2, new string[2]
      {
        "Off",
        "On"
      });
      new IndicatorLamp("ADF" + (radioid == BeldaLor.RadioIDEnum.ADF1 ? "1" : "2") + " ANT", EntityResolver.ToEntityId(radioid == BeldaLor.RadioIDEnum.ADF1 ? GlobalEntityEnum.I_RADIO_ADF1_ANT : GlobalEntityEnum.I_RADIO_ADF2_ANT), ElementCategory.Empty2, new IndicatorLamp.IndicatorStateGetter(this.GetAntennaState));
      new IndicatorLamp("ADF" + (radioid == BeldaLor.RadioIDEnum.ADF1 ? "1" : "2") + " ADF", EntityResolver.ToEntityId(radioid == BeldaLor.RadioIDEnum.ADF1 ? GlobalEntityEnum.I_RADIO_ADF1_ADF : GlobalEntityEnum.I_RADIO_ADF2_ADF), ElementCategory.Empty2, new IndicatorLamp.IndicatorStateGetter(this.GetAdfState));
      new NumericalField(radioid.ToString() + " mode", EntityResolver.ToEntityId(radioid == BeldaLor.RadioIDEnum.ADF1 ? GlobalEntityEnum.I_RADIO_ADF1_MODE : GlobalEntityEnum.I_RADIO_ADF2_MODE), ElementCategory.Empty2, new NumericalField.BaseFactorGetter(this.GetModeValue), 0.0);
    }

    /// <summary>
    /// Values 0, 1 and 2 are what Mode produces from the switch id, so reordering members changes
    /// what each switch position means.
    /// </summary>
    public enum SwitchMode
    {
      Off,
      Antenna,
      ADF,
    }
  }

  internal partial class TransponderRadio : ParentSystem
  {
    /// <summary>
    /// Nullable, so a code that has not been set can be told apart from a code of 0000.
    /// </summary>
    private int? _code;
    private Element _element;
    private NetworkElement _failure;
    private bool _isPrimary;
    private bool _isTransponderActive;
    private bool _isEnabled;

    [DisplayText]
    public bool IsTransponderActive
    {
      get => this._isTransponderActive;
    }

    [DisplayText]
    public bool IsEnabled
    {
      get => this._isEnabled;
      set => this._isEnabled = value;
    }

    internal TransponderRadio(Aircraft aircraft, BeldaLor.RadioIDEnum radioidenum)
      : base(aircraft, radioidenum)
    {
      // Only the XPDR id counts as primary; every other id is the second transponder and takes the
      // second element.
      this._isPrimary = radioidenum == BeldaLor.RadioIDEnum.XPDR;
      // The secondary unit indexes Elements[1], so the active mode must hold at least two elements
      // or this throws.
      this._element = this._isPrimary ? aircraft.ActiveMode.PrimaryElement : aircraft.ActiveMode.Elements[1];
      this._failure = new NetworkElement("XPDR " + (this._isPrimary ? "1" : "2") + " Fail", EntityResolver.ToEntityId(this._isPrimary ? GlobalEntityEnum.FAIL_XPDR1 : GlobalEntityEnum.FAIL_XPDR2), new ActivityScope(new short[2]{ (short) 34, (short) 45 }), "XPDR " + (this._isPrimary ? "1" : "2") + " Fail", "XPDR", this._isPrimary ? "1" : "2", new ElementDependency[1]);
      // Transponders start enabled; callers may turn them off later through the setter.
      this.IsEnabled = true;
      new IndicatorLamp("Transponder " + (this._isPrimary ? "1" : "2") + " Active", EntityResolver.ToEntityId(this._isPrimary ? GlobalEntityEnum.I_XPDR1_ACTIVE : GlobalEntityEnum.I_XPDR2_ACTIVE), ElementCategory.Empty2, new IndicatorLamp.IndicatorStateGetter(this.GetActiveState));
      // The keypad is bound once, to the primary unit only, so the second transponder never
      // receives digit presses.
      if (!this._isPrimary)
        return;
      // Keys run only from 0 to 7, matching four-digit octal squawk codes; 8 and 9 cannot be
      // entered.
      this.RegisterAtcButton("0", GlobalEntityEnum.S_PED_ATC_0, new Action(this.OnAtc0));
      this.RegisterAtcButton("1", GlobalEntityEnum.S_PED_ATC_1, new Action(this.OnAtc1));
      this.RegisterAtcButton("2", GlobalEntityEnum.S_PED_ATC_2, new Action(this.OnAtc2));
      this.RegisterAtcButton("3", GlobalEntityEnum.S_PED_ATC_3, new Action(this.OnAtc3));
      this.RegisterAtcButton("4", GlobalEntityEnum.S_PED_ATC_4, new Action(this.OnAtc4));
      this.RegisterAtcButton("5", GlobalEntityEnum.S_PED_ATC_5, new Action(this.OnAtc5));
      this.RegisterAtcButton("6", GlobalEntityEnum.S_PED_ATC_6, new Action(this.OnAtc6));
      this.RegisterAtcButton("7", GlobalEntityEnum.S_PED_ATC_7, new Action(this.OnAtc7));
      this.RegisterAtcButton("CLR", GlobalEntityEnum.S_PED_ATC_CLR, new Action(this.OnAtcClear));
    }

    /// <summary>
    /// Pads to four digits, so 1200 shows as "1200" and 7 shows as "0007".
    /// </summary>
    internal override string FormatValue(int val) => string.Format("{0:0000}", (object) val);

    /// <summary>
    /// Reverses FormatValue: "0007" parses to 7, and text that is not a number throws
    /// FormatException.
    /// </summary>
    internal override int ParseValue(string text) => int.Parse(text);

    private void OnAtc0() => this.EnterDigit(0);

    private void OnAtc1() => this.EnterDigit(1);

    private void OnAtc2() => this.EnterDigit(2);

    private void OnAtc3() => this.EnterDigit(3);

    private void OnAtc4() => this.EnterDigit(4);

    private void OnAtc5() => this.EnterDigit(5);

    private void OnAtc6() => this.EnterDigit(6);

    private void OnAtc7() => this.EnterDigit(7);

    private void OnAtcClear() => this.ClearCode();
  }

  internal partial class AmRadio : ParentSystem
  {
    public bool IsModulated;

    public AmRadio(Aircraft aircraft, BeldaLor.RadioIDEnum radioid)
      : base(aircraft, radioid)
    {
      // HF1 maps to the HF1 AM entity and any other id to HF2; the lamp's state comes from
      // GetModulationState.
      new IndicatorLamp(radioid.ToString() + " AM modulation", EntityResolver.ToEntityId(radioid == BeldaLor.RadioIDEnum.HF1 ? GlobalEntityEnum.S_RADIO_HF1_AM : GlobalEntityEnum.S_RADIO_HF2_AM), ElementCategory.Other, new IndicatorLamp.IndicatorStateGetter(this.GetModulationState));
    }
  }
}
