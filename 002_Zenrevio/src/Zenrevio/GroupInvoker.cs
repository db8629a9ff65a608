using CyvoTor;

namespace ZenreVio
{
    /// <summary>
    /// A port given as an address text (the ADDRESS port entry of the hardware configuration): the
    /// text as the user typed it, kept as the address's portString.
    /// </summary>
    internal sealed class GroupInvoker
    {
        private readonly string text;

        private GroupInvoker(string text)
        {
            this.text = text;
        }

        /// <summary>The address text of a hardware address.</summary>
        public static GroupInvoker InsertNode(HardwareAddress address)
        {
            return new GroupInvoker(address.portString ?? "");
        }

        /// <summary>The address a typed text gives, or null when it gives none (empty).</summary>
        public static GroupInvoker CheckActivator(string text)
        {
            return string.IsNullOrEmpty(text) ? null : new GroupInvoker(text);
        }

        public override string ToString()
        {
            return text;
        }
    }
}
