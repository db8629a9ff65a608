/*
 * Builds the controls for one CDU panel: a push selector for each GlobalEntityEnum name the prefix
 * matcher accepts, an EXEC indicator lamp, and one brightness control. Every control is bound to
 * an entity id through EntityLookup or ResolveEntityId and placed in the same PanelGroup.
 * Brightness changes are written back through SettingsHost under that CDU's brightness entity.
 */
namespace Aircraft_Systems
{
    using System;
    using System.Linq;
    using CyvoTor;
    using BeldaLor;
    using ObdeTro;

    internal partial class CduPanel
    {
        private IndicatorLight[] _lamps;
        public BrightnessControl BrightnessCdu1;
        public BrightnessControl BrightnessCdu2;
        private int _cduNumber;

        public CduPanel(string prefix, SystemComponent component, GlobalEntityEnum entity, int cduNumber)
        {
            var matcher = new NameMatcher() { Prefix = prefix };
            var label = $"CDU {cduNumber} ";
            this._cduNumber = cduNumber;

            // Each matching enum name gets its own EntityCommand, so each selector's Apply handler
            // holds its own entity.
            foreach (var name in (from n in Enum.GetNames(typeof(GlobalEntityEnum)) where matcher.Matches(n) select n))
            {
                EntityCommand command = new EntityCommand();
                command.Entity = (GlobalEntityEnum)Enum.Parse(typeof(GlobalEntityEnum), name);
                // The label keeps the CDU number and drops the first seven characters of the enum
                // name, so a name such as A_CDU1_EXEC would give "CDU 1 EXEC".
                new SelectorIndicator(string.Concat(label, name.Substring(7)), EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(command.Entity), PanelGroup._t00fZ3C6bx5Vxuww4yhtLqgQ89h, new SelectorIndicator.ActionHandler(command.Apply), new string[] { "Normal", "Pushed" });
            }

            this._lamps = new IndicatorLight[]
            {
                new IndicatorLight(matcher.Prefix + " EXEC", this.ResolveEntityId(matcher.Prefix, "EXEC"), PanelGroup._t00fZ3C6bx5Vxuww4yhtLqgQ89h, CallbackCache.Instance.GetState)
            };
            foreach (var lamp in this._lamps)
            {
                // Any state change of a lamp is routed to OnLampStateChanged.
                lamp._yoiM2tObPYY9iSNTTGbkG9mAgAX += this.OnLampStateChanged;
            }

            // Only 1 selects CDU 1; any other number builds BrightnessCdu2, leaving BrightnessCdu1
            // null.
            if (cduNumber == 1)
            {
                this.BrightnessCdu1 = new BrightnessControl("CDU 1 brightness", PanelGroup._t00fZ3C6bx5Vxuww4yhtLqgQ89h, EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(GlobalEntityEnum.A_CDU1_BRIGHTNESS), 40, 255, true, null);
                // The value 255 is set before the handler is attached, so the handler below does
                // not pass this initial value to SettingsHost.
                this.BrightnessCdu1._Hf6WwarnBVpdj8GmiqietYWjFfV(255, false);
                this.BrightnessCdu1._yoiM2tObPYY9iSNTTGbkG9mAgAX += (value) =>
                {
                    SettingsHost._5SDfgPT8bnFKyh41LXDv8Dafkmw._IuMmSSXHjZjCx8Zwt6InPSLfGnD(GlobalEntityEnum.A_CDU1_BRIGHTNESS, value);
                };
            }
            else
            {
                this.BrightnessCdu2 = new BrightnessControl("CDU 2 brightness", PanelGroup._t00fZ3C6bx5Vxuww4yhtLqgQ89h, EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(GlobalEntityEnum.A_CDU2_BRIGHTNESS), 40, 255, true, null);
                this.BrightnessCdu2._Hf6WwarnBVpdj8GmiqietYWjFfV(255, false);
                this.BrightnessCdu2._yoiM2tObPYY9iSNTTGbkG9mAgAX += (value) =>
                {
                    SettingsHost._5SDfgPT8bnFKyh41LXDv8Dafkmw._IuMmSSXHjZjCx8Zwt6InPSLfGnD(GlobalEntityEnum.A_CDU2_BRIGHTNESS, value);
                };
            }
        }

        private sealed partial class NameMatcher
        {
            public string Prefix;
        }

        private sealed partial class EntityCommand
        {
            public GlobalEntityEnum Entity;
        }

        [Serializable]
        private sealed partial class CallbackCache
        {
            public static Func<IndicatorLight, bool> NormalPredicate;
            public static readonly CallbackCache Instance = new CallbackCache();

            /// <summary>
            /// True when the light's current state equals IndicatorState.NORMAL.
            /// </summary>
            public bool IsNormal(IndicatorLight light)
            {
                return light._8KQdnkAzaYQxZuG3A6FN81sBRdN() == IndicatorState.NORMAL;
            }
        }
    }
}
