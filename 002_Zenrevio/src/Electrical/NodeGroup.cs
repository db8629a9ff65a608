using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlteLin;

namespace Electrical
{
    /// <summary>
    /// Chooses which member elements pass power, using the configuration picked by GetValue.
    /// </summary>
    public class NodeGroup : Element
    {
        /// <summary>
        /// Each argument is one configuration, a list of element groups. Every distinct element is
        /// registered as a child only once, even if it appears in several groups or configurations.
        /// </summary>
        public NodeGroup(params Element[][][] v)
        {

            _configurations = v;
            List<Element> w = new List<Element>();
            foreach (Element[][] z in v)
            {
                foreach (Element[] zz in z)
                {
                    foreach (Element zzz in zz)
                    {
                        if (!w.Contains(zzz))
                        {
                            w.Add(zzz);
                            zzz.AddChild(this);
                        }
                    }
                }
            }
        }

        Element[][][] _configurations;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int GetValue()
        {
            return 0;
        }
        /// <summary>
        /// GetValue selects the configuration, so it must stay within the outer array's bounds.
        /// Only the first group that contains this node, is all available and has no faulted member
        /// is yielded. If no group qualifies, nothing is yielded.
        /// </summary>
        public override IEnumerable<Element> SelectChildren(Element v)
        {
            foreach (var vv in _configurations[GetValue()])
            {
                bool s = false;
                bool z = true;
                foreach (Element x in vv)
                {
                    if (x == this) s = true;
                    if (x.IsFaulted(null) == true) z = false;
                }
                if (s == true && AllAvailable (vv) == true && z == true)
                {
                    foreach (Element x in vv)
                    {
                        // Energized takes the previous Powered value before a forced state can
                        // override both.
                        x.Energized = x.Powered;
                        bool zz = x.Mode == ElementMode.Auto;

                        // ForcedState 1 forces the member on and 0 forces it off. Either one also
                        // turns off automatic output for that member.
                        if (x.ForcedState == 1 && s == true)
                        {
                            x.Powered = true;
                            x.Energized = true;
                            zz = false;
                        }
                        else if (x.ForcedState == 0 && s == true)
                        {
                            x.Powered = false;
                            x.Energized = false;
                            zz = false;
                        }
                        x.SetOutput(zz);
                        yield return x;
                    }
                    break;
                }
            }
        }
    }
}
