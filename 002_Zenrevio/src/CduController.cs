/*
 * Builds the controls for one CDU side: a push switch for each entity name that passes the label
 * filter and doesn't contain BRIGHTNESS, an EXEC indicator lamp, a brightness value, and
 * brightness up and down switches. The constructor does all the wiring. The small nested classes
 * carry the state that the handlers read, such as the label, the owner and the entity each switch
 * stands for. Get_Button_Codes reads the lamps that the constructor created, so it depends on that
 * array being filled first.
 */
using System;
using System.Linq;
using AlteLin;

internal partial class CduController
{
    /// <summary>
    /// Holds side_switch. The brightness entities below pick the left side only for 1, and any
    /// other value selects the right side.
    /// </summary>
    private int side;

    /// <summary>
    /// Lamps watched for state changes. Get_Button_Codes returns one flag per entry in this order,
    /// so it currently returns one element.
    /// </summary>
    private IndicatorLamp[] _Scratchpad_Base;

    public AnalogValueElement Brightness;

    public CduController(string side, Element element, ObdeTro.GlobalEntityEnum cdu, int side_switch)
    {
        LabelScope labelScope = new LabelScope();
        labelScope.Label = side;
        labelScope.Owner = this;
        BrightnessScope brightnessScope = new BrightnessScope();
        // Prefix for the button names; for example, side_switch 2 gives "CDU 2 ".
        string text = string.Concat(new object[]
        {
            "CDU ",
            side_switch,
            " "
        });
        this.side = side_switch;
        // The filter delegate is created on first use and stored in labelScope.NameFilter, so
        // later match checks reuse it.
        foreach (string text2 in Enum.GetNames(typeof(ObdeTro.GlobalEntityEnum)).Where(labelScope.NameFilter ?? (labelScope.NameFilter = new Func<string, bool>(labelScope.MatchesLabel))))
        {
            // A new scope for each name means each switch's handler keeps its own entity rather
            // than sharing the last one.
            ButtonScope buttonScope = new ButtonScope();
            if (!text2.Contains("BRIGHTNESS"))
            {
                buttonScope.ButtonEntity = (ObdeTro.GlobalEntityEnum)Enum.Parse(typeof(ObdeTro.GlobalEntityEnum), text2);
                // Substring(7) drops the first seven characters of the enum name before joining it
                // to the prefix. A name shorter than seven characters would throw
                // ArgumentOutOfRangeException. No reference to the switch is kept here.
                new MultiStateSwitch(text + text2.Substring(7), EntityResolver.ToEntityId(buttonScope.ButtonEntity), ConverterEnum.Empty2, new MultiStateSwitch.StateChangedHandler(buttonScope.OnButtonPressed), new string[]
                {
                    "Normal",
                    "Pushed"
                });
            }
        }
        // The state getter is cached in a static field when the first controller is built, and
        // every later controller shares it.
        this._Scratchpad_Base = new IndicatorLamp[]
        {
            new IndicatorLamp(labelScope.Label + " EXEC", this.Create_GlobalEntityId(labelScope.Label, "EXEC"), ConverterEnum.Empty2, IndicatorCache.StateSelector ?? (IndicatorCache.StateSelector = new IndicatorLamp.IndicatorStateGetter(IndicatorCache.Instance.GetIndicatorState)))
        };
        IndicatorLamp[] array = this._Scratchpad_Base;
        for (int i = 0; i < array.Length; i++)
        {
            IndicatorLamp scratchpad = array[i];
            // Each lamp in the array reports its changes to Scratchpad_ProsimScratchPadChanged.
            scratchpad.StateChanged += new IndicatorLamp.IndicatorStateChangedHandler(this.Scratchpad_ProsimScratchPadChanged);
        }
        brightnessScope.BrightnessEntity = (side_switch == 1) ? ObdeTro.GlobalEntityEnum.CDU_LIGHTNESS_LEFT : ObdeTro.GlobalEntityEnum.CDU_LIGHTNESS_RIGHT;
        this.Brightness = new AnalogValueElement(string.Concat(new object[]
        {
            "CDU ",
            side_switch,
            " brightness"
        }), ConverterEnum.Empty2, EntityResolver.ToEntityId(brightnessScope.BrightnessEntity), 40, 255, true, null);
        // The value is set before the handler is attached, so this subscription doesn't call
        // OnBrightnessChanged for the starting value.
        this.Brightness.SetValue(255, false);
        this.Brightness.ValueChanged += new AnalogValueElement.ValueChangedHandler(brightnessScope.OnBrightnessChanged);
        ObdeTro.GlobalEntityEnum global_entity_id;
        ObdeTro.GlobalEntityEnum global_entity_id2;
        // The up and down switches follow the same rule as the brightness entity: 1 selects left
        // and anything else selects right.
        if (side_switch == 1)
        {
            global_entity_id = ObdeTro.GlobalEntityEnum.CDU_BRIGHTNESS_UP_LEFT;
            global_entity_id2 = ObdeTro.GlobalEntityEnum.CDU_BRIGHTNESS_DOWN_LEFT;
        }
        else
        {
            global_entity_id = ObdeTro.GlobalEntityEnum.CDU_BRIGHTNESS_UP_RIGHT;
            global_entity_id2 = ObdeTro.GlobalEntityEnum.CDU_BRIGHTNESS_DOWN_RIGHT;
        }
        new MultiStateSwitch(string.Concat(new object[]
        {
            "CDU ",
            side_switch,
            " brightness UP"
        }), EntityResolver.ToEntityId(global_entity_id), ConverterEnum.Empty2, new MultiStateSwitch.StateChangedHandler(labelScope.AdjustBrightnessUp), new string[]
        {
            "Normal",
            "Pushed"
        });
        new MultiStateSwitch(string.Concat(new object[]
        {
            "CDU ",
            side_switch,
            " brightness DOWN"
        }), EntityResolver.ToEntityId(global_entity_id2), ConverterEnum.Empty2, new MultiStateSwitch.StateChangedHandler(labelScope.AdjustBrightnessDown), new string[]
        {
            "Normal",
            "Pushed"
        });
    }

    public bool[] Get_Button_Codes()
    {
        // Each lamp maps to true only when its state is NORMAL. The filter delegate is cached
        // statically on the first call and reused afterwards.
        return this._Scratchpad_Base.Select(IndicatorCache.IndicatorFilter ?? (IndicatorCache.IndicatorFilter = new Func<IndicatorLamp, bool>(IndicatorCache.Instance.IsNormal))).ToArray<bool>();
    }

    private sealed partial class LabelScope
    {
        public string Label;

        public CduController Owner;

        public Func<string, bool> NameFilter;
    }

    private sealed partial class BrightnessScope
    {
        public ObdeTro.GlobalEntityEnum BrightnessEntity;
    }

    private sealed partial class ButtonScope
    {
        public ObdeTro.GlobalEntityEnum ButtonEntity;
    }

    private sealed partial class IndicatorCache
    {
        public static IndicatorLamp.IndicatorStateGetter StateSelector;

        public static Func<IndicatorLamp, bool> IndicatorFilter;

        /// <summary>
        /// A single shared instance whose methods back the cached static delegates.
        /// </summary>
        public static readonly IndicatorCache Instance = new IndicatorCache();

        internal bool IsNormal(IndicatorLamp lamp)
        {
            return lamp.GetState() == CyvoTor.IndicatorState.NORMAL;
        }
    }
}
