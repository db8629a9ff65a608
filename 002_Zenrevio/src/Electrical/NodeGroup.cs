/*
 * Registers itself as a child of every element named in its configurations. When asked for
 * children, it picks one configuration by GetValue and yields the members of the first group that
 * includes this node, passes AllAvailable and has no faulted member. Yielded members take
 * Energized from Powered unless a forced state overrides both.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlteLin;

namespace Electrical
{
    public class NodeGroup : Element
    {
        public NodeGroup(params Element[][][] configurations)
        {

            _configurations = configurations;
            List<Element> registered = new List<Element>();
            foreach (Element[][] configuration in configurations)
            {
                foreach (Element[] group in configuration)
                {
                    foreach (Element element in group)
                    {
                        // The registered list keeps an element that appears in several groups from
                        // being linked more than once.
                        if (!registered.Contains(element))
                        {
                            registered.Add(element);
                            element.AddChild(this);
                        }
                    }
                }
            }
        }

        Element[][][] _configurations;

        /// <summary>
        /// Indexes the configurations; the base returns 0, so the first configuration is used
        /// unless a derived class overrides this, and a value outside the array throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int GetValue()
        {
            return 0;
        }
        public override IEnumerable<Element> SelectChildren(Element parent)
        {
            foreach (var group in _configurations[GetValue()])
            {
                bool containsThis = false;
                bool noneFaulted = true;
                foreach (Element member in group)
                {
                    if (member == this) containsThis = true;
                    if (member.IsFaulted(null) == true) noneFaulted = false;
                }
                if (containsThis == true && AllAvailable (group) == true && noneFaulted == true)
                {
                    foreach (Element member in group)
                    {
                        member.Energized = member.Powered;
                        bool automatic = member.Mode == ElementMode.Auto;

                        // ForcedState 1 forces the member on and 0 forces it off, and either one
                        // makes the output false. Any other value leaves Powered alone and outputs
                        // whether the member is in Auto mode.
                        if (member.ForcedState == 1 && containsThis == true)
                        {
                            member.Powered = true;
                            member.Energized = true;
                            automatic = false;
                        }
                        else if (member.ForcedState == 0 && containsThis == true)
                        {
                            member.Powered = false;
                            member.Energized = false;
                            automatic = false;
                        }
                        member.SetOutput(automatic);
                        yield return member;
                    }
                    // Only the first matching group is yielded; later groups are not examined.
                    break;
                }
            }
        }
    }
}
