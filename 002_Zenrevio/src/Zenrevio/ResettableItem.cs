using System;

namespace ZenreVio
{
    /// <summary>
    /// A latched state that can be cleared (a pump's overheat): whether it is set now, and what
    /// clearing it does.
    /// </summary>
    internal sealed class ResettableItem
    {
        public readonly string name;
        public readonly Func<bool> isSet;
        public readonly Action reset;

        public ResettableItem(string name, Func<bool> isSet, Action reset)
        {
            this.name = name;
            this.isSet = isSet;
            this.reset = reset;
        }
    }
}
