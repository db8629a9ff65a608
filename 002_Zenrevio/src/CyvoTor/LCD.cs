using System;
using System.Linq;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A display output (LCD, segment display) that shows what its calculateContent gives; it is
    /// handed the content to show while unpowered.
    /// </summary>
    public class LCD : IOElement
    {
        public delegate LCDContent calculateContent(LCDContent unpowered);

        private readonly calculateContent calculate;

        public LCD(string name, GlobalEntityId globalEntity, Domain domain, calculateContent calculate)
            : base(name, globalEntity, domain)
        {
            this.calculate = calculate;
        }

        public override IOElementType getType()
        {
            return IOElementType.LCD;
        }

        /// <summary>What the display shows now (getContent).</summary>
        public LCDContent content
        {
            get { return getContent(); }
        }

        public LCDContent getContent()
        {
            LCDContent unpowered = new LCDContent();
            return calculate != null ? calculate(unpowered) : unpowered;
        }

        public delegate void onChange(string[] lines);

        /// <summary>Raised, on the cycle it changes, with the text shown, a string a line.</summary>
        public event onChange callback;
        private string[] shown = new string[0];

        public override void processState()
        {
            string[] lines = getContent().lines.Select(fields => string.Join(" ", Array.FindAll(fields ?? new string[0], f => !string.IsNullOrEmpty(f)))).ToArray();
            if (!lines.SequenceEqual(shown))
            {
                shown = lines;
                callback?.Invoke(lines);
            }
        }
    }
}
