/*
 * Builds one CDU's controls: a push switch for each entity name that MatchesEntry accepts (except
 * brightness entries), an EXEC annunciator, and a brightness knob with up and down buttons.
 * Changes to the annunciator are written to the keyboard array entity for this CDU. The index
 * given at construction selects which entity ids are used, so it is stored before any lookup that
 * depends on it.
 */
using System;
using System.Linq;
using static BeldaLor;
using GlobalEntityEnum = ObdeTro.GlobalEntityEnum;

namespace AircraftSystems
{
    partial class CduPanel
    {
        private int cduIndex;
        private Annunciator[] annunciators;
        public ControlInput Brightness;

        public CduPanel(string panelName, AircraftSystem system, GlobalEntityEnum firstKey, int index)
        {
            // This is set first because ResolveEntityId, called below for the EXEC annunciator,
            // builds its entity name from cduIndex.
            cduIndex = index;

            // create a simvar for each button in the panel
            foreach (var ent in Enum.GetNames(typeof(GlobalEntityEnum)).Where(entry => MatchesEntry(panelName, entry)))
            {
                // Brightness entries are skipped here because the knob and its up and down buttons
                // are created separately further down.
                if (!ent.Contains("BRIGHTNESS"))
                {
                    var type = (GlobalEntityEnum)Enum.Parse(typeof(GlobalEntityEnum), ent);
                    // The label drops the first seven characters of the enum name and puts the CDU
                    // number in front.
                    new SwitchControl(
                        $"CDU {index} " + ent.Substring(7),
                        EntityLookup.GetId(type),
                        ControlGroup.Cdu,
                        (oldValue, newValue) => PushBrightness(type, oldValue, newValue),
                        new string[] { "Normal", "Pushed" }
                    );
                }
            }

            annunciators = new Annunciator[] {
                new Annunciator(
                    $"{panelName} EXEC",
                    ResolveEntityId(panelName, "EXEC"),
                    ControlGroup.Cdu,
                    () => GetIndicatorState()
                ),
            };

            foreach (var sd in annunciators)
            {
                sd.ValueChanged += OnIndicatorChanged;
            }

            // CDU brightness control
            var brightnessEnt = index == 1 ? GlobalEntityEnum.S_MIP_CDU1_BRIGHTNESS_KNOB : GlobalEntityEnum.S_MIP_CDU2_BRIGHTNESS_KNOB;

            Brightness = new ControlInput(
                $"CDU {index} brightness",
                ControlGroup.Cdu,
                EntityLookup.GetId(brightnessEnt),
                40, // min
                255, // max
                true,
                null
            );
            Brightness.SetValue(255, false);
            Brightness.ValueChanged += value =>
            {
                // Each change goes to the cockpit connection under the knob's enum value cast to
                // uint, not under the looked-up id.
                Module1.SendPanelValue(CockpitConnection, ControlGroup.Cdu, (uint)brightnessEnt, value);
            };

            // brightness up and down buttons
            var brightnessUpEnt = index == 1 ? GlobalEntityEnum.S_MIP_CDU_1_BRIGHTNESS_UP : GlobalEntityEnum.S_MIP_CDU_2_BRIGHTNESS_UP;
            var brightnessDownEnt = index == 1 ? GlobalEntityEnum.S_MIP_CDU_1_BRIGHTNESS_DOWN : GlobalEntityEnum.S_MIP_CDU_2_BRIGHTNESS_DOWN;

            new SwitchControl(
                    $"CDU {index} brightness UP",
                    EntityLookup.GetId(brightnessUpEnt),
                    ControlGroup.Cdu,
                    (oldValue, newValue) => Brightness.SetValue(255, false),
                    new string[] { "Normal", "Pushed" }
                );
            new SwitchControl(
                    $"CDU {index} brightness DOWN",
                    EntityLookup.GetId(brightnessDownEnt),
                    ControlGroup.Cdu,
                    (oldValue, newValue) => {
                        Brightness.SetValue(0, false);
                    },
                    new string[] { "Normal", "Pushed" }
                );
        }

        public bool[] GetKeyStates()
        {
            // There is one flag per annunciator, true only when its state is NORMAL; with only the
            // EXEC annunciator built here, the array has one element.
            return annunciators.Select(a => a.GetState() == CyvoTor.IndicatorState.NORMAL).ToArray();
        }

        private void OnIndicatorChanged(CyvoTor.IndicatorState state)
        {
            // The state's numeric value is written to the keyboard array entry that GetId resolves
            // for this CDU's index.
            WriteEntity(GetId(GlobalEntityEnum.MCDU_MDU_KEYBOARD_ARRAY, cduIndex), (long)state);
        }

        private GlobalEntityId ResolveEntityId(string panelName, string key)
        {
            // The name is formed from cduIndex and key, so index 1 with key EXEC looks up
            // I_CDU1_EXEC.
            return EntityLookup.GetId((GlobalEntityEnum)Enum.Parse(typeof(GlobalEntityEnum), $"I_CDU{cduIndex}_{key}"));
        }
    }
}
