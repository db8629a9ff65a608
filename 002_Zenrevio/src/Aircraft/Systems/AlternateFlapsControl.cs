/*
 * Keeps an aircraft source and the entity binding it depends on, registering that binding as a
 * dependency, and creates a three-state overhead alternate flaps switch whose states are Off, Up
 * and Down.
 */
using CyvoTor;
using SharpDX.DirectInput;
using ObdeTro;
namespace Aircraft_Systems
{
    class AlternateFlapsControl : EntityBinding
    {
        EntityBinding dependency;
        IAircraftSource source;
        internal bool IsAlternate;
        internal int ModeSelection;
        IAircraftSource altFlapSwitch = new MultiStateSwitch("Alternate flaps ctrl", EntityLookup.Resolve(GlobalEntityEnum.S_OH_ALT_FLAP_CTRL), ControlGroups.Overhead, new string[] { "Off", "Up", "Down" });
        public AlternateFlapsControl(IAircraftSource v, EntityBinding w) : base("Alternate Flaps Control")
        {
            dependency = w;
            source = v;

            AddDependency(w);
        }
    }
}
