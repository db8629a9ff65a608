/*
 * Holds one shared static table that maps a string key to a list of joystick button definitions.
 */
using CyvoTor;
using BeldaLor;
using System.Collections.Generic;

namespace AlteLin
{
    partial class DirectInputHandler
    {
        public static Dictionary<string, List<JoystickDefinition>> ButtonMappings = new Dictionary<string, List<JoystickDefinition>>();

    }
}
