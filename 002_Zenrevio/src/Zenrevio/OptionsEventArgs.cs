using CyvoTor;
using BeldaLor;
namespace ZenreVio
{
    /// <summary>
    /// A flight-control axis of the hardware (yoke, rudder, tiller, toe brake), read by ClientFactory: one analog
    /// input for each entity given (the brakes name a second pair); FindSelection says whether any of them has a
    /// live input, AddMenu is the first live one's value, scaled to 0..1 over its range.
    /// </summary>
    internal sealed class OptionsEventArgs
    {
        private readonly AnalogElement[] inputs;

        /// <summary>True for the yoke, rudder and tiller axes, false for the toe brakes (as ClientFactory passes it).</summary>
        public readonly bool disableDirect;

        public OptionsEventArgs(string name, string group, string description, ObdeTro.GlobalEntityEnum first, ObdeTro.GlobalEntityEnum second, ObdeTro.GlobalEntityEnum? third, ObdeTro.GlobalEntityEnum? fourth, bool disableDirect)
        {
            this.disableDirect = disableDirect;
            var entities = new System.Collections.Generic.List<ObdeTro.GlobalEntityEnum> { first, second };
            if (third.HasValue)
                entities.Add(third.Value);
            if (fourth.HasValue)
                entities.Add(fourth.Value);
            inputs = entities.ConvertAll(entity => new AnalogElement(name, Domain.FlightControls, StubDesigner.DisableDisk(entity))).ToArray();
        }

        public bool FindSelection
        {
            get { return System.Array.Exists(inputs, input => input.hasActiveInput); }
        }

        public double AddMenu
        {
            get
            {
                AnalogElement input = System.Array.Find(inputs, i => i.hasActiveInput);
                return input == null || input.max == input.min ? 0.0 : (input.getValue() - input.min) / (double)(input.max - input.min);
            }
        }
    }
}
